/*
 * Chooses an X-axis date/time zoom setting for a chart so that its grid slots stay wider than a
 * minimum number of pixels. A public GetZoomSettings overload takes the chart width and a span,
 * either as two DateTimes or as two doubles in a given unit. It walks the static table of
 * ChartAxisXZoomProperties from finest to coarsest. For each entry, ConvertDateTimeFactor
 * re-expresses the span in that entry's unit, and BerechneRasterAbstand estimates the pixel
 * spacing it would give. The first entry that passes, or else the last entry, goes through
 * CorrectTickmarks before it is returned.
 */
using System;
using DevExpress.XtraCharts;

namespace OMClient.Charting
{
    /// <summary>
    /// Stateless helper: all data is the static zoom table and the spacing threshold, and every
    /// method is static.
    /// </summary>
    internal static class ChartZoomHelper
    {
        /// <summary>
        /// Pixel threshold for one grid slot; BerechneRasterAbstand accepts an entry only when its
        /// truncated spacing is strictly greater than this, so exactly 100 pixels still fails.
        /// </summary>
        private const Int32 i32MinDelta = 100;

        #region Initialization

        /// <summary>
        /// Diese Eigenschaft stellt ein Array möglicher Kombinationen für Zoom-Einstellungen zur Verfügung.
        /// Gesortiert von den geringsten zu den größten Zoom-Stufen.
        /// </summary>
        private static ChartAxisXZoomProperties[] aChartZoomDef =
        {
            #region Sekunden
            #region 1 Sekunde
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Second,
                DateTimeFormat.LongTime,
                1,
                false,
                1),
            #endregion

            #region skaliert 10 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Second,
                DateTimeFormat.LongTime,
                0,
                true,
                10),
            #endregion

