/*
 * Drives the client's alarm window and its data-changing dialogs end to end against a server
 * hosted in the test process. The test then checks the results in the database and in the server's
 * device data. The constructor starts the host, reaches the client's query server singleton by
 * reflection and connects it as admin. It also starts a WinForms timer that watches open forms,
 * and Dispose undoes these steps. A test sets _answerDialog before it opens a modal dialog; the
 * timer hands each newly seen modal form to it once, and records and closes every message box, so
 * _asMessages holds their texts in the order shown. Form members are reached by name through the
 * static FormDriver helpers.
 */
extern alias OMClientExe;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using ZallaLin.WCF;
using Client = OMClientExe::OMClient;

using static OMTests.FormDriver;

namespace OMTests
{
    /// <summary>
    /// The client's alarm window and its dialogs that change data through the server (002 §1.5-1.6), against the
    /// server's WcfCommunication hosted by the test. A timer records every message box and presses its default
    /// button, and answers the modal dialog a test expects (login, culture selection).
    /// </summary>
    public class ClientServerDialogTests : IDisposable
    {
        /// <summary>
        /// Texts of the message boxes the timer closed, in order. xUnit creates a new instance for
        /// each test, so every test starts with an empty list and can assert exact contents.
        /// </summary>
        private readonly List<string> _asMessages = new List<string>();
        /// <summary>
        /// Modal forms already handed to _answerDialog. HashSet.Add returns false for a repeat, so
        /// a dialog still open at the next tick is not answered again.
        /// </summary>
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so its handler runs only while messages
        /// are pumped, for example inside ShowDialog.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Typed as object because it is reached by reflection, and every call on it goes through
        /// Wcf.
        /// </summary>
        private readonly object _wcfQueryServer;
        /// <summary>
        /// Filled for admin in the constructor and passed by ref to the dialogs.
        /// </summary>
        private AccessData _access = new AccessData();
        /// <summary>
        /// Stays set for the rest of the test once assigned; while it is null, modal forms are
        /// recorded in _answered but left open.
        /// </summary>
        private Action<Form> _answerDialog;

