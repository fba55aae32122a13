/*
 * Saves and restores the chart form's view and handles its menu commands. A view file holds two
 * BinaryFormatter payloads written one after the other on the same stream: first a
 * SerializableDataUI snapshot of the axis scrolling and zoom checkboxes, the selected tabs, the
 * time-span inputs, the last save path and the Y-axis range list, then the tree view written by
 * TreeViewSerializer. OpenFile reads them back in that order and passes the snapshot to
 * RestoreView. The field _sLastFileSaveLocation is shared by Save, Save As and Open: it seeds the
 * file dialogs and decides whether Save can write without asking. The dock layout and the
 * moving-average menu state go to application settings, not to the file. The other menu handlers
 * pass their command to the grandparent control when it is a Main.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using OMClient.SerializableForm;
using ZallaLin.DB;
using ZallaLin.Forms;
using ZallaLin.GaldeRio;
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace OMClient
{
    public partial class FrmDataControl
    {
        /// <summary>
        /// Builds a new snapshot from the current control values on each read. The argument order
        /// must match the SerializableDataUI constructor, and RestoreView writes the same values
        /// back. Tabs are stored by Name so RestoreView can select them by name, and the month is
        /// stored as the combo box index, which is -1 when nothing is selected.
        /// </summary>
        internal SerializableDataUI SerialDataUIObj
        {
            get
            {
                return new SerializableDataUI(
                    chkEnableAxisXScrolling.Checked, chkEnableAxisYScrolling.Checked, chkEnableAxisXZooming.Checked, chkEnableAxisYZooming.Checked, tabControlDisplayStyle.SelectedTab.Name,
                    tabControlTimeSpan.SelectedTab.Name, dateTimePickerDay.DateTime, (int)numericUpDownCalendarWeek.Value, (int)numericUpDownCalendarWeekYear.Value, cbMonth.SelectedIndex,
                    (int)numericUpDownMonthYear.Value, dateTimePickerFrom.DateTime, dateTimePickerTo.DateTime, (int)numericUpDownRealtimeRange.Value, _sLastFileSaveLocation,
                    _rangeList
                    );
            }
        }

        /// <summary>
        /// Returns a new MemoryStream that holds only the tree payload, without the UI snapshot
        /// that SaveView writes in front of it. The stream is not rewound here, so a reader must
        /// set Position before reading.
        /// </summary>
        internal MemoryStream SerialTreeView
        {
            get
            {
                var lastFile = new MemoryStream();
                TreeViewSerializer.Serialize(lastFile, new BinaryFormatter(), ref treeView);
                return lastFile;
            }
        }

        /// <summary>
        /// Writes a view file. FileMode.Create replaces any existing file. The snapshot is written
        /// first and the tree second, with the same formatter on one stream, because OpenFile reads
        /// them in that order. SaveAxisYProperties runs before either is written. BeginUpdate and
        /// EndUpdate stop the tree from repainting while it is serialized.
        /// </summary>
        private void SaveView(string sFileName)
        {
            treeView.BeginUpdate();
            SaveAxisYProperties();

            using (var fileStream = new FileStream(sFileName, FileMode.Create))
            {
                var binFormatter = new BinaryFormatter();
                var serialDataUi = SerialDataUIObj;
                binFormatter.Serialize(fileStream, serialDataUi);
                TreeViewSerializer.Serialize(fileStream, binFormatter, ref treeView);
                fileStream.Close();
            }
            treeView.EndUpdate();
        }

        /// <summary>
        /// Applies a snapshot read from a file, then matches the tree that was just loaded against
        /// the current user's access. For each device, the top-level node whose Tag equals the
        /// device's area ID is looked up. A permitted device with no node gets a new one, and a
        /// forbidden device loses the node it has. A file saved under different access therefore
        /// neither hides permitted areas nor shows forbidden ones.
        /// </summary>
        private void RestoreView(SerializableDataUI serializableDataUI)
        {
            treeView.BeginUpdate();
            chkEnableAxisXScrolling.Checked = (serializableDataUI.XAxisScrolling);
            chkEnableAxisYScrolling.Checked = (serializableDataUI.YAxisScrolling);
            chkEnableAxisXZooming.Checked = (serializableDataUI.XAxisZooming);
            chkEnableAxisYZooming.Checked = (serializableDataUI.YAxisZooming);

            tabControlDisplayStyle.SelectTab(serializableDataUI.TabControlDisplayStyleTabSelectedTab);
            tabControlTimeSpan.SelectTab(serializableDataUI.TabControlTimeSpanTabSelectedTab);

            dateTimePickerDay.DateTime = serializableDataUI.DayDateTime;
            numericUpDownCalendarWeek.Value = serializableDataUI.CalendarWeekWeek;
            numericUpDownCalendarWeekYear.Value = serializableDataUI.CalendarWeekYear;
            cbMonth.SelectedIndex = serializableDataUI.MonthMonthIndex;
            numericUpDownMonthYear.Value = serializableDataUI.MonthYear;
            dateTimePickerFrom.DateTime = serializableDataUI.CustomFrom;
            dateTimePickerTo.DateTime = serializableDataUI.CustomTo;
            numericUpDownRealtimeRange.Value = serializableDataUI.RealTimeRange;
            _sLastFileSaveLocation = serializableDataUI.LastFileSaveLocation;

            // Created once and passed by ref to every InitializeTreeNode call in the loop, so any
            // state it advances carries over from one new node to the next.
            var colorGenerator = new ColorGenerator();
            for (var i = 0; i < ModbusData.Instance.aDevice.Length; i++)
            {
                TreeNode areaNode = null;
                foreach (TreeNode node in treeView.Nodes)
                {
                    // Only top-level nodes are searched. A node with a null Tag converts to 0, so
                    // it matches a device whose area ID is 0.
                    if (Convert.ToInt32(node.Tag) == ModbusData.Instance.aDevice[i].i32AreaID)
                    {
                        areaNode = node;
                        break;
                    }
                }

                if (ModbusData.Instance.aDevice[i].CheckAccess(_access))
                {
                    if (areaNode == null)
                    {
                        // Gets the device index, not the area ID, and is called only when the
                        // device's area has no node yet.
                        InitializeTreeNode(i, ref colorGenerator);
                    }
                }
                else
                {
                    // When we are here the node does exist
                    if (areaNode != null) treeView.Nodes.Remove(areaNode);
                }
            }

            treeView.EndUpdate();

            // Order matters here: ApplyRange runs while _rangeList still holds the list from
            // before the load. The file's Y-axis ranges take its place only afterwards, and
            // RestoreAxisYProperties then applies them with the false flag set here.
            _xAutoRange = false;

            ApplyRange();
            _rangeList = serializableDataUI.YAxisRanges;
            RestoreAxisYProperties(_xAutoRange);

            // AxisY unused information
            RemoveUnusedAxisY();
        }

        /// <summary>
        /// Stores the dock layout as a stream in the extended settings and the moving-average check
        /// state in the default settings. Any exception is shown in a message box and not passed
        /// on.
        /// </summary>
        internal void Save()
        {
            try
            {
                // Not disposed, because the settings object keeps this stream and DeserializeDock
                // reads it later.
                Stream stream = new MemoryStream();
                dockManagerData.SaveLayoutToStream(stream);
                OMClient.Properties.ExtendedSettings.Settings.DockStream = stream;
                OMClient.Properties.ExtendedSettings.Settings.Save();

                OMClient.Properties.Settings.Default.ChartShowMovingAverageChecked = mnuShowMovingAverage.Checked;
                OMClient.Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeserializeDock()
        {
            try
            {
                var stream = OMClient.Properties.ExtendedSettings.Settings.DockStream;

                if (stream != null)
                {
                    // Rewinds first, because a stream filled by Save is left positioned after the
                    // layout data that was just written into it.
                    stream.Position = 0;
                    dockManagerData.RestoreLayoutFromStream(stream);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes straight to the last file only if the path is non-empty and the file still
        /// exists. On a first save, or after that file was deleted or moved, it falls back to the
        /// Save As dialog.
        /// </summary>
        private void SaveFile()
        {
            if (!string.IsNullOrEmpty(_sLastFileSaveLocation) && File.Exists(_sLastFileSaveLocation))
            {
                SaveView(_sLastFileSaveLocation);
            }
            else
            {
                SaveFileAs();
            }
        }

        private void SaveFileAs()
        {
            try
            {
                var sfd = new SaveFileDialog();
                string fileName;
                string initialDirectory;

                // Default filename and path
                var lastIndexOf = _sLastFileSaveLocation.LastIndexOf(Path.DirectorySeparatorChar);
                // The index is -1 when the path has no separator and 0 when the only separator is
                // the first character; both cases use the default name in the Personal folder. For
                // example, with a backslash separator, C:\Data\view.csch has its last separator at
                // index 7, which gives the name view.csch and the directory C:\Data.
                if (lastIndexOf <= 0)
                {
                    fileName = Properties.Resources.InitialDiagramFileName;
                    initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    fileName = _sLastFileSaveLocation.Substring(_sLastFileSaveLocation.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    initialDirectory = _sLastFileSaveLocation.Substring(0, _sLastFileSaveLocation.LastIndexOf(Path.DirectorySeparatorChar));
                }
                sfd.FileName = fileName;
                sfd.InitialDirectory = initialDirectory;

                sfd.Title = Properties.Resources.SaveAs;
                // Asks the user for permission before a file that does not exist yet is created,
                // and the filter limits the dialog to .csch files.
                sfd.CreatePrompt = true;
                sfd.Filter = " (*.csch)|*.csch";
                var result = sfd.ShowDialog();
                if (result == DialogResult.OK && !string.IsNullOrEmpty(sfd.FileName))
                {
                    // The path is recorded before writing, so later Save and Open dialogs start
                    // from it even if SaveView then throws.
                    _sLastFileSaveLocation = sfd.FileName;
                    SaveView(sfd.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileAs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Uses the same default name and folder logic as SaveFileAs, based on the last save or
        /// open path.
        /// </summary>
        private void OpenFile()
        {
            try
            {
                var openFileDialog = new OpenFileDialog();
                string fileName;
                string initialDirectory;

                // Default filename and path
                var lastIndexOf = _sLastFileSaveLocation.LastIndexOf(Path.DirectorySeparatorChar);
                if (lastIndexOf <= 0)
                {
                    fileName = Properties.Resources.InitialDiagramFileName;
                    initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    fileName = _sLastFileSaveLocation.Substring(_sLastFileSaveLocation.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    initialDirectory = _sLastFileSaveLocation.Substring(0, _sLastFileSaveLocation.LastIndexOf(Path.DirectorySeparatorChar));
                }
                openFileDialog.FileName = fileName;
                openFileDialog.InitialDirectory = initialDirectory;
                openFileDialog.Title = Properties.Resources.Open;
                openFileDialog.Filter = " (*.csch)|*.csch";
                var result = openFileDialog.ShowDialog();
                // As in SaveFileAs, the chosen path becomes the shared last location before the
                // file is read.
                if (result == DialogResult.OK && openFileDialog.FileName != string.Empty)
                {
                    _sLastFileSaveLocation = openFileDialog.FileName;

                    // Open and deserialize file
                    var fileStream = new FileStream(openFileDialog.FileName, FileMode.Open);
                    // The custom binder chooses which types the names stored in the file map to
                    // while reading. SaveView writes with a plain formatter.
                    var binFormatter = new BinaryFormatter { Binder = new SerializableTypeBinder() };
                    // Reads in SaveView's order: the snapshot first, then the tree straight into
                    // treeView, from the same stream position.
                    var serializableDataUI = binFormatter.Deserialize(fileStream) as SerializableDataUI;
                    TreeViewSerializer.Deserialize(fileStream, binFormatter, ref treeView);
                    fileStream.Close();
                    // Runs after the stream is closed. By now treeView already holds the file's
                    // nodes, and RestoreView adjusts them for access.
                    RestoreView(serializableDataUI);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one uses the exception's HelpLink as the message
                // box caption.
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFile();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passes the command to Main.ShowHelpFile only when the grandparent control is a Main. It
        /// checks each parent level for null first, and does nothing otherwise.
        /// </summary>
        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent != null)
                {
                    if (Parent.Parent != null)
                    {
                        if (Parent.Parent is Main)
                        {
                            (Parent.Parent as Main).ShowHelpFile();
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
        /// Shows the about dialog through Main when the grandparent control is a Main; otherwise
        /// nothing happens.
        /// </summary>
        private void aboutOMViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowAbout();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks Main to change the language when the grandparent control is a Main.
        /// </summary>
        private void languageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ChangeLanguage();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the alarm text configuration through Main when the grandparent control is a Main.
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the e-mail recipient configuration through Main when the grandparent control is a
        /// Main.
        /// </summary>
        private void eMailRecipientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowMailRecipientsConfiguration();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the SMS recipient configuration through Main when the grandparent control is a
        /// Main.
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the database configuration through Main when the grandparent control is a Main.
        /// </summary>
        private void databaseConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowDatabaseConfiguration();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the client-server configuration through Main when the grandparent control is a
        /// Main.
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
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the delete-data dialog through Main when the grandparent control is a Main.
        /// </summary>
        private void DeleteDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowDeleteData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowMovingAverageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Both lines read mnuShowMovingAverage.Checked before it changes, so both items
                // end up with the toggled value. For example, if it starts unchecked, both become
                // true. The handler below reacts to the change on mnuShowMovingAverage.
                ShowMovingAverageToolStripMenuItem.Checked = !mnuShowMovingAverage.Checked;
                mnuShowMovingAverage.Checked = !mnuShowMovingAverage.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the second menu item in step with this one, then adds indicators when checked and
        /// removes them when unchecked. The same Checked value is what Save stores in the settings.
        /// </summary>
        private void mnuShowMovingAverage_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                ShowMovingAverageToolStripMenuItem.Checked = mnuShowMovingAverage.Checked;
                if (mnuShowMovingAverage.Checked)
                {
                    ActivateMovingAverage();
                }
                else
                {
                    DeactivateMovingAverage();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes every MovingAverage indicator from each series. The view type is chosen by the
        /// exact diagram type: SwiftPlotDiagram series are handled as SwiftPlotSeriesView and
        /// XYDiagram series as LineSeriesView. Series on any other diagram type are left as they
        /// are.
        /// </summary>
        private void DeactivateMovingAverage()
        {
            foreach (Series series in chartControl.Series)
            {
                if (chartControl != null && chartControl.Diagram.GetType() == typeof(SwiftPlotDiagram))
                {
                    var view = series.View as SwiftPlotSeriesView;
                    for (var i = 0; i < view.Indicators.Count; i++)
                    {
                        if (view.Indicators[i] is MovingAverage)
                        {
                            view.Indicators.Remove(view.Indicators[i]);
                            // Removing an item shifts the later ones down by one, so the index
                            // steps back to look at the same slot again. With [MA, MA, Other],
                            // both MA items are removed and Other stays.
                            i--;
                        }
                    }
                }
                else if (chartControl != null && chartControl.Diagram.GetType() == typeof(XYDiagram))
                {
                    var view = series.View as LineSeriesView;
                    for (var i = 0; i < view.Indicators.Count; i++)
                    {
                        if (view.Indicators[i] is MovingAverage)
                        {
                            view.Indicators.Remove(view.Indicators[i]);
                            i--;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds an indicator only to series whose Tag marks them as value series; series with other
        /// value kinds get none. Every series' Tag must be a DS300SeriesProperties for the cast to
        /// work.
        /// </summary>
        private void ActivateMovingAverage()
        {
            if (chartControl != null)
            {
                foreach (Series series in chartControl.Series)
                {
                    var tag = (Charting.DS300SeriesProperties)series.Tag;
                    if (tag.valueKind == E_DB_VALUE_KIND.Value)
                    {
                        ActivateMovingAverage(series);
                    }
                }
            }
        }
        /// <summary>
        /// Builds one moving-average indicator from the stored settings. If nothing is stored, it
        /// uses a new SerializableMovingAverageProperties with default values. MovingAverageType
        /// must be a concrete MovingAverage subclass with a parameterless constructor, or the
        /// creation or the cast throws.
        /// </summary>
        private void ActivateMovingAverage(Series series)
        {
            var serializableMovingAverageProperties = OMClient.Properties.ExtendedSettings.Settings.SerializableMovingAverage;
            if (serializableMovingAverageProperties == null)
            {
                serializableMovingAverageProperties = new SerializableMovingAverageProperties();
            }

            var t = serializableMovingAverageProperties.MovingAverageType;
            var indicator1 = (MovingAverage)Activator.CreateInstance(t);
            // The indicator name joins the series name and the type name. For example, series
            // Pressure with type name TMA gives "Pressure - TMA".
            indicator1.Name = string.Format("{0} - {1}", series.Name, serializableMovingAverageProperties.MovingAverageTypeName);
            indicator1.Visible = true;
            indicator1.ShowInLegend = true;
            indicator1.Kind = serializableMovingAverageProperties.MovingAverageKind;
            indicator1.PointsCount = serializableMovingAverageProperties.PointsCount;
            indicator1.EnvelopePercent = (double)serializableMovingAverageProperties.EnvelopePercent;
            // The indicator takes the complement of the series colour and copies its dash style
            // and thickness, so it stays readable over its own series. If the view is neither of
            // the two types, the indicator is built but never added.
            if (series != null && series.View != null)
            {
                if (series.View is SwiftPlotSeriesView)
                {
                    var swiftPlotSeriesView = series.View as SwiftPlotSeriesView;
                    indicator1.Color = GetComplementaryColor(swiftPlotSeriesView.Color);
                    indicator1.LineStyle.DashStyle = swiftPlotSeriesView.LineStyle.DashStyle;
                    indicator1.LineStyle.Thickness = swiftPlotSeriesView.LineStyle.Thickness;
                    (swiftPlotSeriesView as XYDiagram2DSeriesViewBase).Indicators.Add(indicator1);
                }
                else if (series.View is LineSeriesView)
                {
                    var lineSeriesView = series.View as LineSeriesView;
                    indicator1.Color = GetComplementaryColor(lineSeriesView.Color);
                    indicator1.LineStyle.DashStyle = lineSeriesView.LineStyle.DashStyle;
                    indicator1.LineStyle.Thickness = lineSeriesView.LineStyle.Thickness;
                    (lineSeriesView as XYDiagram2DSeriesViewBase).Indicators.Add(indicator1);
                }
            }
        }

        /// <summary>
        /// Inverts each RGB channel. The three-argument FromArgb sets alpha to 255, so the series'
        /// transparency is not kept. For example, (255, 128, 0) becomes (0, 127, 255).
        /// </summary>
        private Color GetComplementaryColor(Color color)
        {
            return Color.FromArgb(
                255 - color.R,
                255 - color.G,
                255 - color.B);
        }
    }
}
