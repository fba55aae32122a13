/*
 * Drives the client's chart view inside a plain window, calling its private handlers and reading
 * its private fields by reflection. It checks series, time spans, realtime points, alarm bands,
 * statistics, export pages, the tabular view, chart files and the moving average. The constructor
 * stores a device with a bar and a °C value for 5 March 2024, loads the device configuration into
 * ModbusData and builds the control. A 50 ms timer records and closes message boxes and gives each
 * other modal dialog once to _dialogHandler, which a test sets before the click that opens it.
 */
extern alias OMClientExe;

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using Xunit;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using Client = OMClientExe::OMClient;

namespace OMTests
{
    /// <summary>
    /// The chart view of the client (FrmDataControl) on values stored through DbHandler: a timer answers
    /// message boxes and dialogs (with OK, or as the test says), the control's own handlers do the jobs.
    /// </summary>
    public class ChartViewTests : IDisposable
    {
        /// <summary>
        /// Tuesday 5 March 2024: the day the constructor fills with data and NewControl puts into
        /// the day picker.
        /// </summary>
        private static readonly DateTime _day = new DateTime(2024, 3, 5);
        private readonly List<string> _asMessages = new List<string>();
        /// <summary>
        /// Together with _handled, lets the timer give each dialog to the handler only once. The
        /// first tick only adds the dialog to _seen; the next tick finds it there and adds it to
        /// _handled, and later ticks skip it, so a dialog is answered one tick after it is first
        /// seen.
        /// </summary>
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        private readonly HashSet<Form> _handled = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// The window that hosts the control; the constructor shows it before the tests run.
        /// </summary>
        private readonly Form _form = new Form { Width = 1200, Height = 800 };
        private Client.FrmDataControl _control;
        private readonly OMDevice _device;
        /// <summary>
        /// Default answer: DialogResult OK, which closes a modal dialog as accepted.
        /// </summary>
        private Action<Form> _dialogHandler = form => form.DialogResult = DialogResult.OK;

        /// <summary>
        /// A device with a value in bar (24 hourly points on _day, 20 .. 43, and one on each side of the day)
        /// and one in °C (half past each hour, 3.0 .. 5.3), shown in the chart view of the user admin.
        /// </summary>
        public ChartViewTests()
        {
            // Has to come before everything that writes through DbHandler.
            TestDatabase.Use();
            _timer.Tick += OnTimer;
            _timer.Start();
            // Exceptions that escape a UI event handler reach OnThreadException and are recorded
            // among the message texts.
            Application.ThreadException += OnThreadException;
            _device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0),
                Tuple.Create((byte)2, E_UNIT_IDX.UNIT_IDX_CENTIGRADE, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            // Links the admin user, whose access data NewControl uses, to the device's area.
            DbHandler.Instance.InsertAreaUser(_device.i32AreaID, "admin");
            for (int i = 0; i < 24; i++)
            {
                // Hour i stores 20 + i with minimum 19 + i and maximum 21 + i, so the day runs 20
                // .. 43, and the flag is set only at hour 5, the point later drawn red. The °C
                // value is stored at half past, from 3.0 at 00:30 to 5.3 at 23:30; i / 10f keeps
                // the tenths.
                DbHandler.Instance.InsertData(_device.aOMValue[0].i32ValueID, _day.AddHours(i), 20f + i, 19f + i, 21f + i, i == 5, false);
                DbHandler.Instance.InsertData(_device.aOMValue[1].i32ValueID, _day.AddHours(i).AddMinutes(30), 3f + i / 10f, 2f, 6f, false, false);
            }
            // Two values just outside the day, at 23:59 on 4 March and 00:00 on 6 March: a day
            // range ending at 23:59:59.999 leaves them out, while the next day or the week picks
            // them up.
            DbHandler.Instance.InsertData(_device.aOMValue[0].i32ValueID, _day.AddMinutes(-1), 99f, 99f, 99f, false, false);
            DbHandler.Instance.InsertData(_device.aOMValue[0].i32ValueID, _day.AddDays(1), 99f, 99f, 99f, false, false);
            // The device configuration goes into ModbusData, which Push and the alarm test change
            // in place.
            DbHandler.Instance.GetDeviceConfig(out ModbusData.Instance.aDevice);

            NewControl();
            _form.Show();
        }

        /// <summary>
        /// Puts a new chart view into the window, as Main does.
        /// </summary>
        private void NewControl()
        {
            var access = new AccessData();
            DbHandler.Instance.GetAccessData("admin", ref access);
            // The old control is disposed before a new one takes its place, so only one chart view
            // stays in the window.
            _control?.Dispose();
            _control = new Client.FrmDataControl(ref access) { Dock = DockStyle.Fill };
            _form.Controls.Add(_control);
            // Sets the day picker to _day, so day ranges start there.
            Get<DateEdit>("dateTimePickerDay").DateTime = _day;
        }

