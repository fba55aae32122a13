/*
 * Fills the controls from the constructor arguments and, on OK, hands the edited values to
 * ConfigXML.WriteDbConfig. If the write throws, the dialog shows the message and stays open for
 * another try.
 */
using System;
using System.Windows.Forms;
using OMServerGUI.Properties;
using OMServerGUI.XML;
using ZallaLin;

namespace OMServerGUI.Config
{
    /// <summary>
    /// Shows the database settings of OMConfig.xml; OK stores them there (ConfigXML.WriteDbConfig) and
    /// closes with DialogResult.OK, so the caller reads them back from the file.
    /// </summary>
    public partial class ConfigurationDatabaseForm : ZallaLin.Forms.RestorableForm
    {
        #region Constructor
        public ConfigurationDatabaseForm(string sHostName, int i32Port, string sDbName, string sUsername, string sPassword,
            int i32LoggingCycle, int i32Factor)
        {
            InitializeComponent();

            txtHostName.Text = sHostName;
            // Negative values become 0 here (for example -5 shows as 0), because setting
            // NumericUpDown.Value outside Minimum..Maximum throws.
            numUpDownPort.Value = Math.Max(0, i32Port);
            txtDatabaseName.Text = sDbName;
            txtUserName.Text = sUsername;
            txtPassword.Text = sPassword;
            numUpDownLoggingCycle.Value = Math.Max(0, i32LoggingCycle);
            numUpDownFactor.Value = Math.Max(0, i32Factor);
        }
        #endregion

        #region Event Handling
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Host, database and user name are trimmed, but the password is passed as typed,
                // so its leading or trailing spaces are kept.
                ConfigXML.WriteDbConfig(txtHostName.Text.Trim(), (int)numUpDownPort.Value, txtDatabaseName.Text.Trim(), txtUserName.Text.Trim(),
                    txtPassword.Text, (int)numUpDownLoggingCycle.Value, (int)numUpDownFactor.Value);
                // This line is reached only when the write did not throw, so a failed write never
                // closes the dialog with OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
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
