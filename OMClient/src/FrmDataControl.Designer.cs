namespace OMClient
{
    public partial class FrmDataControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OMClient.FrmDataControl));
            DevExpress.XtraCharts.SwiftPlotSeriesView swiftPlotSeriesView1 = new DevExpress.XtraCharts.SwiftPlotSeriesView();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabControlDisplayStyle = new System.Windows.Forms.TabControl();
            this.tabPageChartView = new System.Windows.Forms.TabPage();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.contextMenuStripDiagram = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.scrollingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xaxisScrollingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yaxisScrollingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.xaxisZoomingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yaxisZoomingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetYAxisScaleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.applyCurrentTimespanChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ShowMovingAverageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.switchToTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageStatistic = new System.Windows.Forms.TabPage();
            this.printControlStatistic = new DevExpress.XtraPrinting.Control.PrintControl();
            this.contextMenuStripStatistic = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportToolStripMnuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageTabularView = new System.Windows.Forms.TabPage();
            this.gridControlTabular = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.switchToChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.applyCurrentTimespanTabularToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.exportToPDFToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewTabular = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageTabularViewRaw = new System.Windows.Forms.TabPage();
            this.gridControlTabularRaw = new DevExpress.XtraGrid.GridControl();
            this.gridViewTabularRaw = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.mnuData = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.movingAverageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowMovingAverage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMovingAverageConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.resetYAxisScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alarmTextsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eMailRecipientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sMSRecipientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.databaseConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clientServerCommunicationConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutOMViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageDay = new System.Windows.Forms.TabPage();
            this.dateTimePickerDay = new DevExpress.XtraEditors.DateEdit();
            this.btnNextDay = new System.Windows.Forms.Button();
            this.btnPreviousDay = new System.Windows.Forms.Button();
            this.lblDay = new System.Windows.Forms.Label();
            this.ChartExplorer = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.panelDevices = new System.Windows.Forms.Panel();
            this.groupBoxDevices = new System.Windows.Forms.GroupBox();
            this.treeView = new System.Windows.Forms.TreeView();
            this.panelScrollingOptions = new System.Windows.Forms.Panel();
            this.groupBoxScrollingOptions = new System.Windows.Forms.GroupBox();
            this.chkEnableAxisYZooming = new System.Windows.Forms.CheckBox();
            this.chkEnableAxisYScrolling = new System.Windows.Forms.CheckBox();
            this.chkEnableAxisXZooming = new System.Windows.Forms.CheckBox();
            this.chkEnableAxisXScrolling = new System.Windows.Forms.CheckBox();
            this.panelTabControlTimeSpan = new System.Windows.Forms.Panel();
            this.tabControlTimeSpan = new System.Windows.Forms.TabControl();
            this.tabPageCalendarWeek = new System.Windows.Forms.TabPage();
            this.btnNextCalendarWeek = new System.Windows.Forms.Button();
            this.btnPreviousCalendarWeek = new System.Windows.Forms.Button();
            this.numericUpDownCalendarWeekYear = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCalendarWeek = new System.Windows.Forms.NumericUpDown();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblCalendarWeek = new System.Windows.Forms.Label();
            this.tabPageMonth = new System.Windows.Forms.TabPage();
            this.numericUpDownMonthYear = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNextMonth = new System.Windows.Forms.Button();
            this.btnPreviousMonth = new System.Windows.Forms.Button();
            this.cbMonth = new System.Windows.Forms.ComboBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.tabPageCustom = new System.Windows.Forms.TabPage();
            this.btnNextCustomTimespan = new System.Windows.Forms.Button();
            this.dateTimePickerTo = new DevExpress.XtraEditors.DateEdit();
            this.dateTimePickerFrom = new DevExpress.XtraEditors.DateEdit();
            this.btnPreviousCustomTimespan = new System.Windows.Forms.Button();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.tabPageRealTimeData = new System.Windows.Forms.TabPage();
            this.btnRealtimeStartStop = new System.Windows.Forms.Button();
            this.lblRealtimeRange = new System.Windows.Forms.Label();
            this.numericUpDownRealtimeRange = new System.Windows.Forms.NumericUpDown();
            this.panelButtonApply = new System.Windows.Forms.Panel();
            this.btnApplyRange = new System.Windows.Forms.Button();
            this.contextMenuStripTreeNode = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAddSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTemoveSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTreenodeSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLineSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAxisYSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTreenodeSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemConfigureAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.imageTreeViewMarkers = new System.Windows.Forms.ImageList(this.components);
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManagerData = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.miniToolStrip = new System.Windows.Forms.MenuStrip();
            this.cmnuAddRemoveAll = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAddAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDefault = new System.Windows.Forms.Button();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabControlDisplayStyle.SuspendLayout();
            this.tabPageChartView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView1)).BeginInit();
            this.contextMenuStripDiagram.SuspendLayout();
            this.tabPageStatistic.SuspendLayout();
            this.contextMenuStripStatistic.SuspendLayout();
            this.tabPageTabularView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTabular)).BeginInit();
            this.contextMenuStripList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTabular)).BeginInit();
            this.tabPageTabularViewRaw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTabularRaw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTabularRaw)).BeginInit();
            this.mnuData.SuspendLayout();
            this.tabPageDay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDay.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDay.Properties)).BeginInit();
            this.ChartExplorer.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.panelDevices.SuspendLayout();
            this.groupBoxDevices.SuspendLayout();
            this.panelScrollingOptions.SuspendLayout();
            this.groupBoxScrollingOptions.SuspendLayout();
            this.panelTabControlTimeSpan.SuspendLayout();
            this.tabControlTimeSpan.SuspendLayout();
            this.tabPageCalendarWeek.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeekYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeek)).BeginInit();
            this.tabPageMonth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonthYear)).BeginInit();
            this.tabPageCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties)).BeginInit();
            this.tabPageRealTimeData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRealtimeRange)).BeginInit();
            this.panelButtonApply.SuspendLayout();
            this.contextMenuStripTreeNode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerData)).BeginInit();
            this.cmnuAddRemoveAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControlDisplayStyle);
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuData);
            // 
            // tabControlDisplayStyle
            // 
            this.tabControlDisplayStyle.Controls.Add(this.tabPageChartView);
            this.tabControlDisplayStyle.Controls.Add(this.tabPageStatistic);
            this.tabControlDisplayStyle.Controls.Add(this.tabPageTabularView);
            this.tabControlDisplayStyle.Controls.Add(this.tabPageTabularViewRaw);
            resources.ApplyResources(this.tabControlDisplayStyle, "tabControlDisplayStyle");
            this.tabControlDisplayStyle.Name = "tabControlDisplayStyle";
            this.tabControlDisplayStyle.SelectedIndex = 0;
            this.tabControlDisplayStyle.SelectedIndexChanged += new System.EventHandler(this.tabControlDisplayStyle_SelectedIndexChanged);
            // 
            // tabPageChartView
            // 
            this.tabPageChartView.Controls.Add(this.chartControl);
            resources.ApplyResources(this.tabPageChartView, "tabPageChartView");
            this.tabPageChartView.Name = "tabPageChartView";
            this.tabPageChartView.UseVisualStyleBackColor = true;
            // 
            // chartControl
            // 
            this.chartControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.chartControl.ContextMenuStrip = this.contextMenuStripDiagram;
            resources.ApplyResources(this.chartControl, "chartControl");
            // 
            // chartControl.Legend
            // 
            this.chartControl.Legend.Antialiasing = true;
            this.chartControl.Name = "chartControl";
            this.chartControl.PaletteName = "Office";
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            // 
            // chartControl.SeriesTemplate
            // 
            this.chartControl.SeriesTemplate.View = swiftPlotSeriesView1;
            this.chartControl.CustomDrawSeries += new DevExpress.XtraCharts.CustomDrawSeriesEventHandler(this.chartControl_CustomDrawSeries);
            this.chartControl.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chartControl_CustomDrawSeriesPoint);
            this.chartControl.Scroll += new DevExpress.XtraCharts.ChartScrollEventHandler(this.chartControl_Scroll);
            this.chartControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartControl_MouseMove);
            // 
            // contextMenuStripDiagram
            // 
            this.contextMenuStripDiagram.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scrollingToolStripMenuItem,
            this.zoomToolStripMenuItem1,
            this.applyCurrentTimespanChartToolStripMenuItem,
            this.toolStripSeparator1,
            this.ShowMovingAverageToolStripMenuItem,
            this.toolStripSeparator2,
            this.exportToolStripMenuItem,
            this.toolStripSeparator7,
            this.switchToTableToolStripMenuItem});
            this.contextMenuStripDiagram.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStripDiagram, "contextMenuStripDiagram");
            this.contextMenuStripDiagram.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDiagram_Opening);
            // 
            // scrollingToolStripMenuItem
            // 
            this.scrollingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xaxisScrollingToolStripMenuItem,
            this.yaxisScrollingToolStripMenuItem});
            this.scrollingToolStripMenuItem.Name = "scrollingToolStripMenuItem";
            resources.ApplyResources(this.scrollingToolStripMenuItem, "scrollingToolStripMenuItem");
            // 
            // xaxisScrollingToolStripMenuItem
            // 
            this.xaxisScrollingToolStripMenuItem.CheckOnClick = true;
            this.xaxisScrollingToolStripMenuItem.Name = "xaxisScrollingToolStripMenuItem";
            resources.ApplyResources(this.xaxisScrollingToolStripMenuItem, "xaxisScrollingToolStripMenuItem");
            this.xaxisScrollingToolStripMenuItem.Click += new System.EventHandler(this.toolStripScrollingAndZoomingOptions_CheckedChanged);
            // 
            // yaxisScrollingToolStripMenuItem
            // 
            this.yaxisScrollingToolStripMenuItem.CheckOnClick = true;
            this.yaxisScrollingToolStripMenuItem.Name = "yaxisScrollingToolStripMenuItem";
            resources.ApplyResources(this.yaxisScrollingToolStripMenuItem, "yaxisScrollingToolStripMenuItem");
            this.yaxisScrollingToolStripMenuItem.Click += new System.EventHandler(this.toolStripScrollingAndZoomingOptions_CheckedChanged);
            // 
            // zoomToolStripMenuItem1
            // 
            this.zoomToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xaxisZoomingToolStripMenuItem,
            this.yaxisZoomingToolStripMenuItem,
            this.resetYAxisScaleToolStripMenuItem1});
            this.zoomToolStripMenuItem1.Name = "zoomToolStripMenuItem1";
            resources.ApplyResources(this.zoomToolStripMenuItem1, "zoomToolStripMenuItem1");
            // 
            // xaxisZoomingToolStripMenuItem
            // 
            this.xaxisZoomingToolStripMenuItem.CheckOnClick = true;
            this.xaxisZoomingToolStripMenuItem.Name = "xaxisZoomingToolStripMenuItem";
            resources.ApplyResources(this.xaxisZoomingToolStripMenuItem, "xaxisZoomingToolStripMenuItem");
            this.xaxisZoomingToolStripMenuItem.Click += new System.EventHandler(this.toolStripScrollingAndZoomingOptions_CheckedChanged);
            // 
            // yaxisZoomingToolStripMenuItem
            // 
            this.yaxisZoomingToolStripMenuItem.CheckOnClick = true;
            this.yaxisZoomingToolStripMenuItem.Name = "yaxisZoomingToolStripMenuItem";
            resources.ApplyResources(this.yaxisZoomingToolStripMenuItem, "yaxisZoomingToolStripMenuItem");
            this.yaxisZoomingToolStripMenuItem.Click += new System.EventHandler(this.toolStripScrollingAndZoomingOptions_CheckedChanged);
            // 
            // resetYAxisScaleToolStripMenuItem1
            // 
            this.resetYAxisScaleToolStripMenuItem1.Name = "resetYAxisScaleToolStripMenuItem1";
            resources.ApplyResources(this.resetYAxisScaleToolStripMenuItem1, "resetYAxisScaleToolStripMenuItem1");
            this.resetYAxisScaleToolStripMenuItem1.Click += new System.EventHandler(this.resetYAxisScaleToolStripMenuItem_Click);
            // 
            // applyCurrentTimespanChartToolStripMenuItem
            // 
            this.applyCurrentTimespanChartToolStripMenuItem.Name = "applyCurrentTimespanChartToolStripMenuItem";
            resources.ApplyResources(this.applyCurrentTimespanChartToolStripMenuItem, "applyCurrentTimespanChartToolStripMenuItem");
            this.applyCurrentTimespanChartToolStripMenuItem.Click += new System.EventHandler(this.applyCurrentTimespanToolStripMenuItemChart_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // ShowMovingAverageToolStripMenuItem
            // 
            this.ShowMovingAverageToolStripMenuItem.CheckOnClick = true;
            this.ShowMovingAverageToolStripMenuItem.Name = "ShowMovingAverageToolStripMenuItem";
            resources.ApplyResources(this.ShowMovingAverageToolStripMenuItem, "ShowMovingAverageToolStripMenuItem");
            this.ShowMovingAverageToolStripMenuItem.Click += new System.EventHandler(this.ShowMovingAverageToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // switchToTableToolStripMenuItem
            // 
            this.switchToTableToolStripMenuItem.Name = "switchToTableToolStripMenuItem";
            resources.ApplyResources(this.switchToTableToolStripMenuItem, "switchToTableToolStripMenuItem");
            this.switchToTableToolStripMenuItem.Click += new System.EventHandler(this.switchToTableToolStripMenuItem_Click);
            // 
            // tabPageStatistic
            // 
            this.tabPageStatistic.Controls.Add(this.printControlStatistic);
            resources.ApplyResources(this.tabPageStatistic, "tabPageStatistic");
            this.tabPageStatistic.Name = "tabPageStatistic";
            this.tabPageStatistic.UseVisualStyleBackColor = true;
            // 
            // printControlStatistic
            // 
            resources.ApplyResources(this.printControlStatistic, "printControlStatistic");
            this.printControlStatistic.ContextMenuStrip = this.contextMenuStripStatistic;
            this.printControlStatistic.Name = "printControlStatistic";
            // 
            // contextMenuStripStatistic
            // 
            this.contextMenuStripStatistic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMnuItem});
            this.contextMenuStripStatistic.Name = "contextMenuStripStatistic";
            resources.ApplyResources(this.contextMenuStripStatistic, "contextMenuStripStatistic");
            // 
            // exportToolStripMnuItem
            // 
            this.exportToolStripMnuItem.Name = "exportToolStripMnuItem";
            resources.ApplyResources(this.exportToolStripMnuItem, "exportToolStripMnuItem");
            this.exportToolStripMnuItem.Click += new System.EventHandler(this.exportToolStripMnuItem_Click);
            // 
            // tabPageTabularView
            // 
            this.tabPageTabularView.Controls.Add(this.gridControlTabular);
            resources.ApplyResources(this.tabPageTabularView, "tabPageTabularView");
            this.tabPageTabularView.Name = "tabPageTabularView";
            this.tabPageTabularView.UseVisualStyleBackColor = true;
            // 
            // gridControlTabular
            // 
            this.gridControlTabular.ContextMenuStrip = this.contextMenuStripList;
            resources.ApplyResources(this.gridControlTabular, "gridControlTabular");
            // 
            // gridControlTabular.LookAndFeel
            // 
            this.gridControlTabular.LookAndFeel.SkinName = "Office 2007 Blue";
            this.gridControlTabular.MainView = this.gridViewTabular;
            this.gridControlTabular.Name = "gridControlTabular";
            this.gridControlTabular.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTabular});
            // 
            // contextMenuStripList
            // 
            this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchToChartToolStripMenuItem,
            this.toolStripSeparator9,
            this.applyCurrentTimespanTabularToolStripMenuItem,
            this.toolStripSeparator10,
            this.exportToPDFToolStripMenuItem1});
            this.contextMenuStripList.Name = "contextMenuStripList";
            resources.ApplyResources(this.contextMenuStripList, "contextMenuStripList");
            this.contextMenuStripList.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripList_Opening);
            // 
            // switchToChartToolStripMenuItem
            // 
            this.switchToChartToolStripMenuItem.Name = "switchToChartToolStripMenuItem";
            resources.ApplyResources(this.switchToChartToolStripMenuItem, "switchToChartToolStripMenuItem");
            this.switchToChartToolStripMenuItem.Click += new System.EventHandler(this.switchToChartToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // applyCurrentTimespanTabularToolStripMenuItem
            // 
            this.applyCurrentTimespanTabularToolStripMenuItem.Name = "applyCurrentTimespanTabularToolStripMenuItem";
            resources.ApplyResources(this.applyCurrentTimespanTabularToolStripMenuItem, "applyCurrentTimespanTabularToolStripMenuItem");
            this.applyCurrentTimespanTabularToolStripMenuItem.Click += new System.EventHandler(this.applyCurrentTimespanTabularToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // exportToPDFToolStripMenuItem1
            // 
            this.exportToPDFToolStripMenuItem1.Name = "exportToPDFToolStripMenuItem1";
            resources.ApplyResources(this.exportToPDFToolStripMenuItem1, "exportToPDFToolStripMenuItem1");
            this.exportToPDFToolStripMenuItem1.Click += new System.EventHandler(this.exportToolStripMenuItem1_Click);
            // 
            // gridViewTabular
            // 
            this.gridViewTabular.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButton.BackColor")));
            this.gridViewTabular.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButton.BackColor2")));
            this.gridViewTabular.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButton.BorderColor")));
            this.gridViewTabular.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButton.ForeColor")));
            this.gridViewTabular.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButton.GradientMode")));
            this.gridViewTabular.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabular.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.Empty.BackColor")));
            this.gridViewTabular.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.EvenRow.BackColor")));
            this.gridViewTabular.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.EvenRow.ForeColor")));
            this.gridViewTabular.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FilterCloseButton.BackColor")));
            this.gridViewTabular.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewTabular.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewTabular.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewTabular.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabular.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewTabular.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FilterPanel.BackColor")));
            this.gridViewTabular.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FilterPanel.ForeColor")));
            this.gridViewTabular.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FixedLine.BackColor")));
            this.gridViewTabular.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FocusedCell.BackColor")));
            this.gridViewTabular.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FocusedCell.ForeColor")));
            this.gridViewTabular.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FocusedRow.BackColor")));
            this.gridViewTabular.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FocusedRow.ForeColor")));
            this.gridViewTabular.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FooterPanel.BackColor")));
            this.gridViewTabular.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FooterPanel.BackColor2")));
            this.gridViewTabular.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FooterPanel.BorderColor")));
            this.gridViewTabular.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.FooterPanel.ForeColor")));
            this.gridViewTabular.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabular.Appearance.FooterPanel.GradientMode")));
            this.gridViewTabular.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupButton.BackColor")));
            this.gridViewTabular.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupButton.BorderColor")));
            this.gridViewTabular.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupButton.ForeColor")));
            this.gridViewTabular.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupFooter.BackColor")));
            this.gridViewTabular.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupFooter.BorderColor")));
            this.gridViewTabular.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupFooter.ForeColor")));
            this.gridViewTabular.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupPanel.BackColor")));
            this.gridViewTabular.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupPanel.ForeColor")));
            this.gridViewTabular.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupRow.BackColor")));
            this.gridViewTabular.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupRow.BorderColor")));
            this.gridViewTabular.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gridViewTabular.Appearance.GroupRow.Font")));
            this.gridViewTabular.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.GroupRow.ForeColor")));
            this.gridViewTabular.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewTabular.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.HeaderPanel.BackColor")));
            this.gridViewTabular.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.HeaderPanel.BackColor2")));
            this.gridViewTabular.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.HeaderPanel.BorderColor")));
            this.gridViewTabular.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.HeaderPanel.ForeColor")));
            this.gridViewTabular.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabular.Appearance.HeaderPanel.GradientMode")));
            this.gridViewTabular.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewTabular.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.HideSelectionRow.BackColor")));
            this.gridViewTabular.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewTabular.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.HorzLine.BackColor")));
            this.gridViewTabular.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.OddRow.BackColor")));
            this.gridViewTabular.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.OddRow.ForeColor")));
            this.gridViewTabular.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.Preview.BackColor")));
            this.gridViewTabular.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.Preview.ForeColor")));
            this.gridViewTabular.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.Row.BackColor")));
            this.gridViewTabular.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.Row.ForeColor")));
            this.gridViewTabular.Appearance.Row.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.Row.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.RowSeparator.BackColor")));
            this.gridViewTabular.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.SelectedRow.BackColor")));
            this.gridViewTabular.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.SelectedRow.ForeColor")));
            this.gridViewTabular.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewTabular.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewTabular.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabular.Appearance.VertLine.BackColor")));
            this.gridViewTabular.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewTabular.BestFitMaxRowCount = 25;
            this.gridViewTabular.ColumnPanelRowHeight = 60;
            this.gridViewTabular.GridControl = this.gridControlTabular;
            this.gridViewTabular.Name = "gridViewTabular";
            this.gridViewTabular.OptionsBehavior.Editable = false;
            this.gridViewTabular.OptionsBehavior.ReadOnly = true;
            this.gridViewTabular.OptionsPrint.PrintFilterInfo = true;
            this.gridViewTabular.OptionsSelection.MultiSelect = true;
            this.gridViewTabular.OptionsView.ColumnAutoWidth = false;
            this.gridViewTabular.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTabular.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewTabular.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageTabularViewRaw
            // 
            this.tabPageTabularViewRaw.Controls.Add(this.gridControlTabularRaw);
            resources.ApplyResources(this.tabPageTabularViewRaw, "tabPageTabularViewRaw");
            this.tabPageTabularViewRaw.Name = "tabPageTabularViewRaw";
            this.tabPageTabularViewRaw.UseVisualStyleBackColor = true;
            // 
            // gridControlTabularRaw
            // 
            this.gridControlTabularRaw.ContextMenuStrip = this.contextMenuStripList;
            resources.ApplyResources(this.gridControlTabularRaw, "gridControlTabularRaw");
            // 
            // gridControlTabularRaw.LookAndFeel
            // 
            this.gridControlTabularRaw.LookAndFeel.SkinName = "Office 2007 Blue";
            this.gridControlTabularRaw.MainView = this.gridViewTabularRaw;
            this.gridControlTabularRaw.Name = "gridControlTabularRaw";
            this.gridControlTabularRaw.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTabularRaw});
            // 
            // gridViewTabularRaw
            // 
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButton.BackColor")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButton.BackColor2")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButton.BorderColor")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButton.ForeColor")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButton.GradientMode")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabularRaw.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.Empty.BackColor")));
            this.gridViewTabularRaw.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.EvenRow.BackColor")));
            this.gridViewTabularRaw.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.EvenRow.ForeColor")));
            this.gridViewTabularRaw.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FilterCloseButton.BackColor")));
            this.gridViewTabularRaw.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewTabularRaw.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewTabularRaw.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewTabularRaw.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabularRaw.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewTabularRaw.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FilterPanel.BackColor")));
            this.gridViewTabularRaw.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FilterPanel.ForeColor")));
            this.gridViewTabularRaw.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FixedLine.BackColor")));
            this.gridViewTabularRaw.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FocusedCell.BackColor")));
            this.gridViewTabularRaw.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FocusedCell.ForeColor")));
            this.gridViewTabularRaw.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FocusedRow.BackColor")));
            this.gridViewTabularRaw.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FocusedRow.ForeColor")));
            this.gridViewTabularRaw.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FooterPanel.BackColor")));
            this.gridViewTabularRaw.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FooterPanel.BackColor2")));
            this.gridViewTabularRaw.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FooterPanel.BorderColor")));
            this.gridViewTabularRaw.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.FooterPanel.ForeColor")));
            this.gridViewTabularRaw.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabularRaw.Appearance.FooterPanel.GradientMode")));
            this.gridViewTabularRaw.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupButton.BackColor")));
            this.gridViewTabularRaw.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupButton.BorderColor")));
            this.gridViewTabularRaw.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupButton.ForeColor")));
            this.gridViewTabularRaw.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupFooter.BackColor")));
            this.gridViewTabularRaw.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupFooter.BorderColor")));
            this.gridViewTabularRaw.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupFooter.ForeColor")));
            this.gridViewTabularRaw.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupPanel.BackColor")));
            this.gridViewTabularRaw.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupPanel.ForeColor")));
            this.gridViewTabularRaw.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupRow.BackColor")));
            this.gridViewTabularRaw.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupRow.BorderColor")));
            this.gridViewTabularRaw.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gridViewTabularRaw.Appearance.GroupRow.Font")));
            this.gridViewTabularRaw.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.GroupRow.ForeColor")));
            this.gridViewTabularRaw.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewTabularRaw.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.HeaderPanel.BackColor")));
            this.gridViewTabularRaw.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.HeaderPanel.BackColor2")));
            this.gridViewTabularRaw.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.HeaderPanel.BorderColor")));
            this.gridViewTabularRaw.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.HeaderPanel.ForeColor")));
            this.gridViewTabularRaw.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewTabularRaw.Appearance.HeaderPanel.GradientMode")));
            this.gridViewTabularRaw.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewTabularRaw.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.HideSelectionRow.BackColor")));
            this.gridViewTabularRaw.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewTabularRaw.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.HorzLine.BackColor")));
            this.gridViewTabularRaw.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.OddRow.BackColor")));
            this.gridViewTabularRaw.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.OddRow.ForeColor")));
            this.gridViewTabularRaw.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.Preview.BackColor")));
            this.gridViewTabularRaw.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.Preview.ForeColor")));
            this.gridViewTabularRaw.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.Row.BackColor")));
            this.gridViewTabularRaw.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.Row.ForeColor")));
            this.gridViewTabularRaw.Appearance.Row.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.Row.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.RowSeparator.BackColor")));
            this.gridViewTabularRaw.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.SelectedRow.BackColor")));
            this.gridViewTabularRaw.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.SelectedRow.ForeColor")));
            this.gridViewTabularRaw.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewTabularRaw.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewTabularRaw.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewTabularRaw.Appearance.VertLine.BackColor")));
            this.gridViewTabularRaw.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewTabularRaw.GridControl = this.gridControlTabularRaw;
            this.gridViewTabularRaw.Name = "gridViewTabularRaw";
            this.gridViewTabularRaw.OptionsBehavior.Editable = false;
            this.gridViewTabularRaw.OptionsPrint.PrintFilterInfo = true;
            this.gridViewTabularRaw.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewTabularRaw.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewTabularRaw.OptionsSelection.MultiSelect = true;
            this.gridViewTabularRaw.OptionsView.ColumnAutoWidth = false;
            this.gridViewTabularRaw.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewTabularRaw.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewTabularRaw.OptionsView.ShowGroupPanel = false;
            // 
            // mnuData
            // 
            resources.ApplyResources(this.mnuData, "mnuData");
            this.mnuData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuViewAlarm,
            this.extrasToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.mnuData.Name = "mnuData";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator4,
            this.toolStripMenuExport,
            this.toolStripSeparator8,
            this.DeleteDataToolStripMenuItem,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // openToolStripMenuItem
            // 
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripMenuExport
            // 
            this.toolStripMenuExport.Name = "toolStripMenuExport";
            resources.ApplyResources(this.toolStripMenuExport, "toolStripMenuExport");
            this.toolStripMenuExport.Click += new System.EventHandler(this.toolStripMenuExport_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // DeleteDataToolStripMenuItem
            // 
            this.DeleteDataToolStripMenuItem.Name = "DeleteDataToolStripMenuItem";
            resources.ApplyResources(this.DeleteDataToolStripMenuItem, "DeleteDataToolStripMenuItem");
            this.DeleteDataToolStripMenuItem.Click += new System.EventHandler(this.DeleteDataToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.movingAverageToolStripMenuItem,
            this.resetYAxisScaleToolStripMenuItem});
            this.mnuEdit.Name = "mnuEdit";
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            // 
            // movingAverageToolStripMenuItem
            // 
            this.movingAverageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowMovingAverage,
            this.mnuMovingAverageConfiguration});
            this.movingAverageToolStripMenuItem.Name = "movingAverageToolStripMenuItem";
            resources.ApplyResources(this.movingAverageToolStripMenuItem, "movingAverageToolStripMenuItem");
            // 
            // mnuShowMovingAverage
            // 
            this.mnuShowMovingAverage.CheckOnClick = true;
            this.mnuShowMovingAverage.Name = "mnuShowMovingAverage";
            resources.ApplyResources(this.mnuShowMovingAverage, "mnuShowMovingAverage");
            this.mnuShowMovingAverage.CheckedChanged += new System.EventHandler(this.mnuShowMovingAverage_CheckStateChanged);
            // 
            // mnuMovingAverageConfiguration
            // 
            this.mnuMovingAverageConfiguration.Name = "mnuMovingAverageConfiguration";
            resources.ApplyResources(this.mnuMovingAverageConfiguration, "mnuMovingAverageConfiguration");
            this.mnuMovingAverageConfiguration.Click += new System.EventHandler(this.mnuMovingAverageConfiguration_Click);
            // 
            // resetYAxisScaleToolStripMenuItem
            // 
            this.resetYAxisScaleToolStripMenuItem.Name = "resetYAxisScaleToolStripMenuItem";
            resources.ApplyResources(this.resetYAxisScaleToolStripMenuItem, "resetYAxisScaleToolStripMenuItem");
            this.resetYAxisScaleToolStripMenuItem.Click += new System.EventHandler(this.resetYAxisScaleToolStripMenuItem_Click);
            // 
            // mnuViewAlarm
            // 
            this.mnuViewAlarm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alarmsToolStripMenuItem,
            this.mnuViewOverview,
            this.analysisToolStripMenuItem});
            this.mnuViewAlarm.Name = "mnuViewAlarm";
            resources.ApplyResources(this.mnuViewAlarm, "mnuViewAlarm");
            // 
            // alarmsToolStripMenuItem
            // 
            this.alarmsToolStripMenuItem.Name = "alarmsToolStripMenuItem";
            resources.ApplyResources(this.alarmsToolStripMenuItem, "alarmsToolStripMenuItem");
            this.alarmsToolStripMenuItem.Click += new System.EventHandler(this.alarmsToolStripMenuItem_Click);
            // 
            // mnuViewOverview
            // 
            this.mnuViewOverview.Name = "mnuViewOverview";
            resources.ApplyResources(this.mnuViewOverview, "mnuViewOverview");
            this.mnuViewOverview.Click += new System.EventHandler(this.mnuViewOverview_Click);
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
            this.eMailRecipientsToolStripMenuItem,
            this.sMSRecipientsToolStripMenuItem,
            this.toolStripSeparator6,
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
            // eMailRecipientsToolStripMenuItem
            // 
            this.eMailRecipientsToolStripMenuItem.Name = "eMailRecipientsToolStripMenuItem";
            resources.ApplyResources(this.eMailRecipientsToolStripMenuItem, "eMailRecipientsToolStripMenuItem");
            this.eMailRecipientsToolStripMenuItem.Click += new System.EventHandler(this.eMailRecipientsToolStripMenuItem_Click);
            // 
            // sMSRecipientsToolStripMenuItem
            // 
            this.sMSRecipientsToolStripMenuItem.Name = "sMSRecipientsToolStripMenuItem";
            resources.ApplyResources(this.sMSRecipientsToolStripMenuItem, "sMSRecipientsToolStripMenuItem");
            this.sMSRecipientsToolStripMenuItem.Click += new System.EventHandler(this.sMSRecipientsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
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
            // tabPageDay
            // 
            this.tabPageDay.Controls.Add(this.dateTimePickerDay);
            this.tabPageDay.Controls.Add(this.btnNextDay);
            this.tabPageDay.Controls.Add(this.btnPreviousDay);
            this.tabPageDay.Controls.Add(this.lblDay);
            resources.ApplyResources(this.tabPageDay, "tabPageDay");
            this.tabPageDay.Name = "tabPageDay";
            this.tabPageDay.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerDay
            // 
            resources.ApplyResources(this.dateTimePickerDay, "dateTimePickerDay");
            this.dateTimePickerDay.Name = "dateTimePickerDay";
            // 
            // dateTimePickerDay.Properties
            // 
            this.dateTimePickerDay.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dateTimePickerDay.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateTimePickerDay.Properties.Appearance.Font")));
            this.dateTimePickerDay.Properties.Appearance.Options.UseFont = true;
            this.dateTimePickerDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateTimePickerDay.Properties.Buttons"))))});
            this.dateTimePickerDay.Properties.DisplayFormat.FormatString = "g";
            this.dateTimePickerDay.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerDay.Properties.EditFormat.FormatString = "g";
            this.dateTimePickerDay.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerDay.Properties.Mask.EditMask = resources.GetString("dateTimePickerDay.Properties.Mask.EditMask");
            this.dateTimePickerDay.Properties.NullDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerDay.Properties.NullText = resources.GetString("dateTimePickerDay.Properties.NullText");
            this.dateTimePickerDay.Properties.ShowWeekNumbers = true;
            this.dateTimePickerDay.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
            this.dateTimePickerDay.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.True;
            this.dateTimePickerDay.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // btnNextDay
            // 
            resources.ApplyResources(this.btnNextDay, "btnNextDay");
            this.btnNextDay.Name = "btnNextDay";
            this.btnNextDay.UseVisualStyleBackColor = true;
            this.btnNextDay.Click += new System.EventHandler(this.btnNextDay_Click);
            // 
            // btnPreviousDay
            // 
            resources.ApplyResources(this.btnPreviousDay, "btnPreviousDay");
            this.btnPreviousDay.Name = "btnPreviousDay";
            this.btnPreviousDay.UseVisualStyleBackColor = true;
            this.btnPreviousDay.Click += new System.EventHandler(this.btnPreviousDay_Click);
            // 
            // lblDay
            // 
            resources.ApplyResources(this.lblDay, "lblDay");
            this.lblDay.Name = "lblDay";
            // 
            // ChartExplorer
            // 
            this.ChartExplorer.Controls.Add(this.dockPanel1_Container);
            this.ChartExplorer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.ChartExplorer.FloatSize = new System.Drawing.Size(260, 696);
            this.ChartExplorer.ID = new System.Guid("cf789612-9aeb-412f-83b8-f2577f7637fa");
            resources.ApplyResources(this.ChartExplorer, "ChartExplorer");
            this.ChartExplorer.Name = "ChartExplorer";
            this.ChartExplorer.Options.AllowDockBottom = false;
            this.ChartExplorer.Options.AllowDockTop = false;
            this.ChartExplorer.Options.ShowCloseButton = false;
            this.ChartExplorer.OriginalSize = new System.Drawing.Size(327, 722);
            this.ChartExplorer.TabsScroll = true;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.panelDevices);
            this.dockPanel1_Container.Controls.Add(this.panelScrollingOptions);
            this.dockPanel1_Container.Controls.Add(this.panelTabControlTimeSpan);
            this.dockPanel1_Container.Controls.Add(this.panelButtonApply);
            resources.ApplyResources(this.dockPanel1_Container, "dockPanel1_Container");
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            // 
            // panelDevices
            // 
            this.panelDevices.Controls.Add(this.groupBoxDevices);
            resources.ApplyResources(this.panelDevices, "panelDevices");
            this.panelDevices.Name = "panelDevices";
            // 
            // groupBoxDevices
            // 
            this.groupBoxDevices.Controls.Add(this.treeView);
            resources.ApplyResources(this.groupBoxDevices, "groupBoxDevices");
            this.groupBoxDevices.Name = "groupBoxDevices";
            this.groupBoxDevices.TabStop = false;
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Name = "treeView";
            this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
            this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
            // 
            // panelScrollingOptions
            // 
            this.panelScrollingOptions.Controls.Add(this.groupBoxScrollingOptions);
            resources.ApplyResources(this.panelScrollingOptions, "panelScrollingOptions");
            this.panelScrollingOptions.Name = "panelScrollingOptions";
            // 
            // groupBoxScrollingOptions
            // 
            this.groupBoxScrollingOptions.Controls.Add(this.chkEnableAxisYZooming);
            this.groupBoxScrollingOptions.Controls.Add(this.chkEnableAxisYScrolling);
            this.groupBoxScrollingOptions.Controls.Add(this.chkEnableAxisXZooming);
            this.groupBoxScrollingOptions.Controls.Add(this.chkEnableAxisXScrolling);
            resources.ApplyResources(this.groupBoxScrollingOptions, "groupBoxScrollingOptions");
            this.groupBoxScrollingOptions.Name = "groupBoxScrollingOptions";
            this.groupBoxScrollingOptions.TabStop = false;
            // 
            // chkEnableAxisYZooming
            // 
            resources.ApplyResources(this.chkEnableAxisYZooming, "chkEnableAxisYZooming");
            this.chkEnableAxisYZooming.Name = "chkEnableAxisYZooming";
            this.chkEnableAxisYZooming.UseVisualStyleBackColor = true;
            this.chkEnableAxisYZooming.CheckedChanged += new System.EventHandler(this.cbScrollingAndZoomingOptions_CheckedChanged);
            // 
            // chkEnableAxisYScrolling
            // 
            resources.ApplyResources(this.chkEnableAxisYScrolling, "chkEnableAxisYScrolling");
            this.chkEnableAxisYScrolling.Name = "chkEnableAxisYScrolling";
            this.chkEnableAxisYScrolling.UseVisualStyleBackColor = true;
            this.chkEnableAxisYScrolling.CheckedChanged += new System.EventHandler(this.cbScrollingAndZoomingOptions_CheckedChanged);
            // 
            // chkEnableAxisXZooming
            // 
            resources.ApplyResources(this.chkEnableAxisXZooming, "chkEnableAxisXZooming");
            this.chkEnableAxisXZooming.Checked = true;
            this.chkEnableAxisXZooming.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableAxisXZooming.Name = "chkEnableAxisXZooming";
            this.chkEnableAxisXZooming.UseVisualStyleBackColor = true;
            this.chkEnableAxisXZooming.CheckedChanged += new System.EventHandler(this.cbScrollingAndZoomingOptions_CheckedChanged);
            // 
            // chkEnableAxisXScrolling
            // 
            resources.ApplyResources(this.chkEnableAxisXScrolling, "chkEnableAxisXScrolling");
            this.chkEnableAxisXScrolling.Checked = true;
            this.chkEnableAxisXScrolling.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableAxisXScrolling.Name = "chkEnableAxisXScrolling";
            this.chkEnableAxisXScrolling.UseVisualStyleBackColor = true;
            this.chkEnableAxisXScrolling.CheckedChanged += new System.EventHandler(this.cbScrollingAndZoomingOptions_CheckedChanged);
            // 
            // panelTabControlTimeSpan
            // 
            this.panelTabControlTimeSpan.Controls.Add(this.tabControlTimeSpan);
            resources.ApplyResources(this.panelTabControlTimeSpan, "panelTabControlTimeSpan");
            this.panelTabControlTimeSpan.Name = "panelTabControlTimeSpan";
            // 
            // tabControlTimeSpan
            // 
            this.tabControlTimeSpan.Controls.Add(this.tabPageDay);
            this.tabControlTimeSpan.Controls.Add(this.tabPageCalendarWeek);
            this.tabControlTimeSpan.Controls.Add(this.tabPageMonth);
            this.tabControlTimeSpan.Controls.Add(this.tabPageCustom);
            this.tabControlTimeSpan.Controls.Add(this.tabPageRealTimeData);
            resources.ApplyResources(this.tabControlTimeSpan, "tabControlTimeSpan");
            this.tabControlTimeSpan.Name = "tabControlTimeSpan";
            this.tabControlTimeSpan.SelectedIndex = 0;
            // 
            // tabPageCalendarWeek
            // 
            this.tabPageCalendarWeek.Controls.Add(this.btnNextCalendarWeek);
            this.tabPageCalendarWeek.Controls.Add(this.btnPreviousCalendarWeek);
            this.tabPageCalendarWeek.Controls.Add(this.numericUpDownCalendarWeekYear);
            this.tabPageCalendarWeek.Controls.Add(this.numericUpDownCalendarWeek);
            this.tabPageCalendarWeek.Controls.Add(this.lblYear);
            this.tabPageCalendarWeek.Controls.Add(this.lblCalendarWeek);
            resources.ApplyResources(this.tabPageCalendarWeek, "tabPageCalendarWeek");
            this.tabPageCalendarWeek.Name = "tabPageCalendarWeek";
            this.tabPageCalendarWeek.UseVisualStyleBackColor = true;
            // 
            // btnNextCalendarWeek
            // 
            resources.ApplyResources(this.btnNextCalendarWeek, "btnNextCalendarWeek");
            this.btnNextCalendarWeek.Name = "btnNextCalendarWeek";
            this.btnNextCalendarWeek.UseVisualStyleBackColor = true;
            this.btnNextCalendarWeek.Click += new System.EventHandler(this.btnNextCalendarWeek_Click);
            // 
            // btnPreviousCalendarWeek
            // 
            resources.ApplyResources(this.btnPreviousCalendarWeek, "btnPreviousCalendarWeek");
            this.btnPreviousCalendarWeek.Name = "btnPreviousCalendarWeek";
            this.btnPreviousCalendarWeek.UseVisualStyleBackColor = true;
            this.btnPreviousCalendarWeek.Click += new System.EventHandler(this.btnPreviousCalendarWeek_Click);
            // 
            // numericUpDownCalendarWeekYear
            // 
            resources.ApplyResources(this.numericUpDownCalendarWeekYear, "numericUpDownCalendarWeekYear");
            this.numericUpDownCalendarWeekYear.Maximum = new decimal(new int[] {
            9998,
            0,
            0,
            0});
            this.numericUpDownCalendarWeekYear.Minimum = new decimal(new int[] {
            1753,
            0,
            0,
            0});
            this.numericUpDownCalendarWeekYear.Name = "numericUpDownCalendarWeekYear";
            this.numericUpDownCalendarWeekYear.Value = new decimal(new int[] {
            1753,
            0,
            0,
            0});
            this.numericUpDownCalendarWeekYear.ValueChanged += new System.EventHandler(this.numericUpDownCalendarWeekYear_ValueChanged);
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
            this.tabPageMonth.Controls.Add(this.label1);
            this.tabPageMonth.Controls.Add(this.btnNextMonth);
            this.tabPageMonth.Controls.Add(this.btnPreviousMonth);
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
            9998,
            0,
            0,
            0});
            this.numericUpDownMonthYear.Minimum = new decimal(new int[] {
            1753,
            0,
            0,
            0});
            this.numericUpDownMonthYear.Name = "numericUpDownMonthYear";
            this.numericUpDownMonthYear.Value = new decimal(new int[] {
            1753,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnNextMonth
            // 
            resources.ApplyResources(this.btnNextMonth, "btnNextMonth");
            this.btnNextMonth.Name = "btnNextMonth";
            this.btnNextMonth.UseVisualStyleBackColor = true;
            this.btnNextMonth.Click += new System.EventHandler(this.btnNextMonth_Click);
            // 
            // btnPreviousMonth
            // 
            resources.ApplyResources(this.btnPreviousMonth, "btnPreviousMonth");
            this.btnPreviousMonth.Name = "btnPreviousMonth";
            this.btnPreviousMonth.UseVisualStyleBackColor = true;
            this.btnPreviousMonth.Click += new System.EventHandler(this.btnPreviousMonth_Click);
            // 
            // cbMonth
            // 
            this.cbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonth.FormattingEnabled = true;
            resources.ApplyResources(this.cbMonth, "cbMonth");
            this.cbMonth.Name = "cbMonth";
            // 
            // lblMonth
            // 
            resources.ApplyResources(this.lblMonth, "lblMonth");
            this.lblMonth.Name = "lblMonth";
            // 
            // tabPageCustom
            // 
            this.tabPageCustom.Controls.Add(this.btnNextCustomTimespan);
            this.tabPageCustom.Controls.Add(this.dateTimePickerTo);
            this.tabPageCustom.Controls.Add(this.dateTimePickerFrom);
            this.tabPageCustom.Controls.Add(this.btnPreviousCustomTimespan);
            this.tabPageCustom.Controls.Add(this.lblTo);
            this.tabPageCustom.Controls.Add(this.lblFrom);
            resources.ApplyResources(this.tabPageCustom, "tabPageCustom");
            this.tabPageCustom.Name = "tabPageCustom";
            this.tabPageCustom.UseVisualStyleBackColor = true;
            // 
            // btnNextCustomTimespan
            // 
            resources.ApplyResources(this.btnNextCustomTimespan, "btnNextCustomTimespan");
            this.btnNextCustomTimespan.Name = "btnNextCustomTimespan";
            this.btnNextCustomTimespan.UseVisualStyleBackColor = true;
            this.btnNextCustomTimespan.Click += new System.EventHandler(this.btnNextCustomTimespan_Click);
            // 
            // dateTimePickerTo
            // 
            resources.ApplyResources(this.dateTimePickerTo, "dateTimePickerTo");
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            // 
            // dateTimePickerTo.Properties
            // 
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
            // 
            // dateTimePickerFrom.Properties
            // 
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
            // btnPreviousCustomTimespan
            // 
            resources.ApplyResources(this.btnPreviousCustomTimespan, "btnPreviousCustomTimespan");
            this.btnPreviousCustomTimespan.Name = "btnPreviousCustomTimespan";
            this.btnPreviousCustomTimespan.UseVisualStyleBackColor = true;
            this.btnPreviousCustomTimespan.Click += new System.EventHandler(this.btnPreviousCustomTimespan_Click);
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
            // tabPageRealTimeData
            // 
            this.tabPageRealTimeData.Controls.Add(this.btnRealtimeStartStop);
            this.tabPageRealTimeData.Controls.Add(this.lblRealtimeRange);
            this.tabPageRealTimeData.Controls.Add(this.numericUpDownRealtimeRange);
            resources.ApplyResources(this.tabPageRealTimeData, "tabPageRealTimeData");
            this.tabPageRealTimeData.Name = "tabPageRealTimeData";
            this.tabPageRealTimeData.UseVisualStyleBackColor = true;
            // 
            // btnRealtimeStartStop
            // 
            resources.ApplyResources(this.btnRealtimeStartStop, "btnRealtimeStartStop");
            this.btnRealtimeStartStop.Name = "btnRealtimeStartStop";
            this.btnRealtimeStartStop.UseVisualStyleBackColor = true;
            this.btnRealtimeStartStop.Click += new System.EventHandler(this.btnRealtimeStartStop_Click);
            // 
            // lblRealtimeRange
            // 
            resources.ApplyResources(this.lblRealtimeRange, "lblRealtimeRange");
            this.lblRealtimeRange.Name = "lblRealtimeRange";
            // 
            // numericUpDownRealtimeRange
            // 
            resources.ApplyResources(this.numericUpDownRealtimeRange, "numericUpDownRealtimeRange");
            this.numericUpDownRealtimeRange.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.numericUpDownRealtimeRange.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownRealtimeRange.Name = "numericUpDownRealtimeRange";
            this.numericUpDownRealtimeRange.Value = new decimal(new int[] {
            _i32PointsPerSeriesAllowingSwitching,
            0,
            0,
            0});
            // 
            // panelButtonApply
            // 
            this.panelButtonApply.Controls.Add(this.btnDefault);
            this.panelButtonApply.Controls.Add(this.btnApplyRange);
            resources.ApplyResources(this.panelButtonApply, "panelButtonApply");
            this.panelButtonApply.Name = "panelButtonApply";
            // 
            // btnApplyRange
            // 
            resources.ApplyResources(this.btnApplyRange, "btnApplyRange");
            this.btnApplyRange.Name = "btnApplyRange";
            this.btnApplyRange.UseVisualStyleBackColor = true;
            this.btnApplyRange.Click += new System.EventHandler(this.btnApplyRange_Click);
            // 
            // contextMenuStripTreeNode
            // 
            this.contextMenuStripTreeNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddSeries,
            this.toolStripMenuItemTemoveSeries,
            this.toolStripTreenodeSeparator1,
            this.toolStripMenuItemLineSettings,
            this.toolStripMenuItemAxisYSettings,
            this.toolStripTreenodeSeparator2,
            this.toolStripMenuItemConfigureAlarm});
            this.contextMenuStripTreeNode.Name = "contextMenuStripTreeNode";
            resources.ApplyResources(this.contextMenuStripTreeNode, "contextMenuStripTreeNode");
            this.contextMenuStripTreeNode.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTreeNode_Opening);
            // 
            // toolStripMenuItemAddSeries
            // 
            this.toolStripMenuItemAddSeries.Name = "toolStripMenuItemAddSeries";
            resources.ApplyResources(this.toolStripMenuItemAddSeries, "toolStripMenuItemAddSeries");
            this.toolStripMenuItemAddSeries.Click += new System.EventHandler(this.toolStripMenuItemAddSeries_Click);
            // 
            // toolStripMenuItemTemoveSeries
            // 
            this.toolStripMenuItemTemoveSeries.Name = "toolStripMenuItemTemoveSeries";
            resources.ApplyResources(this.toolStripMenuItemTemoveSeries, "toolStripMenuItemTemoveSeries");
            this.toolStripMenuItemTemoveSeries.Click += new System.EventHandler(this.toolStripMenuItemRemoveSeries_Click);
            // 
            // toolStripTreenodeSeparator1
            // 
            this.toolStripTreenodeSeparator1.Name = "toolStripTreenodeSeparator1";
            resources.ApplyResources(this.toolStripTreenodeSeparator1, "toolStripTreenodeSeparator1");
            // 
            // toolStripMenuItemLineSettings
            // 
            this.toolStripMenuItemLineSettings.Name = "toolStripMenuItemLineSettings";
            resources.ApplyResources(this.toolStripMenuItemLineSettings, "toolStripMenuItemLineSettings");
            this.toolStripMenuItemLineSettings.Click += new System.EventHandler(this.toolStripMenuItemSettings_Click);
            // 
            // toolStripMenuItemAxisYSettings
            // 
            this.toolStripMenuItemAxisYSettings.Name = "toolStripMenuItemAxisYSettings";
            resources.ApplyResources(this.toolStripMenuItemAxisYSettings, "toolStripMenuItemAxisYSettings");
            this.toolStripMenuItemAxisYSettings.Click += new System.EventHandler(this.toolStripMenuItemAxisYSettings_Click);
            // 
            // toolStripTreenodeSeparator2
            // 
            this.toolStripTreenodeSeparator2.Name = "toolStripTreenodeSeparator2";
            resources.ApplyResources(this.toolStripTreenodeSeparator2, "toolStripTreenodeSeparator2");
            // 
            // toolStripMenuItemConfigureAlarm
            // 
            this.toolStripMenuItemConfigureAlarm.Name = "toolStripMenuItemConfigureAlarm";
            resources.ApplyResources(this.toolStripMenuItemConfigureAlarm, "toolStripMenuItemConfigureAlarm");
            this.toolStripMenuItemConfigureAlarm.Click += new System.EventHandler(this.toolStripMenuItemConfigureAlarm_Click);
            // 
            // imageTreeViewMarkers
            // 
            this.imageTreeViewMarkers.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTreeViewMarkers.ImageStream")));
            this.imageTreeViewMarkers.TransparentColor = System.Drawing.Color.Transparent;
            this.imageTreeViewMarkers.Images.SetKeyName(0, "");
            this.imageTreeViewMarkers.Images.SetKeyName(1, "");
            this.imageTreeViewMarkers.Images.SetKeyName(2, "");
            this.imageTreeViewMarkers.Images.SetKeyName(3, "");
            this.imageTreeViewMarkers.Images.SetKeyName(4, "");
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.LookAndFeel.SkinName = "Office 2010 Blue";
            this.barAndDockingController1.LookAndFeel.UseWindowsXPTheme = true;
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManagerData
            // 
            this.dockManagerData.Controller = this.barAndDockingController1;
            this.dockManagerData.DockingOptions.HideImmediatelyOnAutoHide = true;
            this.dockManagerData.DockModeVS2005FadeFramesCount = 0;
            this.dockManagerData.Form = this;
            this.dockManagerData.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.ChartExplorer});
            this.dockManagerData.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // BottomToolStripPanel
            // 
            resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // TopToolStripPanel
            // 
            resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // RightToolStripPanel
            // 
            resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // LeftToolStripPanel
            // 
            resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            // 
            // ContentPanel
            // 
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            // 
            // miniToolStrip
            // 
            resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // cmnuAddRemoveAll
            // 
            this.cmnuAddRemoveAll.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAddAll,
            this.tsmiRemoveAll});
            this.cmnuAddRemoveAll.Name = "contextMenuStripTreeNode";
            resources.ApplyResources(this.cmnuAddRemoveAll, "cmnuAddRemoveAll");
            // 
            // tsmiAddAll
            // 
            this.tsmiAddAll.Name = "tsmiAddAll";
            resources.ApplyResources(this.tsmiAddAll, "tsmiAddAll");
            this.tsmiAddAll.Click += new System.EventHandler(this.tsmiAddAll_Click);
            // 
            // tsmiRemoveAll
            // 
            this.tsmiRemoveAll.Name = "tsmiRemoveAll";
            resources.ApplyResources(this.tsmiRemoveAll, "tsmiRemoveAll");
            this.tsmiRemoveAll.Click += new System.EventHandler(this.tsmiRemoveAll_Click);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // FrmDataControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.ChartExplorer);
            this.Name = "FrmDataControl";
            this.Resize += new System.EventHandler(this.FrmDataControl_Resize);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabControlDisplayStyle.ResumeLayout(false);
            this.tabPageChartView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(swiftPlotSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.contextMenuStripDiagram.ResumeLayout(false);
            this.tabPageStatistic.ResumeLayout(false);
            this.contextMenuStripStatistic.ResumeLayout(false);
            this.tabPageTabularView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTabular)).EndInit();
            this.contextMenuStripList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTabular)).EndInit();
            this.tabPageTabularViewRaw.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTabularRaw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTabularRaw)).EndInit();
            this.mnuData.ResumeLayout(false);
            this.mnuData.PerformLayout();
            this.tabPageDay.ResumeLayout(false);
            this.tabPageDay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDay.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerDay.Properties)).EndInit();
            this.ChartExplorer.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.panelDevices.ResumeLayout(false);
            this.groupBoxDevices.ResumeLayout(false);
            this.panelScrollingOptions.ResumeLayout(false);
            this.groupBoxScrollingOptions.ResumeLayout(false);
            this.groupBoxScrollingOptions.PerformLayout();
            this.panelTabControlTimeSpan.ResumeLayout(false);
            this.tabControlTimeSpan.ResumeLayout(false);
            this.tabPageCalendarWeek.ResumeLayout(false);
            this.tabPageCalendarWeek.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeekYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCalendarWeek)).EndInit();
            this.tabPageMonth.ResumeLayout(false);
            this.tabPageMonth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMonthYear)).EndInit();
            this.tabPageCustom.ResumeLayout(false);
            this.tabPageCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerFrom.Properties)).EndInit();
            this.tabPageRealTimeData.ResumeLayout(false);
            this.tabPageRealTimeData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRealtimeRange)).EndInit();
            this.panelButtonApply.ResumeLayout(false);
            this.contextMenuStripTreeNode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerData)).EndInit();
            this.cmnuAddRemoveAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Designer fields

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TabControl tabControlDisplayStyle;
        private System.Windows.Forms.TabPage tabPageChartView;
        private DevExpress.XtraCharts.ChartControl chartControl;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDiagram;
        private System.Windows.Forms.ToolStripMenuItem scrollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xaxisScrollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yaxisScrollingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem xaxisZoomingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yaxisZoomingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetYAxisScaleToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem applyCurrentTimespanChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ShowMovingAverageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem switchToTableToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageStatistic;
        private DevExpress.XtraPrinting.Control.PrintControl printControlStatistic;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripStatistic;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMnuItem;
        private System.Windows.Forms.TabPage tabPageTabularView;
        private DevExpress.XtraGrid.GridControl gridControlTabular;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripList;
        private System.Windows.Forms.ToolStripMenuItem switchToChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem applyCurrentTimespanTabularToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem exportToPDFToolStripMenuItem1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTabular;
        private System.Windows.Forms.TabPage tabPageTabularViewRaw;
        private DevExpress.XtraGrid.GridControl gridControlTabularRaw;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTabularRaw;
        private System.Windows.Forms.MenuStrip mnuData;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem DeleteDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem movingAverageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuShowMovingAverage;
        private System.Windows.Forms.ToolStripMenuItem mnuMovingAverageConfiguration;
        private System.Windows.Forms.ToolStripMenuItem resetYAxisScaleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuViewAlarm;
        private System.Windows.Forms.ToolStripMenuItem alarmsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuViewOverview;
        private System.Windows.Forms.ToolStripMenuItem analysisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alarmTextsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eMailRecipientsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sMSRecipientsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem databaseConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clientServerCommunicationConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutOMViewerToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageDay;
        private DevExpress.XtraEditors.DateEdit dateTimePickerDay;
        private System.Windows.Forms.Button btnNextDay;
        private System.Windows.Forms.Button btnPreviousDay;
        private System.Windows.Forms.Label lblDay;
        private DevExpress.XtraBars.Docking.DockPanel ChartExplorer;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private System.Windows.Forms.Panel panelDevices;
        private System.Windows.Forms.GroupBox groupBoxDevices;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel panelScrollingOptions;
        private System.Windows.Forms.GroupBox groupBoxScrollingOptions;
        private System.Windows.Forms.CheckBox chkEnableAxisYZooming;
        private System.Windows.Forms.CheckBox chkEnableAxisYScrolling;
        private System.Windows.Forms.CheckBox chkEnableAxisXZooming;
        private System.Windows.Forms.CheckBox chkEnableAxisXScrolling;
        private System.Windows.Forms.Panel panelTabControlTimeSpan;
        private System.Windows.Forms.TabControl tabControlTimeSpan;
        private System.Windows.Forms.TabPage tabPageCalendarWeek;
        private System.Windows.Forms.Button btnNextCalendarWeek;
        private System.Windows.Forms.Button btnPreviousCalendarWeek;
        private System.Windows.Forms.NumericUpDown numericUpDownCalendarWeekYear;
        private System.Windows.Forms.NumericUpDown numericUpDownCalendarWeek;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.Label lblCalendarWeek;
        private System.Windows.Forms.TabPage tabPageMonth;
        private System.Windows.Forms.NumericUpDown numericUpDownMonthYear;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnNextMonth;
        private System.Windows.Forms.Button btnPreviousMonth;
        private System.Windows.Forms.ComboBox cbMonth;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.TabPage tabPageCustom;
        private System.Windows.Forms.Button btnNextCustomTimespan;
        private DevExpress.XtraEditors.DateEdit dateTimePickerTo;
        private DevExpress.XtraEditors.DateEdit dateTimePickerFrom;
        private System.Windows.Forms.Button btnPreviousCustomTimespan;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.TabPage tabPageRealTimeData;
        private System.Windows.Forms.Button btnRealtimeStartStop;
        private System.Windows.Forms.Label lblRealtimeRange;
        private System.Windows.Forms.NumericUpDown numericUpDownRealtimeRange;
        private System.Windows.Forms.Panel panelButtonApply;
        private System.Windows.Forms.Button btnApplyRange;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTreeNode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddSeries;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTemoveSeries;
        private System.Windows.Forms.ToolStripSeparator toolStripTreenodeSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLineSettings;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAxisYSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripTreenodeSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfigureAlarm;
        private System.Windows.Forms.ImageList imageTreeViewMarkers;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Docking.DockManager dockManagerData;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.MenuStrip miniToolStrip;
        private System.Windows.Forms.ContextMenuStrip cmnuAddRemoveAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiAddAll;
        private System.Windows.Forms.ToolStripMenuItem tsmiRemoveAll;
        private System.Windows.Forms.Button btnDefault;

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

        #endregion
    }
}
