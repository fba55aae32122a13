/*
 * Drives a chart between live updates and database-backed history for a set of tree nodes, each
 * tagged with a DS300SeriesProperties that picks a device value from the shared ModbusData
 * singleton. Starting live mode sets the realtime flags, turns the existing series into SwiftPlot,
 * rebuilds one empty series per drawn node, sets up the time axis and subscribes ValueChanged to
 * the Modbus value-change event; stopping unsubscribes and gives X scrolling and zooming back to
 * the checkboxes. ApplyRange reloads every series for a start–end interval from the database, and
 * the view-type helpers choose Line or SwiftPlot by comparing point counts with a per-series and a
 * total limit. The zoom handler recomputes the X grid unit and range, while the draw and mouse
 * handlers colour points by alarm flags in _tableRaw and show a value hint. The fields
 * _xIsRealtime, _xChartContainsGroupedData and _chartAxisXProperties are shared across these
 * methods and steer their branches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using DevExpress.Charts.Native;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using OMClient.Charting;
using ZallaLin;
using DB = ZallaLin.DB;
using GaldeRio = ZallaLin.GaldeRio;

namespace OMClient
{
    public partial class FrmDataControl : UserControl
    {
        /// <summary>
        /// start and end only reach SwitchDiagramType, which ignores them because xZoom is false
        /// there, so the live chart is shaped by the flags rather than by the interval.
        /// </summary>
        private void SwitchOnRealtimeMode(DateTime start, DateTime end)
        {
            // The flag must be set before SwitchDiagramType, because CalculateViewType() returns
            // SwiftPlot whenever _xIsRealtime is true, and that is how existing series are
            // converted; SwitchDiagramType does nothing when the chart has no diagram yet.
            _xIsRealtime     = true;
            _xStopRealtime   = false;
            btnRealtimeStartStop.Text = Properties.Resources.Stop;

            SwitchDiagramType(start, end, false);

            // RemoveUnusedAxisY runs between two update batches while the old series still exist;
            // the batch opened next stays open while the old series are cleared and the new ones
            // are added, and it is closed after the loop.
            if (chartControl.Series != null)
            {
                chartControl.Series.EndUpdate();
                RemoveUnusedAxisY();
                chartControl.Series.BeginUpdate();
                chartControl.Series.Clear();
             }

            // fields of interest
            Dictionary<Series, GaldeRio.E_UNIT_IDX> aOMDeviceUnitIndex = new Dictionary<Series, GaldeRio.E_UNIT_IDX>();
            DS300SeriesProperties      ds300SeriesProperties;
            GaldeRio.OMValue           omValue;
            foreach (TreeNode treeNode in TreeViewActiveNodes)
            {
                // Every active node must carry a DS300SeriesProperties in its Tag, because the
                // direct cast throws for any other type.
                ds300SeriesProperties = (DS300SeriesProperties)treeNode.Tag;

                // Nodes with an Empty dash style get no series, the same filter that
                // GetDataFromDatabase and ApplyRange apply.
                if (ds300SeriesProperties.dashStyle != DashStyle.Empty)
                {
                    // The device index and the value index from the tag address the singleton's
                    // arrays, so indexes out of range throw here.
                    omValue = GaldeRio.ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex];

                    // The series starts with no points and is named after the device value, with a
                    // date-time argument scale to match the time axis set up below.
                    var seriesNormal = new Series(omValue.sName, ViewType.SwiftPlot);
                    seriesNormal.ArgumentScaleType = ScaleType.DateTime;
                    seriesNormal.ValueScaleType = ScaleType.Numerical;
                    // The properties object is kept in the Tag, and AsignAxisY, SwitchDiagramType,
                    // the custom-draw handler and the mouse hint all read it back from there by
                    // casting.
                    seriesNormal.Tag = ds300SeriesProperties;

                    var series = seriesNormal;

                    ((SwiftPlotSeriesView)seriesNormal.View).LineStyle.DashStyle = ds300SeriesProperties.dashStyle;
                    ((SwiftPlotSeriesView)seriesNormal.View).LineStyle.Thickness = ds300SeriesProperties.i32Thickness;
                    ((SwiftPlotSeriesView)seriesNormal.View).Color = ds300SeriesProperties.color;

                    chartControl.Series.Add(seriesNormal);

                    if (series != null)
                    {
                        aOMDeviceUnitIndex.Add(series, omValue.displayValueUnitIndex);
                    }
                }
            }

            // Committing here puts the new series into the chart before AsignAxisY runs for them;
            // a fresh batch is then opened.
            chartControl.Series.EndUpdate();
            chartControl.Series.BeginUpdate();

            // With no visible node the axis setup, the value subscription and the tabular sources
            // are all skipped, while the flags and button text stay in realtime state; adding a
            // value then starts live mode again (AddSeriesClicked).
            if(aOMDeviceUnitIndex.Count >0)
            {
                foreach (KeyValuePair<Series, GaldeRio.E_UNIT_IDX> kvp in aOMDeviceUnitIndex)
                {
                    // xZoom is false here, the same value SwitchDiagramType was given above.
                    AsignAxisY(kvp.Key, kvp.Value, (DS300SeriesProperties)kvp.Key.Tag, false);
                }

                SetChartControlLegendProperties();

                // The live axis measures in milliseconds, aligns its grid to seconds and labels in
                // long time format; with MinorCount 1 one dotted minor line falls between two
                // major lines, for example halfway between 12:00:01 and 12:00:02.
                var axisX = CurrentChartAxisX;
                if (axisX != null)
                {
                    axisX.DateTimeMeasureUnit       = DateTimeMeasurementUnit.Millisecond;
                    axisX.DateTimeGridAlignment     = DateTimeMeasurementUnit.Second;
                    axisX.DateTimeOptions.Format    = DateTimeFormat.LongTime;
                    axisX.MinorCount                = 1;
                    axisX.Range.AlwaysShowZeroLevel = false;
                    axisX.GridLines.Visible         = true;
                    axisX.GridLines.LineStyle.Thickness = 2;
                    axisX.GridLines.Color           = Color.DarkGray;
                    axisX.GridLines.MinorVisible    = true;
                    axisX.GridLines.MinorLineStyle.Thickness = 1;
                    axisX.GridLines.MinorLineStyle.DashStyle = DashStyle.Dot;
                    axisX.GridLines.MinorColor          = Color.Gray;
                }

                // The cast relies on the diagram being a SwiftPlotDiagram now that every series is
                // SwiftPlot; SetChartAxisProperties also tilts the X labels and hides the primary
                // Y axis.
                SetChartAxisProperties(axisX, ((SwiftPlotDiagram)chartControl.Diagram).AxisY);
                ClearCustomLabels(axisX);

                var xyDiagram = chartControl.Diagram as XYDiagram2D;
                if (xyDiagram != null)
                {
                    // SetChartScrollingAndZoomingProperties leaves these X flags alone while
                    // _xIsRealtime is set, so they stay off until SwitchOffRealtimeMode restores
                    // them.
                    xyDiagram.EnableAxisXScrolling = false;
                    xyDiagram.EnableAxisXZooming   = false;
                }

                // Removed first, so that a start while live mode runs keeps one handler.
                WcfCommunicationCallback.ModbusValueChangedEvent -= ValueChanged;
                WcfCommunicationCallback.ModbusValueChangedEvent += ValueChanged;

                SetTabularGridDatasource(true);
                SetTabularRawDatasource(true);
            }

        }

        /// <summary>
        /// Reverses live mode while keeping the series drawn so far; removing the handler with -=
        /// does nothing when it is not subscribed, so calling this twice is harmless, and once
        /// _xIsRealtime is false CalculateViewType() stops forcing SwiftPlot.
        /// </summary>
        private void SwitchOffRealtimeMode()
        {
            _xIsRealtime   = false;
            _xStopRealtime = true;
            btnRealtimeStartStop.Text = Properties.Resources.Continue;
            WcfCommunicationCallback.ModbusValueChangedEvent -= ValueChanged;

            if (chartControl.Diagram != null)
            {
                var diagram = chartControl.Diagram as XYDiagram2D;
                if (diagram != null)
                {
                    // X scrolling and zooming go back to the checkbox states, and they stay
                    // disabled for as long as live mode runs.
                    diagram.EnableAxisXScrolling = chkEnableAxisXScrolling.Checked;
                    diagram.EnableAxisXZooming   = chkEnableAxisXZooming.Checked;
                }

                tabPageTabularViewRaw.Tag = true;
                tabPageTabularViewRaw.Tag = true;
            }
        }

        /// <summary>
        /// Rebuilds the whole chart for the interval: it clears series and secondary Y axes,
        /// queries the database once per drawn node, picks one view type for all series, adds
        /// series and statistics, and finally creates or updates the diagram; any exception is
        /// shown in a message box instead of being passed on.
        /// </summary>
        private void ApplyRange(DateTime start, DateTime end, LimitProperties eLimitType)
        {
            try
            {
                // With an empty tree the method leaves the chart exactly as it was.
                if (treeView.Nodes.Count == 0)
                {
                    return;
                }

                // Clearing the grouped flag lets CalculateViewType(list) choose Line again when
                // the point counts allow it.
                _xChartContainsGroupedData = false;
                _xFirstSeriesAdded         = true;
                ClearTabularViews();
                // The batch opened here covers every AddSeries call and is closed in the final
                // wait dialog; when no diagram exists it is closed once early and reopened there.
                chartControl.Series.BeginUpdate();
                chartControl.Series.Clear();

                // secondary y axes for y values of each series are added each time zoom range is changed. Need to remove them
                if (chartControl.Diagram != null)
                {
                    var axisYCollection = CurrentChartAxisYCollection;
                    if (axisYCollection != null)
                    {
                        ClearSecondaryAxisY(CurrentChartAxisYCollection);
                    }
                }

                // Returns one entry per active, drawn node that shows at least one of average, max
                // or min, in tree order.
                List<SeriesDatabaseData> ltDataRawTable = GetDataFromDatabase(start, end); // get for all series from DB

                // The type is chosen once from the raw row counts before any series is added, for
                // example 400 rows showing average, max and min plus 400 rows showing average only
                // give 400·3 + 400·1 = 1600 points against the total limit.
                ViewType viewType = CalculateViewType(ltDataRawTable);
                foreach (SeriesDatabaseData seriesDatabaseData in ltDataRawTable)
                {
                    SeriesDatabaseData s = seriesDatabaseData;
                    String sCaption = String.Format("{0} {1}", Properties.Resources.Loading, s.sName);
                    // Each series gets its own wait dialog, captioned with its name, which is
                    // disposed once that series and its statistics are loaded.
                    using (var wdfProgress = new WaitDialogForm(Properties.Resources.PleaseWait, sCaption, new Size(268, 50), ParentForm))
                    {
                        if (s.ds300SeriesProperties.dashStyle != DashStyle.Empty)
                        {
                            GaldeRio.OMValue omValue = GaldeRio.ModbusData.Instance.aDevice[s.ds300SeriesProperties.i32Ds300Index].aOMValue[s.ds300SeriesProperties.i32ValueIndex];
                            // The kinds are collected in the order average (Value), Max, Min;
                            // GetDataFromDatabase only returns entries with at least one flag set,
                            // so the array passed to AddSeries is never empty.
                            var enDataValueKinds = new List<DB.E_DB_VALUE_KIND>();
                            if (s.ds300SeriesProperties.xShowAverage) enDataValueKinds.Add(DB.E_DB_VALUE_KIND.Value);
                            if (s.ds300SeriesProperties.xShowMax) enDataValueKinds.Add(DB.E_DB_VALUE_KIND.Max);
                            if (s.ds300SeriesProperties.xShowMin) enDataValueKinds.Add(DB.E_DB_VALUE_KIND.Min);
                            
                            // Without a raw table no series is added, but the statistics for the
                            // value are still filled.
                            if(s.dataRawTable != null)
                            {
                                AddSeries(s.ds300SeriesProperties, s.dataRawTable, viewType, enDataValueKinds.ToArray());
                            }

                            // Statistics are gathered per value ID over the same interval and are
                            // only shown by UpdateStatisticData after the loop.
                            FillStatisticData(omValue.i32ValueID, start, end);
                        }
                    }
                }

                String sWaitDialogText = Properties.Resources.UpdatingChart;
                using (var wdfProgress = new WaitDialogForm(Properties.Resources.PleaseWait, sWaitDialogText, new Size(268, 50), ParentForm))
                {
                    // A chart that had no series before may have no diagram; committing first puts
                    // the new series into the chart before InitializeDiagram builds the diagram
                    // from the interval.
                    if (chartControl.Diagram == null)
                    {
                        chartControl.Series.EndUpdate();
                        chartControl.Series.BeginUpdate();
                        InitializeDiagram(start, end);
                    }

                    // Saved Y-axis settings are reapplied with the current auto-range flag before
                    // the batch is closed.
                    RestoreAxisYProperties(_xAutoRange);

                    chartControl.Series.EndUpdate();
                }

                UpdateStatisticData();
                SetTabularGridDatasource(true);

                ResetChartDiagramAxisY();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Each qualifying node costs one GetDataRaw query over start–end, and the node's text
        /// travels with the result; the list is empty when no node qualifies.
        /// </summary>
        private List<SeriesDatabaseData> GetDataFromDatabase(DateTime start, DateTime end)
        {
            List<SeriesDatabaseData> ltDataRawTable = new List<SeriesDatabaseData>();
            foreach (TreeNode treeNode in TreeViewActiveNodes)
            {
                DS300SeriesProperties ds300SeriesProperties = (DS300SeriesProperties)treeNode.Tag;
                if (ds300SeriesProperties.dashStyle != DashStyle.Empty)
                {
                    int i32ValueID = GaldeRio.ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex].i32ValueID;
                    String sValueName = GaldeRio.ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex].sName;
                    // A drawn node that shows none of the three kinds gets neither a query, a
                    // series nor statistics.
                    if (ds300SeriesProperties.xShowAverage || ds300SeriesProperties.xShowMax || ds300SeriesProperties.xShowMin)
                    {
                        ltDataRawTable.Add(new SeriesDatabaseData(GetDataRaw(i32ValueID, sValueName, start, end), ds300SeriesProperties, treeNode.Text));
                    }
                }
            }

            return ltDataRawTable;
        }

        /// <summary>
        /// Converts every series to a new view type only when the current diagram class does not
        /// match it: Line needs an XYDiagram and SwiftPlot needs a SwiftPlotDiagram, compared by
        /// exact type. With xZoom the type comes from the points inside start–end, otherwise from
        /// all points and the flags. Y-axis settings are saved before the views change and restored
        /// afterwards, and the margins are carried over from a clone of the old diagram.
        /// </summary>
        private void SwitchDiagramType(DateTime start, DateTime end, bool xZoom)
        {
            if (chartControl.Diagram == null)
            {
                return;
            }

            ViewType viewType = ViewType.Bar;
            if (xZoom)
            {
                viewType = CalcZoomViewType(start, end);
            }
            else
            {
                viewType = CalculateViewType();
            }

            if ((viewType == ViewType.Line && chartControl.Diagram.GetType() != typeof(XYDiagram)) ||
                (viewType == ViewType.SwiftPlot && chartControl.Diagram.GetType() != typeof(SwiftPlotDiagram)))
            {
                // chart type changed
                chartControl.Series.BeginUpdate();

                // save zoomed diagram y axis properties to apply it to new diagram, if we don't do it the zoom setting will be lost
                SaveAxisYProperties();

                var axisYCollection = CurrentChartAxisYCollection;
                if (axisYCollection != null)
                {
                    ClearSecondaryAxisY(axisYCollection);
                }

                // The clone keeps the old margins, which are copied onto chartControl.Diagram once
                // the series views have changed; it is disposed at the end.
                var m_ViewCloneNormal = (XYDiagram2D)chartControl.Diagram.Clone();

                var axisX = CurrentChartAxisX;
                if (axisX != null)
                {
                    axisX.CustomLabels.Clear();
                }

                foreach (Series series in chartControl.Series)
                {
                    if (series != null)
                    {
                        // Point labels are hidden after the change of view, and the marker kind
                        // from the tag is applied only to views that have markers.
                        series.ChangeView(viewType);
                        if (series.Label != null)
                        {
                            series.Label.Visible = false;
                        }

                        DS300SeriesProperties ds300SeriesProperties = (DS300SeriesProperties)series.Tag;

                        if (series.View is DevExpress.XtraCharts.Native.IPointSeriesView)
                        {
                            (series.View as DevExpress.XtraCharts.Native.IPointSeriesView).Marker.Kind = ds300SeriesProperties.markerKind;
                        }

                        AsignAxisY(series, GaldeRio.ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex].displayValueUnitIndex, ds300SeriesProperties, xZoom);
                    }
                }

                _lastVisibleChartMin = 0;
                _lastVisibleChartMax = 0;

                // Passing false makes the saved Y settings replace auto ranging, so the Y zoom
                // survives the change of diagram.
                RestoreAxisYProperties(xAutorange: false);

                SetAxisXProperties(CurrentChartAxisX);
                SetChartAxisProperties(CurrentChartAxisX, ((IXYDiagram2D)chartControl.Diagram).AxisY);
                SetChartScrollingAndZoomingProperties((XYDiagram2D)chartControl.Diagram);
                ((XYDiagram2D)chartControl.Diagram).Margins.Left = m_ViewCloneNormal.Margins.Left;
                ((XYDiagram2D)chartControl.Diagram).Margins.Right = m_ViewCloneNormal.Margins.Right;
                ((XYDiagram2D)chartControl.Diagram).Margins.Top = m_ViewCloneNormal.Margins.Top;
                ((XYDiagram2D)chartControl.Diagram).Margins.Bottom = m_ViewCloneNormal.Margins.Bottom;

                var cloneAxis = CurrentChartAxisX;
                // Custom labels are rebuilt from the new axis range with the unit chosen by the
                // last zoom.
                if (_chartAxisXProperties.xCustomLabel)
                {
                    SetCustomAxisXLabels(cloneAxis, _chartAxisXProperties.DateTimeMeasureUnit,
                        Convert.ToDateTime(cloneAxis.Range.MinValue), Convert.ToDateTime(cloneAxis.Range.MaxValue));
                }
                else
                {
                    ClearCustomLabels(cloneAxis);
                }

                m_ViewCloneNormal.Dispose();
                chartControl.Series.EndUpdate();
            }
        }

        /// <summary>
        /// The offsets count points not yet in the chart: i32OffsetPoints per series times
        /// i32OffsetValueKindCount kinds, for example 500 × 3 = 1500 that start the total. Grouped
        /// data or live mode always returns SwiftPlot, an offset above the per-series limit does
        /// too, and so does any existing series at or above that limit.
        /// </summary>
        private ViewType CalculateViewType(int i32OffsetPoints = 0, int i32OffsetValueKindCount = 0)
        {
            if (_xChartContainsGroupedData || _xIsRealtime)
            {
                return ViewType.SwiftPlot;
            }

            long lTotalPoints = (i32OffsetPoints * i32OffsetValueKindCount);

            // to many points are represented individually by points view type, this causes performance problems
            if (i32OffsetPoints > _i32PointsPerSeriesAllowingSwitching)
            {
                return ViewType.SwiftPlot;
            }

            //... start check
            foreach (Series series in chartControl.Series)
            {
                // Counts every point of the series, whatever its argument.
                long lSeriesPoints = series.Points.Count();

                lTotalPoints += lSeriesPoints;
                if (lSeriesPoints >= _i32PointsPerSeriesAllowingSwitching)
                {
                    // one of the series can not represented individually by points view type, causes performance problems
                    return ViewType.SwiftPlot;
                }
            }
            if (lTotalPoints > _i32TotalPointsAllowingSwitching)
            {
                // the sum of all points is too high, causes performance problems
                return ViewType.SwiftPlot;
            }
            //... end check

            return ViewType.Line;
        }

        /// <summary>
        /// Same rules as CalculateViewType, but existing points count only when their time lies
        /// strictly inside dtStart–dtEnd, and the grouped and realtime flags are not checked. With
        /// points at 10:00, 10:05 and 10:10 and a 10:00–10:10 range only 10:05 is counted.
        /// </summary>
        private ViewType CalcZoomViewType(DateTime dtStart, DateTime dtEnd, int i32OffsetPoints = 0, int i32OffsetValueKindCount = 0)
        {

            long lTotalPoints = (i32OffsetPoints * i32OffsetValueKindCount);


            // to many points are represented individually by points view type, this causes performance problems
            if (i32OffsetPoints > _i32PointsPerSeriesAllowingSwitching)
            {
                return ViewType.SwiftPlot;
            }

            //... start check
            foreach (Series series in chartControl.Series)
            {
                long lSeriesPoints = 0;
                //... start get points count for series
                foreach (SeriesPoint seriesPoint in series.Points)
                {
                    if (seriesPoint.DateTimeArgument.Ticks > dtStart.Ticks && seriesPoint.DateTimeArgument.Ticks < dtEnd.Ticks)
                    {
                        lSeriesPoints++;
                    }
                }
                //... end get points count for series

                lTotalPoints += lSeriesPoints;
                if (lSeriesPoints >= _i32PointsPerSeriesAllowingSwitching)
                {
                    // one of the series can not represented individually by points view type, causes performance problems
                    return ViewType.SwiftPlot;
                }
            }
            if (lTotalPoints > _i32TotalPointsAllowingSwitching)
            {
                // the sum of all points is too high, causes performance problems
                return ViewType.SwiftPlot;
            }
            //... end check

            return ViewType.Line;
        }

        /// <summary>
        /// The per-series check compares raw row counts alone, while the total multiplies each
        /// table's rows by the number of shown kinds; live mode is not checked here.
        /// </summary>
        private ViewType CalculateViewType(List<SeriesDatabaseData> dataRawTables)
        {
            if (_xChartContainsGroupedData)
            {
                return ViewType.SwiftPlot;
            }

            int recordCount = 0;
            foreach (SeriesDatabaseData seriesDatabaseData in dataRawTables)
            {
                SeriesDatabaseData dataRaw = seriesDatabaseData;
                int i32ValueKindCount = Convert.ToInt32(dataRaw.ds300SeriesProperties.xShowAverage) + Convert.ToInt32(dataRaw.ds300SeriesProperties.xShowMin) + Convert.ToInt32(dataRaw.ds300SeriesProperties.xShowMax);

                // to many points are represented individually by points view type, this causes performance problems
                if (dataRaw.dataRawTable.Rows.Count > _i32PointsPerSeriesAllowingSwitching)
                {
                    return ViewType.SwiftPlot;
                }
                recordCount += dataRaw.dataRawTable.Rows.Count * i32ValueKindCount;
            }

            // the sum of all points is too high, causes performance problems
            if (recordCount > _i32TotalPointsAllowingSwitching)
            {
                    return ViewType.SwiftPlot;
            }

            return ViewType.Line;
        }

        /// <summary>
        /// Ignored in live mode. Otherwise GetZoomSettings derives a grid unit, format and tick
        /// count from the chart width and the new internal range, the range is converted from the
        /// old grid unit into the new one, and SetAxisXProperties applies those settings. Saved Y
        /// settings are restored afterwards only under the condition below.
        /// </summary>
        private void chartControl_Zoom(object sender, ChartZoomEventArgs e)
        {
            if (!_xIsRealtime)
            {
                chartControl.Series.BeginUpdate();

                Axis2D axisX = CurrentChartAxisX;

                // The old alignment has to be captured before SetAxisXProperties replaces it,
                // because both the conversions and the correction below depend on it.
                DateTimeMeasurementUnit currentDateTimeMeasureUnit = axisX.DateTimeGridAlignment;

                _chartAxisXProperties = ChartZoomHelper.GetZoomSettings(chartControl.Width, e.NewAxisXRange.MinValueInternal, e.NewAxisXRange.MaxValueInternal, axisX.DateTimeGridAlignment);

                double dMinValue = ChartZoomHelper.ConvertDateTimeFactor(e.NewAxisXRange.MinValueInternal, axisX.DateTimeGridAlignment, _chartAxisXProperties.DateTimeMeasureUnit);
                double dMaxValue = ChartZoomHelper.ConvertDateTimeFactor(e.NewAxisXRange.MaxValueInternal, axisX.DateTimeGridAlignment, _chartAxisXProperties.DateTimeMeasureUnit);

                axisX.Range.SetInternalMinMaxValues(dMinValue, dMaxValue);

                SetAxisXProperties(axisX);

                // correct if requested interval is too small
                if (CurrentChartAxisX.Range.ScrollingRange.MinValueInternal <= 1 && CurrentChartAxisX.Range.ScrollingRange.MinValueInternal >= 0 &&
                    currentDateTimeMeasureUnit != DateTimeMeasurementUnit.Year)
                {
                    double delta = ChartZoomHelper.ConvertDateTimeFactor(1, currentDateTimeMeasureUnit, axisX.DateTimeGridAlignment);
                    dMinValue = dMinValue - delta;
                    dMaxValue = dMaxValue - delta;
                }
                CurrentChartAxisX.Range.SetInternalMinMaxValues(dMinValue, dMaxValue);

                if (_chartAxisXProperties.xCustomLabel)
                {
                    // Labels use the DateTime bounds of the event, not the corrected internal
                    // values.
                    SetCustomAxisXLabels(axisX, _chartAxisXProperties.DateTimeMeasureUnit, Convert.ToDateTime(e.NewAxisXRange.MinValue), Convert.ToDateTime(e.NewAxisXRange.MaxValue));
                }
                else
                {
                    ClearCustomLabels(axisX);
                }

                chartControl.Series.EndUpdate();

                if(chartControl.Diagram != null && chartControl.Diagram is XYDiagram)
                {
                    var diagram = chartControl.Diagram as XYDiagram;
                    //https://support.devexpress.com/Admin/KB/Submit?articleNumber=A1079402
                    if(((double)diagram.AxisY.Range.MaxValue >= 1 || (double)diagram.AxisY.Range.MaxValue <= 0) && ((double)diagram.AxisY.Range.MinValue >= 1 || (double)diagram.AxisY.Range.MinValue <= 0))
                    {
                        RestoreAxisYProperties(xAutorange: false);
                    }
                }
                else if (chartControl.Diagram != null && chartControl.Diagram is SwiftPlotDiagram)
                {
                    var diagram = chartControl.Diagram as SwiftPlotDiagram;
                    //https://support.devexpress.com/Admin/KB/Submit?articleNumber=A1079402
                    if ((double)diagram.AxisY.Range.MaxValue >= 1 || (double)diagram.AxisY.Range.MaxValue <= 0)
                    {
                        if ((double)diagram.AxisY.Range.MinValue >= 1 || (double)diagram.AxisY.Range.MinValue <= 0)
                        {
                                RestoreAxisYProperties(xAutorange: false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// X flags are touched only outside live mode, while the Y flags always follow their
        /// checkboxes.
        /// </summary>
        private void SetChartScrollingAndZoomingProperties(XYDiagram2D diagram)
        {
            //scrolling/zooming not allowed during realtime mode
            if (!_xIsRealtime)
            {
                diagram.EnableAxisXScrolling = chkEnableAxisXScrolling.Checked;
                diagram.EnableAxisXZooming   = chkEnableAxisXZooming.Checked;
            }
            diagram.EnableAxisYScrolling = chkEnableAxisYScrolling.Checked;
            diagram.EnableAxisYZooming   = chkEnableAxisYZooming.Checked;
        }

        private void SetChartAxisProperties(Axis2D axisX, Axis2D axisY)
        {
            if (axisX != null && axisX.Label != null)
            {
                // X labels are tilted by -20 degrees and antialiased.
                axisX.Label.Angle       = -20;
                axisX.Label.Antialiasing = true;
            }
            
            if (axisY != null)
            {
                axisY.Visible = false; //! Do not change this property (i.e. don't toggle it) otherwise the diagram points of scaled series will be outside of the diagram!
            }
        }

        /// <summary>
        /// Reads _chartAxisXProperties, so the zoom handler sets that field before calling here;
        /// any exception is shown in a message box and not passed on, so the caller goes on with a
        /// partly set axis.
        /// </summary>
        private void SetAxisXProperties(Axis2D axisX)
        {
            try
            {
                axisX.DateTimeMeasureUnit = DateTimeMeasurementUnit.Second;
                axisX.DateTimeGridAlignment = _chartAxisXProperties.DateTimeMeasureUnit;
                axisX.DateTimeOptions.Format = _chartAxisXProperties.DateTimeDisplayFormat;
                axisX.MinorCount = _chartAxisXProperties.i32TickmarkCount;
                axisX.Range.AlwaysShowZeroLevel = false;
                axisX.GridLines.Visible = true;
                axisX.GridLines.LineStyle.Thickness = 2;
                axisX.GridLines.Color = Color.DarkGray;
                axisX.GridLines.MinorVisible = true;
                axisX.GridLines.MinorLineStyle.Thickness = 1;
                axisX.GridLines.MinorLineStyle.DashStyle = DashStyle.Dot;
                axisX.GridLines.MinorColor = Color.Gray;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Runs for each drawn point while _tableRaw is set and scans the whole table twice,
        /// matching the point's value ID and exact timestamp. No match gives false, and Single
        /// throws when more than one row matches, so each (Value ID, Time) pair must occur at most
        /// once; a point is red if either alarm column is true and green otherwise.
        /// </summary>
        private void chartControl_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            if (_tableRaw != null)
            {
                DS300SeriesProperties seriesProperties = (DS300SeriesProperties)e.Series.Tag;
                int i32ValueID = GaldeRio.ModbusData.Instance.aDevice[seriesProperties.i32Ds300Index].aOMValue[seriesProperties.i32ValueIndex].i32ValueID;
                DateTime timestamp = e.SeriesPoint.DateTimeArgument;

                bool bIsCH1Alarm = Convert.ToBoolean((from row in _tableRaw.AsEnumerable()
                                                      where row.Field<Int32>("Value ID") == i32ValueID && row.Field<DateTime>("Time") == timestamp
                                                      select row["isAlarm1"]).DefaultIfEmpty(false).Single());
                bool bIsCH2Alarm = Convert.ToBoolean((from row in _tableRaw.AsEnumerable()
                                                      where row.Field<Int32>("Value ID") == i32ValueID && row.Field<DateTime>("Time") == timestamp
                                                      select row["isAlarm2"]).DefaultIfEmpty(false).Single());

                if (bIsCH1Alarm || bIsCH2Alarm)
                {
                    e.SeriesDrawOptions.Color = Color.Red;
                }
                else
                {
                    e.SeriesDrawOptions.Color = Color.Green;
                }
            }
        }

        /// <summary>
        /// The hint shows the hovered point's timestamp and, for a non-empty point, its first value
        /// with as many decimals as the value's displayValuePointPosition, or 3 when the Tag is not
        /// a DS300SeriesProperties; for example 12.3456 with position 2 uses "F2" and prints 12.35.
        /// </summary>
        private void chartControl_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                ChartHitInfo hitInfo = chartControl.CalcHitInfo(e.Location);

                StringBuilder sbHint = new StringBuilder();
                if (hitInfo.SeriesPoint != null)
                {
                    sbHint.Append(Properties.Resources.Timestamp);
                    sbHint.Append("\t");
                    sbHint.AppendLine(hitInfo.SeriesPoint.Argument);
                    if (hitInfo.SeriesPoint.IsEmpty == false)
                    {
                        sbHint.Append(Properties.Resources.Value);
                        sbHint.Append("\t");

                        int i32PointPosition = 3;
                        if ((((DevExpress.XtraCharts.Series)hitInfo.Series)).Tag != null && (((DevExpress.XtraCharts.Series)hitInfo.Series)).Tag.GetType() == typeof(DS300SeriesProperties))
                        {
                            DS300SeriesProperties ds300SeriesProperties = (DS300SeriesProperties)(((DevExpress.XtraCharts.Series)hitInfo.Series)).Tag;
                            i32PointPosition = (int)GaldeRio.ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex].displayValuePointPosition;
                        }
                        string sPattern = String.Format("F{0}", i32PointPosition);
                        sbHint.AppendLine(hitInfo.SeriesPoint.Values[0].ToString(sPattern));
                    }
                }

                // The builder stays empty when the cursor is not on a point, so no hint is shown
                // there.
                if (sbHint.Length > 0)
                {
                    _toolTipController.ShowHint(sbHint.ToString(), chartControl.PointToScreen(e.Location));
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error); ;
            }

        }
    }
}
