namespace OMClient
{
    partial class FrmMainControl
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainControl));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.picBackground = new System.Windows.Forms.PictureBox();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemDeleteData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditBackgrdImage = new System.Windows.Forms.ToolStripMenuItem();
            this.addBackgroundImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeBackgroundImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditDesign = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewData = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmTextsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailRecipientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sMSRecipientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientServerCommunicationConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutOMViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tspFile = new System.Windows.Forms.ToolStrip();
            this.tspFileNew = new System.Windows.Forms.ToolStripButton();
            this.tspFileOpen = new System.Windows.Forms.ToolStripButton();
            this.tspFileSave = new System.Windows.Forms.ToolStripButton();
            this.tspEdit = new System.Windows.Forms.ToolStrip();
            this.tspEditAdd = new System.Windows.Forms.ToolStripButton();
            this.tspEditDesign = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tspEditBkgrd = new System.Windows.Forms.ToolStripButton();
            this.tspRemoveBackground = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).BeginInit();
            this.mnuMain.SuspendLayout();
            this.tspFile.SuspendLayout();
            this.tspEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlMain);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tspFile);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tspEdit);
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.picBackground);
            this.pnlMain.Name = "pnlMain";
            // 
            // picBackground
            // 
            resources.ApplyResources(this.picBackground, "picBackground");
            this.picBackground.Name = "picBackground";
            this.picBackground.TabStop = false;
            // 
            // mnuMain
            // 
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuViewAlarm,
            this.extrasToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.toolStripSeparator1,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.toolStripSeparator2,
            this.toolStripMenuItemDeleteData,
            this.toolStripSeparator6,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // mnuFileNew
            // 
            resources.ApplyResources(this.mnuFileNew, "mnuFileNew");
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Click += new System.EventHandler(this.new_Click);
            // 
            // mnuFileOpen
            // 
            resources.ApplyResources(this.mnuFileOpen, "mnuFileOpen");
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.Click += new System.EventHandler(this.open_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuFileSave
            // 
            resources.ApplyResources(this.mnuFileSave, "mnuFileSave");
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Click += new System.EventHandler(this.save_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            resources.ApplyResources(this.mnuFileSaveAs, "mnuFileSaveAs");
            this.mnuFileSaveAs.Click += new System.EventHandler(this.saveAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripMenuItemDeleteData
            // 
            this.toolStripMenuItemDeleteData.Name = "toolStripMenuItemDeleteData";
            resources.ApplyResources(this.toolStripMenuItemDeleteData, "toolStripMenuItemDeleteData");
            this.toolStripMenuItemDeleteData.Click += new System.EventHandler(this.toolStripMenuItemDeleteData_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditAdd,
            this.toolStripSeparator3,
            this.mnuEditBackgrdImage,
            this.toolStripSeparator4,
            this.mnuEditDesign});
            this.mnuEdit.Name = "mnuEdit";
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            // 
            // mnuEditAdd
            // 
            resources.ApplyResources(this.mnuEditAdd, "mnuEditAdd");
            this.mnuEditAdd.Name = "mnuEditAdd";
            this.mnuEditAdd.Click += new System.EventHandler(this.mnuEditAdd_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mnuEditBackgrdImage
            // 
            this.mnuEditBackgrdImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addBackgroundImageToolStripMenuItem,
            this.removeBackgroundImageToolStripMenuItem});
            this.mnuEditBackgrdImage.Name = "mnuEditBackgrdImage";
            resources.ApplyResources(this.mnuEditBackgrdImage, "mnuEditBackgrdImage");
            // 
            // addBackgroundImageToolStripMenuItem
            // 
            this.addBackgroundImageToolStripMenuItem.Name = "addBackgroundImageToolStripMenuItem";
            resources.ApplyResources(this.addBackgroundImageToolStripMenuItem, "addBackgroundImageToolStripMenuItem");
            this.addBackgroundImageToolStripMenuItem.Click += new System.EventHandler(this.addBackgroundImageToolStripMenuItem_Click);
            // 
            // removeBackgroundImageToolStripMenuItem
            // 
            this.removeBackgroundImageToolStripMenuItem.Name = "removeBackgroundImageToolStripMenuItem";
            resources.ApplyResources(this.removeBackgroundImageToolStripMenuItem, "removeBackgroundImageToolStripMenuItem");
            this.removeBackgroundImageToolStripMenuItem.Click += new System.EventHandler(this.removeBackgroundImageToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuEditDesign
            // 
            this.mnuEditDesign.CheckOnClick = true;
            this.mnuEditDesign.Name = "mnuEditDesign";
            resources.ApplyResources(this.mnuEditDesign, "mnuEditDesign");
            this.mnuEditDesign.Click += new System.EventHandler(this.mnuEditDesign_Click);
            // 
            // mnuViewAlarm
            // 
            this.mnuViewAlarm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmToolStripMenuItem,
            this.mnuViewData,
            this.analysisToolStripMenuItem});
            this.mnuViewAlarm.Name = "mnuViewAlarm";
            resources.ApplyResources(this.mnuViewAlarm, "mnuViewAlarm");
            // 
            // alarmToolStripMenuItem
            // 
            this.alarmToolStripMenuItem.Name = "alarmToolStripMenuItem";
            resources.ApplyResources(this.alarmToolStripMenuItem, "alarmToolStripMenuItem");
            this.alarmToolStripMenuItem.Click += new System.EventHandler(this.alarmToolStripMenuItem_Click);
            // 
            // mnuViewData
            // 
            this.mnuViewData.Name = "mnuViewData";
            resources.ApplyResources(this.mnuViewData, "mnuViewData");
            this.mnuViewData.Click += new System.EventHandler(this.mnuViewData_Click);
            // 
            // analysisToolStripMenuItem
            // 
            this.analysisToolStripMenuItem.Name = "analysisToolStripMenuItem";
            resources.ApplyResources(this.analysisToolStripMenuItem, "analysisToolStripMenuItem");
            this.analysisToolStripMenuItem.Click += new System.EventHandler(this.analysisToolStripMenuItem_Click);
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmTextsToolStripMenuItem,
            this.emailRecipientsToolStripMenuItem,
            this.sMSRecipientsToolStripMenuItem,
            this.toolStripSeparator5,
            this.databaseConfigurationToolStripMenuItem,
            this.clientServerCommunicationConfigurationToolStripMenuItem});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            resources.ApplyResources(this.extrasToolStripMenuItem, "extrasToolStripMenuItem");
            // 
            // alarmTextsToolStripMenuItem
            // 
            this.alarmTextsToolStripMenuItem.Name = "alarmTextsToolStripMenuItem";
            resources.ApplyResources(this.alarmTextsToolStripMenuItem, "alarmTextsToolStripMenuItem");
            this.alarmTextsToolStripMenuItem.Click += new System.EventHandler(this.alarmTextsToolStripMenuItem_Click);
            // 
            // emailRecipientsToolStripMenuItem
            // 
            this.emailRecipientsToolStripMenuItem.Name = "emailRecipientsToolStripMenuItem";
            resources.ApplyResources(this.emailRecipientsToolStripMenuItem, "emailRecipientsToolStripMenuItem");
            this.emailRecipientsToolStripMenuItem.Click += new System.EventHandler(this.emailRecipientsToolStripMenuItem_Click);
            // 
            // sMSRecipientsToolStripMenuItem
            // 
            this.sMSRecipientsToolStripMenuItem.Name = "sMSRecipientsToolStripMenuItem";
            resources.ApplyResources(this.sMSRecipientsToolStripMenuItem, "sMSRecipientsToolStripMenuItem");
            this.sMSRecipientsToolStripMenuItem.Click += new System.EventHandler(this.sMSRecipientsToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // databaseConfigurationToolStripMenuItem
            // 
            this.databaseConfigurationToolStripMenuItem.Name = "databaseConfigurationToolStripMenuItem";
            resources.ApplyResources(this.databaseConfigurationToolStripMenuItem, "databaseConfigurationToolStripMenuItem");
            this.databaseConfigurationToolStripMenuItem.Click += new System.EventHandler(this.databaseConfigurationToolStripMenuItem_Click);
            // 
            // clientServerCommunicationConfigurationToolStripMenuItem
            // 
            this.clientServerCommunicationConfigurationToolStripMenuItem.Name = "clientServerCommunicationConfigurationToolStripMenuItem";
            resources.ApplyResources(this.clientServerCommunicationConfigurationToolStripMenuItem, "clientServerCommunicationConfigurationToolStripMenuItem");
            this.clientServerCommunicationConfigurationToolStripMenuItem.Click += new System.EventHandler(this.clientServerCommunicationConfigurationToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.aboutOMViewerToolStripMenuItem});
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            this.languageToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
            // 
            // aboutOMViewerToolStripMenuItem
            // 
            this.aboutOMViewerToolStripMenuItem.Name = "aboutOMViewerToolStripMenuItem";
            resources.ApplyResources(this.aboutOMViewerToolStripMenuItem, "aboutOMViewerToolStripMenuItem");
            this.aboutOMViewerToolStripMenuItem.Click += new System.EventHandler(this.aboutOMViewerToolStripMenuItem_Click);
            // 
            // tspFile
            // 
            resources.ApplyResources(this.tspFile, "tspFile");
            this.tspFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspFileNew,
            this.tspFileOpen,
            this.tspFileSave});
            this.tspFile.Name = "tspFile";
            // 
            // tspFileNew
            // 
            this.tspFileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspFileNew, "tspFileNew");
            this.tspFileNew.Name = "tspFileNew";
            this.tspFileNew.Click += new System.EventHandler(this.new_Click);
            // 
            // tspFileOpen
            // 
            this.tspFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspFileOpen, "tspFileOpen");
            this.tspFileOpen.Name = "tspFileOpen";
            this.tspFileOpen.Click += new System.EventHandler(this.open_Click);
            // 
            // tspFileSave
            // 
            this.tspFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspFileSave, "tspFileSave");
            this.tspFileSave.Name = "tspFileSave";
            this.tspFileSave.Click += new System.EventHandler(this.save_Click);
            // 
            // tspEdit
            // 
            resources.ApplyResources(this.tspEdit, "tspEdit");
            this.tspEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tspEditAdd,
            this.tspEditDesign,
            this.toolStripSeparator7,
            this.tspEditBkgrd,
            this.tspRemoveBackground});
            this.tspEdit.Name = "tspEdit";
            // 
            // tspEditAdd
            // 
            this.tspEditAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspEditAdd, "tspEditAdd");
            this.tspEditAdd.Name = "tspEditAdd";
            this.tspEditAdd.Click += new System.EventHandler(this.tspEditAdd_Click);
            // 
            // tspEditDesign
            // 
            this.tspEditDesign.CheckOnClick = true;
            this.tspEditDesign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspEditDesign, "tspEditDesign");
            this.tspEditDesign.Name = "tspEditDesign";
            this.tspEditDesign.Click += new System.EventHandler(this.tspEditDesign_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // tspEditBkgrd
            // 
            this.tspEditBkgrd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspEditBkgrd, "tspEditBkgrd");
            this.tspEditBkgrd.Name = "tspEditBkgrd";
            this.tspEditBkgrd.Click += new System.EventHandler(this.tspEditBkgrd_Click);
            // 
            // tspRemoveBackground
            // 
            this.tspRemoveBackground.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspRemoveBackground, "tspRemoveBackground");
            this.tspRemoveBackground.Name = "tspRemoveBackground";
            this.tspRemoveBackground.Click += new System.EventHandler(this.removeBackgroundImageToolStripMenuItem_Click);
            // 
            // FrmMainControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "FrmMainControl";
            this.Load += new System.EventHandler(this.FrmMainControl_Load);
            this.SizeChanged += new System.EventHandler(this.FrmMainControl_SizeChanged);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBackground)).EndInit();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.tspFile.ResumeLayout(false);
            this.tspFile.PerformLayout();
            this.tspEdit.ResumeLayout(false);
            this.tspEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox picBackground;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileNew;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuEditAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuEditBackgrdImage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuEditDesign;
        private System.Windows.Forms.ToolStripMenuItem mnuViewAlarm;
        private System.Windows.Forms.ToolStripMenuItem alarmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuViewData;
        private System.Windows.Forms.ToolStripMenuItem analysisToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tspEdit;
        private System.Windows.Forms.ToolStripButton tspEditAdd;
        private System.Windows.Forms.ToolStripButton tspEditBkgrd;
        private System.Windows.Forms.ToolStripButton tspEditDesign;
        private System.Windows.Forms.ToolStrip tspFile;
        private System.Windows.Forms.ToolStripButton tspFileNew;
        private System.Windows.Forms.ToolStripButton tspFileOpen;
        private System.Windows.Forms.ToolStripButton tspFileSave;
        private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmTextsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sMSRecipientsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem emailRecipientsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutOMViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientServerCommunicationConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteData;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem addBackgroundImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeBackgroundImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tspRemoveBackground;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    }
}