        public void Dispose()
        {
            _form.Dispose();
            _timer.Dispose();
            Application.ThreadException -= OnThreadException;
        }

        /// <summary>
        /// Closes message boxes, keeping their texts, and gives each dialog to the dialog handler.
        /// </summary>
        private void OnTimer(object sender, EventArgs e)
        {
            // ToList copies the open forms, because answering a form can close it while the loop
            // runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    _asMessages.Add(Get<string>("msgbox_text", form));
                    // MessageBoxDefaultButton is 0, 256 or 512 for the first, second or third
                    // button, so dividing by 256 gives the index of the default button, which is
                    // then pressed.
                    Get<Button[]>("buttons", form)[(int)Get<MessageBoxDefaultButton>("msgbox_default", form) / 256].PerformClick();
                }
                else if (form.Modal && form.Visible && !_seen.Add(form) && _handled.Add(form))
                {
                    _dialogHandler(form);
                }
            }
        }

        /// <summary>
        /// An exception a handler lets out is shown like the ones the handlers show themselves.
        /// </summary>
        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // ToString includes the exception's type name, which AssertNoErrorShown looks for.
            _asMessages.Add(e.Exception.ToString());
        }

        /// <summary>
        /// The handlers show an exception's text in a message box; questions of the dialogs may be asked.
        /// </summary>
        private void AssertNoErrorShown()
        {
            // Questions such as "Mit Grafik?" are allowed; any text containing "Exception" fails
            // the test, with all texts as the failure message.
            Assert.False(_asMessages.Any(s => s.Contains("Exception")), string.Join("\n", _asMessages));
        }

        private T Get<T>(string sField, object o = null, Type type = null)
        {
            // Reads a field of o, or of the control when o is null. type names the declaring class
            // when the field belongs to a base class, as FileDialog's fields do.
            return FormDriver.Get<T>(o ?? _control, sField, type);
        }

        /// <summary>
        /// Answers Mono's file dialog with a file name, as a user types it and presses Open or Save.
        /// </summary>
        private void ChooseFile(Form form, string sFile)
        {
            // The dialog form's owner field is the FileDialog. The folder and file name it offers
            // are recorded as an "offered" text.
            var dialog = Get<FileDialog>("owner", form);
            _asMessages.Add("offered " + Path.Combine(dialog.InitialDirectory, Get<ComboBox>("fileNameComboBox", dialog, typeof(FileDialog)).Text));
            // A null file cancels: the dialog closes without a choice.
            if (sFile == null)
            {
                form.Close();
                return;
            }
            Get<ComboBox>("fileNameComboBox", dialog, typeof(FileDialog)).Text = sFile;
            // Outside the timer's tick, so that the timer answers the dialog's questions.
            form.BeginInvoke((MethodInvoker)(() => typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { null, EventArgs.Empty })));
        }

        private object Call(string sMethod, params object[] aArgs)
        {
            // The method is chosen by name and argument count; Single throws when none or more
            // than one match.
            return _control.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Single(m => m.Name == sMethod && m.GetParameters().Length == aArgs.Length).Invoke(_control, aArgs);
        }

        private void Click(string sHandler)
        {
            // Runs an event handler with a null sender and EventArgs.Empty.
            Call(sHandler, null, EventArgs.Empty);
        }

        private ChartControl Chart
        {
            get { return Get<ChartControl>("chartControl"); }
        }

        private void Select(string sTab)
        {
            // Going through the page's parent lets this helper switch a tab in any of the view's
            // tab controls.
            TabPage page = Get<TabPage>(sTab);
            ((TabControl)page.Parent).SelectedTab = page;
        }

        /// <summary>
        /// Selects the tree node of the device (i32Value &lt; 0) or of one of its values.
        /// </summary>
        private TreeNode Node(int i32Value = -1)
        {
            TreeView treeView = Get<TreeView>("treeView");
            // The area node is found by its Tag, the area ID. The device is its first child, and
            // its value nodes follow in order, so 0 is the bar value and 1 the °C value.
            TreeNode device = treeView.Nodes.Cast<TreeNode>().Single(area => (int)area.Tag == _device.i32AreaID).Nodes[0];
            // The menu handlers act on the selected node.
            treeView.SelectedNode = i32Value < 0 ? device : device.Nodes[i32Value];
            return treeView.SelectedNode;
        }

        private static string Points(Series series)
        {
            // Example: the first bar point of the day reads 00:00=20.
            return string.Join(" ", series.Points.Select(p => p.DateTimeArgument.ToString("HH:mm") + "=" + p.Values[0]));
        }

        [Fact]
        public void SeriesHoldTheStoredPointsOfTheirRangeAndGoWithTheirValues()
        {
            Node(0);
            Click("toolStripMenuItemAddSeries_Click");
            Series series = Chart.Series.Single();
            Assert.Equal("Value 1", series.Name);
            // Only the points of 5 March, 00:00=20 to 23:00=43; the two 99 values lie outside the
            // day.
            Assert.Equal(string.Join(" ", Enumerable.Range(0, 24).Select(i => i.ToString("00") + ":00=" + (20 + i))), Points(series));

            Click("toolStripMenuItemRemoveSeries_Click");
            Assert.Empty(Chart.Series);
            Assert.Equal(3, Node(0).ImageIndex);
            // _xUpdating of the series collection has to be false again after removal.
            Assert.False(Get<bool>("_xUpdating", Chart.Series), "the series stay in update mode");

            Node();
            Click("tsmiAddAll_Click");
            Assert.Equal(new[] { "Value 1", "Value 2" }, Chart.Series.Select(s => s.Name));
            // Each series gets a Y axis named after its unit, so bar and °C are scaled separately.
            Assert.Equal(new[] { "UNIT_IDX_BAR", "UNIT_IDX_CENTIGRADE" }, Chart.Series.Select(s => ((XYDiagram2DSeriesViewBase)s.View).AxisY.Name));
            Node();
            Click("tsmiRemoveAll_Click");
            Assert.Empty(Chart.Series);
            AssertNoErrorShown();
        }

        [Fact]
        public void TimeSpansPickTheirStartAndEnd()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture, cultureFormat = Thread.CurrentThread.CurrentCulture;
            // de-DE for the whole test, restored in finally even when an assertion fails.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Node(0);
                Click("toolStripMenuItemAddSeries_Click");
                // span reports the start, the end to the millisecond and the number of points in
                // the first series.
                Func<string> span = () => Get<DateTime>("_start").ToString("s") + " " + Get<DateTime>("_end").ToString("yyyy-MM-ddTHH:mm:ss.fff") + " " + Chart.Series[0].Points.Count;

                Select("tabPageDay");
                Click("btnNextDay_Click");
                // 6 March holds only the 00:00 value, 1 point; 5 March has its 24.
                Assert.Equal("2024-03-06T00:00:00 2024-03-06T23:59:59.999 1", span());
                Click("btnPreviousDay_Click");
                Assert.Equal("2024-03-05T00:00:00 2024-03-05T23:59:59.999 24", span());

                Select("tabPageCalendarWeek");
                Get<NumericUpDown>("numericUpDownCalendarWeekYear").Value = 2024;
                Get<NumericUpDown>("numericUpDownCalendarWeek").Value = 11;
                Click("btnPreviousCalendarWeek_Click");
                // Week 10 of 2024 is 4 to 10 March: the 24 points plus both outside values, 26.
                Assert.Equal("2024-03-04T00:00:00 2024-03-10T23:59:59.999 26", span());
                // back from week 1 of 2023 is week 52 of 2022, whose 1 January lies in the week 52 of 2021
                Get<NumericUpDown>("numericUpDownCalendarWeekYear").Value = 2023;
                Get<NumericUpDown>("numericUpDownCalendarWeek").Value = 1;
                Click("btnPreviousCalendarWeek_Click");
                Assert.Equal(new DateTime(2022, 12, 26), Get<DateTime>("_start"));

                Select("tabPageMonth");
                Get<NumericUpDown>("numericUpDownMonthYear").Value = 2024;
                // Index 3 is April, so stepping back gives March, again 26 points.
                Get<ComboBox>("cbMonth").SelectedIndex = 3;
                Click("btnPreviousMonth_Click");
                Assert.Equal("2024-03-01T00:00:00 2024-03-31T23:59:59.999 26", span());

                Select("tabPageCustom");
                Get<DateEdit>("dateTimePickerFrom").DateTime = _day.AddHours(6);
                Get<DateEdit>("dateTimePickerTo").DateTime = _day.AddHours(9);
                Click("btnApplyRange_Click");
                // The custom range includes both ends: 06:00, 07:00, 08:00 and 09:00 give 4
                // points. Next moves both ends by the same 3 hours, to 09:00-12:00, again 4
                // points.
                Assert.Equal("2024-03-05T06:00:00 2024-03-05T09:00:00.000 4", span());
                Click("btnNextCustomTimespan_Click");
                Assert.Equal("2024-03-05T09:00:00 2024-03-05T12:00:00.000 4", span());

                Click("btnDefault_Click");
                // The data table keeps timestamps as ticks. The query covers every stored row, of
                // all devices, and the default span is expected to equal its first and last
                // timestamp.
                var dbStart = new DateTime(Convert.ToInt64(TestDatabase.Scalar("SELECT MIN(timestamp) FROM data")));
                var dbEnd = new DateTime(Convert.ToInt64(TestDatabase.Scalar("SELECT MAX(timestamp) FROM data")));
                Assert.Equal(new[] { dbStart, dbEnd }, new[] { Get<DateTime>("_start"), Get<DateTime>("_end") });
                // The To picker shows the end of the default span.
                Assert.Equal(Get<DateEdit>("dateTimePickerTo").DateTime, dbEnd);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = cultureFormat;
            }
            AssertNoErrorShown();
        }

        /// <summary>
        /// The server pushes its ModbusData on a WCF thread; the client's callback raises ModbusValueChangedEvent.
        /// </summary>
        private void Push(float fValue)
        {
            // The °C value, index 1, of the shared ModbusData gets the new value before the
            // callback reports it.
            ModbusData.Instance.aDevice.Single(x => x.i32DeviceID == _device.i32DeviceID).aOMValue[1].Value = fValue;
            // The callback class is created through its nonpublic constructor, found by name in
            // the client assembly.
            var callback = (ZallaLin.WCF.ICommunicationCallback)Activator.CreateInstance(
                typeof(Client.Main).Assembly.GetType("OMClient.WcfCommunicationCallback"), true);
            // The callback runs on a thread of its own. The UI thread keeps pumping messages with
            // DoEvents until that thread ends, so work the callback passes to the UI thread can
            // run, and the chart holds the point when Push returns.
            var thread = new Thread(() => callback.ValueChanged(ModbusData.Instance));
            thread.Start();
            while (thread.IsAlive)
            {
                Application.DoEvents();
            }
        }

        [Fact]
        public void RealtimeCallbackAddsThePushedValue()
        {
            Select("tabPageRealTimeData");
            Node(1);
            Click("toolStripMenuItemAddSeries_Click");
            // Realtime data uses a SwiftPlotDiagram and starts with no points.
            Assert.IsType<SwiftPlotDiagram>(Chart.Diagram);
            Series series = Chart.Series.Single();
            Assert.Empty(series.Points);

            DateTime before = DateTime.Now;
            Push(4.25f);
            Assert.Equal(4.25, series.Points.Single().Values[0]);
            // The point carries its time of arrival, between before and the end of Push.
            Assert.InRange(series.Points.Single().DateTimeArgument, before, DateTime.Now);

            // Back to stored data: the chart stops listening.
            Select("tabPageDay");
            Click("btnApplyRange_Click");
            // Applying a stored range brings back the XY diagram with the 24 points of the day.
            Assert.IsType<XYDiagram>(Chart.Diagram);
            Assert.Equal(24, Chart.Series.Single().Points.Count);
            AssertNoErrorShown();
        }

        [Fact]
        public void RealtimeStartedWithNothingChartedGivesTheValueAddedThenItsPoints()
        {
            Select("tabPageRealTimeData");
            // Realtime is applied while no series exists; the series added afterwards still has to
            // receive the pushed value.
            Click("btnApplyRange_Click");
            Node(1);
            Click("toolStripMenuItemAddSeries_Click");

            Push(4.25f);
            Assert.Equal(4.25, Chart.Series.Single().Points.Single().Values[0]);
            // Back to stored data: the chart stops listening.
            Select("tabPageDay");
            Click("btnApplyRange_Click");
            AssertNoErrorShown();
        }

        [Fact]
        public void TwoLowerLimitAlarmsGiveThePreAlarmBandBetweenThemAndTheAlarmBandBelow()
        {
            // as the server's push sets them in the client
            OMValue value = ModbusData.Instance.aDevice.Single(x => x.i32DeviceID == _device.i32DeviceID).aOMValue[0];
            // Both alarms fire below a limit: kind 1 under 10 and kind 2 under 20.
            value.alarm1 = new Alarm(true, 10f, E_ALARM_TYPE.ALARM_TYPE_IS_LESS, 1, 0, 0, E_ALARM_KIND.ALARM_KIND_1);
            value.alarm2 = new Alarm(true, 20f, E_ALARM_TYPE.ALARM_TYPE_IS_LESS, 1, 0, 0, E_ALARM_KIND.ALARM_KIND_2);
            // "Alarmgrenzen hervorheben" ticked before: the line settings open with it
            TreeNode node = Node(0);
            // The series settings live in the node's Tag and are written back after the change.
            var properties = (Client.Charting.DS300SeriesProperties)node.Tag;
            properties.xHighlightAlarms = true;
            node.Tag = properties;
            Click("toolStripMenuItemAddSeries_Click");

            // lower limit .. upper limit, named after the alarm's threshold
            Func<string, string> band = sStrip =>
            {
                // A disabled limit prints as empty, and the last word of the strip's name is the
                // alarm threshold.
                var strip = Get<Strip>(sStrip);
                return (strip.MinLimit.Enabled ? strip.MinLimit.AxisValue : "") + ".." + (strip.MaxLimit.Enabled ? strip.MaxLimit.AxisValue : "") +
                    " " + strip.Name.Split(' ').Last();
            };
            // Below 20 but not below 10 is the pre-alarm band 10..20, named 20; below 10 is the
            // alarm band ..10, with no lower limit, named 10.
            Assert.Equal(new[] { "10..20 20", "..10 10" }, new[] { band("_topStrip"), band("_bottomStrip") });

            // with neither alarm active, no band is drawn
            value.alarm1 = new Alarm(false, 10f, E_ALARM_TYPE.ALARM_TYPE_IS_LESS, 1, 0, 0, E_ALARM_KIND.ALARM_KIND_1);
            value.alarm2 = new Alarm(false, 20f, E_ALARM_TYPE.ALARM_TYPE_IS_LESS, 1, 0, 0, E_ALARM_KIND.ALARM_KIND_2);
            // Removed and added again, so the strips are rebuilt from the inactive alarms.
            Click("toolStripMenuItemRemoveSeries_Click");
            Node(0);
            Click("toolStripMenuItemAddSeries_Click");
            Assert.False(Get<Strip>("_topStrip").Visible || Get<Strip>("_bottomStrip").Visible);
            AssertNoErrorShown();
        }

        [Fact]
        public void StatisticTabShowsAverageMinimumMaximumAndAlarmCountsOfTheStoredData()
        {
            int i32ValueID = _device.aOMValue[0].i32ValueID;
            // Three alarms fall inside 5 March, two of kind 1 and one of kind 2; the fourth lies
            // two days later, outside the day, and is not counted.
            DbHandler.Instance.InsertAlarmAct(i32ValueID, E_ALARM_KIND.ALARM_KIND_1, _day.AddHours(5));
            DbHandler.Instance.InsertAlarmAct(i32ValueID, E_ALARM_KIND.ALARM_KIND_1, _day.AddHours(7));
            DbHandler.Instance.InsertAlarmAct(i32ValueID, E_ALARM_KIND.ALARM_KIND_2, _day.AddHours(8));
            DbHandler.Instance.InsertAlarmAct(i32ValueID, E_ALARM_KIND.ALARM_KIND_2, _day.AddDays(2));
            Select("tabPageStatistic");
            Node(0);
            Click("toolStripMenuItemAddSeries_Click");

            DataRow row = Get<DataTable>("_tableStatistic").Rows.Cast<DataRow>().Single();
            // The average of 20 .. 43 is 31.5. The minimum 19 is hour 0's minimum at 00:00, and
            // the maximum 44 is hour 23's 21 + 23, at 23:00. Columns holding ulong are read as
            // long for the comparison.
            Assert.Equal(new object[] { i32ValueID, 31.5, 19f, _day.Ticks, 44f, _day.AddHours(23).Ticks, 2, 1 },
                new[] { "Value ID", "Avg_Value", "Min Value", "ts_min", "Max Value", "ts_max", "alarm1_cnt", "alarm2_cnt" }
                    .Select(sColumn => row[sColumn] is ulong ? (long)(ulong)row[sColumn] : row[sColumn]));

            // Exported with the chart (the question's default answer): the report opens in a preview.
            int i32Forms = Application.OpenForms.Count;
            // The export asks "Mit Grafik?". The timer presses the box's default button, and the
            // report opens in one new preview form, which is closed again.
            Click("toolStripMenuExport_Click");
            Assert.Contains("Mit Grafik?", _asMessages);
            Assert.Equal(i32Forms + 1, Application.OpenForms.Count);
            Application.OpenForms[i32Forms].Close();
            AssertNoErrorShown();
        }

        [Fact]
        public void ChartExportGivesOnePagePerHourDayOrWeekWithTheRowsOfItsSlice()
        {
            // Rows at half past each hour from Monday 21.12.2020 to Sunday 10.01.2021 (ISO weeks 52, 53 and 1).
            for (DateTime dt = new DateTime(2020, 12, 21, 0, 30, 0); dt.Year < 2021 || dt.Day < 11; dt = dt.AddHours(1))
            {
                // Only the °C value gets these rows, each of them 1.0.
                DbHandler.Instance.InsertData(_device.aOMValue[1].i32ValueID, dt, 1f, 1f, 1f, false, false);
            }
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // The pages are printed under de-DE, and the expected headers use its date format.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            try
            {
                Node(1);
                Click("toolStripMenuItemAddSeries_Click");
                // Each page: the span its header prints, then the first and last row its chart holds.
                Func<string, DateTime, DateTime, string[]> export = (sSplit, start, end) =>
                {
                    Select("tabPageCustom");
                    Get<DateEdit>("dateTimePickerFrom").DateTime = start;
                    Get<DateEdit>("dateTimePickerTo").DateTime = end;
                    Click("btnApplyRange_Click");
                    Select("tabPageChartView");
                    _dialogHandler = form =>
                    {
                        // Picks the radio button for the page split and confirms the export
                        // dialog.
                        Get<RadioButton>(sSplit, form).Checked = true;
                        Get<Button>("btnOk", form).PerformClick();
                    };
                    var ltCharts = new List<string>();
                    // Each drawing of the series records its first and last point.
                    CustomDrawSeriesEventHandler drawn = (sender, e) => ltCharts.Add(string.Join(" - ", new[] { e.Series.Points.First(), e.Series.Points.Last() }
                        .Select(p => p.DateTimeArgument.ToString("dd.MM. HH:mm"))));
                    int i32Forms = Application.OpenForms.Count;
                    Chart.CustomDrawSeries += drawn;
                    Click("toolStripMenuExport_Click");
                    Chart.CustomDrawSeries -= drawn;
                    AssertNoErrorShown();
                    // The preview is the form at the index the count had before the export.
                    Form preview = Application.OpenForms[i32Forms];
                    var document = (List<object>)typeof(PrintingSystem).GetProperty("Document", BindingFlags.NonPublic | BindingFlags.Instance)
                        .GetValue(((PrintControl)preview.Controls[0]).PrintingSystem);
                    preview.Close();
                    // The chart is drawn on the screen too, before the export; its last drawings are the pages.
                    int i32Pages = document.OfType<System.Drawing.Image>().Count();
                    return Regex.Matches(string.Join("\n", document.OfType<string>()), @"[\d.]+ [\d:]+ - [\d.]+ [\d:]+")
                        .Cast<Match>().Zip(ltCharts.Skip(ltCharts.Count - i32Pages), (span, sChart) => span.Value + ": " + sChart).ToArray();
                };

                // By day: the headers of the first and last pages are cut to 14:00 and 10:00,
                // while each chart shows its whole day, 00:30 to 23:30.
                Assert.Equal(new[] { "31.12.2020 14:00 - 31.12.2020 23:59: 31.12. 00:30 - 31.12. 23:30",
                                     "01.01.2021 00:00 - 01.01.2021 23:59: 01.01. 00:30 - 01.01. 23:30",
                                     "02.01.2021 00:00 - 02.01.2021 10:00: 02.01. 00:30 - 02.01. 23:30" },
                    export("rbDay", new DateTime(2020, 12, 31, 14, 0, 0), new DateTime(2021, 1, 2, 10, 0, 0)));
                // By hour, from 10:30 to 13:15: four pages whose headers follow the hour
                // boundaries, each chart holding a single row.
                Assert.Equal(new[] { "04.01.2021 10:30 - 04.01.2021 11:00: 04.01. 10:30 - 04.01. 10:30",
                                     "04.01.2021 11:00 - 04.01.2021 12:00: 04.01. 11:30 - 04.01. 11:30",
                                     "04.01.2021 12:00 - 04.01.2021 13:00: 04.01. 12:30 - 04.01. 12:30",
                                     "04.01.2021 13:00 - 04.01.2021 13:15: 04.01. 13:30 - 04.01. 13:30" },
                    export("rbHour", new DateTime(2021, 1, 4, 10, 30, 0), new DateTime(2021, 1, 4, 13, 15, 0)));
                // The week of 02.01.2021 began in 2020.
                Assert.Equal(new[] { "02.01.2021 12:00 - 03.01.2021 23:59: 28.12. 00:30 - 03.01. 23:30",
                                     "04.01.2021 00:00 - 06.01.2021 12:00: 04.01. 00:30 - 10.01. 23:30" },
                    export("rbWeek", new DateTime(2021, 1, 2, 12, 0, 0), new DateTime(2021, 1, 6, 12, 0, 0)));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void TabularViewInterpolatesTheSeries()
        {
            Node();
            // Both values are added, so the table has a time column and one column per series.
            Click("tsmiAddAll_Click");
            Select("tabPageTabularView");

            // A day in 720 rows of two minutes; the bar value is stored on the hour, the °C value at half past.
            var table = (DataTable)Get<DevExpress.XtraGrid.GridControl>("gridControlTabular").DataSource;
            // row(m) gives the rounded values of the row m minutes after midnight of _day, without
            // its time column.
            Func<int, string> row = i32Minutes => string.Join(" ", table.Rows.Cast<DataRow>()
                .Single(r => (DateTime)r["Time"] == _day.AddMinutes(i32Minutes)).ItemArray.Skip(1).Select(o => Math.Round((double)o, 3)));
            Assert.Equal(3, table.Columns.Count);
            // 00:30 lies halfway between bar 20 and 21, giving 20.5; the °C value of 3 is stored
            // at that time.
            Assert.Equal("20.5 3", row(30));
            // At 01:00 the bar value 21 is stored; °C lies halfway between 3.0 at 00:30 and 3.1 at
            // 01:30, giving 3.05.
            Assert.Equal("21 3.05", row(60));
            // At 22:12 the bar value is 42 + 12 / 60 = 42.2. °C lies 42 of 60 minutes past 5.1 at
            // 21:30, towards 5.2 at 22:30, giving 5.1 + 0.7 × 0.1 = 5.17.
            Assert.Equal("42.2 5.17", row(22 * 60 + 12));
            AssertNoErrorShown();
        }

        [Fact]
        public void ChartFileSavedAndOpenedRestoresSeriesAndSettings()
        {
            // The file name includes TestDatabase.i32PortBase, and any file left from before is
            // deleted, so the save has to write a new one.
            string sFile = Path.Combine(Path.GetTempPath(), "ChartViewTests" + TestDatabase.i32PortBase + ".csch");
            File.Delete(sFile);
            // Answers the line settings dialog that adding a series opens, with thickness 3 and an
            // extra maximum series.
            _dialogHandler = form =>
            {
                Get<NumericUpDown>("numericUpDownThickness", form).Value = 3;
                Get<CheckBox>("chkShowMax", form).Checked = true;
                form.DialogResult = DialogResult.OK;
            };
            Node(0);
            Click("toolStripMenuItemAddSeries_Click");
            Select("tabPageCalendarWeek");
            Get<NumericUpDown>("numericUpDownCalendarWeekYear").Value = 2024;
            Get<NumericUpDown>("numericUpDownCalendarWeek").Value = 10;
            // The Y zoom box is flipped from whatever it shows, so finding the same state after
            // opening shows that it came from the file.
            Get<CheckBox>("chkEnableAxisYZooming").Checked = !Get<CheckBox>("chkEnableAxisYZooming").Checked;
            bool xYZooming = Get<CheckBox>("chkEnableAxisYZooming").Checked;
            _dialogHandler = form => ChooseFile(form, sFile);
            Click("saveAsToolStripMenuItem_Click");
            Assert.True(File.Exists(sFile));

            // A new control without series; opening the file has to restore them, the week tab and
            // the zoom setting.
            NewControl();
            Assert.Empty(Chart.Series);
            // _dialogHandler still chooses sFile, so the open dialog reads the saved file.
            Click("openToolStripMenuItem_Click");
            Assert.Equal(new[] { "Value 1", "Value 1 (Max)" }, Chart.Series.Select(s => s.Name));
            Assert.Equal(new[] { 3, 3 }, Chart.Series.Select(s => ((XYDiagram2DSeriesViewBase)s.View).LineStyle.Thickness));
            // Point 1 is 5 March 00:00, after the value at 23:59 on 4 March: 20 in the value
            // series and 21 in its Max series.
            Assert.Equal(new[] { 20d, 21d }, Chart.Series.Select(s => s.Points[1].Values[0]));
            Assert.Equal(Get<TabPage>("tabPageCalendarWeek"), Get<TabControl>("tabControlTimeSpan").SelectedTab);
            Assert.Equal(10, Get<NumericUpDown>("numericUpDownCalendarWeek").Value);
            Assert.Equal(xYZooming, Get<CheckBox>("chkEnableAxisYZooming").Checked);
            // The opened file becomes the location that Save as offers next.
            Assert.Equal(sFile, Get<string>("_sLastFileSaveLocation"));

            // Save as offers the file opened last; before, the dialogs offered the default name in the user's folder.
            _dialogHandler = form => ChooseFile(form, null);
            Click("saveAsToolStripMenuItem_Click");
            string sDefault = "offered " + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Diagramm.csch");
            // Three offers, in order: the default name for the first Save as, again for Open on
            // the new control, then the opened file.
            Assert.Equal(new[] { sDefault, sDefault, "offered " + sFile }, _asMessages.Where(s => s.StartsWith("offered")));
            AssertNoErrorShown();

            // a file that holds another object is refused before that object is made
            ForeignObject.WriteFile(sFile);
            // The foreign file is chosen through the same open dialog.
            _dialogHandler = form => ChooseFile(form, sFile);
            Click("openToolStripMenuItem_Click");
            Assert.Equal(0, ForeignObject.i32Read);
            Assert.Contains(_asMessages, s => s.Contains("ForeignObject"));
            // The refused file leaves the series that were loaded before in place.
            Assert.Equal(new[] { "Value 1", "Value 1 (Max)" }, Chart.Series.Select(s => s.Name));
            File.Delete(sFile);
        }

        [Fact]
        public void MovingAverageFollowsItsSettings()
        {
            // ExtendedSettings.Settings holds the stored moving average; its value is saved,
            // nulled for the test and put back in finally.
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(Client.Main).Assembly
                .GetType("OMClient.Properties.ExtendedSettings").GetProperty("Settings").GetValue(null);
            object oSaved = settings["SerializableMovingAverage"];
            settings["SerializableMovingAverage"] = null;
            ToolStripMenuItem show = Get<ToolStripMenuItem>("mnuShowMovingAverage");
            // The average starts hidden.
            show.Checked = false;
            try
            {
                Node(0);
                Click("toolStripMenuItemAddSeries_Click");
                // configure(n) answers the configuration dialog with an exponential average of n
                // points, kind Both and an envelope of 20.
                Func<int, Action<Form>> configure = i32Points => form =>
                {
                    Get<ComboBox>("cbMovingAverageType", form).SelectedValue = typeof(ExponentialMovingAverage);
                    Get<ComboBox>("cbMovingAverageKind", form).SelectedValue = MovingAverageKind.Both;
                    Get<NumericUpDown>("numericUpDownPointsCount", form).Value = i32Points;
                    Get<NumericUpDown>("numericUpDownEnvelope", form).Value = 20;
                    form.DialogResult = DialogResult.OK;
                };
                Func<IList<Indicator>> indicators = () => ((XYDiagram2DSeriesViewBase)Chart.Series.Single().View).Indicators;

                // Configured while hidden: the first run has no stored settings.
                _dialogHandler = configure(5);
                Click("mnuMovingAverageConfiguration_Click");
                // Configured while hidden, no indicator appears; ticking Show then adds one with
                // the configured values.
                Assert.Empty(indicators());
                show.Checked = true;
                var average = (MovingAverage)indicators().Single();
                Assert.Equal("ExponentialMovingAverage Both 5 20", average.GetType().Name + " " + average.Kind + " " + average.PointsCount + " " + average.EnvelopePercent);

                // Configured while shown.
                _dialogHandler = configure(8);
                Click("mnuMovingAverageConfiguration_Click");
                // Configured while shown, the visible indicator has 8 points at once, and
                // unticking Show removes it.
                Assert.Equal(8, ((MovingAverage)indicators().Single()).PointsCount);
                show.Checked = false;
                Assert.Empty(indicators());
            }
            finally
            {
                settings["SerializableMovingAverage"] = oSaved;
            }
            AssertNoErrorShown();
        }

        [Fact]
        public void WheelNarrowsTheSpanThatIsThenAppliedAndAlarmPointsAreRed()
        {
            Node(0);
            Click("toolStripMenuItemAddSeries_Click");
            // X zooming is on from the start.
            Assert.True(Get<CheckBox>("chkEnableAxisXZooming").Checked);
            // Draws the chart before the wheel event arrives at its middle.
            Chart.Refresh();

            // The wheel forward over the middle of the chart; the client's Zoom handler adapts the axis.
            FormDriver.Call(Chart, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, Chart.Width / 2, Chart.Height / 2, 120));
            // A wheel delta of 120 is one notch forward, and the X axis is expected to narrow to
            // between 12 and 22 hours.
            AxisRange range = ((XYDiagram2D)Chart.Diagram).AxisX.Range;
            DateTime start = Convert.ToDateTime(range.MinValue);
            DateTime end = Convert.ToDateTime(range.MaxValue);
            Assert.InRange(end - start, TimeSpan.FromHours(12), TimeSpan.FromHours(22));

            // Applying the current span copies the axis range into _start and _end, and the series
            // then holds only points inside it.
            Click("applyCurrentTimespanToolStripMenuItemChart_Click");
            Assert.Equal(new[] { start, end }, new[] { Get<DateTime>("_start"), Get<DateTime>("_end") });
            Assert.True(Chart.Series.Single().Points.All(p => p.DateTimeArgument >= start && p.DateTimeArgument <= end));

            // The row at hour 5 has an alarm flag.
            var colors = new Dictionary<int, System.Drawing.Color>();
            // Records the colour each point is drawn in, by its hour.
            Chart.CustomDrawSeriesPoint += (sender, e) => colors[e.SeriesPoint.DateTimeArgument.Hour] = e.SeriesDrawOptions.Color;
            Chart.Refresh();
            // Hour 5 was stored with its flag set and is drawn red; hour 6, without the flag, is
            // green.
            Assert.Equal(new[] { System.Drawing.Color.Red, System.Drawing.Color.Green }, new[] { colors[5], colors[6] });
            AssertNoErrorShown();
        }
    }
}
