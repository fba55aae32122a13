/*
 * Drives the client's consumption analysis window by calling its private handlers through
 * FormDriver and checks the tables, report lines, dialogs and files it produces. The constructor
 * stores a new area with one device, a flow and a counter channel for 3 to 12 March, clears the
 * analysis settings and starts two timers. Each test builds a window with NewAnalysis and sets
 * _answerDialog before calling a menu handler whose dialog needs input. It then reads results
 * through Analyse and Day. Message box texts collect in _asMessages, which each test checks at the
 * end, and Dispose restores the culture and the settings and deletes the temp file.
 */
extern alias OMClientExe;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using Client = OMClientExe::OMClient;

using static OMTests.FormDriver;

namespace OMTests
{
    /// <summary>
    /// The client's consumption analysis (Analysis, ConfigPrice, ConfigShift, the analysis reports) over a VA5xx
    /// channel with a flow (m³/h) and a counter (m³) stored through DbHandler: from 3 to 12 March 2024 the counter
    /// rises by 10 m³ an hour from 06:00 to 20:00 and by 4 m³ an hour at night (180 m³ a day), the flow shows the
    /// rate. A timer closes message boxes, keeping their texts, and answers the client's dialogs.
    /// </summary>
    public class AnalysisTests : IDisposable
    {
        /// <summary>
        /// Texts of every message box the message timer closed, in the order they appeared; each
        /// test asserts them empty or checks the expected texts.
        /// </summary>
        private readonly List<string> _asMessages = new List<string>();
        /// <summary>
        /// Every 100 ms hands each open modal dialog that is not a message box to _answerDialog; a
        /// dialog that is still open after its answer is answered again on the next tick.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        // A timer of its own answers the message boxes, also those that a dialog answered in _timer's Tick shows
        // (Mono runs no Tick of a timer while its last one runs)
        private readonly System.Windows.Forms.Timer _timerMessages = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Captured when the field is initialised, before the constructor switches to de-DE, so
        /// Dispose can put the runner's culture back.
        /// </summary>
        private readonly CultureInfo _cultureSaved = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// The analysis settings these tests touch: their values are saved before each test and
        /// written back and saved in Dispose. Only the two serialized ones are nulled at the start;
        /// the last save location is just recorded and later checked.
        /// </summary>
        private readonly string[] _asSettings = { "SerializedAnalysis", "SerializedAnalysisTrees", "AnalysisLastFileSaveLocation" };
        private readonly object[] _aoSettingsSaved;
        /// <summary>
        /// A random suffix of eight hex digits makes the area name unique in the shared test
        /// database, so NewAnalysis can find its tree node by name.
        /// </summary>
        private readonly string _sAreaName = "Area " + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly int _i32CounterID;
        /// <summary>
        /// GetTempFileName creates the file; the save and open test writes over it, and Dispose
        /// deletes it.
        /// </summary>
        private readonly string _sFileName = Path.GetTempFileName();
        private AccessData _access = new AccessData();
        /// <summary>
        /// Default answer: press OK. Tests replace it before a handler whose dialog needs input,
        /// and the replacement holds for the rest of that test.
        /// </summary>
        private Action<Form> _answerDialog = form => Get<Button>(form, "btnOK").PerformClick();

