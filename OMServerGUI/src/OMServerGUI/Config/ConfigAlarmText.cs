/*
 * Lets a user view, and when logged in edit, alarm texts held by DbHandler. The grid shows one row
 * per text, with an alarmTextID column plus one column per culture. Selecting a cell runs
 * UpdateConfigSection, which records the target row ID, the column index and an update as the
 * pending operation. Add and Edit then unlock the text box, and Accept writes through DbHandler
 * and rebinds the grid. Delete, Add culture and the header menu's Delete Culture call DbHandler
 * directly after a confirmation and also rebind. Window placement is bound to the application
 * settings and saved on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZallaLin.Forms;
using ZallaLin.DB;
using OMServerGUI.Properties;
using OMServerGUI.XML;

namespace OMServerGUI.Config
{
	/// <summary>
	/// Derives from RestorableForm, whose WindowRestoreState property InitializeComponent binds to
	/// the ConfigAlarmTextWindowRestoreState setting.
	/// </summary>
	public class ConfigAlarmText : RestorableForm
	{
		/// <summary>
		/// Owns contextMenuStripGridHeader, which InitializeComponent creates with it, so disposing
		/// the form also disposes that menu.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Pending write that btnAccept_Click performs. Add sets insert, UpdateConfigSection sets
		/// update, and btnDelete_Click sets delete, which Accept's switch treats as no write.
		/// </summary>
		private E_DB_OPERATION_TYPE dbOperationType;

		/// <summary>
		/// Row key for an update, copied from the current row's alarmTextID cell by
		/// UpdateConfigSection.
		/// </summary>
		private int _i32AlarmTextID;

		/// <summary>
		/// Grid column index of the culture to write; its column name is passed to DbHandler as the
		/// culture. It stays 0 until a culture cell is entered, and Accept skips all work while it
		/// is 0.
		/// </summary>
		private int _i32ColumnIndex;

		/// <summary>
		/// Column under the last header right-click; only toolStripMenuItemDeleteCulture_Click
		/// reads it.
		/// </summary>
		private int _i32HeaderColumnIndex;

		/// <summary>
		/// When false, entering the ID column shows a one-time hint; the constructor and the Shown
		/// handler set it around the initial binding.
		/// </summary>
		private bool _xIsPleaseSelectAValidColumnHintShown;

		/// <summary>
		/// Only a disposing call releases the container; other calls go straight to the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The grid's EditMode is EditProgrammatically, so texts change only
		/// through txtAlarmText and Accept. AcceptButton maps Enter to Accept, and CancelButton
		/// maps Escape to Close.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigAlarmText));
			this.txtAlarmText = new System.Windows.Forms.TextBox();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnAddCulture = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.contextMenuStripGridHeader = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemDeleteCulture = new System.Windows.Forms.ToolStripMenuItem();
			this.lblAlarmText = new System.Windows.Forms.Label();
			this.groupBoxAlarmTexts = new System.Windows.Forms.GroupBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.dataGridViewAlarmTexts = new System.Windows.Forms.DataGridView();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.groupBoxAlarmTextConfiguration = new System.Windows.Forms.GroupBox();
			this.btnReject = new System.Windows.Forms.Button();
			this.contextMenuStripGridHeader.SuspendLayout();
			this.groupBoxAlarmTexts.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmTexts)).BeginInit();
			this.groupBoxAlarmTextConfiguration.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtAlarmText
			// 
			this.txtAlarmText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAlarmText.Location = new System.Drawing.Point(68, 19);
			this.txtAlarmText.MaxLength = 100;
			this.txtAlarmText.Name = "txtAlarmText";
			this.txtAlarmText.Size = new System.Drawing.Size(396, 20);
			this.txtAlarmText.TabIndex = 1;
			// 
			// btnAccept
			// 
			this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAccept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAccept.Location = new System.Drawing.Point(308, 71);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(75, 23);
			this.btnAccept.TabIndex = 2;
			this.btnAccept.Text = "Accept";
			this.btnAccept.UseVisualStyleBackColor = true;
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// btnAddCulture
			// 
			this.btnAddCulture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAddCulture.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAddCulture.Location = new System.Drawing.Point(13, 418);
			this.btnAddCulture.Name = "btnAddCulture";
			this.btnAddCulture.Size = new System.Drawing.Size(75, 23);
			this.btnAddCulture.TabIndex = 2;
			this.btnAddCulture.Text = "Add culture";
			this.btnAddCulture.UseVisualStyleBackColor = true;
			this.btnAddCulture.Click += new System.EventHandler(this.btnAddCulture_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClose.Location = new System.Drawing.Point(411, 418);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// contextMenuStripGridHeader
			// 
			this.contextMenuStripGridHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDeleteCulture});
			this.contextMenuStripGridHeader.Name = "contextMenuStrip2";
			this.contextMenuStripGridHeader.Size = new System.Drawing.Size(150, 26);
			// 
			// toolStripMenuItemDeleteCulture
			// 
			this.toolStripMenuItemDeleteCulture.Name = "toolStripMenuItemDeleteCulture";
			this.toolStripMenuItemDeleteCulture.Size = new System.Drawing.Size(149, 22);
			this.toolStripMenuItemDeleteCulture.Text = "Delete Culture";
			this.toolStripMenuItemDeleteCulture.Click += new System.EventHandler(this.toolStripMenuItemDeleteCulture_Click);
			// 
			// lblAlarmText
			// 
			this.lblAlarmText.AutoSize = true;
			this.lblAlarmText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAlarmText.Location = new System.Drawing.Point(6, 22);
			this.lblAlarmText.Name = "lblAlarmText";
			this.lblAlarmText.Size = new System.Drawing.Size(56, 13);
			this.lblAlarmText.TabIndex = 0;
			this.lblAlarmText.Text = "Alarm text:";
			// 
			// groupBoxAlarmTexts
			// 
			this.groupBoxAlarmTexts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxAlarmTexts.Controls.Add(this.btnDelete);
			this.groupBoxAlarmTexts.Controls.Add(this.dataGridViewAlarmTexts);
			this.groupBoxAlarmTexts.Controls.Add(this.btnAdd);
			this.groupBoxAlarmTexts.Controls.Add(this.btnEdit);
			this.groupBoxAlarmTexts.Location = new System.Drawing.Point(12, 12);
			this.groupBoxAlarmTexts.Name = "groupBoxAlarmTexts";
			this.groupBoxAlarmTexts.Size = new System.Drawing.Size(474, 278);
			this.groupBoxAlarmTexts.TabIndex = 0;
			this.groupBoxAlarmTexts.TabStop = false;
			this.groupBoxAlarmTexts.Text = "Alarm Text";
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnDelete.Location = new System.Drawing.Point(446, 69);
			this.btnDelete.Margin = new System.Windows.Forms.Padding(0);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(25, 25);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// dataGridViewAlarmTexts
			// 
			this.dataGridViewAlarmTexts.AllowUserToAddRows = false;
			this.dataGridViewAlarmTexts.AllowUserToDeleteRows = false;
			this.dataGridViewAlarmTexts.AllowUserToOrderColumns = true;
			this.dataGridViewAlarmTexts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewAlarmTexts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridViewAlarmTexts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewAlarmTexts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.dataGridViewAlarmTexts.Location = new System.Drawing.Point(6, 19);
			this.dataGridViewAlarmTexts.Name = "dataGridViewAlarmTexts";
			this.dataGridViewAlarmTexts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridViewAlarmTexts.Size = new System.Drawing.Size(437, 253);
			this.dataGridViewAlarmTexts.TabIndex = 0;
			this.dataGridViewAlarmTexts.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewAlarmTexts_CellEnter);
			this.dataGridViewAlarmTexts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridViewAlarmTexts_MouseUp);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
			this.btnAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAdd.Location = new System.Drawing.Point(446, 19);
			this.btnAdd.Margin = new System.Windows.Forms.Padding(0);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(25, 25);
			this.btnAdd.TabIndex = 1;
			this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
			this.btnEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnEdit.Location = new System.Drawing.Point(446, 44);
			this.btnEdit.Margin = new System.Windows.Forms.Padding(0);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(25, 25);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// groupBoxAlarmTextConfiguration
			// 
			this.groupBoxAlarmTextConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxAlarmTextConfiguration.Controls.Add(this.lblAlarmText);
			this.groupBoxAlarmTextConfiguration.Controls.Add(this.txtAlarmText);
			this.groupBoxAlarmTextConfiguration.Controls.Add(this.btnAccept);
			this.groupBoxAlarmTextConfiguration.Controls.Add(this.btnReject);
			this.groupBoxAlarmTextConfiguration.Location = new System.Drawing.Point(13, 297);
			this.groupBoxAlarmTextConfiguration.Name = "groupBoxAlarmTextConfiguration";
			this.groupBoxAlarmTextConfiguration.Size = new System.Drawing.Size(470, 100);
			this.groupBoxAlarmTextConfiguration.TabIndex = 1;
			this.groupBoxAlarmTextConfiguration.TabStop = false;
			this.groupBoxAlarmTextConfiguration.Text = "AlarmTextConfiguration";
			// 
			// btnReject
			// 
			this.btnReject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnReject.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReject.Location = new System.Drawing.Point(389, 71);
			this.btnReject.Name = "btnReject";
			this.btnReject.Size = new System.Drawing.Size(75, 23);
			this.btnReject.TabIndex = 3;
			this.btnReject.Text = "Reject";
			this.btnReject.UseVisualStyleBackColor = true;
			this.btnReject.Click += new System.EventHandler(this.btnReject_Click);
			// 
			// ConfigAlarmText
			// 
			this.AcceptButton = this.btnAccept;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(498, 453);
			this.Controls.Add(this.btnAddCulture);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.groupBoxAlarmTexts);
			this.Controls.Add(this.groupBoxAlarmTextConfiguration);
			this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMServerGUI.Properties.Settings.Default, "ConfigAlarmTextWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConfigAlarmText";
			this.Text = "Alarm Text Configuration";
			this.WindowRestoreState = global::OMServerGUI.Properties.Settings.Default.ConfigAlarmTextWindowRestoreState;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigAlarmText_FormClosed);
			this.Load += new System.EventHandler(this.ConfigAlarmText_Load);
			this.Shown += new System.EventHandler(this.ConfigAlarmText_Shown);
			this.contextMenuStripGridHeader.ResumeLayout(false);
			this.groupBoxAlarmTexts.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewAlarmTexts)).EndInit();
			this.groupBoxAlarmTextConfiguration.ResumeLayout(false);
            this.groupBoxAlarmTextConfiguration.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Single edit field; MaxLength caps typed text at 100 characters.
		/// </summary>
		private System.Windows.Forms.TextBox txtAlarmText;

		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Button btnAddCulture;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripGridHeader;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDeleteCulture;
		private System.Windows.Forms.Label lblAlarmText;
		private System.Windows.Forms.GroupBox groupBoxAlarmTexts;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.DataGridView dataGridViewAlarmTexts;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.GroupBox groupBoxAlarmTextConfiguration;
		private System.Windows.Forms.Button btnReject;

		/// <summary>
		/// xIsLoggedIn chooses between the editable layout and a view-only one. Any exception
		/// during setup is shown in a message box, and the form is still created.
		/// </summary>
		public ConfigAlarmText(bool xIsLoggedIn)
		{
			try {
				this.InitializeComponent();

				// Set to true until the form is shown, so the CellEnter fired while the grid is
				// first bound cannot pop up the column hint; Shown clears it again.
				_xIsPleaseSelectAValidColumnHintShown = true;

				if (xIsLoggedIn) {
					// Copies the designer images so black can be made transparent without altering
					// the resource images.
					Bitmap btnAddImage = new Bitmap(this.btnAdd.Image);
					btnAddImage.MakeTransparent(Color.Black);
					this.btnAdd.Image = btnAddImage;

					Bitmap btnDeleteImage = new Bitmap(this.btnDelete.Image);
					btnDeleteImage.MakeTransparent(Color.Black);
					this.btnDelete.Image = btnDeleteImage;

					Bitmap btnEditImage = new Bitmap(this.btnEdit.Image);
					btnEditImage.MakeTransparent(Color.Black);
					this.btnEdit.Image = btnEditImage;

					// The cell context menu calls the same handlers as the buttons, so all rules
					// for Add, Edit and Delete apply unchanged there.
					this.dataGridViewAlarmTexts.ContextMenu = new ContextMenu(new[] {
						new MenuItem("Add", this.btnAdd_Click),
						new MenuItem("Edit", this.btnEdit_Click),
						new MenuItem("Delete", this.btnDelete_Click)
					});
				} else {
					// View-only mode: every editing control is hidden or disabled, so only the
					// grid and Close remain usable.
					this.txtAlarmText.Enabled = false;
					this.btnAddCulture.Visible = false;
					this.btnAdd.Visible = false;
					this.btnReject.Visible = false;
					this.btnDelete.Visible = false;
					this.btnEdit.Visible = false;
					this.btnAccept.Visible = false;
					// Without login the header menu is unreachable and edit controls are hidden;
					// CellEnter still fills the read-only text box so texts can be viewed.
					this.dataGridViewAlarmTexts.MouseUp -= this.dataGridViewAlarmTexts_MouseUp;
				}

				// Binding here raises CellEnter, which fills the text box; the following call then
				// disables and clears it so the form opens with nothing pending.
				this.dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();
				this.EnableAndClearControls(false, true);
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), ex.HelpLink);
			}
		}

		/// <summary>
		/// xEnable switches the text box and Accept/Reject together; xClear empties the text but
		/// keeps the pending operation and target IDs.
		/// </summary>
		private void EnableAndClearControls(bool xEnable, bool xClear)
		{
			this.txtAlarmText.Enabled = xEnable;

			this.btnAccept.Enabled = xEnable;
			this.btnReject.Enabled = xEnable;

			if (xClear) {
				this.txtAlarmText.Text = String.Empty;
			}
		}

		/// <summary>
		/// Leaves _i32AlarmTextID and _i32ColumnIndex as CellEnter left them. A null CurrentCell
		/// throws here, and the catch reports it.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			try {
				// Add only arms an insert when a culture column is current; the culture is taken
				// from _i32ColumnIndex, which CellEnter set when that cell was entered.
				if (this.dataGridViewAlarmTexts.CurrentCell.OwningColumn.Name != "alarmTextID") {
					this.dbOperationType = E_DB_OPERATION_TYPE.insert;
					// Clears the text so the insert starts from an empty field, unlike Edit, which
					// keeps the cell's value.
					this.EnableAndClearControls(true, true);
					this.FocusFirstInputBox();
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void FocusFirstInputBox()
		{
			// CanFocus is false for the disabled or hidden box, so focus moves only when the box
			// is usable.
			if (this.txtAlarmText.CanFocus) {
				this.txtAlarmText.Focus();
			}
		}

		/// <summary>
		/// Reads the current cell into the shared edit state and the text box; it does not enable
		/// controls itself. Example: the current cell is in column 2, named "de", of the row whose
		/// alarmTextID is 5. This gives _i32AlarmTextID 5, _i32ColumnIndex 2, an update pending and
		/// the cell text in the box.
		/// </summary>
		private void UpdateConfigSection()
		{
			// An empty grid has no current row, so returning early avoids dereferencing one.
			if (this.dataGridViewAlarmTexts.RowCount < 1) {
				return;
			}
			
			// The ID column holds keys, not texts, so it never becomes the edit target; editing
			// any culture column switches the pending operation to an update of that row and
			// culture.
			if (this.dataGridViewAlarmTexts.CurrentCell.OwningColumn.Name != "alarmTextID") {
				this._i32AlarmTextID = Convert.ToInt32(this.dataGridViewAlarmTexts.CurrentRow.Cells["alarmTextID"].Value);
				this._i32ColumnIndex = this.dataGridViewAlarmTexts.CurrentCell.ColumnIndex;
				// This replaces an insert armed by Add, so entering another culture cell before
				// Accept turns that insert into an update.
				this.dbOperationType = E_DB_OPERATION_TYPE.update;
				this.txtAlarmText.Text = this.dataGridViewAlarmTexts.CurrentCell.Value.ToString();
			} else if (!this._xIsPleaseSelectAValidColumnHintShown) {
				MessageBox.Show("Please select a column different from 'alarmTextID'.", "Column Alarm Text ID", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this._xIsPleaseSelectAValidColumnHintShown = true;
			}
		}

		/// <summary>
		/// Refreshes the target from the current cell first, then unlocks the box without clearing
		/// it so the existing text can be amended.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			try {
				Cursor.Current = Cursors.WaitCursor;
				this.UpdateConfigSection();
				if (this.dataGridViewAlarmTexts.CurrentCell != null && this.dataGridViewAlarmTexts.CurrentCell.OwningColumn.Name != "alarmTextID") {
					this.EnableAndClearControls(true, false);
					this.FocusFirstInputBox();
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), ex.HelpLink);
			} finally {
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Deletes the current row's alarm text after confirmation and rebinds the grid.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			try {
				if (this.dataGridViewAlarmTexts.RowCount < 1) {
					return;
				}

				Cursor.Current = Cursors.WaitCursor;

				// The row with alarmTextID 1 is the default entry, and the last remaining row is
				// kept as well, so the table never becomes empty through this dialog.
				if (Convert.ToInt32(this.dataGridViewAlarmTexts.CurrentRow.Cells["alarmTextID"].Value) == 1 || this.dataGridViewAlarmTexts.RowCount <= 1) {
					StringBuilder msg = new StringBuilder();
					msg.AppendLine("This is the default value.");
					msg.AppendLine();
					msg.AppendLine("You are not allowed to delete the default value.");
					MessageBox.Show(msg.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// Set before the prompt and kept even on Cancel. Accept writes nothing for delete,
				// and the next cell entry sets update again.
				this.dbOperationType = E_DB_OPERATION_TYPE.delete;
				StringBuilder warning = new StringBuilder();
				warning.AppendLine("Are you sure you want to delete this row?");
				warning.AppendLine();
				warning.AppendLine("Warning:");
				warning.AppendLine("All other translations will be deleted too.");
				warning.AppendLine("The alarm text of the value will be set to default.");
				DialogResult result = MessageBox.Show(warning.ToString(), "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

				if (result == DialogResult.OK) {
					// The key is read from the current row after the dialog closes; rebinding then
					// drops the row from the grid.
					DbHandler.Instance.DeleteAlarmdef(Convert.ToInt32(this.dataGridViewAlarmTexts.CurrentRow.Cells["alarmTextID"].Value.ToString()));
					this.dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), ex.HelpLink);
			} finally {
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Deletes the culture of the given grid column after confirmation. It is called only from
		/// the header menu, with the index stored by a right-click on that header.
		/// </summary>
		private void DeleteCulture(int i32ColumnIndex)
		{
			// Right-clicking the ID header also opens the menu; choosing Delete Culture there
			// returns without a prompt.
			if (this.dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name == "alarmTextID") {
				return;
			}
			
			// The "en" column is the default culture and is never removed; its name is also what
			// GetCultureInfo would receive below, so only real culture names may reach that call.
			if (this.dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name == "en") {
				StringBuilder defaultLangMsg = new StringBuilder();
				defaultLangMsg.Append("Cannot delete culture");
				defaultLangMsg.Append(" ");
				defaultLangMsg.AppendLine("\"English\" (en).");
				defaultLangMsg.AppendLine();
				defaultLangMsg.Append("This is the default culture");
				MessageBox.Show(defaultLangMsg.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			// Column names other than the ID and "en" are used as culture names; a name the
			// framework does not know throws, which the menu handler reports.
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.GetCultureInfo(this.dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name);

			StringBuilder message = new StringBuilder();
			message.Append("Are you sure you want to delete culture");
			message.Append(" ");
			// NativeName gives the culture's own name, for example "Deutsch" for "de".
			message.Append(culture.NativeName);
			message.Append("?");
			DialogResult result = MessageBox.Show(message.ToString(), "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

			if (result == DialogResult.OK) {
				// The grid is rebound after this delete, so the removed column goes at once.
				DbHandler.Instance.DeleteAlarmdefCulture(this.dataGridViewAlarmTexts.Columns[i32ColumnIndex].Name);
				this.dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();
			}
		}

		/// <summary>
		/// Commits the pending insert or update for the culture column in _i32ColumnIndex. Example:
		/// after Edit on row 5 in column "de", Accept calls UpdateAlarmDefText(5, "de", text), then
		/// rebinds and locks the box.
		/// </summary>
		private void btnAccept_Click(object sender, EventArgs e)
		{
			try {
				// Column 0 is treated as the ID column and never written; while _i32ColumnIndex is
				// still 0, Accept does nothing at all, so an insert started by Add before any cell
				// was entered is silently dropped.
				if (this._i32ColumnIndex != 0) {
					Cursor.Current = Cursors.WaitCursor;

					// Empty text is refused for both insert and update, so a translation can be
					// changed but never blanked from here.
					if (this.txtAlarmText.Text == String.Empty) {
						// Returning here leaves the box enabled, so the user can type a text and
						// accept again; the finally block still restores the cursor.
						MessageBox.Show("No alarm text", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					switch (this.dbOperationType) {
						case E_DB_OPERATION_TYPE.insert:
							// An insert passes only the culture and the text; no row ID is sent,
							// so _i32AlarmTextID plays no part in it.
							DbHandler.Instance.InsertAlarmdef(this.dataGridViewAlarmTexts.Columns[this._i32ColumnIndex].Name, this.txtAlarmText.Text);
							break;
						case E_DB_OPERATION_TYPE.update:
							DbHandler.Instance.UpdateAlarmDefText(this._i32AlarmTextID, this.dataGridViewAlarmTexts.Columns[this._i32ColumnIndex].Name, this.txtAlarmText.Text);
							break;
						default:
							break;
					}

					// Rebinding after each write keeps the grid in step with the database; the
					// text box is cleared and locked until the next Add or Edit.
					this.dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();
					this.EnableAndClearControls(false, true);
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), ex.HelpLink);
			} finally {
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Handles clicks on the grid. Right-click opens the cell or header menu, and any release
		/// resets the edit section. The handler is detached in view-only mode, so the cell
		/// ContextMenu it uses exists whenever it runs.
		/// </summary>
		private void dataGridViewAlarmTexts_MouseUp(object sender, MouseEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			try {
				DataGridView.HitTestInfo hitTestInfo;
				hitTestInfo = this.dataGridViewAlarmTexts.HitTest(e.X, e.Y);
				if (e.Button == MouseButtons.Right) {
					if (hitTestInfo.Type == DataGridViewHitTestType.Cell) {
						// Making the clicked cell current raises CellEnter, so the menu's Edit or
						// Delete acts on the clicked cell rather than the previous one.
						this.dataGridViewAlarmTexts.CurrentCell = this.dataGridViewAlarmTexts.Rows[this.dataGridViewAlarmTexts.HitTest(e.X, e.Y).RowIndex].Cells[this.dataGridViewAlarmTexts.HitTest(e.X, e.Y).ColumnIndex];
						this.dataGridViewAlarmTexts.ContextMenu.Show(this.dataGridViewAlarmTexts, new Point(e.X, e.Y));
					}
					if (hitTestInfo.Type == DataGridViewHitTestType.ColumnHeader) {
						// Header right-click stores the column for DeleteCulture in a field of its
						// own, which UpdateConfigSection below leaves alone.
						this._i32HeaderColumnIndex = hitTestInfo.ColumnIndex;
						this.contextMenuStripGridHeader.Show(this.dataGridViewAlarmTexts, new Point(e.X, e.Y));
					}
				}

				// Every mouse-up, any button, cancels a pending edit or insert and reloads the
				// text box from the current cell, so Add must be clicked without a grid click in
				// between.
				this.EnableAndClearControls(false, true);
				this.UpdateConfigSection();
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), ex.HelpLink);
			} finally {
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Reports any error from DeleteCulture, including an unrecognized culture name or a failed
		/// database call.
		/// </summary>
		private void toolStripMenuItemDeleteCulture_Click(object sender, EventArgs e)
		{
			try {
				this.DeleteCulture(this._i32HeaderColumnIndex);
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// UpdateConfigSection sets the pending operation back to update, so an insert armed by Add
		/// is dropped.
		/// </summary>
		private void btnReject_Click(object sender, EventArgs e)
		{
			try {
				// Reject discards the typed text and reloads the current cell value, leaving the
				// controls disabled.
				this.EnableAndClearControls(false, true);
				this.UpdateConfigSection();
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Opens the culture picker modally. The dialog is disposed on leaving the using block,
		/// after SelectedCulture has been read.
		/// </summary>
		private void btnAddCulture_Click(object sender, EventArgs e)
		{
			try {
				using (OMClient.AlarmTextCultureConfiguration cConfigAlarmTextCulture = new OMClient.AlarmTextCultureConfiguration()) {
					if (cConfigAlarmTextCulture.ShowDialog() == DialogResult.OK) {
						// Duplicate check runs against the bound table's columns, one per culture
						// plus the ID; the grid is rebound after the insert, so the new column
						// appears at once.
						if (!((DataTable)this.dataGridViewAlarmTexts.DataSource).Columns.Contains(cConfigAlarmTextCulture.SelectedCulture)) {
							DbHandler.Instance.InsertAlarmdefCulture(cConfigAlarmTextCulture.SelectedCulture);
							this.dataGridViewAlarmTexts.DataSource = DbHandler.Instance.GetAlarmText();
						} else {
							// A duplicate is refused with an error message, and nothing is
							// written.
							StringBuilder message = new StringBuilder();
							message.Append("CannotAddCulture");
							message.Append(" ");
							message.AppendLine(cConfigAlarmTextCulture.SelectedCulture);
							message.Append("Culture already exists");
							MessageBox.Show(message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ConfigAlarmText_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Persists the window restore state bound to the settings in InitializeComponent.
			Settings.Default.Save();
		}

		/// <summary>
		/// Fires on binding and on every move to another cell, by mouse or keyboard, so the text
		/// box always shows the current cell and anything typed is overwritten.
		/// </summary>
		private void dataGridViewAlarmTexts_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			try {
				UpdateConfigSection();
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ConfigAlarmText_Shown(object sender, EventArgs e)
		{
			try {
				// From here on the hint may appear once, on the first time the ID column is
				// entered; UpdateConfigSection sets the flag back to true after showing it.
				this._xIsPleaseSelectAValidColumnHintShown = false;
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ConfigAlarmText_Load(object sender, EventArgs e)
		{
			try {
				// Replaces the resource icon assigned in InitializeComponent with NAMING.ICON.
				this.Icon = NAMING.ICON;
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
