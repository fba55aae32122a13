using System;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using DevExpress.XtraReports.UI;

namespace OMClient.Reports
{
    /// <summary>
    /// A value given to a report before it is printed.
    /// </summary>
    public class ReportParameter
    {
        public object Value { get; set; }
    }

    /// <summary>
    /// A report of the rows of one table: title, file name, grid filter and execution time at the
    /// top, then the column names and one line per row. Base of the alarm reports.
    /// </summary>
    public class XtraReportTable : XtraReport
    {
        #region Fields
        private readonly XRLabel _xrFileName = new XRLabel { Name = "xrFileName" };
        private readonly XRLabel _xrFilter = new XRLabel { Name = "xrFilter" };
        private readonly XRLabel _xrExecutionTime = new XRLabel { Name = "xrExecutionTime" };
        private readonly XRTableRow _xrHeaderRow = new XRTableRow();
        private readonly XRTableRow _xrDetailRow = new XRTableRow();
        #endregion

        #region Constructor
        public XtraReportTable(string sTitle)
        {
            Name = sTitle;
            Landscape = true;
            PageWidth = 1169;
            PageHeight = 827;
            _xrExecutionTime.BeforePrint += xrExecutionTime_BeforePrint;
            XRTable xrHeader = new XRTable();
            xrHeader.Rows.Add(_xrHeaderRow);
            XRTable xrDetail = new XRTable();
            xrDetail.Rows.Add(_xrDetailRow);
            AddBand(new ReportHeaderBand { HeightF = 80 }, new XRLabel { Name = "xrTitle", Text = sTitle }, _xrFileName, _xrFilter, _xrExecutionTime);
            AddBand(new PageHeaderBand { HeightF = 25 }, xrHeader);
            AddBand(new DetailBand { HeightF = 20 }, xrDetail);
            AddBand(new PageFooterBand { HeightF = 25 }, new XRPageInfo());
        }
        #endregion

        #region Properties
        /// <summary>
        /// Description of the data (database and its time span).
        /// </summary>
        public string FileName
        {
            get { return _xrFileName.Text; }
            set { _xrFileName.Text = value; }
        }

        /// <summary>
        /// Time the report was made; printed with the short date and time of the UI culture.
        /// </summary>
        public ReportParameter ExecutionTime { get; } = new ReportParameter();
        #endregion

        #region Methods
        /// <summary>
        /// Sets the rows and the text of the grid filter they were chosen by; one column per
        /// table column.
        /// </summary>
        public void Load(DataTable table, string sFilter)
        {
            DataSource = table;
            _xrFilter.Text = sFilter;
            _xrHeaderRow.Cells.Clear();
            _xrDetailRow.Cells.Clear();
            foreach (DataColumn column in table.Columns)
            {
                _xrHeaderRow.Cells.Add(new XRTableCell { Text = column.ColumnName });
                XRTableCell xrCell = new XRTableCell();
                xrCell.DataBindings.Add(new XRBinding("Text", null, column.ColumnName));
                _xrDetailRow.Cells.Add(xrCell);
            }
        }

        private void AddBand(Band band, params XRControl[] aControls)
        {
            band.Controls.AddRange(aControls);
            Bands.Add(band);
        }

        private void xrExecutionTime_BeforePrint(object sender, PrintEventArgs e)
        {
            _xrExecutionTime.Text = ExecutionTime.Value is DateTime
                ? ((DateTime)ExecutionTime.Value).ToString("g", CultureInfo.CurrentUICulture.DateTimeFormat)
                : Convert.ToString(ExecutionTime.Value);
        }
        #endregion
    }

    /// <summary>
    /// Report of the active alarms.
    /// </summary>
    public class XtraReportActAlarm : XtraReportTable
    {
        public XtraReportActAlarm()
            : base("Aktive Alarme")
        {
        }
    }

    /// <summary>
    /// Report of the alarm history.
    /// </summary>
    public class XtraReportAlarm : XtraReportTable
    {
        public XtraReportAlarm()
            : base("Alarmhistorie")
        {
        }
    }

    /// <summary>
    /// Report of the server messages.
    /// </summary>
    public class XtraReportSysAlarm : XtraReportTable
    {
        public XtraReportSysAlarm()
            : base("Server-Meldungen")
        {
        }
    }
}
