namespace OMServerGUI.Database
{
    partial class PackDatabase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackDatabase));
            this.lblDatabase = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBoxSelectDatabase = new System.Windows.Forms.GroupBox();
            this.cbSchemes = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxValueSelection = new System.Windows.Forms.GroupBox();
            this.checkedListBoxValues = new System.Windows.Forms.CheckedListBox();
            this.lblStepSize = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.radioButtonSecond = new System.Windows.Forms.RadioButton();
            this.cbStepSize = new System.Windows.Forms.ComboBox();
            this.radioButtonHour = new System.Windows.Forms.RadioButton();
            this.radioButtonMinute = new System.Windows.Forms.RadioButton();
            this.groupBoxSelectDatabase.SuspendLayout();
            this.groupBoxValueSelection.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(6, 22);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(56, 13);
            this.lblDatabase.TabIndex = 1;
            this.lblDatabase.Text = "Database:";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(471, 386);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBoxSelectDatabase
            // 
            this.groupBoxSelectDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSelectDatabase.Controls.Add(this.lblDatabase);
            this.groupBoxSelectDatabase.Controls.Add(this.cbSchemes);
            this.groupBoxSelectDatabase.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSelectDatabase.Name = "groupBoxSelectDatabase";
            this.groupBoxSelectDatabase.Size = new System.Drawing.Size(615, 57);
            this.groupBoxSelectDatabase.TabIndex = 9;
            this.groupBoxSelectDatabase.TabStop = false;
            this.groupBoxSelectDatabase.Text = "Select Database";
            // 
            // cbSchemes
            // 
            this.cbSchemes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSchemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSchemes.FormattingEnabled = true;
            this.cbSchemes.Location = new System.Drawing.Point(68, 19);
            this.cbSchemes.Name = "cbSchemes";
            this.cbSchemes.Size = new System.Drawing.Size(541, 21);
            this.cbSchemes.TabIndex = 0;
            this.cbSchemes.SelectedIndexChanged += new System.EventHandler(this.cbSchemes_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(552, 386);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxValueSelection
            // 
            this.groupBoxValueSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxValueSelection.Controls.Add(this.checkedListBoxValues);
            this.groupBoxValueSelection.Location = new System.Drawing.Point(13, 76);
            this.groupBoxValueSelection.Name = "groupBoxValueSelection";
            this.groupBoxValueSelection.Size = new System.Drawing.Size(377, 304);
            this.groupBoxValueSelection.TabIndex = 10;
            this.groupBoxValueSelection.TabStop = false;
            this.groupBoxValueSelection.Text = "Select Values";
            // 
            // checkedListBoxValues
            // 
            this.checkedListBoxValues.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxValues.CheckOnClick = true;
            this.checkedListBoxValues.FormattingEnabled = true;
            this.checkedListBoxValues.Location = new System.Drawing.Point(8, 19);
            this.checkedListBoxValues.Name = "checkedListBoxValues";
            this.checkedListBoxValues.ScrollAlwaysVisible = true;
            this.checkedListBoxValues.Size = new System.Drawing.Size(363, 274);
            this.checkedListBoxValues.TabIndex = 0;
            // 
            // lblStepSize
            // 
            this.lblStepSize.AutoSize = true;
            this.lblStepSize.Location = new System.Drawing.Point(10, 75);
            this.lblStepSize.Name = "lblStepSize";
            this.lblStepSize.Size = new System.Drawing.Size(53, 13);
            this.lblStepSize.TabIndex = 4;
            this.lblStepSize.Text = "Step size:";
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(10, 52);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(29, 13);
            this.lblEnd.TabIndex = 4;
            this.lblEnd.Text = "End:";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new System.Drawing.Point(10, 26);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(32, 13);
            this.lblStart.TabIndex = 4;
            this.lblStart.Text = "Start:";
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Location = new System.Drawing.Point(105, 45);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(120, 20);
            this.dateTimePickerEnd.TabIndex = 2;
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStart.Location = new System.Drawing.Point(105, 19);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(120, 20);
            this.dateTimePickerStart.TabIndex = 1;
            // 
            // groupBoxSettings
            // 
            this.groupBoxSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSettings.Controls.Add(this.radioButtonSecond);
            this.groupBoxSettings.Controls.Add(this.cbStepSize);
            this.groupBoxSettings.Controls.Add(this.radioButtonHour);
            this.groupBoxSettings.Controls.Add(this.radioButtonMinute);
            this.groupBoxSettings.Controls.Add(this.dateTimePickerEnd);
            this.groupBoxSettings.Controls.Add(this.lblStepSize);
            this.groupBoxSettings.Controls.Add(this.dateTimePickerStart);
            this.groupBoxSettings.Controls.Add(this.lblEnd);
            this.groupBoxSettings.Controls.Add(this.lblStart);
            this.groupBoxSettings.Location = new System.Drawing.Point(396, 76);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.Size = new System.Drawing.Size(231, 304);
            this.groupBoxSettings.TabIndex = 5;
            this.groupBoxSettings.TabStop = false;
            this.groupBoxSettings.Text = "Settings";
            // 
            // radioButtonSecond
            // 
            this.radioButtonSecond.AutoSize = true;
            this.radioButtonSecond.Location = new System.Drawing.Point(105, 72);
            this.radioButtonSecond.Name = "radioButtonSecond";
            this.radioButtonSecond.Size = new System.Drawing.Size(67, 17);
            this.radioButtonSecond.TabIndex = 9;
            this.radioButtonSecond.TabStop = true;
            this.radioButtonSecond.Text = "Seconds";
            this.radioButtonSecond.UseVisualStyleBackColor = true;
            this.radioButtonSecond.CheckedChanged += new System.EventHandler(this.radioButtonSecond_CheckedChanged);
            // 
            // cbStepSize
            // 
            this.cbStepSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.cbStepSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStepSize.FormattingEnabled = true;
            this.cbStepSize.Location = new System.Drawing.Point(105, 140);
            this.cbStepSize.Name = "cbStepSize";
            this.cbStepSize.Size = new System.Drawing.Size(120, 21);
            this.cbStepSize.TabIndex = 8;
            // 
            // radioButtonHour
            // 
            this.radioButtonHour.AutoSize = true;
            this.radioButtonHour.Location = new System.Drawing.Point(105, 118);
            this.radioButtonHour.Name = "radioButtonHour";
            this.radioButtonHour.Size = new System.Drawing.Size(53, 17);
            this.radioButtonHour.TabIndex = 6;
            this.radioButtonHour.TabStop = true;
            this.radioButtonHour.Text = "Hours";
            this.radioButtonHour.UseVisualStyleBackColor = true;
            this.radioButtonHour.CheckedChanged += new System.EventHandler(this.radioButtonHour_CheckedChanged);
            // 
            // radioButtonMinute
            // 
            this.radioButtonMinute.AutoSize = true;
            this.radioButtonMinute.Location = new System.Drawing.Point(105, 95);
            this.radioButtonMinute.Name = "radioButtonMinute";
            this.radioButtonMinute.Size = new System.Drawing.Size(62, 17);
            this.radioButtonMinute.TabIndex = 5;
            this.radioButtonMinute.TabStop = true;
            this.radioButtonMinute.Text = "Minutes";
            this.radioButtonMinute.UseVisualStyleBackColor = true;
            this.radioButtonMinute.CheckedChanged += new System.EventHandler(this.radioButtonMinute_CheckedChanged);
            // 
            // PackDatabase
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(639, 421);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxValueSelection);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBoxSelectDatabase);
            this.Controls.Add(this.btnCancel);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMServerGUI.Properties.Settings.Default, "PackDatabaseWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PackDatabase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pack";
            this.WindowRestoreState = global::OMServerGUI.Properties.Settings.Default.PackDatabaseWindowRestoreState;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PackDatabase_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Pack_FormClosed);
            this.Load += new System.EventHandler(this.PackDatabase_Load);
            this.groupBoxSelectDatabase.ResumeLayout(false);
            this.groupBoxSelectDatabase.PerformLayout();
            this.groupBoxValueSelection.ResumeLayout(false);
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBoxSelectDatabase;
        private System.Windows.Forms.ComboBox cbSchemes;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxValueSelection;
        private System.Windows.Forms.Label lblStepSize;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.CheckedListBox checkedListBoxValues;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.ComboBox cbStepSize;
        private System.Windows.Forms.RadioButton radioButtonHour;
        private System.Windows.Forms.RadioButton radioButtonMinute;
        private System.Windows.Forms.RadioButton radioButtonSecond;
    }
}
