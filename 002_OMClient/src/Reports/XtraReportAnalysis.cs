using System;
using System.Drawing.Printing;
using System.Globalization;
using DevExpress.XtraReports.UI;

namespace OMClient.Reports
{
    /// <summary>
    /// Consumption report over the rows of the `analysis` table: per value its area, device, unit
    /// and shift, then the usage of each period (tariff 1 in the first line, tariff 2 in the
    /// second). The subclasses give the number of periods and their captions.
    /// </summary>
    public abstract class XtraReportAnalysis : XtraReport
    {
        #region Fields
        private readonly XRLabel _xrTitle = new XRLabel { Name = "xrTitle" };
        private readonly XRLabel _xrTimeSpan = new XRLabel { Name = "xrTimeSpan" };
        private readonly XRLabel _xrFileName = new XRLabel { Name = "xrFileName" };
        private readonly XRLabel _xrExecutionTime = new XRLabel { Name = "xrExecutionTime" };
        private readonly XRLabel _xrCurrency = new XRLabel { Name = "xrCurrency" };
        private readonly XRTable _xrHeader = new XRTable();
        private readonly int _i32Periods;
        #endregion

        #region Constructor
        protected XtraReportAnalysis(int i32Periods)
        {
            _i32Periods = i32Periods;
            Landscape = true;
            PageWidth = 1169;
            PageHeight = 827;
            XRTableRow xrHeaderRow = NewRow("Bereich", "Gerät", "Messgröße", "Einheit", "Schicht", "Tarif");
            XRTableRow xrTariff1 = NewRow("AreaName", "DeviceName", "ValueName_usage", "unit_usage", "ShiftName", null);
            XRTableRow xrTariff2 = NewRow(null, null, null, null, null, null);
            xrTariff1.Cells[5].Text = "1";
            xrTariff2.Cells[5].Text = "2";
            for (int i = 1; i <= i32Periods; i++)
            {
                xrHeaderRow.Cells.Add(new XRTableCell());
                xrTariff1.Cells.Add(NewRow(String.Format("ValUsageTariff1_{0:00}", i)).Cells[0]);
                xrTariff2.Cells.Add(NewRow(String.Format("ValUsageTariff2_{0:00}", i)).Cells[0]);
            }
            _xrHeader.Rows.Add(xrHeaderRow);
            _xrHeader.BeforePrint += xrHeader_BeforePrint;
            XRTable xrDetail = new XRTable();
            xrDetail.Rows.Add(xrTariff1);
            xrDetail.Rows.Add(xrTariff2);
            Bands.Add(new ReportHeaderBand { HeightF = 100, Controls = { _xrTitle, _xrTimeSpan, _xrFileName, _xrExecutionTime, _xrCurrency } });
            Bands.Add(new PageHeaderBand { HeightF = 25, Controls = { _xrHeader } });
            Bands.Add(new DetailBand { HeightF = 40, Controls = { xrDetail } });
            Bands.Add(new PageFooterBand { HeightF = 25, Controls = { new XRPageInfo() } });
        }
        #endregion

        #region Properties
        public DateTime TimeOfRunningReport
        {
            set { _xrExecutionTime.Text = value.ToString("g", CultureInfo.CurrentUICulture.DateTimeFormat); }
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }

        public string FileName
        {
            get { return _xrFileName.Text; }
            set { _xrFileName.Text = value; }
        }

        /// <summary>
        /// True for a report over a span chosen by the user (its periods are numbered).
        /// </summary>
        public bool Custom { get; set; }

        public string Currency
        {
            get { return _xrCurrency.Text; }
            set { _xrCurrency.Text = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Title of the report.
        /// </summary>
        protected abstract string GetTitle();

        /// <summary>
        /// Caption of period i (0-based).
        /// </summary>
        protected abstract string GetPeriodCaption(int i);

        /// <summary>
        /// A table row with one cell per data member; a null member gives an empty cell.
        /// </summary>
        private static XRTableRow NewRow(params string[] asDataMembers)
        {
            XRTableRow xrRow = new XRTableRow();
            foreach (string sDataMember in asDataMembers)
            {
                XRTableCell xrCell = new XRTableCell();
                if (sDataMember != null)
                {
                    xrCell.DataBindings.Add(new XRBinding("Text", null, sDataMember));
                }
                xrRow.Cells.Add(xrCell);
            }
            return xrRow;
        }

        private void xrHeader_BeforePrint(object sender, PrintEventArgs e)
        {
            DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentUICulture.DateTimeFormat;
            _xrTitle.Text = GetTitle();
            _xrTimeSpan.Text = Start.ToString("g", dateTimeFormat) + " - " + End.ToString("g", dateTimeFormat);
            for (int i = 0; i < _i32Periods; i++)
            {
                _xrHeader.Rows[0].Cells[6 + i].Text = Custom ? Convert.ToString(i + 1) : GetPeriodCaption(i);
            }
        }
        #endregion
    }

    /// <summary>
    /// Consumption of one week, per day.
    /// </summary>
    public class XtraReportAnalysisWeek : XtraReportAnalysis
    {
        public XtraReportAnalysisWeek()
            : base(7)
        {
        }

        /// <summary>
        /// First day of the week.
        /// </summary>
        public DateTime Timespan { get; set; }

        protected override string GetTitle()
        {
            return "Auswertung KW " + DateTimeUtil.GetWeekOfYear(Timespan);
        }

        protected override string GetPeriodCaption(int i)
        {
            return Timespan.AddDays(i).ToString("ddd d.M.", CultureInfo.CurrentUICulture);
        }
    }

    /// <summary>
    /// Consumption of one month, per week.
    /// </summary>
    public class XtraReportAnalysisMonth : XtraReportAnalysis
    {
        public XtraReportAnalysisMonth()
            : base(6)
        {
        }

        /// <summary>
        /// First day of the month.
        /// </summary>
        public DateTime Timespan { get; set; }

        protected override string GetTitle()
        {
            return "Auswertung " + Timespan.ToString("MMMM yyyy", CultureInfo.CurrentUICulture);
        }

        protected override string GetPeriodCaption(int i)
        {
            return Convert.ToString(i + 1);
        }
    }

    /// <summary>
    /// Consumption of one year, per month.
    /// </summary>
    public class XtraReportAnalysisYear : XtraReportAnalysis
    {
        public XtraReportAnalysisYear()
            : base(12)
        {
        }

        public int Year { get; set; }

        protected override string GetTitle()
        {
            return "Auswertung " + Year;
        }

        protected override string GetPeriodCaption(int i)
        {
            return CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedMonthName(i + 1);
        }
    }
}