            #region skaliert 15 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Second,
                DateTimeFormat.LongTime,
                0,
                true,
                15),
            #endregion

            #region skaliert 20 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Second,
                DateTimeFormat.LongTime,
                0,
                true,
                20),
            #endregion

            #region skaliert 30 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Second,
                DateTimeFormat.LongTime,
                0,
                true,
                30),
            #endregion
            #endregion

            #region Minuten
            #region 1 Minute
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Minute,
                DateTimeFormat.LongTime,
                1,
                false,
                1),
            #endregion

            #region skaliert 2 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Minute,
                DateTimeFormat.LongTime,
                0,
                true,
                2),
            #endregion

            #region skaliert 5 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Minute,
                DateTimeFormat.LongTime,
                0,
                true,
                5),
            #endregion

            #region skaliert 10 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Minute,
                DateTimeFormat.LongTime,
                0,
                true,
                10),
            #endregion

            #region skaliert 15 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Minute,
                DateTimeFormat.LongTime,
                0,
                true,
                15),
            #endregion

            #region skaliert 20 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Minute,
                DateTimeFormat.LongTime,
                0,
                true,
                20),
            #endregion

            #region skaliert 30 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Minute,
                DateTimeFormat.LongTime,
                0,
                true,
                30),
            #endregion
            #endregion

            #region Stunden
            #region 5 Minuten
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                11,
                true,
                1),
            #endregion

            #region 15 Minuten
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                3,
                true,
                1),
            #endregion

            #region 20 Minuten
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                2,
                true,
                1),
            #endregion

            #region 30 Minuten
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                1,
                true,
                1),
            #endregion

            #region 30 Minuten
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                1,
                true,
                1),
            #endregion

            #region 1 Stunde
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                0,
                true,
                1),
            #endregion

            #region skaliert 2 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                0,
                true,
                2),
            #endregion

            #region skaliert 4 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                0,
                true,
                4),
            #endregion

            #region skaliert 6 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                0,
                true,
                6),
            #endregion

            #region skaliert 8 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                0,
                true,
                8),
            #endregion

            #region skaliert 12 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Hour,
                DateTimeFormat.LongTime,
                0,
                true,
                12),
            #endregion
            #endregion

            #region Tage
            #region 1 Stunde
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                23,
                false,
                1),
            #endregion

            #region 3 Stunden
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                7,
                false,
                1),
            #endregion

            #region 6 Stunden
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                3,
                false,
                1),
            #endregion

            #region 12 Stunden
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                1,
                false,
                1),
            #endregion

            #region skaliert 2 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                0,
                false,
                2),
            #endregion

            #region skaliert 7 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                0,
                false,
                7),
            #endregion

            #region skaliert 10 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                0,
                false,
                10),
            #endregion

            #region skaliert 14 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Day,
                DateTimeFormat.ShortDate,
                0,
                false,
                14),
            #endregion
            #endregion

            #region Im Monaten
            #region Viertelmonat
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Month,
                DateTimeFormat.ShortDate,
                3,
                false,
                1),
            #endregion

            #region halber Monat
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Month,
                DateTimeFormat.ShortDate,
                1,
                false,
                1),
            #endregion

            #region skaliert 2 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Month,
                DateTimeFormat.ShortDate,
                0,
                false,
                2),
            #endregion

            #region skaliert 3 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Month,
                DateTimeFormat.ShortDate,
                0,
                false,
                3),
            #endregion

            #region skaliert 4 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Month,
                DateTimeFormat.ShortDate,
                0,
                false,
                4),
            #endregion

            #region skaliert 6 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Month,
                DateTimeFormat.ShortDate,
                0,
                false,
                6),
            #endregion

            #endregion

            #region Im Jahren
            #region 1 Monat
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Year,
                DateTimeFormat.ShortDate,
                11,
                false,
                1),
            #endregion

            #region 3 Monate
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Year,
                DateTimeFormat.ShortDate,
                3,
                false,
                1),
            #endregion

            #region 6 Monate
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Year,
                DateTimeFormat.ShortDate,
                1,
                false,
                1),
            #endregion

            #region skaliert 2 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Year,
                DateTimeFormat.ShortDate,
                0,
                false,
                2),
            #endregion

            #region skaliert 3 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Year,
                DateTimeFormat.ShortDate,
                0,
                false,
                3),
            #endregion

            #region skaliert 4 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Year,
                DateTimeFormat.ShortDate,
                0,
                false,
                4),
            #endregion

            #region skaliert 5 mal
            new ChartAxisXZoomProperties(
                DateTimeMeasurementUnit.Year,
                DateTimeFormat.ShortDate,
                0,
                false,
                5),
            #endregion

            #endregion
        };

        #endregion

        #region Static methods

        /// <summary>
        /// Measures the span between two DateTimes in milliseconds and returns the first table
        /// entry whose spacing test passes. Because the span is always in milliseconds, the public
        /// DateTime overload passes Millisecond as sourceUnit, which leaves the value unchanged in
        /// ConvertDateTimeFactor.
        /// </summary>
        private static ChartAxisXZoomProperties GetZoomSettings(Int32 i32ChartWidth, DateTime start, DateTime end, DateTimeMeasurementUnit sourceUnit)
        {
            // Duration() makes the span non-negative, so swapping start and end gives the same
            // result.
            Double dfDiffSrc = (end - start).Duration().TotalMilliseconds;

            // The table runs from the finest to the coarsest setting, so the first entry that
            // passes is the finest one that still leaves enough room between grid lines.
            // Reordering the table changes which setting wins.
            for (Int32 x = 0; x < aChartZoomDef.Length; x++)
            {
                // The span is re-expressed in each candidate's own unit; for example, a two-hour
                // span becomes 120 for a Minute entry and 2 for an Hour entry.
                Double dfFactor = ConvertDateTimeFactor(dfDiffSrc, sourceUnit, aChartZoomDef[x].DateTimeMeasureUnit);

                // Each entry is only tested here; CorrectTickmarks runs after the test, so the
                // spacing is computed with the entry's tick count as it is stored in the table.
                if (BerechneRasterAbstand(i32ChartWidth, dfFactor, aChartZoomDef[x]))
                {
                    return CorrectTickmarks(aChartZoomDef[x]);
                }
            }

            // If no entry passes, for example on a very narrow chart or a very long span, the
            // coarsest entry is used, so a setting is always returned.
            return CorrectTickmarks(aChartZoomDef[aChartZoomDef.Length - 1]);
        }

        /// <summary>
        /// Same search as the DateTime overload, but start and end are plain numbers already in
        /// sourceUnit, and their difference is used as given. Unlike the DateTime overload, the
        /// span is not made absolute.
        /// </summary>
        public static ChartAxisXZoomProperties GetZoomSettings(Int32 i32ChartWidth, double start, double end, DevExpress.XtraCharts.DateTimeMeasurementUnit sourceUnit)
        {
            // The span stays in sourceUnit; ConvertDateTimeFactor turns it into milliseconds first
            // and then into each entry's unit.
            double dfDiffSrc = (end - start);

            for (Int32 x = 0; x < aChartZoomDef.Length; x++)
            {
                // Converted per entry, because the table mixes units from seconds to years.
                Double dfFactor = ConvertDateTimeFactor(dfDiffSrc, sourceUnit, aChartZoomDef[x].DateTimeMeasureUnit);

                if (BerechneRasterAbstand(i32ChartWidth, dfFactor, aChartZoomDef[x]))
                {
                    return CorrectTickmarks(aChartZoomDef[x]);
                }
            }

            // Fallback to the coarsest table entry when no finer setting leaves enough spacing.
            return CorrectTickmarks(aChartZoomDef[aChartZoomDef.Length - 1]);
        }

        /// <summary>
        /// Convenience entry point for DateTime ranges; the millisecond unit matches the
        /// TotalMilliseconds span computed in the private overload.
        /// </summary>
        public static ChartAxisXZoomProperties GetZoomSettings(Int32 i32ChartWidth, DateTime start, DateTime end)
        {
            return GetZoomSettings(i32ChartWidth, start, end, DateTimeMeasurementUnit.Millisecond);
        }

        /// <summary>
        /// Makes sure the chosen setting reports at least one tickmark. It changes only
        /// i32TickmarkCount and hands back the same argument it received.
        /// </summary>
        private static ChartAxisXZoomProperties CorrectTickmarks
			(ChartAxisXZoomProperties ChartZoomDef)
        {
            // A count of 0 is replaced by 1; any positive count is returned unchanged.
            if (ChartZoomDef.i32TickmarkCount == 0)
            {
                ChartZoomDef.i32TickmarkCount = 1;
            }

            return ChartZoomDef;
        }

        #region Konvertierungsfunktionen

        /// <summary>
        /// Converts a span from sourceUnit to targetUnit in two stages: first to milliseconds, then
        /// from milliseconds to the target. Example: 2 Hour becomes 7,200,000 ms, which is 120 for
        /// a Minute target or about 0.083 for a Day target.
        /// </summary>
        internal static Double ConvertDateTimeFactor(Double dfDiffSrc,
                                                     DateTimeMeasurementUnit sourceUnit,
                                                     DateTimeMeasurementUnit targetUnit)
        {
            // Stays 0 when sourceUnit matches none of the cases below, so an unlisted source unit
            // yields a span of 0 whatever the input.
            Double dfDiffMS = 0;

            switch (sourceUnit)
            {
                // Millisecond input is already in the intermediate unit and passes through
                // unchanged.
                case DateTimeMeasurementUnit.Millisecond:

                    dfDiffMS = dfDiffSrc;

                    break;

                case DateTimeMeasurementUnit.Second:

                    dfDiffMS = dfDiffSrc * 1000;

                    break;

                case DateTimeMeasurementUnit.Minute:

                    dfDiffMS = dfDiffSrc * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Hour:

                    dfDiffMS = dfDiffSrc * 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Day:

                    dfDiffMS = dfDiffSrc * 24 * 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Week:

                    // The expression multiplies left to right, starting from the double dfDiffSrc,
                    // so every step is a double multiplication.
                    dfDiffMS = dfDiffSrc * 7 * 24 * 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Month:

                    // A source month counts as 365/12 days, about 30.42, done in double arithmetic
                    // because dfDiffSrc is a double.
                    dfDiffMS = dfDiffSrc * 365 / 12 * 24 * 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Quarter:

                    // A source quarter counts as three of those 365/12-day months, about 91.25
                    // days.
                    dfDiffMS = dfDiffSrc * 3 * 365 / 12 * 24 * 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Year:

                    // A source year counts as 365 days.
                    dfDiffMS = dfDiffSrc * 365 * 24 * 60 * 60 * 1000;

                    break;
            }

            // A Millisecond target, or any other unlisted target, has no case here, so the result
            // stays in milliseconds.
            switch (targetUnit)
            {
                case DateTimeMeasurementUnit.Second:

                    dfDiffMS /= 1000;

                    break;

                case DateTimeMeasurementUnit.Minute:

                    // The divisor is an integer constant expression: 60 * 1000 = 60,000.
                    dfDiffMS /= 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Hour:

                    dfDiffMS /= 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Day:

                    dfDiffMS /= 24 * 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Week:

                    // 7 * 24 * 60 * 60 * 1000 = 604,800,000, which still fits in an Int32 constant
                    // before the double division.
                    dfDiffMS /= 7 * 24 * 60 * 60 * 1000;

                    break;

                case DateTimeMeasurementUnit.Month:

                    // A target month counts as 30 days, whereas a source month above counts as
                    // 365/12 days. One Month source converted to a Month target therefore gives
                    // about 1.014, not 1.
                    dfDiffMS = dfDiffMS / 30 / 24 / 60 / 60 / 1000;

                    break;

                case DateTimeMeasurementUnit.Quarter:

                    // A target quarter counts as three 30-day months, that is 90 days.
                    dfDiffMS = dfDiffMS / 3 / 30 / 24 / 60 / 60 / 1000;

                    break;

                case DateTimeMeasurementUnit.Year:

                    // A target year counts as 365 days, the same as a source year, so Year to Year
                    // gives exactly the input.
                    dfDiffMS = dfDiffMS / 365 / 24 / 60 / 60 / 1000;

                    break;
            }

            return dfDiffMS;
        }

        #endregion

        #region Berechnungsfunktionen
        
        /// <summary>
        /// Estimates the pixel width of one grid slot for a zoom entry and reports whether it
        /// exceeds i32MinDelta. dfFactor is the span already expressed in the entry's unit.
        /// </summary>
        private static Boolean BerechneRasterAbstand(Int32 i32ChartWidth,
                                                     Double dfFactor,
                                                     ChartAxisXZoomProperties zoomProperties)
        {
            // Spacing = width / ((i32TickmarkCount + 1) * (dfFactor / i32GroupFaktor + 1)), cast
            // to Int32, which drops the fractional pixels. Example: width 800 and a span of 120 in
            // the entry's unit. With a tick count of 0 and a group factor of 10, the divisor is 1
            // * 13 and the result is 61, so the test fails. With a group factor of 30, the divisor
            // is 5 and the result is 160, so it passes.
            Int32 i32Raster = (Int32)(i32ChartWidth /
                                      ((zoomProperties.i32TickmarkCount + 1) *
                                       ((dfFactor / zoomProperties.i32GroupFaktor) + 1)));

            // Strict comparison against the 100-pixel threshold; true makes GetZoomSettings stop
            // at this entry.
            return (i32Raster > i32MinDelta);
        }

        #endregion

        #endregion
    }
}
