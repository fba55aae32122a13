/*
 * Chart and table view of recorded values: a tree of areas, devices and values that the user may
 * access, from which values are plotted against time over a chosen span. Each value node's Tag
 * holds a DS300SeriesProperties, and a dash style other than DashStyle.Empty marks the value as
 * plotted; SetTreeNodeImage keeps the area, device and value icons in step with that state. A
 * value is loaded by LoadSeriesFromDB, which reads rows through GetDataRaw (behind a wait dialog),
 * adds the series, sets up the diagram when needed and then has FillStatisticData append one
 * statistic row for the value to _tableStatistic, built from the rows gathered in _tableRaw. The
 * two extra constructors defer their work (ApplyRange or RestoreView) to a BeginInvoke posted once
 * the control's window handle exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Win;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using OMClient.Charting;
using OMClient.Properties;
using OMClient.SerializableForm;
using ZallaLin;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.Forms;
using ZallaLin.GaldeRio;
using System.Linq;

namespace OMClient
{
    /// <summary>
    /// FrmDataControl of OEMS.NET
    /// </summary>
    public partial class FrmDataControl : UserControl
    {
        /// <summary>
        /// Upper bound on pages; it starts at 1000.
        /// </summary>
        private int _i32MaxPages = 1000;

        #region Fields
        /// <summary>
        /// Width of the wait dialogs shown while data is read.
        /// </summary>
        private const int i32WaitDialogFormWidth = 268;

        /// <summary>
        /// Suffixes of the series and column names of the maximum and minimum values.
        /// </summary>
        private const string sMaxSuffix = " (Max)";
        /// <summary>
        /// The two suffixes are appended to a value's name, e.g. "Flow" gives "Flow (Max)" and
        /// "Flow (Min)".
        /// </summary>
        private const string sMinSuffix = " (Min)";

        /// <summary>
        /// Above this many points in one series, or in all series together, the chart is drawn as
        /// SwiftPlot instead of a line with markers; the first is also the default real-time range.
        /// </summary>
        private const int _i32PointsPerSeriesAllowingSwitching = 600;
        private const int _i32TotalPointsAllowingSwitching = 3000;

        /// <summary>
        /// Access data of the logged-in user.
        /// </summary>
        private AccessData _access;

        /// <summary>
        /// Selected time span; passed as out arguments, so fields.
        /// </summary>
        private DateTime _start;
        private DateTime _end;

        /// <summary>
        /// Alarm threshold strips of the highlighted value and their colours.
        /// </summary>
        private Strip _topStrip;
        private Strip _bottomStrip;
        private Color _stripColorNormal;
        /// <summary>
        /// The strip colour for the normal alarm state and the one for the pre-alarm state; both
        /// strips start out red and hidden.
        /// </summary>
        private Color _stripColorPreAlarm;

        /// <summary>
        /// Current x-axis scale.
        /// </summary>
        private ChartAxisXZoomProperties _chartAxisXProperties;

        /// <summary>
        /// Last visible x-axis range (internal values) at a scroll.
        /// </summary>
        private double _lastVisibleChartMin;
        /// <summary>
        /// These start at 0 and are compared with the next visible range to tell whether the view
        /// really moved.
        /// </summary>
        private double _lastVisibleChartMax;

        /// <summary>
        /// Y-axis ranges by axis name, saved before the chart is rebuilt.
        /// </summary>
        private Dictionary<string, SerializableAxisRange> _rangeList;

        /// <summary>
        /// Where the chart view file was last saved.
        /// </summary>
        private string _sLastFileSaveLocation;

        /// <summary>
        /// View settings to restore once the control has a handle.
        /// </summary>
        private SerializableDataUI _serializableDataUI;

        /// <summary>
        /// Rows of all plotted values, and the statistic of each.
        /// </summary>
        private DataTable _tableRaw;
        /// <summary>
        /// _tableRaw stays null until a value has been loaded; FillStatisticData returns at once
        /// while it is null. _tableStatistic is created on first use from
        /// DbHandler.GetStatisticData, so its columns follow the database schema.
        /// </summary>
        private DataTable _tableStatistic;

        private ToolTipController _toolTipController;

        private bool _xAutoRange;
        /// <summary>
        /// Set once any read returns grouped rows, and stays set: see GetDataRaw.
        /// </summary>
        private bool _xChartContainsGroupedData;
        private bool _xFirstSeriesAdded;
        private bool _xIsRealtime;
        /// <summary>
        /// _xFirstSeriesAdded makes the next loaded series set up the diagram. _xStopRealtime
        /// starts true, so real-time updating begins paused, with the button offering Continue.
        /// </summary>
        private bool _xStopRealtime;
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="access">Betreiberrechte</param>
        public FrmDataControl(ref AccessData access)
        { 
            // The access data must be set before the tree is filled, because each device is
            // filtered by CheckAccess(_access).
            _access = access;
            InitializeComponent();
            DeserializeDock();

            // Each image is copied with magenta as its transparent colour. The order of the copies
            // must match E_TREEVIEW_IMAGE_LIST (0 Closed … 4 Plotted), because nodes are given
            // these numbers as image indices.
            ImageList imgList = new ImageList();
            imgList.Images.Add(imageTreeViewMarkers.Images[0], Color.Magenta);
            imgList.Images.Add(imageTreeViewMarkers.Images[1], Color.Magenta);
            imgList.Images.Add(imageTreeViewMarkers.Images[2], Color.Magenta);
            imgList.Images.Add(imageTreeViewMarkers.Images[3], Color.Magenta);
            imgList.Images.Add(imageTreeViewMarkers.Images[4], Color.Magenta);
            treeView.ImageList = imgList;
            _toolTipController = new ToolTipController();

            // A single generator is shared by all devices, so the golden-angle colour sequence
            // runs on across the whole tree instead of restarting for each device.
            ColorGenerator cg = new ColorGenerator();
            for (int i = 0; i < ModbusData.Instance.aDevice.Length; i++)
                if (ModbusData.Instance.aDevice[i].CheckAccess(_access))
                    InitializeTreeNode(i, ref cg);

            // _tableRaw is still null at this point; the grid receives rows later, once values are
            // loaded.
            gridControlTabularRaw.DataSource = _tableRaw;

            dateTimePickerDay.DateTime = DateTime.Now.Date;

            // Diplay the current week number by default and maximum limit.
            numericUpDownCalendarWeek.Value = GetWeekNumber(DateTime.Now);
            // The week maximum depends on the current year, which can have 52 or 53 weeks.
            numericUpDownCalendarWeek.Maximum = GetMaximumCalendarWeek(DateTime.Now.Year);
            numericUpDownCalendarWeekYear.Value = DateTime.Now.Year;
            InitCbMonth();
            // cbMonth is indexed from 0, so month 1 (January) selects item 0.
            cbMonth.SelectedIndex = DateTime.Now.Month - 1;
            numericUpDownMonthYear.Value = DateTime.Now.Year;

            // Show last 30 days in the Range view by default
            dateTimePickerFrom.DateTime = DateTime.Now.Subtract(new TimeSpan(30, 0, 0, 0));
            dateTimePickerTo.DateTime = DateTime.Now;

            chartControl.Zoom += chartControl_Zoom;

            // After construction (see the lines below the bottom strip), the top strip has its
            // maximum enabled at int.MaxValue and its minimum disabled at int.MinValue, which
            // reverses the limit flags set in this initializer.
            _topStrip = new Strip
            {
                Color = Color.Red,
                FillStyle = 
                {
                    FillMode = FillMode.Gradient
                },
                MaxLimit =
                {
                    AxisValue = int.MaxValue,
                    Enabled = false
                },
                MinLimit =
                {
                    Enabled = true
                },
                ShowAxisLabel = false,
                ShowInLegend = true,
                Visible = false
            };

            _bottomStrip = new Strip
            {
                Color = Color.Red,
                FillStyle =
                {
                    FillMode = FillMode.Gradient
                },
                ShowAxisLabel = false,
                ShowInLegend = true,
                Visible = false
            };
            _topStrip.MaxLimit.Enabled = true;
            _topStrip.MinLimit.AxisValue = int.MinValue;
            _topStrip.MinLimit.Enabled = false;

            _stripColorNormal = Color.DarkRed;
            _stripColorPreAlarm = Color.IndianRed;

            // True makes the first LoadSeriesFromDB call InitializeDiagram, which sets the flag
            // back to false.
            _xFirstSeriesAdded = true;
            _xIsRealtime = false;
            _sLastFileSaveLocation = String.Empty;

            _lastVisibleChartMin = 0;
            _lastVisibleChartMax = 0;
            _xChartContainsGroupedData = false;
            _xAutoRange = true;
            mnuShowMovingAverage.Checked = Settings.Default.ChartShowMovingAverageChecked;
            _xStopRealtime = true;
            btnRealtimeStartStop.Text = Resources.Continue;
        }

        /// <param name="access">Betreiberrechte</param>
        /// <param name="start">Anfangszeitpunkt für quantitatives Diagramm</param>
        /// <param name="end">Endzeitpunkt für quantitatives Diagramm</param>
        /// <param name="ai32ValueIDs">Wertearray mit IDs, welche im quantitativem Diagramm dargestellt werden sollen</param>
        public FrmDataControl(ref AccessData access, DateTime start, DateTime end, params int[] ai32ValueIDs)
            : this(ref access)
        {
            // The span goes to both the range editors and the fields, because the deferred
            // ApplyRange reads _start and _end.
            dateTimePickerFrom.DateTime = start;
            dateTimePickerTo.DateTime = end;
            _start = start;
            _end = end;

            tabControlDisplayStyle.SelectedTab = tabPageChartView;
            tabControlTimeSpan.SelectedTab = tabPageCustom;

            TreeNode tnDeviceLast = null;
            // Each ID is looked up in the tree; a value that is found is marked plotted (Solid
            // dash, Plotted image) and gets a palette colour picked by its ID. An ID that is not
            // in the tree is skipped.
            foreach (int i32ValueID in ai32ValueIDs)
            {
                TreeNode tnDevice = FindTreenodeByValueID(i32ValueID);
                if (tnDevice != null)
                {
                    DS300SeriesProperties ds300SeriesProperties = (DS300SeriesProperties)tnDevice.Tag;
                    tnDevice.Tag = new DS300SeriesProperties(
                        ds300SeriesProperties.i32Ds300Index,
                        ds300SeriesProperties.i32ValueIndex,
                        DashStyle.Solid,
                        GetRandomColor(i32ValueID.GetHashCode()),
                        MarkerKind.Square,
                        2,
                        false,
                        E_DB_VALUE_KIND.None,
                        true,
                        false,
                        false);
                    tnDevice.SelectedImageIndex = 4;
                    tnDevice.ImageIndex = 4;
                }
                // This also takes a null when the ID was not found. Only the parents of the last
                // ID's node are given the Open image and expanded; if that last ID was not found,
                // no parent is expanded.
                tnDeviceLast = tnDevice;
            }
            if (tnDeviceLast != null)
            {
                tnDeviceLast.Parent.ImageIndex = 1;
                tnDeviceLast.Parent.SelectedImageIndex = 1;
                tnDeviceLast.Parent.Expand();
                tnDeviceLast.Parent.Parent.ImageIndex = 1;
                tnDeviceLast.Parent.Parent.SelectedImageIndex = 1;
                tnDeviceLast.Parent.Parent.Expand();
            }

            // Applying the range needs a live chart, so it waits for HandleCreated.
            this.HandleCreated += FrmDataControl_HandleCreated_ExecuteApplyRange;
        }

        /// <param name="serializableDataUI">SerializableDataUI</param>
        /// <param name="serialTreeView">Serializability TreeView</param>
        /// <param name="access">Betreiberrechte</param>
        internal FrmDataControl(ref AccessData access, SerializableDataUI serializableDataUI, Stream serialTreeView)
            : this(ref access)
        {
            // The stream is rewound so the whole tree is read whatever its position was; the
            // deserialized nodes replace the tree that the base constructor built.
            serialTreeView.Seek(0, SeekOrigin.Begin);
            TreeViewSerializer.Deserialize(serialTreeView, new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(), ref treeView);
            _serializableDataUI = serializableDataUI;
            
            this.HandleCreated += FrmDataControl_HandleCreated_ExecuteRestoreView;
        }

        /// <summary>
        /// Runs when the handle is created and posts ApplyRange with no page split
        /// (E_TIMESPAN_LIMIT_TYPE.None), so it runs after the current message. The posted delegate
        /// unsubscribes this handler, so a handle created again later does not apply the range a
        /// second time.
        /// </summary>
        private void FrmDataControl_HandleCreated_ExecuteApplyRange(object sender, EventArgs e)
        {
            MethodInvoker dlgt = null;
            try
            {
                if (dlgt == null)
                {
                    dlgt = () =>
                    {
                        LimitProperties lp = new LimitProperties();
                        lp.eLimitType = E_TIMESPAN_LIMIT_TYPE.None;
                        ApplyRange(_start, _end, lp);
                        this.HandleCreated -= FrmDataControl_HandleCreated_ExecuteApplyRange;
                    };
                }
                this.BeginInvoke(dlgt);
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as for ApplyRange: RestoreView runs once, after which the stored settings
        /// are dropped and the handler is removed.
        /// </summary>
        private void FrmDataControl_HandleCreated_ExecuteRestoreView(object sender, EventArgs e)
        {
            MethodInvoker dlgt = null;
            try
            {
                if (dlgt == null)
                {
                    dlgt = () =>
                    {
                        if (_serializableDataUI != null)
                        {
                            RestoreView(_serializableDataUI);
                            _serializableDataUI = null;
                        }
                        this.HandleCreated -= FrmDataControl_HandleCreated_ExecuteRestoreView;
                    };
                }
                this.BeginInvoke(dlgt);
            }
            catch (System.Exception err)
            {
                MessageBox.Show(err.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Initializes a node in the treeview
        /// A node is either a DS300 or a Area
        /// </summary>
        /// <param name="ds300Index">ds300 index</param>
        /// <param name="ColorGen">ColorGenerator for next color</param>
        private void InitializeTreeNode(int ds300Index, ref ColorGenerator ColorGen)
        {
            // Finds the area node whose Tag equals the device's area ID and creates it if it is
            // missing, so devices of one area share one root node. Every root Tag must be a boxed
            // int, or the cast throws.
            ModbusData md = ModbusData.Instance;
            TreeNode area = null;
            foreach (TreeNode crtArea in treeView.Nodes)
                if ((int)crtArea.Tag == md.aDevice[ds300Index].i32AreaID)
                {
                    area = crtArea;
                    break;
                }

            if (area == null)
            {
                area = treeView.Nodes.Add(md.aDevice[ds300Index].sAreaName);
                area.Tag = md.aDevice[ds300Index].i32AreaID;
            }

            // The node's name (the key) is the device's sName and its text is ToString(); the
            // value loop finds the node again through that key.
            TreeNode node = area.Nodes.Add(md.aDevice[ds300Index].sName, md.aDevice[ds300Index].ToString());
            node.ContextMenuStrip = cmnuAddRemoveAll;

                for (int j = 0; j < md.aDevice[ds300Index].aOMValue.Length; j++)
                {
                    // Value nodes start with image 3 (Active, not plotted) whether selected or
                    // not, and their Tag has DashStyle.Empty, which means not plotted.
                    TreeNode value = area.Nodes[node.Name].Nodes.Add(md.aDevice[ds300Index].aOMValue[j].ToString(), md.aDevice[ds300Index].aOMValue[j].ToString(), 3, 3);
                    value.ContextMenuStrip = contextMenuStripTreeNode;
                    int colorInt = ColorGen.NextColourInt();
                    // Unpacks 0xRRGGBB into its channels, e.g. 0xD90000 gives (217, 0, 0).
                    Color color = Color.FromArgb((byte)((colorInt & 0xFF0000) >> 16),
                                                (byte)((colorInt & 0xFF00) >> 8),
                                                (byte)(colorInt & 0xFF));

                    value.Tag = new DS300SeriesProperties(
                        ds300Index,
                        j,
                        DashStyle.Empty,
                        color,
                        MarkerKind.Square,
                        2,
                        false,
                        E_DB_VALUE_KIND.None,
                        true,
                        false,
                        false);
                }
            // A device without values gets Empty (2); all others start as Closed (0).
            if (node.Nodes.Count == 0)
            {
                node.ImageIndex = 2;
                node.SelectedImageIndex = 2;
            }
            else
            {
                node.ImageIndex = 0;
                node.SelectedImageIndex = 0;
            }
        }

        /// <summary>
        /// The seed is reduced modulo the number of palette colours, where PaletteBaseColorNumber
        /// takes the place of the palette size when it is positive. For example, a seed of 13 with
        /// 12 colours gives index 1; int.GetHashCode returns the int itself, so the colour depends
        /// only on the value ID.
        /// </summary>
        private Color GetRandomColor(int seed)
        {
            Palette palette = chartControl.PaletteRepository[chartControl.PaletteName];
            int colorCount;
            if (chartControl.PaletteBaseColorNumber > 0)
                colorCount = chartControl.PaletteBaseColorNumber;
            else
                colorCount = palette.Count;

            int colorIndex = seed % colorCount;
            return palette[colorIndex].Color;
        }

        /// <summary>
        /// Walks areas, devices and values in tree order and yields only the plotted value nodes,
        /// i.e. those whose DS300SeriesProperties dash style is not Empty. Evaluation is lazy, so
        /// the tree is read only while the caller enumerates.
        /// </summary>
        private IEnumerable<TreeNode> TreeViewActiveNodes
        {
            get
            {
                foreach(TreeNode areaNode in treeView.Nodes)
                {
                    foreach(TreeNode deviceNode in areaNode.Nodes)
                    {
                        foreach(TreeNode valueNode in deviceNode.Nodes)
                            if ((valueNode.Tag is DS300SeriesProperties) && (((DS300SeriesProperties)valueNode.Tag).dashStyle != DashStyle.Empty))
                                yield return valueNode;
                    }
                }
            }
        }

        /// <summary>
        /// Only value nodes (level 2) are accepted, since the method reaches two levels up to the
        /// device and the area.
        /// </summary>
        private void SetTreeNodeImage(TreeNode valueNode, bool selected)
        {
            if (valueNode.Level != 2)
                throw new NotSupportedException("valueNode.Level != 2");

            if (selected)
            {

                // Selecting a value marks it Plotted and marks its device and area Open.
                valueNode.ImageIndex = 4;
                valueNode.SelectedImageIndex = 4;
                valueNode.Parent.ImageIndex = 1;
                valueNode.Parent.SelectedImageIndex = 1;
                valueNode.Parent.Parent.ImageIndex = 1;
                valueNode.Parent.Parent.SelectedImageIndex = 1;
            }
            else
            {
                // On deselect, the device returns to Closed only if none of its values is still
                // Plotted (4), and the area returns only if none of its devices is still Open (1).
                // For example, with values A and B plotted under one device, removing A leaves the
                // device and area Open.
                valueNode.ImageIndex = 3;
                valueNode.SelectedImageIndex = 3;

                foreach (TreeNode sibling_ValueNode in valueNode.Parent.Nodes)
                    if (sibling_ValueNode.ImageIndex == 4)
                        return;

                valueNode.Parent.ImageIndex = 0;
                valueNode.Parent.SelectedImageIndex = 0;

                foreach (TreeNode sibling_DeviceNode in valueNode.Parent.Parent.Nodes)
                    if (sibling_DeviceNode.ImageIndex == 1)
                        return;
                valueNode.Parent.Parent.ImageIndex = 0;
                valueNode.Parent.Parent.SelectedImageIndex = 0;
            }
        }

        /// <summary>
        /// Returns the first value node whose value ID matches, or null. Every value node's Tag
        /// must be a DS300SeriesProperties whose indices are valid in ModbusData.Instance.
        /// </summary>
        private TreeNode FindTreenodeByValueID(int i32ValueID)
        {
            foreach (TreeNode tnArea in treeView.Nodes)
                foreach (TreeNode tnDevice in tnArea.Nodes)
                    foreach (TreeNode tnValue in tnDevice.Nodes)
                    {
                        DS300SeriesProperties ds300SeriesProperties = (DS300SeriesProperties)tnValue.Tag;
                        if (ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex].i32ValueID == i32ValueID)
                            return tnValue;
                    }
            return null;
        }

        /// <summary>
        /// The SwiftPlot check comes first; null is returned when no chart or no supported diagram
        /// is present, so callers must handle null.
        /// </summary>
        private Axis2D CurrentChartAxisX
        {
            get
            {
                if (chartControl == null)
                    return null;

                if (chartControl.Diagram is SwiftPlotDiagram)
                    return (chartControl.Diagram as SwiftPlotDiagram).AxisX;

                if (chartControl.Diagram is XYDiagram)
                    return (chartControl.Diagram as XYDiagram).AxisX;
                return null;
            }
        }

        /// <summary>
        /// Null for the same cases as CurrentChartAxisX; RestoreAxisYProperties and
        /// SaveAxisYProperties then do nothing.
        /// </summary>
        private SecondaryAxisCollection CurrentChartAxisYCollection
        {
            get
            {
                SecondaryAxisCollection axesY = null;

                if (chartControl != null && chartControl.Diagram is SwiftPlotDiagram)
                    axesY = (chartControl.Diagram as SwiftPlotDiagram).SecondaryAxesY;
                else if (chartControl != null && chartControl.Diagram is XYDiagram)
                    axesY = (chartControl.Diagram as XYDiagram).SecondaryAxesY;
                return axesY;
            }
        }

        // Chart
        private void InitializeDiagram(DateTime start, DateTime end)
        {
            try
            {
                // Nothing happens when the chart has no diagram yet. Otherwise the zoom settings
                // are picked for the chart width and the span before the axes are styled, because
                // SetAxisXProperties and the custom labels read _chartAxisXProperties.
                if (chartControl.Diagram != null)
                {
                    SetChartControlLegendProperties();
                    ClearSecondaryAxisY(CurrentChartAxisYCollection);
                    Axis2D chartAxisX = CurrentChartAxisX;
                    _chartAxisXProperties = ChartZoomHelper.GetZoomSettings(chartControl.Width, start, end);
                    SetAxisXProperties(chartAxisX);
                    SetChartAxisProperties(chartAxisX, (chartControl.Diagram as IXYDiagram).AxisY as Axis2D);
                    SetChartScrollingAndZoomingProperties(chartControl.Diagram as XYDiagram2D);
                    ClearCustomLabels(chartAxisX);
                    chartAxisX.Range.SetMinMaxValues(start, end);

                    if (_chartAxisXProperties.xCustomLabel)
                        SetCustomAxisXLabels(chartAxisX, _chartAxisXProperties.DateTimeMeasureUnit, Convert.ToDateTime(start), Convert.ToDateTime(end));
                    else
                        ClearCustomLabels(chartAxisX);
                    // Cleared so that later series in the same span do not set up the diagram
                    // again.
                    _xFirstSeriesAdded = false;
                }
            }
            catch (Exception e)
            {
                // Errors are shown with the exception type as caption and not passed on, so
                // loading continues with the diagram as it was.
                MessageBox.Show(e.ToString(), e.GetType().Name);
            }
        }

        /// <summary>
        /// Saves each secondary y-axis range by axis name, replacing any earlier snapshot.
        /// Dictionary.Add throws on a repeated key, so axis names must be unique.
        /// </summary>
        private void SaveAxisYProperties()
        {
            SecondaryAxisCollection axesY = CurrentChartAxisYCollection;
            if (axesY != null)
            {
                if (_rangeList == null)
                    _rangeList = new Dictionary<string, SerializableAxisRange>();
                else
                    _rangeList.Clear();

                foreach (Axis2D axis in axesY)
                    _rangeList.Add(axis.Name, new SerializableAxisRange(axis.Range));
            }
        }

        /// <summary>
        /// With xAutorange every axis goes back to automatic range. Otherwise each axis takes its
        /// saved range by name: automatic stays automatic, and a fixed range is set back to its
        /// saved minimum and maximum. An axis without a saved entry is left as it is.
        /// </summary>
        private void RestoreAxisYProperties(bool xAutorange)
        {
            SecondaryAxisCollection axesY = CurrentChartAxisYCollection;
            if (axesY != null && _rangeList != null)
            {
                // The changes are batched so the chart redraws once, at EndUpdate.
                axesY.BeginUpdate();
                foreach (Axis2D axis in axesY)
                {
                    if (xAutorange)
                        axis.Range.Auto = true;
                    else
                        if (_rangeList.ContainsKey(axis.Name))
                    {
                        if (_rangeList[axis.Name].Auto)
                            axis.Range.Auto = _rangeList[axis.Name].Auto;
                        else
                        {
                            axis.Range.Auto = _rangeList[axis.Name].Auto;
                            axis.Range.SetMinMaxValues(_rangeList[axis.Name].MinValue, _rangeList[axis.Name].MaxValue);
                        }
                    }
                }
                axesY.EndUpdate();
            }
        }

        private void SetChartControlLegendProperties()
        {
            chartControl.Legend.AlignmentHorizontal = LegendAlignmentHorizontal.Center;
            chartControl.Legend.AlignmentVertical = LegendAlignmentVertical.BottomOutside;
            chartControl.Legend.Direction = LegendDirection.LeftToRight;
            chartControl.Legend.EquallySpacedItems = true;
            chartControl.Legend.MaxHorizontalPercentage = 100;
            chartControl.Legend.MaxVerticalPercentage = 100;
            chartControl.Legend.Antialiasing = true;
        }

        /// <summary>
        /// Reads the value's rows and plots them. With fewer than 2 rows it reports an error and
        /// reverts treeView.SelectedNode to not plotted (image and DashStyle.Empty), so the
        /// selected node is taken to be the value being loaded.
        /// </summary>
        private void LoadSeriesFromDB(DS300SeriesProperties ds300SeriesProperties, DateTime start, DateTime end, E_DB_VALUE_KIND[] valueKinds)
        {
            OMValue val = ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex];
            DataTable tableResult = GetDataRaw(val.i32ValueID, val.sName, start, end);

            if (tableResult.Rows.Count < 2)
            {
                MessageBox.Show(Resources.Chart_Too_few_datapoints, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

                SetTreeNodeImage(treeView.SelectedNode, false);
                // DS300SeriesProperties is changed on a copy from the Tag and stored back in the
                // Tag, so the change takes effect only through that reassignment.
                DS300SeriesProperties ds300SeriesProps = (DS300SeriesProperties)treeView.SelectedNode.Tag;
                ds300SeriesProps.dashStyle = DashStyle.Empty;
                treeView.SelectedNode.Tag = ds300SeriesProps;
                return;
            }

            // The view type depends on the row count and the number of value kinds; see the
            // switching thresholds.
            ViewType viewType = CalculateViewType(tableResult.Rows.Count, valueKinds.Length);
            AddSeries(ds300SeriesProperties, tableResult, viewType, valueKinds);
            if (_xFirstSeriesAdded || chartControl.Diagram == null)
            {
                // The Series.EndUpdate/BeginUpdate pair around RemoveUnusedAxisY expects the
                // caller to hold an open Series.BeginUpdate; the pair is restored so the caller's
                // later EndUpdate still matches.
                chartControl.Series.EndUpdate();
                RemoveUnusedAxisY();
                chartControl.Series.BeginUpdate();
                InitializeDiagram(start, end);
            }
            // The statistic depends on _tableRaw, which must already hold this value's rows when
            // FillStatisticData runs.
            SwitchDiagramType(start, end, false);
            FillStatisticData(val.i32ValueID, start, end);
            UpdateStatisticData();
            SetTabularGridDatasource(true);
        }

        /// <summary>
        /// Fills the Statistic table with minimum, maximum and average values of a value in a specific time period.
        /// </summary>
        /// <param name="i32ValueID">ID of the value.</param>
        /// <param name="start">start time</param>
        /// <param name="end">end time</param>
        private void FillStatisticData(int i32ValueID, DateTime start, DateTime end)
        {
            if (_tableRaw == null)
                return;

            // Only if at least this one value is selectd
            int i32ValueCount = _tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == i32ValueID).Count();
            if (i32ValueCount > 0)
            {
                // Row 0 of the header table gives the first cells (value ID, name, limits). The
                // average, the minimum and its time, the maximum and its time, and the two alarm
                // counts follow, in that order, so _tableStatistic's columns must follow that
                // layout.
                DataTable tableResult = DbHandler.Instance.GetStatisticHeader(i32ValueID);
                int i32Column = 0;
                // Adding a row in _tableStatistic and add value ID, value name and the boundaries.
                if (_tableStatistic == null)
                {
                    _tableStatistic = DbHandler.Instance.GetStatisticData();
                }
                // Add a new row with as many columns as there is in _tableStatistic.
                object[] aoNewRow = new object[_tableStatistic.Columns.Count];
                for (i32Column = 0; i32Column < tableResult.Columns.Count; ++i32Column)
                    aoNewRow[i32Column] = tableResult.Rows[0][i32Column];
                for (int i32OtherColumn = i32Column; i32OtherColumn < tableResult.Columns.Count; ++i32OtherColumn)
                    aoNewRow[i32OtherColumn] = DBNull.Value;

                // The average is taken as float or double to match the type of the Value column.
                if (_tableRaw.Columns["Value"].DataType == Type.GetType("System.Single"))
                {
                    float fAverage = _tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == i32ValueID).Select(row => row.Field<float>("Value")).Average();
                    aoNewRow[i32Column++] = fAverage;
                }
                else
                {
                    double dAverage = _tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == i32ValueID).Select(row => row.Field<double>("Value")).Average();
                    aoNewRow[i32Column++] = dAverage;
                }

                _tableRaw.Columns["Min Value"].DataType = Type.GetType("System.Single");
                // Sorting by minimum and then by timestamp and taking First picks the earliest
                // time among equal minima, e.g. minima of 2 at t=10 and t=30 give t=10.
                DataRow drMin = _tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == i32ValueID).OrderBy(row => row.Field<float>("Min Value")).ThenBy(row => row.Field<UInt64>("Timestamp")).First();
                aoNewRow[i32Column++] = drMin["Min Value"];
                aoNewRow[i32Column++] = drMin["Timestamp"];

                _tableRaw.Columns["Max Value"].DataType = Type.GetType("System.Single");
                // This sorts ascending and takes Last, so among equal maxima the latest time wins,
                // e.g. maxima of 5 at t=10 and t=20 give t=20.
                DataRow drMax = _tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == i32ValueID).OrderBy(row => row.Field<float>("Max Value")).ThenBy(row => row.Field<UInt64>("Timestamp")).Last();
                aoNewRow[i32Column++] = drMax["Max Value"];
                aoNewRow[i32Column++] = drMax["Timestamp"];

                // Each alarm count is the sum of two queries (alarm count and activation count)
                // over the span, made for alarm 0 and then for alarm 1. Row 0, column 0 of each
                // result is converted to int.
                tableResult = DbHandler.Instance.GetStatisticAlarmCnt(i32ValueID, (byte)0, start, end);
                int alarmCnt = Convert.ToInt32(tableResult.Rows[0][0]);
                tableResult = DbHandler.Instance.GetStatisticAlarmActCnt(i32ValueID, (byte)0, start, end);
                alarmCnt += Convert.ToInt32(tableResult.Rows[0][0]);
                aoNewRow[i32Column++] = alarmCnt;

                tableResult = DbHandler.Instance.GetStatisticAlarmCnt(i32ValueID, (byte)1, start, end);
                alarmCnt = Convert.ToInt32(tableResult.Rows[0][0]);
                tableResult = DbHandler.Instance.GetStatisticAlarmActCnt(i32ValueID, (byte)1, start, end);
                alarmCnt += Convert.ToInt32(tableResult.Rows[0][0]);
                aoNewRow[i32Column++] = alarmCnt;

                _tableStatistic.Rows.Add(aoNewRow);
            }
        }

        /// <summary>
        /// Gets the raw data for the selected value from the database. Displays a waiting dialog while loading
        /// data from the DB
        /// </summary>
        /// <param name="i32ValueID">ValueID</param>
        /// <param name="sName">Name of the value</param>
        /// <param name="start">Start time</param>
        /// <param name="end">End time</param>
        /// <returns>DataTable with the raw data of the selected value</returns>
        private DataTable GetDataRaw(int i32ValueID, string sName, DateTime start, DateTime end)
        {
            // The wait dialog stays open while the synchronous database read runs and is disposed
            // by the using block even if GetDataRange throws.
            string sStatus = Resources.LoadingDB + " " + sName;
            bool xGrouped;
            using (WaitDialogForm pleaseWait = new WaitDialogForm(Resources.PleaseWait, sStatus, new Size(i32WaitDialogFormWidth, 50), this.ParentForm))
            {
                // The chart width is passed to the database, which sets xGrouped when it returns
                // grouped rows.
                DataTable table = DbHandler.Instance.GetDataRange(i32ValueID, start, end, chartControl.Width, out xGrouped);
                // The flag is sticky: once one read is grouped it stays true. For example, reads
                // that return false, then true, then false leave it true.
                _xChartContainsGroupedData = _xChartContainsGroupedData ? true : xGrouped;
                return table;
            }
        }
    }
}
