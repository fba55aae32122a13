/*
 * Hosts the client's main window. It holds a panel that shows either the main control or the chart
 * control, a status strip with connection and alarm labels, and entry points that open the
 * configuration and data dialogs. The constructor builds the layout, docks the main control and
 * connects to the WCF server under the logged-in user's name. It then subscribes to server-error,
 * connection-loss and alarm-update events, each of which updates the status strip or shows a
 * message box. Leaving and reopening the chart passes its serialized UI state and tree view
 * through two fields, and on close that state is written to the extended settings. Handlers that
 * may run off the UI thread re-post themselves with BeginInvoke before touching any control.
 */
using System;
using System.Collections.Generic;
using ZallaLin.Forms;
using ZallaLin.DB;
using System.Windows.Forms;
using ZallaLin.Access;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using OMClient.Properties;
using ZallaLin.WCF;
using System.IO;
using System.Data;
using OMClient.SerializableForm;

namespace OMClient
{
    /// <summary>
    /// InitializeComponent binds the RestorableForm WindowRestoreState property to the
    /// MainWindowRestoreState setting, so the window's restore state is loaded from and written
    /// back to that setting.
    /// </summary>
    public class Main : RestorableForm
    {
        /// <summary>
        /// Created once in the constructor and never disposed here. Each view switch removes it
        /// from panelMain and adds it back.
        /// </summary>
        private FrmMainControl _frmMainControl;
        /// <summary>
        /// Null while the main control is shown. It is created anew on each switch to the chart,
        /// then saved, disposed and reset to null on the switch back.
        /// </summary>
        private FrmDataControl _frmDataControl;
        /// <summary>
        /// The non-modal alarm window. ShowAlarmsWindow reuses it while it is alive and recreates
        /// it after it has been closed and disposed.
        /// </summary>
        private FrmAlarms _frmAlarms;
        private AccessData _access;
        /// <summary>
        /// Chart UI state kept between chart sessions within one run. It is filled when leaving the
        /// chart and handed to the next FrmDataControl, and it is saved on close when no chart is
        /// open.
        /// </summary>
        private SerializableDataUI _serialDataUIObj;

        /// <summary>
        /// Paired with _serialDataUIObj: the cached state is reused only when both are non-null.
        /// </summary>
        private MemoryStream _serialTreeView;

        private System.ComponentModel.IContainer components = null;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblCommunicationStatus;
        private Panel panelMain;
        private ImageList imgListConnectionStatus;
        private ToolStripStatusLabel lblAlarmStatus;

        /// <summary>
        /// InitializeComponent must run first, because InitFrmMainControl adds the control to
        /// panelMain, which does not exist before that.
        /// </summary>
        public Main(AccessData access)
        {
            try
            {
                _access = access;
                _serialDataUIObj = null;
                _serialTreeView = null;

                InitializeComponent();
                InitFrmMainControl();
                try
                {
                    // If Connect throws, the three event subscriptions below are skipped and the
                    // catch sets the disconnected state, which also shows its warning box.
                    WcfQueryServer.Instance.Connect(_access.user.sUserName);
                    WcfCommunicationCallback.ServerError += WcfCommunicationCallback_ServerError;
                    WcfQueryServer.CommunicationClosedOrFaulted += WcfQueryServer_CommunicationClosedOrFaulted;
                    WcfCommunicationCallback.AlarmUpdatedEvent += WcfCommunicationCallback_AlarmUpdatedEvent;
                    SetStatusBarConnectionInfo(true);
                }
                catch (Exception)
                {
                    SetStatusBarConnectionInfo(false);
                }
            }
            catch (Exception xE)
            {
                // Any failure during layout or control setup is reported with the exception's
                // HelpLink as the caption.
                MessageBox.Show(xE.ToString(), xE.HelpLink);
            }
        }

