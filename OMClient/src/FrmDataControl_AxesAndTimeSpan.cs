/*
 * Adjusts the chart's secondary Y axes, switches zoom and scroll on or off, checks whether a time
 * span calls for a different diagram type, and fills the time-span picker and a database label.
 * The primary Y axis acts as a 0..1 gauge. SetAxisYPropZoom maps its visible fraction onto a
 * secondary axis's real range. ResetChartDiagramAxisY and ResetAxisY put the gauge back to 0..1
 * and restore secondary axes from _rangeList, then persist them through SaveAxisYProperties.
 * Secondary axes are matched to series by name, where the name is the series' display unit index
 * as a string.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using OMClient.Charting;
using OMClient.SerializableForm;

using ZallaLin.DB;
using ZallaLin.WCF;
using ZallaLin;
using ZallaLin.GaldeRio;

using DevExpress.XtraCharts;
using System.Globalization;

namespace OMClient
{
    public partial class FrmDataControl : UserControl
    {
        #region Datapoint-series

        #region Axes [Y], [X]

        private void SetAxisYPropZoom(ref Axis2D axis)
        {
            // Nothing is zoomed until a diagram exists and raw table data has been loaded.
            if (chartControl.Diagram != null && _tableRaw != null)
            {
                // The current visible limits of the secondary axis are the base that the primary
                // axis's fractions get mapped onto.
                double dMax = (double)axis.Range.MaxValue;
                double dMin = (double)axis.Range.MinValue;
                // A span under 0.02 is widened to 0.02, so for 5..5.01 with a primary max of 0.9
                // the new max is 5.018, beyond the old max.
                double dDiff = Math.Abs(dMax - dMin);
                if (dDiff < 0.02)
                    dDiff = 0.02;

                // Both branches only rescale when the axis is not zoomed yet, i.e. one of its
                // scrolling limits still equals the visible limit, so repeated calls do not zoom an
                // already zoomed range again.
                if (chartControl.Diagram is SwiftPlotDiagram)
                {
                    // 0<y<1
                    if ((double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MinValue < 1 && (double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MinValue > 0
                        && (double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MaxValue < 1 && (double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MaxValue > 0
                        && dMin < dMax
                        && ((double)axis.Range.ScrollingRange.MaxValue == dMax || (double)axis.Range.ScrollingRange.MinValue == dMin))
                    {
                        // The scrolling range takes the unzoomed limits before the visible range
                        // is overwritten, so the user can still scroll over the full range
                        // afterwards.
                        axis.Range.ScrollingRange.MaxValue = (double)axis.Range.MaxValue;
                        axis.Range.ScrollingRange.MinValue = (double)axis.Range.MinValue;

                        // With a secondary range of 10..20 and a primary visible range of
                        // 0.2..0.6, dDiff is 10, so the new range is 12..16.
                        axis.Range.MaxValue = dMin + dDiff * (double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MaxValue;
                        axis.Range.MinValue = dMin + dDiff * (double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MinValue;
                    }
                }
                else if (chartControl.Diagram is XYDiagram)
                {
                    // 0<y<1
                    if ((double)((XYDiagram)chartControl.Diagram).AxisY.Range.MinValue < 1 && (double)((XYDiagram)chartControl.Diagram).AxisY.Range.MinValue > 0
                        && (double)((XYDiagram)chartControl.Diagram).AxisY.Range.MaxValue < 1 && (double)((XYDiagram)chartControl.Diagram).AxisY.Range.MaxValue > 0
                        && dMin < dMax
                        && ((double)axis.Range.ScrollingRange.MaxValue == dMax || (double)axis.Range.ScrollingRange.MinValue == dMin))
                    {
                        axis.Range.ScrollingRange.MaxValue = (double)axis.Range.MaxValue;
                        axis.Range.ScrollingRange.MinValue = (double)axis.Range.MinValue;

                        axis.Range.MaxValue = dMin + dDiff * (double)((XYDiagram)chartControl.Diagram).AxisY.Range.MaxValue;
                        axis.Range.MinValue = dMin + dDiff * (double)((XYDiagram)chartControl.Diagram).AxisY.Range.MinValue;
                    }
                }
            }
        }

        /// <summary>
        /// Calls ResizeValuesToChart for every series whose unit index, as a string, equals the
        /// axis name. Series.Tag must hold a DS300SeriesProperties. Any exception, such as a bad
        /// cast or an out-of-range device index, stops the loop and is shown in an error box.
        /// </summary>
        private void LimitSeriesPoints(Axis2D axis)
        {
            E_UNIT_IDX unitIdx = 0;
            try
            {
                for (int i = 0; i < chartControl.Series.Count; i++)
                {
                    var series = chartControl.Series[i];
                    var sp = (DS300SeriesProperties)series.Tag;
                    // The unit index is read from the live Modbus device table through the indices
                    // stored in the series tag.
                    unitIdx = ModbusData.Instance.aDevice[sp.i32Ds300Index].aOMValue[sp.i32ValueIndex].displayValueUnitIndex;
                    if (unitIdx.ToString() == axis.Name)
                        ResizeValuesToChart(axis, ref series);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Restores only the secondary axis that belongs to this series' unit. Nothing is restored
        /// or saved when _rangeList is null.
        /// </summary>
        private void ResetAxisY(Series series)
        {
            var sp = (DS300SeriesProperties)series.Tag;
            var unitIdx = ModbusData.Instance.aDevice[sp.i32Ds300Index].aOMValue[sp.i32ValueIndex].displayValueUnitIndex;
            if (_rangeList != null)
            {
                SecondaryAxisCollection secundaryAxisCollection = CurrentChartAxisYCollection;
                foreach (Axis2D axis in secundaryAxisCollection)
                {
                    if (_rangeList.ContainsKey(axis.Name) && axis.Name == unitIdx.ToString())
                    {
                        // For an automatic axis only Auto is set, and the visible limits are left
                        // to the chart.
                        if (_rangeList[axis.Name].Auto)
                            axis.Range.Auto = _rangeList[axis.Name].Auto;
                        else
                        {
                            axis.Range.Auto = _rangeList[axis.Name].Auto;
                            // Writing both the visible and the scrolling range with the stored
                            // limits undoes any zoom applied by SetAxisYPropZoom.
                            axis.Range.SetMinMaxValues(_rangeList[axis.Name].MinValue, _rangeList[axis.Name].MaxValue);
                            axis.Range.ScrollingRange.SetMinMaxValues(_rangeList[axis.Name].MinValue, _rangeList[axis.Name].MaxValue);
                        }
                    }
                }

                SaveAxisYProperties();
            }
        }

        /// <summary>
        /// Restores every secondary axis from _rangeList when the primary gauge axis is zoomed, and
        /// puts the gauge back to 0..1. SaveAxisYProperties runs even when there is no axis
        /// collection.
        /// </summary>
        private void ResetChartDiagramAxisY()
        {
            if (CurrentChartAxisYCollection != null)
            {
                // Resetting the gauge to 0..1 makes the zoom test false for the axes that follow.
                // This flag keeps the reset going for all remaining axes once the first one has
                // triggered it.
                bool primaryReset = false;
                foreach (Axis2D axis in CurrentChartAxisYCollection)
                {
                    if (chartControl.Diagram is SwiftPlotDiagram
                        && chartControl.Diagram is SwiftPlotDiagram)
                    {
                        // Unlike SetAxisYPropZoom, either limit lying strictly inside (0,1) is
                        // enough here. For example, a gauge of 0..0.5 is reset even though it was
                        // never mapped.
                        if (((double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MinValue < 1 && (double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MinValue > 0)
                             || ((double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MaxValue < 1 && (double)((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MaxValue > 0)
                             || primaryReset)
                        {
                            ((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MinValue = 0d;
                            ((SwiftPlotDiagram)chartControl.Diagram).AxisY.Range.MaxValue = 1d;
                            primaryReset = true;

                            // Axes without a stored entry keep their current range, but the gauge
                            // is still reset.
                            if (_rangeList != null && _rangeList.ContainsKey(axis.Name))
                            {
                                if (_rangeList[axis.Name].Auto)
                                    axis.Range.Auto = _rangeList[axis.Name].Auto;
                                else
                                {
                                    axis.Range.Auto = _rangeList[axis.Name].Auto;
                                    axis.Range.SetMinMaxValues(_rangeList[axis.Name].MinValue, _rangeList[axis.Name].MaxValue);
                                    axis.Range.ScrollingRange.SetMinMaxValues(_rangeList[axis.Name].MinValue, _rangeList[axis.Name].MaxValue);
                                }
                            }
                        }
                    }
                    else if (chartControl.Diagram is XYDiagram
                        && chartControl.Diagram is XYDiagram)
                    {
                        if (((double)((XYDiagram)chartControl.Diagram).AxisY.Range.MinValue < 1 && (double)((XYDiagram)chartControl.Diagram).AxisY.Range.MinValue > 0)
                            || ((double)((XYDiagram)chartControl.Diagram).AxisY.Range.MaxValue < 1 && (double)((XYDiagram)chartControl.Diagram).AxisY.Range.MaxValue > 0)
                            || primaryReset)
                        {
                            ((XYDiagram)chartControl.Diagram).AxisY.Range.MinValue = 0d;
                            ((XYDiagram)chartControl.Diagram).AxisY.Range.MaxValue = 1d;
                            primaryReset = true;

                            if (_rangeList != null && _rangeList.ContainsKey(axis.Name))
                            {
                                if (_rangeList[axis.Name].Auto)
                                    axis.Range.Auto = _rangeList[axis.Name].Auto;
                                else
                                {
                                    axis.Range.Auto = _rangeList[axis.Name].Auto;
                                    axis.Range.SetMinMaxValues(_rangeList[axis.Name].MinValue, _rangeList[axis.Name].MaxValue);
                                    axis.Range.ScrollingRange.SetMinMaxValues(_rangeList[axis.Name].MinValue, _rangeList[axis.Name].MaxValue);
                                }
                            }
                        }
                    }
                }
            }
            SaveAxisYProperties();
        }

        #endregion

        /// <summary>
        /// When true, copies the four zoom and scroll checkboxes onto the diagram. When false,
        /// turns all four off whatever the checkboxes say. Any diagram that is not an XYDiagram is
        /// handled as a SwiftPlotDiagram.
        /// </summary>
        private void ActivateDeactiveZoomScroll(bool xActivate)
        {
            try
            {
                if (chartControl.Diagram != null)
                {
                    if (xActivate)
                    {
                        if (chartControl.Diagram is XYDiagram)
                        {
                            var diagram = chartControl.Diagram as XYDiagram;
                            diagram.EnableAxisXScrolling = chkEnableAxisXScrolling.Checked;
                            diagram.EnableAxisXZooming = chkEnableAxisXZooming.Checked;
                            diagram.EnableAxisYScrolling = chkEnableAxisYScrolling.Checked;
                            diagram.EnableAxisYZooming = chkEnableAxisYZooming.Checked;
                        }
                        else
                        {
                            var diagram = chartControl.Diagram as SwiftPlotDiagram;
                            diagram.EnableAxisXScrolling = chkEnableAxisXScrolling.Checked;
                            diagram.EnableAxisXZooming = chkEnableAxisXZooming.Checked;
                            diagram.EnableAxisYScrolling = chkEnableAxisYScrolling.Checked;
                            diagram.EnableAxisYZooming = chkEnableAxisYZooming.Checked;
                        }
                    }
                    else
                    {
                        if (chartControl.Diagram is XYDiagram)
                        {
                            var diagram = chartControl.Diagram as XYDiagram;
                            diagram.EnableAxisXScrolling = false;
                            diagram.EnableAxisXZooming = false;
                            diagram.EnableAxisYScrolling = false;
                            diagram.EnableAxisYZooming = false;
                        }
                        else
                        {
                            var diagram = chartControl.Diagram as SwiftPlotDiagram;
                            diagram.EnableAxisXScrolling = false;
                            diagram.EnableAxisXZooming = false;
                            diagram.EnableAxisYScrolling = false;
                            diagram.EnableAxisYZooming = false;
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
        /// Returns true when CalcZoomViewType recommends the other diagram type for the start..end
        /// span. That means Line while a SwiftPlotDiagram is shown, or SwiftPlot while an XYDiagram
        /// is shown. It returns false when there is no diagram.
        /// </summary>
        private bool CheckSwitchDiagramType(DateTime start, DateTime end)
        {
            bool onDemand = false;
            if (chartControl.Diagram != null)
            {
                if (chartControl.Diagram is SwiftPlotDiagram)
                {
                    ViewType viewType = CalcZoomViewType(start, end, 0, 0);
                    if (viewType == ViewType.Line)
                    {
                        onDemand = true;
                    }
                    else
                        onDemand = false;
                }
                // This is a separate if, not an else-if, so if both type checks matched, this
                // branch's result would be the one returned.
                if (chartControl.Diagram is XYDiagram)
                {
                    ViewType viewType = CalcZoomViewType(start, end, 0, 0);
                    if (viewType == ViewType.SwiftPlot)
                        onDemand = true;
                    else
                        onDemand = false;
                }
            }

            return onDemand;
        }
        #endregion Datapoint-series

        #region Time-span-picker

        /// <summary>
        /// The names are added in calendar order, so the item index is the month number minus one.
        /// Calling this again would add the months a second time.
        /// </summary>
        private void InitCbMonth()
        {
            cbMonth.Items.Add(Properties.Resources.January);
            cbMonth.Items.Add(Properties.Resources.February);
            cbMonth.Items.Add(Properties.Resources.March);
            cbMonth.Items.Add(Properties.Resources.April);
            cbMonth.Items.Add(Properties.Resources.May);
            cbMonth.Items.Add(Properties.Resources.June);
            cbMonth.Items.Add(Properties.Resources.July);
            cbMonth.Items.Add(Properties.Resources.August);
            cbMonth.Items.Add(Properties.Resources.September);
            cbMonth.Items.Add(Properties.Resources.October);
            cbMonth.Items.Add(Properties.Resources.November);
            cbMonth.Items.Add(Properties.Resources.December);
        }

        /// <summary>
        /// The pickers' current values go in by ref, and GetDBStartEnd may replace them with the
        /// database's stored bounds. Whatever comes back is written to the pickers.
        /// </summary>
        private void ResetDateTimePickers()
        {
            DateTime start = dateTimePickerFrom.DateTime;
            DateTime end = dateTimePickerTo.DateTime;
            // If the handler leaves the values unchanged, the pickers simply keep what they
            // showed.
            DbHandler.Instance.GetDBStartEnd(ref start, ref end);
            dateTimePickerFrom.DateTime = start;
            dateTimePickerTo.DateTime = end;
        }

        /// <summary>
        /// Resets the pickers before ApplyRange runs, so the range applied is the database span.
        /// The custom tab is selected first, so the applied range matches the page the user sees.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            ResetDateTimePickers();
            tabControlTimeSpan.SelectedTab = tabPageCustom;
            ApplyRange();
        }

        #endregion Time-span-picker


        #region DATACONTEXT MENÜ

        /// <summary>
        /// Builds the configured database name followed by its stored start and end in parentheses,
        /// or returns an empty string when that name is not among the schemas.
        /// </summary>
        private string GetFileName()
        {
            string DbName = string.Empty;

            // Off the UI thread the call is posted back to the control and returns the empty
            // string at once. The result of the posted call is discarded.
            if (this.InvokeRequired)
            {
                MethodInvoker _myFilter = delegate ()
                {
                    GetFileName();
                };
                this.BeginInvoke(_myFilter);
            }
            else
            {
                try
                {
                    DateTime date1 = new DateTime();
                    DateTime date2 = new DateTime();

                    var schemaList = DbHandler.Instance.GetSchemas();
                    // A null schema list or a missing configured name leaves DbName empty.
                    if (schemaList != null && schemaList.Contains(Properties.Settings.Default.sDbName))
                    {
                        DbHandler.Instance.GetDBStartEnd(ref date1, ref date2);
                        DateTimeFormatInfo usDtfi = new DateTimeFormatInfo();
                        usDtfi = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                        // The "g" format gives a short date plus short time in the current UI
                        // culture, and the two bounds are joined by " - ".
                        string dbString = date1.ToString("g", usDtfi) + " - " + date2.ToString("g", usDtfi);
                        DbName = Properties.Settings.Default.sDbName + " (" + dbString + ")"; ;
                    }
                }
                catch (Exception)
                {
                    // Exceptions from the schema lookup or the date query go to the caller
                    // unchanged.
                    throw;
                }
            }
            return DbName;
        }

        #endregion DATACONTEXT MENÜ

        /// <summary>
        /// The signature takes a single ModbusEventArgs, so methods with that parameter can be
        /// passed to Invoke or BeginInvoke.
        /// </summary>
        delegate void UpdateReatlimeChartDelegate(ModbusEventArgs args);
    }
}
