namespace OMClient.Reports
{
    using System.ComponentModel;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;

    #region XtraReportStatistic

    public partial class XtraReportStatistic
    {
        #region Private Eigenschaften

        private System.ComponentModel.IContainer components = null;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private XRTable xrAlarmTableHeader;
        private XRTableRow xrTableRow1;
        private XRTableCell xrHeaderUser;
        private XRLabel xrAlarmHst;
        private XRTableCell xrUserName;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo1;
        private XRTableRow xrTableRow3;
        private XRTableCell xrHeaderTimespan;
        private XRTableCell xrTimespan;
        private global::OMClient.Reports.OMStatisticDataSet omStatisticDataSet;
        private XRLabel xrArea;
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableCell xrHeader1;
        private XRTableCell xrHeader2;
        private XRTableCell xrHeader3;
        private XRTableCell xrHeader4;
        private XRTableCell xrHeader5;
        private XRTableCell xrHeader6;
        private XRTableCell xrHeader7;
        private XRTableCell xrHeader8;
        private XRTableCell xrHeader9;
        private XRLabel xrExecutionTime;
        private XRTableCell xrId;
        private FormattingRule formattingRule1;
        private global::OMClient.Reports.OMStatisticDataSetTableAdapters.statistics_DataTableTableAdapter statistics_DataTableTableAdapter1;
        private XRLabel xrDevice;
        private XRLabel xrIP;
        private XRLabel xrModbusID;
        private XRLabel xrModbus;
        private XRLabel xrDeviceID;
        private XRLabel xrDeviceIDTxt;
        private XRLabel xrIPAddress;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private GroupHeaderBand GroupHeader3;
        private GroupHeaderBand GroupHeader4;
        private GroupFooterBand GroupFooter3;
        private XRPanel xrPanel3;
        private GroupFooterBand GroupFooter4;
        private XRPanel xrPanel1;
        private GroupHeaderBand GroupHeader1;
        private XRLabel xrFileName;

        #region xrTable2

        private XRTable xrTable2;
        private XRTableRow xrTableRow4;
        private XRTableCell xrValueID;
        private XRTableCell xrValue;
        private XRTableCell xrUnit;
        private XRTableCell xrAverage;
        private XRTableCell xrMin;
        private XRTableCell xrTMin;
        private XRTableCell xrMax;
        private XRTableCell xrTMax;
        private XRTableCell xrAlarm1;
        private XRTableCell xrAlarm2;

