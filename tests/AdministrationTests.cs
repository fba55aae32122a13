/*
 * Drives the administration window's tree and its Add and Delete handlers on the test's own
 * thread, then checks the rows that DbHandler returns. Open starts a 100 ms timer before it shows
 * the window, so the dialogs a handler opens are answered from inside their own modal loops.
 * Answer fills in or picks from each dialog and closes it with OK. Before the click that opens an
 * AdministrationEntry, each test queues the answer for it in _entryAnswers, selects a tree node
 * with Select and invokes the handler with Click. Names get a random suffix, so a check can only
 * match the rows its own test made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZallaLin;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.GaldeRio;

using static OMTests.FormDriver;

namespace OMTests
{
    /// <summary>
    /// The tab "Areas, devices, values and users" of the administration tool's main window, driven
    /// through its handlers under Xvfb. A timer answers the modal windows: a message box gets OK, an
    /// AdministrationEntry the next answer of the test, the device search the device at 127.0.0.3,
    /// ModbusValuesFrom the VA5xx, ValuesVA5xx all its values.
    /// </summary>
    public class AdministrationTests : IDisposable
    {
        /// <summary>
        /// Answers for the AdministrationEntry dialogs, used in the order the dialogs open; if a
        /// dialog opens with no answer queued, Dequeue throws.
        /// </summary>
        private readonly Queue<Action<Form>> _entryAnswers = new Queue<Action<Form>>();
        /// <summary>
        /// Forms answered so far; HashSet.Add returns false for a form that is still open from an
        /// earlier tick, so no form is answered twice.
        /// </summary>
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private System.Windows.Forms.Timer _timer;
        private OMServerGUI.AdministrationForm _form;

        public AdministrationTests()
        {
            TestDatabase.Use();
        }

        public void Dispose()
        {
            // Both stay null until Open runs, hence the null-conditional calls.
            _timer?.Dispose();
            _form?.Dispose();
        }

        /// <summary>
        /// Shows the main window and starts the timer, both on the thread of the test, whose modal loops
        /// run the timer.
        /// </summary>
        private void Open()
        {
            _timer = new System.Windows.Forms.Timer { Interval = 100 };
            // ToList copies the open modal forms before any is answered, because answering closes
            // forms and so changes Application.OpenForms.
            _timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(form => form.Modal && _answered.Add(form)).ToList().ForEach(Answer);
            _timer.Start();
            _form = new OMServerGUI.AdministrationForm(true, true);
            _form.Show();
        }

        private void Answer(Form form)
        {
            switch (form.GetType().Name)
            {
                case "MessageBoxForm":
                    // The OK button closes the message box, and the return skips the DialogResult
                    // assignment below.
                    form.Controls.OfType<Button>().First(x => x.Text == "OK").PerformClick();
                    return;
                case "AdministrationEntry":
                    // The queued action only fills fields; the DialogResult below closes the
                    // entry.
                    _entryAnswers.Dequeue()(form);
                    break;
                case "AutoDetectDevice":
                    // Single fails the test unless the search list holds exactly one row for
                    // 127.0.0.3.
                    Get<ListView>(form, "listViewDevices").Items.Cast<ListViewItem>().Single(x => x.Text == "127.0.0.3").Selected = true;
                    break;
                case "ModbusValuesFrom":
                    Get<RadioButton>(form, "rbVA5xx").Checked = true;
                    break;
                case "ValuesVA5xx":
                    // Every listed value is selected, so the dialog hands over all the values it
                    // offers.
                    Get<ListView>(form, "listViewValues").Items.Cast<ListViewItem>().ToList().ForEach(x => x.Selected = true);
                    break;
            }
            // Setting DialogResult on a modal form ends its ShowDialog with OK, and control goes
            // back to the waiting handler.
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Selects the node of the given kind whose text starts with sText (the first one if sText is null).
        /// </summary>
        private void Select(string sKind, string sText)
        {
            TreeView tree = Get<TreeView>(_form, "treeViewAdministration");
            // The lambda is declared as null first so that its own body can call it recursively.
            Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
            // Flattens the tree depth first: each node, then every node below it.
            all = nodes => nodes.Cast<TreeNode>().SelectMany(x => new[] { x }.Concat(all(x.Nodes)));
            // Name holds the node kind; the tests use "areas", "area", "device", "users" and
            // "user". First throws if no node matches.
            tree.SelectedNode = all(tree.Nodes).First(x => x.Name == sKind && (sText == null || x.Text.StartsWith(sText)));
        }

        private static void Fill(Form entry, string sName, string sField, object oValue)
        {
            Get<TextBox>(entry, "txtName").Text = sName;
            // Without a field, only the name is typed.
            if (sField != null)
            {
                Control control = Get<Control>(entry, sField);
                // A NumericUpDown takes a decimal Value, so the 2 for numUpDownNumber becomes 2m;
                // any other control gets the value as text.
                if (control is NumericUpDown)
                {
                    ((NumericUpDown)control).Value = Convert.ToDecimal(oValue);
                }
                else
                {
                    control.Text = Convert.ToString(oValue);
                }
            }
        }

        private static DataRow[] ValuesOf(int i32DeviceID)
        {
            // The VA5xx value table holds the values of every VA5xx device, so the rows are
            // narrowed to one device ID.
            return DbHandler.Instance.GetValue(E_DEV_TYP.VA5xx).Select().Where(x => Convert.ToInt32(x["deviceID"]) == i32DeviceID).ToArray();
        }

        [Fact]
        public void AreaIsAdded()
        {
            // Eight hex digits of a new Guid make the area name unique to this run.
            string sArea = "Hall " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Open();
            // Queued before the click, because btnAdd_Click opens the entry and waits for it.
            _entryAnswers.Enqueue(entry => Fill(entry, sArea, "txtDescription", "North side"));
            Select("areas", null);
            Click(_form, "btnAdd_Click");

            // The check goes through DbHandler, so the row must be in the database and not only in
            // the tree.
            Assert.Contains(DbHandler.Instance.GetArea().Select(), x => (string)x["name"] == sArea && (string)x["description"] == "North side");
        }

        [Fact]
        public void DeviceFromTheSearchIsAddedWithItsValues()
        {
            string sArea = "Det " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The area's new ID places both devices and later finds the added one.
            int i32AreaID = DbHandler.Instance.InsertArea(sArea, "");
            // a VA5xx listed before the new one: ValuesVA5xx lists the values of both
            int i32OtherID = DbHandler.Instance.InsertDevice(IpUtils.DottedDevimalIPv4ToI32("127.0.0.5"), 2, "Other", "", i32AreaID, E_DEV_TYP.VA5xx);
            // the search result AutoDetectDevice shows again (the native search library is not found from
            // the shadow copies of the test run)
            typeof(OMServerGUI.Modbus.AutoDetectDevice).GetField("_aDestination", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new[] { new ListViewItem(new[] { "127.0.0.2", "DS500", "02-00-00-00-00-02" }), new ListViewItem(new[] { "127.0.0.3", "VA5xx", "02-00-00-00-00-03" }) });
            Open();
            // The 2 typed here comes back below as the device's ModbusID.
            _entryAnswers.Enqueue(entry => Fill(entry, "Flow meter", "numUpDownNumber", 2));
            // With an area node selected, Add creates a device in that area.
            Select("area", sArea);
            Click(_form, "btnAdd_Click");

            // Single fails if the click made no device called "Flow meter" in the area, or made
            // two.
            DataRow device = DbHandler.Instance.GetDevices().Select().Single(x => Convert.ToInt32(x["AreaID"]) == i32AreaID && (string)x["name"] == "Flow meter");
            // The IP address and type come from the search row that Answer picked, and the
            // ModbusID from the entry.
            Assert.Equal(new object[] { IpUtils.DottedDevimalIPv4ToI32("127.0.0.3"), 2, (int)E_DEV_TYP.VA5xx },
                new object[] { Convert.ToInt32(device["IPAddress"]), Convert.ToInt32(device["ModbusID"]), Convert.ToInt32(device["Typ"]) });
            DataRow[] aValue = ValuesOf(Convert.ToInt32(device["deviceID"]));
            // The values are stored in the order the dialog listed them, numbered from 1.
            Assert.Equal(new[] { "1: Velocity", "2: Flow", "3: Consumpt. ", "4: Gas Temp" }, aValue.Select(x => (string)x["name"]));
            DataRow flow = aValue[1];
            // Page is the high byte and line the low byte of the register address, so page << 8 |
            // line must give back START_ADR_FLOW_VAL.
            Assert.Equal(VA5xxDef.START_ADR_FLOW_VAL, (Convert.ToInt32(flow["page"]) << 8) | Convert.ToInt32(flow["line"]));
            // The other device's values were listed and selected too, yet none is stored for it.
            Assert.Empty(ValuesOf(i32OtherID));
        }

        [Fact]
        public void DeviceIsDeletedWithItsValues()
        {
            int i32AreaID = DbHandler.Instance.InsertArea("Del " + Guid.NewGuid().ToString("N").Substring(0, 8), "");
            int i32DeviceID = DbHandler.Instance.InsertDevice(IpUtils.DottedDevimalIPv4ToI32("127.0.0.3"), 2, "Doomed", "", i32AreaID, E_DEV_TYP.VA5xx);
            // Page and line split START_ADR_FLOW_VAL into its high and low byte, the same split
            // the search test reads back.
            int i32ValueID = DbHandler.Instance.InsertValue("Flow", i32DeviceID, 1, (byte)E_UNIT_IDX.UNIT_IDX_CUBICMETRE_PER_HOUR, "", 0, 2,
                (byte)(VA5xxDef.START_ADR_FLOW_VAL >> 8), unchecked((byte)VA5xxDef.START_ADR_FLOW_VAL), false, 0, 0, 1, 0, 0, false, 0, 0, 1, 0, 0, 0, "");
            // With a measurement stored, the deletion must also clear the data table for this
            // value.
            DbHandler.Instance.InsertData(i32ValueID, DateTime.Now, 1, 1, 1, false, false);
            Open();
            Select("device", "Doomed");
            Click(_form, "btnDelete_Click");
            // Deleting is finished once the form clears _waitForm; PumpUntil keeps messages
            // flowing until then, with a limit of 60000.
            PumpUntil(() => Get<object>(_form, "_waitForm") == null, 60000);

            Assert.DoesNotContain(DbHandler.Instance.GetDevices().Select(), x => Convert.ToInt32(x["deviceID"]) == i32DeviceID);
            Assert.Empty(ValuesOf(i32DeviceID));
            // COUNT(*) goes through Convert.ToInt64 because the boxed type of the scalar varies
            // with the database driver.
            Assert.Equal(0L, Convert.ToInt64(TestDatabase.Scalar("SELECT COUNT(*) FROM data WHERE valueID = @p0", i32ValueID)));
        }

        [Fact]
        public void UserIsAddedWithAnAreaThatGetAccessDataShows()
        {
            string sUser = "op" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int i32AreaID = DbHandler.Instance.InsertArea("Usr " + Guid.NewGuid().ToString("N").Substring(0, 8), "");
            Open();
            _entryAnswers.Enqueue(entry =>
            {
                Fill(entry, sUser, "txtPassword", "secret");
                // The 3 comes back as the user's access level.
                Get<NumericUpDown>(entry, "numUpDownNumber").Value = 3;
            });
            Select("users", null);
            Click(_form, "btnAdd_Click");
            // The second Add runs on the new user's node; that entry offers the areas in cbChoice
            // as KeyValuePair items of ID and name.
            _entryAnswers.Enqueue(entry =>
            {
                ComboBox areas = Get<ComboBox>(entry, "cbChoice");
                // Single throws unless the new area is offered exactly once.
                areas.SelectedItem = areas.Items.Cast<KeyValuePair<int, string>>().Single(x => x.Key == i32AreaID);
            });
            Select("user", sUser);
            Click(_form, "btnAdd_Click");

            AccessData access = new AccessData();
            // GetAccessData fills access by ref and returns true for a known user.
            Assert.True(DbHandler.Instance.GetAccessData(sUser, ref access));
            // The user ends up with exactly one area, the one that was chosen.
            Assert.Equal(new object[] { "secret", (byte)3, i32AreaID }, new object[] { access.user.sPassword, access.user.u8AccessLevel, access.area.Cast<int>().Single() });
        }
    }
}
