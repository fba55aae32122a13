using System;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace OMClient.Reports
{
    /// <summary>
    /// The chart export: title, file name, execution time and the time span of each page at the
    /// top; the chart pictures are added to the detail band by the chart view.
    /// </summary>
    public class XtraReportData : XtraReport
    {
        #region Fields
        private readonly XRLabel _xrTitle = new XRLabel { Name = "xrTitle" };
        private readonly XRLabel _xrFileName = new XRLabel { Name = "xrFileName" };
        private readonly XRLabel _xrExecutionTime = new XRLabel { Name = "xrExecutionTime" };
        private readonly XRLabel _xrTimeSpan = new XRLabel { Name = "xrTimeSpan", Multiline = true };
        #endregion

        #region Constructor
        public XtraReportData()
        {
            Landscape = true;
            PageWidth = 1169;
            PageHeight = 827;
            Margins = new Margins(50, 50, 50, 50);
            _xrTimeSpan.BeforePrint += xrTimeSpan_BeforePrint;
            Bands.Add(new TopMarginBand { HeightF = 50 });
            Bands.Add(new ReportHeaderBand { HeightF = 75, Controls = { _xrTitle, _xrFileName, _xrExecutionTime, _xrTimeSpan } });
            Bands.Add(new DetailBand());
            Bands.Add(new PageFooterBand { HeightF = 25, Controls = { new XRPageInfo() } });
            Bands.Add(new BottomMarginBand { HeightF = 50 });
        }
        #endregion

        #region Properties
        public string Title
        {
            get { return _xrTitle.Text; }
            set { _xrTitle.Text = value; }
        }

        public DateTime TimeOfRunningReport
        {
            set { _xrExecutionTime.Text = value.ToString("g", CultureInfo.CurrentUICulture.DateTimeFormat); }
        }

        public string FileName
        {
            get { return _xrFileName.Text; }
            set { _xrFileName.Text = value; }
        }

        /// <summary>
        /// Start of the span of each chart page, in the order of the charts.
        /// </summary>
        public DateTime[] StartTimeSpan { get; set; }

        /// <summary>
        /// End of the span of each chart page, in the order of the charts.
        /// </summary>
        public DateTime[] EndTimeSpan { get; set; }
        #endregion

        #region Methods
        private void xrTimeSpan_BeforePrint(object sender, PrintEventArgs e)
        {
            DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentUICulture.DateTimeFormat;
            _xrTimeSpan.Text = StartTimeSpan == null || EndTimeSpan == null ? ""
                : String.Join(Environment.NewLine, StartTimeSpan.Zip(EndTimeSpan, (start, end) => start.ToString("g", dateTimeFormat) + " - " + end.ToString("g", dateTimeFormat)));
        }
        #endregion
    }
}