        #endregion

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReportStatistic));
            DevExpress.XtraReports.UI.XRSummary xrSummary1 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary2 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary3 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary4 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary5 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary6 = new DevExpress.XtraReports.UI.XRSummary();
            DevExpress.XtraReports.UI.XRSummary xrSummary7 = new DevExpress.XtraReports.UI.XRSummary();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrValueID = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrValue = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrUnit = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrAverage = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrMin = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTMin = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrMax = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTMax = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrAlarm1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrAlarm2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrAlarmTableHeader = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrHeaderUser = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrUserName = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrHeaderTimespan = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTimespan = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrAlarmHst = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrFileName = new DevExpress.XtraReports.UI.XRLabel();
            this.xrExecutionTime = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            this.omStatisticDataSet = new OMStatisticDataSet();
            this.xrArea = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrId = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrHeader9 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrDevice = new DevExpress.XtraReports.UI.XRLabel();
            this.xrIP = new DevExpress.XtraReports.UI.XRLabel();
            this.xrModbusID = new DevExpress.XtraReports.UI.XRLabel();
            this.xrModbus = new DevExpress.XtraReports.UI.XRLabel();
            this.xrDeviceID = new DevExpress.XtraReports.UI.XRLabel();
            this.xrDeviceIDTxt = new DevExpress.XtraReports.UI.XRLabel();
            this.xrIPAddress = new DevExpress.XtraReports.UI.XRLabel();
            this.statistics_DataTableTableAdapter1 = new OMClient.Reports.OMStatisticDataSetTableAdapters.statistics_DataTableTableAdapter();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.DetailReport = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.GroupHeader3 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupHeader4 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupFooter3 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrPanel3 = new DevExpress.XtraReports.UI.XRPanel();
            this.GroupFooter4 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrPanel1 = new DevExpress.XtraReports.UI.XRPanel();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrAlarmTableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.omStatisticDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.StylePriority.UseFont = false;
            this.Detail.StylePriority.UseForeColor = false;
            // 
            // xrTable2
            // 
            resources.ApplyResources(this.xrTable2, "xrTable2");
            this.xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4});
            this.xrTable2.StylePriority.UseBackColor = false;
            this.xrTable2.StylePriority.UseBorders = false;
            this.xrTable2.StylePriority.UseFont = false;
            this.xrTable2.StylePriority.UseForeColor = false;
            this.xrTable2.StylePriority.UseTextAlignment = false;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrValueID,
            this.xrValue,
            this.xrUnit,
            this.xrAverage,
            this.xrMin,
            this.xrTMin,
            this.xrMax,
            this.xrTMax,
            this.xrAlarm1,
            this.xrAlarm2});
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1;
            // 
            // xrValueID
            // 
            this.xrValueID.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Value ID")});
            this.xrValueID.Name = "xrValueID";
            resources.ApplyResources(this.xrValueID, "xrValueID");
            this.xrValueID.Weight = 0.3936856849808353;
            // 
            // xrValue
            // 
            this.xrValue.BorderWidth = 1;
            this.xrValue.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Value name")});
            this.xrValue.Name = "xrValue";
            this.xrValue.Padding = new DevExpress.XtraPrinting.PaddingInfo(3, 0, 0, 0, 100F);
            this.xrValue.StylePriority.UseBorderWidth = false;
            this.xrValue.StylePriority.UsePadding = false;
            this.xrValue.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrValue, "xrValue");
            this.xrValue.Weight = 1.6645190811157216;
            // 
            // xrUnit
            // 
            this.xrUnit.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.unitID")});
            this.xrUnit.Name = "xrUnit";
            resources.ApplyResources(this.xrUnit, "xrUnit");
            this.xrUnit.Weight = 0.8188583374023383;
            this.xrUnit.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrUnit_BeforePrint);
            // 
            // xrAverage
            // 
            this.xrAverage.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Avg_Value", "{0:0.###}")});
            this.xrAverage.Name = "xrAverage";
            resources.ApplyResources(xrSummary1, "xrSummary1");
            xrSummary1.Func = DevExpress.XtraReports.UI.SummaryFunc.Avg;
            this.xrAverage.Summary = xrSummary1;
            resources.ApplyResources(this.xrAverage, "xrAverage");
            this.xrAverage.Weight = 1.0209143066406365;
            // 
            // xrMin
            // 
            this.xrMin.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Min Value", "{0:0.###}")});
            this.xrMin.Name = "xrMin";
            resources.ApplyResources(xrSummary2, "xrSummary2");
            xrSummary2.Func = DevExpress.XtraReports.UI.SummaryFunc.Min;
            this.xrMin.Summary = xrSummary2;
            resources.ApplyResources(this.xrMin, "xrMin");
            this.xrMin.Weight = 1.0209140014648554;
            // 
            // xrTMin
            // 
            this.xrTMin.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.ts_min")});
            this.xrTMin.Name = "xrTMin";
            xrSummary3.Func = DevExpress.XtraReports.UI.SummaryFunc.Custom;
            this.xrTMin.Summary = xrSummary3;
            resources.ApplyResources(this.xrTMin, "xrTMin");
            this.xrTMin.Weight = 1.2250973510741971;
            this.xrTMin.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ConvertToDt);
            // 
            // xrMax
            // 
            this.xrMax.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Max Value", "{0:0.###}")});
            this.xrMax.Name = "xrMax";
            resources.ApplyResources(xrSummary4, "xrSummary4");
            xrSummary4.Func = DevExpress.XtraReports.UI.SummaryFunc.Max;
            this.xrMax.Summary = xrSummary4;
            resources.ApplyResources(this.xrMax, "xrMax");
            this.xrMax.Weight = 1.0209136581421139;
            // 
            // xrTMax
            // 
            this.xrTMax.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.ts_max")});
            this.xrTMax.Name = "xrTMax";
            xrSummary5.Func = DevExpress.XtraReports.UI.SummaryFunc.Custom;
            this.xrTMax.Summary = xrSummary5;
            resources.ApplyResources(this.xrTMax, "xrTMax");
            this.xrTMax.Weight = 1.2250969886779803;
            this.xrTMax.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ConvertToDt);
            // 
            // xrAlarm1
            // 
            this.xrAlarm1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.alarm1_cnt")});
            this.xrAlarm1.Name = "xrAlarm1";
            xrSummary6.Func = DevExpress.XtraReports.UI.SummaryFunc.Custom;
            this.xrAlarm1.Summary = xrSummary6;
            resources.ApplyResources(this.xrAlarm1, "xrAlarm1");
            this.xrAlarm1.Weight = 0.9000006198882927;
            // 
            // xrAlarm2
            // 
            this.xrAlarm2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.alarm2_cnt")});
            this.xrAlarm2.Name = "xrAlarm2";
            xrSummary7.Func = DevExpress.XtraReports.UI.SummaryFunc.Custom;
            this.xrAlarm2.Summary = xrSummary7;
            resources.ApplyResources(this.xrAlarm2, "xrAlarm2");
            this.xrAlarm2.Weight = 0.8870792486692017;
            // 
            // TopMargin
            // 
            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // BottomMargin
            // 
            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrAlarmTableHeader,
            this.xrAlarmHst});
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.StylePriority.UseFont = false;
            //
            // xrAlarmTableHeader
            // 
            resources.ApplyResources(this.xrAlarmTableHeader, "xrAlarmTableHeader");
            this.xrAlarmTableHeader.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrAlarmTableHeader.Name = "xrAlarmTableHeader";
            this.xrAlarmTableHeader.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow3});
            this.xrAlarmTableHeader.StylePriority.UseBackColor = false;
            this.xrAlarmTableHeader.StylePriority.UseBorders = false;
            this.xrAlarmTableHeader.StylePriority.UseFont = false;
            this.xrAlarmTableHeader.StylePriority.UseForeColor = false;
            this.xrAlarmTableHeader.StylePriority.UseTextAlignment = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrHeaderUser,
            this.xrUserName});
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1;
            // 
            // xrHeaderUser
            // 
            this.xrHeaderUser.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.xrHeaderUser, "xrHeaderUser");
            this.xrHeaderUser.Name = "xrHeaderUser";
            this.xrHeaderUser.Padding = new DevExpress.XtraPrinting.PaddingInfo(30, 0, 0, 0, 100F);
            this.xrHeaderUser.StylePriority.UseBackColor = false;
            this.xrHeaderUser.StylePriority.UseBorders = false;
            this.xrHeaderUser.StylePriority.UseFont = false;
            this.xrHeaderUser.StylePriority.UseForeColor = false;
            this.xrHeaderUser.StylePriority.UsePadding = false;
            this.xrHeaderUser.StylePriority.UseTextAlignment = false;
            this.xrHeaderUser.Weight = 1.7375004577636717;
            // 
            // xrUserName
            // 
            this.xrUserName.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.xrUserName, "xrUserName");
            this.xrUserName.Name = "xrUserName";
            this.xrUserName.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.xrUserName.StylePriority.UseBackColor = false;
            this.xrUserName.StylePriority.UseBorders = false;
            this.xrUserName.StylePriority.UseForeColor = false;
            this.xrUserName.StylePriority.UsePadding = false;
            this.xrUserName.StylePriority.UseTextAlignment = false;
            this.xrUserName.Weight = 8.452499542236326;
            this.xrUserName.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrUserName_BeforePrint);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrHeaderTimespan,
            this.xrTimespan});
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1;
            // 
            // xrHeaderTimespan
            // 
            this.xrHeaderTimespan.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.xrHeaderTimespan, "xrHeaderTimespan");
            this.xrHeaderTimespan.Name = "xrHeaderTimespan";
            this.xrHeaderTimespan.Padding = new DevExpress.XtraPrinting.PaddingInfo(30, 0, 0, 0, 100F);
            this.xrHeaderTimespan.StylePriority.UseBackColor = false;
            this.xrHeaderTimespan.StylePriority.UseBorders = false;
            this.xrHeaderTimespan.StylePriority.UseFont = false;
            this.xrHeaderTimespan.StylePriority.UseForeColor = false;
            this.xrHeaderTimespan.StylePriority.UsePadding = false;
            this.xrHeaderTimespan.StylePriority.UseTextAlignment = false;
            this.xrHeaderTimespan.Weight = 1.7375004577636721;
            // 
            // xrTimespan
            // 
            this.xrTimespan.Borders = DevExpress.XtraPrinting.BorderSide.None;
            resources.ApplyResources(this.xrTimespan, "xrTimespan");
            this.xrTimespan.Name = "xrTimespan";
            this.xrTimespan.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTimespan.StylePriority.UseBackColor = false;
            this.xrTimespan.StylePriority.UseBorders = false;
            this.xrTimespan.StylePriority.UseForeColor = false;
            this.xrTimespan.StylePriority.UsePadding = false;
            this.xrTimespan.StylePriority.UseTextAlignment = false;
            this.xrTimespan.Weight = 8.452499542236326;
            this.xrTimespan.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrTimespan_BeforePrint);
            // 
            // xrAlarmHst
            // 
            resources.ApplyResources(this.xrAlarmHst, "xrAlarmHst");
            this.xrAlarmHst.Name = "xrAlarmHst";
            this.xrAlarmHst.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrAlarmHst.StylePriority.UseFont = false;
            this.xrAlarmHst.StylePriority.UseForeColor = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrFileName,
            this.xrExecutionTime,
            this.xrPageInfo1});
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Name = "PageFooter";
            // 
            // xrFileName
            // 
            resources.ApplyResources(this.xrFileName, "xrFileName");
            this.xrFileName.Name = "xrFileName";
            this.xrFileName.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrFileName.StylePriority.UseFont = false;
            this.xrFileName.StylePriority.UseTextAlignment = false;
            // 
            // xrExecutionTime
            // 
            resources.ApplyResources(this.xrExecutionTime, "xrExecutionTime");
            this.xrExecutionTime.Name = "xrExecutionTime";
            this.xrExecutionTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrExecutionTime.StylePriority.UseFont = false;
            this.xrExecutionTime.StylePriority.UseTextAlignment = false;
            // 
            // xrPageInfo1
            // 
            resources.ApplyResources(this.xrPageInfo1, "xrPageInfo1");
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            //
            // omStatisticDataSet
            //
            this.omStatisticDataSet.DataSetName = "OMStatisticDataSet";
            this.omStatisticDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // xrArea
            // 
            resources.ApplyResources(this.xrArea, "xrArea");
            this.xrArea.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Area Name")});
            this.xrArea.Name = "xrArea";
            this.xrArea.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrArea.StylePriority.UseBackColor = false;
            this.xrArea.StylePriority.UseFont = false;
            this.xrArea.StylePriority.UseTextAlignment = false;
            //
            // xrTable1
            // 
            resources.ApplyResources(this.xrTable1, "xrTable1");
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable1.StylePriority.UseBackColor = false;
            this.xrTable1.StylePriority.UseBorders = false;
            this.xrTable1.StylePriority.UseFont = false;
            this.xrTable1.StylePriority.UseForeColor = false;
            this.xrTable1.StylePriority.UseTextAlignment = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrId,
            this.xrHeader1,
            this.xrHeader2,
            this.xrHeader3,
            this.xrHeader4,
            this.xrHeader5,
            this.xrHeader6,
            this.xrHeader7,
            this.xrHeader8,
            this.xrHeader9});
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1;
            // 
            // xrId
            // 
            this.xrId.Name = "xrId";
            resources.ApplyResources(this.xrId, "xrId");
            this.xrId.Weight = 0.38562071028862277;
            // 
            // xrHeader1
            // 
            this.xrHeader1.Name = "xrHeader1";
            resources.ApplyResources(this.xrHeader1, "xrHeader1");
            this.xrHeader1.Weight = 1.63042005388338;
            // 
            // xrHeader2
            // 
            this.xrHeader2.Multiline = true;
            this.xrHeader2.Name = "xrHeader2";
            resources.ApplyResources(this.xrHeader2, "xrHeader2");
            this.xrHeader2.Weight = 0.8020832824707032;
            // 
            // xrHeader3
            // 
            this.xrHeader3.Name = "xrHeader3";
            resources.ApplyResources(this.xrHeader3, "xrHeader3");
            this.xrHeader3.Weight = 0.9999999999999997;
            // 
            // xrHeader4
            // 
            this.xrHeader4.Name = "xrHeader4";
            resources.ApplyResources(this.xrHeader4, "xrHeader4");
            this.xrHeader4.Weight = 0.9999999999999996;
            // 
            // xrHeader5
            // 
            this.xrHeader5.Name = "xrHeader5";
            resources.ApplyResources(this.xrHeader5, "xrHeader5");
            this.xrHeader5.Weight = 1.2000000000000008;
            // 
            // xrHeader6
            // 
            this.xrHeader6.Name = "xrHeader6";
            resources.ApplyResources(this.xrHeader6, "xrHeader6");
            this.xrHeader6.Weight = 0.9999999999999997;
            // 
            // xrHeader7
            // 
            this.xrHeader7.Name = "xrHeader7";
            resources.ApplyResources(this.xrHeader7, "xrHeader7");
            this.xrHeader7.Weight = 1.1999999999999995;
            // 
            // xrHeader8
            // 
            this.xrHeader8.Name = "xrHeader8";
            resources.ApplyResources(this.xrHeader8, "xrHeader8");
            this.xrHeader8.Weight = 0.8815628234882895;
            // 
            // xrHeader9
            // 
            this.xrHeader9.Name = "xrHeader9";
            resources.ApplyResources(this.xrHeader9, "xrHeader9");
            this.xrHeader9.Weight = 0.881563011097279;
            //
            // xrDevice
            //
            resources.ApplyResources(this.xrDevice, "xrDevice");
            this.xrDevice.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Device Name")});
            this.xrDevice.Name = "xrDevice";
            this.xrDevice.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrDevice.StylePriority.UseFont = false;
            this.xrDevice.StylePriority.UseForeColor = false;
            this.xrDevice.StylePriority.UseTextAlignment = false;
            //
            // xrIP
            //
            resources.ApplyResources(this.xrIP, "xrIP");
            this.xrIP.Name = "xrIP";
            this.xrIP.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrIP.StylePriority.UseFont = false;
            this.xrIP.StylePriority.UseTextAlignment = false;
            //
            // xrModbusID
            //
            this.xrModbusID.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Modbus ID")});
            resources.ApplyResources(this.xrModbusID, "xrModbusID");
            this.xrModbusID.Name = "xrModbusID";
            this.xrModbusID.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrModbusID.StylePriority.UseFont = false;
            this.xrModbusID.StylePriority.UseTextAlignment = false;
            //
            // xrModbus
            //
            resources.ApplyResources(this.xrModbus, "xrModbus");
            this.xrModbus.Name = "xrModbus";
            this.xrModbus.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrModbus.StylePriority.UseFont = false;
            this.xrModbus.StylePriority.UseTextAlignment = false;
            //
            // xrDeviceID
            //
            this.xrDeviceID.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.Device ID")});
            resources.ApplyResources(this.xrDeviceID, "xrDeviceID");
            this.xrDeviceID.Name = "xrDeviceID";
            this.xrDeviceID.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrDeviceID.StylePriority.UseFont = false;
            this.xrDeviceID.StylePriority.UseTextAlignment = false;
            //
            // xrDeviceIDTxt
            //
            resources.ApplyResources(this.xrDeviceIDTxt, "xrDeviceIDTxt");
            this.xrDeviceIDTxt.Name = "xrDeviceIDTxt";
            this.xrDeviceIDTxt.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrDeviceIDTxt.StylePriority.UseFont = false;
            this.xrDeviceIDTxt.StylePriority.UseTextAlignment = false;
            //
            // xrIPAddress
            //
            this.xrIPAddress.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "statistics_DataTable.IP Address")});
            resources.ApplyResources(this.xrIPAddress, "xrIPAddress");
            this.xrIPAddress.Name = "xrIPAddress";
            this.xrIPAddress.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrIPAddress.StylePriority.UseFont = false;
            this.xrIPAddress.StylePriority.UseTextAlignment = false;
            this.xrIPAddress.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrIPAddress_BeforePrint);
            //
            // statistics_DataTableTableAdapter1
            // 
            this.statistics_DataTableTableAdapter1.ClearBeforeFill = true;
            //
            // formattingRule1
            //
            this.formattingRule1.DataSource = this.omStatisticDataSet;
            this.formattingRule1.Name = "formattingRule1";
            //
            // DetailReport
            //
            this.DetailReport.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { this.Detail1, this.GroupHeader3, this.GroupHeader4, this.GroupFooter3, this.GroupFooter4, this.GroupHeader1 });
            this.DetailReport.DataAdapter = this.statistics_DataTableTableAdapter1;
            this.DetailReport.DataSource = this.omStatisticDataSet;
            this.DetailReport.Level = 0;
            this.DetailReport.Name = "DetailReport";
            // 
            // Detail1
            // 
            resources.ApplyResources(this.Detail1, "Detail1");
            this.Detail1.Name = "Detail1";
            // 
            // GroupHeader3
            // 
            resources.ApplyResources(this.GroupHeader3, "GroupHeader3");
            this.GroupHeader3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrArea});
            this.GroupHeader3.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Area ID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader3.Level = 2;
            this.GroupHeader3.Name = "GroupHeader3";
            // 
            // GroupHeader4
            // 
            resources.ApplyResources(this.GroupHeader4, "GroupHeader4");
            this.GroupHeader4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrDevice,
            this.xrDeviceIDTxt,
            this.xrDeviceID,
            this.xrModbus,
            this.xrModbusID,
            this.xrIP,
            this.xrIPAddress,
            this.xrTable1});
            this.GroupHeader4.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Device ID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader4.Level = 1;
            this.GroupHeader4.Name = "GroupHeader4";
            // 
            // GroupFooter3
            // 
            resources.ApplyResources(this.GroupFooter3, "GroupFooter3");
            this.GroupFooter3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel3});
            this.GroupFooter3.Level = 2;
            this.GroupFooter3.Name = "GroupFooter3";
            // 
            // xrPanel3
            // 
            resources.ApplyResources(this.xrPanel3, "xrPanel3");
            this.xrPanel3.Name = "xrPanel3";
            // 
            // GroupFooter4
            // 
            resources.ApplyResources(this.GroupFooter4, "GroupFooter4");
            this.GroupFooter4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel1});
            this.GroupFooter4.Level = 1;
            this.GroupFooter4.Name = "GroupFooter4";
            // 
            // xrPanel1
            // 
            resources.ApplyResources(this.xrPanel1, "xrPanel1");
            this.xrPanel1.Name = "xrPanel1";
            // 
            // GroupHeader1
            // 
            resources.ApplyResources(this.GroupHeader1, "GroupHeader1");
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2});
            this.GroupHeader1.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Value ID", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.GroupHeader1.Name = "GroupHeader1";
            // 
            // XtraReportStatistic
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.PageHeader,
            this.PageFooter,
            this.DetailReport});
            resources.ApplyResources(this, "$this");
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1});
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(74, 76, 49, 5);
            this.PageHeight = 827;
            this.PageWidth = 1169;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Version = "10.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrAlarmTableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.omStatisticDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }

    #endregion
}
