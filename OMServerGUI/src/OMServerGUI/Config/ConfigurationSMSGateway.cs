/*
 * Loads the stored SMS gateway settings into one tab per provider and lets a logged-in user edit
 * them, then writes them back when OK is clicked. The combo box items and the tab pages share one
 * order (0 custom, 1 sms kaufen, 2 sms trade), so choosing an item in the combo box also shows the
 * matching tab. If the user is not logged in, the form is read-only: the OK button is hidden and
 * every input is disabled. Closing the form saves the application settings, which include the
 * window restore state bound in the designer.
 */
using System;
using System.Windows.Forms;
using ZallaLin;
using OMServerGUI.Properties;

namespace OMServerGUI.Config
{
    public partial class ConfigurationSMSGateway : ZallaLin.Forms.RestorableForm
    {
        /// <summary>
        /// xIsLoggedIn decides whether editing is allowed. If any step throws, the error is shown
        /// and the remaining fields keep their designer defaults.
        /// </summary>
        public ConfigurationSMSGateway(bool xIsLoggedIn)
        {
            try
            {
                InitializeComponent();

                string selectedProvider = string.Empty;
                bool smsActive = false;
                ConfigXML.ReadActiveSMSConfiguration(ref smsActive, ref selectedProvider);

                // active SMS checkbox
                chkActive.Checked = smsActive;

                // select active provider
                switch (selectedProvider)
                {
                    // Maps the stored provider key to a combo index; an empty or unknown key falls
                    // back to 0 (Custom Provider). Setting SelectedIndex raises
                    // SelectedIndexChanged, which selects the matching tab.
                    case "smstrade":
                        cbActiveConfiguration.SelectedIndex = 2;
                        break;
                    case "smskaufen":
                        cbActiveConfiguration.SelectedIndex = 1;
                        break;
                    default:
                        cbActiveConfiguration.SelectedIndex = 0;
                        break;
                }

                // load and display the current SMS Kaufen configuration
                string smsKaufenURI = string.Empty;
                string smsKaufenID = string.Empty;
                string smsKaufenPassword = string.Empty;
                string smsKaufenSender = string.Empty;
                string smsKaufenType = string.Empty;

                // The locals start empty, and whatever ConfigXML assigns through the ref
                // parameters is copied into the text boxes below.
                ConfigXML.ReadSMSKaufenConfiguration(ref smsKaufenURI,
                    ref smsKaufenID, ref smsKaufenPassword, ref smsKaufenSender, ref smsKaufenType);

                txtSmsKaufenURI.Text = smsKaufenURI;
                txtSmsKaufenID.Text = smsKaufenID;
                txtSmsKaufenPassword.Text = smsKaufenPassword;
                txtSmsKaufenSender.Text = smsKaufenSender;
                txtSmsKaufenType.Text = smsKaufenType;

                // load and display the current SMS Trade configuration
                string smsTradeURI = string.Empty;
                string smsTradeKey = string.Empty;
                string smsTradeRoute = string.Empty;
                string smsTradeSenderA = string.Empty;

                ConfigXML.ReadSMSTradeConfiguration(ref smsTradeURI,
                    ref smsTradeKey, ref smsTradeRoute, ref smsTradeSenderA);

                txtSmsTradeURI.Text = smsTradeURI;
                txtSmsTradeKey.Text = smsTradeKey;
                txtSmsTradeRoute.Text = smsTradeRoute;
                txtSmsTradeSender.Text = smsTradeSenderA;

                // load and display the current Custom SMS configuration
                string customProviderURI = string.Empty;

                ConfigXML.ReadCustomSMSConfiguration(ref customProviderURI);
                txtCustomProviderURI.Text = customProviderURI;

                // when not logged on as administrator
                // hide the OK button and disable the controls
                if (xIsLoggedIn == false)
                {
                    // EnableControls does not touch the checkbox or the OK button, so both are
                    // locked here explicitly. Only Cancel remains for closing the form.
                    btnOk.Visible = false;
                    chkActive.Enabled = false;

                    EnableControls(false);
                }

                else
                {
                    // This call is needed even though setting chkActive.Checked earlier calls
                    // EnableControls through CheckedChanged. That event fires only when the value
                    // changes, so when smsActive is false the controls would otherwise stay
                    // enabled.
                    EnableControls(chkActive.Checked);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Enables or disables the provider combo box and every provider text box together. It
        /// leaves the tab control switchable, so settings can still be viewed while they are
        /// disabled.
        /// </summary>
        private void EnableControls(bool xEnabled)
        {
            // selection of sms provider
            cbActiveConfiguration.Enabled = xEnabled;

            //custom provider configuration
            txtCustomProviderURI.Enabled = xEnabled;

            //sms kaufen provider configuration
            txtSmsKaufenURI.Enabled = xEnabled;
            txtSmsKaufenID.Enabled = xEnabled;
            txtSmsKaufenPassword.Enabled = xEnabled;
            txtSmsKaufenSender.Enabled = xEnabled;
            txtSmsKaufenType.Enabled = xEnabled;

            //sms trade provider configuration
            txtSmsTradeURI.Enabled = xEnabled;
            txtSmsTradeKey.Enabled = xEnabled;
            txtSmsTradeRoute.Enabled = xEnabled;
            txtSmsTradeSender.Enabled = xEnabled;
        }

        private void txtCustomProviderURI_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Key value 13 is Return. Marking it suppressed and handled keeps Return from
                // reaching the URI box as input. Every other key goes to the form's OnKeyDown.
                if (e.KeyValue == 13) // RETURN key
                {
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
                else
                {
                    base.OnKeyDown(e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves all three provider configurations, not only the active one, and then records the
        /// active provider and the enabled flag. btnOk has DialogResult.OK, so the dialog closes
        /// after this handler runs.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                //save sms gateway configuration
                ConfigXML.WriteSMSKaufenConfiguration(txtSmsKaufenURI.Text,
                    txtSmsKaufenID.Text, txtSmsKaufenPassword.Text, txtSmsKaufenSender.Text,
                    txtSmsKaufenType.Text);
                ConfigXML.WriteSMSTradeConfiguration(txtSmsTradeURI.Text,
                    txtSmsTradeKey.Text, txtSmsTradeRoute.Text, txtSmsTradeSender.Text);
                ConfigXML.WriteCustomSMSConfiguration(txtCustomProviderURI.Text);

                // set active sms configuration
                switch (cbActiveConfiguration.SelectedIndex)
                {
                    // These keys match the ones the constructor reads. Index 0 writes "custom",
                    // which the constructor maps back to index 0 through its default branch.
                    case 1:
                        ConfigXML.WriteActiveSMSConfiguration(chkActive.Checked,
                            "smskaufen");
                        break;
                    case 2:
                        ConfigXML.WriteActiveSMSConfiguration(chkActive.Checked,
                            "smstrade");
                        break;
                    default:
                        ConfigXML.WriteActiveSMSConfiguration(chkActive.Checked,
                            "custom");
                        break;
                }

                // The new settings are only written to the configuration here. The service applies
                // them after a restart.
                MessageBox.Show(this, "You must restart OMService for the changes to take effect.",
                    "Server restart required", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves Settings.Default, including ConfigurationSMSGatewayWindowRestoreState, which the
        /// designer binding updates on each property change.
        /// </summary>
        private void ConfigurationSMSGateway_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings.Default.Save();
        }

        private void cbActiveConfiguration_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This depends on the combo items and the tab pages being in the same order.
                // Reordering either one would show the wrong provider's fields.
                tabControlProviderConfiguration.SelectedIndex
                    = cbActiveConfiguration.SelectedIndex;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void chkActive_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Enables the provider fields when sending is checked and disables them when it is
                // cleared.
                EnableControls(chkActive.Checked);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ConfigurationSMSGateway_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the icon that InitializeComponent loaded from the form's resources.
                this.Icon = OMServerGUI.XML.NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
