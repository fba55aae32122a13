/*
 * Lists the configured mail recipients in a grid and lets a user with enough access add, edit or
 * delete them through WcfQueryServer, reloading the grid from DbHandler after each change. Changes
 * are possible only while this user holds the server-side edit lock: btnEdt takes it, and
 * btnUnlock or closing the form releases it. Add, row selection and Delete set the shared
 * dbOperationType and _i32RecipientID, and btnAccept sends whatever they hold together with the
 * input fields. Every handler catches its own exceptions and shows them in a message box, so one
 * failure does not close the form.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZallaLin.DB;
using OMClient.Properties;
using System.Drawing;
using ZallaLin.Access;

namespace OMClient
{
    public partial class MailRecipientsConfiguration : ZallaLin.Forms.RestorableForm
    {
        /// <summary>
        /// Users whose access level is below this value get a read-only form.
        /// </summary>
        private const int i32MinimumAccessLevel = 3;

        private readonly AccessData _access;

        /// <summary>
        /// Operation sent by btnAccept and btnDelete: insert after Add, update whenever a grid row
        /// is loaded into the input fields, and delete during a deletion.
        /// </summary>
        private E_DB_OPERATION_TYPE dbOperationType;
        /// <summary>
        /// ID of the row most recently loaded or deleted; it is sent with every configure call,
        /// including inserts.
        /// </summary>
        private int _i32RecipientID;

        /// <summary>
        /// Compares the user's byte access level with the minimum, so a level of 2 gives false and
        /// a level of 3 gives true.
        /// </summary>
        public bool IsSufficientAccesslevel
        {
            get
            {
                return _access.user.u8AccessLevel >= i32MinimumAccessLevel;
            }
        }

        /// <summary>
        /// Builds the controls, applies the access check, binds the grid and culture list, and
        /// starts with all editing controls disabled until the lock is taken.
        /// </summary>
        public MailRecipientsConfiguration(ref AccessData access)
        {
            try
            {
                _access = access;
                InitializeComponent();

                // Replaces each designer image with a copy whose black pixels are transparent.
                Bitmap bmpAdd = new Bitmap(btnAdd.Image);
                bmpAdd.MakeTransparent(Color.Black);
                btnAdd.Image = bmpAdd;

                Bitmap bmpDel = new Bitmap(btnDelete.Image);
                bmpDel.MakeTransparent(Color.Black);
                btnDelete.Image = bmpDel;

                Bitmap bmpEdit = new Bitmap(btnEdit.Image);
                bmpEdit.MakeTransparent(Color.Black);
                btnEdit.Image = bmpEdit;

                // The context menu and the edit buttons exist only for users with enough access
                // while the server is connected.
                if (IsSufficientAccesslevel && WcfQueryServer.Instance.xIsConnected)
                {
                    dataGridViewConfiguredMailRecipients.ContextMenu = new ContextMenu(new MenuItem[] 
                {
                    new MenuItem("Add", new EventHandler(this.btnAdd_Click)),
                    new MenuItem("Edit", new EventHandler(this.btnEdit_Click)),
                    new MenuItem("Delete", new EventHandler(this.btnDelete_Click)),
                });
                    // The menu entries follow the edit lock, like the Add, Edit and Delete buttons.
                    dataGridViewConfiguredMailRecipients.ContextMenu.Popup += (s, ev) =>
                    {
                        // Runs on each popup, so a lock taken or released after construction is
                        // reflected in the menu.
                        foreach (MenuItem item in dataGridViewConfiguredMailRecipients.ContextMenu.MenuItems)
                        {
                            item.Enabled = btnUnlock.Enabled;
                        }
                    };
                }
                else
                {
                    // Read-only mode: all edit and lock buttons are hidden, and the message below
                    // tells whether access level or connection is the cause.
                    btnAdd.Visible = false;
                    btnReject.Visible = false;
                    btnDelete.Visible = false;
                    btnEdit.Visible = false;
                    btnAccept.Visible = false;
                    btnEdt.Visible = false;
                    btnUnlock.Visible = false;

                    // No context menu is created in this branch, so the right-click handler that
                    // would show it is detached.
                    dataGridViewConfiguredMailRecipients.MouseUp -= new MouseEventHandler(this.dataGridViewConfiguredMailRecipients_MouseUp);
                    if (WcfQueryServer.Instance.xIsConnected)
                    {
                        MessageBox.Show(this, Properties.Resources.ConfigurationChangesNotAllowedYouDoNotHave, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.ConnectionToServerLostNTheServiceYouHaveRe, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // The grid is rebound to a fresh result here and after every change; the
                // RecipientID column stays bound because handlers read it, but is hidden from the
                // user.
                dataGridViewConfiguredMailRecipients.DataSource = DbHandler.Instance.GetMailRecipients();
                dataGridViewConfiguredMailRecipients.Columns["RecipientID"].Visible = false;

                cbCulture.DataSource = DbHandler.Instance.GetAlarmdefCulture();

                // Editing starts disabled: Edit is enabled and Unlock is disabled until the lock
                // is acquired.
                EnableControlsForEdit(false);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts a new recipient: sets the insert operation, enables the input fields and clears
        /// name and address.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                dbOperationType = E_DB_OPERATION_TYPE.insert;
                EnableControls(true, true);

                FocusFirstInputBox();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the current row into the input fields as an update and enables them without
        /// clearing them.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid has no current row to load.
                if (dataGridViewConfiguredMailRecipients.RowCount < 1)
                {
                    return;
                }

                UpdateConfigSection();

                EnableControls(true, false);

                FocusFirstInputBox();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Focus is only set when the text box can take it, for example when it is visible and
        /// enabled.
        /// </summary>
        private void FocusFirstInputBox()
        {
            if (txtName.CanFocus)
            {
                txtName.Focus();
            }
        }

        /// <summary>
        /// Copies the current grid row into the input fields and turns the pending operation into
        /// an update for that row's ID.
        /// </summary>
        private void UpdateConfigSection()
        {
            if (dataGridViewConfiguredMailRecipients.RowCount < 1)
            {
                return;
            }

            // The hidden RecipientID column supplies the key used later by btnAccept.
            _i32RecipientID = Convert.ToInt32(dataGridViewConfiguredMailRecipients.CurrentRow.Cells["RecipientID"].Value);

            dbOperationType = E_DB_OPERATION_TYPE.update;
            txtName.Text = dataGridViewConfiguredMailRecipients.CurrentRow.Cells["name"].Value.ToString();
            txtMailAddress.Text = dataGridViewConfiguredMailRecipients.CurrentRow.Cells["eMailAddress"].Value.ToString();
            // Selecting by string works only if the culture list contains the same text; otherwise
            // the selection does not change.
            cbCulture.SelectedItem = dataGridViewConfiguredMailRecipients.CurrentRow.Cells["alarmTextCulture"].Value.ToString();
        }

        /// <summary>
        /// Asks for confirmation showing the recipient's name, then sends the current row's values
        /// with the delete operation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewConfiguredMailRecipients.RowCount < 1 || dataGridViewConfiguredMailRecipients.CurrentRow == null)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                dbOperationType = E_DB_OPERATION_TYPE.delete;

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(Properties.Resources.AreYouSureYouWantToDeleteTheSelectedMailCo);
                sb.AppendLine();
                sb.Append(dataGridViewConfiguredMailRecipients.CurrentRow.Cells["name"].Value);
                DialogResult res = MessageBox.Show(sb.ToString(), Properties.Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                // Only OK sends the delete; Cancel falls through to the grid reload without a
                // server call.
                switch(res)
                {
                    case System.Windows.Forms.DialogResult.OK:
                        _i32RecipientID = Convert.ToInt32(dataGridViewConfiguredMailRecipients.CurrentRow.Cells["RecipientID"].Value);
                        string sName = dataGridViewConfiguredMailRecipients.CurrentRow.Cells["name"].Value.ToString();
                        string sEMail = dataGridViewConfiguredMailRecipients.CurrentRow.Cells["eMailAddress"].Value.ToString();
                        string sCulture = dataGridViewConfiguredMailRecipients.CurrentRow.Cells["alarmTextCulture"].Value.ToString();
                        WcfQueryServer.Instance.ConfigureMailRecipients(_i32RecipientID, sName, sEMail, sCulture, dbOperationType);
                        break;
                }
                // The grid is reloaded whether or not the user confirmed.
                dataGridViewConfiguredMailRecipients.DataSource = DbHandler.Instance.GetMailRecipients();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the input fields with the pending operation, then reloads the grid and returns the
        /// fields to the disabled, empty state.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            try
            {
                // The only address check is the presence of an at sign; for example, "a@b" is
                // accepted and "ab" is rejected with a message.
                if (txtMailAddress.Text.Contains("@"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    string sName = txtName.Text;
                    string sMail = txtMailAddress.Text;
                    // SelectedItem must be set here, because calling ToString on a null selection
                    // throws and the catch shows the message.
                    string sCulture = cbCulture.SelectedItem.ToString();
                    WcfQueryServer.Instance.ConfigureMailRecipients(_i32RecipientID, sName, sMail, sCulture, dbOperationType);
                    dataGridViewConfiguredMailRecipients.DataSource = DbHandler.Instance.GetMailRecipients();
                    // Reloads the current row, which resets the operation to update and stores
                    // that row's ID before the fields are cleared below.
                    UpdateConfigSection();
                    Cursor.Current = Cursors.Default;
                    // Disables and clears the input fields but leaves Add, Edit and Delete
                    // enabled.
                    EnableControls(false, true);
                }
                else
                {
                    MessageBox.Show(Properties.Resources.PleaseInsertaValidEmailadress, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Discards the input without a server call by disabling and clearing the fields.
        /// </summary>
        private void btnReject_Click(object sender, EventArgs e)
        {
            try
            {
                EnableControls(false, true);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A right-click on a cell selects its row, makes it current and opens the context menu at
        /// the click position; clicks elsewhere only clear the selection.
        /// </summary>
        private void dataGridViewConfiguredMailRecipients_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    dataGridViewConfiguredMailRecipients.ClearSelection();
                    DataGridView.HitTestInfo hitTestInfo = dataGridViewConfiguredMailRecipients.HitTest(e.X, e.Y);
                    if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
                    {
                        dataGridViewConfiguredMailRecipients.Rows[hitTestInfo.RowIndex].Selected = true;
                        // Setting CurrentCell raises CellEnter, which loads this row into the
                        // input fields before the menu opens.
                        dataGridViewConfiguredMailRecipients.CurrentCell = dataGridViewConfiguredMailRecipients.Rows[dataGridViewConfiguredMailRecipients.HitTest(e.X, e.Y).RowIndex].Cells[1];
                        dataGridViewConfiguredMailRecipients.ContextMenu.Show(dataGridViewConfiguredMailRecipients, new Point(e.X, e.Y));
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Column auto-sizing is switched off once the form is first shown, so the widths computed
        /// at load are kept and the user can resize columns afterwards.
        /// </summary>
        private void MailRecipientsConfiguration_Shown(object sender, EventArgs e)
        {
            try
            {
                dataGridViewConfiguredMailRecipients.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                UpdateConfigSection();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves settings and releases the edit lock for this user on every close.
        /// </summary>
        private void MailRecipientsConfiguration_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists the window restore state, which the designer binds to this setting.
            Settings.Default.Save();


            try
            {
                // The unlock is attempted only while connected.
                if (WcfQueryServer.Instance.xIsConnected)
                {
                    WcfQueryServer.Instance.Unlock(_access.user.sUserName);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Acquires the server-side edit lock for this user, or reports who already holds it or
        /// that locking failed.
        /// </summary>
        private void btnEdt_Click(object sender, EventArgs e)
        {
            try
            {
                // A non-empty result is taken as the name of the current lock holder.
                string sAlreadyLocked = WcfQueryServer.Instance.IsLocked();
                if (!string.IsNullOrEmpty(sAlreadyLocked))
                {
                    StringBuilder sb = new StringBuilder();
                    // The holder name is passed for both format placeholders.
                    sb.AppendLine(string.Format(Properties.Resources.AlarmsTemplateIsAlreadyLockedBy, sAlreadyLocked, sAlreadyLocked));
                    MessageBox.Show(sb.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (WcfQueryServer.Instance.Lock(_access.user.sUserName))
                {
                    // Enables everything for editing and then disables the input fields again, so
                    // the user starts with Add, Edit or Delete.
                    EnableControlsForEdit(true);
                    EnableControls(false, false);
                    MessageBox.Show(Properties.Resources.YouAreNowAllowedToChangeTheConfiguration, Properties.Resources.SuccessfullyLocked, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine(Properties.Resources.AlarmsCouldNotBeLocked);
                    MessageBox.Show(sb.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Always enables Add, Edit and Delete; xEnable toggles the inputs together with Accept and
        /// Reject, and xClear empties name and address but keeps the culture selection.
        /// </summary>
        private void EnableControls(bool xEnable, bool xClear)
        {
            btnAdd.Enabled = true;
            btnEdit.Enabled = true;
            btnDelete.Enabled = true;
            txtName.Enabled = xEnable;
            txtMailAddress.Enabled = xEnable;
            cbCulture.Enabled = xEnable;
            btnAccept.Enabled = xEnable;
            btnReject.Enabled = xEnable;

            if (xClear)
            {
                txtName.Text = string.Empty;
                txtMailAddress.Text = string.Empty;
            }
        }

        /// <summary>
        /// Enables and disables the Add/Edit/Remove buttons, the input fields as well as the save and cancel button
        /// depending on the <paramref name="xEnabled"/> value
        /// </summary>
        /// <param name="xEnabled">True to enable buttons, false to disable</param>
        private void EnableControlsForEdit(bool xEnabled)
        {
            btnAdd.Enabled = xEnabled;
            btnEdit.Enabled = xEnabled;
            btnDelete.Enabled = xEnabled;
            txtName.Enabled = xEnabled;
            txtMailAddress.Enabled = xEnabled;
            cbCulture.Enabled = xEnabled;
            btnAccept.Enabled = xEnabled;
            btnReject.Enabled = xEnabled;

            // Lock and unlock are mutually exclusive: Edit is enabled only while the lock is not
            // held, and Unlock only while it is held.
            btnEdt.Enabled = !xEnabled;
            btnUnlock.Enabled = xEnabled;
        }

        /// <summary>
        /// Releases the lock on the server and returns to the disabled state; if the server call
        /// throws, the controls stay enabled.
        /// </summary>
        private void btnUnlock_Click(object sender, EventArgs e)
        {
            try
            {
                WcfQueryServer.Instance.Unlock(_access.user.sUserName);

                EnableControlsForEdit(false);
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each time a cell is entered, its row is loaded into the input fields, replacing any
        /// unsaved input and any pending insert.
        /// </summary>
        private void dataGridViewConfiguredMailRecipients_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                UpdateConfigSection();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void MailRecipientsConfiguration_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = XML.NAMING.ICON;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
