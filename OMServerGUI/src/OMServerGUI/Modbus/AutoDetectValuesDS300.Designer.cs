namespace OMServerGUI.Modbus
{
    partial class AutoDetectValuesDS300
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoDetectValuesDS300));
            this.listViewValues = new System.Windows.Forms.ListView();
            this.coldisplay = new System.Windows.Forms.ColumnHeader();
            this.colunit = new System.Windows.Forms.ColumnHeader();
            this.coltype = new System.Windows.Forms.ColumnHeader();
            this.colpointpos = new System.Windows.Forms.ColumnHeader();
            this.coldispage = new System.Windows.Forms.ColumnHeader();
            this.coldisline = new System.Windows.Forms.ColumnHeader();
            this.colchannel = new System.Windows.Forms.ColumnHeader();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewValues
            // 
            this.listViewValues.AutoArrange = false;
            this.listViewValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.coldisplay,
            this.colunit,
            this.coltype,
            this.colpointpos,
            this.coldispage,
            this.coldisline,
            this.colchannel});
            this.listViewValues.FullRowSelect = true;
            this.listViewValues.HideSelection = false;
            this.listViewValues.Location = new System.Drawing.Point(12, 49);
            this.listViewValues.MultiSelect = false;
            this.listViewValues.Name = "listViewValues";
            this.listViewValues.Size = new System.Drawing.Size(533, 304);
            this.listViewValues.TabIndex = 1;
            this.listViewValues.UseCompatibleStateImageBehavior = false;
            this.listViewValues.View = System.Windows.Forms.View.Details;
            // 
            // coldisplay
            // 
            this.coldisplay.Text = "Nr. Display";
            this.coldisplay.Width = 25;
            // 
            // colunit
            // 
            this.colunit.Text = "Unit";
            this.colunit.Width = 80;
            // 
            // coltype
            // 
            this.coltype.Text = "Data type";
            this.coltype.Width = 65;
            // 
            // colpointpos
            // 
            this.colpointpos.Text = "Point Pos.";
            this.colpointpos.Width = 160;
            // 
            // coldispage
            // 
            this.coldispage.Text = "Page";
            this.coldispage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.coldispage.Width = 55;
            // 
            // coldisline
            // 
            this.coldisline.Text = "Line";
            this.coldisline.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.coldisline.Width = 55;
            // 
            // colchannel
            // 
            this.colchannel.Text = "Channel";
            this.colchannel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colchannel.Width = 72;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(13, 13);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(470, 359);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(389, 359);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // AutoDetectValuesDS300
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(557, 394);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.listViewValues);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoDetectValuesDS300";
            this.Text = "Auto detect values ...";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutoDetectValues_FormClosed);
            this.Load += new System.EventHandler(this.AutoDetectValuesDS300_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewValues;
        private System.Windows.Forms.ColumnHeader colunit;
        private System.Windows.Forms.ColumnHeader coldisplay;
        internal System.Windows.Forms.ColumnHeader coltype;
        private System.Windows.Forms.ColumnHeader colpointpos;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ColumnHeader coldispage;
        private System.Windows.Forms.ColumnHeader coldisline;
        private System.Windows.Forms.ColumnHeader colchannel;
    }
}
