namespace OMClient
{
    partial class MailRecipientsConfiguration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailRecipientsConfiguration));
            this.dataGridViewConfiguredMailRecipients = new System.Windows.Forms.DataGridView();
            this.groupBoxMailRecipients = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.groupBoxMailRecipientConfiguration = new System.Windows.Forms.GroupBox();
            this.cbCulture = new System.Windows.Forms.ComboBox();
            this.lblCulture = new System.Windows.Forms.Label();
            this.txtMailAddress = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblMailAddress = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnReject = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.btnEdt = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfiguredMailRecipients)).BeginInit();
            this.groupBoxMailRecipients.SuspendLayout();
            this.groupBoxMailRecipientConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewConfiguredMailRecipients
            // 
            this.dataGridViewConfiguredMailRecipients.AllowUserToAddRows = false;
            this.dataGridViewConfiguredMailRecipients.AllowUserToDeleteRows = false;
            this.dataGridViewConfiguredMailRecipients.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dataGridViewConfiguredMailRecipients, "dataGridViewConfiguredMailRecipients");
            this.dataGridViewConfiguredMailRecipients.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewConfiguredMailRecipients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewConfiguredMailRecipients.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewConfiguredMailRecipients.Name = "dataGridViewConfiguredMailRecipients";
            this.dataGridViewConfiguredMailRecipients.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConfiguredMailRecipients_CellEnter);
            this.dataGridViewConfiguredMailRecipients.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewConfiguredMailRecipients_MouseUp);
            // 
            // groupBoxMailRecipients
            // 
            resources.ApplyResources(this.groupBoxMailRecipients, "groupBoxMailRecipients");
            this.groupBoxMailRecipients.Controls.Add(this.btnDelete);
            this.groupBoxMailRecipients.Controls.Add(this.dataGridViewConfiguredMailRecipients);
            this.groupBoxMailRecipients.Controls.Add(this.btnAdd);
            this.groupBoxMailRecipients.Controls.Add(this.btnEdit);
            this.groupBoxMailRecipients.Name = "groupBoxMailRecipients";
            this.groupBoxMailRecipients.TabStop = false;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.toolTip1.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.toolTip1.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.toolTip1.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // groupBoxMailRecipientConfiguration
            // 
            resources.ApplyResources(this.groupBoxMailRecipientConfiguration, "groupBoxMailRecipientConfiguration");
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.cbCulture);
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.lblCulture);
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.txtMailAddress);
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.txtName);
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.lblMailAddress);
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.lblName);
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.btnAccept);
            this.groupBoxMailRecipientConfiguration.Controls.Add(this.btnReject);
            this.groupBoxMailRecipientConfiguration.Name = "groupBoxMailRecipientConfiguration";
            this.groupBoxMailRecipientConfiguration.TabStop = false;
            // 
            // cbCulture
            // 
            this.cbCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCulture.FormattingEnabled = true;
            resources.ApplyResources(this.cbCulture, "cbCulture");
            this.cbCulture.Name = "cbCulture";
            this.toolTip1.SetToolTip(this.cbCulture, resources.GetString("cbCulture.ToolTip"));
            // 
            // lblCulture
            // 
            resources.ApplyResources(this.lblCulture, "lblCulture");
            this.lblCulture.Name = "lblCulture";
            // 
            // txtMailAddress
            // 
            resources.ApplyResources(this.txtMailAddress, "txtMailAddress");
            this.txtMailAddress.Name = "txtMailAddress";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblMailAddress
            // 
            resources.ApplyResources(this.lblMailAddress, "lblMailAddress");
            this.lblMailAddress.Name = "lblMailAddress";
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
            this.toolTip1.SetToolTip(this.btnAccept, resources.GetString("btnAccept.ToolTip"));
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnReject
            // 
            resources.ApplyResources(this.btnReject, "btnReject");
            this.btnReject.Name = "btnReject";
            this.toolTip1.SetToolTip(this.btnReject, resources.GetString("btnReject.ToolTip"));
            this.btnReject.UseVisualStyleBackColor = true;
            this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnUnlock
            // 
            resources.ApplyResources(this.btnUnlock, "btnUnlock");
            this.btnUnlock.Name = "btnUnlock";
            this.toolTip1.SetToolTip(this.btnUnlock, resources.GetString("btnUnlock.ToolTip"));
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // btnEdt
            // 
            resources.ApplyResources(this.btnEdt, "btnEdt");
            this.btnEdt.Name = "btnEdt";
            this.toolTip1.SetToolTip(this.btnEdt, resources.GetString("btnEdt.ToolTip"));
            this.btnEdt.UseVisualStyleBackColor = true;
            this.btnEdt.Click += new System.EventHandler(this.btnEdt_Click);
            // 
            // MailRecipientsConfiguration
            // 
            this.AcceptButton = this.btnAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnUnlock);
            this.Controls.Add(this.btnEdt);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBoxMailRecipientConfiguration);
            this.Controls.Add(this.groupBoxMailRecipients);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "MailRecipientsConfigurationWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MinimizeBox = false;
            this.Name = "MailRecipientsConfiguration";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.MailRecipientsConfigurationWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MailRecipientsConfiguration_FormClosed);
            this.Load += new System.EventHandler(this.MailRecipientsConfiguration_Load);
            this.Shown += new System.EventHandler(this.MailRecipientsConfiguration_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfiguredMailRecipients)).EndInit();
            this.groupBoxMailRecipients.ResumeLayout(false);
            this.groupBoxMailRecipientConfiguration.ResumeLayout(false);
            this.groupBoxMailRecipientConfiguration.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewConfiguredMailRecipients;
        private System.Windows.Forms.GroupBox groupBoxMailRecipients;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.GroupBox groupBoxMailRecipientConfiguration;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnReject;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblMailAddress;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtMailAddress;
        private System.Windows.Forms.Label lblCulture;
        private System.Windows.Forms.ComboBox cbCulture;
        private System.Windows.Forms.Button btnUnlock;
        private System.Windows.Forms.Button btnEdt;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
