/*
 * Builds chart series from database rows for one measured value and keeps the raw and interpolated
 * grid tabs in step with the chart. AddSeries creates one series per requested value kind and
 * fills their points from the rows. It then appends the rows to the shared raw table through
 * AddDataToTableRaw and attaches each series to a per-unit Y axis through AsignAxisY and GetAxisY.
 * RemoveSeries reverses this by value ID across the chart, the raw table and the statistic table.
 * Both grid setters use their tab page's Tag as a dirty flag: true means rebuild when the tab is
 * next shown, false means the grid is current, and null means it was never built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using OMClient.Charting;
using OMClient.Tabular;
using ZallaLin;
using ZallaLin.DB;
using ZallaLin.Extensions;
using ZallaLin.GaldeRio;

namespace OMClient
{
    partial class FrmDataControl
    {
        #region Methods

        /// <summary>
        /// Adds a new series to the chart.
        /// </summary>
        /// <param name="ds300SeriesProperties">The ds300 series properties.</param>
        /// <param name="dataRaw">The data.</param>
        /// <param name="viewType">Type of chart.</param>
        /// <param name="valueKinds">The value kinds.</param>
        private void AddSeries(DS300SeriesProperties ds300SeriesProperties, DataTable dataRaw, ViewType viewType, params E_DB_VALUE_KIND[] valueKinds)
        {
            // Returns before touching the chart when there are no rows or no kinds;
            // AddDataToTableRaw later reads Rows[0], so an empty table must not get past here.
            if (dataRaw == null || dataRaw.Rows.Count == 0 || valueKinds.Length == 0)
            {
                return;
            }

            // These are the display columns that the row loop below fills from Timestamp, unitID
            // and IPAddress; adding them twice to the same table would throw
            // DuplicateNameException, so each DataTable can pass through here only once.
            dataRaw.Columns.Add("Time", Type.GetType("System.DateTime"));
            dataRaw.Columns.Add("Unit", Type.GetType("System.String"));
            dataRaw.Columns.Add("IP Address", Type.GetType("System.String"));

            // The device index and value index in the properties select the live value whose name
            // becomes the base series name.
            OMValue ds300Data = ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index].aOMValue[ds300SeriesProperties.i32ValueIndex];

            // Maps the raw table's column caption ("Value", "Max Value" or "Min Value") to the
            // series fed from that column; two kinds with the same caption, such as None and
            // Value, would make Add below throw.
            var dictionary = new Dictionary<string, Series>();
            foreach (E_DB_VALUE_KIND valueKind in valueKinds)
            {
                var sSeriesName = ds300Data.sName;
                var sValueCaptionSuffix = "Value";
                var dashStyle = ds300SeriesProperties.dashStyle;
                // Max and Min series get a name suffix and a dotted line so they stand apart from
                // the main series, which keeps the configured dash style; every other kind reads
                // the "Value" column.
                switch (valueKind)
                {
                    case E_DB_VALUE_KIND.Max:
                        sSeriesName += sMaxSuffix;
                        sValueCaptionSuffix = "Max Value";
                        dashStyle = DashStyle.Dot;
                        break;
                    case E_DB_VALUE_KIND.Min:
                        sSeriesName += sMinSuffix;
                        sValueCaptionSuffix = "Min Value";
                        dashStyle = DashStyle.Dot;
                        break;
                    default:
                        break;
                }

                var series = new Series(sSeriesName, viewType);

                series.ArgumentScaleType = ScaleType.DateTime;
                series.ValueScaleType = ScaleType.Numerical;
                series.PointOptions.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.FixedPoint;
                series.PointOptions.ValueNumericOptions.Precision = 3;
                // The kind is written into the properties before they become the Tag, so
                // GetColumnName and the grid code can later tell which column the series stands
                // for.
                ds300SeriesProperties.valueKind = valueKind;
                series.Tag = ds300SeriesProperties;
                if (series.Label != null)
                {
                    series.Label.Visible = false;
                }
                // Markers are set only on point-capable views, while the casts below assume an XY
                // line-type view, so viewType must be a line or swift-plot kind.
                if (series.View is IPointSeriesView)
                {
                    (series.View as IPointSeriesView).Marker.Kind = ds300SeriesProperties.markerKind;
                }
                (series.View as XYDiagram2DSeriesViewBase).Color = ds300SeriesProperties.color;
                (series.View as ILineSeriesView).LineStyle.DashStyle = dashStyle;
                (series.View as ILineSeriesView).LineStyle.Thickness = ds300SeriesProperties.i32Thickness;

                // The moving average is attached only to the main Value series, never to Max or
                // Min.
                if (mnuShowMovingAverage.Checked && ds300SeriesProperties.valueKind == E_DB_VALUE_KIND.Value)
                {
                    ActivateMovingAverage(series);
                }

                chartControl.Series.Add(series);
                dictionary.Add(sValueCaptionSuffix, series);
            }

            foreach (var value in dictionary)
            {
                value.Value.Points.Clear();
            }

            for (int i = 0; i < dataRaw.Rows.Count; i++)
            {
                // Timestamp holds DateTime ticks; rebuilding the date from its parts keeps
                // milliseconds and drops the sub-millisecond remainder, so a tick count ending in
                // ...12345 becomes ...10000.
                var date = new DateTime(Convert.ToInt64(dataRaw.Rows[i]["Timestamp"]));

                dataRaw.Rows[i]["Time"] = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond);

                // The unit code and the packed IPv4 integer are turned into readable text for the
                // raw grid.
                dataRaw.Rows[i]["Unit"] = ((E_UNIT_IDX)Convert.ToInt32(dataRaw.Rows[i]["unitID"])).ToDescription();
                dataRaw.Rows[i]["IP Address"] = IpUtils.Int32IPv4ToDottedDecimalString(Convert.ToInt32(dataRaw.Rows[i]["IPAddress"]));

                foreach (var value in dictionary)
                {
                    // Each cell is read as a float and rounded to two decimals with ties away from
                    // zero, e.g. 2.125 becomes 2.13 where banker's rounding would give 2.12.
                    var dRawParsedValue = Math.Round(Convert.ToSingle(dataRaw.Rows[i][value.Key]), 2, MidpointRounding.AwayFromZero);
                    value.Value.Points.Add(new SeriesPoint(dataRaw.Rows[i]["Time"], dRawParsedValue));
                }
            }

            // When the flag is set, the diagram is initialized for the current window _start to
            // _end before any axis is assigned; AsignAxisY does nothing while chartControl.Diagram
            // is null.
            if (_xFirstSeriesAdded)
            {
                InitializeDiagram(_start, _end);
            }

            // The rows go to the raw table only after Time, Unit and IP Address are filled, so the
            // raw grid shows the converted values.
            AddDataToTableRaw(dataRaw);

            // Axis y
            foreach (var value in dictionary.Values)
            {
                var properties = (DS300SeriesProperties)value.Tag;
                // The axis is chosen by the value's current display unit, so series with the same
                // unit share one Y axis.
                var E_UNIT_IDX = ModbusData.Instance.aDevice[properties.i32Ds300Index].aOMValue[properties.i32ValueIndex].displayValueUnitIndex;

                AsignAxisY(value, E_UNIT_IDX, properties, false);
            }
        }

        /// <summary>
        /// Gets the date time format string.
        /// </summary>
        /// <value>
        /// The date time format string.
        /// </value>
        private string DateTimeFormatString
        {
            get
            {
                // Joins the UI culture's short date and long time patterns, e.g. "M/d/yyyy -
                // h:mm:ss tt" for en-US; both grids use it for their Time column.
                var sDateFormat = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern;
                var sTimeFormat = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongTimePattern;
                return string.Format("{0} - {1}", sDateFormat, sTimeFormat);
            }
        }

        /// <summary>
        /// Adds the data to table raw.
        /// </summary>
        /// <param name="dataRaw">The data raw.</param>
        private void AddDataToTableRaw(DataTable dataRaw)
        {
            if (_tableRaw != null)
            {
                // The duplicate check reads only the first incoming row's Value ID, so each batch
                // is taken to hold one value; if any existing row has that ID the whole batch is
                // skipped.
                var query = _tableRaw.AsEnumerable().FirstOrDefault(row => (int) row["Value ID"] == (int) dataRaw.Rows[0]["Value ID"]);
                if (query == null)
                {
                    _tableRaw.Load(dataRaw.CreateDataReader());
                }
            }
            else
            {
                // The first batch becomes the raw table itself, so later batches are loaded into
                // the table that the first AddSeries call received.
                _tableRaw = dataRaw;
            }

            // Passing true makes the raw tab rebuild now if it is visible, or marks it dirty for
            // when it is selected.
            SetTabularRawDatasource(true);
        }

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        /// <param name="ds300SeriesProperties">The ds300 series properties.</param>
        /// <returns></returns>
        private string GetColumnName(DS300SeriesProperties ds300SeriesProperties)
        {
            string sValueCaptionSuffix;

            // Value, None and any other kind get no suffix, so only Max and Min columns are told
            // apart from the main value.
            switch (ds300SeriesProperties.valueKind)
            {
                case E_DB_VALUE_KIND.None:
                    sValueCaptionSuffix = string.Empty;
                    break;
                case E_DB_VALUE_KIND.Value:
                    sValueCaptionSuffix = string.Empty;
                    break;
                case E_DB_VALUE_KIND.Max:
                    sValueCaptionSuffix = sMaxSuffix;
                    break;
                case E_DB_VALUE_KIND.Min:
                    sValueCaptionSuffix = sMinSuffix;
                    break;
                default:
                    sValueCaptionSuffix = string.Empty;
                    break;
            }

            var device = ModbusData.Instance.aDevice[ds300SeriesProperties.i32Ds300Index];
            var value = device.aOMValue[ds300SeriesProperties.i32ValueIndex];
            // {5} is a newline, giving a multi-line header: area, device, value name plus suffix,
            // unit in brackets, then a trailing newline. This string is both the DataTable column
            // name and the grid lookup key, so both uses must come from this method.
            string sColumnName = string.Format("{0}{5}{1}{5}{2}{3}{5}[{4}]{5}",
                device.sAreaName,
                device.sName, 
                value.sName, 
                sValueCaptionSuffix, 
                value.displayValueUnitIndex.ToDescription(), 
                Environment.NewLine);

            return sColumnName;
        }

        /// <summary>
        /// Sets the data source to display tabular view.
        /// </summary>
        /// <param name="xPossibleDataChange">If set to <c>true</c> [possible data change].</param>
        private void SetTabularGridDatasource(bool xPossibleDataChange)
        {
            // While another tab is shown, a possible change only sets the Tag flag; the rebuild
            // waits until this tab is shown and the method runs again.
            if (xPossibleDataChange && tabControlDisplayStyle.SelectedTab != tabPageTabularView)
            {
                tabPageTabularView.Tag = true;
                return;
            }

            // Rebuilds when forced, when the grid was never built (Tag null), or when it is
            // flagged dirty.
            if (xPossibleDataChange || tabPageTabularView.Tag == null || (tabPageTabularView.Tag is bool && (bool)tabPageTabularView.Tag))
            {
                if (chartControl.Series.Count != 0 && tabControlDisplayStyle.SelectedTab == tabPageTabularView)
                {
                    // Set up Tabular View
                    var viewProperties = ViewHelper.GetProperties(_start, _end);

                    // Column 0 of each row in this table is read as that row's time and forms the
                    // grid's time axis for _start to _end.
                    var tabularData = viewProperties.data;

                    var queryFormatConditions = new List<ViewHelper.FormatCondition>();

                    foreach (Series series in chartControl.Series)
                    {
                        var seriesProperties = (DS300SeriesProperties)series.Tag;
                        var columnName = GetColumnName(seriesProperties);
                        OMValue localOMValue = ModbusData.Instance.aDevice[seriesProperties.i32Ds300Index].aOMValue
                            [seriesProperties.i32ValueIndex];
                        var alarm1 = localOMValue.alarm1;
                        var alarm2 = localOMValue.alarm2;


                        // Two series for the same value and kind would produce the same column
                        // name, and Add would throw DuplicateNameException.
                        tabularData.Columns.Add(columnName, Type.GetType("System.Double"));

                        queryFormatConditions.Add(new ViewHelper.FormatCondition
                        {
                            alarm1 = alarm1,
                            alarm2 = alarm2,
                            sColumnName = columnName
                        });

                        // For each grid time, the loop finds the pair of neighbouring points that
                        // bracket it and interpolates linearly. The search resumes at the last
                        // matching pair, which relies on both rows and points being in ascending
                        // time. Rows before the first or after the last point, and series with
                        // fewer than two points, stay DBNull.
                        int iCurrentPointPosition = 0;

                        foreach (DataRow dataRow in tabularData.Rows)
                        {
                            for (int i = iCurrentPointPosition; i < series.Points.Count - 1; i++)
                            {
                                if (series.Points[i].DateTimeArgument.Ticks <= Convert.ToDateTime(dataRow[0]).Ticks)
                                {
                                    if (series.Points[i + 1].DateTimeArgument.Ticks >= Convert.ToDateTime(dataRow[0]).Ticks)
                                    {
                                        // m is the slope per tick and n the intercept through the
                                        // right-hand point; points (tick 0, 10) and (tick 100, 20)
                                        // with a row at tick 25 give m = 0.1, n = 10 and y = 12.5.
                                        var m = ((series.Points[i + 1].Values[0] - series.Points[i].Values[0]) /
                                                 (series.Points[i + 1].DateTimeArgument.Ticks - series.Points[i].DateTimeArgument.Ticks));
                                        var n = series.Points[i + 1].Values[0] -
                                                m * series.Points[i + 1].DateTimeArgument.Ticks;
                                        var y = (m * Convert.ToDateTime(dataRow[0]).Ticks) + n;

                                        dataRow[columnName] = y;
                                        iCurrentPointPosition = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Counts the data columns, leaving out the time column; a row is empty when
                    // every one of those cells is DBNull.
                    var columnCount = tabularData.Columns.Count - 1;
                    if (columnCount >= 1)
                    {
                        // The increment leaves i at 0, so each pass inspects the current first row
                        // and removes it while it is empty; the first row holding any interpolated
                        // value stops the trim.
                        for (int i = 0; i < tabularData.Rows.Count; i--, i++)
                        {
                            var iNullCount = 0;
                            foreach (object arrangement in tabularData.Rows[i].ItemArray)
                            {
                                if (arrangement is DBNull)
                                {
                                    iNullCount++;
                                }
                            }

                            if (iNullCount != columnCount)
                            {
                                break;
                            }

                            tabularData.Rows.Remove(tabularData.Rows[i]);
                        }

                        // Trims empty rows from the end the same way, walking backwards so that
                        // removing row i does not shift rows still to be checked.
                        for (int i = tabularData.Rows.Count - 1; i >= 0; i--)
                        {
                            var iNullCount = 0;
                            foreach (object arrangement in tabularData.Rows[i].ItemArray)
                            {
                                if (arrangement is DBNull)
                                {
                                    iNullCount++;
                                }
                            }

                            if (iNullCount != columnCount)
                            {
                                break;
                            }

                            tabularData.Rows.Remove(tabularData.Rows[i]);
                        }
                    }

                    // Columns are cleared before rebinding, so PopulateColumns creates one grid
                    // column per DataTable column in the same order.
                    gridViewTabular.Columns.Clear();
                    gridControlTabular.DataSource = tabularData;
                    gridViewTabular.PopulateColumns();

                    gridViewTabular.FormatConditions.Clear();
                    // Each series adds up to two highlight conditions, one per enabled alarm; a
                    // null condition from ViewHelper is skipped.
                    foreach (var condition in queryFormatConditions)
                    {
                        if (condition.alarm1.xAlarm)
                        {
                            var styleFormatCondition = ViewHelper.GetStyleFormatCondition(condition.alarm1,
                                gridViewTabular.Columns[condition.sColumnName]);

                            if (styleFormatCondition != null)
                            {
                                gridViewTabular.FormatConditions.Add(styleFormatCondition);
                            }
                        }

                        if (condition.alarm2.xAlarm)
                        {
                            var styleFormatCondition = ViewHelper.GetStyleFormatCondition(condition.alarm2,
                                   gridViewTabular.Columns[condition.sColumnName]);

                            if (styleFormatCondition != null)
                            {
                                gridViewTabular.FormatConditions.Add(styleFormatCondition);
                            }
                        }
                    }

                    gridViewTabular.Columns["Time"].DisplayFormat.FormatString = DateTimeFormatString;

                    // Starts at 1 because grid column 0 is Time; the index follows chart series
                    // order, which is the order the columns were added above.
                    int iColumnCurrent = 1;
                    foreach (Series series in chartControl.Series)
                    {
                        var properties = (DS300SeriesProperties)series.Tag;
                        var columnName = GetColumnName(properties);

                        if (columnName == "Time")
                        {
                            continue;
                        }

                        gridViewTabular.Columns[iColumnCurrent].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        // Decimal places come from the value's display point position, so 2 gives
                        // the format "F2".
                        var decimalCount = ((int)ModbusData.Instance.aDevice[properties.i32Ds300Index].aOMValue[properties.i32ValueIndex].displayValuePointPosition);
                        gridViewTabular.Columns[iColumnCurrent].DisplayFormat.FormatString = "F" + decimalCount;

                        iColumnCurrent++;
                    }

                    gridViewTabular.BestFitColumns();

                    // Marks the grid as current, so later calls without a forced change skip the
                    // rebuild.
                    tabPageTabularView.Tag = false;
                }
            }

            if (xPossibleDataChange || tabPageTabularView.Tag == null || (tabPageTabularView.Tag is bool && (bool)tabPageTabularView.Tag))
            {
                // With no series left, the grid is unbound and emptied rather than keeping stale
                // columns; the rebuild block above skips itself when the series count is 0.
                if (chartControl.Series.Count == 0 && tabControlDisplayStyle.SelectedTab == tabPageTabularView)
                {
                    gridViewTabular.Columns.Clear();
                    gridControlTabular.DataSource = null;
                    gridViewTabular.FormatConditions.Clear();
                }
            }
        }

        /// <summary>
        /// Sets the data source to display raw tabular view.
        /// </summary>
        /// <param name="xPossibleDataChange">If set to <c>true</c> [possible data change].</param>
        private void SetTabularRawDatasource(bool xPossibleDataChange)
        {
            // Same deferral as the interpolated grid: a change while another tab is shown only
            // flags this tab as dirty.
            if (xPossibleDataChange && tabControlDisplayStyle.SelectedTab != tabPageTabularViewRaw)
            {
                tabPageTabularViewRaw.Tag = true;
                return;
            }

            if (xPossibleDataChange || tabPageTabularViewRaw.Tag == null || (tabPageTabularViewRaw.Tag is bool && (bool)tabPageTabularViewRaw.Tag))
            {
                if (tabControlDisplayStyle.SelectedTab == tabPageTabularViewRaw && _tableRaw != null)
                {
                    // In realtime mode the raw grid is unbound and emptied. The Tag is left
                    // unchanged, so a dirty grid is still rebuilt on a later call once realtime
                    // mode is off.
                    if (_xIsRealtime)
                    {
                        gridControlTabularRaw.DataSource = null;
                        gridViewTabularRaw.Columns.Clear();
                        return;
                    }



                    #region Bestimmen der Ordning der Columns im Tabellen Control.

                    // Sets a fixed column order. Every named column must exist in _tableRaw, which
                    // holds the query's columns plus those added in AddSeries; otherwise the
                    // indexer returns null and SetOrdinal throws.
                    _tableRaw.Columns["Time"].SetOrdinal(0);
                    _tableRaw.Columns["Area Name"].SetOrdinal(1);
                    _tableRaw.Columns["Device Name"].SetOrdinal(2);
                    _tableRaw.Columns["IP Address"].SetOrdinal(3);
                    _tableRaw.Columns["Modbus ID"].SetOrdinal(4);

                    _tableRaw.Columns["Value Name"].SetOrdinal(5);
                    _tableRaw.Columns["Value"].SetOrdinal(6);
                    _tableRaw.Columns["Max Value"].SetOrdinal(7);
                    _tableRaw.Columns["Min Value"].SetOrdinal(8);
                    _tableRaw.Columns["Unit"].SetOrdinal(9);

                    _tableRaw.Columns["isAlarm1"].SetOrdinal(10);
                    _tableRaw.Columns["isAlarm2"].SetOrdinal(11);

                    #endregion

                    gridControlTabularRaw.DataSource = _tableRaw;
                    // The hidden columns hold raw codes that AddSeries has already turned into
                    // Time, Unit and IP Address.
                    gridViewTabularRaw.Columns["Timestamp"].Visible = false;
                    gridViewTabularRaw.Columns["Time"].DisplayFormat.FormatString = DateTimeFormatString;
                    gridViewTabularRaw.Columns["Value ID"].Visible = false;
                    gridViewTabularRaw.Columns["unitID"].Visible = false;
                    gridViewTabularRaw.Columns["IPAddress"].Visible = false;

                    gridViewTabularRaw.Columns["Value"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    gridViewTabularRaw.Columns["Value"].DisplayFormat.FormatString = "F4";

                    gridViewTabularRaw.Columns["Min Value"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    gridViewTabularRaw.Columns["Min Value"].DisplayFormat.FormatString = "F4";

                    gridViewTabularRaw.Columns["Max Value"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    gridViewTabularRaw.Columns["Max Value"].DisplayFormat.FormatString = "F4";

                    // Rows whose isAlarm1 cell equals true are painted red across the whole row
                    // through ApplyToRow; isAlarm2 below uses the same colour.
                    var styleFormatConditionAlarm1 = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal,
                       gridViewTabularRaw.Columns["isAlarm1"], "isAlarm1", true);
                    styleFormatConditionAlarm1.Appearance.BackColor = System.Drawing.Color.Red;

                    styleFormatConditionAlarm1.ApplyToRow = true;
                    gridViewTabularRaw.FormatConditions.Add(styleFormatConditionAlarm1);

                    var styleFormatConditionAlarm2 = new DevExpress.XtraGrid.StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal,
                       gridViewTabularRaw.Columns["isAlarm2"], "isAlarm2", true);
                    styleFormatConditionAlarm2.Appearance.BackColor = System.Drawing.Color.Red;

                    styleFormatConditionAlarm2.ApplyToRow = true;
                    gridViewTabularRaw.FormatConditions.Add(styleFormatConditionAlarm2);


                    gridViewTabularRaw.BestFitColumns();

                    // Marks the raw grid as current until the next forced change.
                    tabPageTabularViewRaw.Tag = false;
                }
            }
        }

        /// <summary>
        /// Clears the tabular views.
        /// </summary>
        private void ClearTabularViews()
        {
            if (_tableStatistic != null)
            {
                // Clear removes the rows but keeps the columns, so later loads and column lookups
                // still find the schema.
                _tableStatistic.Clear();
            }

            if (_tableRaw != null)
            {
                _tableRaw.Clear();
            }
        }

        private void AsignAxisY(Series series, E_UNIT_IDX E_UNIT_IDX, DS300SeriesProperties ds300SeriesProperties, bool xZoom)
        {
            // Does nothing without a diagram or a series; GetAxisY creates the unit's named axis
            // on first use.
            if (chartControl.Diagram != null && series != null)
            {
                Axis2D axis = GetAxisY((E_UNIT_IDX)Convert.ToInt32(E_UNIT_IDX));
                if (axis != null)
                {
                    // Only one value at a time highlights alarms: RemoveAllAxisStrips wipes the
                    // strips on every axis and clears the flag on other values before this value's
                    // strips are set. _topStrip and _bottomStrip are added only when xShowAverage
                    // is also set.
                    if (ds300SeriesProperties.xHighlightAlarms)
                    {
                        RemoveAllAxisStrips(ds300SeriesProperties);
                        SetAxisStrip(ds300SeriesProperties);

                        if (ds300SeriesProperties.xShowAverage)
                        {
                            axis.Strips.Add(_topStrip);
                            axis.Strips.Add(_bottomStrip);
                        }
                    }

                    // The axis type must match the view: swift-plot views take the swift-plot
                    // secondary axis and line views the XY one, while any other view keeps its
                    // current axis.
                    if (series.View is SwiftPlotSeriesView)
                    {
                        (series.View as SwiftPlotSeriesView).AxisY = axis as SwiftPlotDiagramSecondaryAxisY;
                    }
                    else if (series.View is LineSeriesView)
                    {
                        (series.View as LineSeriesView).AxisY = axis as SecondaryAxisY;
                    }

                    // When xZoom is true, the scrolling and zoom setup and the value resize are
                    // skipped, and only the axis assignment above applies.
                    if (!xZoom)
                    {
                        SetChartScrollingAndZoomingProperties(chartControl.Diagram as XYDiagram2D);
                        ResizeValuesToChart(axis, ref series);
                        SetAxisYPropZoom(ref axis);
                    }
                }
            }
        }

        /// <summary>
        /// Removes all axis strips.
        /// </summary>
        /// <param name="ds300SeriesProperties">The ds300 series properties.</param>
        private void RemoveAllAxisStrips(DS300SeriesProperties ds300SeriesProperties)
        {
            // Strips are cleared on every Y axis, whichever value added them.
            var axisYCollection = CurrentChartAxisYCollection;
            if (axisYCollection != null)
            {
                foreach (Axis2D axis in axisYCollection)
                {
                    axis.Strips.Clear();
                }
            }

            // Every series and active tree node that belongs to another value (matched on device
            // index and value index) has xHighlightAlarms cleared and its Tag written back, so the
            // chart and the tree agree on which value highlights alarms.
            foreach (Series series in chartControl.Series)
            {
                var tag = (DS300SeriesProperties)series.Tag;
                if (tag.i32Ds300Index != ds300SeriesProperties.i32Ds300Index || tag.i32ValueIndex != ds300SeriesProperties.i32ValueIndex)
                {
                    tag.xHighlightAlarms = false;
                    series.Tag = tag;
                }
            }

            foreach (TreeNode xtraTreeListNode in TreeViewActiveNodes)
            {
                var tag = (DS300SeriesProperties)xtraTreeListNode.Tag;
                if (tag.i32Ds300Index != ds300SeriesProperties.i32Ds300Index || tag.i32ValueIndex != ds300SeriesProperties.i32ValueIndex)
                {
                    tag.xHighlightAlarms = false;
                    xtraTreeListNode.Tag = tag;
                }
            }
        }

        /// <summary>
        /// Gets the axis y.
        /// </summary>
        /// <param name="E_UNIT_IDX">The E_UNIT_IDX.</param>
        /// <returns></returns>
        private Axis2D GetAxisY(E_UNIT_IDX E_UNIT_IDX)
        {
            // No diagram means no axis, and callers treat the null as nothing to assign.
            if (chartControl.Diagram == null)
            {
                return null;
            }

            Axis2D axis = null;
            // Axes are looked up by the unit enum's name. An existing axis is returned unchanged,
            // and a new one is created and added only when it is missing; diagrams that are
            // neither swift-plot nor XY yield null.
            if (chartControl.Diagram is SwiftPlotDiagram)
            {
                axis = (chartControl.Diagram as SwiftPlotDiagram).SecondaryAxesY.GetAxisByName(E_UNIT_IDX.ToString()) as SwiftPlotDiagramSecondaryAxisY;
                if (axis != null)
                {
                    return axis;
                }

                var diagram = chartControl.Diagram as SwiftPlotDiagram;
                if (diagram != null)
                {
                    axis = new SwiftPlotDiagramSecondaryAxisY(E_UNIT_IDX.ToString());
                    (chartControl.Diagram as SwiftPlotDiagram).SecondaryAxesY.Add((SwiftPlotDiagramSecondaryAxisY)axis);
                }
            }
            else if (chartControl.Diagram is XYDiagram)
            {
                axis = (chartControl.Diagram as XYDiagram).SecondaryAxesY.GetAxisByName(E_UNIT_IDX.ToString()) as SecondaryAxisY;
                if (axis != null)
                {
                    return axis;
                }

                var diagram = chartControl.Diagram as XYDiagram;
                if (diagram != null)
                {
                    axis = new SecondaryAxisY(E_UNIT_IDX.ToString());
                    (chartControl.Diagram as XYDiagram).SecondaryAxesY.Add((SecondaryAxisY)axis);
                }
            }

            if (axis != null)
            {
                // A new axis is styled once: near side, the unit description as its title in the
                // label font, and zero not forced into the range so that values far from zero fill
                // the axis height.
                axis.Alignment = AxisAlignment.Near;
                axis.Title.Text = E_UNIT_IDX.ToDescription();
                axis.Title.Visible = true;
                axis.Title.Font = axis.Label.Font;
                axis.Title.Antialiasing = true;
                axis.Title.Alignment = System.Drawing.StringAlignment.Far;
                axis.Range.AlwaysShowZeroLevel = false;

                return axis;
            }

            return null;
        }

        /// <summary>
        /// Removes a series from the chart.
        /// </summary>
        /// <param name="ds300Data">The ds300 data.</param>
        /// <param name="ds300SeriesProperties">The ds300 series properties.</param>
        private void RemoveSeries(OMValue ds300Data, DS300SeriesProperties ds300SeriesProperties)
        {
            var listSeriesRemove = new List<Series>();

            foreach (Series series in chartControl.Series)
            {
                var properties = (DS300SeriesProperties)series.Tag;
                // Series are matched by the value's ID, so the Value, Max and Min series of one
                // measurement are removed together.
                if (ds300Data.i32ValueID == ModbusData.Instance.aDevice[properties.i32Ds300Index].aOMValue[properties.i32ValueIndex].i32ValueID)
                {
                    listSeriesRemove.Add(series);

                    if (properties.xShowAverage && properties.xHighlightAlarms)
                    {
                        RemoveAllAxisStrips(ds300SeriesProperties);
                    }
                }
            }

            // Removal happens after the scan so the chart's series collection is not changed while
            // foreach walks it; ResetAxisY runs before each series leaves the chart.
            foreach (Series series in listSeriesRemove)
            {
                ResetAxisY(series);
                chartControl.Series.Remove(series);
            }

            // Passes the axis name of the removed value's unit, the same name GetAxisY gives that
            // axis, so the axis can be dropped once no series uses it.
            RemoveUnusedAxisY(ds300Data.displayValueUnitIndex.ToString());

            // tabular view

            if (_tableRaw != null)
            {
                // Keeps only the rows of other values. CopyToDataTable throws on an empty
                // sequence, so Clone supplies an empty table with the same columns when nothing is
                // left. Either way _tableRaw becomes a new table.
                var query = _tableRaw.AsEnumerable().Where(
                        row =>
                        !(row.Field<int>("Value ID") ==
                          ds300Data.i32ValueID));
                _tableRaw = query.Any() ? query.CopyToDataTable() : _tableRaw.Clone();
                SetTabularRawDatasource(true);
            }


            // The interpolated grid's columns come from the remaining chart series, so it is
            // rebuilt now or flagged for rebuild.
            SetTabularGridDatasource(true);

            // statistic view
            if (_tableStatistic != null)
            {
                // The statistic table is filtered the same way, with Clone keeping the schema when
                // it empties, before UpdateStatisticData refreshes its view.
                var queryStatistic = _tableStatistic.AsEnumerable().Where(
                        row =>
                        !(row.Field<int>("Value ID") ==
                          ds300Data.i32ValueID));

                _tableStatistic = queryStatistic.Any() ? queryStatistic.CopyToDataTable() : _tableStatistic.Clone();

                UpdateStatisticData();
            }
        }

        #endregion
    }
}
