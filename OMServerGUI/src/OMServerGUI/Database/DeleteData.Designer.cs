namespace OMServerGUI.Database
{
    partial class DeleteData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxDeleteData;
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteData));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxDeleteData = new System.Windows.Forms.GroupBox();
            this.cbSchemes = new System.Windows.Forms.ComboBox();
            this.dateTimePickerRangeEnd = new System.Windows.Forms.DateTimePicker();
            this.groupBoxDeleteData.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.Location = new System.Drawing.Point(116, 90);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxDeleteData
            // 
            this.groupBoxDeleteData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDeleteData.Controls.Add(this.cbSchemes);
            this.groupBoxDeleteData.Controls.Add(this.dateTimePickerRangeEnd);
            this.groupBoxDeleteData.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDeleteData.Name = "groupBoxDeleteData";
            this.groupBoxDeleteData.Size = new System.Drawing.Size(260, 72);
            this.groupBoxDeleteData.TabIndex = 0;
            this.groupBoxDeleteData.TabStop = false;
            this.groupBoxDeleteData.Text = "Delete all data older than ...";
            // 
            // cbSchemes
            // 
            this.cbSchemes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSchemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSchemes.FormattingEnabled = true;
            this.cbSchemes.Location = new System.Drawing.Point(6, 19);
            this.cbSchemes.Name = "cbSchemes";
            this.cbSchemes.Size = new System.Drawing.Size(248, 21);
            this.cbSchemes.TabIndex = 1;
            // 
            // dateTimePickerRangeEnd
            // 
            this.dateTimePickerRangeEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerRangeEnd.CustomFormat = "dd.MM.yyyy - HH:mm:ss tt";
            this.dateTimePickerRangeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerRangeEnd.Location = new System.Drawing.Point(6, 46);
            this.dateTimePickerRangeEnd.Name = "dateTimePickerRangeEnd";
            this.dateTimePickerRangeEnd.Size = new System.Drawing.Size(248, 20);
            this.dateTimePickerRangeEnd.TabIndex = 0;
            // 
            // DeleteData
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 125);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBoxDeleteData);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMServerGUI.Properties.Settings.Default, "DeleteDataWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Delete Data";
            this.WindowRestoreState = global::OMServerGUI.Properties.Settings.Default.DeleteDataWindowRestoreState;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeleteData_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeleteData_FormClosed);
            this.Load += new System.EventHandler(this.DeleteData_Load);
            this.groupBoxDeleteData.ResumeLayout(false);
            this.ResumeLayout(false);

        } 
        #endregion
        #region Member
        private System.Windows.Forms.DateTimePicker dateTimePickerRangeEnd;
        private System.Windows.Forms.ComboBox cbSchemes; 
        #endregion        
    }
}
