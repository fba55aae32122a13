namespace OMServerGUI.Test
{
    partial class TestDatabaseMemory
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtDatabaseDataPath;
        private System.Windows.Forms.GroupBox groupBoxDBInformation;
        private System.Windows.Forms.Label lblAvailableDiskSpace;
        private System.Windows.Forms.TextBox txtAvailableDiskSpace;
        private System.Windows.Forms.Label lblDBDataPath;
        private System.Windows.Forms.Label lblAverageDataLength;
        private System.Windows.Forms.TextBox txtAverageDataLength;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.TextBox txtDays;
        private System.Windows.Forms.Label lvlAverageCountPerDay;
        private System.Windows.Forms.TextBox txtAverageCountPerDay;
        private System.Windows.Forms.Label lblDaysLeft;
        private System.Windows.Forms.TextBox txtDaysLeft;
        private System.Windows.Forms.Label lblSpacePerDay;
        private System.Windows.Forms.TextBox txtSpacePerDay;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Button btnCancel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestDatabaseMemory));
            this.txtDatabaseDataPath = new System.Windows.Forms.TextBox();
            this.groupBoxDBInformation = new System.Windows.Forms.GroupBox();
            this.lblDaysLeft = new System.Windows.Forms.Label();
            this.txtDaysLeft = new System.Windows.Forms.TextBox();
            this.lblSpacePerDay = new System.Windows.Forms.Label();
            this.txtSpacePerDay = new System.Windows.Forms.TextBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.lvlAverageCountPerDay = new System.Windows.Forms.Label();
            this.txtAverageCountPerDay = new System.Windows.Forms.TextBox();
            this.lblAverageDataLength = new System.Windows.Forms.Label();
            this.txtAverageDataLength = new System.Windows.Forms.TextBox();
            this.lblAvailableDiskSpace = new System.Windows.Forms.Label();
            this.txtAvailableDiskSpace = new System.Windows.Forms.TextBox();
            this.lblDBDataPath = new System.Windows.Forms.Label();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxDBInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDatabaseDataPath
            // 
            this.txtDatabaseDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDatabaseDataPath.Enabled = false;
            this.txtDatabaseDataPath.Location = new System.Drawing.Point(182, 19);
            this.txtDatabaseDataPath.Name = "txtDatabaseDataPath";
            this.txtDatabaseDataPath.Size = new System.Drawing.Size(221, 20);
            this.txtDatabaseDataPath.TabIndex = 1;
            // 
            // groupBoxDBInformation
            // 
            this.groupBoxDBInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDBInformation.Controls.Add(this.lblDaysLeft);
            this.groupBoxDBInformation.Controls.Add(this.txtDaysLeft);
            this.groupBoxDBInformation.Controls.Add(this.lblSpacePerDay);
            this.groupBoxDBInformation.Controls.Add(this.txtSpacePerDay);
            this.groupBoxDBInformation.Controls.Add(this.lblDays);
            this.groupBoxDBInformation.Controls.Add(this.txtDays);
            this.groupBoxDBInformation.Controls.Add(this.lvlAverageCountPerDay);
            this.groupBoxDBInformation.Controls.Add(this.txtAverageCountPerDay);
            this.groupBoxDBInformation.Controls.Add(this.lblAverageDataLength);
            this.groupBoxDBInformation.Controls.Add(this.txtAverageDataLength);
            this.groupBoxDBInformation.Controls.Add(this.lblAvailableDiskSpace);
            this.groupBoxDBInformation.Controls.Add(this.txtAvailableDiskSpace);
            this.groupBoxDBInformation.Controls.Add(this.lblDBDataPath);
            this.groupBoxDBInformation.Controls.Add(this.txtDatabaseDataPath);
            this.groupBoxDBInformation.Location = new System.Drawing.Point(12, 12);
            this.groupBoxDBInformation.Name = "groupBoxDBInformation";
            this.groupBoxDBInformation.Size = new System.Drawing.Size(409, 246);
            this.groupBoxDBInformation.TabIndex = 0;
            this.groupBoxDBInformation.TabStop = false;
            this.groupBoxDBInformation.Text = "Database Information";
            // 
            // lblDaysLeft
            // 
            this.lblDaysLeft.AutoSize = true;
            this.lblDaysLeft.Location = new System.Drawing.Point(6, 178);
            this.lblDaysLeft.Name = "lblDaysLeft";
            this.lblDaysLeft.Size = new System.Drawing.Size(88, 13);
            this.lblDaysLeft.TabIndex = 12;
            this.lblDaysLeft.Text = "Approx. days left:";
            // 
            // txtDaysLeft
            // 
            this.txtDaysLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDaysLeft.Enabled = false;
            this.txtDaysLeft.Location = new System.Drawing.Point(182, 175);
            this.txtDaysLeft.Name = "txtDaysLeft";
            this.txtDaysLeft.Size = new System.Drawing.Size(221, 20);
            this.txtDaysLeft.TabIndex = 13;
            // 
            // lblSpacePerDay
            // 
            this.lblSpacePerDay.AutoSize = true;
            this.lblSpacePerDay.Location = new System.Drawing.Point(6, 126);
            this.lblSpacePerDay.Name = "lblSpacePerDay";
            this.lblSpacePerDay.Size = new System.Drawing.Size(118, 13);
            this.lblSpacePerDay.TabIndex = 8;
            this.lblSpacePerDay.Text = "Space per day needed:";
            // 
            // txtSpacePerDay
            // 
            this.txtSpacePerDay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSpacePerDay.Enabled = false;
            this.txtSpacePerDay.Location = new System.Drawing.Point(182, 123);
            this.txtSpacePerDay.Name = "txtSpacePerDay";
            this.txtSpacePerDay.Size = new System.Drawing.Size(221, 20);
            this.txtSpacePerDay.TabIndex = 9;
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(6, 152);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(144, 13);
            this.lblDays.TabIndex = 10;
            this.lblDays.Text = "Recorded Days in Database:";
            // 
            // txtDays
            // 
            this.txtDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDays.Enabled = false;
            this.txtDays.Location = new System.Drawing.Point(182, 149);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(221, 20);
            this.txtDays.TabIndex = 11;
            // 
            // lvlAverageCountPerDay
            // 
            this.lvlAverageCountPerDay.AutoSize = true;
            this.lvlAverageCountPerDay.Location = new System.Drawing.Point(6, 100);
            this.lvlAverageCountPerDay.Name = "lvlAverageCountPerDay";
            this.lvlAverageCountPerDay.Size = new System.Drawing.Size(140, 13);
            this.lvlAverageCountPerDay.TabIndex = 6;
            this.lvlAverageCountPerDay.Text = "Average datapoints per day:";
            // 
            // txtAverageCountPerDay
            // 
            this.txtAverageCountPerDay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAverageCountPerDay.Enabled = false;
            this.txtAverageCountPerDay.Location = new System.Drawing.Point(182, 97);
            this.txtAverageCountPerDay.Name = "txtAverageCountPerDay";
            this.txtAverageCountPerDay.Size = new System.Drawing.Size(221, 20);
            this.txtAverageCountPerDay.TabIndex = 7;
            // 
            // lblAverageDataLength
            // 
            this.lblAverageDataLength.AutoSize = true;
            this.lblAverageDataLength.Location = new System.Drawing.Point(6, 74);
            this.lblAverageDataLength.Name = "lblAverageDataLength";
            this.lblAverageDataLength.Size = new System.Drawing.Size(112, 13);
            this.lblAverageDataLength.TabIndex = 4;
            this.lblAverageDataLength.Text = "Average Data Length:";
            // 
            // txtAverageDataLength
            // 
            this.txtAverageDataLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAverageDataLength.Enabled = false;
            this.txtAverageDataLength.Location = new System.Drawing.Point(182, 71);
            this.txtAverageDataLength.Name = "txtAverageDataLength";
            this.txtAverageDataLength.Size = new System.Drawing.Size(221, 20);
            this.txtAverageDataLength.TabIndex = 5;
            // 
            // lblAvailableDiskSpace
            // 
            this.lblAvailableDiskSpace.AutoSize = true;
            this.lblAvailableDiskSpace.Location = new System.Drawing.Point(6, 48);
            this.lblAvailableDiskSpace.Name = "lblAvailableDiskSpace";
            this.lblAvailableDiskSpace.Size = new System.Drawing.Size(107, 13);
            this.lblAvailableDiskSpace.TabIndex = 2;
            this.lblAvailableDiskSpace.Text = "Available disk space:";
            // 
            // txtAvailableDiskSpace
            // 
            this.txtAvailableDiskSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAvailableDiskSpace.Enabled = false;
            this.txtAvailableDiskSpace.Location = new System.Drawing.Point(182, 45);
            this.txtAvailableDiskSpace.Name = "txtAvailableDiskSpace";
            this.txtAvailableDiskSpace.Size = new System.Drawing.Size(221, 20);
            this.txtAvailableDiskSpace.TabIndex = 3;
            // 
            // lblDBDataPath
            // 
            this.lblDBDataPath.AutoSize = true;
            this.lblDBDataPath.Location = new System.Drawing.Point(6, 22);
            this.lblDBDataPath.Name = "lblDBDataPath";
            this.lblDBDataPath.Size = new System.Drawing.Size(107, 13);
            this.lblDBDataPath.TabIndex = 0;
            this.lblDBDataPath.Text = "Database Data Path:";
            // 
            // btnCalculate
            // 
            this.btnCalculate.Location = new System.Drawing.Point(258, 265);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(75, 23);
            this.btnCalculate.TabIndex = 1;
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.UseVisualStyleBackColor = true;
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(339, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // TestDatabaseMemory
            // 
            this.AcceptButton = this.btnCalculate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(433, 298);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.groupBoxDBInformation);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMServerGUI.Properties.Settings.Default, "TestDatabaseMemoryWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestDatabaseMemory";
            this.Text = "Test Database Memory";
            this.WindowRestoreState = global::OMServerGUI.Properties.Settings.Default.TestDatabaseMemoryWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TestDatabaseMemory_FormClosed);
            this.Load += new System.EventHandler(this.TestDatabaseMemory_Load);
            this.groupBoxDBInformation.ResumeLayout(false);
            this.groupBoxDBInformation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
