/*
 * Shows device windows over an optional background picture inside a scrolling panel, and lets the
 * user add, move and resize them in a design mode, then save and reload that layout. Each Device
 * is a Form made non-top-level, added as a child of picBackground and also tracked in _myDevice.
 * The picture box is sized from the image or, without one, from the panel and the devices' outer
 * edges. PrepareToSave builds a SerializableFrmMainControl that is kept in the extended settings
 * or written to a .cssh file, and RestoreView rebuilds the view from one when the control loads or
 * after a file is opened. Most menu handlers only forward to the Main form two parent levels up,
 * each inside its own try/catch that shows any error in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZallaLin;
using ZallaLin.GaldeRio;
using OMClient.Properties;
using System.ServiceModel;

namespace OMClient
{
    [CallbackBehavior(UseSynchronizationContext = false)]
    public partial class FrmMainControl : UserControl
    {
        /// <summary>
        /// Used to store devices that are shown in the view.
        /// </summary>
        private List<Device> _myDevice;
        /// <summary>
        /// True once a background image has been loaded. While false, SizeChanged and mnuEditAdd
        /// size picBackground from the panel and the device edges. While true they leave its size
        /// alone.
        /// </summary>
        private bool _xIsBkgrSet;

        /// <summary>
        /// The path to the background image.
        /// </summary>
        private string _sImageFilePath;

        /// <summary>
        /// Access parameters that are used for communicating with the server.
        /// </summary>
        private ZallaLin.Access.AccessData _access;

        /// <summary>
        /// The path where the file was last saved to.
        /// </summary>
        private string _sLastFileSaveLocation;

        /// <summary>
        /// Initializes a new form
        /// </summary>
        /// <param name="access">The access parameters</param>
        public FrmMainControl(ref ZallaLin.Access.AccessData access)
        {
            // Kept so it can be passed by ref to every Device created here and to
            // Main.ShowAnalysis.
            _access = access;
            _myDevice = new List<Device>();
            this.InitializeComponent();
            // Starts empty rather than null, so the LastIndexOf calls in OpenFile and SaveFileAs
            // need no null check and fall back to the default name and folder.
            _sLastFileSaveLocation = string.Empty;
        }

        /// <summary>
        /// Close the form
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            try
            {
                // Settings are saved before the parent form closes. If saving throws, the form
                // stays open and the exception is shown.
                Settings.Default.Save();
                ParentForm.Close();
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Add background image
        /// </summary>
        private void addBackgroundImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The filter offers two choices, JPEG files or BMP files.
                OpenFileDialog dlg = new OpenFileDialog()
                {
                    Title = Resources.SelectBackgroundImage,
                    Filter = "*.jpg|*.jpg|*.bmp|*.bmp"
                };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    _sImageFilePath = dlg.FileName;
                    // The Bitmap constructor throws on a file it cannot read. The catch below then
                    // shows the error, and _xIsBkgrSet keeps its previous value because it is set
                    // only after the load.
                    picBackground.Image = new Bitmap(_sImageFilePath);
                    _xIsBkgrSet = true;
                }
                // Runs even when the dialog is cancelled. It moves any device lying past the
                // picture's edges back to the origin.
                RepositionDevices();
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Remove the background image
        /// </summary>
        private void removeBackgroundImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveBackgroundImageAndReposition();
        }

        /// <summary>
        /// Remove the background image and reposition all devices if they are visible
        /// </summary>
        private void RemoveBackgroundImageAndReposition()
        {
            picBackground.Image = null;
            _xIsBkgrSet = false;
            // Without an image the picture box takes the panel size, so RepositionDevices measures
            // devices against the visible area.
            picBackground.Size = pnlMain.Size;
            RepositionDevices();
        }

        /// <summary>
        /// Reset devices to initial position if they are not inside the visible area
        /// </summary>
        private void RepositionDevices()
        {
            // A device is moved when its right or bottom edge passes the picture box. For example,
            // with a picture 800 wide, a device at Left 700 with Width 200 reaches 900 and goes to
            // (0,0). A device ending exactly at 800 stays where it is. Child index 0 brings the
            // moved device to the front so it is not hidden behind others.
            foreach (Device device in _myDevice)
            {
                if ((device.Left + device.Width) > picBackground.Width || (device.Top + device.Height) > picBackground.Height)
                {
                    device.Left = 0;
                    device.Top = 0;
                    picBackground.Controls.SetChildIndex(device, 0);
                }
            }
        }

        /// <summary>
        /// Event handler. Adds a new device to the form.
        /// </summary>
        private void mnuEditAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a background, the picture box is reset to the panel size before the new
                // device is placed at its origin.
                if (!_xIsBkgrSet)
                {
                    picBackground.Size = pnlMain.Size;
                }
                SelectDeviceToAdd frmSelectDevice = new SelectDeviceToAdd(_access);
                if (frmSelectDevice.ShowDialog() == DialogResult.OK)
                {
                    // The dialog returns a device ID, but Device is built from the position of
                    // that ID in ModbusData.Instance.aDevice. The loop stops at the first match.
                    // If no entry matches, nothing is added.
                    for (int i = 0; i < ModbusData.Instance.aDevice.Length; i++)
                    {
                        if (ModbusData.Instance.aDevice[i].i32DeviceID == frmSelectDevice.DeviceID)
                        {
                            Device device = new Device(ref _access, i);
                            _myDevice.Add(device);
                            // A Form must stop being top-level before WinForms accepts it as a
                            // child control; otherwise Controls.Add throws.
                            device.TopLevel = false;
                            picBackground.Controls.Add(device);
                            // Index 0 puts the new device in front of the devices already shown.
                            picBackground.Controls.SetChildIndex(device, 0);
                            device.Show();
                            break;
                        }
                    }
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Resize all controls
        /// </summary>
        private void FrmMainControl_SizeChanged(object sender, EventArgs e)
        {
            // Layout is suspended on this control, the panel, the picture box and every device, so
            // the resize below is applied in one pass. The finally block resumes all of them even
            // when an exception occurs.
            try
            {
                this.SuspendLayout();
                pnlMain.SuspendLayout();
                picBackground.SuspendLayout();
                foreach(Device device in _myDevice)
                {
                    device.SuspendLayout();
                }
                if (!_xIsBkgrSet)
                {
                    // The picture box is fitted to whichever is larger, the panel or the devices'
                    // far edges. For example, with a 600x400 panel and devices reaching (750,
                    // 300), the width becomes 750, and the height keeps the value it already had
                    // because 300 does not exceed 400.
                    Point pt = this.GetDeviceEdge();
                    if (pt.X <= pnlMain.Width && pt.Y <= pnlMain.Height)
                    {
                        picBackground.Size = pnlMain.Size;
                    }
                    if (pt.X > pnlMain.Width)
                    {
                        picBackground.Size = new Size(pt.X, picBackground.Size.Height);
                    }
                    if (pt.Y > pnlMain.Height)
                    {
                        picBackground.Size = new Size(picBackground.Width, pt.Y);
                    }
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
            finally
            {
                this.ResumeLayout();
                pnlMain.ResumeLayout();
                picBackground.ResumeLayout();
                foreach (Device device in _myDevice)
                {
                    device.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Get the "width" and "height" of all devices that are added
        /// </summary>
        /// <returns>The "width" of all devices and the "height" of all devices as a point object</returns>
        private Point GetDeviceEdge()
        {
            // With no devices the result stays (0,0), so SizeChanged treats everything as fitting
            // and uses the panel size.
            Point width_height = new Point(0, 0);

            // Takes the largest right edge and the largest bottom edge separately. Devices ending
            // at (110, 80) and (250, 40) give (250, 80), even though no single device reaches both
            // values.
            foreach (Device device in _myDevice)
            {
                int width = device.Left + device.Width;
                int height = device.Top + device.Height;
                if (width > width_height.X)
                {
                    width_height.X = width;
                }
                if (height > width_height.Y)
                {
                    width_height.Y = height;
                }
            }

            return width_height;
        }

        /// <summary>
        /// Event handler. Switch design mode on and off
        /// </summary>
        private void mnuEditDesign_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes the menu item's Checked state as it is after the click.
                // SwitchOnDesignMode then copies it to the toolbar button.
                SwitchOnDesignMode(mnuEditDesign.Checked);
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler. Switch design mode on and off
        /// </summary>
        private void tspEditDesign_Click(object sender, EventArgs e)
        {
            try
            {
                SwitchOnDesignMode(tspEditDesign.Checked);
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Switch the design mode on or off
        /// </summary>
        /// <param name="xIsDesignMode">true if design mode should be activated else false</param>
        private void SwitchOnDesignMode(bool xIsDesignMode)
        {
            try
            {
                // The menu item and the toolbar button always show the same state, and adding
                // devices is only enabled in design mode.
                tspEditDesign.Checked = xIsDesignMode;
                mnuEditDesign.Checked = xIsDesignMode;
                mnuEditAdd.Enabled = xIsDesignMode;
                tspEditAdd.Enabled = xIsDesignMode;
                foreach (Device device in _myDevice)
                {
                    // tspEditDesign.Checked was set to xIsDesignMode just above, so this test
                    // follows the requested mode.
                    if (tspEditDesign.Checked)
                    {
                        // A sizable border lets the user move and resize the device window. With
                        // no border the device shows only its content.
                        device.FormBorderStyle = FormBorderStyle.Sizable;
                    }
                    else
                    {
                        device.FormBorderStyle = FormBorderStyle.None;
                    }
                    // Mono draws the frame of a child window only as it is added to its parent: add it again at its place.
                    int i32ChildIndex = picBackground.Controls.GetChildIndex(device);
                    picBackground.Controls.Remove(device);
                    picBackground.Controls.Add(device);
                    // Controls.Add places the control at the end of the collection, so its old
                    // index is restored to keep the stacking order it had.
                    picBackground.Controls.SetChildIndex(device, i32ChildIndex);
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// The getter reads the toolbar button. The setter goes through SwitchOnDesignMode, so both
        /// items, the add commands and every device border change together.
        /// </summary>
        public bool IsInDesignMode
        {
            get { return tspEditDesign.Checked; }
            set { SwitchOnDesignMode(value); }
        }

        /// <summary>
        /// Event handler. Open select device dialog and adds selected device to the view
        /// </summary>
        private void tspEditAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The toolbar button reuses the menu handler, which catches its own exceptions.
                mnuEditAdd_Click(sender, e);
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Event handler. Opens a background image
        /// </summary>
        private void tspEditBkgrd_Click(object sender, EventArgs e)
        {
            try
            {
                // Reuses the menu handler for loading a background image, which catches its own
                // exceptions.
                addBackgroundImageToolStripMenuItem_Click(sender, e);
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Event handler. Show analysis of the selected measuring points
        /// </summary>
        private void analysisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // If this control is not placed two levels below a Main form, the click does
                // nothing. If Parent is null, the resulting exception is shown by the catch.
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowAnalysis(ref _access);
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Event Handler. Opens a window to view all data
        /// </summary>
        public void mnuViewData_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the chart view without a time range or value IDs, unlike SwitchToChartView
                // below.
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).SwitchToChartControl();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Opens a window that shows alarms
        /// </summary>
        private void alarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowAlarmsWindow();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Change view to chart control
        /// </summary>
        /// <param name="start">Start of the observed time range</param>
        /// <param name="end">End of the observed time range</param>
        /// <param name="ai32ValueIDs">Measuring points that should be drawn in chart view</param>
        internal void SwitchToChartView(DateTime start, DateTime end, params int[] ai32ValueIDs)
        {
            try
            {
                // With params, callers can list the value IDs one by one. If they pass none, Main
                // receives an empty array.
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).SwitchToChartControl(start, end, ai32ValueIDs);
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// The event handler. Shows the window to edit the receivers of SMS
        /// </summary>
        private void sMSRecipientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowSmsRecipientsConfiguration();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The event handler. Shows the window to edit mail receivers
        /// </summary>
        private void emailRecipientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowMailRecipientsConfiguration();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The event handler. Shows the window to change the text of alarms
        /// </summary>
        private void alarmTextsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowAlarmTextConfiguration();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restores last view
        /// </summary>
        public void RestoreView(OMClient.SerializableForm.SerializableFrmMainControl serializableFrmMainControl)
        {
            try
            {
                // The devices currently shown are removed from both the list and the picture box
                // before the saved ones are added.
                _myDevice.Clear();
                picBackground.Controls.Clear();
                _xIsBkgrSet = serializableFrmMainControl.xIsBackgroundSet;
                // This stored size comes from pnlMain.Size at save time (see PrepareToSave), so
                // the picture box starts with the panel size of the saved session.
                picBackground.Size = serializableFrmMainControl.pnlMainSize;
                _sImageFilePath = serializableFrmMainControl.sImageFilePath;
                _sLastFileSaveLocation = serializableFrmMainControl.sLastFileSaveLocation;
                // If the saved image can no longer be loaded, for example because the file was
                // moved, the flag is cleared and the view falls back to having no background.
                if (_xIsBkgrSet)
                {
                    try
                    {
                        picBackground.Image = new Bitmap(_sImageFilePath);
                        RepositionDevices();
                    }
                    catch (Exception)
                    {
                        _xIsBkgrSet = false;
                        RemoveBackgroundImageAndReposition();
                    }
                }
                else
                {
                    RemoveBackgroundImageAndReposition();
                }
                // Design mode is only restored when the saved view contains a device list.
                if (serializableFrmMainControl.serializableDevice != null)
                {
                    foreach (OMClient.SerializableForm.SerializableDevice serializableDevice in serializableFrmMainControl.serializableDevice)
                    {
                        try
                        {
                            // CheckAccess returns a pair. Key is passed to Device in the same
                            // position where mnuEditAdd passes the array index, and Value says
                            // whether this user may see the device. Devices without access are
                            // skipped without a message.
                            KeyValuePair<int, bool> keyValuePairAccessAllowed = ModbusData.Instance.CheckAccess(serializableDevice.i32DeviceID, _access);
                            if (keyValuePairAccessAllowed.Value)
                            {
                                // The object initializer applies the saved window state, border,
                                // bounds, filter and column widths after the constructor has run.
                                Device device = new Device(ref _access, keyValuePairAccessAllowed.Key)
                                {
                                    WindowState = serializableDevice.WindowState,
                                    FormBorderStyle = serializableDevice.BorderStyle,
                                    Bounds = serializableDevice.Bounds,
                                    ActiveFilterString = serializableDevice.ActiveFilterString,
                                    ColumnNameWidth = serializableDevice.i32ColumnNameWidth,
                                    ColumnValueWidth = serializableDevice.i32ColumnValueWidth
                                };
                                _myDevice.Add(device);
                                // Must be set before the Form is added as a child, as in
                                // mnuEditAdd.
                                device.TopLevel = false;
                                picBackground.Controls.Add(device);
                                // Devices are added in saved order, which PrepareToSave took from
                                // the picture box's child order. That keeps their stacking order.
                                device.Show();
                            }
                        }
                        catch (Exception)
                        {
                            // A failing entry shows one warning and the loop goes on with the next
                            // device, so a single bad entry does not stop the rest of the view
                            // from loading.
                            System.Text.StringBuilder stb = new System.Text.StringBuilder();
                            stb.AppendLine(Resources.ThereIsAnErrorInTheSavedView);
                            stb.AppendLine(Environment.NewLine);
                            stb.Append(Resources.ThisMightHappenIfTheAdministratorRemovedYo);
                            MessageBox.Show(stb.ToString(), Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    // Runs after all devices exist, so each one gets the border that matches
                    // design mode. This replaces the BorderStyle restored from the file.
                    SwitchOnDesignMode(serializableFrmMainControl.IsInDesignMode);
                }
                // Forces a repaint once devices and background have been replaced.
                this.Invalidate();
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Prepares all information of the current session that they can be serialized
        /// </summary>
        /// <returns>Information of the current session as serializable object</returns>
        private OMClient.SerializableForm.SerializableFrmMainControl PrepareToSave()
        {
            // The saved size is the panel's size, not the picture box's. The design mode is read
            // from the toolbar button.
            OMClient.SerializableForm.SerializableFrmMainControl serializableFrmMainControl = new OMClient.SerializableForm.SerializableFrmMainControl(_sImageFilePath, pnlMain.Size, _xIsBkgrSet, _sLastFileSaveLocation, tspEditDesign.Checked);
            // Walks the picture box's children rather than _myDevice, so devices are saved in
            // their current stacking order. The exact type comparison skips any control that is
            // not precisely a Device.
            foreach (Control ctrl in picBackground.Controls)
            {
                if (ctrl.GetType() == typeof(Device))
                {
                    // The device ID is stored rather than the array index, so RestoreView can find
                    // the device again through CheckAccess.
                    OMClient.SerializableForm.SerializableDevice serializableDevice = new OMClient.SerializableForm.SerializableDevice((ctrl as Device).i32DeviceID, (ctrl as Device).ActiveFilterString, (ctrl as Device).ColumnNameWidth, (ctrl as Device).ColumnValueWidth, (ctrl as Device).Bounds, (ctrl as Device).WindowState, (ctrl as Device).FormBorderStyle);
                    serializableFrmMainControl.serializableDevice.Add(serializableDevice);
                }
            }
            return serializableFrmMainControl;
        }

        /// <summary>
        /// Saves the current view
        /// </summary>
        internal void Save()
        {
            // Persists the layout to the extended settings, which FrmMainControl_Load reads back
            // on the next start. No .cssh file is touched.
            OMClient.SerializableForm.SerializableFrmMainControl serializableFrmMainControl = PrepareToSave();
            OMClient.Properties.ExtendedSettings.Settings.SerializableFrmMain = serializableFrmMainControl;
            OMClient.Properties.ExtendedSettings.Settings.Save();
        }

        /// <summary>
        /// Event handler. Is called if form is initialized.
        /// </summary>
        private void FrmMainControl_Load(object sender, EventArgs e)
        {
            try
            {
                // When no view has been stored, the control keeps its empty startup state.
                if (OMClient.Properties.ExtendedSettings.Settings.SerializableFrmMain != null)
                {
                    OMClient.SerializableForm.SerializableFrmMainControl serializableFrmMainControl = OMClient.Properties.ExtendedSettings.Settings.SerializableFrmMain;
                    RestoreView(serializableFrmMainControl);
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The event handler. Opens a dialog window to load a saved view
        /// </summary>
        private void open_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFile();
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a dialog window to load a saved view
        /// </summary>
        private void OpenFile()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Splits the last path at its final directory separator. For example,
            // "views/plant.cssh" gives the name "plant.cssh" and the folder "views". An index of 0
            // or -1, which includes the empty string, falls back to the default file name and the
            // personal folder.
            int i32LastIndex = _sLastFileSaveLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            //Show initial folder for load dialog which is either the folder that is in use or the personal folder.
            string sFileName, sInitialPath;
            if (i32LastIndex > 0)
            {
                sFileName = _sLastFileSaveLocation.Substring(_sLastFileSaveLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                sInitialPath = _sLastFileSaveLocation.Substring(0, _sLastFileSaveLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            }
            else
            {
                sFileName = Resources.InitialOverviewFileName;
                sInitialPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            fileDialog.FileName = sFileName;
            fileDialog.InitialDirectory = sInitialPath;
            fileDialog.Title = Resources.Open;
            fileDialog.Filter = " (*.cssh)|*.cssh";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                if (fileDialog.FileName != string.Empty)
                {
                    // After this, Save writes back to the opened file.
                    _sLastFileSaveLocation = fileDialog.FileName;
                    using (System.IO.FileStream fs = new System.IO.FileStream(fileDialog.FileName, System.IO.FileMode.Open))
                    {
                        // The binder assigned here decides which types the serialized stream is
                        // resolved to during deserialization.
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new OMClient.SerializableForm.SerializableTypeBinder() };
                        OMClient.SerializableForm.SerializableFrmMainControl serializableFrmMainControl = formatter.Deserialize(fs) as OMClient.SerializableForm.SerializableFrmMainControl;
                        RestoreView(serializableFrmMainControl);
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current view to the specified path
        /// </summary>
        /// <param name="sFilePath">The path where to save the file</param>
        private void SaveToFile(string sFilePath)
        {
            try
            {
                // FileMode.Create replaces any existing file. IO errors show only their message,
                // and other exceptions show the full exception text.
                using (System.IO.FileStream fs = new System.IO.FileStream(sFilePath, System.IO.FileMode.Create))
                {
                    // Only reading needs the custom binder, so none is set here.
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    OMClient.SerializableForm.SerializableFrmMainControl serializableFrmMainControl = PrepareToSave();
                    formatter.Serialize(fs, serializableFrmMainControl);
                    fs.Close();
                }
            }
            catch (System.IO.IOException except)
            {
                MessageBox.Show(except.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString());
            }
        }

        /// <summary>
        /// The event handler. Saves to file
        /// </summary>
        private void save_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFile();
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save the file
        /// </summary>
        private void SaveFile()
        {
            // An existing file is overwritten without asking. If nothing has been saved yet, or
            // that file no longer exists, the Save As dialog opens instead.
            if (!string.IsNullOrEmpty(_sLastFileSaveLocation) && System.IO.File.Exists(_sLastFileSaveLocation))
            {
                SaveToFile(_sLastFileSaveLocation);
            }
            else
            {
                SaveFileAs();
            }
        }

        /// <summary>
        /// Save file as
        /// </summary>
        private void SaveFileAs()
        {
            try
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                // Uses the same path split and fallback as OpenFile.
                int i32LastIndex = _sLastFileSaveLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                //Show initial folder for save dialog which is either the folder that is in use or the personal folder.
                string sFileName, sInitialPath;
                if (i32LastIndex > 0)
                {
                    sFileName = _sLastFileSaveLocation.Substring(_sLastFileSaveLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                    sInitialPath = _sLastFileSaveLocation.Substring(0, _sLastFileSaveLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
                }
                else
                {
                    sFileName = Resources.InitialOverviewFileName;
                    sInitialPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                fileDialog.FileName = sFileName;
                fileDialog.InitialDirectory = sInitialPath;
                fileDialog.Title = Resources.SaveAs;
                // CreatePrompt makes the dialog ask before a file that does not yet exist is
                // created.
                fileDialog.CreatePrompt = true;
                fileDialog.Filter = " (*.cssh)|*.cssh";
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(fileDialog.FileName))
                    {
                        // Recorded before writing, so later Save clicks target this file once it
                        // exists. SaveToFile reports its own errors.
                        _sLastFileSaveLocation = fileDialog.FileName;
                        SaveToFile(fileDialog.FileName);
                    }
                }
            }
            catch (Exception)
            {
                // Passes any exception on unchanged. save_Click and saveAs_Click show it.
                throw;
            }
        }

        /// <summary>
        /// Saves the current session to a user specified file
        /// </summary>
        private void saveAs_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileAs();
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a new internal view
        /// </summary>
        private void new_Click(object sender, EventArgs e)
        {
            try
            {
                NewFile();
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates a new view.
        /// </summary>
        internal void NewFile()
        {
            try
            {
                // Each device is removed from the picture box first, and then the list is cleared.
                foreach (Device device in _myDevice)
                {
                    picBackground.Controls.Remove(device);
                }
                _myDevice.Clear();
                picBackground.Size = pnlMain.Size;
                picBackground.Image = null;
                _xIsBkgrSet = false;
                // Clearing the location makes the next Save open the Save As dialog. Design mode
                // is left as it was.
                _sLastFileSaveLocation = string.Empty;
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), except.HelpLink);
            }
        }

        /// <summary>
        /// Open the help file
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the other forwarding handlers, this one checks for null parents first, so
                // without a parent nothing happens instead of an error message.
                if (Parent != null && Parent.Parent != null && Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowHelpFile();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Show an information box with information about OM-Viewer
        /// </summary>
        private void aboutOMViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the other forwarding handlers, this does nothing unless the control sits
                // two levels below a Main form.
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowAbout();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Change the current UI language
        /// </summary>
        private void languageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ChangeLanguage();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Show the database configuration
        /// </summary>
        private void databaseConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Forwards to Main. Any exception it throws is shown here as an error box.
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowDatabaseConfiguration();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Open configuration window to change the cache synchronization time and more
        /// </summary>
        private void clientServerCommunicationConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowClientServerConfiguration();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Open filter view to specify items to delete
        /// </summary>
        private void toolStripMenuItemDeleteData_Click(object sender, EventArgs e)
        {
            try
            {
                // Forwards to Main, which shows the view for choosing data to delete. Errors are
                // reported in an error box.
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowDeleteData();
                }
            }
            catch (Exception except)
            {
                MessageBox.Show(except.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
