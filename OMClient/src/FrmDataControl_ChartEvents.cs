/*
 * Handles the chart, grid, tree and context-menu events of the data control, along with the chart
 * helpers those events call. Export items either open an export dialog for the chart or export the
 * grid on the selected tab. The Y-axis reset and ResizeValuesToChart keep _rangeList, a per-axis
 * snapshot of range settings keyed by axis name, in step with the secondary Y axes. Scrolling the
 * chart regenerates custom X-axis date labels through SetCustomAxisXLabels, using
 * _lastVisibleChartMin and _lastVisibleChartMax as the last positions labels were built for. Most
 * handlers catch any exception and show it in a message box instead of letting it propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using System.Threading;
using OMClient.Charting;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using MySql.Data.MySqlClient;


namespace OMClient{
    /// <summary>
    /// user control for display a chart and tabular view using DevExpress controls
    /// </summary>
    public partial class FrmDataControl : UserControl{

        #region events

        /// <summary>
        /// Starts from a limit type of None and hands that properties object to the export dialog.
        /// The chart is exported only when the user confirms with OK.
        /// </summary>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e) {
            try{
                LimitProperties properties = new LimitProperties();
                properties.eLimitType = E_TIMESPAN_LIMIT_TYPE.None;
                ExportSelectionScreen frm = new ExportSelectionScreen(properties);
                DialogResult dialogResult = frm.ShowDialog();
                if (dialogResult == DialogResult.OK){
                    // The chosen limit type is read back from the dialog's setElimitType and
                    // copied into the same properties object before export.
                    properties.eLimitType = frm.setElimitType;
                    ExportChart(properties);   
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Picks the export routine from the selected display tab: the tabular grid goes through
        /// ExportData and the raw grid through ExportRawData. With any other tab selected, nothing
        /// is exported.
        /// </summary>
        private void exportToolStripMenuItem1_Click(object sender, EventArgs e){
            try{
                // export raw data only
                if (this.tabPageTabularView == this.tabControlDisplayStyle.SelectedTab)
                    ExportData();

                if (this.tabPageTabularViewRaw == this.tabControlDisplayStyle.SelectedTab)
                    ExportRawData();

            }catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Switches every secondary Y axis back to automatic ranging and rebuilds _rangeList from
        /// the fresh ranges. Later ResizeValuesToChart calls then restore auto mode instead of a
        /// previously stored manual range.
        /// </summary>
        private void resetYAxisScaleToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                if (this.chartControl.Diagram != null){

                    // Cleared first so that the per-axis Add calls below start from an empty
                    // collection.
                    if (_rangeList != null)
                        _rangeList.Clear();

                    // SwiftPlotDiagram and XYDiagram get identical treatment in separate branches.
                    // For any other diagram type only ResetChartDiagramAxisY runs.
                    if (this.chartControl.Diagram is SwiftPlotDiagram){
                        foreach (Axis2D item in (this.chartControl.Diagram as SwiftPlotDiagram).SecondaryAxesY){
                            item.Range.Auto = true;
                            item.Range.AlwaysShowZeroLevel = false;
                            item.Range.ScrollingRange.Auto = true;
                            if (_rangeList != null)
                                _rangeList.Add(item.Name, new SerializableForm.SerializableAxisRange(item.Range));
                            // Each axis is passed to LimitSeriesPoints only after its range has
                            // been set back to automatic.
                            LimitSeriesPoints(item);
                        }// for
                    }// if

                    else if (this.chartControl.Diagram is XYDiagram){
                        foreach (Axis2D item in (this.chartControl.Diagram as XYDiagram).SecondaryAxesY){
                            item.Range.Auto = true;
                            item.Range.AlwaysShowZeroLevel = false;
                            item.Range.ScrollingRange.Auto = true;
                            if (_rangeList != null)
                                _rangeList.Add(item.Name, new SerializableForm.SerializableAxisRange(item.Range));
                            LimitSeriesPoints(item);
                        }// for
                    }// else

                    // Runs after the secondary axes have been reset, and only when the chart has a
                    // diagram.
                    ResetChartDiagramAxisY();
                }// if
            }// try
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Replaces each series' legend marker with a 10×10 bitmap filled pixel by pixel with the
        /// series view colour, so the legend shows a solid square. A new bitmap is created on every
        /// draw, so DisposeLegendMarkerImage hands it to the chart for disposal.
        /// </summary>
        private void chartControl_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            try
            {
                Bitmap bmp = new Bitmap(10, 10);
                for (Int32 i = 0; i < bmp.Width; ++i)
                    for (Int32 j = 0; j < bmp.Height; ++j)
                        bmp.SetPixel(i, j, e.Series.View.Color);

                e.LegendMarkerImage = bmp;
                e.DisposeLegendMarkerImage = true;
            }
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); ; }
        }

        /// <summary>
        /// The first branch covers a horizontal scroll with custom labels on while no position has
        /// been stored yet (both stored values are 0). The second fires when either edge of the new
        /// X range moved more than half the group factor, using integer division. Example: factor
        /// 10, stored min 100, new min 106 gives 6 &gt; 5, so labels are rebuilt. A factor of 1
        /// halves to 0, so any movement triggers.
        /// </summary>
        private void chartControl_Scroll(object sender, ChartScrollEventArgs e){
            try{
                if ( 
                    ((this.chartControl.Diagram != null)
                    && _chartAxisXProperties.xCustomLabel
                    && e.ScrollOrientation == ChartScrollOrientation.AxisXScroll
                    && _lastVisibleChartMin == 0 && _lastVisibleChartMax == 0)
                   ||
                    (Math.Abs(e.NewAxisXRange.MinValueInternal - _lastVisibleChartMin) > _chartAxisXProperties.i32GroupFaktor / 2
                    ||
                    Math.Abs(e.NewAxisXRange.MaxValueInternal - _lastVisibleChartMax) > _chartAxisXProperties.i32GroupFaktor / 2)
                   )
                    {
                    // Label bounds come from the axis' current Range, converted to DateTime, not
                    // from the event's new range values.
                    Axis2D axisx = this.CurrentChartAxisX;
                    DateTime start = Convert.ToDateTime(axisx.Range.MinValue);
                    DateTime end = Convert.ToDateTime(axisx.Range.MaxValue);

                    if (_chartAxisXProperties.xCustomLabel)
                        SetCustomAxisXLabels(axisx, _chartAxisXProperties.DateTimeMeasureUnit, start, end);
                
                    // The internal range values become the reference for the next scroll
                    // comparison. They are stored even when custom labels are off.
                    _lastVisibleChartMin = e.NewAxisXRange.MinValueInternal;
                    _lastVisibleChartMax = e.NewAxisXRange.MaxValueInternal;
                }// if
            }// try
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        #endregion

        #region method

        /// <summary>
        /// set the custom labels for the chart axix x
        /// </summary>
        private void SetCustomAxisXLabels(Axis2D axis, DateTimeMeasurementUnit newMeasureUnit, DateTime start, DateTime end)
        {
            // Clears the axis labels and snaps start down to a multiple of the group factor in the
            // given unit. It then pads two steps before start and five after end, and adds one
            // label per step. Nothing happens when CustomLabels is null.
            if (axis.CustomLabels != null)
            {
                try
                {
                    // This BeginUpdate is closed by EndUpdate on success or by CancelUpdate in the
                    // catch. ClearCustomLabels opens and closes its own pair inside it.
                    axis.CustomLabels.BeginUpdate();
                    this.ClearCustomLabels(axis);

                    DateTime dtStart = start;
                    DateTime dtEnd = end;

                    // only workaround to prevent an exeption if it needs the list delegete
                    Func<DateTime, DateTime> addAlongSeriesType;
                    // Both step functions are lambdas over _chartAxisXProperties, so they read the
                    // group factor each time they are called.
                    Func<DateTime, DateTime> removeAlongSeriesType;

                    // True when end is at most one day after start; used below to add a date to
                    // one label on short ranges.
                    Boolean xOnlyOneValue = (TimeSpan.FromTicks(end.Ticks - start.Ticks).TotalDays > 1) ? false : true;

                    switch (newMeasureUnit)
                    {
                        case DateTimeMeasurementUnit.Second:
                            // Seconds are truncated to a multiple of the group factor. Example:
                            // 12:34:47 with factor 15 gives 47 - 47 % 15 = 45, so the start
                            // becomes 12:34:45.
                            dtStart = new DateTime(dtStart.Year,
                                                    dtStart.Month,
                                                    dtStart.Day,
                                                    dtStart.Hour,
                                                    dtStart.Minute,
                                                    dtStart.Second -  dtStart.Second % _chartAxisXProperties.i32GroupFaktor);

                            addAlongSeriesType = (DateTime x) => x.AddSeconds(_chartAxisXProperties.i32GroupFaktor);
                            removeAlongSeriesType = (DateTime x) => x.AddSeconds(-_chartAxisXProperties.i32GroupFaktor);

                            break;

                        case DateTimeMeasurementUnit.Minute:
                            // Minutes snap to the factor and seconds drop to zero. Example:
                            // 10:37:20 with factor 5 gives 10:35:00.
                            dtStart = new DateTime(dtStart.Year,
                                                    dtStart.Month,
                                                    dtStart.Day,
                                                    dtStart.Hour,
                                                    dtStart.Minute - dtStart.Minute % _chartAxisXProperties.i32GroupFaktor,
                                                    0);

                            addAlongSeriesType = (DateTime x) => x.AddMinutes(_chartAxisXProperties.i32GroupFaktor);
                            removeAlongSeriesType = (DateTime x) => x.AddMinutes(-_chartAxisXProperties.i32GroupFaktor);

                            break;

                        case DateTimeMeasurementUnit.Hour:
                            // Hours snap to the factor and minutes and seconds drop to zero.
                            // Example: 14:50 with factor 6 gives 14 - 2 = 12:00:00.
                            dtStart = new DateTime(dtStart.Year,
                                                    dtStart.Month,
                                                    dtStart.Day,
                                                    dtStart.Hour - dtStart.Hour % _chartAxisXProperties.i32GroupFaktor,
                                                    0,
                                                    0);

                            addAlongSeriesType = (DateTime x) => x.AddHours(_chartAxisXProperties.i32GroupFaktor);
                            removeAlongSeriesType = (DateTime x) => x.AddHours(-_chartAxisXProperties.i32GroupFaktor);

                            break;

                        case DateTimeMeasurementUnit.Day:
                            // Only truncates to midnight; the day number itself is not snapped to
                            // the group factor, unlike the smaller units.
                            dtStart = new DateTime(dtStart.Year,
                                                    dtStart.Month,
                                                    dtStart.Day,
                                                    0,
                                                    0,
                                                    0);

                            addAlongSeriesType = (DateTime x) => x.AddDays(_chartAxisXProperties.i32GroupFaktor);
                            removeAlongSeriesType = (DateTime x) => x.AddDays(-_chartAxisXProperties.i32GroupFaktor);

                            break;

                        default:
                            // Any other unit throws. The catch below shows the message and cancels
                            // the label update.
                            throw new NotSupportedException(string.Format("Custom Axis Labels are not supported for {0} values.", newMeasureUnit));
                    }

                    // Moving start back two steps and end forward five adds labels past the
                    // visible edges.
                    for (int i = 0; i < 2; ++i)
                        dtStart = removeAlongSeriesType(dtStart);

                    for (int i = 0; i < 5; ++i)
                        dtEnd = addAlongSeriesType(dtEnd);

                    // Adds one label per step from the padded start up to, but not including, the
                    // padded end. Example: Hour unit, factor 1, start 08:20, end 10:00. Start
                    // snaps to 08:00 and pads to 06:00, end pads to 15:00, giving nine labels from
                    // 06:00 to 14:00.
                    while (dtStart < dtEnd)
                    {
                        // The label format follows the stored
                        // _chartAxisXProperties.DateTimeMeasureUnit, not the newMeasureUnit
                        // argument. Second, Minute and Hour show times; any other stored unit
                        // shows the general short date and time ("g") of the current UI culture.
                        if (_chartAxisXProperties.DateTimeMeasureUnit == DateTimeMeasurementUnit.Minute
                            ||
                            _chartAxisXProperties.DateTimeMeasureUnit == DateTimeMeasurementUnit.Hour
                            ||
                            _chartAxisXProperties.DateTimeMeasureUnit == DateTimeMeasurementUnit.Second)
                        {
                            // Midnight labels show the date above the time. On ranges of one day
                            // or less, the fourth label (three already added) also gets the date,
                            // so the date appears at least once.
                            if ((dtStart.Hour == 0 && dtStart.Minute == 0)
                                || (xOnlyOneValue == true && axis.CustomLabels.Count == 3))
                            {
                                // Uses the current UI culture's short date ("d") and long time
                                // ("T") patterns, separated by a line break.
                                axis.CustomLabels.Add(new CustomAxisLabel(dtStart.ToString("d", Thread.CurrentThread.CurrentUICulture.DateTimeFormat) + System.Environment.NewLine + dtStart.ToString("T", Thread.CurrentThread.CurrentUICulture.DateTimeFormat), dtStart));
                            }
                            else
                                axis.CustomLabels.Add(new CustomAxisLabel(dtStart.ToLongTimeString(), dtStart));
                        }
                        else
                            axis.CustomLabels.Add(new CustomAxisLabel(dtStart.ToString("g", Thread.CurrentThread.CurrentUICulture.DateTimeFormat), dtStart));
                        
                        // Advances by one group-factor step in the chosen unit; this is the only
                        // thing that ends the loop.
                        dtStart = addAlongSeriesType(dtStart);
                   
                    }// while

                    axis.CustomLabels.EndUpdate();

                }
                catch (Exception e)
                {
                    // Shows the full exception, then CancelUpdate closes the BeginUpdate opened
                    // above.
                    MessageBox.Show(e.ToString());
                    axis.CustomLabels.CancelUpdate();
                }// catch
            }// if
        }

        /// <summary>
        /// remove all custom labels from the axis
        /// </summary>
        private void ClearCustomLabels(Axis2D axis)
        {
            // Carries its own Begin/End pair, so it also works outside a batched update.
            axis.CustomLabels.BeginUpdate();
            axis.CustomLabels.Clear();
            axis.CustomLabels.EndUpdate();
        }

        /// <summary>
        /// Accepts null and then does nothing.
        /// </summary>
        private static void ClearSecondaryAxisY(SecondaryAxisCollection axes)
        {
            if (axes != null)
                axes.Clear();
        }

        /// <summary>
        /// Expects the Main form two parent levels up; otherwise the click does nothing. _access is
        /// passed by ref, so ShowAnalysis can replace it.
        /// </summary>
        private void analysisToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                Main frmMain = this.Parent.Parent as Main;
                if (frmMain != null)
                    frmMain.ShowAnalysis(ref _access);
            }catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Empty handler; resizing triggers no extra work here.
        /// </summary>
        private void FrmDataControl_Resize(object sender, EventArgs e){
        }

        /// <summary>
        /// Re-evaluated each time the chart menu opens. In realtime mode, applying the timespan,
        /// the moving average and export are disabled; otherwise all three are enabled.
        /// </summary>
        private void contextMenuStripDiagram_Opening(object sender, System.ComponentModel.CancelEventArgs e){
            try{
                if (this._xIsRealtime){
                    this.applyCurrentTimespanChartToolStripMenuItem.Enabled = false;
                    this.ShowMovingAverageToolStripMenuItem.Enabled = false;
                    this.exportToolStripMenuItem.Enabled = false;
                }else{
                    this.applyCurrentTimespanChartToolStripMenuItem.Enabled = true;
                    this.ShowMovingAverageToolStripMenuItem.Enabled = true;
                    this.exportToolStripMenuItem.Enabled = true;
                }
            }catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Enables "apply current timespan" only when more than one row is selected in whichever
        /// grid opened the menu. For any other source control, the item keeps its previous state.
        /// </summary>
        private void contextMenuStripList_Opening(object sender, System.ComponentModel.CancelEventArgs e){
            try{
                if (sender is ContextMenuStrip){
                    ContextMenuStrip cms = sender as ContextMenuStrip;
                    DevExpress.XtraGrid.GridControl sourceControl = cms.SourceControl as DevExpress.XtraGrid.GridControl;
                    if (sourceControl != null){
                        if (sourceControl.Equals(this.gridControlTabular))
                            this.applyCurrentTimespanTabularToolStripMenuItem.Enabled = (this.gridViewTabular.SelectedRowsCount > 1);
                        else
                            if (sourceControl.Equals(this.gridControlTabularRaw))
                                this.applyCurrentTimespanTabularToolStripMenuItem.Enabled = (this.gridViewTabularRaw.SelectedRowsCount > 1);
                    }// if
                }// if
            }// try
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Uses the earliest and latest Time values of the selected rows as the new custom span.
        /// Example: rows at 10:05, 10:00 and 10:20 give 10:00 to 10:20. With no rows selected,
        /// Min() throws on the empty array and the error is shown.
        /// </summary>
        private void applyCurrentTimespanTabularToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                DevExpress.XtraGrid.Views.Grid.GridView gridview = null;
                if (this.tabControlDisplayStyle.SelectedTab == this.tabPageTabularView) gridview = this.gridViewTabular;
                if (this.tabControlDisplayStyle.SelectedTab == this.tabPageTabularViewRaw) gridview = this.gridViewTabularRaw;

                if (gridview != null){
                    int[] selRows = gridview.GetSelectedRows();
                    DateTime[] dtAry = new DateTime[selRows.Length];
                    for (int i = 0; i < selRows.Length; i++)
                        dtAry[i] = Convert.ToDateTime(gridview.GetRowCellValue(selRows[i], "Time"));

                    // set timepsan fiels
                    this._start = dtAry.Min();
                    this._end = dtAry.Max();

                    // switch to CUSTOM tab page
                    this.tabControlTimeSpan.SelectedTab = this.tabPageCustom;
                    // The pickers on the Custom tab are set to the same span stored in _start and
                    // _end.
                    dateTimePickerFrom.DateTime = this._start;
                    dateTimePickerTo.DateTime = this._end;

                    // _xAutoRange is cleared before ApplyRange runs for this span with no limit
                    // type.
                    this._xAutoRange = false;
                    ApplyRange(this._start, this._end, new LimitProperties() { eLimitType = E_TIMESPAN_LIMIT_TYPE.None });
                }// if
            }// try
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// refreshes the culture of the form date time pickers and the custom labels for the chart axis X
        /// </summary>
        internal void ApplyCulture(){
            // apply culture to gridview
            if ((this.gridViewTabular != null) 
                && (this.gridViewTabular.Columns.Contains(this.gridViewTabular.Columns.ColumnByName("Time")))){
                    // Applies DateTimeFormatString to the Time column. The Contains(ColumnByName)
                    // check skips grids that have no such column.
                    this.gridViewTabular.Columns["Time"].DisplayFormat.FormatString = this.DateTimeFormatString;
            }// if

            if ((this.gridViewTabularRaw != null)
                && (this.gridViewTabularRaw.Columns.Contains(this.gridViewTabularRaw.Columns.ColumnByName("Time")))){
                this.gridViewTabularRaw.Columns["Time"].DisplayFormat.FormatString = this.DateTimeFormatString;
            }// if

            // Labels are rebuilt with the axis' own measure unit and its current range, so they
            // pick up the new culture's date and time patterns.
            Axis2D axisx = this.CurrentChartAxisX;
            if (axisx != null)
                SetCustomAxisXLabels(axisx, axisx.DateTimeMeasureUnit, Convert.ToDateTime(axisx.Range.MinValue), Convert.ToDateTime(axisx.Range.MaxValue));
        }

        /// <summary>
        /// Closes the hosting form. An error is shown with its HelpLink as the caption.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e){
            try{
                ParentForm.Close();
            }catch (Exception ex)
            { MessageBox.Show(ex.ToString(), ex.HelpLink); }
        }

        /// <summary>
        /// Each child of the selected node is made the selected node, and those with image index 3
        /// get a simulated left double click passed to treeView_NodeMouseDoubleClick with a null
        /// sender. If no node is selected, the loop throws and the error is shown.
        /// </summary>
        private void tsmiAddAll_Click(object sender, EventArgs e){
            try{
                TreeNode selectedNode = treeView.SelectedNode;
                foreach (TreeNode subNode in selectedNode.Nodes){
                    treeView.SelectedNode = subNode;
                    if (subNode.ImageIndex == 3) //closed ds300
                        treeView_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(subNode, MouseButtons.Left, 2, 0, 0));
                }// for
            }catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Same loop as tsmiAddAll_Click, but it acts on children with image index 4.
        /// </summary>
        private void tsmiRemoveAll_Click(object sender, EventArgs e){
            try{
                TreeNode selectedNode = treeView.SelectedNode;
                foreach (TreeNode subNode in selectedNode.Nodes){
                    treeView.SelectedNode = subNode;
                    if (subNode.ImageIndex == 4) // open ds300
                        treeView_NodeMouseDoubleClick(null, new TreeNodeMouseClickEventArgs(subNode, MouseButtons.Left, 2, 0, 0));
                }// for
            }
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Works only when a raw table exists and realtime is both off and stopped. It restores the
        /// axis range from _rangeList and reads min and max of the series' values from the raw
        /// table. It then writes rounded values into the series points by row index and stores the
        /// axis range back into _rangeList.
        /// </summary>
        private void ResizeValuesToChart(Axis2D axis, ref DevExpress.XtraCharts.Series series){
            double min;
            double max;
            try{
                if ((this._tableRaw != null) && !this._xIsRealtime && this._xStopRealtime){
                    // use the range list to store axisY properties
                    #region AxisY range handling
                    if ((this._rangeList != null) && (this._rangeList.ContainsKey(axis.Name))) {
                        // An auto snapshot turns on auto for both the range and the scrolling
                        // range. A manual snapshot restores its stored min and max.
                        if (this._rangeList[axis.Name].Auto) {
                            axis.Range.Auto = this._rangeList[axis.Name].Auto;
                            axis.Range.ScrollingRange.Auto = this._rangeList[axis.Name].Auto;
                        } else {
                            axis.Range.Auto = this._rangeList[axis.Name].Auto;
                            axis.Range.SetMinMaxValues(this._rangeList[axis.Name].MinValue, this._rangeList[axis.Name].MaxValue);
                        }// else
                    }// if
                    #endregion

                    #region acess raw data
                    min = 0;
                    max = 1;
                    // series.Tag must hold a DS300SeriesProperties; its two indexes select the
                    // OMValue whose i32ValueID filters the raw rows.
                    DS300SeriesProperties ds300Series = (DS300SeriesProperties)series.Tag;
                    ZallaLin.GaldeRio.OMValue ds300Data = ZallaLin.GaldeRio.ModbusData.Instance.aDevice[ds300Series.i32Ds300Index].aOMValue[ds300Series.i32ValueIndex];

                    // The column written into the points depends on valueKind: "Max Value", "Min
                    // Value", or otherwise "Value".
                    string sValue = ds300Series.valueKind == ZallaLin.DB.E_DB_VALUE_KIND.Max ? @"Max Value" : ds300Series.valueKind == ZallaLin.DB.E_DB_VALUE_KIND.Min ? @"Min Value" : @"Value";
                    string sValueID = @"Value ID";

                    // This query is deferred and runs only at CopyToDataTable below.
                    var rowsQuery = from DataRow rows
                                    in this._tableRaw.AsEnumerable()
                                    where 
                                    (rows.Field<int>(sValueID) == ds300Data.i32ValueID)
                                    select rows;
                    #endregion

                    // Field<T> needs the exact column type, so float and double Value columns are
                    // read in separate branches. Min and max always come from "Value" even when
                    // points use another column. With no matching rows, Min() throws and the error
                    // is shown.
                    if (this._tableRaw.Columns[@"Value"].DataType == Type.GetType("System.Single")) {
                        min = this._tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == ds300Data.i32ValueID).Select(row => row.Field<float>("Value")).Min();
                    } else {
                        min = this._tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == ds300Data.i32ValueID).Select(row => row.Field<double>("Value")).Min();
                    }// else

                    if (this._tableRaw.Columns[@"Value"].DataType == Type.GetType("System.Single")) {
                        max = this._tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == ds300Data.i32ValueID).Select(row => row.Field<float>("Value")).Max();
                    } else {
                        max = this._tableRaw.AsEnumerable().Where(row => row.Field<int>("Value ID") == ds300Data.i32ValueID).Select(row => row.Field<double>("Value")).Max();
                    }// else
                 
                    DataTable raw = rowsQuery.CopyToDataTable<DataRow>();

                    // Series EndUpdate is called here and again after the if block.
                    chartControl.Series.EndUpdate();

                    // Casting the scrolling range to double requires a numeric Y axis.
                    double scrollMin = (double)axis.Range.ScrollingRange.MinValue;
                    double scrollMax = (double)axis.Range.ScrollingRange.MaxValue;
                    // mm is the width of the scrolling range; out-of-range values are moved this
                    // far past the edge.
                    double mm = Math.Abs(scrollMax - scrollMin);

                    if (axis.Range.Auto) {
                        // Row iCnt is written to point iCnt, so the series points must follow the
                        // same row order and be at least as many as the rows. A point is changed
                        // only when its rounded value differs.
                        for (int iCnt = 0; iCnt < raw.Rows.Count; iCnt++) {
                            // Rounds to two decimals away from zero. Example: 0.125 becomes 0.13,
                            // where banker's rounding would give 0.12.
                            double val = Math.Round(Convert.ToSingle(raw.Rows[iCnt][sValue]), 2, MidpointRounding.AwayFromZero);
                            if (val != series.Points[iCnt].Values[0]) {
                                series.Points[iCnt].Values[0] = val;
                            }// if
                        }// for

                        #region min nax chnged
                        // Skipped when min equals max. The maximum is only ever raised, while the
                        // minimum is reset whenever it differs from the data minimum.
                        if (min < max) {
                            // for scrolling range
                            if ((double)axis.Range.ScrollingRange.MaxValue  < max)
                            {
                                axis.Range.MaxValue = max;

                                axis.Range.ScrollingRange.MaxValue = max;
                            }// if

                            if ((double)axis.Range.ScrollingRange.MinValue  != min)
                            {
                                axis.Range.MinValue = min;

                                axis.Range.ScrollingRange.MinValue = min;
                            }// if
                        }
                        #endregion

                        axis.Range.ScrollingRange.Auto = true;
                        axis.Range.Auto = true;
                    }
                    else {
                        for (int iCnt = 0; iCnt < raw.Rows.Count; iCnt++) {
                            // valid becauses we are running in auto-range false mode
                            double val = Math.Round(Convert.ToSingle(raw.Rows[iCnt][sValue]), 2, MidpointRounding.AwayFromZero);
                            // Example: scrolling range 0 to 100, so mm is 100. A value of 130 is
                            // drawn at 200, -5 at -100, and 50 stays at 50.
                            if (val > scrollMax)
                                series.Points[iCnt].Values[0] = scrollMax + mm;
                            else
                                if (val < scrollMin)
                                    series.Points[iCnt].Values[0]  = scrollMin - mm;
                            else
                                series.Points[iCnt].Values[0] = val;
                        }// for
                    }// else
                }// if

                this.chartControl.Series.EndUpdate();

                // remove the unwanted and get a new axis properties state (maybe it has changed)
                if (this._rangeList != null) {
                    // Remove followed by Add replaces the entry with the axis' current range,
                    // whether or not the branch above ran.
                    this._rangeList.Remove(axis.Name);
                    this._rangeList.Add(axis.Name, new SerializableForm.SerializableAxisRange(axis.Range));
                }
            }// try
            catch (Exception ex)
            { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        #endregion
    }// class
}// namespace
