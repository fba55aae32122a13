using System;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace OMClient.Reports
{
    /// <summary>
    /// Consumption report over the rows of the `analysis` table: per value its area, device, unit
    /// and shift, then for each period the counter at its start and end, the usage of tariff 1 and 2
    /// (with their cost in the last column) and minimum, maximum and average of the usage value, one
    /// line each. The subclasses give the number of periods and their captions.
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

        /// <summary>
        /// The seven fields of each period in the analysis table (DbHandler.createTableAnalysis), one report line
        /// each, and their captions.
        /// </summary>
        private static readonly string[] _asFields = { "ValUsageStartCnt", "ValUsageEndCnt", "ValUsageTariff1", "ValUsageTariff2", "ValMin", "ValMax", "ValAvg" };
        private static readonly string[] _asFieldCaptions = { "Zählerstand Anfang", "Zählerstand Ende", "Verbrauch Tarif 1", "Verbrauch Tarif 2", "Minimum", "Maximum", "Mittelwert" };
        #endregion

        #region Constructor
        protected XtraReportAnalysis(int i32Periods)
        {
            _i32Periods = i32Periods;
            Landscape = true;
            PageWidth = 1169;
            PageHeight = 827;
            XRTableRow xrHeaderRow = new XRTableRow();
            foreach (string sCaption in new[] { "Bereich", "Gerät", "Messgröße", "Einheit", "Schicht", "" })
            {
                xrHeaderRow.Cells.Add(new XRTableCell { Text = sCaption });
            }
            XRTable xrDetail = new XRTable();
            for (int f = 0; f < _asFields.Length; f++)
            {
                // the first line names the counted value, the minimum line the usage value of min/max/avg
                XRTableRow xrRow = f == 0 ? NewRow("AreaName", "DeviceName", "ValueName", "unit_usage", "ShiftName", null)
                    : NewRow(null, null, f == 4 ? "ValueName_usage" : null, null, null, null);
                xrRow.Cells[5].Text = _asFieldCaptions[f];
                for (int i = 1; i <= i32Periods; i++)
                {
                    xrRow.Cells.Add(NewRow(String.Format("{0}_{1:00}", _asFields[f], i)).Cells[0]);
                }
                xrRow.Cells.Add(NewRow(f == 2 || f == 3 ? "Cost" + (f - 1) : null).Cells[0]);
                xrDetail.Rows.Add(xrRow);
            }
            for (int i = 0; i <= i32Periods; i++)
            {
                xrHeaderRow.Cells.Add(new XRTableCell());
            }
            _xrHeader.Rows.Add(xrHeaderRow);
            ReportHeaderBand reportHeader = new ReportHeaderBand { HeightF = 100, Controls = { _xrTitle, _xrTimeSpan, _xrFileName, _xrExecutionTime, _xrCurrency } };
            reportHeader.BeforePrint += reportHeader_BeforePrint;
            Bands.Add(reportHeader);
            Bands.Add(new PageHeaderBand { HeightF = 25, Controls = { _xrHeader } });
            Bands.Add(new DetailBand { HeightF = 140, Controls = { xrDetail } });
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
                    xrCell.DataBindings.Add(new XRBinding("Text", null, sDataMember, "{0:#,0.##}"));
                }
                xrRow.Cells.Add(xrCell);
            }
            return xrRow;
        }

        /// <summary>
        /// Fills the texts of the report header and the column captions, and adds to the data the cost of each
        /// tariff: its usage over all periods times its price per unit.
        /// </summary>
        private void reportHeader_BeforePrint(object sender, PrintEventArgs e)
        {
            DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentUICulture.DateTimeFormat;
            _xrTitle.Text = GetTitle();
            _xrTimeSpan.Text = Start.ToString("g", dateTimeFormat) + " - " + End.ToString("g", dateTimeFormat);
            for (int i = 0; i < _i32Periods; i++)
            {
                _xrHeader.Rows[0].Cells[6 + i].Text = Custom ? Convert.ToString(i + 1) : GetPeriodCaption(i);
            }
            _xrHeader.Rows[0].Cells[6 + _i32Periods].Text = "Kosten [" + Currency + "]";
            DataTable table = DataSource as DataTable;
            for (int t = 1; t <= 2 && table != null && !table.Columns.Contains("Cost" + t); t++)
            {
                string[] asUsages = Enumerable.Range(1, 12).Select(i => String.Format("ISNULL(ValUsageTariff{0}_{1:00}, 0)", t, i)).ToArray();
                table.Columns.Add("Cost" + t, typeof(double), "(" + String.Join(" + ", asUsages) + ") * Tarif" + t + "_PricePerUnit");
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
