namespace OMClient
{
    partial class AlarmConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmConfiguration));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpAlarm1 = new System.Windows.Forms.GroupBox();
            this.lblAlarm1TOFF = new System.Windows.Forms.Label();
            this.lblAlarm1TON = new System.Windows.Forms.Label();
            this.lblAlarm1Txt = new System.Windows.Forms.Label();
            this.lblAlarm1Value = new System.Windows.Forms.Label();
            this.lblTyp1 = new System.Windows.Forms.Label();
            this.cbAlarmText1 = new System.Windows.Forms.ComboBox();
            this.chkAlarm1 = new System.Windows.Forms.CheckBox();
            this.numericUpDownAlarm1TOff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAlarm1TOn = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAlarm1Value = new System.Windows.Forms.NumericUpDown();
            this.cbAlarm1Typ = new System.Windows.Forms.ComboBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.grpAlarm2 = new System.Windows.Forms.GroupBox();
            this.lblAlarm2TOFF = new System.Windows.Forms.Label();
            this.lblAlarm2TON = new System.Windows.Forms.Label();
            this.lblAlarm2Txt = new System.Windows.Forms.Label();
            this.lblAlarm2Value = new System.Windows.Forms.Label();
            this.lblTyp2 = new System.Windows.Forms.Label();
            this.cbAlarmText2 = new System.Windows.Forms.ComboBox();
            this.chkAlarm2 = new System.Windows.Forms.CheckBox();
            this.numericUpDownAlarm2TOff = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAlarm2TOn = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownAlarm2Value = new System.Windows.Forms.NumericUpDown();
            this.cbAlarm2Typ = new System.Windows.Forms.ComboBox();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpAlarm1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1TOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1TOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1Value)).BeginInit();
            this.grpAlarm2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2TOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2TOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2Value)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // grpAlarm1
            // 
            this.grpAlarm1.Controls.Add(this.lblAlarm1TOFF);
            this.grpAlarm1.Controls.Add(this.lblAlarm1TON);
            this.grpAlarm1.Controls.Add(this.lblAlarm1Txt);
            this.grpAlarm1.Controls.Add(this.lblAlarm1Value);
            this.grpAlarm1.Controls.Add(this.lblTyp1);
            this.grpAlarm1.Controls.Add(this.cbAlarmText1);
            this.grpAlarm1.Controls.Add(this.chkAlarm1);
            this.grpAlarm1.Controls.Add(this.numericUpDownAlarm1TOff);
            this.grpAlarm1.Controls.Add(this.numericUpDownAlarm1TOn);
            this.grpAlarm1.Controls.Add(this.numericUpDownAlarm1Value);
            this.grpAlarm1.Controls.Add(this.cbAlarm1Typ);
            resources.ApplyResources(this.grpAlarm1, "grpAlarm1");
            this.grpAlarm1.Name = "grpAlarm1";
            this.grpAlarm1.TabStop = false;
            // 
            // lblAlarm1TOFF
            // 
            resources.ApplyResources(this.lblAlarm1TOFF, "lblAlarm1TOFF");
            this.lblAlarm1TOFF.Name = "lblAlarm1TOFF";
            // 
            // lblAlarm1TON
            // 
            resources.ApplyResources(this.lblAlarm1TON, "lblAlarm1TON");
            this.lblAlarm1TON.Name = "lblAlarm1TON";
            // 
            // lblAlarm1Txt
            // 
            resources.ApplyResources(this.lblAlarm1Txt, "lblAlarm1Txt");
            this.lblAlarm1Txt.Name = "lblAlarm1Txt";
            // 
            // lblAlarm1Value
            // 
            resources.ApplyResources(this.lblAlarm1Value, "lblAlarm1Value");
            this.lblAlarm1Value.Name = "lblAlarm1Value";
            // 
            // lblTyp1
            // 
            resources.ApplyResources(this.lblTyp1, "lblTyp1");
            this.lblTyp1.Name = "lblTyp1";
            // 
            // cbAlarmText1
            // 
            resources.ApplyResources(this.cbAlarmText1, "cbAlarmText1");
            this.cbAlarmText1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlarmText1.FormattingEnabled = true;
            this.cbAlarmText1.Name = "cbAlarmText1";
            // 
            // chkAlarm1
            // 
            resources.ApplyResources(this.chkAlarm1, "chkAlarm1");
            this.chkAlarm1.Name = "chkAlarm1";
            this.chkAlarm1.UseVisualStyleBackColor = true;
            // 
            // numericUpDownAlarm1TOff
            // 
            resources.ApplyResources(this.numericUpDownAlarm1TOff, "numericUpDownAlarm1TOff");
            this.numericUpDownAlarm1TOff.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownAlarm1TOff.Name = "numericUpDownAlarm1TOff";
            // 
            // numericUpDownAlarm1TOn
            // 
            resources.ApplyResources(this.numericUpDownAlarm1TOn, "numericUpDownAlarm1TOn");
            this.numericUpDownAlarm1TOn.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownAlarm1TOn.Name = "numericUpDownAlarm1TOn";
            // 
            // numericUpDownAlarm1Value
            // 
            resources.ApplyResources(this.numericUpDownAlarm1Value, "numericUpDownAlarm1Value");
            this.numericUpDownAlarm1Value.DecimalPlaces = 5;
            this.numericUpDownAlarm1Value.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.numericUpDownAlarm1Value.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.numericUpDownAlarm1Value.Name = "numericUpDownAlarm1Value";
            // 
            // cbAlarm1Typ
            // 
            this.cbAlarm1Typ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlarm1Typ.FormattingEnabled = true;
            resources.ApplyResources(this.cbAlarm1Typ, "cbAlarm1Typ");
            this.cbAlarm1Typ.Name = "cbAlarm1Typ";
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.toolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // grpAlarm2
            // 
            this.grpAlarm2.Controls.Add(this.lblAlarm2TOFF);
            this.grpAlarm2.Controls.Add(this.lblAlarm2TON);
            this.grpAlarm2.Controls.Add(this.lblAlarm2Txt);
            this.grpAlarm2.Controls.Add(this.lblAlarm2Value);
            this.grpAlarm2.Controls.Add(this.lblTyp2);
            this.grpAlarm2.Controls.Add(this.cbAlarmText2);
            this.grpAlarm2.Controls.Add(this.chkAlarm2);
            this.grpAlarm2.Controls.Add(this.numericUpDownAlarm2TOff);
            this.grpAlarm2.Controls.Add(this.numericUpDownAlarm2TOn);
            this.grpAlarm2.Controls.Add(this.numericUpDownAlarm2Value);
            this.grpAlarm2.Controls.Add(this.cbAlarm2Typ);
            resources.ApplyResources(this.grpAlarm2, "grpAlarm2");
            this.grpAlarm2.Name = "grpAlarm2";
            this.grpAlarm2.TabStop = false;
            // 
            // lblAlarm2TOFF
            // 
            resources.ApplyResources(this.lblAlarm2TOFF, "lblAlarm2TOFF");
            this.lblAlarm2TOFF.Name = "lblAlarm2TOFF";
            // 
            // lblAlarm2TON
            // 
            resources.ApplyResources(this.lblAlarm2TON, "lblAlarm2TON");
            this.lblAlarm2TON.Name = "lblAlarm2TON";
            // 
            // lblAlarm2Txt
            // 
            resources.ApplyResources(this.lblAlarm2Txt, "lblAlarm2Txt");
            this.lblAlarm2Txt.Name = "lblAlarm2Txt";
            // 
            // lblAlarm2Value
            // 
            resources.ApplyResources(this.lblAlarm2Value, "lblAlarm2Value");
            this.lblAlarm2Value.Name = "lblAlarm2Value";
            // 
            // lblTyp2
            // 
            resources.ApplyResources(this.lblTyp2, "lblTyp2");
            this.lblTyp2.Name = "lblTyp2";
            // 
            // cbAlarmText2
            // 
            resources.ApplyResources(this.cbAlarmText2, "cbAlarmText2");
            this.cbAlarmText2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlarmText2.FormattingEnabled = true;
            this.cbAlarmText2.Name = "cbAlarmText2";
            // 
            // chkAlarm2
            // 
            resources.ApplyResources(this.chkAlarm2, "chkAlarm2");
            this.chkAlarm2.Name = "chkAlarm2";
            this.chkAlarm2.UseVisualStyleBackColor = true;
            // 
            // numericUpDownAlarm2TOff
            // 
            resources.ApplyResources(this.numericUpDownAlarm2TOff, "numericUpDownAlarm2TOff");
            this.numericUpDownAlarm2TOff.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownAlarm2TOff.Name = "numericUpDownAlarm2TOff";
            // 
            // numericUpDownAlarm2TOn
            // 
            resources.ApplyResources(this.numericUpDownAlarm2TOn, "numericUpDownAlarm2TOn");
            this.numericUpDownAlarm2TOn.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownAlarm2TOn.Name = "numericUpDownAlarm2TOn";
            // 
            // numericUpDownAlarm2Value
            // 
            resources.ApplyResources(this.numericUpDownAlarm2Value, "numericUpDownAlarm2Value");
            this.numericUpDownAlarm2Value.DecimalPlaces = 5;
            this.numericUpDownAlarm2Value.Maximum = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.numericUpDownAlarm2Value.Minimum = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.numericUpDownAlarm2Value.Name = "numericUpDownAlarm2Value";
            // 
            // cbAlarm2Typ
            // 
            this.cbAlarm2Typ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlarm2Typ.FormattingEnabled = true;
            resources.ApplyResources(this.cbAlarm2Typ, "cbAlarm2Typ");
            this.cbAlarm2Typ.Name = "cbAlarm2Typ";
            // 
            // btnUnlock
            // 
            resources.ApplyResources(this.btnUnlock, "btnUnlock");
            this.btnUnlock.Name = "btnUnlock";
            this.toolTip.SetToolTip(this.btnUnlock, resources.GetString("btnUnlock.ToolTip"));
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grpAlarm2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpAlarm1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // AlarmConfiguration
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.btnUnlock);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "AlarmConfigurationWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmConfiguration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AlarmConfiguration_FormClosed);
            this.Load += new System.EventHandler(this.AlarmConfiguration_Load);
            this.grpAlarm1.ResumeLayout(false);
            this.grpAlarm1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1TOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1TOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm1Value)).EndInit();
            this.grpAlarm2.ResumeLayout(false);
            this.grpAlarm2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2TOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2TOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlarm2Value)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpAlarm1;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarm1TOff;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarm1TOn;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarm1Value;
        private System.Windows.Forms.ComboBox cbAlarm1Typ;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.CheckBox chkAlarm1;
        private System.Windows.Forms.ComboBox cbAlarmText1;
        private System.Windows.Forms.Label lblAlarm1TON;
        private System.Windows.Forms.Label lblAlarm1Txt;
        private System.Windows.Forms.Label lblAlarm1Value;
        private System.Windows.Forms.Label lblTyp1;
        private System.Windows.Forms.GroupBox grpAlarm2;
        private System.Windows.Forms.Label lblAlarm2TOFF;
        private System.Windows.Forms.Label lblAlarm2TON;
        private System.Windows.Forms.Label lblAlarm2Txt;
        private System.Windows.Forms.Label lblAlarm2Value;
        private System.Windows.Forms.Label lblTyp2;
        private System.Windows.Forms.ComboBox cbAlarmText2;
        private System.Windows.Forms.CheckBox chkAlarm2;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarm2TOff;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarm2TOn;
        private System.Windows.Forms.NumericUpDown numericUpDownAlarm2Value;
        private System.Windows.Forms.ComboBox cbAlarm2Typ;
        private System.Windows.Forms.Label lblAlarm1TOFF;
        private System.Windows.Forms.Button btnUnlock;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