        public AnalysisTests()
        {
            // Has to come first, because everything after it writes through DbHandler.
            TestDatabase.Use();
            // The tests type "0,2" as a price and compare report strings such as "1.180" and
            // "Zählerstand Anfang", which rely on this culture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            _timer.Tick += (sender, e) => ModalForms(false).ForEach(form => _answerDialog(form));
            // The box's text is taken before DialogResult is set, because setting it closes the
            // modal box and returns control to the code that showed it.
            _timerMessages.Tick += (sender, e) => ModalForms(true).ForEach(form =>
            {
                _asMessages.Add(Get<string>(form, "msgbox_text"));
                form.DialogResult = DialogResult.OK;
            });
            _timer.Start();
            _timerMessages.Start();
            // each analysis starts without the settings of earlier runs; Dispose puts them back
            _aoSettingsSaved = _asSettings.Select(sName => Settings(sName)[sName]).ToArray();
            // Both are nulled in memory only, so each analysis window starts without the selection
            // of earlier runs.
            Settings("SerializedAnalysis")["SerializedAnalysis"] = Settings("SerializedAnalysisTrees")["SerializedAnalysisTrees"] = null;

            // The area ID returned by InsertArea links the new device to the area that NewAnalysis
            // selects by name.
            int i32DeviceID = DbHandler.Instance.InsertDevice(0x7F000003, 2, "VA5xx", "", DbHandler.Instance.InsertArea(_sAreaName, ""), E_DEV_TYP.VA5xx);
            int i32FlowID = DbHandler.Instance.InsertValue("Flow", i32DeviceID, 1, (byte)E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, "m³/h",
                (byte)E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, 0, 0, 0, false, 0, 0, 1, 0, 0, false, 0, 0, 1, 0, 0, 0, "");
            // The counter's ID is kept because the price dialog test finds the counter's row by
            // valueID.
            _i32CounterID = DbHandler.Instance.InsertValue("Consumption", i32DeviceID, 2, (byte)E_UNIT_IDX.UNIT_IDX_QUBICMETRE, "m³",
                (byte)E_DISPL_VAL_DATA_TYPE.DISPL_VAL_MIXED, 0, 0, 0, false, 0, 0, 1, 0, 0, false, 0, 0, 1, 0, 0, 0, "");
            // Worked values: the counter is 1000 at 3 March 00:00 and gains 14 × 10 + 10 × 4 = 180
            // m³ a day. So it reads 1180 at Monday 4 March 00:00 and 1000 + 8 × 180 = 2440 at
            // Monday 11 March 00:00.
            float fCounter = 1000;
            for (DateTime dt = new DateTime(2024, 3, 3); dt <= new DateTime(2024, 3, 12); dt = dt.AddHours(1))
            {
                // Hours 6 to 19 get the day rate 10 and hours 0 to 5 and 20 to 23 the night rate
                // 4. The counter adds the rate after storing its point, so each point holds the
                // reading at the start of its hour.
                float fRate = dt.Hour >= 6 && dt.Hour < 20 ? 10 : 4;
                DbHandler.Instance.InsertData(i32FlowID, dt, fRate, fRate, fRate, false, false);
                DbHandler.Instance.InsertData(_i32CounterID, dt, fCounter, fCounter, fCounter, false, false);
                fCounter += fRate;
            }
            // The admin's access data, passed by ref to every Analysis window the tests open.
            DbHandler.Instance.GetAccessData("admin", ref _access);
        }

        public void Dispose()
        {
            // The timers are disposed first, so no further tick runs while the culture and the
            // settings are put back.
            _timer.Dispose();
            _timerMessages.Dispose();
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = _cultureSaved;
            for (int i = 0; i < _asSettings.Length; i++)
            {
                // Each saved value is written back and saved, nulls included, so later runs see
                // the settings as they were before this test.
                Settings(_asSettings[i])[_asSettings[i]] = _aoSettingsSaved[i];
                Settings(_asSettings[i]).Save();
            }
            File.Delete(_sFileName);
        }

        /// <summary>
        /// The open modal forms: the message boxes, or the other dialogs.
        /// </summary>
        private static List<Form> ModalForms(bool xMessageBoxes)
        {
            // A form counts only while it is modal and visible. The type name decides which timer
            // takes it, so the two timers never answer the same form.
            return Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && (form.GetType().Name == "MessageBoxForm") == xMessageBoxes).ToList();
        }

        /// <summary>
        /// The client's settings (ExtendedSettings or Settings) that hold the setting sName.
        /// </summary>
        private static ApplicationSettingsBase Settings(string sName)
        {
            Assembly client = typeof(Client.Analysis).Assembly;
            // Names beginning with Serialized are held by ExtendedSettings.Settings, the others by
            // Settings.Default; both are static properties read by reflection from the client
            // assembly.
            return (ApplicationSettingsBase)(sName.StartsWith("Serialized")
                ? client.GetType("OMClient.Properties.ExtendedSettings").GetProperty("Settings").GetValue(null)
                : client.GetType("OMClient.Properties.Settings").GetProperty("Default").GetValue(null));
        }