        /// <summary>
        /// Fires when the (Active AND Not-manuall ACK'd ) alarms changes... 
        /// We update the label to show the last one (sorted by the highest AlarmModeType ID and the lowest TimeStamp)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WcfCommunicationCallback_AlarmUpdatedEvent(object sender, EventArgs e)
        {
            try
            {
                // The event can be raised on a non-UI thread. The handler then re-posts itself to
                // the UI thread and returns, and that second call runs the body.
                if (this.InvokeRequired)
                {
                    MethodInvoker del = delegate { WcfCommunicationCallback_AlarmUpdatedEvent(sender, e); };
                    this.BeginInvoke(del);//! Note this, to avoid possible deadlock!!! (AND the lock must NOT be performed around this line)
                    return;
                }

                // The lock is taken only on the UI-thread path, after the marshal check, never
                // around BeginInvoke.
                lock (lblAlarmStatus)
                {
                    string xLanguageToUse;
                    // Step 1: We see if there is a alarmtext for the current langauge. If not, we use English...
                    if (Settings.Default.lastCulture == null)
                    {
                        xLanguageToUse = "en";
                    }
                    else
                    {
                        // The lookup runs only if a culture was saved before. List.Contains needs
                        // an exact name match: with current culture de-DE and a list holding en
                        // and de, de-DE is not found and en is used.
                        List<string> CultureList = DbHandler.Instance.GetAlarmdefCulture();
                        if (CultureList.Contains(CultureInfo.CurrentUICulture.Name))
                        {
                            xLanguageToUse = CultureInfo.CurrentUICulture.Name;
                        }
                        else
                        {
                            xLanguageToUse = "en";
                        }
                    }
                    // Step 2 - Get data and update label text.
                    DataTable xDataTable = DbHandler.Instance.GetAlarmAct(xLanguageToUse, _access.user.sUserName);
                    // With no rows the label is cleared, so it is empty once the last alarm goes away.
                    if (xDataTable.Rows.Count >= 1)
                    {
                        // The first row is the one shown. With alarmID 12, for example, the label
                        // reads "12 - " followed by that row's Alarm Text.
                        this.lblAlarmStatus.Text = string.Format("{0} - {1}", Convert.ToString(xDataTable.Rows[0]["alarmID"]), Convert.ToString(xDataTable.Rows[0]["Alarm Text"]));
                    }
                    else
                    {
                        this.lblAlarmStatus.Text = string.Empty;
                    }
                }
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void WcfCommunicationCallback_ServerError(object sender, ServerExceptionEventArgs e)
        {
            try
            {
                // Only the Error kind shows an error box, while Warning and Information are
                // ignored. Any other enum value falls to default, which shows the text in an
                // information box titled with the server-warning resource.
                switch (e.ErrorKind)
                {
                    case E_SERVERERROR_KIND.Error:
                        MessageBox.Show(e.Error, Resources.ServerError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case E_SERVERERROR_KIND.Warning:
                        break;
                    case E_SERVERERROR_KIND.Information:
                        break;
                    default:
                        MessageBox.Show(e.Error, Resources.ServerWarning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                }
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitFrmMainControl()
        {
            // _access is passed by reference, so if the control's constructor assigns that
            // parameter, this form's field changes as well.
            _frmMainControl = new FrmMainControl(ref _access)
            {
                Dock = DockStyle.Fill,
            };

            panelMain.Controls.Add(_frmMainControl);

            ResumeLayout();
        }

        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Chart Control Serialization
                if (_frmDataControl != null)
                {
                    // An open chart's live state takes precedence over the cached pair. If neither
                    // exists, the chart settings stored earlier are left as they are.
                    Properties.ExtendedSettings.Settings.SerializedChartUI = _frmDataControl.SerialDataUIObj;
                    Properties.ExtendedSettings.Settings.SerializedChartTreeView = _frmDataControl.SerialTreeView;
                    Properties.ExtendedSettings.Settings.Save();
                }
                else if (_serialDataUIObj != null && _serialTreeView != null)
                {
                    Properties.ExtendedSettings.Settings.SerializedChartUI = _serialDataUIObj;
                    Properties.ExtendedSettings.Settings.SerializedChartTreeView = _serialTreeView;
                    Properties.ExtendedSettings.Settings.Save();
                }

                // UserSettings Serialization
                Properties.Settings.Default.Save();

                // Disconnect is called only while connected. Any exception from saving or
                // disconnecting is swallowed, so the close always completes.
                if (WcfQueryServer.Instance.xIsConnected)
                {
                    WcfQueryServer.Instance.Disconnect();
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // FormClosing runs before FormClosed, so both controls save while they are still
                // alive. The chart control is saved only if it exists and is not disposed. An
                // error is shown but does not cancel the close, since e.Cancel is never set.
                _frmMainControl.Save();

                if (_frmDataControl != null && !_frmDataControl.IsDisposed)
                {
                    _frmDataControl.Save();
                }
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void SwitchToMainControl()
        {
            // Suspending layout lets the removal of one control and the addition of the other
            // finish in a single layout pass.
            SuspendLayout();
            panelMain.Controls.Remove(_frmDataControl);

            if (_frmDataControl != null && !_frmDataControl.IsDisposed)
            {
                // Keep data until chart control is opened again
                _serialDataUIObj = _frmDataControl.SerialDataUIObj;
                _serialTreeView = _frmDataControl.SerialTreeView;

                // The state is read from the live control before Dispose. Afterwards the next
                // SwitchToChartControl finds the cached pair and opens the chart without
                // prompting.
                _frmDataControl.Save();
                _frmDataControl.Dispose();
                _frmDataControl = null;
            }

            _frmMainControl.Dock = DockStyle.Fill;
            panelMain.Controls.Add(_frmMainControl);
            _frmMainControl.Focus();
            ResumeLayout();
        }

        internal void SwitchToChartControl()
        {
            SuspendLayout();
            panelMain.Controls.Remove(_frmMainControl);

            // The choice runs in order: a pair cached in this run is reused silently; otherwise a
            // pair stored from an earlier session brings up a Yes/No prompt; otherwise an empty
            // chart is made. So the first chart opening after start-up may ask once, and later
            // reopenings reuse the cache.
            if (_serialDataUIObj != null && _serialTreeView != null)
            {
                _frmDataControl = new FrmDataControl(ref _access, _serialDataUIObj, _serialTreeView);
            }
            else
            {
                if (Properties.ExtendedSettings.Settings.SerializedChartUI != null && Properties.ExtendedSettings.Settings.SerializedChartTreeView != null)
                {
                    DialogResult resLoadSerData =
                        MessageBox.Show(
                            Resources.ReloadChartSettingsFromPreviousSession,
                            Resources.Chart,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Information
                        );
                    if (resLoadSerData == DialogResult.Yes)
                    {
                        _frmDataControl = new FrmDataControl(ref _access, Properties.ExtendedSettings.Settings.SerializedChartUI, Properties.ExtendedSettings.Settings.SerializedChartTreeView);
                    }
                    else
                    {
                        _frmDataControl = new FrmDataControl(ref _access);
                    }
                }
                else
                {
                    _frmDataControl = new FrmDataControl(ref _access);
                }
            }

            _frmDataControl.Dock = DockStyle.Fill;
            panelMain.Controls.Add(_frmDataControl);
            _frmDataControl.Focus();
            ResumeLayout();
        }

        /// <summary>
        /// Opens the chart for a time range and set of value IDs, without using the cached or
        /// stored chart state.
        /// </summary>
        internal void SwitchToChartControl(DateTime start, DateTime end, params int[] ai32ValueIDs)
        {
            SuspendLayout();
            System.Drawing.Size frmSize = panelMain.Size;

            panelMain.Controls.Remove(_frmMainControl);
            _frmDataControl = new FrmDataControl(ref _access, start, end, ai32ValueIDs);

            panelMain.Controls.Add(_frmDataControl);

            // Unlike the other switch methods, this one sizes the control to the panel and anchors
            // all four edges instead of docking it, so it stretches as the panel resizes. It does
            // not set focus.
            _frmDataControl.Size = frmSize;
            _frmDataControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;

            ResumeLayout();
        }

        internal void ShowAlarmsWindow()
        {
            // A modeless form is disposed once the user closes it, so IsDisposed tells a closed
            // window from an open one. An open but minimized window is restored before Activate
            // brings it to the front.
            if (_frmAlarms == null || _frmAlarms.IsDisposed)
            {
                _frmAlarms = new FrmAlarms(_access);
                _frmAlarms.Show();
            }
            else
            {
                if (_frmAlarms.WindowState == FormWindowState.Minimized)
                {
                    _frmAlarms.WindowState = FormWindowState.Normal;
                }

                _frmAlarms.Activate();
            }
        }

        internal void ShowHelpFile()
        {
            try
            {
                // We need IetfLanguageTag instead of Name because of the file name
                string sPathHelpFile = "Manual_OMClient_" + CultureInfo.CurrentUICulture.IetfLanguageTag + ".pdf";
                // See if the translated pdf exists... If not, we show the english one.
                if (!File.Exists(sPathHelpFile))
                {
                    // The fallback file is not checked. If it is missing too, Process.Start throws
                    // and the catch below reports it. For example, culture de-DE first looks for
                    // Manual_OMClient_de-DE.pdf in the current directory.
                    sPathHelpFile = "Manual_OMClient_en.pdf";
                }
                
                // Open the file
                Process.Start(sPathHelpFile);
            }
            catch (Exception xE)
            {
                // The message is the resource text, then a blank line made by the doubled newline,
                // then the exception message.
                MessageBox.Show(String.Format("{0}{1}{1}{2}", Properties.Resources.CannotOpenHelpFile, Environment.NewLine, xE.Message), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        internal void ShowAbout()
        {
            new InfoAbout().ShowDialog();
        }

        internal void ChangeLanguage()
        {
            try
            {
                SelectLanguage xInstance = new SelectLanguage();
                xInstance.ShowDialog();
                // Returns with nothing changed if the dialog is cancelled or no culture was
                // chosen.
                if (xInstance.DialogResult != DialogResult.OK || xInstance.Culture == null) return;
                // Store updated culture setting
                Application.CurrentCulture = xInstance.Culture;
                // Set the current UI culture
                Thread.CurrentThread.CurrentUICulture = xInstance.Culture;

                // Set the current culture
                Thread.CurrentThread.CurrentCulture = xInstance.Culture;
                // The cleared values are persisted by the Save call that follows.
                ClearWindowRestoreStates();

                Settings.Default.lastCulture = xInstance.Culture;
                Settings.Default.Save();

                // The restart happens only after the user confirms with OK. Application.Restart
                // starts a new instance and ExitThread ends this message loop, so the new culture
                // applies from start-up.
                if (DialogResult.OK == MessageBox.Show(Resources.SwitchLanguage,Resources.Information,
                        MessageBoxButtons.OK, MessageBoxIcon.Information))
                {
                    Application.Restart();
                    Application.ExitThread();
                }
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called after a language change to reset all the window restore options (so we don't need to restart the program)
        /// </summary>
        private void ClearWindowRestoreStates()
        {
            Settings.Default.AlarmConfigurationWindowRestoreState = null;
            Settings.Default.ChartAxisSettingsWindowRestoreState = null;
            Settings.Default.ChartLineSettingsWindowRestoreState = null;
            Settings.Default.ClientServerCommunicationWindowRestoreState = null;
            Settings.Default.ConfigurationDatabaseWindowRestoreState = null;
            Settings.Default.DeleteDataWindowRestoreState = null;
            // MainWindowRestoreState is not in this list, so the main window keeps its restore
            // state across the language change.
            Settings.Default.AnalysisLastFileSaveLocation = null;
            Settings.Default.MovingAverageConfigurationWindowRestoreState = null;
            Settings.Default.InfoAboutWindowRestoreState = null;
            Settings.Default.AlarmTextCultureConfigurationWindowRestoreState = null;
            Settings.Default.SelectReportValuesWindowRestoreState = null;
            Settings.Default.SelectLanguageWindowRestoreState = null;
        }

        private void MinimizeAndMaximize()
        {
            // Minimizes and then returns at once to the previous state, so a maximized window
            // comes back maximized.
            FormWindowState OldWindowState = WindowState;
            WindowState = FormWindowState.Minimized;
            WindowState = OldWindowState;
        }

        internal void ShowDatabaseConfiguration()
        {
            try
            {
                // The dialog is seeded with the current database settings. The restart notice
                // follows only an OK result.
                DialogResult xRes = new ConfigurationDatabaseForm(Settings.Default.sDatabaseHostName, Settings.Default.i32DatabasePort, Settings.Default.sDbName, Settings.Default.sDatabaseUsername, Settings.Default.sDatabasePassword).ShowDialog();
                if (xRes == DialogResult.OK)
                {
                    MessageBox.Show(Properties.Resources.PleaseRestartTheApplicationToApplyConfigur, Properties.Resources.RestartRequired, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), xE.HelpLink);
            }
        }

        internal void ShowClientServerConfiguration()
        {
            try
            {
                // Works like the database dialog: it is seeded from the WCF host and port
                // settings, and only OK triggers the restart notice.
                DialogResult xRes = new ConfigurationClientServerCommunicationForm(Settings.Default.sWcfHostName, Settings.Default.i32WcfPort).ShowDialog();
                if (xRes == DialogResult.OK)
                {
                    MessageBox.Show(Properties.Resources.PleaseRestartTheApplicationToApplyConfigur, Properties.Resources.RestartRequired, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), xE.HelpLink);
            }
        }

        internal void ShowSmsRecipientsConfiguration()
        {
            try
            {
                // Each recipient and alarm-text dialog is modal and receives _access by reference,
                // so an assignment to it inside the dialog updates this form's field.
                new SmsRecipientsConfiguration(ref _access).ShowDialog();
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), xE.HelpLink);
            }
        }

        internal void ShowMailRecipientsConfiguration()
        {
            try
            {
                new MailRecipientsConfiguration(ref _access).ShowDialog();
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), xE.HelpLink);
            }
        }

        internal void ShowAlarmTextConfiguration()
        {
            try
            {
                new AlarmTextConfiguration(ref _access).ShowDialog();
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), xE.HelpLink);
            }
        }
        internal void ShowDeleteData()
        {
            try
            {
                new DeleteData(ref _access).ShowDialog();
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Called when the query server's channel closes or faults. The status update marshals
        /// itself to the UI thread.
        /// </summary>
        void WcfQueryServer_CommunicationClosedOrFaulted(object sender, EventArgs e)
        {
            try
            {
                SetStatusBarConnectionInfo(false);
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Off the UI thread, the method re-posts itself with BeginInvoke, carrying the flag in the
        /// closure, and returns.
        /// </summary>
        internal void SetStatusBarConnectionInfo(bool xIsConnected)
        {
            if(this.InvokeRequired)
            {
                MethodInvoker del = delegate { SetStatusBarConnectionInfo(xIsConnected); };
                this.BeginInvoke(del);//! Note this, to avoid possible deadlock!!! (AND the lock must NOT be performed around this line)
                return;
            }
            try
            {
                lock (lblCommunicationStatus)
                {
                    if (xIsConnected)
                    {
                        // Image index 1 is the Network_Drive icon and index 0 the
                        // DisconnectedDrive icon, matching the key names set in
                        // InitializeComponent.
                        lblCommunicationStatus.Image = imgListConnectionStatus.Images[1];
                        lblCommunicationStatus.Text = Properties.Resources.Connected;
                    }
                    else
                    {
                        lblCommunicationStatus.Image = imgListConnectionStatus.Images[0];
                        lblCommunicationStatus.Text = Properties.Resources.Disconnected;

                        // This warning box appears every time the disconnected state is set,
                        // including at start-up when Connect fails.
                        MessageBox.Show(Properties.Resources.ConnectionToServerLostNTheServiceYouHaveRe, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// The parameter hides the field of the same name, so Analysis receives the reference the
        /// caller passes.
        /// </summary>
        internal void ShowAnalysis(ref AccessData _access)
        {
            try
            {
                Analysis xAnalysis = new Analysis(ref _access);
                xAnalysis.ShowDialog();
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), xE.HelpLink);
            }
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so F1 reaches this form even while a child
        /// control has focus.
        /// </summary>
        private void Main_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.F1)
                {
                    ShowHelpFile();
                }
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Main_Load(object sender, EventArgs e)
        {
            try
            {
                // populate the Icon of the form
                this.Icon = XML.NAMING.ICON;

                // populate the software version within the Title Bar text
                Assembly thisAssembly = Assembly.GetExecutingAssembly();
                AssemblyName hName = thisAssembly.GetName();
                Version ver = hName.Version;
                this.Text = XML.NAMING.MANUFACTURER + " - " + XML.NAMING.PRODUCT + " " +
                    ver.ToString();
            }
            catch (Exception xE)
            {
                MessageBox.Show(xE.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here. Base Form disposal takes
            // care of the controls held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the status strip, panel and image list from the form's resources.
        /// WindowRestoreState is assigned from the setting at construction, and the
        /// OnPropertyChanged binding writes each later change back to Settings.Default.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.statusStrip1 = new StatusStrip();
            this.lblCommunicationStatus = new ToolStripStatusLabel();
            this.lblAlarmStatus = new ToolStripStatusLabel();
            this.panelMain = new Panel();
            this.imgListConnectionStatus = new ImageList();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
                this.lblCommunicationStatus,
                this.lblAlarmStatus});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lblCommunicationStatus
            // 
            this.lblCommunicationStatus.Name = "lblCommunicationStatus";
            resources.ApplyResources(this.lblCommunicationStatus, "lblCommunicationStatus");
            // 
            // lblAlarmStatus
            // 
            resources.ApplyResources(this.lblAlarmStatus, "lblAlarmStatus");
            this.lblAlarmStatus.Name = "lblAlarmStatus";
            this.lblAlarmStatus.Spring = true;
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // imgListConnectionStatus
            // 
            this.imgListConnectionStatus.ImageStream = ((ImageListStreamer)(resources.GetObject("imgListConnectionStatus.ImageStream")));
            this.imgListConnectionStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListConnectionStatus.Images.SetKeyName(0, "DisconnectedDrive.png");
            this.imgListConnectionStatus.Images.SetKeyName(1, "Network_Drive.png");
            // 
            // Main
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.statusStrip1);
            this.DataBindings.Add(new Binding("WindowRestoreState", Settings.Default, "MainWindowRestoreState", true, DataSourceUpdateMode.OnPropertyChanged));
            this.KeyPreview = true;
            this.Name = "Main";
            this.WindowRestoreState = Settings.Default.MainWindowRestoreState;
            this.FormClosing += new FormClosingEventHandler(this.Main_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.Main_FormClosed);
            this.Load += new EventHandler(this.Main_Load);
            this.KeyDown += new KeyEventHandler(this.Main_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
