/*
 * Applies the line settings dialog to the value selected in the tree and opens alarm dialogs for
 * it. The settings handler copies the dialog's choices into the node's DS300SeriesProperties. It
 * then walks every chart series with the same device and value index and restyles, retags or
 * removes each one by its value kind. Finally it loads from the database only the value kinds that
 * were newly switched on. UpdateSeriesStyle is the shared helper that writes dash, thickness,
 * color and marker onto a line view, and the grids and chart series stay in BeginUpdate for the
 * whole change, released in finally.
 */
using System.ServiceModel.Channels;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraGrid.Columns;
using OMClient.Charting;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OMClient
{
    public partial class FrmDataControl
    {
        /// <summary>
        /// Handles the line settings menu item for the node selected in the tree. The Tag is cast
        /// directly, so a node whose Tag is not a DS300SeriesProperties throws
        /// InvalidCastException, which the outer catch reports in a message box.
        /// </summary>
        private void toolStripMenuItemSettings_Click(object sender, EventArgs e)
        {
            try
            {
                var tag = (DS300SeriesProperties)treeView.SelectedNode.Tag;

                // The dialog is seeded with the node's current settings so that unchanged fields
                // come back exactly as they were.
                var chartLineSettings = new ChartLineSettings(tag.dashStyle, tag.color, tag.markerKind, tag.i32Thickness, tag.xHighlightAlarms, tag.xShowAverage, tag.xShowMax, tag.xShowMin);
                var dialogResult = chartLineSettings.ShowDialog(this);
                // Cancel leaves the tag, the chart and the grids untouched.
                if (dialogResult == DialogResult.OK)
                {
                    // Update tab control grid views
                    gridControlTabularRaw.BeginUpdate();
                    gridControlTabular.BeginUpdate();
                    chartControl.Series.BeginUpdate();
                    // This try pairs with the finally below, so the three EndUpdate calls run even
                    // when restyling or loading from the database fails.
                    try
                    {


                    var message = string.Format("{0} {1}", Properties.Resources.Updating, treeView.SelectedNode.Text);
                    using (var progressDiagForm = new WaitDialogForm(
                        Properties.Resources.PleaseWait,
                        message,
                        new Size(i32WaitDialogFormWidth, 50),
                        ParentForm
                    ))
                    {
                        // Collect the series belonging to the selected value
                        var series2Change = new List<Series>();
                        // Matching series are copied into a list first because the loop further
                        // down removes some of them from chartControl.Series, which cannot be done
                        // while enumerating that collection. One value can own one series per
                        // value kind (None, Value, Max, Min), all sharing the device and value
                        // index.
                        foreach (Series serie in chartControl.Series)
                        {
                            if (((DS300SeriesProperties)serie.Tag).i32Ds300Index == tag.i32Ds300Index
                                && ((DS300SeriesProperties)serie.Tag).i32ValueIndex == tag.i32ValueIndex)
                            {
                                series2Change.Add(serie);
                            }
                        }


                        // Remove alarm axistrips
                        if ((!chartLineSettings.HighlightAlarms && tag.xHighlightAlarms) ||
                            (!chartLineSettings.ShowAverage && tag.xHighlightAlarms))
                        {
                            // This still sees the tag's previous flags, so it has to run before
                            // the assignments below overwrite them.
                            RemoveAllAxisStrips(tag);
                        }

                        // Update the values of the tag
                        tag.dashStyle = (chartLineSettings.DashStyle);
                        tag.color = (chartLineSettings.Color);
                        tag.markerKind = (chartLineSettings.MarkerKind);
                        tag.i32Thickness = (chartLineSettings.Thickness);
                        tag.xHighlightAlarms = (chartLineSettings.HighlightAlarms);
                        tag.xShowAverage = (chartLineSettings.ShowAverage);
                        tag.xShowMax = (chartLineSettings.ShowMax);
                        tag.xShowMin = (chartLineSettings.ShowMin);
                        // DS300SeriesProperties is a value type (the alarm handler casts to it as
                        // a nullable), so tag is an unboxed copy; writing it back to the node is
                        // what makes the new settings persist.
                        treeView.SelectedNode.Tag = tag;


                        // Update the series in the chart
                        foreach (Series series in series2Change)
                        {
                            // Each series keeps its own kind. Value, Max and Min series are
                            // removed when their option is now off and restyled otherwise; Max and
                            // Min always draw dotted whatever dash style was chosen.
                            switch (((DS300SeriesProperties)series.Tag).valueKind)
                            {
                                case E_DB_VALUE_KIND.None:
                                {
                                    UpdateSeriesStyle(series, chartLineSettings.DashStyle, chartLineSettings.Thickness, chartLineSettings.Color,
                                        chartLineSettings.MarkerKind);
                                    // Copying the struct gives the series the new shared settings
                                    // while it keeps its own valueKind.
                                    var tag1 = tag;
                                    tag1.valueKind = E_DB_VALUE_KIND.None;
                                    series.Tag = tag1;

                                    // Update AxisY
                                    if (chartLineSettings.HighlightAlarms)
                                    {
                                        // Axis Y is reassigned by the value's display unit index
                                        // from the device table, and only when alarms are
                                        // highlighted.
                                        AsignAxisY(series, ModbusData.Instance.aDevice[tag.i32Ds300Index].
                                            aOMValue[tag.i32ValueIndex].displayValueUnitIndex, tag, false);
                                    }

                                    break;
                                }
                                case E_DB_VALUE_KIND.Value:
                                    if (!chartLineSettings.ShowAverage)
                                    {
                                        chartControl.Series.Remove(series);
                                    }
                                    else
                                    {
                                        UpdateSeriesStyle(series,
                                            chartLineSettings.DashStyle, chartLineSettings.Thickness, chartLineSettings.Color, chartLineSettings.MarkerKind);
                                        var tag1 = tag;
                                        tag1.valueKind = E_DB_VALUE_KIND.Value;
                                        series.Tag = tag1;
                                    }
                                    break;
                                case E_DB_VALUE_KIND.Max:
                                    if (!chartLineSettings.ShowMax)
                                    {
                                        chartControl.Series.Remove(series);
                                    }
                                    else
                                    {
                                        UpdateSeriesStyle(
                                            series, DashStyle.Dot, chartLineSettings.Thickness,
                                            chartLineSettings.Color, chartLineSettings.MarkerKind);
                                        var tag1 = tag;
                                        tag1.valueKind = E_DB_VALUE_KIND.Max;
                                        series.Tag = tag1;
                                    }
                                    break;
                                case E_DB_VALUE_KIND.Min:
                                    if (!chartLineSettings.ShowMin)
                                    {
                                        chartControl.Series.Remove(series);
                                    }
                                    else
                                    {
                                        UpdateSeriesStyle(
                                            series, DashStyle.Dot, chartLineSettings.Thickness,
                                            chartLineSettings.Color, chartLineSettings.MarkerKind);
                                        var tag1 = tag;
                                        tag1.valueKind = E_DB_VALUE_KIND.Min;
                                        series.Tag = tag1;
                                    }
                                    break;
                            }
                        }

                        // Update TabularGrid AxisY columns
                        SetTabularGridDatasource(true);




                        // Collects only the kinds that are switched on but have no series yet.
                        // Example: average and Max were shown and the user now also ticks Min; the
                        // Value and Max series are found in series2Change, so the list becomes
                        // [Min] and only Min is read from the database.
                        var valueKindList = new List<E_DB_VALUE_KIND>();
                        if (chartLineSettings.ShowAverage)
                        {
                            // Check if series is already present
                            var found = false;
                            // A Value series still listed here was kept, because it is removed
                            // only when ShowAverage is off; an existing average just gets its axis
                            // Y refreshed.
                            foreach (Series serie in series2Change)
                            {
                                if (((DS300SeriesProperties)serie.Tag).valueKind == E_DB_VALUE_KIND.Value)
                                {
                                    found = true;

                                    // Update AxisY
                                    if (chartLineSettings.HighlightAlarms)
                                    {
                                        AsignAxisY(serie, ModbusData.Instance.aDevice[tag.i32Ds300Index].
                                            aOMValue[tag.i32ValueIndex].displayValueUnitIndex, tag, false);
                                    }
                                    break;
                                }
                            }

                            if (!found)
                            {
                                valueKindList.Add(E_DB_VALUE_KIND.Value);
                            }
                        }

                        if (chartLineSettings.ShowMax)
                        {
                            // Check if series is already present
                            var found = false;
                            foreach (Series serie in series2Change)
                            {
                                if (((DS300SeriesProperties)serie.Tag).valueKind == E_DB_VALUE_KIND.Max)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                valueKindList.Add(E_DB_VALUE_KIND.Max);
                            }
                        }

                        if (chartLineSettings.ShowMin)
                        {
                            // Check if series is already present
                            var found = false;
                            foreach (Series serie in series2Change)
                            {
                                if (((DS300SeriesProperties)serie.Tag).valueKind == E_DB_VALUE_KIND.Min)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (!found)
                            {
                                valueKindList.Add(E_DB_VALUE_KIND.Min);
                            }
                        }




                        // Zoom and scroll are switched off while the new series load over the
                        // range held in _start and _end, and switched on again afterwards.
                        ActivateDeactiveZoomScroll(false);
                        LoadSeriesFromDB(tag, _start, _end, valueKindList.ToArray());
                        ActivateDeactiveZoomScroll(true);
                    }


                    }
                    finally
                    {
                        // Update tab control grid views
                        gridControlTabularRaw.EndUpdate();
                        gridControlTabular.EndUpdate();
                        chartControl.Series.EndUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes line style, thickness and color onto a series view and, when the view also draws
        /// points, the marker kind. The view is cast to ILineSeriesView and
        /// XYDiagram2DSeriesViewBase, so other view types throw; the exception is shown in a
        /// message box and not rethrown, so the caller goes on with the next series.
        /// </summary>
        private void UpdateSeriesStyle(Series series, DashStyle dashStyle, int i32Thickness, Color color, MarkerKind markerKind)
        {
            try
            {
                // With no diagram the series is left as it is.
                if (chartControl.Diagram != null)
                {
                    ((ILineSeriesView)series.View).LineStyle.DashStyle = dashStyle;
                    ((ILineSeriesView)series.View).LineStyle.Thickness = i32Thickness;
                    ((XYDiagram2DSeriesViewBase)series.View).Color = color;
                    if (series.View is IPointSeriesView)
                    {
                        (series.View as IPointSeriesView).Marker.Kind = markerKind;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void alarmsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only forwards when the grandparent control is the Main form; otherwise nothing
                // happens.
                if (Parent.Parent is Main)
                {
                    (Parent.Parent as Main).ShowAlarmsWindow();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripMenuItemConfigureAlarm_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike the settings handler this uses a nullable cast, so a node whose Tag is
                // not a DS300SeriesProperties yields null and no dialog opens.
                var tag = treeView.SelectedNode.Tag as DS300SeriesProperties?;
                if (tag != null)
                {
                    // The alarm dialog is keyed by the value's database ID, looked up from the
                    // device and value indexes held in the tag.
                    var i32ValueID = ModbusData.Instance.aDevice[tag.Value.i32Ds300Index].aOMValue[tag.Value.i32ValueIndex].i32ValueID;
                    // _access is passed by reference, so the dialog is able to reassign the form's
                    // access object.
                    var form = new AlarmConfiguration(ref _access, i32ValueID);
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