        /// <summary>
        /// Types a value into a cell of a dialog's grid, as the user does.
        /// </summary>
        private static void Edit(Form form, int i32Row, string sField, object oValue)
        {
            GridView view = Get<GridView>(form, "gridView");
            DataGridView grid = Get<GridControl>(form, "gridControl").Controls.OfType<DataGridView>().Single();
            // The column index comes from the GridView's column for the field, and the cell is
            // written through the DataGridView that the GridControl holds, so the value goes in as
            // if typed; i32Row counts from 0.
            grid[view.Columns.IndexOf(view.Columns[sField]), i32Row].Value = oValue;
        }

        /// <summary>
        /// A new analysis with the test's channel moved to the target tree and calendar week 10/2024 chosen.
        /// </summary>
        private Client.Analysis NewAnalysis()
        {
            var analysis = new Client.Analysis(ref _access);
            TreeView treeViewSrc = Get<TreeView>(analysis, "treeViewSrc");
            // Selecting the area node and pressing the right arrow moves the area with its
            // channels into the target tree.
            treeViewSrc.SelectedNode = treeViewSrc.Nodes[_sAreaName];
            Call(analysis, "btnRight_Click", null, EventArgs.Empty);
            // Calendar week 10 of 2024 runs from Monday 4 to Sunday 10 March, inside the stored
            // data.
            Get<TabControl>(analysis, "tabControlTimeSpan").SelectedTab = Get<TabPage>(analysis, "tabPageCalendarWeek");
            Get<NumericUpDown>(analysis, "numericUpDownCalendarWeekYear").Value = 2024;
            Get<NumericUpDown>(analysis, "numericUpDownCalendarWeek").Value = 10;
            return analysis;
        }

        /// <summary>
        /// Defines three shifts of eight hours from 06:00 in the shift dialog and chooses the shift report;
        /// with xRefusedFirst, OK is pressed first on the three new shifts of 00:00-00:00, which the dialog refuses.
        /// </summary>
        private void DefineShifts(Client.Analysis analysis, bool xRefusedFirst = false)
        {
            // This answer replaces the default for all later dialogs of the test; forms other than
            // the shift dialog still just get OK.
            _answerDialog = form =>
            {
                if (form is Client.ConfigShift)
                {
                    Get<NumericUpDown>(form, "numericUpDownShift").Value = 3;
                    string[] asTimes = { "06:00", "14:00", "14:00", "22:00", "22:00", "06:00" };
                    // With xRefusedFirst set, the first answer types no times, so OK is pressed on
                    // three shifts of 00:00-00:00. The flag is then cleared, and the next tick
                    // finds the dialog still open, types the times and presses OK again.
                    for (int i = 0; i < asTimes.Length && !xRefusedFirst; i++)
                    {
                        // The times come in pairs: i / 2 is the row and an even i the start. So
                        // row 2 gets 22:00-06:00, a shift that crosses midnight.
                        Edit(form, i / 2, i % 2 == 0 ? "SHIFT_START" : "SHIFT_END", asTimes[i]);
                    }
                    xRefusedFirst = false;
                }
                Get<Button>(form, "btnOK").PerformClick();
            };
            Call(analysis, "mnuExtrasConfigShift_Click", null, EventArgs.Empty);
            // With the shift report ticked, Analyse returns one row per shift, as the shift tests
            // assert.
            Get<CheckBox>(analysis, "cbShiftReport").Checked = true;
        }

        /// <summary>
        /// The rows of the analysis table that the Report button fills for the chosen week.
        /// </summary>
        private static List<DataRow> Analyse(Client.Analysis analysis)
        {
            // The nested enum is private, so its member with value 0 is built with Enum.ToObject.
            Type type = analysis.GetType().GetNestedType("E_ANALYSIS_TYPE", BindingFlags.NonPublic);
            // The span runs from 4 March 00:00 to 10 March 23:59:59.999, the week NewAnalysis
            // chose; the two trailing arguments stay null.
            object[] aoArguments = { Enum.ToObject(type, 0), new DateTime(2024, 3, 4), new DateTime(2024, 3, 11).AddMilliseconds(-1), null, null };
            return ((DataTable)Call(analysis, "FillCompleteTable", aoArguments)).Rows.Cast<DataRow>().ToList();
        }

