using System;
using System.IO;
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
using ZallaLin.Forms;
using ZallaLin.GaldeRio;

namespace OMServerGUI
{
    /// <summary>
    /// Main window of the administration tool. Its menu opens the configuration, database and Modbus
    /// dialogs; the tab "Databases" creates a database from CreateCSDatabase.sql, imports a dump and
    /// deletes a database. Without login (bLogOn false) nothing that changes data or settings can be
    /// started; the dialogs that take xIsLoggedIn open read-only.
    /// </summary>
    public partial class AdministrationForm : RestorableForm
    {
        #region Fields
        private readonly bool _xIsLoggedOn;
        private WaitForScript _waitForScript;
        private MySqlConnection _scriptConnection;
        private string _sTempScriptPath;
        #endregion

        #region Constructor
        public AdministrationForm(bool bLogOn, bool bIsAdmin)
        {
            InitializeComponent();

            _xIsLoggedOn = bLogOn;
            toolStripMenuItemDatabaseConfiguration.Enabled = bLogOn;
            toolStripMenuItemDeleteData.Enabled = bLogOn;
            toolStripMenuItemPackDatabase.Enabled = bLogOn;
            EnableDatabaseButtons(bLogOn);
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
            try
            {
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
            listBoxSchemas.DataSource = DbHandler.Instance.GetSchemas();
        }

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
            EnableDatabaseButtons(false);
            _waitForScript = new WaitForScript();
            _waitForScript.Show(this);
        }

        /// <summary>
        /// Imports a dump made by ExportDatabase into the database it names: the dump is first copied
        /// without its DROP TABLE statements and with CREATE TABLE IF NOT EXISTS, so existing data stays.
        /// </summary>
        private void ImportDatabase(string sDumpFilePath)
        {
            ShowWaitForScript();
            AsyncParseDatabaseDumpScript parseScript = new AsyncParseDatabaseDumpScript(sDumpFilePath);
            parseScript.BeginParseScript(ParseScriptCallback, parseScript);
        }

        private void ParseScriptCallback(IAsyncResult ar)
        {
            try
            {
                _sTempScriptPath = ((AsyncParseDatabaseDumpScript)ar.AsyncState).EndParseScript(ar);
                DbHandler.Instance.ImportDatabase(_sTempScriptPath, _waitForScript.ScriptError, _waitForScript.ScriptCompleted,
                    _waitForScript.StatementExecuted, DatabaseScriptCallback);
            }
            catch (Exception ex)
            {
                BeginInvoke(new Action<Exception>(DatabaseScriptFinished), ex);
            }
        }

        private void DatabaseScriptCallback(IAsyncResult ar)
        {
            Exception exception = null;
            try
            {
                ((AsyncDatabaseScript)ar.AsyncState).EndExecuteScript(ar);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            BeginInvoke(new Action<Exception>(DatabaseScriptFinished), exception);
        }

        /// <summary>
        /// Runs on the UI thread when a script has ended or failed: closes the progress window, the
        /// connection and the temporary script, and lists the databases again.
        /// </summary>
        private void DatabaseScriptFinished(Exception exception)
        {
            try
            {
                if (_waitForScript != null)
                {
                    _waitForScript.Close();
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
                EnableDatabaseButtons(true);
                LoadSchemas();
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
        #endregion

        #region Event Handling
        private void AdministrationForm_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = NAMING.ICON;
                LoadSchemas();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void AdministrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings.Default.Save();
        }

        private void toolStripMenuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolStripMenuItemDatabaseConfiguration_Click(object sender, EventArgs e)
        {
            OpenDialog(() =>
            {
                string sHostName = string.Empty, sDbName = string.Empty, sUsername = string.Empty, sPassword = string.Empty;
                int i32Port = 0, i32Interval = 0, i32Factor = 0;
                ConfigXML.ReadDbConfig(ref sHostName, ref i32Port, ref sDbName, ref sUsername, ref sPassword, ref i32Interval, ref i32Factor);
                return new ConfigurationDatabaseForm(sHostName, i32Port, sDbName, sUsername, sPassword, i32Interval, i32Factor);
            });
        }

        private void toolStripMenuItemSmsGateway_Click(object sender, EventArgs e)
        {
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
                if (sIp.Length > 0)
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
                E_DEV_TYP eDevTyp;
                using (ModbusValuesFrom modbusValuesFrom = new ModbusValuesFrom())
                {
                    if (modbusValuesFrom.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    eDevTyp = modbusValuesFrom.GetDeviceTyp();
                }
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
                string sSchemaName = txtSchemaName.Text.Trim();
                if (sSchemaName.Length == 0)
                {
                    MessageBox.Show(this, "Please enter the name of the new database.", "Name empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                _scriptConnection = DbHandler.Instance.CreateNewShema(sSchemaName);
                ShowWaitForScript();
                DbHandler.Instance.RunMySQLCreateScriptFile(_scriptConnection, sSchemaName, _waitForScript.ScriptError,
                    _waitForScript.ScriptCompleted, _waitForScript.StatementExecuted, DatabaseScriptCallback);
            }
            catch (Exception ex)
            {
                DatabaseScriptFinished(ex);
            }
        }

        private void btnImportDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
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
                if (listBoxSchemas.SelectedItem == null)
                {
                    return;
                }
                string sSchemaName = listBoxSchemas.SelectedItem.ToString();
                if (MessageBox.Show(this, "The database " + sSchemaName + " with all its data will be deleted." + Environment.NewLine + Environment.NewLine +
                    "This Operation cannot be undone!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    DbHandler.Instance.DeleteDatabase(sSchemaName);
                    LoadSchemas();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
