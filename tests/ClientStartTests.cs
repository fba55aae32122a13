/*
 * Drives the client assembly's login, configuration and main forms in-process. It reaches that
 * assembly through the OMClientExe extern alias and uses FormDriver's Get, Click and PumpUntil to
 * read private fields and call private handlers. Each test instance first points at the shared
 * test database, then starts a WinForms timer that every 100 ms records the text of any open
 * MessageBoxForm into _asMessages and closes it, so a box opened inside a handler cannot block the
 * test. The configuration test snapshots the client's persisted settings and restores them
 * afterwards. The Main test starts the WCF host and initialises the client's query singleton
 * before it creates Main.
 */
extern alias OMClientExe;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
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
    /// The start of the client (002) under Xvfb: login, the configuration dialogs and Main connected to the
    /// server's WcfCommunication. A timer answers every message box with its default button and keeps its text.
    /// </summary>
    public class ClientStartTests : IDisposable
    {
        /// <summary>
        /// Texts of every message box the timer closed, in order; the Main test asserts this list
        /// is empty, so any box shown during that start-up fails it.
        /// </summary>
        private readonly List<string> _asMessages = new List<string>();
        /// <summary>
        /// A Forms timer raises Tick on the UI thread and only while messages are pumped, for
        /// example inside ShowDialog or PumpUntil, which is exactly when a modal box can be open.
        /// </summary>
        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };

        public ClientStartTests()
        {
            TestDatabase.Use();
            // The box type is matched by name because it is not referenced here; ToList copies the
            // open forms first, since closing one changes Application.OpenForms while it is being
            // enumerated.
            _timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList().ForEach(form =>
            {
                // The shown text is read from the form's private field as an object and then cast.
                _asMessages.Add((string)Get<object>(form, "msgbox_text"));
                form.Close();
            });
            _timer.Start();
        }

        public void Dispose()
        {
            // Only the timer is released, so message boxes that open after this are no longer
            // closed.
            _timer.Dispose();
        }

        /// <summary>
        /// The client's user settings (OMClient.Properties.Settings.Default).
        /// </summary>
        private static ApplicationSettingsBase Settings
        {
            // The settings class lives in the client assembly, so its static Default property is
            // read by reflection with a null target; its string indexer reads and writes each
            // setting by key.
            get { return (ApplicationSettingsBase)typeof(Client.Main).Assembly.GetType("OMClient.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        [Fact]
        public void LoginTakesTheSchemaUserAndRefusesAWrongPassword()
        {
            var access = new AccessData();
            // access goes in by ref. The asserts check that the refused try leaves its user name
            // null and that the accepted one fills in both name and level.
            using (var login = new Client.Login(ref access))
            {
                Get<TextBox>(login, "txtUserName").Text = "admin";
                Get<TextBox>(login, "txtPassword").Text = "wrong";
                Click(login, "btnOk_Click");
                // A wrong password gives DialogResult.No rather than Cancel, and the same form
                // instance is then reused for the second try.
                Assert.Equal(DialogResult.No, login.DialogResult);
                Assert.Null(access.user.sUserName);

                Get<TextBox>(login, "txtPassword").Text = "admin";
                Click(login, "btnOk_Click");
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            Assert.Equal("admin", access.user.sUserName);
            // The access level expected for admin in the test database.
            Assert.Equal(9, access.user.u8AccessLevel);
        }

        [Fact]
        public void ConfigurationDialogsStoreTheirValues()
        {
            string[] asKeys = { "sDatabaseHostName", "i32DatabasePort", "sDbName", "sDatabaseUsername", "sDatabasePassword", "sWcfHostName", "i32WcfPort" };
            // Current values are kept in key order so the finally block can write each one back by
            // index.
            object[] aoSaved = asKeys.Select(sKey => Settings[sKey]).ToArray();
            try
            {
                // The constructor arguments become the fields' initial values; only the database
                // name is then edited.
                using (var form = new Client.ConfigurationDatabaseForm("127.0.0.1", 3306, "omdb", "omuser", "ompass"))
                {
                    Get<TextBox>(form, "txtDbName").Text = "otherdb";
                    Click(form, "btnOk_Click");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                using (var form = new Client.ConfigurationClientServerCommunicationForm("127.0.0.1", 8001))
                {
                    // Only the port is changed. The dialog result is not asserted here; the stored
                    // settings below are.
                    Get<NumericUpDown>(form, "numPort").Value = 18731;
                    Click(form, "btnOk_Click");
                }
                // Expected values are in asKeys order: the edited name and port plus the untouched
                // constructor values, which shows that each OK handler writes all of its fields.
                Assert.Equal(new object[] { "127.0.0.1", 3306, "otherdb", "omuser", "ompass", "127.0.0.1", 18731 }, asKeys.Select(sKey => Settings[sKey]));
            }
            finally
            {
                for (int i = 0; i < asKeys.Length; i++)
                {
                    Settings[asKeys[i]] = aoSaved[i];
                }
                // Save after restoring writes the original values back to the user settings store,
                // undoing whatever the dialogs saved.
                Settings.Save();
            }
        }

        [Fact]
        public void MainShowsTheConnectionAndTheTopActiveAlarm()
        {
            // The server side must be listening before WcfQueryServer.Init is given
            // WcfHost.i32Port.
            WcfHost.Start();
            OMDevice device = DeviceDataTests.AddDevice(E_DEV_TYP.VA5xx,
                Tuple.Create((byte)1, E_UNIT_IDX.UNIT_IDX_BAR, E_DISPL_VAL_DATA_TYPE.DISPL_VAL_FLOAT, (ushort)0));
            // Linking admin to the new device's area ties the alarm below to an area admin belongs
            // to.
            DbHandler.Instance.InsertAreaUser(device.i32AreaID, "admin");
            int i32AlarmID = DbHandler.Instance.InsertAlarmAct(device.aOMValue[0].i32ValueID, E_ALARM_KIND.ALARM_KIND_1, DateTime.Now.AddMinutes(1));

            Assembly client = typeof(Client.Main).Assembly;
            Type wcfQueryServer = client.GetType("OMClient.WcfQueryServer");
            // WcfQueryServer is only reachable by reflection, so its singleton Instance is fetched
            // and Init is invoked on it with host and port.
            wcfQueryServer.GetMethod("Init").Invoke(wcfQueryServer.GetProperty("Instance").GetValue(null), new object[] { "127.0.0.1", WcfHost.i32Port });
            var access = new AccessData();
            // Fills access with admin's rights, as a successful login would, without going through
            // the Login form.
            DbHandler.Instance.GetAccessData("admin", ref access);
            using (var main = new Client.Main(access))
            {
                // The window is created but not shown: Main_Load reads the logo beside the running program, which
                // here is the test host in the SDK's folder.
                Assert.NotEqual(IntPtr.Zero, main.Handle);
                ToolStripStatusLabel connection = Get<ToolStripStatusLabel>(main, "lblCommunicationStatus");
                ToolStripStatusLabel alarm = Get<ToolStripStatusLabel>(main, "lblAlarmStatus");
                // Waits until the label leaves its initial "not connected" text, which shows the
                // client reached the host.
                PumpUntil(() => connection.Text != "Nicht verbunden");
                // Signals an alarm change with no argument; the test then waits until the alarm
                // label is no longer empty.
                AlarmEvent.AlarmChanged(null);
                PumpUntil(() => alarm.Text != "");

                // Compared with the client's own resource string, so the check holds for whatever
                // UI culture the resource manager resolves.
                Assert.Equal(new ResourceManager("OMClient.Properties.Resources", client).GetString("Connected"), connection.Text);
                // The label shows the top alarm as its ID followed by " - Alarm", e.g. 42 - Alarm.
                Assert.Equal(i32AlarmID + " - Alarm", alarm.Text);
                // Main is expected to have placed its main control inside panelMain.
                Assert.Contains(Get<Client.FrmMainControl>(main, "_frmMainControl"), Get<Panel>(main, "panelMain").Controls.Cast<Control>());
                main.Close();
            }
            // No message box may have appeared at any point during the start.
            Assert.Empty(_asMessages);
        }
    }
}