        public ClientServerDialogTests()
        {
            // The host must be listening before Init and Connect below reach it on its port.
            WcfHost.Start();
            // The property is static, so GetValue takes null as its target; if the type is not
            // found, GetType returns null and the chained call throws.
            _wcfQueryServer = typeof(Client.Main).Assembly.GetType("OMClient.WcfQueryServer").GetProperty("Instance").GetValue(null);
            // Init with the loopback address and the host's port comes first, then Connect opens
            // the session as admin.
            Wcf("Init", "127.0.0.1", WcfHost.i32Port);
            Wcf("Connect", "admin");
            DbHandler.Instance.GetAccessData("admin", ref _access);
            // ToList snapshots OpenForms because pressing buttons and answering dialogs close
            // forms, which would change the collection during enumeration. Forms of the type named
            // MessageBoxForm are taken whether or not they are modal.
            _timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal || form.GetType().Name == "MessageBoxForm").ToList().ForEach(form =>
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    // Reads the box's text before pressing its AcceptButton, or its CancelButton
                    // when no accept button is set.
                    _asMessages.Add((string)Get<object>(form, "msgbox_text"));
                    ((IButtonControl)form.AcceptButton ?? ((IButtonControl)form.CancelButton)).PerformClick();
                }
                else if (_answered.Add(form) && _answerDialog != null)
                {
                    // outside the tick: a message box the answer opens needs the next ticks
                    form.BeginInvoke(_answerDialog, form);
                }
            });
            // Started only after the Tick handler is attached.
            _timer.Start();
            // With a handler attached, exceptions thrown on the UI thread go to it instead of to
            // the default error dialog.
            Application.ThreadException += OnThreadException;
        }

        /// <summary>
        /// Keeps a shown dialog open when its Load handler fails on the logo beside the running program, which here
        /// is the test host in the SDK's folder (only the icon is set there).
        /// </summary>
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
        }

        public void Dispose()
        {
            Application.ThreadException -= OnThreadException;
            _timer.Dispose();
            // Releases any edit lock admin took through the dialogs while the connection is still
            // open, then disconnects.
            Wcf("Unlock", "admin");
            Wcf("Disconnect");
        }

        private object Wcf(string sMethod, params object[] aoArguments)
        {
            // Looks the method up by name only; an exception thrown inside it arrives wrapped in a
            // TargetInvocationException.
            return _wcfQueryServer.GetType().GetMethod(sMethod).Invoke(_wcfQueryServer, aoArguments);
        }

        /// <summary>
        /// A device with one value in an area of admin.
        /// </summary>
        private static OMValue AddValue()
        {
            // One value with a float display type in bar, so aOMValue[0] below is that value.
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            // Links admin to the device's area.
            DbHandler.Instance.InsertAreaUser(device.i32AreaID, "admin");
            return device.aOMValue[0];
        }

        private static string Text(string sName)
        {
            // GetString resolves against the current UI culture, the same lookup the client uses
            // for the texts it shows.
            return new ResourceManager("OMClient.Properties.Resources", typeof(Client.Main).Assembly).GetString(sName);
        }

        private static IEnumerable<DataRow> Rows(GridView view)
        {
            // Rows in view order for handles 0 to RowCount-1, so a list index here equals the row
            // handle that FocusedRowHandle expects.
            return Enumerable.Range(0, view.RowCount).Select(view.GetDataRow);
        }

        /// <summary>
        /// Shows the alarm window and fills its grids as FrmAlarms_Load does after the logo (see OnThreadException).
        /// </summary>
        private static void ShowAlarms(Client.FrmAlarms alarms)
        {
            alarms.Show();
            Call(alarms, "UpdateAlarmsFromDB");
            Call(alarms, "UpdateServerMessagesFromDB");
        }

        [Fact]
        public void AcknowledgingAnAlarmMovesItToTheHistory()
        {
            // Starts an alarm two minutes ago, then sets a later time on it one minute ago, with
            // no acknowledging user.
            int i32AlarmID = DbHandler.Instance.InsertAlarmAct(AddValue().i32ValueID, E_ALARM_KIND.ALARM_KIND_1, DateTime.Now.AddMinutes(-2));
            DbHandler.Instance.UpdateAlarmAct(i32AlarmID, DateTime.Now.AddMinutes(-1));
            using (var alarms = new Client.FrmAlarms(_access))
            {
                ShowAlarms(alarms);
                GridView active = Get<GridView>(alarms, "gridViewActualAlarms");
                GridView history = Get<GridView>(alarms, "gridViewAlarmHistory");
                // FindIndex returns -1 when the alarm is not listed, which focuses no row; the
                // wait below then fails.
                active.FocusedRowHandle = Rows(active).ToList().FindIndex(row => Convert.ToInt32(row["alarmID"]) == i32AlarmID);
                Click(alarms, "quittierenToolStripMenuItem_Click");

                // The acknowledgement reaches the history only after a round trip, so the test
                // pumps messages until the row appears.
                Assert.True(PumpUntil(() => Rows(history).Any(row => Convert.ToInt32(row["alarmID"]) == i32AlarmID)));
                Assert.DoesNotContain(Rows(active), row => Convert.ToInt32(row["alarmID"]) == i32AlarmID);
                // The acknowledging user recorded in the history is the connected one, admin.
                Assert.Equal("admin", Rows(history).Single(row => Convert.ToInt32(row["alarmID"]) == i32AlarmID)["User Name"]);
                alarms.Close();
            }
        }

        [Fact]
        public void ReportsOfTheActiveAlarmsTheHistoryAndTheServerMessagesArePreviewed()
        {
            OMValue value = AddValue();
            // One alarm stays active, while the second gets a later time and an acknowledgement by
            // admin.
            int i32ActiveID = DbHandler.Instance.InsertAlarmAct(value.i32ValueID, E_ALARM_KIND.ALARM_KIND_1, DateTime.Now.AddMinutes(-3));
            int i32GoneID = DbHandler.Instance.InsertAlarmAct(value.i32ValueID, E_ALARM_KIND.ALARM_KIND_2, DateTime.Now.AddMinutes(-2));
            DbHandler.Instance.UpdateAlarmAct(i32GoneID, DateTime.Now.AddMinutes(-1));
            DbHandler.Instance.UpdateAlarmAct(i32GoneID, "admin");
            // After this update, the acknowledged alarm is expected in the history tab, as the
            // asserts below show.
            DbHandler.Instance.UpdateAlarm();
            DbHandler.Instance.InsertServerError(DateTime.Now, E_SERVERERROR_KIND.Error, "Report of server messages");
            using (var alarms = new Client.FrmAlarms(_access))
            {
                ShowAlarms(alarms);
                var asDocuments = new List<string>();
                // Tabs 0, 1 and 2 hold the active alarms, the history and the server messages, in
                // the order the asserts check.
                foreach (int i32Tab in new[] { 0, 1, 2 })
                {
                    Get<TabControl>(alarms, "tabControlAlarms").SelectedIndex = i32Tab;
                    Click(alarms, "exportCurrentViewToolStripMenuItem_Click");
                    // The export opens a print preview as the newest form, which the test takes as
                    // the last entry of OpenForms.
                    Form preview = Application.OpenForms.Cast<Form>().Last();
                    object printingSystem = Get<object>(preview.Controls[0], "_printingSystem");
                    // Document is a non-public property; string.Join uses each element's ToString,
                    // which yields the "id | ..." lines matched below.
                    var aoDocument = (IEnumerable<object>)printingSystem.GetType().GetProperty("Document", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(printingSystem);
                    asDocuments.Add(preview.Text + "\n" + string.Join("\n", aoDocument));
                    preview.Close();
                }
                alarms.Close();
                // The expected titles are the client's texts for the culture the tests run in.
                Assert.StartsWith("Aktive Alarme\n", asDocuments[0]);
                Assert.Contains("\n" + i32ActiveID + " | ", asDocuments[0]);
                Assert.StartsWith("Alarmhistorie\n", asDocuments[1]);
                Assert.Contains("\n" + i32GoneID + " | ", asDocuments[1]);
                Assert.StartsWith("Server-Meldungen\n", asDocuments[2]);
                Assert.Contains("| Report of server messages", asDocuments[2]);
            }
        }

        [Fact]
        public void AlarmConfigurationReachesTheValueAndTheServersValues()
        {
            int i32ValueID = AddValue().i32ValueID;
            // The server's values are read from the database at the first use of ModbusData.Instance.
            DbHandler.Instance.GetDeviceConfig(out ModbusData.Instance.aDevice);
            // Set before ShowDialog, which blocks; the timer then calls this answer on the shown
            // dialog. btnEdit takes the lock, and its confirmation box is closed by the timer.
            _answerDialog = dialog =>
            {
                Click(dialog, "btnEdit_Click");
                Get<CheckBox>(dialog, "chkAlarm1").Checked = true;
                Get<NumericUpDown>(dialog, "numericUpDownAlarm1Value").Value = 7.5m;
                // The combo's item order is taken to match the enum values.
                Get<ComboBox>(dialog, "cbAlarm1Typ").SelectedIndex = (int)E_ALARM_TYPE.ALARM_TYPE_IS_LESS;
                Get<Button>(dialog, "btnOK").PerformClick();
            };
            using (var dialog = new Client.AlarmConfiguration(ref _access, i32ValueID))
            {
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
            // Single also proves that exactly one message box appeared.
            Assert.Equal(Text("YouAreNowAllowedToChangeTheConfiguration"), _asMessages.Single());
            DataRow row = DbHandler.Instance.GetValue(i32ValueID).Rows[0];
            Assert.True(Convert.ToBoolean(row["alarm1"]));
            Assert.Equal(7.5f, Convert.ToSingle(row["alarm1_value"]));
            Alarm alarm = ModbusData.Instance.aDevice.SelectMany(device => device.aOMValue).Single(value => value.i32ValueID == i32ValueID).alarm1;
            Assert.True(alarm.xAlarm);
            Assert.Equal(7.5f, alarm.fThresholdValue);
            Assert.Equal(E_ALARM_TYPE.ALARM_TYPE_IS_LESS, alarm.alarmType);
        }

        [Fact]
        public void AlarmTextCultureAndTextAreAdded()
        {
            // The guard avoids inserting a duplicate; fr must exist so that the header menu can
            // delete it below.
            if (!DbHandler.Instance.GetAlarmdefCulture().Contains("fr"))
            {
                DbHandler.Instance.InsertAlarmdefCulture("fr");
            }
            using (var dialog = new Client.AlarmTextConfiguration(ref _access))
            {
                // Reading Handle creates the window without showing it, which the dialog's
                // handlers need.
                Assert.NotEqual(IntPtr.Zero, dialog.Handle);
                Click(dialog, "btnEdt_Click");
                // The culture dialog opened by btnAddCulture_Click is modal; setting DialogResult
                // closes it with OK.
                _answerDialog = form =>
                {
                    Get<ComboBox>(form, "cbCultures").SelectedValue = "nl";
                    form.DialogResult = DialogResult.OK;
                };
                Click(dialog, "btnAddCulture_Click");
                Assert.Contains("nl", DbHandler.Instance.GetAlarmdefCulture());

                DataGridView grid = Get<DataGridView>(dialog, "dataGridViewAlarmTexts");
                // Row 0 in the new nl column is the cell that btnAdd and btnAccept fill.
                grid.CurrentCell = grid.Rows[0].Cells["nl"];
                Click(dialog, "btnAdd_Click");
                Get<TextBox>(dialog, "txtAlarmText").Text = "Druk te hoog";
                Click(dialog, "btnAccept_Click");

                // Edit on a cell of the ID column opens nothing to accept
                grid.CurrentCell = grid.Rows[0].Cells["alarmTextID"];
                Click(dialog, "btnEdit_Click");
                Assert.False(Get<Button>(dialog, "btnAccept").Enabled);

                // the header menu deletes the culture of the right-clicked header, not that of the current cell
                grid.CurrentCell = grid.Rows[0].Cells["nl"];
                // Row index -1 gives the header cell, so the right-click 5 pixels inside lands on
                // the header of fr, while the current cell stays in nl.
                System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(grid.Columns["fr"].Index, -1, false);
                Call(dialog, "dataGridViewAlarmTexts_MouseUp", grid, new MouseEventArgs(MouseButtons.Right, 1, header.X + 5, header.Y + 5, 0));
                Click(dialog, "toolStripMenuItemDeleteCulture_Click");
            }
            // Checked after Dispose, against the database.
            Assert.DoesNotContain("fr", DbHandler.Instance.GetAlarmdefCulture());
            Assert.Contains(DbHandler.Instance.GetAlarmText("nl").AsEnumerable(), row => row["nl"].ToString() == "Druk te hoog");
        }

        /// <summary>
        /// Adds, changes and deletes a recipient through a recipients dialog.
        /// </summary>
        private void AddChangeAndDeleteRecipient(Form dialog, string sGrid, string sAddressBox, string sCultureBox, Func<DataTable> recipients)
        {
            // Queries the database again on each call; it returns null once the name is gone and
            // throws if the name occurs twice.
            Func<string, DataRow> find = sName => recipients().AsEnumerable().SingleOrDefault(row => (string)row["name"] == sName);
            DataGridView grid = Get<DataGridView>(dialog, sGrid);
            // Single throws when the grid does not hold exactly one row with that name.
            Action<string> select = sName => grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells["name"].Value == sName).Cells[1];
            Assert.NotEqual(IntPtr.Zero, dialog.Handle);
            Click(dialog, "btnEdt_Click");

            Click(dialog, "btnAdd_Click");
            Get<TextBox>(dialog, "txtName").Text = "Recipient";
            Get<TextBox>(dialog, sAddressBox).Text = "0123@localhost";
            Get<ComboBox>(dialog, sCultureBox).SelectedItem = "en";
            Click(dialog, "btnAccept_Click");
            // The ID is kept to show that the rename below changes the same row rather than
            // creating a new one.
            int i32RecipientID = Convert.ToInt32(find("Recipient")["RecipientID"]);

            select("Recipient");
            Click(dialog, "btnEdit_Click");
            Get<TextBox>(dialog, "txtName").Text = "Recipient changed";
            Click(dialog, "btnAccept_Click");
            Assert.Equal(i32RecipientID, Convert.ToInt32(find("Recipient changed")["RecipientID"]));

            select("Recipient changed");
            Click(dialog, "btnDelete_Click");
            Assert.Null(find("Recipient changed"));
        }

        [Fact]
        public void MailRecipientIsAddedChangedAndDeleted()
        {
            using (var dialog = new Client.MailRecipientsConfiguration(ref _access))
            {
                AddChangeAndDeleteRecipient(dialog, "dataGridViewConfiguredMailRecipients", "txtMailAddress", "cbCulture", DbHandler.Instance.GetMailRecipients);
            }
        }

        [Fact]
        public void SmsRecipientIsAddedChangedAndDeleted()
        {
            using (var dialog = new Client.SmsRecipientsConfiguration(ref _access))
            {
                AddChangeAndDeleteRecipient(dialog, "dataGridViewConfiguredSmsRecipients", "txtMobilePhoneNumber", "comboBoxCulture", DbHandler.Instance.GetSmsRecipients);
            }
        }

        [Fact]
        public void ASecondClientIsRefusedWhileTheFirstHoldsTheLock()
        {
            int i32ValueID = AddValue().i32ValueID;
            using (var first = new TestClient())
            {
                // The first client takes the lock through its own connection, so every dialog here
                // sees it held by someone else.
                Assert.True(first.proxy.Lock("first"));
                try
                {
                    foreach (Form dialog in new Form[] { new Client.AlarmConfiguration(ref _access, i32ValueID), new Client.AlarmTextConfiguration(ref _access),
                        new Client.MailRecipientsConfiguration(ref _access), new Client.SmsRecipientsConfiguration(ref _access) })
                    {
                        // AlarmConfiguration names its edit handler differently from the other
                        // three dialogs.
                        Click(dialog, dialog is Client.AlarmConfiguration ? "btnEdit_Click" : "btnEdt_Click");
                        Assert.False(Get<Button>(dialog, "btnUnlock").Enabled);
                        dialog.Dispose();
                    }
                }
                finally
                {
                    // Released in finally so that the lock does not outlive a failing assert.
                    first.proxy.Unlock("first");
                }
            }
            // One refusal per dialog, four in all, with the holder's name filled into both
            // placeholders.
            Assert.Equal(Enumerable.Repeat(string.Format(Text("AlarmsTemplateIsAlreadyLockedBy"), "first", "first") + Environment.NewLine, 4), _asMessages);
        }

        [Fact]
        public void DeleteDataIsRefusedBelowLevelNineAndDoneAtNine()
        {
            int i32ValueID = AddValue().i32ValueID;
            // Two rows for the value: one ten days old and one from now.
            DbHandler.Instance.InsertData(i32ValueID, DateTime.Now.AddDays(-10), 1, 1, 1, false, false);
            DbHandler.Instance.InsertData(i32ValueID, DateTime.Now, 2, 2, 2, false, false);
            DbHandler.Instance.InsertUser("level8", 8, "level8", "");
            var access = new AccessData();
            DbHandler.Instance.GetAccessData("level8", ref access);
            using (var dialog = new Client.DeleteData(ref access))
            {
                // Checked before the Shown handler runs for a level-8 user.
                Assert.False(Get<Button>(dialog, "btnOk").Enabled);
                // The Shown handler refuses the user with the message asserted below.
                Click(dialog, "DeleteData_Shown");
                Assert.Equal(Text("YouDoNotHaveTheRequiredPrivilegesToDeleteD"), _asMessages.Single());
            }

            // Answers the login dialog that deleting opens with admin's credentials.
            _answerDialog = form =>
            {
                Get<TextBox>(form, "txtUserName").Text = "admin";
                Get<TextBox>(form, "txtPassword").Text = "admin";
                Click(form, "btnOk_Click");
            };
            using (var dialog = new Client.DeleteData(ref _access))
            {
                // With the range ending yesterday, only the row from ten days ago can fall inside
                // it, so the row from now remains.
                Get<DevExpress.XtraEditors.DateEdit>(dialog, "dateTimePickerRangeEnd").DateTime = DateTime.Now.AddDays(-1);
                Click(dialog, "btnOk_Click");
            }
            // The server deletes later, so the count is polled until exactly one row is left.
            Assert.True(TestClient.WaitFor(() => Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM data WHERE valueID = @p0", i32ValueID)) == 1));
        }
    }
}
