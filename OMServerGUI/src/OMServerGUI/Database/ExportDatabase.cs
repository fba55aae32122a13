/*
 * Runs a mysqldump export of one chosen schema to a .sql file from a modal-style dialog. The
 * constructor reads connection settings from the dump config and fills the schema list. OK checks
 * the path, subscribes to the static MySQLDump.DumpCreated event, starts the dump through
 * CreateDumpNoWait and shows a WaitForProcess window while inputs are disabled. When the dump
 * ends, the handler moves to the UI thread, restores the inputs, unsubscribes and reports the exit
 * code. The last chosen path is kept in application settings, which are saved on close.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ZallaLin;
using ZallaLin.DB;
using ZallaLin.Forms;
using OMServerGUI.XML;

namespace OMServerGUI.Database
{
    public class ExportDatabase : RestorableForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxSelectDatabase;
        private Label lblDatabase;
        private ComboBox cbSchemes;
        private Button btnOk;
        private Button btnCancel;
        private Button btnSelectResultFilePath;
        private Label lblOutputPath;
        private TextBox txtOutputPath;
        /// <summary>
        /// Connection settings read from the dump config in the constructor and handed to each
        /// ManualMySQLDump.
        /// </summary>
        private string _sHostname;
        private Int32 _i32Port;
        private string _sUsername;
        private string _sPassword;
        private Boolean _xSingleTransactionMode;
        /// <summary>
        /// Full path of the last chosen file; the file dialog splits it at the last backslash to
        /// prefill name and folder.
        /// </summary>
        private string _sLastFileSaveLocation;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportDatabase));
            this.groupBoxSelectDatabase = new System.Windows.Forms.GroupBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.btnSelectResultFilePath = new System.Windows.Forms.Button();
            this.cbSchemes = new System.Windows.Forms.ComboBox();
            this.lblOutputPath = new System.Windows.Forms.Label();
            this.txtOutputPath = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxSelectDatabase.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSelectDatabase
            // 
            this.groupBoxSelectDatabase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBoxSelectDatabase.Controls.Add(this.lblDatabase);
            this.groupBoxSelectDatabase.Controls.Add(this.btnSelectResultFilePath);
            this.groupBoxSelectDatabase.Controls.Add(this.cbSchemes);
            this.groupBoxSelectDatabase.Controls.Add(this.lblOutputPath);
            this.groupBoxSelectDatabase.Controls.Add(this.txtOutputPath);
            this.groupBoxSelectDatabase.Location = new System.Drawing.Point(12, 11);
            this.groupBoxSelectDatabase.Name = "groupBoxSelectDatabase";
            this.groupBoxSelectDatabase.Size = new System.Drawing.Size(437, 79);
            this.groupBoxSelectDatabase.TabIndex = 5;
            this.groupBoxSelectDatabase.TabStop = false;
            this.groupBoxSelectDatabase.Text = "Select Database";
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(6, 22);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(56, 13);
            this.lblDatabase.TabIndex = 1;
            this.lblDatabase.Text = "Database:";
            // 
            // btnSelectResultFilePath
            // 
            this.btnSelectResultFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectResultFilePath.Location = new System.Drawing.Point(405, 46);
            this.btnSelectResultFilePath.Name = "btnSelectResultFilePath";
            this.btnSelectResultFilePath.Size = new System.Drawing.Size(26, 21);
            this.btnSelectResultFilePath.TabIndex = 7;
            this.btnSelectResultFilePath.Text = "...";
            this.btnSelectResultFilePath.UseVisualStyleBackColor = true;
            this.btnSelectResultFilePath.Click += new System.EventHandler(this.btnSelectResultFilePath_Click);
            // 
            // cbSchemes
            // 
            this.cbSchemes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSchemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSchemes.FormattingEnabled = true;
            this.cbSchemes.Location = new System.Drawing.Point(119, 19);
            this.cbSchemes.Name = "cbSchemes";
            this.cbSchemes.Size = new System.Drawing.Size(312, 21);
            this.cbSchemes.TabIndex = 0;
            // 
            // lblOutputPath
            // 
            this.lblOutputPath.AutoSize = true;
            this.lblOutputPath.Location = new System.Drawing.Point(5, 50);
            this.lblOutputPath.Name = "lblOutputPath";
            this.lblOutputPath.Size = new System.Drawing.Size(80, 13);
            this.lblOutputPath.TabIndex = 5;
            this.lblOutputPath.Text = "Result file path:";
            // 
            // txtOutputPath
            // 
            this.txtOutputPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOutputPath.Location = new System.Drawing.Point(119, 47);
            this.txtOutputPath.Name = "txtOutputPath";
            this.txtOutputPath.Size = new System.Drawing.Size(280, 20);
            this.txtOutputPath.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(293, 96);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(374, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ExportDatabase
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(461, 131);
            this.Controls.Add(this.groupBoxSelectDatabase);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMServerGUI.Properties.Settings.Default, "ExportDatabaseWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(16000, 159);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(16, 159);
            this.Name = "ExportDatabase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Database";
            this.WindowRestoreState = global::OMServerGUI.Properties.Settings.Default.ExportDatabaseWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Export_FormClosed);
            this.Load += new System.EventHandler(this.ExportDatabase_Load);
            this.groupBoxSelectDatabase.ResumeLayout(false);
            this.groupBoxSelectDatabase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public ExportDatabase()
        {
            try
            {
                InitializeComponent();

                // ReadDumpDbConfig fills many values by ref; only host, port, username, password
                // and single-transaction mode are kept, the rest land in throwaway locals.
                Boolean xdummy = false;
                string sDummy = string.Empty;

                // Starts empty so the password is an empty string rather than null unless the
                // config read assigns it.
                _sPassword = string.Empty;
                
                Int32 i32Dummy = 1;
                DateTime dtDummy = default(DateTime);
                string sDummy2 = string.Empty;

                ConfigXML.ReadDumpDbConfig(ref xdummy, ref _sHostname, ref _i32Port, ref sDummy, ref _sUsername, ref _sPassword, 
                    ref i32Dummy, ref dtDummy, ref sDummy2, ref _xSingleTransactionMode);

                // The dropdown offers only these schemas, and its selected item is the schema that
                // gets dumped.
                cbSchemes.DataSource = DbHandler.Instance.GetSchemas();

                _sLastFileSaveLocation = Properties.Settings.Default.ManualMySQLDumpLastFilePath;

                // A missing setting becomes an empty string so btnSelectResultFilePath_Click can
                // call LastIndexOf on it.
                if (string.IsNullOrEmpty(_sLastFileSaveLocation))
                {
                    _sLastFileSaveLocation = string.Empty;
                }
                else
                {                    
                    txtOutputPath.Text = _sLastFileSaveLocation;
                }
            }
            catch (Exception ex)
            {
                // A setup failure is shown, but construction still completes and the form can
                // open.
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Export_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Persists the last dump path and the window restore state that is bound to settings
            // in InitializeComponent.
            Properties.Settings.Default.Save();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(txtOutputPath.Text))
                {
                    // For "C:\dumps\shop.sql", outputDir is "C:\dumps" and fileName is "shop.sql";
                    // the dump takes these two parts separately.
                    var outputDir = Path.GetDirectoryName(txtOutputPath.Text);
                    var fileName = Path.GetFileName(txtOutputPath.Text);

                    if (Directory.Exists(outputDir))
                    {
                        // The path is stored before the dump starts, so it is remembered even if
                        // the dump fails.
                        Properties.Settings.Default.ManualMySQLDumpLastFilePath = txtOutputPath.Text;

                        // Subscribing before the process starts means a dump that finishes quickly
                        // is still reported; the handler removes itself.
                        MySQLDump.DumpCreated += ManualMySQLDump_DumpCreated;
                        _mysqldump = new ManualMySQLDump(_sHostname, _i32Port, cbSchemes.SelectedItem.ToString(), _sUsername, _sPassword, outputDir, _xSingleTransactionMode);

                        var process = _mysqldump.CreateDumpNoWait(fileName);

                        _wait = new WaitForProcess(process);
                        _wait.Show();

                        // Locking all inputs and the window's control box stops a second export or
                        // closing the dialog while the dump runs.
                        EnableButtons(false);
                    }
                    else
                    {
                        MessageBox.Show(this, "Directory is not existing", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(this, "Please provide a valid directory path.", "Path empty", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void EnableButtons(bool xEnabled)
        {
            cbSchemes.Enabled = xEnabled;
            txtOutputPath.Enabled = xEnabled;
            btnSelectResultFilePath.Enabled = xEnabled;
            btnOk.Enabled = xEnabled;
            btnCancel.Enabled = xEnabled;
            ControlBox = xEnabled;
        }

        private ManualMySQLDump _mysqldump;

        private WaitForProcess _wait;

        /// <summary>
        /// The event can arrive off the UI thread; Invoke re-enters this method on the UI thread,
        /// and return skips the rest on the calling thread.
        /// </summary>
        void ManualMySQLDump_DumpCreated(object sender, TEventArgs<MySQLDumpResult> e)
        {
            if (InvokeRequired)
            {                
                Invoke(new MethodInvoker(() => ManualMySQLDump_DumpCreated(sender, e)));
                return;
            }

            try
            {
                EnableButtons(true);

                // Closes and disposes the wait window, then drops the dump object, so the next OK
                // starts from a fresh state.
                if (_wait != null)
                {
                    _wait.Close();
                    _wait.Dispose();
                    _wait = null;
                }

                _mysqldump = null;

                // Removing the handler stops the static event from keeping this form alive and
                // from calling it for later dumps.
                MySQLDump.DumpCreated -= ManualMySQLDump_DumpCreated;

                // Exit code 0 closes the dialog. Any other code leaves it open with inputs
                // re-enabled for a retry and shows the code plus the captured error text.
                if (e.Value.i32ExitCode == 0)
                {
                    MessageBox.Show("Export successful!");
                    Close();
                }
                else
                {
                    MessageBox.Show(string.Format("Export failed! mysqldump ended with exit code {0}.{1}{2}", e.Value.i32ExitCode, Environment.NewLine, e.Value.sError),
                        Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }         

        private void btnSelectResultFilePath_Click(object sender, EventArgs e)
        {
            try
            {
                var saveFileDialog = new SaveFileDialog();
                                
                // For "C:\dumps\shop.sql", index is 8, giving filename "shop.sql" and dir
                // "C:\dumps". An index of -1 (no backslash) or 0 falls back to a schema-based name
                // in the user's Documents folder.
                var index = _sLastFileSaveLocation.LastIndexOf('\\');

                string filename;
                string dir;

                if (index <= 0)
                {
                    filename = MySQLDump.GetFileName(cbSchemes.SelectedItem.ToString());
                    dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    filename = _sLastFileSaveLocation.Substring(_sLastFileSaveLocation.LastIndexOf('\\') + 1);
                    dir = _sLastFileSaveLocation.Substring(0, _sLastFileSaveLocation.LastIndexOf('\\'));
                }

                saveFileDialog.FileName = filename;
                saveFileDialog.InitialDirectory = dir;
                saveFileDialog.Title = @"Save as...";
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Filter = @" (*.sql)|*.sql";

                // Only an accepted, non-empty choice replaces the path; Cancel keeps the previous
                // one. The setting itself is updated only when OK is pressed.
                if (saveFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(saveFileDialog.FileName))
                {
                    _sLastFileSaveLocation = saveFileDialog.FileName;   
                    txtOutputPath.Text = saveFileDialog.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ExportDatabase_Load(object sender, EventArgs e)
        {
            try
            {
                // Replaces the icon loaded from resources in InitializeComponent with NAMING.ICON
                // once the form loads.
                Icon = NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