        /// <summary>
        /// A field of day i (0 = Monday) of an analysis row.
        /// </summary>
        private static double Day(DataRow row, string sField, int i)
        {
            // Day columns are numbered from 1 with two digits: i = 0 reads for example ValMin_01,
            // and i = 6 reads ValMin_07.
            return Convert.ToDouble(row[String.Format("{0}_{1:00}", sField, i + 1)]);
        }

        [Fact]
        public void WeekAnalysisGivesCountsUsageMinMaxAvgAndTheReport()
        {
            using (Client.Analysis analysis = NewAnalysis())
            {
                // With one flow and one counter, the table has a single row; the flow's name lands
                // in ValueName_usage and the counter's in ValueName.
                DataRow row = Analyse(analysis).Single();
                Assert.Equal(new object[] { "Flow", "Consumption", "m³" }, new[] { row["ValueName_usage"], row["ValueName"], row["unit_usage"] });
                // Monday: the counter goes from 1180 to 1360, all 180 m³ in tariff 1 and none in
                // tariff 2. The flow has minimum 4, maximum 10 and average (14 × 10 + 10 × 4) / 24
                // = 7.5.
                Assert.Equal(new double[] { 1180, 1360, 180, 0, 4, 10, 7.5 },
                    new[] { "ValUsageStartCnt", "ValUsageEndCnt", "ValUsageTariff1", "ValUsageTariff2", "ValMin", "ValMax", "ValAvg" }.Select(sField => Day(row, sField, 0)));
                // Sunday ends at 2440, and no eighth day column is filled.
                Assert.Equal(2440, Day(row, "ValUsageEndCnt", 6));
                Assert.True(row.IsNull("ValUsageStartCnt_08"));

                Call(analysis, "btnReport_Click", null, EventArgs.Empty);
                // The report preview is the last form opened.
                Form preview = Application.OpenForms.Cast<Form>().Last();
                // The nonpublic Document of the preview's PrintingSystem holds the printed lines
                // as objects; its first entry is the heading.
                var document = (IEnumerable<object>)typeof(DevExpress.XtraPrinting.PrintingSystem).GetProperty("Document", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(preview.Controls.OfType<DevExpress.XtraPrinting.Control.PrintControl>().Single().PrintingSystem);
                preview.Close();
                Assert.StartsWith("Auswertung KW 10  04.03.2024 00:00 - 10.03.2024 23:59", (string)document.First());
                // Report lines are cells joined by " | " with German thousands separators. Start
                // readings rise by 180 a day from 1.180, and the tariff 1 line ends with the week
                // total 7 × 180 = 1.260.
                Assert.Contains(_sAreaName + " | VA5xx | Consumption | m³ |  | Zählerstand Anfang | 1.180 | 1.360 | 1.540 | 1.720 | 1.900 | 2.080 | 2.260 | ", document);
                Assert.Contains(" |  |  |  |  | Verbrauch Tarif 1 | 180 | 180 | 180 | 180 | 180 | 180 | 180 | 1.260", document);
                Assert.Contains(" |  | Flow |  |  | Minimum | 4 | 4 | 4 | 4 | 4 | 4 | 4 | ", document);
            }
            Assert.Empty(_asMessages);
        }

        [Fact]
        public void TwoTariffPriceSplitsTheUsageAtTheTariffTimes()
        {
            using (Client.Analysis analysis = NewAnalysis())
            {
                _answerDialog = form =>
                {
                    // The counter's row is found by valueID among the price dialog's rows and
                    // switched to two tariffs.
                    int i32Row = Enumerable.Range(0, Get<GridView>(form, "gridView").RowCount)
                        .Single(i => Convert.ToInt32(Get<GridView>(form, "gridView").GetDataRow(i)["valueID"]) == _i32CounterID);
                    Edit(form, i32Row, "DUAL_TARIFF", true);
                    // Typed with a decimal comma, as the de-DE culture reads it; the row later
                    // shows it as 0.2f.
                    Edit(form, i32Row, "TARIFF2_PRICE_PER_UNIT", "0,2");
                    Edit(form, i32Row, "TARIFF1_END", "18:00");
                    Get<Button>(form, "btnOK").PerformClick();
                };
                Call(analysis, "mnuExtrasConfigPrice_Click", null, EventArgs.Empty);

                DataRow row = Analyse(analysis).Single();
                // With tariff 1 ending at 18:00, tariff 2 starts one second later, at 18:00:01.
                Assert.Equal(new object[] { true, new TimeSpan(18, 0, 0), new TimeSpan(18, 0, 1), 0.2f },
                    new[] { Convert.ToBoolean(row["DUALTARIF"]), row["Tarif1_End"], row["Tarif2_Start"], row["Tarif2_PricePerUnit"] });
                // The day's 180 m³ splits into 120 in tariff 1 and 60 in tariff 2, compared to one
                // decimal place.
                Assert.Equal(120, Day(row, "ValUsageTariff1", 0), 1);
                Assert.Equal(60, Day(row, "ValUsageTariff2", 0), 1);

                // tariff 1 from midnight: tariff 2 ends at the last second of the day before
                object oTariff2End = null;
                _answerDialog = form =>
                {
                    GridView view = Get<GridView>(form, "gridView");
                    int i32Row = Enumerable.Range(0, view.RowCount).Single(i => Convert.ToInt32(view.GetDataRow(i)["valueID"]) == _i32CounterID);
                    Edit(form, i32Row, "TARIFF1_START", "00:00");
                    // TARIFF2_END is read from the row right after the edit and before OK; the
                    // assertion below expects the dialog to have set it from the new start.
                    oTariff2End = view.GetDataRow(i32Row)["TARIFF2_END"];
                    Get<Button>(form, "btnOK").PerformClick();
                };
                Call(analysis, "mnuExtrasConfigPrice_Click", null, EventArgs.Empty);
                Assert.Equal(new TimeSpan(23, 59, 59), oTariff2End);
            }
            Assert.Empty(_asMessages);
        }

        [Fact]
        public void ShiftDefinitionMapsTheUsageToShifts()
        {
            using (Client.Analysis analysis = NewAnalysis())
            {
                DefineShifts(analysis);

                List<DataRow> ltRows = Analyse(analysis);
                // Each shift name carries its start and end times, and the rows come in the order
                // of the definitions.
                Assert.Equal(new object[] { "Schicht 1 (06:00:00-14:00:00)", "Schicht 2 (14:00:00-22:00:00)", "Schicht 3 (22:00:00-06:00:00)" },
                    ltRows.Select(row => row["ShiftName"]));
                // Sunday per shift: 06-14 gives 8 × 10 = 80, 14-22 gives 6 × 10 + 2 × 4 = 68, and
                // 22-06 gives 8 × 4 = 32, together the day's 180.
                Assert.Equal(new double[] { 80, 68, 32 }, ltRows.Select(row => Math.Round(Day(row, "ValUsageTariff1", 6), 1)));
                // Monday's start readings are 1180 + 6 × 4 = 1204 at 06:00, 1204 + 80 = 1284 at
                // 14:00 and 1284 + 68 = 1352 at 22:00.
                Assert.Equal(new double[] { 1204, 1284, 1352 }, ltRows.Select(row => Math.Round(Day(row, "ValUsageStartCnt", 0), 1)));
            }
            Assert.Empty(_asMessages);
        }

        [Fact]
        public void ShiftDialogRefusesInvalidShiftsAndTakesValidOnesAtTheFirstOK()
        {
            using (Client.Analysis analysis = NewAnalysis())
            {
                // The first OK, on shifts of 00:00-00:00, is refused with a message; the timer
                // then answers the still-open dialog with the real times.
                DefineShifts(analysis, true);

                // _aShiftDef is the analysis' private list of shifts, read after the dialog has
                // closed.
                Assert.Equal(new[] { "06:00:00-14:00:00", "14:00:00-22:00:00", "22:00:00-06:00:00" },
                    Get<List<Client.SerializableForm.ShiftDefinition>>(analysis, "_aShiftDef").Select(shift => shift.tsStart + "-" + shift.tsEnd));

                // OK on an emptied start time shows the error and keeps the dialog open, until the time is typed again
                bool xEmptied = false;
                _answerDialog = form =>
                {
                    // The first answer empties the start of row 2 and presses OK. The dialog stays
                    // open, so the next tick types 22:00 back and presses OK again.
                    Edit(form, 2, "SHIFT_START", xEmptied ? (object)"22:00" : DBNull.Value);
                    xEmptied = true;
                    Get<Button>(form, "btnOK").PerformClick();
                };
                Call(analysis, "mnuExtrasConfigShift_Click", null, EventArgs.Empty);
                // Still three shifts after the second dialog closed.
                Assert.Equal(3, Get<List<Client.SerializableForm.ShiftDefinition>>(analysis, "_aShiftDef").Count);
            }
            // The first message is the refusal of the 00:00 shifts; the only other message, from
            // the emptied cell, names InvalidCastException.
            Assert.Equal("Ungültige Schichtdefinition.", _asMessages[0]);
            Assert.Contains("InvalidCastException", _asMessages.Single(sMessage => sMessage != _asMessages[0]));
        }

        [Fact]
        public void AnalysisFileSavedAndOpenedGivesTheSameSelection()
        {
            List<object[]> ltSaved;
            using (Client.Analysis analysis = NewAnalysis())
            {
                // The currency and the shifts are both part of what the file has to bring back.
                Get<TextBox>(analysis, "txtCurrency").Text = "EUR";
                DefineShifts(analysis);
                // ItemArray copies of the three shift rows, compared with the rows computed after
                // reopening.
                ltSaved = Analyse(analysis).Select(row => row.ItemArray).ToList();
                Assert.Equal(3, ltSaved.Count);
                // Save is private and takes the path, so no file dialog appears.
                Call(analysis, "Save", _sFileName);
            }
            using (var analysis = new Client.Analysis(ref _access))
            {
                // The new window starts without a chosen channel, so everything the analysis shows
                // after Open comes from the file.
                Assert.Empty(Get<TreeView>(analysis, "treeViewTarget").Nodes);
                Call(analysis, "Open", _sFileName);
                Assert.Equal("EUR", Get<TextBox>(analysis, "txtCurrency").Text);
                Assert.Equal(ltSaved, Analyse(analysis).Select(row => row.ItemArray));
            }
            // Saving records the path in AnalysisLastFileSaveLocation; Dispose puts the earlier
            // value back.
            Assert.Equal(_sFileName, Settings("AnalysisLastFileSaveLocation")["AnalysisLastFileSaveLocation"]);
            Assert.Empty(_asMessages);

            // a file that holds another object is refused before that object is made
            ForeignObject.WriteFile(_sFileName);
            using (var analysis = new Client.Analysis(ref _access))
            {
                Call(analysis, "Open", _sFileName);
            }
            // ForeignObject.i32Read stays 0, so nothing of the foreign object was read, and the
            // only message names its type.
            Assert.Equal(0, ForeignObject.i32Read);
            Assert.Contains("ForeignObject", _asMessages.Single());
        }

        [Fact]
        public void AnalysisSettingsAreKeptBetweenRuns()
        {
            using (Client.Analysis analysis = NewAnalysis())
            {
                // Shown and then closed as a user would. The assertions below rely on closing
                // storing week 11 and the target tree.
                analysis.Show();
                Get<NumericUpDown>(analysis, "numericUpDownCalendarWeek").Value = 11;
                analysis.Close();
            }
            // Reload drops the values in memory and reads the stored ones, so the next window sees
            // only what closing saved.
            Settings("SerializedAnalysis").Reload();
            using (var analysis = new Client.Analysis(ref _access))
            {
                Assert.Equal(11, Get<NumericUpDown>(analysis, "numericUpDownCalendarWeek").Value);
                Assert.Equal(new[] { _sAreaName }, Get<TreeView>(analysis, "treeViewTarget").Nodes.Cast<TreeNode>().Select(node => node.Text));
            }
            Assert.Empty(_asMessages);
        }
    }
}
