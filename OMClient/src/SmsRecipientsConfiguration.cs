/*
 * Edits the list of SMS recipients, each a name, a mobile phone number and an alarm text culture.
 * The list is shown in a grid loaded from DbHandler, and changes are sent through
 * WcfQueryServer.ConfigureSmsRecipients. Editing needs an access level of at least 3 and a server
 * connection; otherwise the editing buttons are hidden and the grid is only viewed. With both, the
 * user first takes the server lock with btnEdt, which enables Add, Edit and Delete. Add or Edit
 * then opens the input fields, Accept sends the pending insert or update held in dbOperationType,
 * and Delete asks for confirmation and sends at once.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OMClient.Properties;
using ZallaLin.Access;
using ZallaLin.Forms;
using ZallaLin.DB;
using OMClient.XML;

namespace OMClient
{
    /// <summary>
    /// Configurationform for the sms recipients which are to send an sms to when transferring alarms to Operations
    /// </summary>
    public partial class SmsRecipientsConfiguration : RestorableForm
    {
        #region CLASSVARIABLES

        /// <summary>
        /// User data: its access level gates editing, and its user name is sent to Lock and Unlock.
        /// </summary>
        private readonly AccessData                 _access;
        /// <summary>
        /// Levels are compared with &gt;=, so this is the lowest level allowed to edit.
        /// </summary>
        private const int                           i32MinimumAccessLevel     = 3;                        //min access lvl which is necessary to change this configuration
        /// <summary>
        /// Pending operation sent by the next ConfigureSmsRecipients call. Add sets insert,
        /// UpdateConfigSection sets update and Delete sets delete, so whichever of these ran last
        /// decides what Accept sends.
        /// </summary>
        private E_DB_OPERATION_TYPE                 dbOperationType;                                      //add, delete or edit operation
        /// <summary>
        /// Recipient ID sent to the server; set from the hidden RecipientID column by
        /// UpdateConfigSection and by a confirmed delete, and left unchanged by Add.
        /// </summary>
        private int                                 _i32SmsID;
        #endregion CLASSVARIABLES

        //---------------------------------------------------------------------
        #region PROPERTY
        /// <summary>
        /// returns true if the current access lvl is sufficiant to change this configuration
        /// </summary>
        public bool IsSufficientAccesslevel
        {
            get
            {
                // For example, a user at level 2 gets false and one at level 3 gets true.
                return (_access.user.u8AccessLevel >= i32MinimumAccessLevel);
            }
        }
        #endregion PROPERTY

        //---------------------------------------------------------------------
        #region CTOR
        /// <summary>
        /// Initalizes all controls and adds the necessary eventhandler.
        /// </summary>
        public SmsRecipientsConfiguration(ref AccessData access)
        {
            try
            {
                // IsSufficientAccesslevel reads this field, so it must be set before the check
                // below.
                _access = access;
                InitializeComponent();

                // make the transparency so the pictures can be updated when using visual styles
                var image = new Bitmap(btnAdd.Image);
                // Each button image is copied into a new Bitmap with black made transparent, and
                // the copy replaces the image on the button.
                image.MakeTransparent(Color.Black);
                btnAdd.Image = image;

                image = new Bitmap(btnDelete.Image);
                image.MakeTransparent(Color.Black);
                btnDelete.Image = image;

                image = new Bitmap(btnEdit.Image);
                image.MakeTransparent(Color.Black);
                btnEdit.Image = image;

                // Both conditions are checked only here; a connection lost or regained later does
                // not change which controls are shown.
                if (IsSufficientAccesslevel && WcfQueryServer.Instance.xIsConnected)
                {
                    var items = new[]
                        {
                            new MenuItem("Add", btnAdd_Click),
                            new MenuItem("Edit", btnEdit_Click),
                            new MenuItem("Delete", btnDelete_Click)
                        };

                    // The context menu is created only in this branch, and the else branch removes
                    // the MouseUp handler that opens it, so a right click never reaches a menu
                    // that was not created.
                    dataGridViewConfiguredSmsRecipients.ContextMenu = new ContextMenu(items);
                    // The menu entries follow the edit lock, like the Add, Edit and Delete buttons.
                    dataGridViewConfiguredSmsRecipients.ContextMenu.Popup += (s, ev) =>
                    {
                        foreach (MenuItem item in items)
                        {
                            // btnUnlock.Enabled serves as the lock flag, since
                            // EnableControlsForEdit sets it true after a successful Lock and false
                            // again on unlock.
                            item.Enabled = btnUnlock.Enabled;
                        }
                    };
                }
                else
                {
                    // Without edit rights or a connection, every button except btnClose is hidden
                    // and the grid can still be viewed.
                    btnAdd.Visible              = false;
                    btnReject.Visible           = false;
                    btnDelete.Visible           = false;
                    btnEdit.Visible             = false;
                    btnAccept.Visible           = false;
                    btnEdt.Visible              = false;
                    btnUnlock.Visible           = false;
                    dataGridViewConfiguredSmsRecipients.MouseUp -= dataGridViewConfiguredSmsRecipients_MouseUp;

                    // The message separates missing rights (connected but level too low) from a
                    // lost connection.
                    if(WcfQueryServer.Instance.xIsConnected)
                        MessageBox.Show(this, Resources.ConfigurationChangesNotAllowedYouDoNotHave, Resources.Error
                                    , MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                        MessageBox.Show(this, Resources.ConnectionToServerLostNTheServiceYouHaveRe
                                    , Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // The grid is bound first because the RecipientID column exists only once the data
                // source has generated the columns.
                dataGridViewConfiguredSmsRecipients.DataSource = DbHandler.Instance.GetSmsRecipients();
                dataGridViewConfiguredSmsRecipients.Columns["RecipientID"].Visible = false;

                // UpdateConfigSection later selects the current row's culture from this list by
                // its string value.
                comboBoxCulture.DataSource = DbHandler.Instance.GetAlarmdefCulture();

                // The form starts unlocked: editing buttons and inputs are disabled, and only
                // btnEdt is enabled until the lock is taken.
                EnableControlsForEdit(false);
            }
            catch(Exception ex)
            {
                // A failure during setup is shown in a message box, and the constructor then
                // returns normally with the later steps undone.
                MessageBox.Show(ex.ToString(), Resources.Error
                                       , MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion CTOR

        //---------------------------------------------------------------------
        #region EVENTHANDLER

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // _i32SmsID is not reset here, so the insert sends whatever value it holds along
                // with the new input.
                dbOperationType = E_DB_OPERATION_TYPE.insert;

                // Enables the inputs and clears the name and phone number; the culture selection
                // keeps its last value.
                EnableControls(true, true);
                FocusFirstInputBox();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error
                               , MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid has no current row, so editing is skipped.
                if (dataGridViewConfiguredSmsRecipients.RowCount < 1)
                    return;

                // Loads the current row into the inputs and sets the operation to update;
                // EnableControls is then called without clearing so these values stay for editing.
                UpdateConfigSection();
                EnableControls(true, false);
                FocusFirstInputBox();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error
                               , MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Focuses the text box which should actually be changed
        /// </summary>
        private void FocusFirstInputBox()
        {
            // CanFocus is false while the text box is disabled or hidden, and the focus call is
            // then skipped.
            if(txtName.CanFocus)
                txtName.Focus();
        }

        /// <summary>
        /// Updates the current displayed configuration section with the selected one in the datagridview
        /// </summary>
        private void UpdateConfigSection()
        {
            //no data available to edit
            if (dataGridViewConfiguredSmsRecipients.RowCount < 1)
                return;

            // RecipientID is hidden in the grid but still present in its cells, so the ID can be
            // read here.
            _i32SmsID = Convert.ToInt32(dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["RecipientID"].Value);
            // This method also runs on every CellEnter, so moving to another row while an Add is
            // pending switches the operation to update and overwrites the inputs with that row.
            dbOperationType = E_DB_OPERATION_TYPE.update;

            txtName.Text = dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["name"].Value.ToString();
            txtMobilePhoneNumber.Text = dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["phoneNumber"].Value.ToString();
            // The culture is matched by its string form against the items of the combo box list.
            comboBoxCulture.SelectedItem = dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["alarmTextCulture"].Value.ToString();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Set before the dialog, so a cancelled delete also leaves delete as the pending
                // operation.
                dbOperationType = E_DB_OPERATION_TYPE.delete;

                var message = new StringBuilder();
                message.AppendLine(Resources.AreYouSureYouWantToDeleteTheSelectedSMSCon);
                message.AppendLine();
                // The recipient's name is appended so the confirmation shows which entry is
                // affected.
                message.Append(dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["name"].Value);

                var dgresult = MessageBox.Show(message.ToString(), Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                switch(dgresult)
                {
                    // Only OK sends the delete; Cancel falls through to the grid reload.
                    case DialogResult.OK:
                        _i32SmsID = Convert.ToInt32(dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["RecipientID"].Value);
                        var name = dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["name"].Value.ToString();
                        var phoneNumber = dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["phoneNumber"].Value.ToString();
                        var alarmTextCulture = dataGridViewConfiguredSmsRecipients.CurrentRow.Cells["alarmTextCulture"].Value.ToString();

                        // All values of the row are sent with the delete operation, not only its
                        // ID.
                        WcfQueryServer.Instance.ConfigureSmsRecipients(_i32SmsID, name
                                                                     , phoneNumber                                                    
                                                                     , alarmTextCulture
                                                                     , dbOperationType);
                        break;
                }

                // The grid is reloaded whether or not the delete was confirmed.
                dataGridViewConfiguredSmsRecipients.DataSource = DbHandler.Instance.GetSmsRecipients();
                Cursor.Current = Cursors.Default;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error
                               , MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var name = txtName.Text;
                var phoneNumber = txtMobilePhoneNumber.Text;
                // SelectedItem is null when the culture list is empty; ToString then throws, and
                // the error is shown below.
                var alarmTextCulture = comboBoxCulture.SelectedItem.ToString();

                // The operation is taken from dbOperationType as set by Add, Edit or grid
                // navigation.
                WcfQueryServer.Instance.ConfigureSmsRecipients(_i32SmsID, name
                                                              , phoneNumber                                                               
                                                              , alarmTextCulture
                                                              , dbOperationType);

                //update the grid
                dataGridViewConfiguredSmsRecipients.DataSource = DbHandler.Instance.GetSmsRecipients();
                // Reloads the inputs from the grid's current row after rebinding, and sets the
                // operation back to update.
                UpdateConfigSection();

                Cursor.Current = Cursors.Default;
                // Disables the inputs and clears the name and phone number, so the values just
                // loaded by UpdateConfigSection do not stay in the text boxes.
                EnableControls(false, true);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown here, while most handlers show the full
                // exception text.
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK
                    , MessageBoxIcon.Hand);
            }
        }

        private void btnReject_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops the pending input by disabling and clearing the fields; nothing is sent to
                // the server.
                EnableControls(false, true);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error
                               , MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// show the context menu at the correct rowId and cell
        /// was made because there's no handling of occurring of the contextmenu event
        /// with datagridview mouseclick events. :(
        /// </summary>
        private void dataGridViewConfiguredSmsRecipients_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a right click on a data cell selects a row and opens the menu; a right
                // click on a header or empty space only clears the selection.
                if(e.Button == MouseButtons.Right)
                {
                    dataGridViewConfiguredSmsRecipients.ClearSelection();

                    var hitTestInfo = dataGridViewConfiguredSmsRecipients.HitTest(e.X, e.Y);
                    if(hitTestInfo.Type == DataGridViewHitTestType.Cell)
                    {
                        dataGridViewConfiguredSmsRecipients.Rows[hitTestInfo.RowIndex].Selected = true;
                        // Setting CurrentCell moves the current row to the clicked one and raises
                        // CellEnter, which loads that row into the inputs before the menu opens;
                        // the cell at index 1 of the row is used.
                        dataGridViewConfiguredSmsRecipients.CurrentCell = dataGridViewConfiguredSmsRecipients.Rows[dataGridViewConfiguredSmsRecipients.HitTest(e.X, e.Y).RowIndex].Cells[1];
                        // The point is relative to the grid, so the menu appears at the mouse
                        // position.
                        dataGridViewConfiguredSmsRecipients.ContextMenu.Show(dataGridViewConfiguredSmsRecipients, new Point(e.X, e.Y));
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error
                               , MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SmsRecipientsConfiguration_Shown(object sender, EventArgs e)
        {
            try
            {
                // Fill from the designer sizes the columns to the grid width for the first
                // display, and switching to None keeps those widths fixed afterwards.
                dataGridViewConfiguredSmsRecipients.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                // Loads the initially current row into the inputs once the grid has its rows.
                UpdateConfigSection();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error
                               , MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SmsRecipientsConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the settings, including the window restore state bound in InitializeComponent
            // with OnPropertyChanged updates.
            Settings.Default.Save();

            //unlock the locked data if set
            try
            {
                // Unlock is called whenever the server is connected, whether or not this form took
                // the lock.
                if(WcfQueryServer.Instance.xIsConnected)
                    WcfQueryServer.Instance.Unlock(_access.user.sUserName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK
                    , MessageBoxIcon.Hand);
            }
        }

        private void btnEdt_Click(object sender, EventArgs e)
        {
            try
            {
                //try to lock the alarmconfiguration
                var lockedBy = WcfQueryServer.Instance.IsLocked();

                // A non-empty name means someone already holds the lock, and the form then stays
                // unlocked.
                if (!string.IsNullOrEmpty(lockedBy))
                {
                    var message = new StringBuilder();

                    // The locking user's name fills both format arguments.
                    message.AppendLine(string.Format(Resources.AlarmsTemplateIsAlreadyLockedBy, lockedBy, lockedBy));

                    MessageBox.Show(message.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (WcfQueryServer.Instance.Lock(_access.user.sUserName))
                {
                    // Enables Add, Edit and Delete, while the EnableControls call below keeps the
                    // inputs disabled until Add or Edit is pressed.
                    EnableControlsForEdit(true);                    
                    EnableControls(false, false);

                    MessageBox.Show(Resources.YouAreNowAllowedToChangeTheConfiguration, Resources.SuccessfullyLocked, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    var message = new StringBuilder();

                    // Lock returned false even though IsLocked reported no holder.
                    message.AppendLine(Resources.AlarmsCouldNotBeLocked);
                    MessageBox.Show(message.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Enables all controls which are necessary for the different tasks
        /// </summary>
        private void EnableControls(bool xEnable, bool xClear)
        {
            // Add, Edit and Delete are enabled whatever xEnable is; only the inputs and Accept and
            // Reject follow it.
            btnAdd.Enabled = true;
            btnEdit.Enabled = true;
            btnDelete.Enabled = true;
            txtName.Enabled = xEnable;
            txtMobilePhoneNumber.Enabled = xEnable;
            comboBoxCulture.Enabled = xEnable;
            btnAccept.Enabled = xEnable;
            btnReject.Enabled = xEnable;  

            // With xClear false the text boxes keep their contents, which Edit needs.
            if(xClear)
            {
                txtName.Text = string.Empty;
                // The culture combo box is not reset.
                txtMobilePhoneNumber.Text = string.Empty;  
            }
        }

        /// <summary>
        /// Switches between the locked and unlocked states: true enables every editing control and
        /// btnUnlock and disables btnEdt, and false does the reverse.
        /// </summary>
        private void EnableControlsForEdit(bool xEnabled)
        {
            btnAdd.Enabled = xEnabled;
            btnEdit.Enabled = xEnabled;
            btnDelete.Enabled = xEnabled;
            txtName.Enabled = xEnabled;
            txtMobilePhoneNumber.Enabled = xEnabled;
            comboBoxCulture.Enabled = xEnabled;
            btnAccept.Enabled = xEnabled;
            btnReject.Enabled = xEnabled;     
            btnEdt.Enabled = !xEnabled;
            btnUnlock.Enabled = xEnabled;
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlock is sent first; if it throws, the controls stay enabled and the error is
                // shown.
                WcfQueryServer.Instance.Unlock(_access.user.sUserName);
                EnableControlsForEdit(false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void dataGridViewConfiguredSmsRecipients_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Keeps the inputs in step with the row the user moves to.
                UpdateConfigSection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void txtMobilePhoneNumber_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Top-row digits pass only when no Shift, Control or Alt is held; for example,
                // Shift+3 fails here, is not in the list below, and is suppressed.
                if ((e.KeyCode >= Keys.D0)
                && (e.KeyCode <= Keys.D9)
                && (e.Modifiers == 0))
                {
                    // An allowed key is passed to the form's OnKeyDown and is not suppressed, so
                    // the text box receives it.
                    base.OnKeyDown(e);
                }
                else if ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9)
                     || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || e.KeyCode == Keys.Left
                     || e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End
                     || (e.KeyCode == Keys.C && e.Control) || (e.KeyCode == Keys.V && e.Control))
                {
                    // Also allowed are keypad digits, Backspace, Delete, Left, Right, Home, End,
                    // and Ctrl+C or Ctrl+V.
                    base.OnKeyDown(e);
                }
                else
                {
                    // Suppressing the key press keeps the character out of the text box; for
                    // example, plus, minus and space are dropped.
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void SmsRecipientsConfiguration_Load(object sender, EventArgs e)
        {
            try
            {
                // The icon is set on Load, and a failure here only shows a message.
                Icon = NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion EVENTHANDLER
    }
}
