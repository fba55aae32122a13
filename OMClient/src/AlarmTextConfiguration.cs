/*
 * Shows the alarm texts as grid rows, with an alarmTextID column and one column per culture, and
 * lets a user with enough access level change them through the query server. The grid is filled
 * from DbHandler.GetAlarmText and is filled again after each change. Entering or right-clicking a
 * cell runs UpdateConfigSection, which copies that row's ID, the column index and the cell text
 * into fields and the text box. btnAccept then sends these fields with the pending operation type.
 * The lock-dependent buttons are enabled only after btnEdt takes the server lock, and btnUnlock or
 * closing the form releases it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

using ZallaLin;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.Forms;
using OMClient.Properties;
using System.Globalization;
using System.Threading;

using OMClient.XML;

namespace OMClient
{
	/// <summary>
	/// Class that processes the reference tables that contain texts.
	/// </summary>
	public class AlarmTextConfiguration : RestorableForm
	{
        private Button btnAdd;
        /// <summary>
        /// btnEdt requests the server lock; EnableControlsForEdit keeps it enabled exactly when
        /// btnAdd, btnEdit, btnDelete, btnUnlock and btnAddCulture are disabled.
        /// </summary>
        private Button btnEdt;
        private Button btnUnlock;
		private System.Windows.Forms.GroupBox groupBoxAlarmTexts;
		private System.ComponentModel.IContainer components;
		// Needed for DB access
		private E_DB_OPERATION_TYPE dbOperationType;
		// TextID, if taken over from text dataGridView, identifies selected row
		private int _i32AlarmTextID;
		// if taken over from text dataGridView, identifies column
		private int _i32ColumnIndex;
		// column of the header last right-clicked, whose culture the header menu deletes
		private int _i32HeaderColumnIndex;
		/// <summary>
		/// Data of user logged on
		/// </summary>
		private readonly AccessData _access;
		/// <summary>
		/// Users whose u8AccessLevel is 3 or higher may edit; a level of 2 makes
		/// IsSufficientAccesslevel false, and the constructor then hides every editing control.
		/// </summary>
		const int i32MinimumAccessLevel = 3;
        /// <summary>
        /// Boolean to prevent a second error message being shown when the dataGridView is empty
        /// </summary>
        private bool _xIsPleaseSelectAValidColumnHintShown;
		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Button btnReject;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnEdit;
		/// <summary>
		/// Bound to the table from GetAlarmText; the code treats column index 0 as not editable and
		/// passes the other column names to CultureInfo.GetCultureInfo as culture names, such as
		/// "en".
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridViewAlarmTexts;
		private System.Windows.Forms.GroupBox groupBoxAlarmTextConfiguration;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblAlarmText;
		private System.Windows.Forms.TextBox txtAlarmText;
		private System.Windows.Forms.Button btnAddCulture;
		/// <summary>
		/// Opened only by a right-click on a column header other than index 0; its item deletes the
		/// culture of the column remembered at that moment.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStripGridHeader;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteCulture;
		private System.Windows.Forms.ToolTip toolTip;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmTextConfiguration));
            this.groupBoxAlarmTexts = new System.Windows.Forms.GroupBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dataGridViewAlarmTexts = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnReject = new System.Windows.Forms.Button();
            this.groupBoxAlarmTextConfiguration = new System.Windows.Forms.GroupBox();
            this.lblAlarmText = new System.Windows.Forms.Label();
            this.txtAlarmText = new System.Windows.Forms.TextBox();
            this.btnAddCulture = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.contextMenuStripGridHeader = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemDeleteCulture = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEdt = new System.Windows.Forms.Button();
            this.btnUnlock = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.groupBoxAlarmTexts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmTexts)).BeginInit();
            this.groupBoxAlarmTextConfiguration.SuspendLayout();
            this.contextMenuStripGridHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAlarmTexts
            // 
            resources.ApplyResources(this.groupBoxAlarmTexts, "groupBoxAlarmTexts");
            this.groupBoxAlarmTexts.Controls.Add(this.btnDelete);
            this.groupBoxAlarmTexts.Controls.Add(this.dataGridViewAlarmTexts);
            this.groupBoxAlarmTexts.Controls.Add(this.btnAdd);
            this.groupBoxAlarmTexts.Controls.Add(this.btnEdit);
            this.groupBoxAlarmTexts.Name = "groupBoxAlarmTexts";
            this.groupBoxAlarmTexts.TabStop = false;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // dataGridViewAlarmTexts
            // 
            this.dataGridViewAlarmTexts.AllowUserToAddRows = false;
            this.dataGridViewAlarmTexts.AllowUserToDeleteRows = false;
            this.dataGridViewAlarmTexts.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dataGridViewAlarmTexts, "dataGridViewAlarmTexts");
            this.dataGridViewAlarmTexts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewAlarmTexts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAlarmTexts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewAlarmTexts.Name = "dataGridViewAlarmTexts";
            this.dataGridViewAlarmTexts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewAlarmTexts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAlarmTexts_CellEnter);
            this.dataGridViewAlarmTexts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewAlarmTexts_MouseUp);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.toolTip.SetToolTip(this.btnEdit, resources.GetString("btnEdit.ToolTip"));
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAccept
            // 
            resources.ApplyResources(this.btnAccept, "btnAccept");
            this.btnAccept.Name = "btnAccept";
            this.toolTip.SetToolTip(this.btnAccept, resources.GetString("btnAccept.ToolTip"));
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnReject
            // 
            resources.ApplyResources(this.btnReject, "btnReject");
            this.btnReject.Name = "btnReject";
            this.toolTip.SetToolTip(this.btnReject, resources.GetString("btnReject.ToolTip"));
            this.btnReject.UseVisualStyleBackColor = true;
            this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
            // 
            // groupBoxAlarmTextConfiguration
            // 
            resources.ApplyResources(this.groupBoxAlarmTextConfiguration, "groupBoxAlarmTextConfiguration");
            this.groupBoxAlarmTextConfiguration.Controls.Add(this.lblAlarmText);
            this.groupBoxAlarmTextConfiguration.Controls.Add(this.txtAlarmText);
            this.groupBoxAlarmTextConfiguration.Controls.Add(this.btnAccept);
            this.groupBoxAlarmTextConfiguration.Controls.Add(this.btnAddCulture);
            this.groupBoxAlarmTextConfiguration.Controls.Add(this.btnReject);
            this.groupBoxAlarmTextConfiguration.Name = "groupBoxAlarmTextConfiguration";
            this.groupBoxAlarmTextConfiguration.TabStop = false;
            // 
            // lblAlarmText
            // 
            resources.ApplyResources(this.lblAlarmText, "lblAlarmText");
            this.lblAlarmText.Name = "lblAlarmText";
            // 
            // txtAlarmText
            // 
            resources.ApplyResources(this.txtAlarmText, "txtAlarmText");
            this.txtAlarmText.Name = "txtAlarmText";
            // 
            // btnAddCulture
            // 
            resources.ApplyResources(this.btnAddCulture, "btnAddCulture");
            this.btnAddCulture.Name = "btnAddCulture";
            this.toolTip.SetToolTip(this.btnAddCulture, resources.GetString("btnAddCulture.ToolTip"));
            this.btnAddCulture.UseVisualStyleBackColor = true;
            this.btnAddCulture.Click += new System.EventHandler(this.btnAddCulture_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripGridHeader
            // 
            this.contextMenuStripGridHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDeleteCulture});
            this.contextMenuStripGridHeader.Name = "contextMenuStrip2";
            resources.ApplyResources(this.contextMenuStripGridHeader, "contextMenuStripGridHeader");
            // 
            // toolStripMenuItemDeleteCulture
            // 
            this.toolStripMenuItemDeleteCulture.Name = "toolStripMenuItemDeleteCulture";
            resources.ApplyResources(this.toolStripMenuItemDeleteCulture, "toolStripMenuItemDeleteCulture");
            this.toolStripMenuItemDeleteCulture.Click += new System.EventHandler(this.toolStripMenuItemDeleteCulture_Click);
            // 
            // btnEdt
            // 
            resources.ApplyResources(this.btnEdt, "btnEdt");
            this.btnEdt.Name = "btnEdt";
            this.toolTip.SetToolTip(this.btnEdt, resources.GetString("btnEdt.ToolTip"));
            this.btnEdt.UseVisualStyleBackColor = true;
            this.btnEdt.Click += new System.EventHandler(this.btnEdt_Click);
            // 
            // btnUnlock
            // 
            resources.ApplyResources(this.btnUnlock, "btnUnlock");
            this.btnUnlock.Name = "btnUnlock";
            this.toolTip.SetToolTip(this.btnUnlock, resources.GetString("btnUnlock.ToolTip"));
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // AlarmTextConfiguration
            // 
            this.AcceptButton = this.btnAccept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnUnlock);
            this.Controls.Add(this.btnEdt);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupBoxAlarmTextConfiguration);
            this.Controls.Add(this.groupBoxAlarmTexts);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "AlarmTextConfigurationWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MinimizeBox = false;
            this.Name = "AlarmTextConfiguration";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.AlarmTextConfigurationWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AlarmTextConfiguration_FormClosed);
            this.Load += new System.EventHandler(this.AlarmTextConfiguration_Load);
            this.Shown += new System.EventHandler(this.AlarmTextConfiguration_Shown);
            this.groupBoxAlarmTexts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmTexts)).EndInit();
            this.groupBoxAlarmTextConfiguration.ResumeLayout(false);
            this.groupBoxAlarmTextConfiguration.PerformLayout();
            this.contextMenuStripGridHeader.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Evaluates if a user is logged on with sufficient accesslevel.
		/// </summary>
		public Boolean IsSufficientAccesslevel
		{
			get{return (_access.user.u8AccessLevel >= i32MinimumAccessLevel);}
		}	

		/// <summary>
		/// Prepares the editing tools or hides them, depending on rights and connection, and in
		/// both cases loads the grid with the lock-dependent buttons off until btnEdt succeeds.
		/// </summary>
		public AlarmTextConfiguration(ref AccessData access)
		{
			this._access = access;
			InitializeComponent();

			_xIsPleaseSelectAValidColumnHintShown = true; // Default: Hint will not be shown, because the user will recognize by the first column, that an invalid column is selected
            if (IsSufficientAccesslevel && WcfQueryServer.Instance.xIsConnected)
            {
                // Each button image is copied into a new Bitmap whose black pixels become
                // transparent, and the copy replaces the image on the button.
                Bitmap bmpTemp = new Bitmap(btnAdd.Image);
                bmpTemp.MakeTransparent(Color.Black);
                btnAdd.Image = bmpTemp;
                bmpTemp = new Bitmap(btnDelete.Image);
                bmpTemp.MakeTransparent(Color.Black);
                btnDelete.Image = bmpTemp;
                bmpTemp = new Bitmap(btnEdit.Image);
                bmpTemp.MakeTransparent(Color.Black);
                btnEdit.Image = bmpTemp;

                // The cell menu calls the same handlers as the Add, Edit and Delete buttons; it is
                // created only on this path, so the grid's ContextMenu stays unset for users who
                // may not edit.
                MenuItem[] contextMenus = new MenuItem[3];
                contextMenus[0] = new MenuItem("Add", new EventHandler(btnAdd_Click));
                contextMenus[1] = new MenuItem("Edit", new EventHandler(btnEdit_Click));
                contextMenus[2] = new MenuItem("Delete", new EventHandler(btnDelete_Click));
                this.dataGridViewAlarmTexts.ContextMenu = new ContextMenu(contextMenus);
            }
            else
			{
				btnAdd.Visible      = false;
				btnEdit.Visible     = false; 
				btnDelete.Visible   = false; 
				btnAccept.Visible   = false; 
				btnReject.Visible   = false;
                btnAddCulture.Visible = false;
                btnEdt.Visible = false;
                btnUnlock.Visible = false;
                // Detaching MouseUp keeps the right-click handler from showing a cell menu that
                // was never created here; CellEnter still runs UpdateConfigSection, so texts can
                // still be viewed.
                this.dataGridViewAlarmTexts.MouseUp -= new MouseEventHandler(this.dataGridViewAlarmTexts_MouseUp);
                // With the server connected, the access level was the cause; otherwise the lost
                // connection is reported.
                if (WcfQueryServer.Instance.xIsConnected)
                {
                    MessageBox.Show(Resources.ConfigurationChangesNotAllowedYouDoNotHave,
                        Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, Resources.ConnectionToServerLostNTheServiceYouHaveRe,
                        Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			}
            // The grid loads even without rights; the hint flag set above keeps
            // UpdateConfigSection from showing its column hint until the form is shown.
            DataTable dataTable = ZallaLin.DB.DbHandler.Instance.GetAlarmText();
            this.dataGridViewAlarmTexts.DataSource = dataTable;
            // Start with the text box and Accept/Reject disabled and empty, and every
            // lock-dependent button off except btnEdt.
            this.EnableControls(false, true);
            this.EnableControlsForEdit(false);
		}

        /// <summary>
        /// Switches the text box and Accept/Reject together; xClear empties the box, while false
        /// keeps a text that was just loaded, as btnEdit_Click and btnEdt_Click need.
        /// </summary>
        private void EnableControls(Boolean xEnable, Boolean xClear)
        {
            this.txtAlarmText.Enabled = xEnable;
            this.btnAccept.Enabled = xEnable;
            this.btnReject.Enabled = xEnable;

            if (xClear) 
            { 
                this.txtAlarmText.Text = String.Empty; 
            }
        }

        /// <summary>
        /// xEnabled is true while this form holds the lock; btnEdt is switched the opposite way, so
        /// the lock cannot be requested again while editing is on.
        /// </summary>
        private void EnableControlsForEdit(Boolean xEnabled)
        {
            this.btnAdd.Enabled = xEnabled;
            this.btnEdit.Enabled = xEnabled;
            this.btnDelete.Enabled = xEnabled;
            this.btnEdt.Enabled = !xEnabled;
            this.btnUnlock.Enabled = xEnabled;
            this.btnAddCulture.Enabled = xEnabled;
        }

		#region 'doOperation((sender)' - EventHandling
		/// <summary>
		/// Starts an insert: the box is cleared and enabled, while the row ID and column stay the
		/// ones UpdateConfigSection last took over, and btnAccept sends them with the insert type.
		/// A null CurrentCell throws on OwningColumn and is reported by the catch.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (this.dataGridViewAlarmTexts.CurrentCell.OwningColumn.Name != "alarmTextID")//we don't want any alarm text from db to be changed which might be used
                {
                    // Entering another cell before Accept runs UpdateConfigSection, which sets the
                    // type back to update and disables the box, so the insert is dropped.
                    dbOperationType = E_DB_OPERATION_TYPE.insert;
                    this.EnableControls(true, true);
                    this.FocusFirstInputBox();
                }
                else
                {
                    MessageBox.Show(Resources.PleaseSelectAColumnContainingAAlarmText,
                        Resources.ColumnAlarmTextID, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}
		}

        /// <summary>
        /// CanFocus is false for a hidden or disabled box, so focus moves only when the box can
        /// take input.
        /// </summary>
        private void FocusFirstInputBox()
        {
            if (this.txtAlarmText.CanFocus)
            {
                this.txtAlarmText.Focus();
            }
        }

		#region UpdateConfigSection
		/// <summary>
		/// Copies the current cell into the edit state: the row ID from its alarmTextID cell, the
		/// column index and the cell text, with update as pending operation. Example: a row with ID
		/// 7 and a cell in column "de" at index 2 give _i32AlarmTextID 7 and _i32ColumnIndex 2.
		/// Callers that want the box editable must enable it afterwards, since it is disabled
		/// first.
		/// </summary>
		private void UpdateConfigSection()
		{
			// With no rows nothing is taken over, and the previous ID and column stay as they
			// were.
			if(dataGridViewAlarmTexts.RowCount >= 1 )
			{
                this.EnableControls(false, true);
				if (this.dataGridViewAlarmTexts.CurrentCell.OwningColumn.Name != "alarmTextID")
				{
                    _i32AlarmTextID = Convert.ToInt32(dataGridViewAlarmTexts.CurrentRow.Cells["alarmTextID"].Value);
                    _i32ColumnIndex = dataGridViewAlarmTexts.CurrentCell.ColumnIndex;

                    dbOperationType = E_DB_OPERATION_TYPE.update;
                    // A DBNull cell gives an empty string through ToString.
                    txtAlarmText.Text = dataGridViewAlarmTexts.CurrentCell.Value.ToString();
					
					return;		
				}
				else
				{
                    // The hint appears at most once per form: the flag stays true until Shown and
                    // is set again right after the first message.
                    if (!_xIsPleaseSelectAValidColumnHintShown)
                    {
                        MessageBox.Show(Resources.PleaseSelectAColumnDifferentFromAlarmTextI,
                        Resources.ColumnAlarmTextID, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        _xIsPleaseSelectAValidColumnHintShown = true;
                    }
					return;
				}
			}
		}
		#endregion UpdateConfigSection

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			try
			{
				UpdateConfigSection();
                // The false keeps the text that UpdateConfigSection just loaded into the box. A cell
                // of the ID column leaves the controls off, as UpdateConfigSection took nothing over.
                if (this.dataGridViewAlarmTexts.CurrentCell != null && this.dataGridViewAlarmTexts.CurrentCell.OwningColumn.Name != "alarmTextID")
                {
                    this.EnableControls(true, false);
                    this.FocusFirstInputBox();
                }
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}
		}

		/// <summary>
		/// Asks for confirmation, then deletes the current row's alarm text on the server, passing
		/// null for text and culture, and reloads the grid. ID 1 is refused as the default, and so
		/// is any row once only one row is left.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
                Cursor.Current = Cursors.WaitCursor;
                if (Convert.ToInt32(dataGridViewAlarmTexts.CurrentRow.Cells["alarmTextID"].Value) == 1 //invalid cell, further down invalid alarm_Text_ID...
                    || dataGridViewAlarmTexts.RowCount <= 1)//or no rows left
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine(Resources.ThisIsTheDefaultValue);
                    stringBuilder.AppendLine();
                    stringBuilder.Append(Resources.YouAreNotAllowedToDeleteTheDefaultValue);
                    MessageBox.Show(stringBuilder.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else //can delete this alarm Text
                {
                    dbOperationType = E_DB_OPERATION_TYPE.delete;

                    StringBuilder stringBuilderMsg = new StringBuilder();

                    stringBuilderMsg.AppendLine(Resources.AreYouSureYouWantToDeleteThisRow);
                    stringBuilderMsg.AppendLine();
                    stringBuilderMsg.AppendLine(Resources.Warning);
                    stringBuilderMsg.AppendLine(Resources.AllOtherTranslationsWillBeDeletedToo);
                    stringBuilderMsg.Append(Resources.TheAlarmTextOfTheValueWillBeSetToDefault);

                    DialogResult result = MessageBox.Show(stringBuilderMsg.ToString(), Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.OK)
                    {
                        WcfQueryServer.Instance.AlarmTextConfiguration(Convert.ToInt32(dataGridViewAlarmTexts.CurrentRow.Cells["alarmTextID"].Value), null, null, dbOperationType);
                        dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();
                    }
                }
                Cursor.Current = Cursors.Default;
            }
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}	
		}

        /// <summary>
        /// Deletes a culture column's texts in the database after confirmation; the ID column is
        /// ignored and "en" is refused as the default culture. The column name goes through
        /// CultureInfo.GetCultureInfo to show its native name, so a name that is no known culture
        /// throws CultureNotFoundException, which the catch shows.
        /// </summary>
        private void DeleteCulture(int i32ColumnIndex)
        {
            try
            {
                if (dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name != "alarmTextID")
                {
                    if (dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name == "en")
                    {
                        StringBuilder stringBuilderMessage = new StringBuilder();
                        stringBuilderMessage.Append(Resources.CannotDeleteCulture);
                        stringBuilderMessage.Append(" ");
                        stringBuilderMessage.AppendLine("\"English\".");
                        stringBuilderMessage.AppendLine();
                        stringBuilderMessage.Append(Resources.ThisIsTheDefaultCulture);

                        MessageBox.Show(stringBuilderMessage.ToString(),
                            Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        CultureInfo culture = System.Globalization.CultureInfo.GetCultureInfo(dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name);

                        StringBuilder stringBuilderMessage = new StringBuilder();
                        stringBuilderMessage.Append(Resources.AreYouSureYouWantToDeleteCulture);
                        stringBuilderMessage.Append(" ");
                        stringBuilderMessage.Append(culture.NativeName);
                        stringBuilderMessage.Append("?");


                        DialogResult result = MessageBox.Show(stringBuilderMessage.ToString(),
                            Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                        if (result == DialogResult.OK)
                        {
                            DbHandler.Instance.DeleteAlarmdefCulture(dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);  
            }
        }

        /// <summary>
        /// Opens the culture picker; on OK with a culture that is not yet a column, inserts it on
        /// the server, reloads the grid and takes over the new current cell. A culture that already
        /// has a column gives an error message instead.
        /// </summary>
        private void btnAddCulture_Click(object sender, System.EventArgs e)
        {
            try
            {
                using (AlarmTextCultureConfiguration alarmTextCultureConfiguration = new AlarmTextCultureConfiguration())
                { 
                    if (alarmTextCultureConfiguration.ShowDialog() == DialogResult.OK) 
                    {
                        // Every assignment to DataSource in this form uses GetAlarmText, whose
                        // result the constructor stores in a DataTable variable.
                        DataTable dataTable = (DataTable)dataGridViewAlarmTexts.DataSource;
                        if (!dataTable.Columns.Contains(alarmTextCultureConfiguration.SelectedCulture) )
                        {                          
                            WcfQueryServer.Instance.AlarmCultureConfiguration(alarmTextCultureConfiguration.SelectedCulture, E_DB_OPERATION_TYPE.insert);
                            dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();

                            UpdateConfigSection();
                        }
                        else
                        {
                            StringBuilder stringBuilderMessage = new StringBuilder();
                            stringBuilderMessage.AppendLine(String.Format(Resources.CannotAddCulture, alarmTextCultureConfiguration.SelectedCulture));
                            stringBuilderMessage.Append(Resources.CultureAlreadyExists);
                            
                            MessageBox.Show(stringBuilderMessage.ToString(),
                                Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);  
            }
        }

		/// <summary>
		/// Sends the box text for the remembered row and column with the pending operation type.
		/// _i32ColumnIndex stays 0 until UpdateConfigSection takes over a text cell, so nothing is
		/// sent before that. Example: editing row 7 in column "de" sends (7, text, "de", update).
		/// </summary>
		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (_i32ColumnIndex != 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    
                    // The fields are read here, before UpdateConfigSection below replaces them
                    // with the values of the current cell.
                    WcfQueryServer.Instance.AlarmTextConfiguration(_i32AlarmTextID, txtAlarmText.Text, this.dataGridViewAlarmTexts.Columns[_i32ColumnIndex].Name, dbOperationType);
                    
                    // UpdateConfigSection resets the type to update and takes over the current
                    // cell, and EnableControls then empties and disables the box until the next
                    // Add or Edit.
                    UpdateConfigSection();
                    this.EnableControls(false, true);

                    dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();

                    Cursor.Current = Cursors.Default;
                }
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}			
		}
		#endregion 'doOperation((sender)

		#region 'DataGridView-Handling
        
        /// <summary>
        /// A right-click on a text cell makes that cell current and opens the cell menu; a
        /// right-click on a header other than column 0 remembers that column for the header menu.
        /// Every mouse button ends in UpdateConfigSection, so the edit state follows the current
        /// cell.
        /// </summary>
        private void dataGridViewAlarmTexts_MouseUp(object sender, MouseEventArgs e)
        {

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataGridView.HitTestInfo hitTest = this.dataGridViewAlarmTexts.HitTest(e.X, e.Y);

                if (e.Button == MouseButtons.Right)
                {
                    if (hitTest.Type == DataGridViewHitTestType.Cell)
                    {
                        if (hitTest.ColumnIndex != 0)
                        {
                            // Setting CurrentCell raises CellEnter, which takes over the new cell
                            // before the menu opens.
                            this.dataGridViewAlarmTexts.CurrentCell = this.dataGridViewAlarmTexts.Rows[this.dataGridViewAlarmTexts.HitTest(e.X, e.Y).RowIndex].Cells[this.dataGridViewAlarmTexts.HitTest(e.X, e.Y).ColumnIndex];
                            this.dataGridViewAlarmTexts.ContextMenu.Show(this.dataGridViewAlarmTexts, new Point(e.X, e.Y));
                        }
                    }
                    else if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        if (hitTest.ColumnIndex != 0)
                        {
                            this._i32HeaderColumnIndex = hitTest.ColumnIndex;
                            this.contextMenuStripGridHeader.Show(this.dataGridViewAlarmTexts, new Point(e.X, e.Y));
                        }
                    }
                }

                UpdateConfigSection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            Cursor.Current = Cursors.Default;
        }

        private void toolStripMenuItemDeleteCulture_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This deletes the culture of the column whose header was last right-clicked.
                this.DeleteCulture(_i32HeaderColumnIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// Drops typed text and a pending insert: the box is emptied and disabled, then
		/// UpdateConfigSection shows the current cell's text again and resets the type to update.
		/// </summary>
		private void btnReject_Click(object sender, System.EventArgs e)
		{
			try
			{
                this.EnableControls(false, true);
				UpdateConfigSection();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}				
		}
		#endregion DataGridView_Handling

		private void AlarmTextConfiguration_Shown(object sender, System.EventArgs e)
		{
			try
			{
				// Has to be done here, otherwise only the columns that are currently visible are resized initially 
				this.dataGridViewAlarmTexts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                _xIsPleaseSelectAValidColumnHintShown = false; // From now on, the message will be shown when user clicks another column...
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.ToString(), Resources.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Settings are saved before the try, so the bound WindowRestoreState is written even if
		/// unlocking fails; the lock is released only while the server is connected.
		/// </summary>
		private void AlarmTextConfiguration_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            Properties.Settings.Default.Save();
			try
			{
                if (WcfQueryServer.Instance.xIsConnected)
                {
                    WcfQueryServer.Instance.Unlock(this._access.user.sUserName);
                }
			}
			catch(Exception except)
			{
                MessageBox.Show(this, except.ToString(),
                    Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// Asks the server for the lock holder; any non-empty name, this user's own included,
        /// blocks editing. Otherwise Lock is tried with this user's name, and on success the
        /// lock-dependent buttons are enabled while the box stays disabled and keeps its text.
        /// </summary>
        private void btnEdt_Click(object sender, EventArgs e)
        {
            try
            {
                string sLockName = WcfQueryServer.Instance.IsLocked();
                if (!String.IsNullOrEmpty(sLockName))
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // The holder's name is passed for both format arguments of the resource text.
                    stringBuilder.AppendLine(String.Format(Resources.AlarmsTemplateIsAlreadyLockedBy, sLockName, sLockName));

                    MessageBox.Show(stringBuilder.ToString(), Resources.Error,
                          MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (WcfQueryServer.Instance.Lock(this._access.user.sUserName))
                    {
                        this.EnableControlsForEdit(true);
                        this.EnableControls(false, false);

                        MessageBox.Show(Resources.YouAreNowAllowedToChangeTheConfiguration,
                               Resources.SuccessfullyLocked, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        stringBuilder.AppendLine(Resources.AlarmsCouldNotBeLocked);

                        MessageBox.Show(stringBuilder.ToString(), Resources.Error,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(this, except.Message, Resources.Error,
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Releases the lock and turns editing off; if Unlock throws, the buttons stay enabled and
        /// the error is shown.
        /// </summary>
        private void btnUnlock_Click(object sender, EventArgs e)
        {
            try
            {
                WcfQueryServer.Instance.Unlock(this._access.user.sUserName);
                this.EnableControlsForEdit(false);
            }
            catch (Exception except)
            {
                MessageBox.Show(this, except.Message, Resources.Error,
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on each change of current cell, including changes made by code, so the box and the
        /// edit fields follow the selected cell.
        /// </summary>
        private void dataGridViewAlarmTexts_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.UpdateConfigSection();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The icon comes from XML.NAMING.ICON; a failure is shown in a message and the form still
        /// opens.
        /// </summary>
        private void AlarmTextConfiguration_Load(object sender, EventArgs e)
        {
			try
			{
				this.Icon = XML.NAMING.ICON;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.Error,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
        }

	}
}
