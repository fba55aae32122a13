using System;
using DevExpress.XtraCharts;

namespace OMClient.Charting
{
    /// <summary>
    /// One x-axis scale of ChartZoomHelper's table: the grid unit, the label format, the number of
    /// minor tickmarks, whether custom labels are drawn and how many units one grid step groups.
    /// A struct, so a returned entry can be corrected without changing the table.
    /// </summary>
    internal struct ChartAxisXZoomProperties
    {
        #region Fields
        /// <summary>
        /// Unit of the x-axis grid.
        /// </summary>
        public DateTimeMeasurementUnit DateTimeMeasureUnit;

        /// <summary>
        /// Format of the x-axis labels.
        /// </summary>
        public DateTimeFormat DateTimeDisplayFormat;

        /// <summary>
        /// Number of minor tickmarks between two grid lines.
        /// </summary>
        public Int32 i32TickmarkCount;

        /// <summary>
        /// True if the labels are drawn as custom labels (one per group step).
        /// </summary>
        public Boolean xCustomLabel;

        /// <summary>
        /// Number of units grouped into one grid step.
        /// </summary>
        public Int32 i32GroupFaktor;
        #endregion

        #region Constructor
        public ChartAxisXZoomProperties(DateTimeMeasurementUnit dateTimeMeasureUnit, DateTimeFormat dateTimeDisplayFormat, Int32 i32TickmarkCount, Boolean xCustomLabel, Int32 i32GroupFaktor)
        {
            this.DateTimeMeasureUnit = dateTimeMeasureUnit;
            this.DateTimeDisplayFormat = dateTimeDisplayFormat;
            this.i32TickmarkCount = i32TickmarkCount;
            this.xCustomLabel = xCustomLabel;
            this.i32GroupFaktor = i32GroupFaktor;
        }
        #endregion
    }
}
