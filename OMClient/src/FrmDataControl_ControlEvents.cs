/*
 * Handles the user-interface events of the data view, which shows measured values as a chart and
 * as a table. Scroll and zoom check boxes and menu items mirror one another and apply to the
 * chart's diagram. Navigation buttons for day, calendar week, month and custom range move the
 * selected period, clear _xAutoRange and call ApplyRange. ValueChanged receives device values,
 * marshals them with Invoke to UpdateRealtimeChart, and that method appends points and trims old
 * ones while _xIsRealtime is true and _xStopRealtime is false. Tree-node context menus add or
 * remove series and open the Y-axis settings dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OMClient
{
    public partial class FrmDataControl : System.Windows.Forms.UserControl
    {
        #region Zeitintervall
        /// <summary>
        /// Copies the four check boxes into the diagram and into the matching menu items. The
        /// X-axis flags are left alone in realtime mode, where UpdateRealtimeChart sets the X range
        /// itself on every update.
        /// </summary>
        private void cbScrollingAndZoomingOptions_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // With no diagram yet, only the menu items are synced.
                if (chartControl.Diagram != null)
                {
                    if (!_xIsRealtime)
                    {
                        ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisXScrolling = chkEnableAxisXScrolling.Checked;
                        ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisXZooming = chkEnableAxisXZooming.Checked;
                    }
                    ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisYScrolling = chkEnableAxisYScrolling.Checked;
                    ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisYZooming = chkEnableAxisYZooming.Checked;
                }
                // In WinForms, setting Checked to the value it already has raises no
                // CheckedChanged, so this two-way mirroring with the menu handler stops after one
                // round.
                xaxisScrollingToolStripMenuItem.Checked = chkEnableAxisXScrolling.Checked;
                xaxisZoomingToolStripMenuItem.Checked = chkEnableAxisXZooming.Checked;
                yaxisScrollingToolStripMenuItem.Checked = chkEnableAxisYScrolling.Checked;
                yaxisZoomingToolStripMenuItem.Checked = chkEnableAxisYZooming.Checked;


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Mirror of cbScrollingAndZoomingOptions_CheckedChanged with the roles swapped: the menu
        /// items are the source, and the check boxes and the diagram follow.
        /// </summary>
        private void toolStripScrollingAndZoomingOptions_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (chartControl.Diagram != null)
                {
                    if (!_xIsRealtime)
                    {
                        ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisXScrolling = xaxisScrollingToolStripMenuItem.Checked;
                        ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisXZooming = xaxisZoomingToolStripMenuItem.Checked;
                    }
                    ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisYScrolling = yaxisScrollingToolStripMenuItem.Checked;
                    ((DevExpress.XtraCharts.XYDiagram2D)chartControl.Diagram).EnableAxisYZooming = yaxisZoomingToolStripMenuItem.Checked;
                }
                chkEnableAxisXScrolling.Checked = xaxisScrollingToolStripMenuItem.Checked;
                chkEnableAxisXZooming.Checked = xaxisZoomingToolStripMenuItem.Checked;
                chkEnableAxisYScrolling.Checked = yaxisScrollingToolStripMenuItem.Checked;
                chkEnableAxisYZooming.Checked = yaxisZoomingToolStripMenuItem.Checked;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
      
        /// <summary>
        /// Takes the X range the user has scrolled or zoomed to and makes it the custom timespan,
        /// so the same period can then be moved with the custom previous/next buttons.
        /// </summary>
        private void applyCurrentTimespanToolStripMenuItemChart_Click(object sender, System.EventArgs e)
        {

            try
            {
                if (chartControl.Diagram == null)
                {
                    return;
                }

                // The axis range holds objects, so Convert.ToDateTime turns the min and max into
                // the new _start and _end.
                DevExpress.XtraCharts.Axis2D xAxis = CurrentChartAxisX;

                _start = Convert.ToDateTime(xAxis.Range.MinValue);
                _end = Convert.ToDateTime(xAxis.Range.MaxValue);
                // Switching to the custom tab and filling both pickers keeps the controls in step
                // with _start and _end.
                tabControlTimeSpan.SelectedTab = tabPageCustom;
                dateTimePickerFrom.DateTime = _start;
                dateTimePickerTo.DateTime = _end;
                // Clearing _xAutoRange stops automatic ranging from replacing the fixed period
                // that is applied next.
                _xAutoRange = false;
                // ApplyRange runs between a deactivate and a reactivate of zoom and scroll, and
                // the Y limits passed to it use limit type None.
                ActivateDeactiveZoomScroll(false);
                Charting.LimitProperties stAxisYLimitProperties = new Charting.LimitProperties();
                stAxisYLimitProperties.eLimitType = Charting.E_TIMESPAN_LIMIT_TYPE.None;
                ApplyRange(_start, _end, stAxisYLimitProperties);
                ActivateDeactiveZoomScroll(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Switch from Chart and Grid to Grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void switchToTableToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                tabControlDisplayStyle.SelectedTab = tabPageTabularView;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switch from Chart and Grid to Chart
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void switchToChartToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                tabControlDisplayStyle.SelectedTab = tabPageChartView;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Zeitraum
        #region Calendar week
        /// <summary>
        /// A changed year changes how many calendar weeks the week box can take.
        /// </summary>
        private void numericUpDownCalendarWeekYear_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                numericUpDownCalendarWeek.Maximum = GetMaximumCalendarWeek((int)numericUpDownCalendarWeekYear.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Returns the week number that the current culture's calendar gives 31 December of the
        /// year, using that culture's CalendarWeekRule and FirstDayOfWeek, and uses it as the last
        /// week of the year.
        /// </summary>
        private int GetMaximumCalendarWeek(int year)
        {
            System.DateTime dtLastYear = new System.DateTime(year, 12, 31);
            System.Globalization.DateTimeFormatInfo format_info = System.Globalization.DateTimeFormatInfo.CurrentInfo;
            return format_info.Calendar.GetWeekOfYear(dtLastYear, format_info.CalendarWeekRule, format_info.FirstDayOfWeek);
        }

        /// <summary>
        /// Uses the calendar of CurrentCulture, but the week rule and first day of
        /// CurrentUICulture, whereas GetMaximumCalendarWeek takes all three from the current
        /// culture.
        /// </summary>
        private int GetWeekNumber(DateTime dateTime)
        {
            int weekNumber = System.Globalization.CultureInfo.CurrentCulture.Calendar
                .GetWeekOfYear(dateTime, System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.CalendarWeekRule,
                System.Threading.Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FirstDayOfWeek);
            return weekNumber;
        }
        #endregion

        #region Buttons

        /// <summary>
        /// Moves the selected day forward by one and redraws that day.
        /// </summary>
        private void btnNextDay_Click(object sender, System.EventArgs e)
        {
            try
            {
                // AddDays moves across month and year ends, e.g. 31 Dec goes to 1 Jan of the next
                // year.
                dateTimePickerDay.DateTime = this.dateTimePickerDay.DateTime.AddDays(1);
                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Moves the selected day back by one and redraws that day.
        /// </summary>
        private void btnPreviousDay_Click(object sender, System.EventArgs e)
        {

            try
            {
                dateTimePickerDay.DateTime = this.dateTimePickerDay.DateTime.AddDays(-1);
                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Moves forward one calendar week and rolls over to week 1 of the next year when the
        /// current year's last week is passed.
        /// </summary>
        private void btnNextCalendarWeek_Click(object sender, System.EventArgs e)
        {
            try
            {

                if ((numericUpDownCalendarWeek.Value + 1) > GetMaximumCalendarWeek((int)numericUpDownCalendarWeekYear.Value))
                {
                    // The maximum is raised to the next year's week count before the year changes.
                    numericUpDownCalendarWeek.Maximum = GetMaximumCalendarWeek((int)numericUpDownCalendarWeekYear.Value + 1);
                    numericUpDownCalendarWeek.Value = 1;
                    numericUpDownCalendarWeekYear.Value++;
                }
                else
                {
                    // The else branch is taken only while the week is below the year's last week,
                    // so the increment stays within Maximum.
                    numericUpDownCalendarWeek.Value++;
                }
                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Moves back one calendar week and rolls over to the previous year's last week when week 1
        /// is passed.
        /// </summary>
        private void btnPreviousCalendarWeek_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((numericUpDownCalendarWeek.Value - 1) <= 0)
                {
                    // The maximum must be set before the value, because NumericUpDown throws if
                    // Value exceeds Maximum. For example, going back from week 1 into a year with
                    // 53 weeks while Maximum is 52 would fail without this step.
                    numericUpDownCalendarWeek.Maximum = GetMaximumCalendarWeek((int)numericUpDownCalendarWeekYear.Value - 1);
                    numericUpDownCalendarWeek.Value = GetMaximumCalendarWeek((int)numericUpDownCalendarWeekYear.Value - 1);
                    // The year changes after the week is set, so any recomputation of Maximum that
                    // the year change triggers finds the week already valid.
                    numericUpDownCalendarWeekYear.Value--;
                }
                else
                {
                    numericUpDownCalendarWeek.Value--;
                }

                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Steps to the next month, treating cbMonth's indexes 0 to 11 as January to December.
        /// </summary>
        private void btnNextMonth_Click(object sender, System.EventArgs e)
        {
            try
            {
                // After index 11 (December) comes index 0 (January) of the next year.
                if ((cbMonth.SelectedIndex + 1) > 11)
                {
                    cbMonth.SelectedIndex = 0;
                    numericUpDownMonthYear.Value++;
                }
                else
                {
                    // The "+ +1" is a unary plus, so this is simply the next index.
                    cbMonth.SelectedIndex = cbMonth.SelectedIndex + +1;
                }
                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Steps to the previous month. Index 0 (January) wraps to 11 (December) of the previous
        /// year.
        /// </summary>
        private void btnPreviousMonth_Click(object sender, System.EventArgs e)
        {
            try
            {
                if ((cbMonth.SelectedIndex - 1) <= -1)
                {
                    cbMonth.SelectedIndex = 11;
                    numericUpDownMonthYear.Value--;
                }
                else
                {
                    cbMonth.SelectedIndex = cbMonth.SelectedIndex - 1;
                }


                _xAutoRange = false;

                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Shifts the custom range forward by its own length. For example, 08:00 to 10:00 becomes
        /// 10:00 to 12:00.
        /// </summary>
        private void btnNextCustomTimespan_Click(object sender, System.EventArgs e)
        {
            try
            {
                TimeSpan TimespanDiff;
                TimespanDiff = dateTimePickerTo.DateTime.Subtract(dateTimePickerFrom.DateTime);
                TimespanDiff.Subtract(TimeSpan.FromMilliseconds(TimespanDiff.Milliseconds));

                // Both ends move by the same difference taken before either picker changes, so the
                // length of the range stays the same.
                dateTimePickerFrom.DateTime = dateTimePickerFrom.DateTime.Add(TimespanDiff);
                dateTimePickerTo.DateTime = dateTimePickerTo.DateTime.Add(TimespanDiff);
                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Shifts the custom range back by its own length. For example, 08:00 to 10:00 becomes
        /// 06:00 to 08:00.
        /// </summary>
        private void btnPreviousCustomTimespan_Click(object sender, System.EventArgs e)
        {
            try
            {
                TimeSpan TimespanDiff;
                TimespanDiff = dateTimePickerTo.DateTime.Subtract(dateTimePickerFrom.DateTime);
                TimespanDiff.Subtract(TimeSpan.FromMilliseconds(TimespanDiff.Milliseconds));

                dateTimePickerFrom.DateTime = dateTimePickerFrom.DateTime.Subtract(TimespanDiff);
                dateTimePickerTo.DateTime = dateTimePickerTo.DateTime.Subtract(TimespanDiff);
                _xAutoRange = false;
                ApplyRange();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Toggles realtime updating. The two flags are always set to opposite values, and
        /// UpdateRealtimeChart adds points only when _xIsRealtime is true and _xStopRealtime is
        /// false.
        /// </summary>
        private void btnRealtimeStartStop_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (_xStopRealtime == true)
                {
                    _xIsRealtime = true;
                    _xStopRealtime = false;
                    // The button shows the action that the next click performs.
                    btnRealtimeStartStop.Text = Properties.Resources.Stop;
                }
                else
                {
                    _xIsRealtime = false;
                    _xStopRealtime = true;
                    btnRealtimeStartStop.Text = Properties.Resources.Continue;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion


        #region Graph

        #region ValueChanged
        /// <summary>
        /// Passes new device values to the realtime chart on the UI thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ValueChanged(object sender, ZallaLin.WCF.ModbusEventArgs e)
        {
            try
            {
                // Invoke runs UpdateRealtimeChart on the thread that owns the control and blocks
                // the caller until it returns, so chart updates never run on the callback thread.
                this.Invoke(new UpdateReatlimeChartDelegate(UpdateRealtimeChart), e);


            }
            catch (Exception Exc)
            {
                // Uses the exception's HelpLink as the message box caption.
                MessageBox.Show(Exc.ToString(), Exc.HelpLink);
            }
        }

        /// <summary>
        /// Appends the newest value of every series at the current time and drops points older than
        /// the realtime window. The X axis is then set to that window, and Y-axis properties are
        /// restored when the Y range lies outside the open interval 0 to 1.
        /// </summary>
        private void UpdateRealtimeChart(ZallaLin.WCF.ModbusEventArgs e)
        {
            try
            {
                lock (chartControl.Series)
                {
                    // Points are added only while the chart has series and realtime is on and not
                    // paused. The Y-axis check further down runs in every case.
                    if ((chartControl.Series != null) && (chartControl.Series.Count > 0) && (_xIsRealtime == true) && (_xStopRealtime == false))
                    {
                        // BeginUpdate and EndUpdate group all point changes of one update into a
                        // single redraw.
                        chartControl.Series.BeginUpdate();

                        // The window is the last numericUpDownRealtimeRange seconds. For example,
                        // a value of 60 at 12:00:00 gives 11:59:00 to 12:00:00.
                        DateTime dateTimeStart = DateTime.Now.AddSeconds((int)-this.numericUpDownRealtimeRange.Value);
                        DateTime dateTimeEnd = DateTime.Now;

                        foreach (DevExpress.XtraCharts.Series series in chartControl.Series)
                        {
                            // Each series carries in its Tag the device index and the value index
                            // that select its value from the received data.
                            Charting.DS300SeriesProperties objSeriesProperties = (Charting.DS300SeriesProperties)series.Tag;
                            ZallaLin.GaldeRio.OMValue objOMValue = e.modbusData.aDevice[objSeriesProperties.i32Ds300Index].aOMValue[objSeriesProperties.i32ValueIndex];

                            {
                                int i32RemoveIndex = 0;
                                // Counts the leading points older than the window start. Points
                                // are appended in time order, so counting stops at the first point
                                // inside the window.
                                foreach (DevExpress.XtraCharts.SeriesPoint seriesPoint in chartControl.Series[objOMValue.sName].Points)
                                {
                                    if (seriesPoint.DateTimeArgument < dateTimeStart)
                                    {
                                        i32RemoveIndex++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                // When at least one point remains inside the window, one fewer
                                // point is removed, so the newest point before the window start
                                // stays. For example, points at 11:58:50, 11:58:55 and 11:59:10
                                // with a start of 11:59:00 give a count of 2, reduced to 1, so
                                // only 11:58:50 is removed. When every point is older than the
                                // start, all of them are removed.
                                if (i32RemoveIndex < chartControl.Series[objOMValue.sName].Points.Count)
                                {
                                    i32RemoveIndex--;
                                }

                                if (i32RemoveIndex > 0)
                                {
                                    chartControl.Series[objOMValue.sName].Points.RemoveRange(0, i32RemoveIndex);
                                }

                                // NaN and infinite readings are skipped, so that sample adds no
                                // point.
                                if (!float.IsNaN(objOMValue.Value) && !float.IsNegativeInfinity(objOMValue.Value) && !float.IsPositiveInfinity(objOMValue.Value))
                                {
                                    // A failure adding one point is reported without abandoning
                                    // the remaining series in this update.
                                    try
                                    {
                                        series.Points.Add(new DevExpress.XtraCharts.SeriesPoint(DateTime.Now, objOMValue.Value));
                                    }
                                    catch (Exception exc)
                                    {
                                        MessageBox.Show(exc.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }
                        }

                        (chartControl.Diagram as DevExpress.XtraCharts.SwiftPlotDiagram).AxisX.Range.SetMinMaxValues(dateTimeStart, dateTimeEnd);

                        // EndUpdate is reached only if no exception escaped the loop.
                        chartControl.Series.EndUpdate();
                    }
                }

                // Runs outside the lock and whether or not points were added.
                if (chartControl.Diagram != null)
                {
                    if (chartControl.Diagram is DevExpress.XtraCharts.SwiftPlotDiagram)
                    {
                        DevExpress.XtraCharts.SwiftPlotDiagram swiftPlotDiagram = (DevExpress.XtraCharts.SwiftPlotDiagram)chartControl.Diagram;

                        // RestoreAxisYProperties runs unless the Y maximum or the Y minimum lies
                        // strictly between 0 and 1. For example, a range from 0 to 0.5 keeps the
                        // current Y settings, while a range from 0 to 5 restores them.
                        if (((((double)swiftPlotDiagram.AxisY.Range.MaxValue) >= 1) || ((double)swiftPlotDiagram.AxisY.Range.MaxValue) <= 0) && ((((double)swiftPlotDiagram.AxisY.Range.MinValue) >= 1) || ((double)swiftPlotDiagram.AxisY.Range.MinValue) <= 0))
                        {
                            RestoreAxisYProperties(false);
                        }
                    }
                    else if (chartControl.Diagram is DevExpress.XtraCharts.XYDiagram)
                    {
                        DevExpress.XtraCharts.XYDiagram xyAxis = (DevExpress.XtraCharts.XYDiagram)chartControl.Diagram;

                        // Same test as for the swift plot, written as two nested conditions for an
                        // XYDiagram.
                        if (((double)xyAxis.AxisY.Range.MaxValue >= 1) || (double)xyAxis.AxisY.Range.MaxValue <= 0)
                        {
                            if (((double)xyAxis.AxisY.Range.MinValue >= 1) || (double)xyAxis.AxisY.Range.MinValue <= 0)
                            {
                                RestoreAxisYProperties(false);
                            }
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                MessageBox.Show(Exc.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        /// <summary>
        /// Leaves the data view and returns to the main control, saving the Y-axis properties
        /// first.
        /// </summary>
        private void mnuViewOverview_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveAxisYProperties();

                // The switch happens only when the grandparent control is Main. If Parent is null,
                // the exception is shown in a message box.
                if (this.Parent.Parent is Main)
                {
                    _xIsRealtime = false;
                    // Unsubscribing stops further values from being invoked into this control once
                    // it is no longer shown.
                    WcfCommunicationCallback.ModbusValueChangedEvent -= new EventHandler<ZallaLin.WCF.ModbusEventArgs>(ValueChanged);
                    (this.Parent.Parent as Main).SwitchToMainControl();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Opens the axis dialog for the Y axis that belongs to the display unit of the selected
        /// tree node's value.
        /// </summary>
        private void toolStripMenuItemAxisYSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The node's Tag must be a DS300SeriesProperties, and a node must be selected,
                // otherwise the exception is shown in a message box.
                Charting.DS300SeriesProperties objSeriesProperties = (Charting.DS300SeriesProperties)treeView.SelectedNode.Tag;
                ZallaLin.GaldeRio.E_UNIT_IDX eValueUnitIndexSetting = ZallaLin.GaldeRio.ModbusData.Instance.aDevice[objSeriesProperties.i32Ds300Index].aOMValue[objSeriesProperties.i32ValueIndex].displayValueUnitIndex;

                DevExpress.XtraCharts.Axis2D axisY = GetAxisY(eValueUnitIndexSetting);

                if (chartControl.Diagram != null && axisY != null)
                {
                    ChartAxisSettings objAxisSettings = new ChartAxisSettings(axisY);

                    if (objAxisSettings.ShowDialog() == DialogResult.OK)
                    {
                        if (objAxisSettings.Axis != null)
                        {
                            // The axis the dialog returns replaces the local reference, so
                            // LimitSeriesPoints works on the edited axis.
                            axisY = objAxisSettings.Axis;
                        }

                        if (_rangeList != null)
                        {
                            // Rebuilds the stored ranges from every current Y axis, keyed by axis
                            // name, so they reflect the dialog's changes.
                            _rangeList.Clear();
                            foreach (DevExpress.XtraCharts.Axis2D axis in CurrentChartAxisYCollection)
                            {
                                _rangeList.Add(axis.Name, new SerializableForm.SerializableAxisRange(axis.Range));
                            }
                        }

                        LimitSeriesPoints(axisY);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region ContextMenus
        /// <summary>
        /// A right click selects the node under the pointer and opens the menus for it.
        /// </summary>
        private void treeView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    treeView.SelectedNode = treeView.GetNodeAt(e.X, e.Y);

                    // Nodes with image indexes other than 3 and 4 get cmnuAddRemoveAll.
                    if (treeView.SelectedNode != null && treeView.SelectedNode.ImageIndex != 3 && treeView.SelectedNode.ImageIndex != 4)
                    {
                        treeView.SelectedNode.ContextMenuStrip = cmnuAddRemoveAll;
                        treeView.SelectedNode.ContextMenuStrip.Show(treeView, e.Location);
                    }

                    if (treeView.SelectedNode != null)
                    {
                        // contextMenuStripTreeNode is shown for any node, but its Opening handler
                        // cancels it except for image indexes 3 and 4. Other nodes therefore see
                        // only cmnuAddRemoveAll.
                        contextMenuStripTreeNode.Show(treeView, e.Location);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Image index 3 marks a value that can be added as a series. Image index 4 marks one
        /// already charted, which can be removed or configured.
        /// </summary>
        private void contextMenuStripTreeNode_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                if (treeView.SelectedNode != null)
                {
                    if (treeView.SelectedNode.ImageIndex == 3)
                    {
                        toolStripMenuItemAddSeries.Visible = true;
                        toolStripMenuItemTemoveSeries.Visible = false;
                        toolStripMenuItemLineSettings.Visible = false;
                        toolStripMenuItemAxisYSettings.Visible = false;
                        toolStripTreenodeSeparator1.Visible = false;
                    }
                    else if (treeView.SelectedNode.ImageIndex == 4)
                    {
                        toolStripMenuItemAddSeries.Visible = false;
                        toolStripMenuItemTemoveSeries.Visible = true;
                        toolStripMenuItemLineSettings.Visible = true;
                        toolStripMenuItemAxisYSettings.Visible = true;
                        toolStripTreenodeSeparator1.Visible = true;
                    }
                    else
                    {
                        // Cancelling keeps the menu closed for nodes that are not values.
                        e.Cancel = true;
                    }
                }
            }
        
        catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Delegates to AddSeriesClicked. Any exception it raises is shown in a message box.
        /// </summary>
        private void toolStripMenuItemAddSeries_Click(object sender, EventArgs e)
        {
            try
            {
                AddSeriesClicked();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Delegates to RemoveSeriesClicked. Any exception it raises is shown in a message box.
        /// </summary>
        private void toolStripMenuItemRemoveSeries_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveSeriesClicked();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
        #endregion
        #endregion
        #endregion
    }
}
