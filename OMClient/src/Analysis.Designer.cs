using System;
using System.Windows.Forms;

namespace OMClient
{
    partial class Analysis
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Analysis));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.grpReportValues = new System.Windows.Forms.GroupBox();
            this.grpCalculation = new System.Windows.Forms.GroupBox();
            this.txtCurrency = new System.Windows.Forms.TextBox();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.grpTarget = new System.Windows.Forms.GroupBox();
            this.treeViewTarget = new System.Windows.Forms.TreeView();
            this.grpTimespan = new System.Windows.Forms.GroupBox();
            this.cbShiftReport = new System.Windows.Forms.CheckBox();
            this.tabControlTimeSpan = new System.Windows.Forms.TabControl();
            this.tabPageCalendarWeek = new System.Windows.Forms.TabPage();
            this.numericUpDownCalendarWeekYear = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCalendarWeek = new System.Windows.Forms.NumericUpDown();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblCalendarWeek = new System.Windows.Forms.Label();
            this.tabPageMonth = new System.Windows.Forms.TabPage();
            this.numericUpDownMonthYear = new System.Windows.Forms.NumericUpDown();
            this.lblMonthYear = new System.Windows.Forms.Label();
            this.cbMonth = new System.Windows.Forms.ComboBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.tabPageYear = new System.Windows.Forms.TabPage();
            this.numericUpDownYYear = new System.Windows.Forms.NumericUpDown();
            this.lblYYear = new System.Windows.Forms.Label();
            this.tabPageCustom = new System.Windows.Forms.TabPage();
            this.dateTimePickerTo = new DevExpress.XtraEditors.DateEdit();
            this.dateTimePickerFrom = new DevExpress.XtraEditors.DateEdit();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.cbCustomTyp = new System.Windows.Forms.ComboBox();
            this.grpSrc = new System.Windows.Forms.GroupBox();
            this.treeViewSrc = new System.Windows.Forms.TreeView();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtrasConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtrasConfigPrice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtrasConfigShift = new System.Windows.Forms.ToolStripMenuItem();
            this.tspFile = new System.Windows.Forms.ToolStrip();
            this.tspFileNew = new System.Windows.Forms.ToolStripButton();
            this.tspFileOpen = new System.Windows.Forms.ToolStripButton();
            this.tspFileSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.grpReportValues.SuspendLayout();
            this.grpCalculation.SuspendLayout();
            this.grpTarget.SuspendLayout();
            this.grpTimespan.SuspendLayout();
            this.tabControlTimeSpan.SuspendLayout();
            this.tabPageCalendarWeek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeekYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeek)).BeginInit();
            this.tabPageMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonthYear)).BeginInit();
            this.tabPageYear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYYear)).BeginInit();
            this.tabPageCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties)).BeginInit();
            this.grpSrc.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.tspFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.grpReportValues);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tspFile);
            // 
            // grpReportValues
            // 
            this.grpReportValues.Controls.Add(this.grpCalculation);
            this.grpReportValues.Controls.Add(this.btnReport);
            this.grpReportValues.Controls.Add(this.btnLeft);
            this.grpReportValues.Controls.Add(this.btnRight);
            this.grpReportValues.Controls.Add(this.btnDown);
            this.grpReportValues.Controls.Add(this.btnUp);
            this.grpReportValues.Controls.Add(this.grpTarget);
            this.grpReportValues.Controls.Add(this.grpTimespan);
            this.grpReportValues.Controls.Add(this.grpSrc);
            resources.ApplyResources(this.grpReportValues, "grpReportValues");
            this.grpReportValues.Name = "grpReportValues";
            this.grpReportValues.TabStop = false;
            // 
            // grpCalculation
            // 
            this.grpCalculation.Controls.Add(this.txtCurrency);
            this.grpCalculation.Controls.Add(this.lblCurrency);
            resources.ApplyResources(this.grpCalculation, "grpCalculation");
            this.grpCalculation.Name = "grpCalculation";
            this.grpCalculation.TabStop = false;
            // 
            // txtCurrency
            // 
            resources.ApplyResources(this.txtCurrency, "txtCurrency");
            this.txtCurrency.Name = "txtCurrency";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // btnReport
            // 
            resources.ApplyResources(this.btnReport, "btnReport");
            this.btnReport.Name = "btnReport";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnLeft
            // 
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnRight
            // 
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.Name = "btnRight";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // grpTarget
            // 
            this.grpTarget.Controls.Add(this.treeViewTarget);
            resources.ApplyResources(this.grpTarget, "grpTarget");
            this.grpTarget.Name = "grpTarget";
            this.grpTarget.TabStop = false;
            // 
            // treeViewTarget
            // 
            resources.ApplyResources(this.treeViewTarget, "treeViewTarget");
            this.treeViewTarget.Name = "treeViewTarget";
            this.treeViewTarget.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewTarget_NodeMouseDoubleClick);
            // 
            // grpTimespan
            // 
            this.grpTimespan.Controls.Add(this.cbShiftReport);
            this.grpTimespan.Controls.Add(this.tabControlTimeSpan);
            resources.ApplyResources(this.grpTimespan, "grpTimespan");
            this.grpTimespan.Name = "grpTimespan";
            this.grpTimespan.TabStop = false;
            // 
            // cbShiftReport
            // 
            resources.ApplyResources(this.cbShiftReport, "cbShiftReport");
            this.cbShiftReport.Name = "cbShiftReport";
            this.cbShiftReport.UseVisualStyleBackColor = true;
            // 
            // tabControlTimeSpan
            // 
            this.tabControlTimeSpan.Controls.Add(this.tabPageCalendarWeek);
            this.tabControlTimeSpan.Controls.Add(this.tabPageMonth);
            this.tabControlTimeSpan.Controls.Add(this.tabPageYear);
            this.tabControlTimeSpan.Controls.Add(this.tabPageCustom);
            resources.ApplyResources(this.tabControlTimeSpan, "tabControlTimeSpan");
            this.tabControlTimeSpan.Name = "tabControlTimeSpan";
            this.tabControlTimeSpan.SelectedIndex = 0;
            // 
            // tabPageCalendarWeek
            // 
            this.tabPageCalendarWeek.Controls.Add(this.numericUpDownCalendarWeekYear);
            this.tabPageCalendarWeek.Controls.Add(this.numericUpDownCalendarWeek);
            this.tabPageCalendarWeek.Controls.Add(this.lblYear);
            this.tabPageCalendarWeek.Controls.Add(this.lblCalendarWeek);
            resources.ApplyResources(this.tabPageCalendarWeek, "tabPageCalendarWeek");
            this.tabPageCalendarWeek.Name = "tabPageCalendarWeek";
            this.tabPageCalendarWeek.UseVisualStyleBackColor = true;
            // 
            // numericUpDownCalendarWeekYear
            // 
            resources.ApplyResources(this.numericUpDownCalendarWeekYear, "numericUpDownCalendarWeekYear");
            this.numericUpDownCalendarWeekYear.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDownCalendarWeekYear.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownCalendarWeekYear.Name = "numericUpDownCalendarWeekYear";
            this.numericUpDownCalendarWeekYear.Value = new decimal(new int[] {
            2011,
            0,
            0,
            0});
            // 
            // numericUpDownCalendarWeek
            // 
            resources.ApplyResources(this.numericUpDownCalendarWeek, "numericUpDownCalendarWeek");
            this.numericUpDownCalendarWeek.Maximum = new decimal(new int[] {
            53,
            0,
            0,
            0});
            this.numericUpDownCalendarWeek.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownCalendarWeek.Name = "numericUpDownCalendarWeek";
            this.numericUpDownCalendarWeek.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblYear
            // 
            resources.ApplyResources(this.lblYear, "lblYear");
            this.lblYear.Name = "lblYear";
            // 
            // lblCalendarWeek
            // 
            resources.ApplyResources(this.lblCalendarWeek, "lblCalendarWeek");
            this.lblCalendarWeek.Name = "lblCalendarWeek";
            // 
            // tabPageMonth
            // 
            this.tabPageMonth.Controls.Add(this.numericUpDownMonthYear);
            this.tabPageMonth.Controls.Add(this.lblMonthYear);
            this.tabPageMonth.Controls.Add(this.cbMonth);
            this.tabPageMonth.Controls.Add(this.lblMonth);
            resources.ApplyResources(this.tabPageMonth, "tabPageMonth");
            this.tabPageMonth.Name = "tabPageMonth";
            this.tabPageMonth.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMonthYear
            // 
            resources.ApplyResources(this.numericUpDownMonthYear, "numericUpDownMonthYear");
            this.numericUpDownMonthYear.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDownMonthYear.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownMonthYear.Name = "numericUpDownMonthYear";
            this.numericUpDownMonthYear.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // lblMonthYear
            // 
            resources.ApplyResources(this.lblMonthYear, "lblMonthYear");
            this.lblMonthYear.Name = "lblMonthYear";
            // 
            // cbMonth
            // 
            this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonth.FormattingEnabled = true;
            this.cbMonth.Items.AddRange(new object[] {
            resources.GetString("cbMonth.Items"),
            resources.GetString("cbMonth.Items1"),
            resources.GetString("cbMonth.Items2"),
            resources.GetString("cbMonth.Items3"),
            resources.GetString("cbMonth.Items4"),
            resources.GetString("cbMonth.Items5"),
            resources.GetString("cbMonth.Items6"),
            resources.GetString("cbMonth.Items7"),
            resources.GetString("cbMonth.Items8"),
            resources.GetString("cbMonth.Items9"),
            resources.GetString("cbMonth.Items10"),
            resources.GetString("cbMonth.Items11")});
            resources.ApplyResources(this.cbMonth, "cbMonth");
            this.cbMonth.Name = "cbMonth";
            // 
            // lblMonth
            // 
            resources.ApplyResources(this.lblMonth, "lblMonth");
            this.lblMonth.Name = "lblMonth";
            // 
            // tabPageYear
            // 
            this.tabPageYear.Controls.Add(this.numericUpDownYYear);
            this.tabPageYear.Controls.Add(this.lblYYear);
            resources.ApplyResources(this.tabPageYear, "tabPageYear");
            this.tabPageYear.Name = "tabPageYear";
            this.tabPageYear.UseVisualStyleBackColor = true;
            // 
            // numericUpDownYYear
            // 
            resources.ApplyResources(this.numericUpDownYYear, "numericUpDownYYear");
            this.numericUpDownYYear.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
            this.numericUpDownYYear.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numericUpDownYYear.Name = "numericUpDownYYear";
            this.numericUpDownYYear.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // lblYYear
            // 
            resources.ApplyResources(this.lblYYear, "lblYYear");
            this.lblYYear.Name = "lblYYear";
            // 
            // tabPageCustom
            // 
            this.tabPageCustom.Controls.Add(this.dateTimePickerTo);
            this.tabPageCustom.Controls.Add(this.dateTimePickerFrom);
            this.tabPageCustom.Controls.Add(this.lblTo);
            this.tabPageCustom.Controls.Add(this.lblFrom);
            this.tabPageCustom.Controls.Add(this.cbCustomTyp);
            resources.ApplyResources(this.tabPageCustom, "tabPageCustom");
            this.tabPageCustom.Name = "tabPageCustom";
            this.tabPageCustom.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerTo
            // 
            resources.ApplyResources(this.dateTimePickerTo, "dateTimePickerTo");
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateTimePickerTo.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateTimePickerTo.Properties.Appearance.Font")));
            this.dateTimePickerTo.Properties.Appearance.Options.UseFont = true;
            this.dateTimePickerTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateTimePickerTo.Properties.Buttons"))))});
            this.dateTimePickerTo.Properties.DisplayFormat.FormatString = "G";
            this.dateTimePickerTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerTo.Properties.EditFormat.FormatString = "G";
            this.dateTimePickerTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerTo.Properties.Mask.EditMask = resources.GetString("dateTimePickerTo.Properties.Mask.EditMask");
            this.dateTimePickerTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateTimePickerTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateTimePickerTo.Properties.NullDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerTo.Properties.NullText = resources.GetString("dateTimePickerTo.Properties.NullText");
            this.dateTimePickerTo.Properties.ShowWeekNumbers = true;
            this.dateTimePickerTo.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dateTimePickerTo.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dateTimePickerTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // dateTimePickerFrom
            // 
            resources.ApplyResources(this.dateTimePickerFrom, "dateTimePickerFrom");
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateTimePickerFrom.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateTimePickerFrom.Properties.Appearance.Font")));
            this.dateTimePickerFrom.Properties.Appearance.Options.UseFont = true;
            this.dateTimePickerFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateTimePickerFrom.Properties.Buttons"))))});
            this.dateTimePickerFrom.Properties.DisplayFormat.FormatString = "G";
            this.dateTimePickerFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerFrom.Properties.EditFormat.FormatString = "G";
            this.dateTimePickerFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerFrom.Properties.Mask.EditMask = resources.GetString("dateTimePickerFrom.Properties.Mask.EditMask");
            this.dateTimePickerFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateTimePickerFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateTimePickerFrom.Properties.NullDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerFrom.Properties.NullText = resources.GetString("dateTimePickerFrom.Properties.NullText");
            this.dateTimePickerFrom.Properties.ShowWeekNumbers = true;
            this.dateTimePickerFrom.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dateTimePickerFrom.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dateTimePickerFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // cbCustomTyp
            // 
            resources.ApplyResources(this.cbCustomTyp, "cbCustomTyp");
            this.cbCustomTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCustomTyp.FormattingEnabled = true;
            this.cbCustomTyp.Items.AddRange(new object[] {
            resources.GetString("cbCustomTyp.Items"),
            resources.GetString("cbCustomTyp.Items1"),
            resources.GetString("cbCustomTyp.Items2")});
            this.cbCustomTyp.Name = "cbCustomTyp";
            // 
            // grpSrc
            // 
            this.grpSrc.Controls.Add(this.treeViewSrc);
            resources.ApplyResources(this.grpSrc, "grpSrc");
            this.grpSrc.Name = "grpSrc";
            this.grpSrc.TabStop = false;
            // 
            // treeViewSrc
            // 
            resources.ApplyResources(this.treeViewSrc, "treeViewSrc");
            this.treeViewSrc.Name = "treeViewSrc";
            this.treeViewSrc.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewSrc_NodeMouseDoubleClick);
            // 
            // mnuMain
            // 
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.mnuExtras});
            this.mnuMain.Name = "mnuMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuOpen,
            this.toolStripSeparator1,
            this.mnuSave,
            this.mnuSaveAs,
            this.toolStripSeparator2,
            this.mnuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // mnuFileNew
            // 
            resources.ApplyResources(this.mnuFileNew, "mnuFileNew");
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Click += new System.EventHandler(this.mnuFileNew_Click);
            // 
            // mnuOpen
            // 
            resources.ApplyResources(this.mnuOpen, "mnuOpen");
            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuSave
            // 
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuSaveAs
            // 
            this.mnuSaveAs.Name = "mnuSaveAs";
            resources.ApplyResources(this.mnuSaveAs, "mnuSaveAs");
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuExtras
            // 
            this.mnuExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExtrasConfig});
            this.mnuExtras.Name = "mnuExtras";
            resources.ApplyResources(this.mnuExtras, "mnuExtras");
            // 
            // mnuExtrasConfig
            // 
            this.mnuExtrasConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExtrasConfigPrice,
            this.mnuExtrasConfigShift});
            this.mnuExtrasConfig.Name = "mnuExtrasConfig";
            resources.ApplyResources(this.mnuExtrasConfig, "mnuExtrasConfig");
            // 
            // mnuExtrasConfigPrice
            // 
            this.mnuExtrasConfigPrice.Name = "mnuExtrasConfigPrice";
            resources.ApplyResources(this.mnuExtrasConfigPrice, "mnuExtrasConfigPrice");
            this.mnuExtrasConfigPrice.Click += new System.EventHandler(this.mnuExtrasConfigPrice_Click);
            // 
            // mnuExtrasConfigShift
            // 
            this.mnuExtrasConfigShift.Name = "mnuExtrasConfigShift";
            resources.ApplyResources(this.mnuExtrasConfigShift, "mnuExtrasConfigShift");
            this.mnuExtrasConfigShift.Click += new System.EventHandler(this.mnuExtrasConfigShift_Click);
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
            this.tspFileNew.Click += new System.EventHandler(this.tspFileNew_Click);
            // 
            // tspFileOpen
            // 
            this.tspFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspFileOpen, "tspFileOpen");
            this.tspFileOpen.Name = "tspFileOpen";
            this.tspFileOpen.Click += new System.EventHandler(this.tspFileOpen_Click);
            // 
            // tspFileSave
            // 
            this.tspFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tspFileSave, "tspFileSave");
            this.tspFileSave.Name = "tspFileSave";
            this.tspFileSave.Click += new System.EventHandler(this.tspFileSave_Click);
            // 
            // Analysis
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.toolStripContainer1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "AnalysisWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MainMenuStrip = this.mnuMain;
            this.MaximizeBox = false;
            this.Name = "Analysis";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.AnalysisWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Analysis_FormClosed);
            this.Load += new System.EventHandler(this.Analysis_Load);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.grpReportValues.ResumeLayout(false);
            this.grpCalculation.ResumeLayout(false);
            this.grpCalculation.PerformLayout();
            this.grpTarget.ResumeLayout(false);
            this.grpTimespan.ResumeLayout(false);
            this.grpTimespan.PerformLayout();
            this.tabControlTimeSpan.ResumeLayout(false);
            this.tabPageCalendarWeek.ResumeLayout(false);
            this.tabPageCalendarWeek.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeekYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeek)).EndInit();
            this.tabPageMonth.ResumeLayout(false);
            this.tabPageMonth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonthYear)).EndInit();
            this.tabPageYear.ResumeLayout(false);
            this.tabPageYear.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownYYear)).EndInit();
            this.tabPageCustom.ResumeLayout(false);
            this.tabPageCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties)).EndInit();
            this.grpSrc.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.tspFile.ResumeLayout(false);
            this.tspFile.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TabControl tabControlTimeSpan;
        private TabPage tabPageCalendarWeek;
        private NumericUpDown numericUpDownCalendarWeekYear;
        private NumericUpDown numericUpDownCalendarWeek;
        private Label lblYear;
        private Label lblCalendarWeek;
        private TabPage tabPageMonth;
        private NumericUpDown numericUpDownMonthYear;
        private Label lblMonthYear;
        private ComboBox cbMonth;
        private Label lblMonth;
        private TabPage tabPageYear;
        private NumericUpDown numericUpDownYYear;
        private Label lblYYear;
        private GroupBox grpTimespan;
        private GroupBox grpReportValues;
        private TreeView treeViewTarget;
        private TreeView treeViewSrc;
        private Button btnLeft;
        private Button btnRight;
        private Button btnDown;
        private Button btnUp;
        private GroupBox grpTarget;
        private GroupBox grpSrc;
        private Button btnReport;
        private GroupBox grpCalculation;
        private TextBox txtCurrency;
        private Label lblCurrency;
        private MenuStrip mnuMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem mnuOpen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuSaveAs;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuExit;
        private ToolStrip tspFile;
        private ToolStripButton tspFileNew;
        private ToolStripButton tspFileOpen;
        private ToolStripButton tspFileSave;
        private ToolStripMenuItem mnuFileNew;
        private ToolStripContainer toolStripContainer1;
        private ToolStripMenuItem mnuExtras;
        private ToolStripMenuItem mnuExtrasConfig;
        private ToolStripMenuItem mnuExtrasConfigPrice;
        private ToolStripMenuItem mnuExtrasConfigShift;
        private CheckBox cbShiftReport;
        private TabPage tabPageCustom;
        private DevExpress.XtraEditors.DateEdit dateTimePickerTo;
        private DevExpress.XtraEditors.DateEdit dateTimePickerFrom;
        private Label lblTo;
        private Label lblFrom;
        private ComboBox cbCustomTyp;
    }
}
