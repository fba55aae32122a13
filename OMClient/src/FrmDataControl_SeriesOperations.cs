/*
 * Charts device values picked in a tree, either loaded from the database for a chosen time span or
 * plotted live, and keeps the chart's secondary Y axes and its two alarm strips in step with them.
 * A left double-click on the selected level-2 node runs AddSeriesClicked or RemoveSeriesClicked,
 * chosen by the node's image. Each of these locks chartControl.Series and wraps its work in
 * BeginUpdate/EndUpdate on both grids and the series collection. Adding opens a line-settings
 * dialog and writes the choices back into the node's Tag. It then loads from the database over the
 * span from GetSelectedStartAndEnd, or starts or extends live mode. The fields _start, _end,
 * _xIsRealtime and _xStopRealtime are shared between these paths and ApplyRange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Security.Policy;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraReports.UI;
using MySql.Data;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraCharts.Design;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.StyleFormatConditions;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using OMClient.Charting;
using DevExpress.Charts.Native;
using ZallaLin;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using ZallaLin.Extensions;
using DevExpress.XtraPrinting;


namespace OMClient
{
    public partial class FrmDataControl: UserControl
    {
        #region ChartAxisStrip

        /// <summary>
        /// Removes from CurrentChartAxisYCollection every axis that no charted series uses as its Y
        /// axis; when the chart has no Diagram yet, nothing is done.
        /// </summary>
        private void RemoveUnusedAxisY()
        {
            if (chartControl.Diagram != null)
            {
                // Gathers the Y axis of every series, so axes shared by several series appear more
                // than once before Distinct.
                var axisYList = new List<Axis2D>();
                foreach (var item in chartControl.Series)
                {
                    var axisYElement = (item as Series).View as IXYSeriesView2D;
                    var axisY = axisYElement.AxisY;
                    axisYList.Add(axisY);
                }
                var axisYListDistinct= axisYList.Distinct();
                // Axes to drop are first collected in a separate list, because removing them while
                // enumerating CurrentChartAxisYCollection would change the collection mid-loop.
                var axisYListToRemove=new List<Axis2D>();
                foreach (Axis2D axis in CurrentChartAxisYCollection)
                {
                    if (!axisYListDistinct.Contains(axis))
                    {
                        axisYListToRemove.Add(axis);
                    }
                }
                foreach (var axis in axisYListToRemove)
                {
                    CurrentChartAxisYCollection.Remove(axis);
                }
            }

        }

        /// <summary>
        /// Removes only the named axis, and only if no series still plots against it; if the name
        /// is not found, nothing changes.
        /// </summary>
        private void RemoveUnusedAxisY(string sAxisName)
        {
            var bRemoveAxis = true;
            if (CurrentChartAxisYCollection != null)
            {
                Axis2D axis = null;
                // The lookup by name is done for only two collection types; any other collection
                // leaves axis null, so nothing is removed.
                if (CurrentChartAxisYCollection is SecondaryAxisYCollection)
                {
                    axis = (CurrentChartAxisYCollection as SecondaryAxisYCollection).GetAxisByName(sAxisName);
                }
                else if (CurrentChartAxisYCollection is SwiftPlotDiagramSecondaryAxisYCollection)
                {
                    axis = (CurrentChartAxisYCollection as SwiftPlotDiagramSecondaryAxisYCollection).GetAxisByName(sAxisName);
                }
                if (axis != null)
                {
                    foreach (Series series in chartControl.Series)
                    {

                        // One series still using the axis is enough to keep it, so the scan stops
                        // at the first match.
                        if ((series.View as IXYSeriesView2D).AxisY.Equals(axis))
                        {
                            bRemoveAxis = false;
                            break;
                        }
                    }
                    if (bRemoveAxis)
                    {
                        CurrentChartAxisYCollection.Remove(axis);
                    }
                }
            }

        }
        #endregion
        #region chart_operation 
        /// <summary>
        /// Handles the add request for the selected tree node: shows the line settings and, on OK,
        /// charts the value from the database or in live mode.
        /// </summary>
        private void AddSeriesClicked()
        {
            // The lock and the update brackets keep the series collection and both grids from
            // redrawing or being changed halfway while the series is added.
            lock (chartControl.Series)
            {
                gridControlTabularRaw.BeginUpdate();
                gridControlTabular.BeginUpdate();
                chartControl.Series.BeginUpdate();
                #region new_series
                // The node's Tag holds the device index and value index, which pick the live value
                // record from ModbusData.
                var ds300SeriesProperties = (DS300SeriesProperties)treeView.SelectedNode.Tag;
                var ds300Data = ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex];

                // The dialog opens with the node's current line style, colour, marker, thickness
                // and alarm and statistic flags, so earlier choices are offered again.
                var chartLineSettings = new ChartLineSettings(ds300SeriesProperties.dashStyle,
                    ds300SeriesProperties.color,
                    ds300SeriesProperties.markerKind,
                    ds300SeriesProperties.i32Thickness,
                    ds300SeriesProperties.xHighlightAlarms,
                    ds300SeriesProperties.xShowAverage, ds300SeriesProperties.xShowMax, ds300SeriesProperties.xShowMin);


                if (chartLineSettings.ShowDialog(treeView) == DialogResult.OK)
                {
                    var sCaption = String.Format("{0} {1}", Properties.Resources.Loading, treeView.SelectedNode.Text);
                    // The wait dialog stays open only for the loading below and is closed when the
                    // using block ends.
                    using (var myWaitDialog = new WaitDialogForm(Properties.Resources.PleaseWait, sCaption, new System.Drawing.Size(i32WaitDialogFormWidth, 50), ParentForm))
                    {
                        SetTreeNodeImage(treeView.SelectedNode, true);
                        // Every choice from the dialog is copied back and valueKind is reset to
                        // None before the properties are stored in the node's Tag again.
                        ds300SeriesProperties.dashStyle = chartLineSettings.DashStyle;
                        ds300SeriesProperties.markerKind = chartLineSettings.MarkerKind;
                        ds300SeriesProperties.i32Thickness = chartLineSettings.Thickness;
                        ds300SeriesProperties.color = chartLineSettings.Color;
                        ds300SeriesProperties.xHighlightAlarms = chartLineSettings.HighlightAlarms;
                        ds300SeriesProperties.xShowAverage = chartLineSettings.ShowAverage;
                        ds300SeriesProperties.xShowMax = chartLineSettings.ShowMax;
                        ds300SeriesProperties.xShowMin = chartLineSettings.ShowMin;
                        ds300SeriesProperties.valueKind = E_DB_VALUE_KIND.None;
                        treeView.SelectedNode.Tag = ds300SeriesProperties;
                        if (tabControlTimeSpan.SelectedTab != tabPageRealTimeData)
                        {

                            // Any tab other than live data gives a fixed span, which is stored in
                            // the shared _start and _end fields.
                            GetSelectedStartAndEnd(out _start, out _end);
                            // Builds the value kinds to load from the ticked statistics: average
                            // maps to Value, maximum to Max, minimum to Min. For example, average
                            // and minimum ticked give [Value, Min]; with none ticked an empty
                            // array is passed.
                            var valueKindList = new List<E_DB_VALUE_KIND>();
                            if (ds300SeriesProperties.xShowAverage)
                            {
                                valueKindList.Add(E_DB_VALUE_KIND.Value);
                            }
                            if (ds300SeriesProperties.xShowMax)
                            {
                                valueKindList.Add(E_DB_VALUE_KIND.Max);
                            }
                            if (ds300SeriesProperties.xShowMin)
                            {
                                valueKindList.Add(E_DB_VALUE_KIND.Min);
                            }
                            // Zoom and scroll are switched off while the series loads and switched
                            // on again afterwards.
                            ActivateDeactiveZoomScroll(false);
                            LoadSeriesFromDB(ds300SeriesProperties, _start, _end, valueKindList.ToArray());
                            ActivateDeactiveZoomScroll(true);
                        }
                        else
                        {
                            if (!_xIsRealtime || chartControl.Series.Count == 0)
                            {
                                // When live mode is not yet running, or runs with nothing charted, it
                                // is started with the last 30 minutes. For example, at 10:00 the chart
                                // starts at 09:30. The live-mode start adds the charted series.
                                SwitchOnRealtimeMode(DateTime.Now.Add(new TimeSpan(0, -30, 0)), DateTime.Now);
                            }
                            else
                            {
                                // Live mode already shows other series, so only this one is added,
                                // with the value's display unit for its Y axis.
                                AddSeriesRealtime(ds300SeriesProperties, ds300Data.displayValueUnitIndex);
                            }
                        }
                    }
                }
                // These EndUpdate calls also run when the dialog is cancelled, closing the
                // brackets opened above.
                gridControlTabularRaw.EndUpdate();
                gridControlTabular.EndUpdate();
                chartControl.Series.EndUpdate();
                #endregion
            }
        }


        /// <summary>
        /// Sets the top and bottom chart strips from the value's two alarms, so the bands beyond
        /// each threshold are shaded and named after their alarm.
        /// </summary>
        private void SetAxisStrip(DS300SeriesProperties ds300SeriesProperties)
        {
            var ds300Data = ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex];
 
            // alarm1 and alarm2 are read from the same live value record that supplies the strip
            // names.
            var alarm1 = ds300Data.alarm1;
            var alarm2 = ds300Data.alarm2;

            // Both strips start with their limits disabled and pushed to the extremes of double,
            // so no limit from an earlier value is left behind. Visibility is set only by the
            // branches below.
            _topStrip.MaxLimit.Enabled = false;
            _topStrip.MinLimit.Enabled = false;
            _bottomStrip.MaxLimit.Enabled = false;
            _bottomStrip.MinLimit.Enabled = false;
            _topStrip.MaxLimit.AxisValue = double.MaxValue;
            _topStrip.MinLimit.AxisValue = double.MinValue;
            _bottomStrip.MaxLimit.AxisValue = double.MaxValue;
            _bottomStrip.MinLimit.AxisValue = double.MinValue;


            if (alarm1.xAlarm && alarm2.xAlarm)
            {
                //grössergleich /kleinergleich währendem grösser /kleiner
                if (( alarm1.alarmType==E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL ||alarm1.alarmType==E_ALARM_TYPE.ALARM_TYPE_IS_GREATER) &&
                    ( alarm2.alarmType==E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL||alarm2.alarmType==E_ALARM_TYPE.ALARM_TYPE_IS_LESS))
                {
                    // Upper alarm1 with lower alarm2: the top strip runs upward from alarm1's
                    // threshold and the bottom strip runs downward from alarm2's, both in the
                    // normal colour.
                    _topStrip.MinLimit.AxisValue = alarm1.fThresholdValue;
                    _topStrip.MaxLimit.Enabled = false;
                    _topStrip.MinLimit.Enabled = true;
                    _topStrip.Color = _stripColorNormal;

                    _topStrip.Name = GetStripName(ds300Data, alarm1);
                    _topStrip.Visible = true;

                    _bottomStrip.MaxLimit.AxisValue = alarm2.fThresholdValue;
                    _bottomStrip.MaxLimit.Enabled = true;
                    _bottomStrip.MinLimit.Enabled = false;
                    _bottomStrip.Color = _stripColorNormal;

                    _bottomStrip.Name = GetStripName(ds300Data, alarm2);
                    _bottomStrip.Visible = true;
                    return;
                }

                //kleiner/kleinergleich währendem grössergleich/grösser
                if ((alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL || alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS) &&
                   (alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL || alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_GREATER))
                {
                    // The same layout as above with the roles swapped: alarm2 gives the upper band
                    // and alarm1 the lower one.
                    _topStrip.MinLimit.AxisValue = alarm2.fThresholdValue;
                    _topStrip.MaxLimit.Enabled = false;
                    _topStrip.MinLimit.Enabled = true;
                    _topStrip.Color = _stripColorNormal;

                    _topStrip.Name = GetStripName(ds300Data, alarm2);
                    _topStrip.Visible = true;

                    _bottomStrip.MaxLimit.AxisValue = alarm1.fThresholdValue;
                    _bottomStrip.MaxLimit.Enabled = true;
                    _bottomStrip.MinLimit.Enabled = false;
                    _bottomStrip.Color = _stripColorNormal;

                    _bottomStrip.Name = GetStripName(ds300Data, alarm1);
                    _bottomStrip.Visible = true;
                    return;
                }

                //alarm1>alarm2
                if (( alarm1.alarmType==E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL ||alarm1.alarmType==E_ALARM_TYPE.ALARM_TYPE_IS_GREATER) &&
                    ( alarm2.alarmType== E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL|| alarm2.alarmType==E_ALARM_TYPE.ALARM_TYPE_IS_GREATER))
                {
                    // Both alarms are upper limits. For example, alarm1 at 80 and alarm2 at 60
                    // give a top strip from 80 upward in the normal colour and a pre-alarm bottom
                    // strip from 60 to 80, named after alarm2.
                    if (alarm1.fThresholdValue > alarm2.fThresholdValue)
                    {
                        _topStrip.MinLimit.AxisValue = alarm1.fThresholdValue;
                        _topStrip.MaxLimit.Enabled = false;
                        _topStrip.MinLimit.Enabled = true;
                        _topStrip.Color = _stripColorNormal;

                        _topStrip.Name = GetStripName(ds300Data, alarm1);
                        _topStrip.Visible = true;

                        _bottomStrip.MaxLimit.AxisValue = alarm1.fThresholdValue;
                        _bottomStrip.MinLimit.AxisValue = alarm2.fThresholdValue;
                        _bottomStrip.MaxLimit.Enabled = true;
                        _bottomStrip.MinLimit.Enabled = true;
                        _bottomStrip.Color = _stripColorPreAlarm;

                        _bottomStrip.Name = GetStripName(ds300Data, alarm2);
                        _bottomStrip.Visible = true;
                        return;
                    }

                    //alarm1<alarm2
                    if (alarm1.fThresholdValue < alarm2.fThresholdValue)
                    {
                        // alarm2 is the higher threshold here, so it starts the top strip and the
                        // band between the two thresholds is named after alarm1.
                        _topStrip.MinLimit.AxisValue = alarm2.fThresholdValue;
                        _topStrip.MaxLimit.Enabled = false;
                        _topStrip.MinLimit.Enabled = true;
                        _topStrip.Color = _stripColorNormal;

                        _topStrip.Name = GetStripName(ds300Data, alarm2);
                        _topStrip.Visible = true;

                        _bottomStrip.MaxLimit.AxisValue = alarm2.fThresholdValue;
                        _bottomStrip.MinLimit.AxisValue = alarm1.fThresholdValue;
                        _bottomStrip.MaxLimit.Enabled = true;
                        _bottomStrip.MinLimit.Enabled = true;
                        _bottomStrip.Color = _stripColorPreAlarm;

                        _bottomStrip.Name = GetStripName(ds300Data, alarm1);
                        _bottomStrip.Visible = true;
                        return;
                    }

                    //alarm1=alarm2
                    if (alarm1.fThresholdValue == alarm2.fThresholdValue)
                    {
                        // Equal upper thresholds leave no band between them, so only the top strip
                        // is shown.
                        _topStrip.MinLimit.AxisValue = alarm1.fThresholdValue;
                        _topStrip.MaxLimit.Enabled = false;
                        _topStrip.MinLimit.Enabled = true;
                        _topStrip.Color = _stripColorNormal;

                        _topStrip.Name = GetStripName(ds300Data, alarm1);
                        _topStrip.Visible = true;

                        _bottomStrip.Visible = false;
                        return;
                    }
                }

                if ((alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL || alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS) &&
                    (alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL || alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS))
                {
                    // Both alarms are lower limits. The pre-alarm band sits between the two
                    // thresholds and is drawn with the top band, named after the higher alarm.
                    if (alarm1.fThresholdValue > alarm2.fThresholdValue)
                    {
                        // For example, alarm1 at 20 and alarm2 at 10 give a pre-alarm top strip
                        // from 10 to 20 and a normal bottom strip below 10.
                        _topStrip.MaxLimit.AxisValue = alarm1.fThresholdValue;
                        _topStrip.MinLimit.AxisValue = alarm2.fThresholdValue;
                        _topStrip.MaxLimit.Enabled = true;
                        _topStrip.MinLimit.Enabled = true;
                        _topStrip.Color = _stripColorPreAlarm;

                        _topStrip.Name = GetStripName(ds300Data, alarm1);
                        _topStrip.Visible = true;

                        _bottomStrip.MaxLimit.AxisValue = alarm2.fThresholdValue;
                        _bottomStrip.MaxLimit.Enabled = true;
                        _bottomStrip.MinLimit.Enabled = false;
                        _bottomStrip.Color = _stripColorNormal;

                        _bottomStrip.Name = GetStripName(ds300Data, alarm2);
                        _bottomStrip.Visible = true;
                        return;
                    }
                    if (alarm1.fThresholdValue < alarm2.fThresholdValue)
                    {
                        // alarm2 is the higher lower limit here, so the pre-alarm band runs from
                        // alarm1 up to alarm2 and the bottom strip ends at alarm1.
                        _topStrip.MaxLimit.AxisValue = alarm2.fThresholdValue;
                        _topStrip.MinLimit.AxisValue = alarm1.fThresholdValue;
                        _topStrip.MaxLimit.Enabled = true;
                        _topStrip.MinLimit.Enabled = true;
                        _topStrip.Color = _stripColorPreAlarm;

                        _topStrip.Name = GetStripName(ds300Data, alarm2);
                        _topStrip.Visible = true;

                        _bottomStrip.MaxLimit.AxisValue = alarm1.fThresholdValue;
                        _bottomStrip.MaxLimit.Enabled = true;
                        _bottomStrip.MinLimit.Enabled = false;
                        _bottomStrip.Color = _stripColorNormal;

                        _bottomStrip.Name = GetStripName(ds300Data, alarm1);
                        _bottomStrip.Visible = true;
                        return;
                    }

                    if (alarm1.fThresholdValue == alarm2.fThresholdValue)
                    {
                        // Equal lower thresholds need only the bottom strip below the shared
                        // threshold.
                        _topStrip.Visible = false;
                        _bottomStrip.MaxLimit.AxisValue = alarm1.fThresholdValue;
                        _bottomStrip.MaxLimit.Enabled = true;
                        _bottomStrip.MinLimit.Enabled = false;
                        _bottomStrip.Color = _stripColorNormal;

                        _bottomStrip.Name = GetStripName(ds300Data, alarm1);
                        _bottomStrip.Visible = true;
                        return;
                    }

                }
            }
            else if (alarm1.xAlarm) //nur alarm1 aktiv
            {

                // With alarm1 alone as an upper limit, only the top strip is shown, from the
                // threshold upward.
                if (alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL || alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_GREATER)
                {
                    _topStrip.MinLimit.AxisValue = alarm1.fThresholdValue;
                    _topStrip.MinLimit.Enabled = true;
                    _topStrip.MaxLimit.Enabled = false;
                    _topStrip.Color = _stripColorNormal;

                    _topStrip.Name = GetStripName(ds300Data, alarm1);
                    _topStrip.Visible = true;
                    _bottomStrip.Visible = false;
                    return;
                }

                // With alarm1 alone as a lower limit, only the bottom strip is shown, from the
                // threshold downward.
                if (alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL || alarm1.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS)
                {
                    _topStrip.Visible = false;

                    _bottomStrip.MaxLimit.AxisValue = alarm1.fThresholdValue;
                    _bottomStrip.MinLimit.Enabled = false;
                    _bottomStrip.MaxLimit.Enabled = true;
                    _bottomStrip.Color = _stripColorNormal;

                    _bottomStrip.Name = GetStripName(ds300Data, alarm1);
                    _bottomStrip.Visible = true;
                    return;
                }

            }
            else if (alarm2.xAlarm) //nur alarm2 aktiv
            {

                // alarm2 alone is handled the same way as alarm1 alone.
                if (alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL || alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_GREATER)
                {
                    _topStrip.MinLimit.AxisValue = alarm2.fThresholdValue;
                    _topStrip.MinLimit.Enabled = true;
                    _topStrip.MaxLimit.Enabled = false;
                    _topStrip.Color = _stripColorNormal;

                    _topStrip.Name = GetStripName(ds300Data,alarm2);
                    _topStrip.Visible = true;
                    _bottomStrip.Visible = false;
                    return;
                }

                if (alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL || alarm2.alarmType == E_ALARM_TYPE.ALARM_TYPE_IS_LESS)
                {
                    _topStrip.Visible = false;

                    _bottomStrip.MaxLimit.AxisValue = alarm2.fThresholdValue;
                    _bottomStrip.MinLimit.Enabled = false;
                    _bottomStrip.MaxLimit.Enabled = true;
                    _bottomStrip.Color = _stripColorNormal;

                    _bottomStrip.Name = GetStripName(ds300Data,alarm2);
                    _bottomStrip.Visible = true;
                }
            }
            else //kein Alarm aktiv
            {
                // With neither alarm enabled both strips are hidden.
                _topStrip.Visible = false;
                _bottomStrip.Visible = false;
            }
        }
        /// <summary>
        /// Builds a strip name from the value's text, the alarm type's description and the
        /// threshold, separated by spaces.
        /// </summary>
        private string GetStripName(OMValue ds300data, Alarm alarm)
        {
            return String.Format("{0} {1} {2}",ds300data, alarm.alarmType.ToDescription(),alarm.fThresholdValue);
        }
        

        /// <summary>
        /// Takes the selected node's series off the chart and stores fresh properties in its Tag,
        /// keeping colour, marker, thickness and flags but with DashStyle.Empty and valueKind None.
        /// </summary>
        private void RemoveSeriesClicked()
        {
            lock (chartControl.Series)
            {
                gridControlTabularRaw.BeginUpdate();
                gridControlTabular.BeginUpdate();
                chartControl.Series.BeginUpdate();
                var ds300SeriesProperties = (DS300SeriesProperties)treeView.SelectedNode.Tag;
                var ds300Data = ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex];
                SetTreeNodeImage(treeView.SelectedNode, false);
                RemoveSeries(ds300Data, ds300SeriesProperties);
                // The valueKind argument is an assignment: it sets the old properties' valueKind
                // to None and passes None to the new object.
                var newDS300SeriesProperties = new DS300SeriesProperties(ds300SeriesProperties.i32Ds300Index,
                                                                        ds300SeriesProperties.i32ValueIndex,
                                                                        DashStyle.Empty,
                                                                        ds300SeriesProperties.color,
                                                                        ds300SeriesProperties.markerKind,
                                                                        ds300SeriesProperties.i32Thickness,
                                                                        ds300SeriesProperties.xHighlightAlarms,
                                                                        ds300SeriesProperties.valueKind = E_DB_VALUE_KIND.None,
                                                                        ds300SeriesProperties.xShowAverage, ds300SeriesProperties.xShowMax, ds300SeriesProperties.xShowMin);
                treeView.SelectedNode.Tag = newDS300SeriesProperties;
                gridControlTabularRaw.EndUpdate();
                gridControlTabular.EndUpdate();
                chartControl.Series.EndUpdate();
            }

        }

        #endregion
        #region treeview_operations
        /// <summary>
        /// Only a left double-click on a level-2 node that is also the selected node acts, so
        /// clicks on group nodes are ignored.
        /// </summary>
        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left &&
                    e.Clicks >= 2 &&
                    e.Node.Level == 2 &&
                    e.Node.Equals(treeView.SelectedNode))
                {
                    //add
                    if (e.Node.ImageIndex == (int)E_TREEVIEW_IMAGE_LIST.Active)
                    {
                        AddSeriesClicked();
                    }
                    else
                    {
                        RemoveSeriesClicked();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while adding or removing is shown to the user with the full
                // exception text instead of escaping the event handler.
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region TimeSpan
        /// <summary>
        /// Returns the span chosen on the time-span tabs in start and end, and returns true only
        /// for the live-data tab. With no known tab selected, both are the current time and the
        /// result is false.
        /// </summary>
        private bool GetSelectedStartAndEnd(out DateTime start, out DateTime end)
        {
            start = DateTime.Now;
            end = start;
            if (tabControlTimeSpan.SelectedTab == tabPageDay)
            {
                // The day span keeps the picker's time of day and drops only milliseconds. For
                // example, 08:15:30.250 gives a start of 08:15:30.000 and an end of 08:15:29.999
                // on the next day.
                start = dateTimePickerDay.DateTime.AddMilliseconds(-dateTimePickerDay.DateTime.Millisecond);
                end = dateTimePickerDay.DateTime.AddMilliseconds(-dateTimePickerDay.DateTime.Millisecond).AddDays(1).AddMilliseconds(-1);
                return false;
            }
            else if (tabControlTimeSpan.SelectedTab == tabPageCalendarWeek)
            {
                // A week spans seven days from its first date, ending 1 ms before the following
                // week starts.
                start = DateTimeUtil.GetFirstDateOfWeek((int)numericUpDownCalendarWeekYear.Value, (int)numericUpDownCalendarWeek.Value);
                end = start.AddDays(7).AddMilliseconds(-1);
                return false;
            }
            else if (tabControlTimeSpan.SelectedTab == tabPageMonth)
            {
                // cbMonth is zero-based, so index 1 gives February; the span runs from midnight on
                // the 1st to 23:59:59.999 on the month's last day.
                start = new DateTime((int)numericUpDownMonthYear.Value, cbMonth.SelectedIndex + 1, 1);
                end = start.AddMonths(1).AddMilliseconds(-1);
                return false;
            }
            else if (tabControlTimeSpan.SelectedTab == tabPageCustom)
            {
                // Custom spans are taken from the two pickers as they are, without any ordering
                // check.
                start = dateTimePickerFrom.DateTime;
                end = dateTimePickerTo.DateTime;
                return false;
            }
            else if (tabControlTimeSpan.SelectedTab == tabPageRealTimeData)
            {
                // Live data uses the last hour up to now.
                start = DateTime.Now.Subtract(new TimeSpan(1, 0, 0));
                end = DateTime.Now;
                return true;
            }
            return false;
        }

        private void btnApplyRange_Click(object sender, EventArgs e)
        {
            try
            {
                // Applying a span by hand clears _xAutoRange before the range is applied.
                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies the selected tab's span, switching live mode on or off to match and setting the
        /// start/stop button text from _xStopRealtime.
        /// </summary>
        private void ApplyRange()
        {
            if (GetSelectedStartAndEnd(out _start, out _end))
            {
                if (!_xIsRealtime)
                {
                    // Entering live mode starts it over the live span. The button offers Stop only
                    // if live updates have not been halted.
                    SwitchOnRealtimeMode(_start, _end);
                    if (!_xStopRealtime)
                    {
                        btnRealtimeStartStop.Text = Properties.Resources.Stop;
                    }
                }
                else
                {
                    // Live mode is already running, so only the button text is corrected when
                    // updates are halted.
                    if (_xStopRealtime)
                    {
                        btnRealtimeStartStop.Text = Properties.Resources.Continue;
                    }
                }
            }
            else
            {
                if (_xIsRealtime)
                {
                    // A fixed span ends live mode before the range below is applied.
                    SwitchOffRealtimeMode();
                    if (_xStopRealtime)
                    {
                        btnRealtimeStartStop.Text = Properties.Resources.Continue;
                    }
                }
                else
                {
                    if (!_xStopRealtime)
                    {
                        btnRealtimeStartStop.Text = Properties.Resources.Stop;
                    }
                }
                // A fixed span is applied with no limit type.
                ApplyRange(_start, _end, new LimitProperties { eLimitType = E_TIMESPAN_LIMIT_TYPE.None });
            }
        }

        /// <summary>
        /// Creates a live swift-plot series for one device value and attaches it to a Y axis
        /// matching the given unit.
        /// </summary>
        private void AddSeriesRealtime(DS300SeriesProperties ds300SeriesProperties, E_UNIT_IDX unit)
        {
            // The series is named after the value's sName, and its Tag holds the same properties
            // object that sits on the tree node.
            var dataSource = ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex].sName;
            var series = new Series(dataSource, ViewType.SwiftPlot);
            series.ArgumentScaleType = ScaleType.DateTime;
            series.ValueScaleType = ScaleType.Numerical;
            series.Tag = ds300SeriesProperties;
            (series.View as SwiftPlotSeriesView).LineStyle.DashStyle = ds300SeriesProperties.dashStyle;
            (series.View as SwiftPlotSeriesView).LineStyle.Thickness = ds300SeriesProperties.i32Thickness;
            (series.View as SwiftPlotSeriesView).Color = ds300SeriesProperties.color;
            chartControl.Series.Add(series);
            if (chartControl.Diagram == null)
            {
                // Ending the update applies the new series before the pruning runs, because
                // RemoveUnusedAxisY skips all work while Diagram is null. BeginUpdate then reopens
                // the caller's update, which AddSeriesClicked closes later.
                chartControl.Series.EndUpdate();
                RemoveUnusedAxisY();
                chartControl.Series.BeginUpdate();
            }
            // The axis is assigned after the series is in the chart, passing the value's unit, its
            // properties and false.
            AsignAxisY(series, unit, ds300SeriesProperties, false);
        }
        #endregion
    }
}
