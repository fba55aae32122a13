/*
 * Handles part of a data view control: it reconfigures moving-average indicators on the chart,
 * refreshes a statistic report preview when its tab is shown, and routes the export command by the
 * selected tab. Statistic reports bind the shared _tableStatistic table and can embed a copy of
 * chartControl, made by saving the chart to a memory stream and loading that stream into an
 * XRChart. Chart export can cut the selected _start to _end range into hour, day or week slices.
 * For each slice it passes the range to ApplyRange, copies the chart and stacks the copy in a
 * report. Afterwards it puts the selection, the date pickers and the chart range back. Tabular
 * grids are printed through component links in A4 previews.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using OMClient.Charting;
using OMClient.Reports;
using OMClient.SerializableForm;
using ZallaLin.Access;
using DevExpress.XtraBars;
using OMClient.Properties;


/// <summary>
/// Display LineChart View and TabularView 
/// </summary>
namespace OMClient
{
    public partial class FrmDataControl : UserControl
    {
        #region context menu moving average
        /// <summary>
        /// Applies the moving-average dialog's settings only when the dialog ends with OK, a chart
        /// exists and the moving-average menu item is checked. A change of average type rebuilds
        /// the indicators. Otherwise the existing MovingAverage indicators of every series are
        /// edited in place.
        /// </summary>
        private void mnuMovingAverageConfiguration_Click(object sender, EventArgs e)
        {
            // The type in force is read before the dialog opens, so it can be compared with the
            // type the dialog returns. When no settings object is stored, the type of a new
            // default properties object is used.
            Type tmpType = (Properties.ExtendedSettings.Settings.SerializableMovingAverage ?? new SerializableMovingAverageProperties()).MovingAverageType;
            var form = new MovingAverageConfiguration();
            DialogResult res = form.ShowDialog();
            if(res==DialogResult.OK
               && chartControl!=null
               && mnuShowMovingAverage.Checked)
            {
                SerializableMovingAverageProperties newProperties = form.SerializableMovingAverage;
                if(newProperties.MovingAverageType!=tmpType)
                {
                    // On a type change the indicators are removed and then added again, in that
                    // order. The return skips the in-place edit below.
                    DeactivateMovingAverage();
                    ActivateMovingAverage();
                    return;
                }
                // Every series gets the same three values, so all series end up with one
                // moving-average setting.
                foreach(Series series in chartControl.Series)
                {
                    // The diagram is compared by exact type, so a diagram of any other type,
                    // derived types included, leaves its series unchanged. The two diagram kinds
                    // keep their indicators on different view classes: SwiftPlotSeriesView here
                    // and LineSeriesView below.
                    if(chartControl.Diagram.GetType()==typeof(SwiftPlotDiagram))
                    {
                        SwiftPlotSeriesView SSview = series.View as SwiftPlotSeriesView;
                        for(int qaz = 0; qaz < SSview.Indicators.Count; qaz++)
                        {
                            // Only MovingAverage indicators are edited. Other indicators in the
                            // same collection keep their settings.
                            if(SSview.Indicators[qaz] is MovingAverage)
                            {
                                (SSview.Indicators[qaz] as MovingAverage).EnvelopePercent = newProperties.EnvelopePercent;
                                (SSview.Indicators[qaz] as MovingAverage).Kind = newProperties.MovingAverageKind;
                                (SSview.Indicators[qaz] as MovingAverage).PointsCount = newProperties.PointsCount;
                            }
                        }
                    }
                    else if (chartControl.Diagram.GetType() == typeof(XYDiagram))
                    {
                        LineSeriesView lineSView = series.View as LineSeriesView;
                        for (int qaz = 0; qaz < lineSView.Indicators.Count; qaz++)
                        {
                            if (lineSView.Indicators[qaz] is MovingAverage)
                            {
                                (lineSView.Indicators[qaz] as MovingAverage).EnvelopePercent = newProperties.EnvelopePercent;
                                (lineSView.Indicators[qaz] as MovingAverage).Kind = newProperties.MovingAverageKind;
                                (lineSView.Indicators[qaz] as MovingAverage).PointsCount = newProperties.PointsCount;
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region delegate event handler

        /// <summary>
        /// On every tab change this refreshes the statistic preview, then the raw and grid tabular
        /// sources, each with false. An exception stops the remaining calls and is shown with its
        /// full text, with the exception's HelpLink as the box caption.
        /// </summary>
        private void tabControlDisplayStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateStatisticData();
                SetTabularRawDatasource(false);
                SetTabularGridDatasource(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        #endregion


        #region simulation

        #region private function

        /// <summary>
        /// Rebuilds the report in printControlStatistic, but only while the statistic tab is
        /// selected. A true result from GetSelectedStartAndEnd clears the preview. Otherwise a
        /// report over _tableStatistic is built when the table has rows, and an empty printing
        /// system is shown when the table is null or has no rows.
        /// </summary>
        private void UpdateStatisticData()
        {
            try
            {
                if (tabPageStatistic == tabControlDisplayStyle.SelectedTab)
                {
                    DateTime start;
                    DateTime end;
                    if (GetSelectedStartAndEnd(out start, out end))
                    {
                        // With PrintingSystem set to null, the control has no document, so no
                        // earlier report stays visible.
                        printControlStatistic.PrintingSystem = null;
                        return;
                    }
                    if (_tableStatistic != null && _tableStatistic.Rows.Count > 0)
                    {
                        XtraReportStatistic report = new XtraReportStatistic();
                        report.TimeOfRunningReport = DateTime.Now;
                        report.FileName = GetFileName();
                        ((DetailReportBand)report.Bands["DetailReport"]).DataSource = _tableStatistic;
                        report.StartTimeSpan = start;
                        report.EndTimeSpan = end;
                        report.User = _access.user.sUserName;
                        // The control is attached to the report's printing system before
                        // CreateDocument. The zoom runs after it, so it acts on pages that already
                        // exist.
                        printControlStatistic.PrintingSystem = report.PrintingSystem;
                        report.CreateDocument();
                        printControlStatistic.PrintingSystem.ExecCommand(PrintingSystemCommand.ZoomToWholePage);
                    }
                    else
                    {
                        // A new, empty printing system replaces any earlier report when there is
                        // nothing to show.
                        printControlStatistic.PrintingSystem = new PrintingSystem();
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // The error is shown with its full text and not rethrown, so the tab change itself
                // completes.
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        #region Export data
        /// <summary>
        /// Picks the export for the selected tab. Each branch returns, and a tab not listed here
        /// exports nothing. For the chart view the user first chooses a slicing in
        /// ExportSelectionScreen, which receives the same LimitProperties object.
        /// </summary>
        private void toolStripMenuExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabPageTabularView == tabControlDisplayStyle.SelectedTab)
                {
                    ExportData();
                    return;
                }

                if (tabPageTabularViewRaw == tabControlDisplayStyle.SelectedTab)
                {
                    ExportRawData();
                    return;
                }

                if (tabPageChartView == tabControlDisplayStyle.SelectedTab)
                {
                    // The limits object starts with type None. On OK only its type is taken from
                    // the dialog's setElimitType, and the sliced cases of ExportChart set dtStart
                    // and dtEnd for each slice.
                    var limits = new LimitProperties()
                    {
                        eLimitType = E_TIMESPAN_LIMIT_TYPE.None
                    };

                    var selectScreen = new ExportSelectionScreen(limits);
                    DialogResult result = selectScreen.ShowDialog();

                    // Cancel or closing the dialog exports nothing.
                    if (result == DialogResult.OK)
                    {
                        limits.eLimitType = selectScreen.setElimitType;
                        ExportChart(limits);
                    }
                    return;
                }

                if (tabPageStatistic == tabControlDisplayStyle.SelectedTab)
                {
                    ExportStatistic();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors from any export path are shown with the exception's HelpLink as caption,
                // as on tab change.
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Exports the statistic report whichever tab is selected. The export menu above does so
        /// only on the statistic tab.
        /// </summary>
        private void exportToolStripMnuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ExportStatistic();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Builds the statistic report over _tableStatistic and opens its preview. It runs only
        /// when GetSelectedStartAndEnd returns false and the table is not null. Unlike
        /// UpdateStatisticData, a table with no rows still gives a report. The user may add a copy
        /// of the current chart to the report's Detail band.
        /// </summary>
        private void ExportStatistic()
        {
            try
            {
                DateTime start;
                DateTime end;
                // This is the same test UpdateStatisticData uses: a true result there clears the
                // preview, and here it exports nothing.
                if (!GetSelectedStartAndEnd(out start, out end))
                {
                    if (_tableStatistic != null)
                    {
                        XtraReportStatistic report = new XtraReportStatistic();
                        report.TimeOfRunningReport = DateTime.Now;
                        report.FileName = GetFileName();
                        ((DetailReportBand)report.Bands["DetailReport"]).DataSource = _tableStatistic;
                        report.StartTimeSpan = start;
                        report.EndTimeSpan = end;
                        report.User = _access.user.sUserName;

                        // Yes adds the chart to the report. No gives the table report alone.
                        DialogResult result = MessageBox.Show(Resources.ExportWithChart,
                                                              Resources.Question,
                                                              MessageBoxButtons.YesNo);
                        if (result == DialogResult.Yes)
                        {
                            // The chart is copied by saving chartControl to memory and loading
                            // that stream into an XRChart. The Seek back to 0 is needed because
                            // saving leaves the position at the end of the stream.
                            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                            chartControl.SaveToStream(memoryStream);
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            XRChart chart = new XRChart();
                            chart.LoadFromStream(memoryStream);
                            // The chart spans the page between the left and right margins. For
                            // example, a page width of 850 with margins of 100 each gives 650.
                            int chartwith = report.PageWidth - report.Margins.Left - report.Margins.Right;
                            // The height takes off the top margin, page header and page footer
                            // bands, so the chart fills what is left of the first page.
                            int chartheight = report.PageHeight - Convert.ToInt32(report.Bands[BandKind.TopMargin].HeightF) 
                                                                - Convert.ToInt32(report.Bands[BandKind.PageHeader].HeightF)
                                                                - Convert.ToInt32(report.Bands[BandKind.PageFooter].HeightF);

                            chart.SizeF = new Size(chartwith, chartheight);
                            report.Bands[BandKind.Detail].Controls.Add(chart);

                        }
                        // The preview opens before the print tool is created. The tool's zoom
                        // command goes to the printing system of the same report.
                        report.ShowPreview();
                        ReportPrintTool printTool = new ReportPrintTool(report);
                        printTool.PrintingSystem.ExecCommand(PrintingSystemCommand.ZoomToWholePage);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so no report opens after a failure.
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// Exports the chart to a report preview. With None it is one page of the chart as shown;
        /// otherwise it is one chart per hour, day or week of the selection. Each sliced case
        /// passes a slice to ApplyRange, copies the chart, and stacks the copies in the report's
        /// Detail band. It then restores _start, _end, the date pickers and the full range. The
        /// eLimitType argument changes along the way: its dates follow each slice, and in the
        /// sliced cases its type ends as None.
        /// </summary>
        private void ExportChart(LimitProperties eLimitType)
        {
            try
            {
                string strFileName = GetFileName();
                // An empty or reversed selection is refused before anything changes, with a
                // message asking the user to select a span.
                if ((_start.Ticks == _end.Ticks) ||
                    (_end.Ticks < _start.Ticks))
                {
                    MessageBox.Show(Resources.SelectTimeSpan,
                        Resources.Information,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return;
                }
                switch (eLimitType.eLimitType)
                {
                    #region Hour
                    case E_TIMESPAN_LIMIT_TYPE.Hour:
                        {
                            
                            
                            DateTime selectedStart = _start;
                            DateTime selectedEnd = _end;

                            // The whole hours are counted from the whole hour that holds the start.
                            // For example, 10:30 to 13:15 counts 3 from 10:00.
                            TimeSpan difference = selectedEnd.Subtract(new DateTime(_start.Year, _start.Month, _start.Day, _start.Hour, 0, 0));
                            int timeUnits = (int)difference.TotalHours;

                            // An end within an hour adds one page, so the 10:30 to 13:15 example
                            // gives 4. An end at a whole hour adds none.
                            if ((_end.Second > 0) || (_end.Minute > 0))
                            {
                                timeUnits++;
                            }
                            // The page cap is checked before any field or the chart is changed, so
                            // a refused export leaves the selection as it was.
                            if (timeUnits > _i32MaxPages)
                            {
                                MessageBox.Show(string.Format(Resources.MaxPagesReached, _i32MaxPages.ToString()),
                                    Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                            // One XRChart is made per slice up front. The start and end arrays
                            // hold the date labels the report prints for each page.
                            XRChart[] charts = new XRChart[timeUnits];
                            for (int i = 0; i < timeUnits; i++)
                            {
                                charts[i] = new XRChart();
                            }
                            DateTime[] start = new DateTime[timeUnits];
                            DateTime[] end = new DateTime[timeUnits];
                            // Slices start at the whole hour that holds the selected start, so a
                            // start at 10:30 gives a first slice from 10:00 to 11:00.
                            DateTime nextStart = new DateTime(_start.Year, _start.Month, _start.Day, _start.Hour, 0, 0);
                            DateTime nextEnd = nextStart.AddHours(1);
                            // Charts go into an XtraReportData with the Chart title, while
                            // statistics use XtraReportStatistic.
                            XtraReportData report = new XtraReportData();
                            report.Title = Resources.Chart;
                            report.TimeOfRunningReport = DateTime.Now;
                            report.FileName = strFileName;

                            // Every chart takes the page width inside the left and right margins.
                            // Its height is the page height less both margins and the report
                            // header, page footer and bottom margin bands. The other cases use the
                            // same sizes.
                            int chartwidth = report.PageWidth - report.Margins.Left - report.Margins.Right;
                            int chartheight = report.PageHeight - report.Margins.Bottom - report.Margins.Top - Convert.ToInt32(report.Bands[BandKind.ReportHeader].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.PageFooter].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.BottomMargin].HeightF);


                            // Each pass sets _start and _end to the slice, records the labels,
                            // passes the slice to ApplyRange and copies the chart. _start is the
                            // slice boundary in every branch; only the label differs.
                            for (int i = 0; i < timeUnits; i++)
                            {
                                
                                // At i equal 0, nextStart is in the selected start's year, so the
                                // first test cannot hold there. The first slice is labelled with
                                // the selected start (10:30 in the example), and every later slice
                                // with its hour boundary.
                                if (selectedStart.Year < nextStart.Year)
                                {
                                    _start = nextStart;
                                    eLimitType.dtStart = nextStart;
                                    start[i] = nextStart;
                                }
                                else if (i == 0)
                                {
                                    _start = nextStart;
                                    eLimitType.dtStart = selectedStart;
                                    start[i] = selectedStart;
                                }
                                else
                                {
                                    _start = nextStart;
                                    eLimitType.dtStart = nextStart;
                                    start[i] = nextStart;
                                }

                                // The last slice prints the selected end. The others print their
                                // boundary.
                                if (nextEnd.Year < selectedEnd.Year)
                                {
                                    _end = nextEnd;
                                    eLimitType.dtEnd = nextEnd;
                                    end[i] = nextEnd;
                                }
                                else if (i == timeUnits - 1)
                                {
                                    _end = nextEnd;
                                    eLimitType.dtEnd = selectedEnd;
                                    end[i] = selectedEnd;
                                }
                                else
                                {
                                    _end = nextEnd;
                                    eLimitType.dtEnd = nextEnd;
                                    end[i] = nextEnd;
                                }

                                // ApplyRange gets the slice before the chart is saved, so each
                                // copy reflects the chart after that call.
                                ApplyRange(nextStart, nextEnd, eLimitType);
                                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                                chartControl.SaveToStream(memoryStream);
                                memoryStream.Seek(0, SeekOrigin.Begin);

                                // A TopF of chartheight times i places each chart one chart height
                                // below the one before it. With a height of 900, the third chart
                                // (i equal 2) starts at 1800.
                                charts[i].LoadFromStream(memoryStream);
                                charts[i].SizeF = new Size(chartwidth, chartheight);
                                charts[i].TopF = chartheight*i;
                                report.Bands[BandKind.Detail].Controls.Add(charts[i]);

                                nextStart = nextStart.AddHours(1);
                                nextEnd = nextEnd.AddHours(1);
                            }
                            // The report gets the label arrays, which match the charts index for
                            // index.
                            report.StartTimeSpan = start;
                            report.EndTimeSpan = end;
                            report.ShowPreview();
                            var printTool = new ReportPrintTool(report);
                            printTool.PrintingSystem.ExecCommand(PrintingSystemCommand.ZoomToWholePage);

                            // The loop left _start and _end at the last slice, so the saved
                            // selection is put back and shown in both date pickers.
                            _start = selectedStart;
                            _end = selectedEnd;
                            dateTimePickerFrom.DateTime = _start;
                            dateTimePickerTo.DateTime = _end;
                            // The chart gets back the whole selection. The axis Y properties are
                            // saved, the limit type is reset to None, and the axis properties are
                            // restored with false. ApplyRange then applies _start to _end.
                            SaveAxisYProperties();
                            eLimitType.eLimitType = E_TIMESPAN_LIMIT_TYPE.None;
                            RestoreAxisYProperties(false);
                            ApplyRange(_start, _end, eLimitType);
                            break;
                        }
                    #endregion
                    #region Day
                    case E_TIMESPAN_LIMIT_TYPE.Day:
                        {
                            DateTime selectedStart = _start;
                            DateTime selectedEnd = _end;

                            // The whole days are counted from midnight of the start's day.
                            TimeSpan difference = selectedEnd.Subtract(selectedStart.Date);
                            // Days counts whole days only. For 18:00 on one day to 06:00 two days
                            // later, the difference from the first midnight is 2 days 6 hours, so
                            // Days gives 2, and the end's hour adds a third page.
                            int timeUnits = difference.Days;

                            // An end with any time of day adds one page for its day. An end at
                            // exactly midnight adds none.
                            if ((_end.Second > 0) || (_end.Minute > 0) || (_end.Hour > 0))
                            {
                                timeUnits++;
                            }
                            if (timeUnits > _i32MaxPages)
                            {
                                MessageBox.Show(string.Format(Resources.MaxPagesReached, _i32MaxPages.ToString()),
                                    Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                            XRChart[] charts = new XRChart[timeUnits];
                            for (int i = 0; i < timeUnits; i++)
                            {
                                charts[i] = new XRChart();
                            }
                            DateTime[] start = new DateTime[timeUnits];
                            DateTime[] end = new DateTime[timeUnits];
                            // Day slices begin at midnight of the selected start's day, and each
                            // slice spans 24 hours from there.
                            DateTime nextStart = new DateTime(_start.Year, _start.Month, _start.Day, 0, 0, 0);
                            DateTime nextEnd = nextStart.AddDays(1);
                            XtraReportData report = new XtraReportData();
                            report.Title = Resources.Chart;
                            report.TimeOfRunningReport = DateTime.Now;
                            report.FileName = strFileName;

                            int chartwidth = 0;
                            int chartheight =0;

                            chartwidth = report.PageWidth - report.Margins.Left - report.Margins.Right;
                            chartheight = report.PageHeight - report.Margins.Bottom - report.Margins.Top - Convert.ToInt32(report.Bands[BandKind.ReportHeader].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.PageFooter].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.BottomMargin].HeightF);
                            for (int i = 0; i < timeUnits; i++)
                            {

                                // The second test matches the day of year of the selected start. A
                                // later slice on the same day of year lies in a later year and is
                                // caught by the first test, so only the first slice is labelled
                                // with the selected start.
                                if (selectedStart.Year < nextStart.Year)
                                {
                                    _start = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 0, 0, 0);
                                    eLimitType.dtStart = _start;
                                    start[i] = _start;
                                }
                                else if (nextStart.DayOfYear == selectedStart.DayOfYear)
                                {
                                    _start = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 0, 0, 0);
                                    eLimitType.dtStart = selectedStart;
                                    start[i] = selectedStart;
                                }
                                else
                                {
                                    _start = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 0, 0, 0);
                                    eLimitType.dtStart = _start;
                                    start[i] = _start;
                                }

                                // In every branch _end is 23:59:59 of the slice's day, while
                                // ApplyRange below gets midnight to midnight. The label is that
                                // 23:59:59, except on the last slice, which shows the selected
                                // end.
                                if (nextEnd.Year < selectedEnd.Year)
                                {
                                    _end = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 23, 59, 59);
                                    eLimitType.dtEnd = _end;
                                    end[i] = _end;
                                }
                                else if (i == timeUnits - 1)
                                {
                                    _end = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 23, 59, 59);
                                    eLimitType.dtEnd = selectedEnd;
                                    end[i] = selectedEnd;
                                }
                                else
                                {
                                    _end = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 23, 59, 59);
                                    eLimitType.dtEnd = _end;
                                    end[i] = _end;
                                }

                                ApplyRange(nextStart, nextEnd, eLimitType);
                                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                                chartControl.SaveToStream(memoryStream);
                                memoryStream.Seek(0, SeekOrigin.Begin);

                                charts[i].LoadFromStream(memoryStream);
                                charts[i].SizeF = new Size(chartwidth, chartheight);
                                charts[i].TopF = chartheight*i;
                                report.Bands[BandKind.Detail].Controls.Add(charts[i]);

                                // Both bounds move by one day, so consecutive slices meet at
                                // midnight.
                                nextStart = nextStart.AddDays(1);
                                nextEnd = nextEnd.AddDays(1);
                            }
                            report.StartTimeSpan = start;
                            report.EndTimeSpan = end;
                            report.ShowPreview();
                            var printTool = new ReportPrintTool(report);
                            printTool.PrintingSystem.ExecCommand(PrintingSystemCommand.ZoomToWholePage);

                            _start = selectedStart;
                            _end = selectedEnd;
                            dateTimePickerFrom.DateTime = _start;
                            dateTimePickerTo.DateTime = _end;
                            SaveAxisYProperties();
                            eLimitType.eLimitType = E_TIMESPAN_LIMIT_TYPE.None;
                            RestoreAxisYProperties(false);
                            ApplyRange(_start, _end, eLimitType);
                            break;
                        }
                    #endregion
                    #region Week
                    case E_TIMESPAN_LIMIT_TYPE.Week:
                        {
                            DateTime selectedStart = _start;
                            DateTime selectedEnd = _end;

                            var timeUnits =
                                DateTimeUtil.GetDiffWeek(selectedStart, selectedEnd);
                            // No page is added only when the end falls at exactly midnight on the
                            // culture's first day of the week, where the next week begins.
                            if ((_end.Second > 0) || (_end.Minute > 0) || (_end.Hour > 0) || (_end.DayOfWeek != System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.FirstDayOfWeek))
                            {
                                timeUnits++;
                            }
                            if (timeUnits > _i32MaxPages)
                            {
                                MessageBox.Show(string.Format(Resources.MaxPagesReached, _i32MaxPages.ToString()),
                                    Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                            XRChart[] charts = new XRChart[timeUnits];
                            for (int i = 0; i < timeUnits; i++)
                            {
                                charts[i] = new XRChart();
                            }
                            DateTime[] start = new DateTime[timeUnits];
                            DateTime[] end = new DateTime[timeUnits];
                            // The first slice begins on the first date of the week that holds the
                            // selected start, also in the year before, and nextEnd falls seven days
                            // later, so that the rows of its seven whole days are read.
                            DateTime nextStart = DateTimeUtil.GetFirstDateOfWeek(_start);
                            DateTime nextEnd = nextStart.AddDays(7);
                            XtraReportData report = new XtraReportData();
                            report.Title = Resources.Chart;
                            report.TimeOfRunningReport = DateTime.Now;
                            report.FileName = strFileName;

                            int chartwidth = 0;
                            int chartheight = 0;

                            chartwidth = report.PageWidth - report.Margins.Left - report.Margins.Right;
                            chartheight = report.PageHeight - report.Margins.Bottom - report.Margins.Top - Convert.ToInt32(report.Bands[BandKind.ReportHeader].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.PageFooter].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.BottomMargin].HeightF);
                            // As in the hour case, the first slice is labelled with the selected
                            // start and later slices with the midnight of their first day. In
                            // every branch _start is that midnight.
                            for (int i = 0; i < timeUnits; i++)
                            {
                                if (selectedStart.Year < nextStart.Year)
                                {
                                    _start = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 0, 0, 0);
                                    eLimitType.dtStart = _start;
                                    start[i] = _start;
                                }
                                else if (i == 0)
                                {
                                    _start = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 0, 0, 0);
                                    eLimitType.dtStart = selectedStart;
                                    start[i] = selectedStart;
                                }
                                else
                                {
                                    _start = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 0, 0, 0);
                                    eLimitType.dtStart = _start;
                                    start[i] = _start;
                                }

                                // Week ends are printed as 23:59:59 of the seventh day, except on the
                                // last slice, which prints the selected end.
                                if (nextEnd.Year < selectedEnd.Year)
                                {
                                    // The label end is 23:59:59 on the sixth day after the slice's
                                    // first day, so a week starting on Monday is labelled through
                                    // Sunday 23:59:59.
                                    _end = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 23, 59, 59).AddDays(6);
                                    eLimitType.dtEnd = _end;
                                    end[i] = _end;
                                }
                                else if (i == timeUnits - 1)
                                {
                                    _end = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 23, 59, 59).AddDays(6);
                                    eLimitType.dtEnd = selectedEnd;
                                    end[i] = selectedEnd;
                                }
                                else
                                {
                                    _end = new DateTime(nextStart.Year, nextStart.Month, nextStart.Day, 23, 59, 59).AddDays(6);
                                    eLimitType.dtEnd = _end;
                                    end[i] = _end;
                                }

                                // ApplyRange gets the full seven days from nextStart to nextEnd,
                                // even when the label shows the selected start or end.
                                ApplyRange(nextStart, nextEnd, eLimitType);
                                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                                chartControl.SaveToStream(memoryStream);
                                memoryStream.Seek(0, SeekOrigin.Begin);

                                charts[i].LoadFromStream(memoryStream);
                                charts[i].SizeF = new Size(chartwidth, chartheight);
                                charts[i].TopF = chartheight*i;
                                report.Bands[BandKind.Detail].Controls.Add(charts[i]);

                                nextStart = nextStart.AddDays(7);
                                // The end is recomputed from the new start rather than advanced,
                                // so it stays seven days after it.
                                nextEnd = nextStart.AddDays(7);
                            }
                            report.StartTimeSpan = start;
                            report.EndTimeSpan = end;
                            report.ShowPreview();
                            var printTool = new ReportPrintTool(report);
                            printTool.PrintingSystem.ExecCommand(PrintingSystemCommand.ZoomToWholePage);

                            _start = selectedStart;
                            _end = selectedEnd;
                            dateTimePickerFrom.DateTime = _start;
                            dateTimePickerTo.DateTime = _end;
                            SaveAxisYProperties();
                            eLimitType.eLimitType = E_TIMESPAN_LIMIT_TYPE.None;
                            RestoreAxisYProperties(false);
                            ApplyRange(_start, _end, eLimitType);
                            break;
                        }
                    #endregion
                    #region None
                    // Exports the chart as it stands on one page, with no ApplyRange call, so the
                    // chart's range never changes. The page is labelled with the whole selection.
                    case E_TIMESPAN_LIMIT_TYPE.None:
                        {
                            DateTime selectedStart = _start;
                            DateTime selectedEnd = _end;

                            int timeUnits = 1;
                            XRChart[] charts = new XRChart[timeUnits];
                            for (int i = 0; i < timeUnits; i++)
                            {
                                charts[i] = new XRChart();
                            }
                            DateTime[] start = new DateTime[timeUnits];
                            DateTime[] end = new DateTime[timeUnits];

                            XtraReportData report = new XtraReportData();
                            report.Title = Resources.Chart;
                            report.TimeOfRunningReport = DateTime.Now;
                            report.FileName = strFileName;

                            int chartwidth = 0;
                            int chartheight = 0;

                            chartwidth = report.PageWidth - report.Margins.Left - report.Margins.Right;
                            chartheight = report.PageHeight - report.Margins.Bottom - report.Margins.Top - Convert.ToInt32(report.Bands[BandKind.ReportHeader].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.PageFooter].HeightF)
                                                                               - Convert.ToInt32(report.Bands[BandKind.BottomMargin].HeightF);
                            for (int i = 0; i < timeUnits; i++)
                            {
                                start[i] = selectedStart;
                                end[i] = selectedEnd;

                                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                                chartControl.SaveToStream(memoryStream);
                                memoryStream.Seek(0, SeekOrigin.Begin);

                                charts[i].LoadFromStream(memoryStream);
                                charts[i].SizeF = new Size(chartwidth, chartheight);
                                charts[i].TopF = chartheight * i;
                                report.Bands[BandKind.Detail].Controls.Add(charts[i]);
                            }
                            report.StartTimeSpan = start;
                            report.EndTimeSpan = end;
                            report.ShowPreview();
                            var printTool = new ReportPrintTool(report);
                            printTool.PrintingSystem.ExecCommand(PrintingSystemCommand.ZoomToWholePage);

                            // _start and _end were not changed here, so they get their own values
                            // back. The pickers are still set and the axis Y properties saved, but
                            // the limit type and the chart range are not reset as in the sliced
                            // cases.
                            _start = selectedStart;
                            _end = selectedEnd;
                            dateTimePickerFrom.DateTime = _start;
                            dateTimePickerTo.DateTime = _end;
                            SaveAxisYProperties();
                            break;
                        }
                    #endregion
                    #region None of it
                    // Any other limit type exports nothing and shows no message.
                    default:
                        break;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // An error in the middle of a sliced case skips that case's restoring steps, so
                // _start and _end keep the last slice's bounds. The error is shown and not
                // rethrown.
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// Opens an A4 print preview of gridControlTabular through a component link that has its
        /// own new printing system.
        /// </summary>
        private void ExportData()
        {
            var link = new PrintableComponentLink(new PrintingSystem());
            link.Component = this.gridControlTabular;
            link.PaperKind = PaperKind.A4;
            link.ShowPreviewDialog();
        }

        /// <summary>
        /// Works like ExportData, but previews gridControlTabularRaw.
        /// </summary>
        private void ExportRawData()
        {
            var link = new PrintableComponentLink(new PrintingSystem());
            link.Component = this.gridControlTabularRaw;
            link.PaperKind = PaperKind.A4;
            link.ShowPreviewDialog();
        }
        #endregion

        #endregion
        #endregion
    }
}
