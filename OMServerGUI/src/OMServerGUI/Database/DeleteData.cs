/*
 * Lets a user delete, from a chosen schema, all stored data older than a chosen moment, and runs
 * the delete asynchronously. The OK handler asks for confirmation with a warning, then repeats a
 * login dialog until it succeeds or the user cancels. It then asks DbHandler for a MySqlCommand
 * tied to DeleteDataCallback and shows a Wait form for that command. The callback may run on
 * another thread, so it passes the outcome through Invoke to DisplayResult or DisplayStatus, which
 * close the Wait form and re-enable the buttons. While _waitForm is set, the dialog refuses to
 * close.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using ZallaLin;
using ZallaLin.DB;
using ZallaLin.Forms;

using OMServerGUI.Properties;
using OMServerGUI.XML;

namespace OMServerGUI.Database
{
    public partial class DeleteData : RestorableForm
    {
        /// <summary>
        /// Signature shared by DisplayResult and DisplayStatus, so the asynchronous callback can
        /// pass either one to Invoke.
        /// </summary>
        private delegate void DisplayStatusDelegate(string type, string message);
        /// <summary>
        /// Non-null from the moment a delete is launched until its outcome is shown; FormClosing
        /// treats it as the flag for a delete still in progress.
        /// </summary>
        private Wait _waitForm = null;

        #region Constructor
        public DeleteData()
        {
            InitializeComponent();

            //combo boxes
            dateTimePickerRangeEnd.Value = DefaultRangeEnd;
            // The schema list is fetched once, at construction; if it is empty, SelectedValue
            // stays null and the OK path throws inside its inner try, which shows the exception.
            cbSchemes.DataSource = DbHandler.Instance.GetSchemas();
        }
        #endregion

        /// <summary>
        /// Takes today's date at midnight and moves it back one year, so by default only data more
        /// than a year old is selected.
        /// </summary>
        private DateTime DefaultRangeEnd
        {
            get
            {
                DateTime dtDefault = DateTime.Now.Date;
                dtDefault = dtDefault.AddYears(-1);
                return dtDefault;
            }
        }

        #region Event Handling
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("All Data from all devices and all areas will be deleted." + Environment.NewLine + Environment.NewLine + "This Operation cannot be undone!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.OK)
                {
                    // The login dialog reports success with OK, a user abort with Cancel and a
                    // failed check with No; any other result simply shows the dialog again.
                    Login dlg = new Login();

                    bool bvalidate  = true;
                    bool bcancel    = false;

                    // bvalidate keeps the loop running, and bcancel records whether the user gave
                    // up, which skips the delete below.
                    do
                    {
                        result = dlg.ShowDialog();

                        switch (result)
                        {
                            case DialogResult.OK:
                                bvalidate = false;
                                break;
                            case DialogResult.Cancel:
                                bvalidate = false;
                                bcancel = true;
                                break;
                            case DialogResult.No:
                                {
                                    // After a failed login, Retry reopens the login dialog and
                                    // Cancel abandons the whole delete.
                                    DialogResult dr = MessageBox.Show("Login failed!", "Login", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                                    switch (dr)
                                    {
                                        case DialogResult.Retry:
                                            bvalidate = true;
                                            bcancel = false;
                                            break;
                                        case DialogResult.Cancel:
                                            bvalidate = false;
                                            bcancel = true;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    while (bvalidate);

                    if (false == bcancel)
                    {
                        try
                        {
                            // DeleteData receives the callback and returns the command; the
                            // callback later reads the command back from the IAsyncResult state,
                            // so both must refer to the same object.
                            MySqlCommand xCommand = DbHandler.Instance.DeleteData(dateTimePickerRangeEnd.Value, cbSchemes.SelectedValue.ToString(), DeleteDataCallback);

                            _waitForm = new Wait(xCommand);
                            _waitForm.Show(this);
                            // Turning off OK, Cancel and the control box stops a second delete
                            // from being started while the command runs; DisplayResult and
                            // DisplayStatus turn them back on.
                            EnableButtons(false);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString(), ex.HelpLink);
                        }                       
                    }
                }
            
            }
            catch (Exception xe)
            {
                MessageBox.Show(xe.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finishes the asynchronous non-query: EndExecuteNonQuery returns the affected row count
        /// or throws the server error, which goes to DisplayStatus with the exception type as its
        /// caption. For example, 1 gives "1 row affected.", while 0 or 250 give "0 rows affected."
        /// or "250 rows affected.".
        /// </summary>
        public void DeleteDataCallback(IAsyncResult ar)
        {
            try
            {
                MySqlCommand xCommand = (MySqlCommand)ar.AsyncState;
                int nResult = xCommand.EndExecuteNonQuery(ar);

                string message = nResult == 1 ? " row affected." : " rows affected.";
                message = nResult.ToString() + message;

                // Invoke blocks this thread until the UI thread has run DisplayResult, including
                // its modal message box.
                Invoke(new DisplayStatusDelegate(DisplayResult), message, "Operation successful");
            }
            catch (Exception ex)
            {
                Invoke(new DisplayStatusDelegate(DisplayStatus), ex.GetType().Name, ex.Message);
            }
        }

        private void DisplayStatus(string type, string message)
        {
            CloseWaitForm();
            EnableButtons(true);
            MessageBox.Show(message, type, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Unlike DisplayStatus, the first argument here is the message text and the second is the
        /// caption.
        /// </summary>
        private void DisplayResult(string type, string message)
        {
            CloseWaitForm();
            EnableButtons(true);
            MessageBox.Show(type, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Clearing the field after closing the Wait form lets FormClosing allow the dialog to
        /// close again.
        /// </summary>
        private void CloseWaitForm()
        {
            if (_waitForm != null)
            {
                _waitForm.Close();
                _waitForm = null;
            }
        }

        private void EnableButtons(bool xEnabled)
        {
            btnOk.Enabled = xEnabled;
            btnCancel.Enabled = xEnabled;
            this.ControlBox = xEnabled;
        }

        /// <summary>
        /// Cancels any attempt to close while a delete is pending, because the callback still calls
        /// Invoke on this form.
        /// </summary>
        private void DeleteData_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_waitForm != null)
                {
                    e.Cancel = true;

                    MessageBox.Show("Please wait for an asynchronous operation to finish", "Please wait...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception xe)
            {
              MessageBox.Show(xe.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeleteData_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists settings, including the window restore state that InitializeComponent binds
            // to them.
            Properties.Settings.Default.Save();
        }
        #endregion

        private void DeleteData_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the designer icon with NAMING.ICON; if that fails, the error is only
                // shown and the form stays open.
                this.Icon = NAMING.ICON;
            }
            catch (Exception xe)
            {
                MessageBox.Show(xe.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
