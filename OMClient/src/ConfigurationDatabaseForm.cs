/*
 * Shows a fixed dialog pre-filled with the database host, port, database name, user and password
 * passed in. OK writes them to the user settings, saves them and closes the dialog with
 * DialogResult.OK. Cancel closes it through the designer's Cancel button. Any exception while
 * saving is shown in a message box and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using OMClient.Properties;
using OMClient.XML;

namespace OMClient
{
    /// <summary>
    /// Edits the connection to the database (host, port, schema, user, password). OK stores the
    /// values in the user settings; the program reads them from there.
    /// </summary>
    public partial class ConfigurationDatabaseForm : ZallaLin.Forms.RestorableForm
    {
        #region Constructor
        public ConfigurationDatabaseForm(string sHostName, int i32Port, string sDbName, string sUserName, string sPassword)
        {
            InitializeComponent();
            txtHostName.Text = sHostName;
            // The port is clamped into 1..65535 because NumericUpDown throws outside its range: 0
            // or less becomes 3306, and 70000 becomes 65535.
            numPort.Value = Math.Max(numPort.Minimum, Math.Min(numPort.Maximum, i32Port <= 0 ? 3306 : i32Port));
            txtDbName.Text = sDbName;
            txtUserName.Text = sUserName;
            txtPassword.Text = sPassword;
        }
        #endregion

        #region Event Handling
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.sDatabaseHostName = txtHostName.Text.Trim();
                Settings.Default.i32DatabasePort = (int)numPort.Value;
                Settings.Default.sDbName = txtDbName.Text.Trim();
                Settings.Default.sDatabaseUsername = txtUserName.Text.Trim();
                // Unlike the other fields, the password is stored untrimmed, so leading or
                // trailing spaces are kept.
                Settings.Default.sDatabasePassword = txtPassword.Text;
                Settings.Default.Save();
                // Reached only after Save succeeds; this closes the modal dialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ConfigurationDatabaseForm_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
