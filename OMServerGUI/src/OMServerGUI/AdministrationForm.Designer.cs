namespace OMServerGUI
{
    partial class AdministrationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabPageAdministration;
        private System.Windows.Forms.TabPage tabPageDatabases;
        private System.Windows.Forms.ListBox listBoxSchemas;
        private System.Windows.Forms.Label lblSchemaName;
        private System.Windows.Forms.TextBox txtSchemaName;
        private System.Windows.Forms.Button btnCreateDatabase;
        private System.Windows.Forms.Button btnImportDatabase;
        private System.Windows.Forms.Button btnDeleteDatabase;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfiguration;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDatabaseConfiguration;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSmsGateway;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlarmTexts;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDatabase;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteData;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPackDatabase;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExportDatabase;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTestDatabaseMemory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModbus;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDetectDevices;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDetectValues;
        private System.Windows.Forms.TreeView treeViewAdministration;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageAdministration = new System.Windows.Forms.TabPage();
            this.tabPageDatabases = new System.Windows.Forms.TabPage();
            this.listBoxSchemas = new System.Windows.Forms.ListBox();
            this.lblSchemaName = new System.Windows.Forms.Label();
            this.txtSchemaName = new System.Windows.Forms.TextBox();
            this.btnCreateDatabase = new System.Windows.Forms.Button();
            this.btnImportDatabase = new System.Windows.Forms.Button();
            this.btnDeleteDatabase = new System.Windows.Forms.Button();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDatabaseConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSmsGateway = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlarmTexts = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDeleteData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPackDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExportDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTestDatabaseMemory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModbus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDetectDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDetectValues = new System.Windows.Forms.ToolStripMenuItem();
            this.treeViewAdministration = new System.Windows.Forms.TreeView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.menuStripMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageAdministration.SuspendLayout();
            this.tabPageDatabases.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemConfiguration,
            this.toolStripMenuItemDatabase,
            this.toolStripMenuItemModbus});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(584, 24);
            this.menuStripMain.TabIndex = 0;
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Text = "File";
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Text = "Exit";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.toolStripMenuItemExit_Click);
            // 
            // toolStripMenuItemConfiguration
            // 
            this.toolStripMenuItemConfiguration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDatabaseConfiguration,
            this.toolStripMenuItemSmsGateway,
            this.toolStripMenuItemAlarmTexts});
            this.toolStripMenuItemConfiguration.Name = "toolStripMenuItemConfiguration";
            this.toolStripMenuItemConfiguration.Text = "Configuration";
            // 
            // toolStripMenuItemDatabaseConfiguration
            // 
            this.toolStripMenuItemDatabaseConfiguration.Name = "toolStripMenuItemDatabaseConfiguration";
            this.toolStripMenuItemDatabaseConfiguration.Text = "Database ...";
            this.toolStripMenuItemDatabaseConfiguration.Click += new System.EventHandler(this.toolStripMenuItemDatabaseConfiguration_Click);
            // 
            // toolStripMenuItemSmsGateway
            // 
            this.toolStripMenuItemSmsGateway.Name = "toolStripMenuItemSmsGateway";
            this.toolStripMenuItemSmsGateway.Text = "SMS gateway ...";
            this.toolStripMenuItemSmsGateway.Click += new System.EventHandler(this.toolStripMenuItemSmsGateway_Click);
            // 
            // toolStripMenuItemAlarmTexts
            // 
            this.toolStripMenuItemAlarmTexts.Name = "toolStripMenuItemAlarmTexts";
            this.toolStripMenuItemAlarmTexts.Text = "Alarm texts ...";
            this.toolStripMenuItemAlarmTexts.Click += new System.EventHandler(this.toolStripMenuItemAlarmTexts_Click);
            // 
            // toolStripMenuItemDatabase
            // 
            this.toolStripMenuItemDatabase.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDeleteData,
            this.toolStripMenuItemPackDatabase,
            this.toolStripMenuItemExportDatabase,
            this.toolStripMenuItemTestDatabaseMemory});
            this.toolStripMenuItemDatabase.Name = "toolStripMenuItemDatabase";
            this.toolStripMenuItemDatabase.Text = "Database";
            // 
            // toolStripMenuItemDeleteData
            // 
            this.toolStripMenuItemDeleteData.Name = "toolStripMenuItemDeleteData";
            this.toolStripMenuItemDeleteData.Text = "Delete data ...";
            this.toolStripMenuItemDeleteData.Click += new System.EventHandler(this.toolStripMenuItemDeleteData_Click);
            // 
            // toolStripMenuItemPackDatabase
            // 
            this.toolStripMenuItemPackDatabase.Name = "toolStripMenuItemPackDatabase";
            this.toolStripMenuItemPackDatabase.Text = "Pack database ...";
            this.toolStripMenuItemPackDatabase.Click += new System.EventHandler(this.toolStripMenuItemPackDatabase_Click);
            // 
            // toolStripMenuItemExportDatabase
            // 
            this.toolStripMenuItemExportDatabase.Name = "toolStripMenuItemExportDatabase";
            this.toolStripMenuItemExportDatabase.Text = "Export database ...";
            this.toolStripMenuItemExportDatabase.Click += new System.EventHandler(this.toolStripMenuItemExportDatabase_Click);
            // 
            // toolStripMenuItemTestDatabaseMemory
            // 
            this.toolStripMenuItemTestDatabaseMemory.Name = "toolStripMenuItemTestDatabaseMemory";
            this.toolStripMenuItemTestDatabaseMemory.Text = "Test database memory ...";
            this.toolStripMenuItemTestDatabaseMemory.Click += new System.EventHandler(this.toolStripMenuItemTestDatabaseMemory_Click);
            // 
            // toolStripMenuItemModbus
            // 
            this.toolStripMenuItemModbus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDetectDevices,
            this.toolStripMenuItemDetectValues});
            this.toolStripMenuItemModbus.Name = "toolStripMenuItemModbus";
            this.toolStripMenuItemModbus.Text = "Modbus";
            // 
            // toolStripMenuItemDetectDevices
            // 
            this.toolStripMenuItemDetectDevices.Name = "toolStripMenuItemDetectDevices";
            this.toolStripMenuItemDetectDevices.Text = "Detect devices ...";
            this.toolStripMenuItemDetectDevices.Click += new System.EventHandler(this.toolStripMenuItemDetectDevices_Click);
            // 
            // toolStripMenuItemDetectValues
            // 
            this.toolStripMenuItemDetectValues.Name = "toolStripMenuItemDetectValues";
            this.toolStripMenuItemDetectValues.Text = "Detect values ...";
            this.toolStripMenuItemDetectValues.Click += new System.EventHandler(this.toolStripMenuItemDetectValues_Click);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabPageAdministration);
            this.tabControlMain.Controls.Add(this.tabPageDatabases);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 24);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(584, 337);
            this.tabControlMain.TabIndex = 1;
            // 
            // tabPageAdministration
            // 
            this.tabPageAdministration.Controls.Add(this.treeViewAdministration);
            this.tabPageAdministration.Controls.Add(this.btnAdd);
            this.tabPageAdministration.Controls.Add(this.btnEdit);
            this.tabPageAdministration.Controls.Add(this.btnDelete);
            this.tabPageAdministration.Location = new System.Drawing.Point(4, 22);
            this.tabPageAdministration.Name = "tabPageAdministration";
            this.tabPageAdministration.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdministration.Size = new System.Drawing.Size(576, 311);
            this.tabPageAdministration.TabIndex = 0;
            this.tabPageAdministration.Text = "Areas, devices, values and users";
            this.tabPageAdministration.UseVisualStyleBackColor = true;
            // 
            // treeViewAdministration
            // 
            this.treeViewAdministration.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeViewAdministration.HideSelection = false;
            this.treeViewAdministration.Location = new System.Drawing.Point(6, 6);
            this.treeViewAdministration.Name = "treeViewAdministration";
            this.treeViewAdministration.Size = new System.Drawing.Size(400, 290);
            this.treeViewAdministration.TabIndex = 0;
            this.treeViewAdministration.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewAdministration_AfterSelect);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(415, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(155, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add area ...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(415, 35);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(155, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit ...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(415, 64);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(155, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tabPageDatabases
            // 
            this.tabPageDatabases.Controls.Add(this.listBoxSchemas);
            this.tabPageDatabases.Controls.Add(this.lblSchemaName);
            this.tabPageDatabases.Controls.Add(this.txtSchemaName);
            this.tabPageDatabases.Controls.Add(this.btnCreateDatabase);
            this.tabPageDatabases.Controls.Add(this.btnImportDatabase);
            this.tabPageDatabases.Controls.Add(this.btnDeleteDatabase);
            this.tabPageDatabases.Location = new System.Drawing.Point(4, 22);
            this.tabPageDatabases.Name = "tabPageDatabases";
            this.tabPageDatabases.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDatabases.Size = new System.Drawing.Size(576, 311);
            this.tabPageDatabases.TabIndex = 1;
            this.tabPageDatabases.Text = "Databases";
            this.tabPageDatabases.UseVisualStyleBackColor = true;
            // 
            // listBoxSchemas
            // 
            this.listBoxSchemas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxSchemas.FormattingEnabled = true;
            this.listBoxSchemas.Location = new System.Drawing.Point(6, 6);
            this.listBoxSchemas.Name = "listBoxSchemas";
            this.listBoxSchemas.Size = new System.Drawing.Size(400, 290);
            this.listBoxSchemas.TabIndex = 0;
            // 
            // lblSchemaName
            // 
            this.lblSchemaName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSchemaName.AutoSize = true;
            this.lblSchemaName.Location = new System.Drawing.Point(415, 6);
            this.lblSchemaName.Name = "lblSchemaName";
            this.lblSchemaName.Size = new System.Drawing.Size(75, 13);
            this.lblSchemaName.TabIndex = 1;
            this.lblSchemaName.Text = "New database:";
            // 
            // txtSchemaName
            // 
            this.txtSchemaName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSchemaName.Location = new System.Drawing.Point(415, 22);
            this.txtSchemaName.Name = "txtSchemaName";
            this.txtSchemaName.Size = new System.Drawing.Size(155, 20);
            this.txtSchemaName.TabIndex = 2;
            // 
            // btnCreateDatabase
            // 
            this.btnCreateDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateDatabase.Location = new System.Drawing.Point(415, 48);
            this.btnCreateDatabase.Name = "btnCreateDatabase";
            this.btnCreateDatabase.Size = new System.Drawing.Size(155, 23);
            this.btnCreateDatabase.TabIndex = 3;
            this.btnCreateDatabase.Text = "Create";
            this.btnCreateDatabase.UseVisualStyleBackColor = true;
            this.btnCreateDatabase.Click += new System.EventHandler(this.btnCreateDatabase_Click);
            // 
            // btnImportDatabase
            // 
            this.btnImportDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportDatabase.Location = new System.Drawing.Point(415, 90);
            this.btnImportDatabase.Name = "btnImportDatabase";
            this.btnImportDatabase.Size = new System.Drawing.Size(155, 23);
            this.btnImportDatabase.TabIndex = 4;
            this.btnImportDatabase.Text = "Import ...";
            this.btnImportDatabase.UseVisualStyleBackColor = true;
            this.btnImportDatabase.Click += new System.EventHandler(this.btnImportDatabase_Click);
            // 
            // btnDeleteDatabase
            // 
            this.btnDeleteDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteDatabase.Location = new System.Drawing.Point(415, 119);
            this.btnDeleteDatabase.Name = "btnDeleteDatabase";
            this.btnDeleteDatabase.Size = new System.Drawing.Size(155, 23);
            this.btnDeleteDatabase.TabIndex = 5;
            this.btnDeleteDatabase.Text = "Delete";
            this.btnDeleteDatabase.UseVisualStyleBackColor = true;
            this.btnDeleteDatabase.Click += new System.EventHandler(this.btnDeleteDatabase_Click);
            // 
            // AdministrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.menuStripMain);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMServerGUI.Properties.Settings.Default, "AdministrationFormWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "AdministrationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OMServerManager";
            this.WindowRestoreState = global::OMServerGUI.Properties.Settings.Default.AdministrationFormWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AdministrationForm_FormClosed);
            this.Load += new System.EventHandler(this.AdministrationForm_Load);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageAdministration.ResumeLayout(false);
            this.tabPageDatabases.ResumeLayout(false);
            this.tabPageDatabases.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
