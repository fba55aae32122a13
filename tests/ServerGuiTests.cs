/*
 * Drives the administration tool's forms by setting their controls and running their private
 * handlers by name, then checks what reached the configuration file, the database or the dialogs.
 * A WinForms timer started in the constructor answers the modal windows those handlers open,
 * recording each window's type name and each message box's text, and the tests assert on those two
 * lists. The constructor copies the shared configuration file's bytes and Dispose writes them
 * back, so a test may change the configuration freely. TestDatabase.Use runs before anything else,
 * so DbHandler already points at the test schema when a form queries it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZallaLin;
using ZallaLin.DB;
using ZallaLin.GaldeRio;

using static OMTests.FormDriver;

namespace OMTests
{
    /// <summary>
    /// The jobs of the administration tool (001), driven through its forms' own handlers under Xvfb. The
    /// modal windows they open are answered by a timer: a message box gets OK, the login admin/admin, the
    /// culture picker the culture "fi"; any other dialog is closed.
    /// </summary>
    public class ServerGuiTests : IDisposable
    {
        /// <summary>
        /// The file whose bytes the constructor copies and Dispose restores, so configuration saved
        /// by one test does not carry over to the next.
        /// </summary>
        private static readonly string _sConfigPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\OMConfig\OMConfig.xml";
        private readonly byte[] _au8Config;
        /// <summary>
        /// Message box texts in the order the timer answered them; tests wait on the count (two for
        /// DeleteData, one for PackDatabase) and check entries by index.
        /// </summary>
        private readonly List<string> _asMessages = new List<string>();
        /// <summary>
        /// The type name of each modal form is added on every tick it is still open, so a name can
        /// repeat; the menu test compares only the distinct names.
        /// </summary>
        private readonly List<string> _asDialogs = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread and only while a message loop runs, such as a
        /// modal dialog's own loop or the pumping that PumpUntil does.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };

        public ServerGuiTests()
        {
            TestDatabase.Use();
            _au8Config = File.ReadAllBytes(_sConfigPath);
            // ToList takes a copy before answering, because Answer may close a form and so change
            // Application.OpenForms while it would otherwise still be enumerated.
            _timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList().ForEach(Answer);
            _timer.Start();
        }

        public void Dispose()
        {
            // The timer is disposed first, so no tick can answer a dialog after the configuration
            // has been restored.
            _timer.Dispose();
            File.WriteAllBytes(_sConfigPath, _au8Config);
        }

        private void Answer(Form form)
        {
            // The name is recorded before the type checks, so dialogs that are merely closed still
            // appear in the list.
            _asDialogs.Add(form.GetType().Name);
            // After the login fields are filled, control falls through to the OK button search
            // below.
            if (form is OMServerGUI.Login)
            {
                Get<TextBox>(form, "txtUserName").Text = "admin";
                Get<TextBox>(form, "txtPassword").Text = "admin";
            }
            else if (form.GetType().Name == "AlarmTextCultureConfiguration")
            {
                ComboBox cultures = Get<ComboBox>(form, "cbCultures");
                // Single throws if the picker lists "fi" never or more than once, and the test
                // then gets no answered picker.
                cultures.SelectedItem = cultures.Items.Cast<KeyValuePair<string, string>>().Single(x => x.Key == "fi");
            }
            else if (form.GetType().Name == "MessageBoxForm")
            {
                _asMessages.Add(Get<string>(form, "msgbox_text"));
            }
            else
            {
                // Unknown dialogs are closed and skip the button search below.
                form.Close();
                return;
            }
            // Takes the first button captioned OK or Add; for the culture picker and the login
            // this submits what was just filled in.
            Button button = form.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "OK" || x.Text == "Add");
            if (button != null)
            {
                button.PerformClick();
            }
            else
            {
                form.Close();
            }
        }

        [Fact]
        public void MainWindowMenuOpensEachDialog()
        {
            using (var form = new OMServerGUI.AdministrationForm(true, true))
            {
                form.Show();
                // Skip(1) passes over the first top-level menu. Every drop-down item is clicked in
                // menu order, and Cast requires every drop-down item to be a ToolStripMenuItem.
                foreach (ToolStripMenuItem item in Get<MenuStrip>(form, "menuStripMain").Items.Cast<ToolStripMenuItem>().Skip(1)
                    .SelectMany(menu => menu.DropDownItems.Cast<ToolStripMenuItem>()))
                {
                    item.PerformClick();
                }
            }
            // Distinct keeps the first-seen order, so the expected names are in the order the menu
            // items first opened their dialogs.
            Assert.Equal(new[] { "ConfigurationDatabaseForm", "ConfigurationSMSGateway", "ConfigAlarmText", "DeleteData", "PackDatabase", "ExportDatabase",
                "TestDatabaseMemory", "AutoDetectDevice", "ModbusValuesFrom" }, _asDialogs.Distinct());
        }

        [Fact]
        public void DatabaseConfigurationOkWritesTheConfigurationFile()
        {
            // Only the database name and the factor are changed afterwards; the other five
            // constructor values must come back unchanged from the file.
            using (var form = new OMServerGUI.Config.ConfigurationDatabaseForm("127.0.0.1", 3306, "omdb", "omuser", "ompass", 1000, 10))
            {
                Get<TextBox>(form, "txtDatabaseName").Text = "otherdb";
                Get<NumericUpDown>(form, "numUpDownFactor").Value = 7;
                Click(form, "btnOk_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            string sHost = "", sDb = "", sUser = "", sPassword = "";
            int i32Port = 0, i32Cycle = 0, i32Factor = 0;
            // Reads back through ConfigXML what btnOk_Click saved.
            ConfigXML.ReadDbConfig(ref sHost, ref i32Port, ref sDb, ref sUser, ref sPassword, ref i32Cycle, ref i32Factor);
            Assert.Equal(new object[] { "127.0.0.1", 3306, "otherdb", "omuser", "ompass", 1000, 7 }, new object[] { sHost, i32Port, sDb, sUser, sPassword, i32Cycle, i32Factor });
        }

        [Fact]
        public void SmsGatewayOkStoresTheChosenGateway()
        {
            using (var form = new OMServerGUI.Config.ConfigurationSMSGateway(true))
            {
                Get<CheckBox>(form, "chkActive").Checked = true;
                // The assertion below expects the third entry, index 2, to be stored as
                // "smstrade".
                Get<ComboBox>(form, "cbActiveConfiguration").SelectedIndex = 2;
                Click(form, "btnOk_Click");
            }
            bool xActive = false;
            string sProvider = "";
            ConfigXML.ReadActiveSMSConfiguration(ref xActive, ref sProvider);
            Assert.True(xActive);
            Assert.Equal("smstrade", sProvider);
        }

        [Fact]
        public void AlarmTextsGetATextAndACulture()
        {
            using (var form = new OMServerGUI.Config.ConfigAlarmText(true))
            {
                form.Show();
                DataGridView grid = Get<DataGridView>(form, "dataGridViewAlarmTexts");
                // Selects the first row's "en" cell before the add and accept handlers run; the
                // assertion below looks for the text in the "en" column.
                grid.CurrentCell = grid.Rows[0].Cells["en"];
                Click(form, "btnAdd_Click");
                Get<TextBox>(form, "txtAlarmText").Text = "Pressure too high";
                Click(form, "btnAccept_Click");
                // The handler opens the culture picker, which the timer answers with "fi", so a
                // "fi" column is expected afterwards.
                Click(form, "btnAddCulture_Click");
            }
            DataTable texts = DbHandler.Instance.GetAlarmText();
            Assert.Contains(texts.Rows.Cast<DataRow>(), row => (string)row["en"] == "Pressure too high");
            Assert.True(texts.Columns.Contains("fi"));
        }

        [Fact]
        public void DeleteCultureFromAHeaderDeletesThatHeadersCulture()
        {
            // Except inserts only the cultures that are not already there, so repeated runs add no
            // duplicates.
            foreach (string sCulture in new[] { "de", "fr" }.Except(DbHandler.Instance.GetAlarmdefCulture()))
            {
                DbHandler.Instance.InsertAlarmdefCulture(sCulture);
            }
            using (var form = new OMServerGUI.Config.ConfigAlarmText(true))
            {
                form.Show();
                DataGridView grid = Get<DataGridView>(form, "dataGridViewAlarmTexts");
                // The current cell is in "de" while the right click lands on the "fr" header; the
                // assertions show the header that was clicked decides what is deleted.
                grid.CurrentCell = grid.Rows[0].Cells["de"];
                // Row index -1 gives the rectangle of the column header rather than a cell.
                System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(grid.Columns["fr"].Index, -1, false);
                // Simulates a right click 5 pixels inside the header's top-left corner.
                Call(form, "dataGridViewAlarmTexts_MouseUp", grid, new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0));
                Click(form, "toolStripMenuItemDeleteCulture_Click");
            }
            // The confirmation message box is expected to name the culture as "français".
            Assert.Contains(_asMessages, sMessage => sMessage.Contains("français"));
            Assert.DoesNotContain("fr", DbHandler.Instance.GetAlarmdefCulture());
            Assert.Contains("de", DbHandler.Instance.GetAlarmdefCulture());
        }

        [Fact]
        public void DeleteDataDeletesTheOlderRowsOfTheChosenDatabase()
        {
            // The value ID is taken from the first and only value of the newly added device.
            int i32ValueID = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0)).aOMValue[0].i32ValueID;
            // One row before and one after the range end of 2022-01-01 below; only the 2020 row
            // should go.
            DbHandler.Instance.InsertData(i32ValueID, new DateTime(2020, 1, 1), 1, 1, 1, false, false);
            DbHandler.Instance.InsertData(i32ValueID, new DateTime(2024, 1, 1), 2, 2, 2, false, false);
            using (var form = new OMServerGUI.Database.DeleteData())
            {
                form.Show();
                Get<ComboBox>(form, "cbSchemes").SelectedItem = TestDatabase.sSchemaName;
                Get<DateTimePicker>(form, "dateTimePickerRangeEnd").Value = new DateTime(2022, 1, 1);
                Click(form, "btnOk_Click");
                // Waits up to 60 s for the form's _waitForm field to be cleared and for two
                // message boxes to have been answered.
                Assert.True(PumpUntil(() => Get<object>(form, "_waitForm") == null && _asMessages.Count == 2, 60000));
            }
            // The second message reports the outcome and ends with " affected.".
            Assert.EndsWith(" affected.", _asMessages[1]);
            // The first row left has value 2, the 2024 row.
            Assert.Equal(2.0, Convert.ToDouble(TestDatabase.Scalar("SELECT value FROM data WHERE valueID = @p0", i32ValueID)));
        }

        [Fact]
        public void PackDatabasePacksTheChosenValue()
        {
            int i32ValueID = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0)).aOMValue[0].i32ValueID;
            DateTime dtDay = new DateTime(2023, 5, 1);
            for (int i = 0; i < 3; i++)
            {
                // Three rows on 2023-05-01 at 00:00, 00:10 and 00:20 with values 0, 1 and 2.
                DbHandler.Instance.InsertData(i32ValueID, dtDay.AddMinutes(i * 10), i, i, i, false, false);
            }
            using (var form = new OMServerGUI.Database.PackDatabase())
            {
                form.Show();
                Get<ComboBox>(form, "cbSchemes").SelectedItem = TestDatabase.sSchemaName;
                // Start and end are set to the same day, so the packed range is that one day.
                Get<DateTimePicker>(form, "dateTimePickerStart").Value = dtDay;
                Get<DateTimePicker>(form, "dateTimePickerEnd").Value = dtDay;
                CheckedListBox values = Get<CheckedListBox>(form, "checkedListBoxValues");
                // FindIndex gives -1 when the value is not listed, and SetItemChecked then throws.
                values.SetItemChecked(values.Items.Cast<KeyValuePair<int, string>>().ToList().FindIndex(x => x.Key == i32ValueID), true);
                Click(form, "btnOk_Click");
                Assert.True(PumpUntil(() => Get<object>(form, "_waitForm") == null && _asMessages.Count == 1, 60000));
            }
            // The first row left has value 1.0, which equals the mean of 0, 1 and 2.
            Assert.Equal(1.0, Convert.ToDouble(TestDatabase.Scalar("SELECT value FROM data WHERE valueID = @p0", i32ValueID)));
        }

        [Fact]
        public void ExportDatabaseWritesADumpThatImportsBack()
        {
            // A separate schema, so deleting and re-importing it leaves the main test schema
            // alone.
            string sSchema = TestDatabase.sSchemaName + "_export";
            string sFile = Path.Combine(Path.GetTempPath(), sSchema + "_" + Guid.NewGuid().ToString("N") + ".sql");
            TestDatabase.CreateSchema(sSchema);
            try
            {
                // Not in a using block: after a successful export the form is expected to dispose
                // itself, as checked below.
                var form = new OMServerGUI.Database.ExportDatabase();
                form.Show();
                Get<ComboBox>(form, "cbSchemes").SelectedItem = sSchema;
                // a file name that is a folder: the failed dump is told, and the form stays open for another path
                Directory.CreateDirectory(sFile);
                Get<TextBox>(form, "txtOutputPath").Text = sFile;
                Click(form, "btnOk_Click");
                Assert.True(PumpUntil(() => _asMessages.Count == 1, 60000));
                Assert.StartsWith("Export failed!", _asMessages[0]);
                Assert.False(form.IsDisposed);
                Directory.Delete(sFile);
                _asMessages.Clear();
                Click(form, "btnOk_Click");
                // Success is shown by the form having been disposed.
                Assert.True(PumpUntil(() => form.IsDisposed, 60000));
                Assert.Equal("Export successful!", _asMessages.Single());
                Assert.Contains("CREATE TABLE `alarmdef`", File.ReadAllText(sFile));
                // the dump program gets the password, but not on its command line, which other local users can read
                string sPassword = Get<string>(form, "_sPassword");
                // Reads the connection fields of the now disposed form and runs a second dump
                // directly, to inspect the process it starts.
                var process = new OMServerGUI.Database.ManualMySQLDump(Get<string>(form, "_sHostname"), Get<int>(form, "_i32Port"), sSchema,
                    Get<string>(form, "_sUsername"), sPassword, Path.GetDirectoryName(sFile), true).CreateDumpNoWait(Path.GetFileName(sFile));
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                Assert.DoesNotContain(sPassword, process.StartInfo.Arguments);

                // Drops the schema so the import below has to recreate it.
                DbHandler.Instance.DeleteDatabase(sSchema);
                using (var admin = new OMServerGUI.AdministrationForm(true, true))
                {
                    admin.Show();
                    // Runs the form's private ImportDatabase method on the dump file.
                    Call(admin, "ImportDatabase", sFile);
                    Assert.True(PumpUntil(() => Get<object>(admin, "_waitForScript") == null, 60000));
                }
                // The list was cleared only before the second export, so it holds that export's
                // message and the import's.
                Assert.Equal(new[] { "Export successful!", "Script executed" }, _asMessages);
                Assert.Contains(sSchema, DbHandler.Instance.GetSchemas());
            }
            finally
            {
                // Runs whatever happened above; both clean-up calls are expected to succeed
                // whether or not the schema and file still exist.
                DbHandler.Instance.DeleteDatabase(sSchema);
                File.Delete(sFile);
            }
        }

        [Fact]
        public void TestDatabaseMemoryShowsTheDaysLeft()
        {
            using (var form = new OMServerGUI.Test.TestDatabaseMemory())
            {
                Click(form, "btnCalculate_Click");
                // The result must be a whole number of days or the infinity sign.
                Assert.Matches("^([0-9]+|∞)$", Get<TextBox>(form, "txtDaysLeft").Text);
            }
        }

        [Fact]
        public void CreatedDatabaseIsListedAndDeletedOne()
        {
            string sSchema = TestDatabase.sSchemaName + "_new";
            // Drops a schema left over from an earlier run, so the create step starts from
            // nothing.
            DbHandler.Instance.DeleteDatabase(sSchema);
            using (var form = new OMServerGUI.AdministrationForm(true, true))
            {
                form.Show();
                Get<TextBox>(form, "txtSchemaName").Text = sSchema;
                Click(form, "btnCreateDatabase_Click");
                Assert.True(PumpUntil(() => Get<object>(form, "_waitForScript") == null, 60000));
                Assert.Contains(sSchema, DbHandler.Instance.GetSchemas());

                Get<ListBox>(form, "listBoxSchemas").SelectedItem = sSchema;
                // Any confirmation dialog this opens is answered by the timer.
                Click(form, "btnDeleteDatabase_Click");
            }
            Assert.DoesNotContain(sSchema, DbHandler.Instance.GetSchemas());
        }

        [Fact]
        public void FailedLoginGivesNo()
        {
            using (var form = new OMServerGUI.Login())
            {
                Get<TextBox>(form, "txtUserName").Text = "admin";
                // The password differs from the accepted "admin" only in the case of its first
                // letter, and the form must answer No.
                Get<TextBox>(form, "txtPassword").Text = "Admin";
                Click(form, "btnOk_Click");
                Assert.Equal(DialogResult.No, form.DialogResult);
            }
        }
    }
}
