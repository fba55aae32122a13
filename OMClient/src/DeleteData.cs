/*
 * Runs a dialog that lets a user with a high enough access level pick a date and ask the server to
 * delete data, passing that date. The constructor checks the level: below it, the controls are
 * disabled and the Shown handler reports the error and closes the form; otherwise the picker
 * starts at one year before today. On OK the user must confirm a warning and log in again through
 * a loop around the login dialog, and only a successful login leads to the server call. Errors are
 * shown in message boxes rather than thrown to the caller.
 */
using System;
using System.Windows.Forms;

using

ZallaLin.Access;

namespace

OMClient

{
    public partial class DeleteData : ZallaLin.Forms.RestorableForm
    {
        /// <summary>
        /// Users whose access level is below this value cannot use the dialog; level 9 and above
        /// may delete.
        /// </summary>
        private const int i32MinumumAccessLevel = 9;

        /// <summary>
        /// Kept from the constructor so that the Shown handler can check the same user's level
        /// again.
        /// </summary>
        private readonly AccessData _access = null;


        /// <summary>
        /// Releases the designer components only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }


        /// <summary>
        /// InitializeComponent must run first, because EnableControls and the date picker need the
        /// controls to exist; any exception here is shown in a message box instead of leaving the
        /// constructor.
        /// </summary>
        public DeleteData(ref AccessData access)
        {
            try
            {
                InitializeComponent();

                _access = access;

                // For example, a level of 5 is below 9, so the controls are disabled and the
                // picker keeps its designer state; a level of 9 gets the default date instead.
                if (_access.user.u8AccessLevel < i32MinumumAccessLevel)
                    EnableControls(false);
                else
                    dateTimePickerRangeEnd.DateTime = DefaultRangeEnd;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Toggles only the OK button and the date picker, so Cancel stays usable and the dialog
        /// can still be closed.
        /// </summary>
        private void EnableControls(Boolean xEnabled)
        {
            btnOk.Enabled = xEnabled;
            dateTimePickerRangeEnd.Enabled = xEnabled;
        }


        /// <summary>
        /// Date drops the time, so the result is midnight of the same calendar day one year back;
        /// AddYears maps a leap day to the last day of February.
        /// </summary>
        private DateTime DefaultRangeEnd
        {
            get
            {
                DateTime rangeEnd = DateTime.Now.Date;
                rangeEnd = rangeEnd.AddYears(-1);
                return rangeEnd;
            }
        }


        /// <summary>
        /// btnOk has DialogResult OK in the designer, so a modally shown dialog closes after this
        /// handler returns, whether or not anything was deleted.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer other than OK abandons the action before the login is shown.
                DialogResult result = MessageBox.Show(Properties.Resources.AllDataFromAllDevicesAndAllAreasWillBeDele, Properties.Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.OK)
                {
                    // The same Login instance is shown again on every retry, and it works with
                    // this new AccessData, not with _access.
                    AccessData access = new AccessData();
                    Login login = new Login(ref access);
                    Boolean bContinue = true;
                    Boolean bLoginCancelled = false;

                    // bContinue is true at the start of every pass, so a login result other than
                    // OK, Cancel or No shows the login dialog again.
                    do
                    {
                        DialogResult loginResult = login.ShowDialog();
                        switch (loginResult)
                        {
                            case DialogResult.OK:
                                {
                                    bContinue = false;
                                }
                                break;
                            case DialogResult.Cancel:
                                {
                                    bContinue = false;
                                    bLoginCancelled = true;
                                }
                                break;
                            // No is treated as a failed login and leads to the retry prompt.
                            case DialogResult.No:
                                {
                                    Boolean bExit = false;

                                    // A RetryCancel box returns only Retry or Cancel, and both of
                                    // them end this inner loop.
                                    while (!bExit)
                                    {
                                        DialogResult retryResult = MessageBox.Show(Properties.Resources.LoginFailed, Properties.Resources.Login, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                                        switch (retryResult)
                                        {
                                            case DialogResult.Retry:
                                                {
                                                    bContinue = true;
                                                    bLoginCancelled = false;
                                                    bExit = true;
                                                }
                                                break;
                                            case DialogResult.Cancel:
                                                {
                                                    bContinue = false;
                                                    bLoginCancelled = true;
                                                    bExit = true;
                                                }
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    } while (bContinue);

                    // Reached only after the login dialog returned OK; the picked DateTime,
                    // including its time part, is sent unchanged.
                    if (!bLoginCancelled)
                    {
                        try
                        {
                            WcfQueryServer.Instance.DeleteData(dateTimePickerRangeEnd.DateTime);
                        }
                        catch (Exception ex)
                        {
                            // Server call failures are reported here, so the outer catch sees only
                            // errors from the dialogs.
                            MessageBox.Show(ex.ToString(), ex.HelpLink);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs once the form is visible: a user below the level gets the error message and the
        /// form closes.
        /// </summary>
        private void DeleteData_Shown(object sender, EventArgs e)
        {
            try
            {
                if (_access.user.u8AccessLevel < i32MinumumAccessLevel)
                {
                    MessageBox.Show(Properties.Resources.YouDoNotHaveTheRequiredPrivilegesToDeleteD, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A failure to set the icon only shows an error, and the form still loads.
        /// </summary>
        private void DeleteData_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = XML.NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
