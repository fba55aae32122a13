/*
 * Runs the administration window: the menu opens modal configuration, database and Modbus dialogs,
 * the Databases tab runs database scripts in the background, and the other tab keeps a tree of
 * areas, devices, values and users in step with the database. Long script runs follow a fixed
 * path: the button handler shows a WaitForScript window, hands its handlers to DbHandler, and the
 * asynchronous callback marshals the end back with BeginInvoke to DatabaseScriptFinished, which
 * releases the shared fields _waitForScript, _scriptConnection and _sTempScriptPath. Device
 * deletion uses the same pattern with the Wait form and DeleteDeviceFinished. Every tree change
 * ends by rebuilding the whole tree with LoadAdministration, so no node is patched in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using OMServerGUI.Config;
using OMServerGUI.Database;
using OMServerGUI.Modbus;
using OMServerGUI.Properties;
using OMServerGUI.Test;
using OMServerGUI.XML;
using ZallaLin;
using ZallaLin.DB;
using ZallaLin.Extensions;
using ZallaLin.Forms;
using ZallaLin.GaldeRio;

namespace OMServerGUI
{
    /// <summary>
    /// Main window of the administration tool. Its menu opens the configuration, database and Modbus
    /// dialogs; the tab "Databases" creates a database from CreateCSDatabase.sql, imports a dump and
    /// deletes a database; the tab "Areas, devices, values and users" shows the areas with their devices
    /// and values and the users with their areas, and adds, edits and deletes them. Without login (bLogOn
    /// false) nothing that changes data or settings can be started; the dialogs that take xIsLoggedIn
    /// open read-only.
    /// </summary>
    public partial class AdministrationForm : RestorableForm
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor; it gates the add, edit and delete buttons and is passed to
        /// the dialogs that open read-only without login.
        /// </summary>
        private readonly bool _xIsLoggedOn;
        /// <summary>
        /// Non-null only while a create or import script runs; its ScriptError, ScriptCompleted and
        /// StatementExecuted handlers are given to DbHandler, so it must exist before a script is
        /// started.
        /// </summary>
        private WaitForScript _waitForScript;
        /// <summary>
        /// Set only by btnCreateDatabase_Click and disposed and cleared in DatabaseScriptFinished;
        /// an import leaves it null.
        /// </summary>
        private MySqlConnection _scriptConnection;
        /// <summary>
        /// Path returned by the dump parser; DatabaseScriptFinished deletes that file and clears
        /// the field once the import ends or fails.
        /// </summary>
        private string _sTempScriptPath;
        /// <summary>
        /// Non-null only while a device deletion runs; DeleteDeviceFinished closes it.
        /// </summary>
        private Wait _waitForm;

        /// <summary>
        /// Text of the add button by the kind of the selected node.
        /// </summary>
        private static readonly Dictionary<string, string> _addTexts = new Dictionary<string, string>
        {
            { "areas", "Add area ..." }, { "area", "Add device ..." }, { "device", "Add values ..." }, { "value", "Add values ..." },
            { "users", "Add user ..." }, { "user", "Assign area ..." }, { "userArea", "Assign area ..." }
        };
        #endregion

        #region Constructor
        /// <summary>
        /// bLogOn decides what may change data; bIsAdmin is not used in the code shown.
        /// </summary>
        public AdministrationForm(bool bLogOn, bool bIsAdmin)
        {
            // Must come first: the controls set below are created here.
            InitializeComponent();

            _xIsLoggedOn = bLogOn;
            // Only these two database menu items and the database tab depend on login; export,
            // memory test and the Modbus menu stay enabled, and the SMS and alarm text dialogs get
            // the flag themselves.
            toolStripMenuItemDatabaseConfiguration.Enabled = bLogOn;
            toolStripMenuItemDeleteData.Enabled = bLogOn;
            toolStripMenuItemPackDatabase.Enabled = bLogOn;
            EnableDatabaseButtons(bLogOn);
            // The tree stays usable read-only; EnableAdministration enables the add, edit and
            // delete buttons only when logged on.
            EnableAdministration(true);
            if (!bLogOn)
            {
                Text += " (read only)";
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Opens a dialog made by createForm modally; errors while making or showing it are reported.
        /// </summary>
        private void OpenDialog(Func<Form> createForm)
        {
            // Catches failures from both createForm and ShowDialog, so an error while reading the
            // settings for a dialog gives a message box, not a crash.
            try
            {
                // The using block disposes the modal form once it closes; ShowDialog does not
                // dispose it.
                using (Form form = createForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadSchemas()
        {
            // Setting DataSource replaces the whole list, so the selection is lost after each
            // reload.
            listBoxSchemas.DataSource = DbHandler.Instance.GetSchemas();
        }

        /// <summary>
        /// Also called with false while a script runs, so a second script cannot start until
        /// DatabaseScriptFinished enables them again.
        /// </summary>
        private void EnableDatabaseButtons(bool xEnabled)
        {
            txtSchemaName.Enabled = xEnabled;
            btnCreateDatabase.Enabled = xEnabled;
            btnImportDatabase.Enabled = xEnabled;
            btnDeleteDatabase.Enabled = xEnabled;
        }

        /// <summary>
        /// Shows the progress window whose handlers the script runs report to.
        /// </summary>
        private void ShowWaitForScript()
        {
            // Done before the window is created, so the buttons stay off for the whole run.
            EnableDatabaseButtons(false);
            _waitForScript = new WaitForScript();
            // Non-modal, so the UI thread keeps pumping messages and the callbacks' BeginInvoke
            // calls can reach DatabaseScriptFinished.
            _waitForScript.Show(this);
        }

        /// <summary>
        /// Imports a dump made by ExportDatabase into the database it names: the dump is first copied
        /// without its DROP TABLE statements and with CREATE TABLE IF NOT EXISTS, so existing data stays.
        /// </summary>
        private void ImportDatabase(string sDumpFilePath)
        {
            // Shown before parsing starts because ParseScriptCallback reads the handlers of
            // _waitForScript.
            ShowWaitForScript();
            AsyncParseDatabaseDumpScript parseScript = new AsyncParseDatabaseDumpScript(sDumpFilePath);
            // The parser passes itself as the state object so ParseScriptCallback can call
            // EndParseScript on it.
            parseScript.BeginParseScript(ParseScriptCallback, parseScript);
        }

        /// <summary>
        /// Runs when parsing has ended, possibly on a worker thread; it chains straight into the
        /// import without returning to the UI thread.
        /// </summary>
        private void ParseScriptCallback(IAsyncResult ar)
        {
            try
            {
                // Kept in the field before the import starts, so the temporary file is deleted
                // even if ImportDatabase throws.
                _sTempScriptPath = ((AsyncParseDatabaseDumpScript)ar.AsyncState).EndParseScript(ar);
                // DatabaseScriptCallback is used for both the import and the create script, so
                // both end in DatabaseScriptFinished.
                DbHandler.Instance.ImportDatabase(_sTempScriptPath, _waitForScript.ScriptError, _waitForScript.ScriptCompleted,
                    _waitForScript.StatementExecuted, DatabaseScriptCallback);
            }
            catch (Exception ex)
            {
                // A failure here never reaches DatabaseScriptCallback, so the cleanup is posted to
                // the UI thread from this method.
                BeginInvoke(new Action<Exception>(DatabaseScriptFinished), ex);
            }
        }

        /// <summary>
        /// Expects AsyncState to be the AsyncDatabaseScript that ran; EndExecuteScript rethrows a
        /// failure of the script.
        /// </summary>
        private void DatabaseScriptCallback(IAsyncResult ar)
        {
            // Stays null on success; DatabaseScriptFinished shows a message only when it is set.
            Exception exception = null;
            try
            {
                ((AsyncDatabaseScript)ar.AsyncState).EndExecuteScript(ar);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            // BeginInvoke posts to the UI thread, which closes forms and touches controls; the
            // callback itself may run on another thread.
            BeginInvoke(new Action<Exception>(DatabaseScriptFinished), exception);
        }

        /// <summary>
        /// Runs on the UI thread when a script has ended or failed: closes the progress window, the
        /// connection and the temporary script, and lists the databases again.
        /// </summary>
        private void DatabaseScriptFinished(Exception exception)
        {
            // Also called directly from button handlers on the UI thread when a script could not
            // be started, so every field may still be null here.
            try
            {
                if (_waitForScript != null)
                {
                    _waitForScript.Close();
                    // Each field is cleared after it is released, so a repeated call releases
                    // nothing twice.
                    _waitForScript = null;
                }
                if (_scriptConnection != null)
                {
                    _scriptConnection.Dispose();
                    _scriptConnection = null;
                }
                if (_sTempScriptPath != null)
                {
                    File.Delete(_sTempScriptPath);
                    _sTempScriptPath = null;
                }
                // Buttons come back before the reload so the form is usable again even if reading
                // the schemas throws into the catch below.
                EnableDatabaseButtons(true);
                LoadSchemas();
                if (exception != null)
                {
                    // Only the message of a script error is shown; the catch below shows the full
                    // exception text of a failure in this cleanup.
                    MessageBox.Show(this, exception.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// The database is read here, not in the constructor; if reading the schemas throws, the
        /// tree is not loaded.
        /// </summary>
        private void AdministrationForm_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = NAMING.ICON;
                LoadSchemas();
                LoadAdministration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void AdministrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the settings, among them the window state bound to
            // AdministrationFormWindowRestoreState in InitializeComponent.
            Settings.Default.Save();
        }

        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripMenuItemDatabaseConfiguration_Click(object sender, EventArgs e)
        {
            // The settings are read inside the lambda, so a failure reading them is reported by
            // OpenDialog like a failure of the dialog.
            OpenDialog(() =>
            {
                string sHostName = string.Empty, sDbName = string.Empty, sUsername = string.Empty, sPassword = string.Empty;
                int i32Port = 0, i32Interval = 0, i32Factor = 0;
                // Fills the locals through ref; the initial empty strings and zeros are what the
                // form gets for any value it leaves untouched.
                ConfigXML.ReadDbConfig(ref sHostName, ref i32Port, ref sDbName, ref sUsername, ref sPassword, ref i32Interval, ref i32Factor);
                return new ConfigurationDatabaseForm(sHostName, i32Port, sDbName, sUsername, sPassword, i32Interval, i32Factor);
            });
        }

        private void toolStripMenuItemSmsGateway_Click(object sender, EventArgs e)
        {
            // The login flag is passed on, so without login this dialog can be viewed but not
            // changed.
            OpenDialog(() => new ConfigurationSMSGateway(_xIsLoggedOn));
        }

        private void toolStripMenuItemAlarmTexts_Click(object sender, EventArgs e)
        {
            OpenDialog(() => new ConfigAlarmText(_xIsLoggedOn));
        }

        private void toolStripMenuItemDeleteData_Click(object sender, EventArgs e)
        {
            OpenDialog(() => new DeleteData());
        }

        private void toolStripMenuItemPackDatabase_Click(object sender, EventArgs e)
        {
            OpenDialog(() => new PackDatabase());
        }

        private void toolStripMenuItemExportDatabase_Click(object sender, EventArgs e)
        {
            OpenDialog(() => new ExportDatabase());
        }

        private void toolStripMenuItemTestDatabaseMemory_Click(object sender, EventArgs e)
        {
            OpenDialog(() => new TestDatabaseMemory());
        }

        /// <summary>
        /// Searches the network for devices; for the device chosen there, its Modbus IDs.
        /// </summary>
        private void toolStripMenuItemDetectDevices_Click(object sender, EventArgs e)
        {
            try
            {
                // Stays empty when the search is cancelled, which skips the Modbus ID search
                // below.
                string sIp = string.Empty;
                E_DEV_TYP eDevTyp = E_DEV_TYP.DS300;
                using (AutoDetectDevice autoDetectDevice = new AutoDetectDevice())
                {
                    if (autoDetectDevice.ShowDialog(this) == DialogResult.OK)
                    {
                        sIp = autoDetectDevice.GetSelectedDevice();
                        eDevTyp = autoDetectDevice.GetDeviceType();
                    }
                }
                // Only a chosen DS300 leads on to the Modbus ID search; other device types end
                // after the network search.
                if (sIp.Length > 0 && eDevTyp == E_DEV_TYP.DS300)
                {
                    OpenDialog(() => new AutoSearchModbusID(sIp, eDevTyp));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the values of the devices of the family chosen first.
        /// </summary>
        private void toolStripMenuItemDetectValues_Click(object sender, EventArgs e)
        {
            try
            {
                // The family dialog is disposed before the detect form opens, so only the chosen
                // type is kept.
                E_DEV_TYP eDevTyp;
                using (ModbusValuesFrom modbusValuesFrom = new ModbusValuesFrom())
                {
                    if (modbusValuesFrom.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    eDevTyp = modbusValuesFrom.GetDeviceTyp();
                }
                // Same mapping as AddValues: DS300 to AutoDetectValuesDS300, OTHER to
                // AutoDetectValues, every other type to ValuesVA5xx.
                switch (eDevTyp)
                {
                    case E_DEV_TYP.DS300:
                        OpenDialog(() => new AutoDetectValuesDS300());
                        break;
                    case E_DEV_TYP.OTHER:
                        OpenDialog(() => new AutoDetectValues());
                        break;
                    default:
                        OpenDialog(() => new ValuesVA5xx());
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates the database named in txtSchemaName and runs CreateCSDatabase.sql in it.
        /// </summary>
        private void btnCreateDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimmed, so a name of spaces only counts as empty and is rejected.
                string sSchemaName = txtSchemaName.Text.Trim();
                if (sSchemaName.Length == 0)
                {
                    MessageBox.Show(this, "Please enter the name of the new database.", "Name empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The connection is kept in _scriptConnection until DatabaseScriptFinished
                // disposes it; if creating the schema throws, no wait window opens and the catch
                // cleans up.
                _scriptConnection = DbHandler.Instance.CreateNewShema(sSchemaName);
                ShowWaitForScript();
                // Runs asynchronously; the handlers report progress into the wait window and
                // DatabaseScriptCallback ends the run.
                DbHandler.Instance.RunMySQLCreateScriptFile(_scriptConnection, sSchemaName, _waitForScript.ScriptError,
                    _waitForScript.ScriptCompleted, _waitForScript.StatementExecuted, DatabaseScriptCallback);
            }
            catch (Exception ex)
            {
                // Called directly, not through BeginInvoke, because this handler already runs on
                // the UI thread.
                DatabaseScriptFinished(ex);
            }
        }

        private void btnImportDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    // The leading space makes the filter's display text start with a blank; only
                    // files ending in .sql are listed.
                    openFileDialog.Filter = @" (*.sql)|*.sql";
                    if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        ImportDatabase(openFileDialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                DatabaseScriptFinished(ex);
            }
        }

        private void btnDeleteDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing selected means nothing to delete, with no message.
                if (listBoxSchemas.SelectedItem == null)
                {
                    return;
                }
                // The list is bound to the result of GetSchemas, so ToString of the item is used
                // as the schema name.
                string sSchemaName = listBoxSchemas.SelectedItem.ToString();
                if (MessageBox.Show(this, "The database " + sSchemaName + " with all its data will be deleted." + Environment.NewLine + Environment.NewLine +
                    "This Operation cannot be undone!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    DbHandler.Instance.DeleteDatabase(sSchemaName);
                    // The list is reloaded only after a confirmed deletion; a cancel leaves it as
                    // it was.
                    LoadSchemas();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Areas, devices, values and users
        /// <summary>
        /// Fills the tree: under "Areas" each area with its devices and their values, under "Users" each
        /// user with the areas assigned. A node holds its database row in Tag and its kind in Name
        /// ("area", "device", "value", "user", "userArea"; the roots "areas" and "users").
        /// </summary>
        private void LoadAdministration()
        {
            // BeginUpdate with EndUpdate below keeps the tree from redrawing for each node added.
            treeViewAdministration.BeginUpdate();
            treeViewAdministration.Nodes.Clear();
            // Nodes.Add(key, text) stores the key in Name; the code uses that Name as the node's
            // kind.
            TreeNode areas = treeViewAdministration.Nodes.Add("areas", "Areas");
            TreeNode users = treeViewAdministration.Nodes.Add("users", "Users");
            // Read once for all areas and filtered per area below, instead of one query per area.
            DataTable devices = DbHandler.Instance.GetDevices();
            // Collects the value rows of every device type into one array by calling GetValue once
            // for each member of E_DEV_TYP.
            DataRow[] aValue = Enum.GetValues(typeof(E_DEV_TYP)).Cast<E_DEV_TYP>().SelectMany(x => DbHandler.Instance.GetValue(x).Select()).ToArray();
            foreach (DataRow area in DbHandler.Instance.GetArea().Rows)
            {
                TreeNode areaNode = AddNode(areas, "area", area, area["name"]);
                // DataTable.Select with a filter expression; the AreaID is joined in as text, so
                // the device rows are matched by number.
                foreach (DataRow device in devices.Select("AreaID = " + area["AreaID"]))
                {
                    // The IP address is stored as Int32 and the type as a byte; for example the
                    // label reads name (dotted IP, type description, Modbus ID n).
                    TreeNode deviceNode = AddNode(areaNode, "device", device, string.Format("{0} ({1}, {2}, Modbus ID {3})", device["name"],
                        IpUtils.Int32IPv4ToDottedDecimalString(Convert.ToInt32(device["IPAddress"])), ((E_DEV_TYP)Convert.ToByte(device["Typ"])).ToDescription(), device["ModbusID"]));
                    // Both IDs are converted to Int32 because the columns of different tables may
                    // have different numeric types.
                    foreach (DataRow value in aValue.Where(x => Convert.ToInt32(x["deviceID"]) == Convert.ToInt32(device["deviceID"])))
                    {
                        AddNode(deviceNode, "value", value, value["name"]);
                    }
                }
            }
            foreach (DataRow user in DbHandler.Instance.GetUser().Rows)
            {
                TreeNode userNode = AddNode(users, "user", user, string.Format("{0} (access level {1})", user["name"], user["access"]));
                // The areas of each user are read by user name, one query per user.
                foreach (DataRow area in DbHandler.Instance.GetAreaByUser(Convert.ToString(user["name"])).Rows)
                {
                    AddNode(userNode, "userArea", area, area["name"]);
                }
            }
            // ExpandAll comes before EndUpdate so the whole tree is drawn once, opened.
            treeViewAdministration.ExpandAll();
            treeViewAdministration.EndUpdate();
            // Selecting the root raises AfterSelect, which sets the add button text and disables
            // edit and delete for a root; this is why the tree is always reloaded after
            // EnableAdministration.
            treeViewAdministration.SelectedNode = areas;
        }

        /// <summary>
        /// Static helper used for every non-root node; the row in Tag is what the edit and delete
        /// handlers read their columns from.
        /// </summary>
        private static TreeNode AddNode(TreeNode parent, string sKind, DataRow row, object oText)
        {
            TreeNode node = parent.Nodes.Add(sKind, Convert.ToString(oText));
            node.Tag = row;
            return node;
        }

        /// <summary>
        /// The row of the selected node or of its parent of the kind sKind; null if there is none.
        /// </summary>
        private DataRow GetSelected(string sKind)
        {
            // Walks up from the selection, so a value node answers "device" with its device row
            // and a userArea node answers "user" with its user row.
            for (TreeNode node = treeViewAdministration.SelectedNode; node != null; node = node.Parent)
            {
                if (node.Name == sKind)
                {
                    // Roots have no row; this returns null for them and for any kind not on the
                    // path.
                    return (DataRow)node.Tag;
                }
            }
            return null;
        }

        /// <summary>
        /// The areas as choices of an AdministrationEntry.
        /// </summary>
        private static List<KeyValuePair<int, string>> GetAreaChoices()
        {
            // The key is the AreaID and the text the area name; the same list is used for a new
            // assignment and for moving a device.
            return DbHandler.Instance.GetArea().Select().Select(x => new KeyValuePair<int, string>(Convert.ToInt32(x["AreaID"]), Convert.ToString(x["name"]))).ToList();
        }

        private void EnableAdministration(bool xEnabled)
        {
            treeViewAdministration.Enabled = xEnabled;
            // Off whenever the tree is off, and without login never on.
            btnAdd.Enabled = btnEdit.Enabled = btnDelete.Enabled = xEnabled && _xIsLoggedOn;
        }

        /// <summary>
        /// Adds a device to the area: the IP address and type chosen in the network search, for a DS300
        /// the Modbus ID found by AutoSearchModbusID; name, description and Modbus ID are asked for.
        /// Then the values of the new device are chosen.
        /// </summary>
        private void AddDevice(int i32AreaID)
        {
            string sIp;
            E_DEV_TYP eDevTyp;
            // Kept at 1 for non-DS300 devices, which skip the Modbus ID search; the entry form can
            // change it.
            int i32ModbusID = 1;
            using (AutoDetectDevice autoDetectDevice = new AutoDetectDevice())
            {
                // An OK with no device chosen is treated like a cancel.
                if (autoDetectDevice.ShowDialog(this) != DialogResult.OK || autoDetectDevice.GetSelectedDevice().Length == 0)
                {
                    return;
                }
                sIp = autoDetectDevice.GetSelectedDevice();
                eDevTyp = autoDetectDevice.GetDeviceType();
            }
            if (eDevTyp == E_DEV_TYP.DS300)
            {
                using (AutoSearchModbusID autoSearchModbusID = new AutoSearchModbusID(sIp, eDevTyp))
                {
                    // GetSelectedModbusID overwrites i32ModbusID only through ref; a false return
                    // also ends without storing a device.
                    if (autoSearchModbusID.ShowDialog(this) != DialogResult.OK || !autoSearchModbusID.GetSelectedModbusID(ref i32ModbusID))
                    {
                        return;
                    }
                }
            }
            int i32DeviceID;
            // The form opens with the IP in its title and the type description as the suggested
            // name.
            using (AdministrationEntry entry = new AdministrationEntry("Device " + sIp, eDevTyp.ToDescription(), string.Empty))
            {
                // Limited to 0 to 247, so the cast to byte below cannot overflow.
                entry.ShowNumber("Modbus ID:", 0, 247, i32ModbusID);
                if (entry.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // The device is stored before its values are chosen, so a cancel in AddValues
                // leaves the device without values.
                i32DeviceID = DbHandler.Instance.InsertDevice(IpUtils.DottedDevimalIPv4ToI32(sIp), (byte)entry.i32Number, entry.sName, entry.sDescription, i32AreaID, eDevTyp);
            }
            // Called after the using block, so the entry form is closed before the value dialogs
            // open.
            AddValues(i32DeviceID, eDevTyp);
        }

        /// <summary>
        /// Adds values to the device: the device family is chosen in ModbusValuesFrom, the values in the
        /// detect form of that family. These forms list the values of all devices of the family, each
        /// device under its own heading; of the values chosen, those listed for this device are stored
        /// (AddValuesDS300, AddValuesDS500, AddValuesVA5xx return how many, -1 if the form was cancelled).
        /// </summary>
        private void AddValues(int i32DeviceID, E_DEV_TYP eDevTyp)
        {
            using (ModbusValuesFrom modbusValuesFrom = new ModbusValuesFrom())
            {
                if (modbusValuesFrom.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // A family other than the device's type is refused, as the detect forms of another
                // family would list other devices.
                if (modbusValuesFrom.GetDeviceTyp() != eDevTyp)
                {
                    MessageBox.Show(this, "The device is a " + eDevTyp.ToDescription() + ".", Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            int i32Count = 0;
            switch (eDevTyp)
            {
                case E_DEV_TYP.DS300:
                    i32Count = AddValuesDS300(i32DeviceID);
                    break;
                case E_DEV_TYP.OTHER:
                    i32Count = AddValuesDS500(i32DeviceID);
                    break;
                default:
                    i32Count = AddValuesVA5xx(i32DeviceID);
                    break;
            }
            // Only a count of 0 gives this message; -1 from a cancelled form ends silently.
            if (i32Count == 0)
            {
                MessageBox.Show(this, "No value of this device was chosen.", "Values", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The value chosen in AutoDetectValuesDS300, if it is listed under the heading of the device.
        /// </summary>
        private int AddValuesDS300(int i32DeviceID)
        {
            // Filled through ref by GetSelectedValue; its fields are only used after the heading
            // check below passes.
            AutoDetectValuesDS300.MODBUS_DATA data = new AutoDetectValuesDS300.MODBUS_DATA();
            using (AutoDetectValuesDS300 autoDetectValuesDS300 = new AutoDetectValuesDS300())
            {
                if (autoDetectValuesDS300.ShowDialog(this) != DialogResult.OK)
                {
                    return -1;
                }
                // The value counts only when its heading string equals GetDeviceHeading exactly,
                // so it must belong to this device.
                if (!autoDetectValuesDS300.GetSelectedValue(ref data) || data.sDevice != GetDeviceHeading(i32DeviceID))
                {
                    return 0;
                }
            }
            // The name is the display number and the unit, for example 3 with unit description U
            // gives "3: U".
            InsertValue(data.i32NrDisplay + ": " + data.eUnit.ToDescription(), i32DeviceID, (byte)data.i32NrDisplay, data.eUnit, data.eUnit.ToDescription(), data.eDataType,
                (byte)data.ePointPos, (byte)data.i32DisplayPage, (byte)data.i32DisplayLine, (byte)data.eChannel, data.eChannel.ToDescription());
            return 1;
        }

        /// <summary>
        /// The values chosen in AutoDetectValues (DS400/DS500). Its rows are text only: value ("A1-1",
        /// display number 1; "A1-5" of the extended values, 65), channel name, short name, long name,
        /// data type, unit, unit name, point position. They carry no device, so all are stored.
        /// </summary>
        private int AddValuesDS500(int i32DeviceID)
        {
            // Filled through ref by GetSelectedValue; read only after that returns true.
            ListViewItem[] aItem = null;
            using (AutoDetectValues autoDetectValues = new AutoDetectValues())
            {
                if (autoDetectValues.ShowDialog(this) != DialogResult.OK)
                {
                    return -1;
                }
                if (!autoDetectValues.GetSelectedValue(ref aItem))
                {
                    return 0;
                }
            }
            foreach (ListViewItem item in aItem)
            {
                // A text found in the first list at index i gets display number i + 1; otherwise
                // its index in the second list plus 65, and a text in neither gives -1 + 65 = 64.
                int i32Index = Array.IndexOf(global::Modbus.DS500.asValueStatus1, item.Text);
                int i32NrDisplay = i32Index >= 0 ? i32Index + 1 : Array.IndexOf(global::Modbus.DS500.asValueStatus2, item.Text) + 65;
                // Columns 3 to 7 hold long name, data type, unit, unit name and point position;
                // FromDescription throws if a description matches no enum member, and the
                // exception reaches the handler's message box.
                InsertValue(item.SubItems[3].Text, i32DeviceID, (byte)i32NrDisplay, FromDescription<E_UNIT_IDX>(item.SubItems[5].Text), item.SubItems[6].Text,
                    (E_DISPL_VAL_DATA_TYPE)FromDescription<global::Modbus.E_DATA_TYPE>(item.SubItems[4].Text), byte.Parse(item.SubItems[7].Text), 0, 0,
                    (byte)((i32NrDisplay - 1) % 64 / 4), item.SubItems[1].Text);
            }
            // Every chosen item is stored, so the count is the whole selection.
            return aItem.Length;
        }

        /// <summary>
        /// The values chosen in ValuesVA5xx that belong to the device.
        /// </summary>
        private int AddValuesVA5xx(int i32DeviceID)
        {
            VA5xxValue[] aValue = null;
            using (ValuesVA5xx valuesVA5xx = new ValuesVA5xx())
            {
                if (valuesVA5xx.ShowDialog(this) != DialogResult.OK)
                {
                    return -1;
                }
                if (!valuesVA5xx.GetSelectedValue(ref aValue))
                {
                    return 0;
                }
            }
            // The form may return values of several devices; only those whose i32DeviceID is this
            // device are kept and counted.
            VA5xxValue[] aDeviceValue = aValue.Where(x => x.i32DeviceID == i32DeviceID).ToArray();
            foreach (VA5xxValue value in aDeviceValue)
            {
                InsertValue(value.sName, i32DeviceID, value.byDisplayNr, value.eUnit, value.sUnit, value.eTyp, value.byPointPos, value.byPage, value.byLine,
                    value.byChannel, value.sChannelName);
            }
            return aDeviceValue.Length;
        }

        /// <summary>
        /// Stores a value with both alarms off (alarm text 1).
        /// </summary>
        private static void InsertValue(string sName, int i32DeviceID, byte u8NrDisplay, E_UNIT_IDX eUnit, string sUnitName, E_DISPL_VAL_DATA_TYPE eTyp,
            byte u8PointPos, byte u8Page, byte u8Line, byte u8Channel, string sChannelName)
        {
            // Null unit and channel names are stored as empty strings.
            DbHandler.Instance.InsertValue(sName, i32DeviceID, u8NrDisplay, (byte)eUnit, sUnitName ?? string.Empty, (byte)eTyp, u8PointPos, u8Page, u8Line,
                false, 0, 0, 1, 0, 0, false, 0, 0, 1, 0, 0, u8Channel, sChannelName ?? string.Empty);
        }

        /// <summary>
        /// The enum value whose description is sDescription.
        /// </summary>
        private static T FromDescription<T>(string sDescription)
        {
            // The double cast through object is needed because an unconstrained T cannot be cast
            // from Enum directly; First throws when no member matches.
            return (T)(object)Enum.GetValues(typeof(T)).Cast<Enum>().First(x => x.ToDescription() == sDescription);
        }

        /// <summary>
        /// The heading under which the detect forms list the values of a device.
        /// </summary>
        private static string GetDeviceHeading(int i32DeviceID)
        {
            // First throws if the device is not in the table; a device just inserted by AddDevice
            // is expected to be there.
            DataRow row = DbHandler.Instance.GetDeviceWithAreaName().Select().First(x => Convert.ToInt32(x["deviceID"]) == i32DeviceID);
            // Builds "area - device ip:502 ModbusID: n"; the number 502 is fixed here, and
            // AddValuesDS300 compares against this text character by character.
            return string.Format("{0} - {1} {2}:{3} ModbusID: {4}", row["areaName"], row["deviceName"],
                IpUtils.Int32IPv4ToDottedDecimalString(Convert.ToInt32(row["IPAddress"])), 502, row["modbusID"]);
        }

        private void AddUser()
        {
            using (AdministrationEntry entry = new AdministrationEntry("User", string.Empty, string.Empty))
            {
                // The password field starts empty for a new user.
                entry.ShowPassword(string.Empty);
                // Access level limited to 0 to 9 and defaulting to 0.
                entry.ShowNumber("Access level:", 0, 9, 0);
                if (entry.ShowDialog(this) == DialogResult.OK)
                {
                    DbHandler.Instance.InsertUser(entry.sName, entry.i32Number, entry.sPassword, entry.sDescription);
                }
            }
        }

        /// <summary>
        /// Assigns one of the areas not yet assigned to the user.
        /// </summary>
        private void AssignArea(string sUserName)
        {
            // IDs of the areas the user already has, used to leave them out of the choices.
            List<int> ai32Assigned = DbHandler.Instance.GetAreaByUser(sUserName).Select().Select(x => Convert.ToInt32(x["AreaID"])).ToList();
            List<KeyValuePair<int, string>> areas = GetAreaChoices().Where(x => !ai32Assigned.Contains(x.Key)).ToList();
            // With nothing left to assign the form is not opened at all.
            if (areas.Count == 0)
            {
                MessageBox.Show(this, "All areas are assigned to " + sUserName + ".", "Areas", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Null name and description are passed because only the area choice matters here.
            using (AdministrationEntry entry = new AdministrationEntry("Area of " + sUserName, null, null))
            {
                entry.ShowChoice("Area:", areas, 0);
                if (entry.ShowDialog(this) == DialogResult.OK)
                {
                    // i32Choice is the AreaID key of the chosen KeyValuePair.
                    DbHandler.Instance.InsertAreaUser(entry.i32Choice, sUserName);
                }
            }
        }

        /// <summary>
        /// Deletes the device with its values and their data; the Wait form shows while it runs.
        /// </summary>
        private void DeleteDevice(int i32DeviceID)
        {
            // The tree and buttons stay off until DeleteDeviceFinished, so nothing else can change
            // the tree while the deletion runs.
            EnableAdministration(false);
            // DbHandler.DeleteDevice starts the deletion and its result is handed to the Wait
            // form; DeleteDeviceCallback ends it.
            _waitForm = new Wait(DbHandler.Instance.DeleteDevice(i32DeviceID, DeleteDeviceCallback));
            _waitForm.Show(this);
        }

        /// <summary>
        /// Expects AsyncState to be the MySqlCommand that ran the deletion; EndExecuteNonQuery
        /// rethrows its error.
        /// </summary>
        private void DeleteDeviceCallback(IAsyncResult ar)
        {
            Exception exception = null;
            try
            {
                ((MySqlCommand)ar.AsyncState).EndExecuteNonQuery(ar);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            // Marshals to the UI thread, as the callback may run on another thread.
            BeginInvoke(new Action<Exception>(DeleteDeviceFinished), exception);
        }

        /// <summary>
        /// Runs on the UI thread when the device is deleted or the deletion failed.
        /// </summary>
        private void DeleteDeviceFinished(Exception exception)
        {
            try
            {
                // Closed before the tree is reloaded, so a failure while reloading still removes
                // the wait window.
                _waitForm.Close();
                _waitForm = null;
                // Enabled before the reload so the AfterSelect raised by LoadAdministration sets
                // edit and delete for the root.
                EnableAdministration(true);
                LoadAdministration();
                if (exception != null)
                {
                    MessageBox.Show(this, exception.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void treeViewAdministration_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Every Name given to a node in LoadAdministration must be a key of _addTexts,
            // otherwise this lookup throws KeyNotFoundException.
            btnAdd.Text = _addTexts[e.Node.Name];
            // Roots have no parent and no row, so only real entries can be edited or deleted.
            btnEdit.Enabled = btnDelete.Enabled = _xIsLoggedOn && e.Node.Parent != null;
        }

        /// <summary>
        /// Adds what belongs to the selected node: an area, a device to an area, values to a device, a
        /// user, an area to a user.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection the button adds an area, matching the root selected after each
                // reload.
                string sKind = treeViewAdministration.SelectedNode == null ? "areas" : treeViewAdministration.SelectedNode.Name;
                switch (sKind)
                {
                    case "areas":
                        using (AdministrationEntry entry = new AdministrationEntry("Area", string.Empty, string.Empty))
                        {
                            if (entry.ShowDialog(this) == DialogResult.OK)
                            {
                                DbHandler.Instance.InsertArea(entry.sName, entry.sDescription);
                            }
                        }
                        break;
                    case "area":
                        // GetSelected returns the selected area's own row here, as the node kind
                        // is "area".
                        AddDevice(Convert.ToInt32(GetSelected("area")["AreaID"]));
                        break;
                    case "device":
                    case "value":
                        // For a value node this is its parent device, so values are always added
                        // to a device.
                        DataRow device = GetSelected("device");
                        AddValues(Convert.ToInt32(device["deviceID"]), (E_DEV_TYP)Convert.ToByte(device["Typ"]));
                        break;
                    case "users":
                        AddUser();
                        break;
                    default:
                        // Reached for "user" and "userArea"; both find the user row by walking up.
                        AssignArea(Convert.ToString(GetSelected("user")["name"]));
                        break;
                }
                // Reloaded even when a dialog was cancelled, which also resets the selection to
                // the areas root.
                LoadAdministration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edits the selected area, device (name, description, Modbus ID, area), value (name) or user
        /// (description, password, access level; the user of an assigned area).
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // An assigned area has no editable fields of its own, so its user is edited
                // instead.
                string sKind = treeViewAdministration.SelectedNode.Name == "userArea" ? "user" : treeViewAdministration.SelectedNode.Name;
                DataRow row = GetSelected(sKind);
                // Values are given a null description, as their rows are not read for one.
                using (AdministrationEntry entry = new AdministrationEntry("Edit " + sKind, Convert.ToString(row["name"]), sKind == "value" ? null : Convert.ToString(row["description"])))
                {
                    if (sKind == "device")
                    {
                        entry.ShowNumber("Modbus ID:", 0, 247, Convert.ToInt32(row["ModbusID"]));
                        entry.ShowChoice("Area:", GetAreaChoices(), Convert.ToInt32(row["AreaID"]));
                    }
                    else if (sKind == "user")
                    {
                        // The name is read-only because UpdateUser takes the name to find the
                        // user.
                        entry.xIsNameReadOnly = true;
                        entry.ShowPassword(Convert.ToString(row["password"]));
                        entry.ShowNumber("Access level:", 0, 9, Convert.ToInt32(row["access"]));
                    }
                    if (entry.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    switch (sKind)
                    {
                        case "area":
                            DbHandler.Instance.UpdateArea(Convert.ToInt32(row["AreaID"]), entry.sName, entry.sDescription);
                            break;
                        case "device":
                            // IP address and type are taken unchanged from the row; i32Number is
                            // the Modbus ID and i32Choice the AreaID of the area chosen.
                            DbHandler.Instance.UpdateDevice(Convert.ToInt32(row["deviceID"]), Convert.ToInt32(row["IPAddress"]), (byte)entry.i32Number, entry.sName,
                                entry.sDescription, entry.i32Choice, (E_DEV_TYP)Convert.ToByte(row["Typ"]));
                            break;
                        case "value":
                            // Only the name comes from the form; every other column is passed back
                            // as read from the row, so the update keeps them.
                            DbHandler.Instance.UpdateValue(Convert.ToInt32(row["ValueID"]), entry.sName, Convert.ToInt32(row["deviceID"]), Convert.ToByte(row["nr_display"]),
                                Convert.ToByte(row["unit"]), Convert.ToString(row["unitnam"]), Convert.ToByte(row["typ"]), Convert.ToByte(row["pointpos"]),
                                Convert.ToByte(row["page"]), Convert.ToByte(row["line"]), Convert.ToByte(row["channel"]), Convert.ToString(row["chname"]),
                                Convert.ToBoolean(row["alarm1"]), Convert.ToSingle(row["alarm1_value"]), Convert.ToByte(row["alarm1_typ"]), Convert.ToInt32(row["alarm1_txt"]),
                                Convert.ToInt32(row["alarm1_tOn"]), Convert.ToInt32(row["alarm1_tOff"]),
                                Convert.ToBoolean(row["alarm2"]), Convert.ToSingle(row["alarm2_value"]), Convert.ToByte(row["alarm2_typ"]), Convert.ToInt32(row["alarm2_txt"]),
                                Convert.ToInt32(row["alarm2_tOn"]), Convert.ToInt32(row["alarm2_tOff"]));
                            break;
                        default:
                            DbHandler.Instance.UpdateUser(entry.sName, entry.i32Number, entry.sPassword, entry.sDescription);
                            break;
                    }
                }
                LoadAdministration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the selected area (with its devices, values and data), device (with its values and
        /// data), value (with its data), user, or area of a user (the assignment only).
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = treeViewAdministration.SelectedNode;
                // The button is enabled only for nodes with a parent, and those all carry a row in
                // Tag.
                DataRow row = (DataRow)node.Tag;
                string sName = Convert.ToString(row["name"]);
                // For an assigned area the user is taken from the parent node, and only the link
                // is named in the warning.
                string sText = node.Name == "userArea" ? "The area " + sName + " will no longer be assigned to " + GetSelected("user")["name"] + "." :
                    sName + " will be deleted" + (node.Name == "user" ? "." : " with all its data." + Environment.NewLine + Environment.NewLine + "This Operation cannot be undone!");
                if (MessageBox.Show(this, sText, "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return;
                }
                switch (node.Name)
                {
                    case "area":
                        DbHandler.Instance.DeleteArea(Convert.ToInt32(row["AreaID"]));
                        break;
                    case "device":
                        DeleteDevice(Convert.ToInt32(row["deviceID"]));
                        // Returns instead of breaking: the deletion runs asynchronously and
                        // DeleteDeviceFinished reloads the tree when it ends.
                        return;
                    case "value":
                        DbHandler.Instance.DeleteValue(Convert.ToInt32(row["ValueID"]));
                        break;
                    case "user":
                        DbHandler.Instance.DeleteUser(Convert.ToString(row["name"]));
                        break;
                    default:
                        // Removes only the link between the area and the user found above this
                        // node; the area itself stays.
                        DbHandler.Instance.DeleteAreaUser(Convert.ToInt32(row["AreaID"]), Convert.ToString(GetSelected("user")["name"]));
                        break;
                }
                // The tree is rebuilt from the database so the deleted entry and all of its
                // children disappear.
                LoadAdministration();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
