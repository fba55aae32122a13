/*
 * Shows a fixed dialog pre-filled with the host name and port passed in. OK writes the trimmed
 * host and the port to the user settings, saves them and closes the dialog with DialogResult.OK.
 * Cancel closes it through the designer's Cancel button. Any exception while saving is shown in a
 * message box and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using OMClient.Properties;
using OMClient.XML;

namespace OMClient
{
    /// <summary>
    /// Edits the address of the OMServer's WCF endpoint (host and port). OK stores the values in
    /// the user settings; the program reads them from there.
    /// </summary>
    public partial class ConfigurationClientServerCommunicationForm : ZallaLin.Forms.RestorableForm
    {
        #region Constructor
        public ConfigurationClientServerCommunicationForm(string sHostName, int i32Port)
        {
            InitializeComponent();
            txtHostName.Text = sHostName;
            // NumericUpDown throws if Value lies outside 1..65535, so the port is clamped first: 0
            // or a negative port becomes 8001, and 70000 becomes 65535.
            numPort.Value = Math.Max(numPort.Minimum, Math.Min(numPort.Maximum, i32Port <= 0 ? 8001 : i32Port));
        }
        #endregion

        #region Event Handling
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Settings.Default.sWcfHostName = txtHostName.Text.Trim();
                Settings.Default.i32WcfPort = (int)numPort.Value;
                Settings.Default.Save();
                // Reached only after Save succeeds; setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ConfigurationClientServerCommunicationForm_Load(object sender, EventArgs e)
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
