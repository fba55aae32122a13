/*
 * Fills the statistics report's header fields and turns raw bound column values into readable text
 * just before each cell prints. The setters only store or assign values, so StartTimeSpan,
 * EndTimeSpan, User, FileName and TimeOfRunningReport must be set before the report is generated,
 * because the BeforePrint handlers read the stored fields at print time. Each handler replaces the
 * cell's Text in place. On a conversion failure it shows a modal error box and leaves the bound
 * text unchanged.
 */
using System;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using OMClient.Properties;
using ZallaLin;
using GaldeRio = ZallaLin.GaldeRio;
using ZallaLin.Extensions;

namespace OMClient.Reports
{
    public partial class XtraReportStatistic : XtraReport
    {
        /// <summary>
        /// Stays DateTime.MinValue if StartTimeSpan is never set, and that value then prints as the
        /// start of the header range.
        /// </summary>
        private DateTime _dtStart;
        private DateTime _dtEnd;
        private string _sUser;

        public XtraReportStatistic()
        {
            InitializeComponent();
        }

        public DateTime TimeOfRunningReport
        {
            set
            {
                DateTimeFormatInfo dateTimeFormat = new DateTimeFormatInfo();
                dateTimeFormat = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                xrExecutionTime.Text = value.ToString("g", dateTimeFormat);
            }
        }

        public DateTime StartTimeSpan
        {
            set { _dtStart = value; }
        }

        public string FileName
        {
            set { xrFileName.Text = value; }
        }

        public DateTime EndTimeSpan
        {
            set { _dtEnd = value; }
        }

        public string User
        {
            set { _sUser = value; }
        }

        private void xrIPAddress_BeforePrint(object sender, PrintEventArgs e)
        {
            // The bound IP column arrives as integer text, so empty or non-numeric text, or a
            // value beyond Int32 range, throws and is reported below.
            try
            {
                // Get the value of the cell:
                int iIP = Convert.ToInt32(xrIPAddress.Text);
                // Replace the default cell text.
                xrIPAddress.Text = IpUtils.Int32IPv4ToDottedDecimalString(iIP);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void xrTimespan_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                DateTimeFormatInfo dateTimeFormat = new DateTimeFormatInfo();
                dateTimeFormat = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                // The "g" pattern gives short date plus short time in the UI culture, so seconds
                // are not shown in the header range.
                xrTimespan.Text = _dtStart.ToString("g", dateTimeFormat) + " - " + _dtEnd.ToString("g", dateTimeFormat);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void xrUserName_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                xrUserName.Text = _sUser;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void xrUnit_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                // Convert.ToByte throws OverflowException for values outside 0 to 255 (for example
                // "300") before the enum cast is reached.
                xrUnit.Text = ((GaldeRio.E_UNIT_IDX)Convert.ToByte(xrUnit.Text)).ToDescription();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ConvertToDt(object sender, PrintEventArgs e)
        {
            try
            {
                // xrTMin and xrTMax share this handler, so the cell being printed is taken from
                // sender.
                XRTableCell tbClient = (XRTableCell)sender;
                // The cell text is a tick count. For example, 0 becomes midnight on 1 January of
                // year 1, and a negative count throws ArgumentOutOfRangeException. The output uses
                // CurrentCulture, unlike the header, which uses CurrentUICulture.
                DateTime dtTime = new DateTime(Convert.ToInt64(tbClient.Text));
                tbClient.Text = string.Format("{0} {1}", dtTime.ToShortDateString(), dtTime.ToLongTimeString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
