namespace OMClient
{
    partial class SmsRecipientsConfiguration
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmsRecipientsConfiguration));
            this.lblMobilePhoneNumber = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dataGridViewConfiguredSmsRecipients = new System.Windows.Forms.DataGridView();
            this.btnReject = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.groupBoxSmsRecipientConfiguration = new System.Windows.Forms.GroupBox();
            this.lblExample = new System.Windows.Forms.Label();
            this.comboBoxCulture = new System.Windows.Forms.ComboBox();
            this.lblCulture = new System.Windows.Forms.Label();
            this.txtMobilePhoneNumber = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.groupBoxSmsRecipients = new System.Windows.Forms.GroupBox();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.btnEdt = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfiguredSmsRecipients)).BeginInit();
            this.groupBoxSmsRecipientConfiguration.SuspendLayout();
            this.groupBoxSmsRecipients.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMobilePhoneNumber
            // 
            resources.ApplyResources(this.lblMobilePhoneNumber, "lblMobilePhoneNumber");
            this.lblMobilePhoneNumber.Name = "lblMobilePhoneNumber";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // btnAccept
            // 
            resources.ApplyResources(this.btnAccept, "btnAccept");
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // dataGridViewConfiguredSmsRecipients
            // 
            this.dataGridViewConfiguredSmsRecipients.AllowUserToAddRows = false;
            this.dataGridViewConfiguredSmsRecipients.AllowUserToDeleteRows = false;
            this.dataGridViewConfiguredSmsRecipients.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dataGridViewConfiguredSmsRecipients, "dataGridViewConfiguredSmsRecipients");
            this.dataGridViewConfiguredSmsRecipients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewConfiguredSmsRecipients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewConfiguredSmsRecipients.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewConfiguredSmsRecipients.Name = "dataGridViewConfiguredSmsRecipients";
            this.dataGridViewConfiguredSmsRecipients.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConfiguredSmsRecipients_CellEnter);
            this.dataGridViewConfiguredSmsRecipients.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewConfiguredSmsRecipients_MouseUp);
            // 
            // btnReject
            // 
            resources.ApplyResources(this.btnReject, "btnReject");
            this.btnReject.Name = "btnReject";
            this.btnReject.UseVisualStyleBackColor = true;
            this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // groupBoxSmsRecipientConfiguration
            // 
            resources.ApplyResources(this.groupBoxSmsRecipientConfiguration, "groupBoxSmsRecipientConfiguration");
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.lblExample);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.comboBoxCulture);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.lblCulture);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.txtMobilePhoneNumber);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.txtName);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.lblMobilePhoneNumber);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.lblName);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.btnAccept);
            this.groupBoxSmsRecipientConfiguration.Controls.Add(this.btnReject);
            this.groupBoxSmsRecipientConfiguration.Name = "groupBoxSmsRecipientConfiguration";
            this.groupBoxSmsRecipientConfiguration.TabStop = false;
            // 
            // lblExample
            // 
            resources.ApplyResources(this.lblExample, "lblExample");
            this.lblExample.Name = "lblExample";
            // 
            // comboBoxCulture
            // 
            this.comboBoxCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCulture.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCulture, "comboBoxCulture");
            this.comboBoxCulture.Name = "comboBoxCulture";
            this.toolTip.SetToolTip(this.comboBoxCulture, resources.GetString("comboBoxCulture.ToolTip"));
            // 
            // lblCulture
            // 
            resources.ApplyResources(this.lblCulture, "lblCulture");
            this.lblCulture.Name = "lblCulture";
            // 
            // txtMobilePhoneNumber
            // 
            resources.ApplyResources(this.txtMobilePhoneNumber, "txtMobilePhoneNumber");
            this.txtMobilePhoneNumber.Name = "txtMobilePhoneNumber";
            this.txtMobilePhoneNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMobilePhoneNumber_KeyDown);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.toolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // groupBoxSmsRecipients
            // 
            resources.ApplyResources(this.groupBoxSmsRecipients, "groupBoxSmsRecipients");
            this.groupBoxSmsRecipients.Controls.Add(this.btnDelete);
            this.groupBoxSmsRecipients.Controls.Add(this.dataGridViewConfiguredSmsRecipients);
            this.groupBoxSmsRecipients.Controls.Add(this.btnAdd);
            this.groupBoxSmsRecipients.Controls.Add(this.btnEdit);
            this.groupBoxSmsRecipients.Name = "groupBoxSmsRecipients";
            this.groupBoxSmsRecipients.TabStop = false;
            // 
            // btnUnlock
            // 
            resources.ApplyResources(this.btnUnlock, "btnUnlock");
            this.btnUnlock.Name = "btnUnlock";
            this.toolTip.SetToolTip(this.btnUnlock, resources.GetString("btnUnlock.ToolTip"));
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // btnEdt
            // 
            resources.ApplyResources(this.btnEdt, "btnEdt");
            this.btnEdt.Name = "btnEdt";
            this.toolTip.SetToolTip(this.btnEdt, resources.GetString("btnEdt.ToolTip"));
            this.btnEdt.UseVisualStyleBackColor = true;
            this.btnEdt.Click += new System.EventHandler(this.btnEdt_Click);
            // 
            // SmsRecipientsConfiguration
            // 
            this.AcceptButton = this.btnAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnUnlock);
            this.Controls.Add(this.btnEdt);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBoxSmsRecipientConfiguration);
            this.Controls.Add(this.groupBoxSmsRecipients);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "SmsRecipientsConfigurationWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MinimizeBox = false;
            this.Name = "SmsRecipientsConfiguration";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.SmsRecipientsConfigurationWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SmsRecipientsConfiguration_FormClosed);
            this.Load += new System.EventHandler(this.SmsRecipientsConfiguration_Load);
            this.Shown += new System.EventHandler(this.SmsRecipientsConfiguration_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfiguredSmsRecipients)).EndInit();
            this.groupBoxSmsRecipientConfiguration.ResumeLayout(false);
            this.groupBoxSmsRecipientConfiguration.PerformLayout();
            this.groupBoxSmsRecipients.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblMobilePhoneNumber;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView dataGridViewConfiguredSmsRecipients;
        private System.Windows.Forms.Button btnReject;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox groupBoxSmsRecipientConfiguration;
        private System.Windows.Forms.TextBox txtMobilePhoneNumber;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.GroupBox groupBoxSmsRecipients;
        private System.Windows.Forms.ComboBox comboBoxCulture;
        private System.Windows.Forms.Label lblCulture;
        private System.Windows.Forms.Button btnUnlock;
        private System.Windows.Forms.Button btnEdt;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblExample;
    }
}
