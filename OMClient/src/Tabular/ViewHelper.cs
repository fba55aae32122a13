/*
 * Builds grid display settings for tabular data: it turns an alarm into a red cell-highlighting
 * rule, and it picks a sampling interval and an aligned start time for a time range. GetProperties
 * walks the E_TIME_PROPERTY_STEP ladder from one second upward, converting each step to seconds
 * with GetSeconds until the range yields at most 1000 samples or the ladder runs out. It then
 * snaps the start with GetCurrent and packs interval, start and end into TabularViewProperties.
 * The ladder's order drives the search, so the enum and the switch over it must stay in step.
 */
using System;
using ZallaLin.GaldeRio;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace OMClient.Tabular
{
    internal static class ViewHelper
    {
        /// <summary>
        /// Returns null when the alarm is not active, so callers must check before adding the
        /// result to a view. Otherwise the rule colours the column red when its value compares to
        /// fThresholdValue as the alarm type says; a type outside the six handled cases leaves
        /// Condition unset.
        /// </summary>
        internal static StyleFormatCondition GetStyleFormatCondition(Alarm alarm,GridColumn column)
        {
            if(alarm.xAlarm)
            {
                StyleFormatCondition sfc = new StyleFormatCondition();
                sfc.Appearance.BackColor = System.Drawing.Color.Red;
                sfc.Appearance.Options.UseBackColor = true;
                sfc.Column = column;
                sfc.Value1 = alarm.fThresholdValue;
                switch (alarm.alarmType)
                {
                    case E_ALARM_TYPE.ALARM_TYPE_IS_GREATER:
                        sfc.Condition = FormatConditionEnum.Greater;
                        break;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_GREATER_OR_EQUAL:
                        sfc.Condition = FormatConditionEnum.GreaterOrEqual;
                        break;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_EQUAL:
                        sfc.Condition = FormatConditionEnum.Equal;
                        break;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_NOT_EQUAL:
                        sfc.Condition = FormatConditionEnum.NotEqual;
                        break;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_LESS_OR_EQUAL:
                        sfc.Condition = FormatConditionEnum.LessOrEqual;
                        break;
                    case E_ALARM_TYPE.ALARM_TYPE_IS_LESS:
                        sfc.Condition = FormatConditionEnum.Less;
                        break;
                }
                return sfc;
            }
            return null;
        }
        
        /// <summary>
        /// Groups two alarms with the name of the column they apply to.
        /// </summary>
        internal struct FormatCondition
        {
            internal Alarm alarm1;
            internal Alarm alarm2;
            internal string sColumnName;
        }

        /// <summary>
        /// Chooses the finest step giving no more than 1000 samples over the range. Example: a
        /// one-hour span is 3600 s; 1 s gives 3600 and 2 s gives 1800, both over 1000, while 5 s
        /// gives 720, so the interval is 5 and the start is rounded up to a multiple of 5 seconds.
        /// A zero-length span stops at 1 second.
        /// </summary>
        internal static TabularViewProperties GetProperties(DateTime start, DateTime end)
        {
            // Duration makes the span positive, so start and end may come in either order for the
            // sample count; only start is aligned, and end is passed through unchanged.
            TimeSpan span = (end - start).Duration();
            E_TIME_PROPERTY_STEP eProp = E_TIME_PROPERTY_STEP.TIME_SEC_1;
            bool loop = false;
            int i32TimSampl = 1;
            int res = 1;
            DateTime start_current = start;
            E_RESOLUTION_TYP resTyp;
            while (!loop)
            {
                switch(eProp)
                {
                    case E_TIME_PROPERTY_STEP.TIME_SEC_1: res = 1; resTyp = E_RESOLUTION_TYP.SECONDS; break;
                    case E_TIME_PROPERTY_STEP.TIME_SEC_2: res = 2; resTyp = E_RESOLUTION_TYP.SECONDS; break;
                    case E_TIME_PROPERTY_STEP.TIME_SEC_5: res = 5; resTyp = E_RESOLUTION_TYP.SECONDS; break;
                    case E_TIME_PROPERTY_STEP.TIME_SEC_10: res = 10; resTyp = E_RESOLUTION_TYP.SECONDS; break;
                    case E_TIME_PROPERTY_STEP.TIME_SEC_15: res = 15; resTyp = E_RESOLUTION_TYP.SECONDS; break;
                    case E_TIME_PROPERTY_STEP.TIME_SEC_20: res = 20; resTyp = E_RESOLUTION_TYP.SECONDS; break;
                    case E_TIME_PROPERTY_STEP.TIME_SEC_30: res = 30; resTyp = E_RESOLUTION_TYP.SECONDS; break;
                    case E_TIME_PROPERTY_STEP.TIME_MIN_1: res = 1; resTyp = E_RESOLUTION_TYP.MINUTES; break;
                    case E_TIME_PROPERTY_STEP.TIME_MIN_2: res = 2; resTyp = E_RESOLUTION_TYP.MINUTES; break;
                    case E_TIME_PROPERTY_STEP.TIME_MIN_5: res = 5; resTyp = E_RESOLUTION_TYP.MINUTES; break;
                    case E_TIME_PROPERTY_STEP.TIME_MIN_10: res = 10; resTyp = E_RESOLUTION_TYP.MINUTES; break;
                    case E_TIME_PROPERTY_STEP.TIME_MIN_15: res = 15; resTyp = E_RESOLUTION_TYP.MINUTES; break;
                    case E_TIME_PROPERTY_STEP.TIME_MIN_20: res = 20; resTyp = E_RESOLUTION_TYP.MINUTES; break;
                    case E_TIME_PROPERTY_STEP.TIME_MIN_30: res = 30; resTyp = E_RESOLUTION_TYP.MINUTES; break;
                    case E_TIME_PROPERTY_STEP.TIME_HOUR_1: res = 1; resTyp = E_RESOLUTION_TYP.HOURS; break;
                    case E_TIME_PROPERTY_STEP.TIME_HOUR_2: res = 2; resTyp = E_RESOLUTION_TYP.HOURS; break;
                    case E_TIME_PROPERTY_STEP.TIME_HOUR_4: res = 4; resTyp = E_RESOLUTION_TYP.HOURS; break;
                    case E_TIME_PROPERTY_STEP.TIME_HOUR_6: res = 6; resTyp = E_RESOLUTION_TYP.HOURS; break;
                    case E_TIME_PROPERTY_STEP.TIME_HOUR_8: res = 8; resTyp = E_RESOLUTION_TYP.HOURS; break;
                    case E_TIME_PROPERTY_STEP.TIME_HOUR_12: res = 12; resTyp = E_RESOLUTION_TYP.HOURS; break;
                    case E_TIME_PROPERTY_STEP.TIME_DAY_1: res = 1; resTyp = E_RESOLUTION_TYP.DAYS; break;
                    case E_TIME_PROPERTY_STEP.TIME_DAY_2: res = 2; resTyp = E_RESOLUTION_TYP.DAYS; break;
                    case E_TIME_PROPERTY_STEP.TIME_DAY_5: res = 5; resTyp = E_RESOLUTION_TYP.DAYS; break;
                    case E_TIME_PROPERTY_STEP.TIME_DAY_7: res = 7; resTyp = E_RESOLUTION_TYP.DAYS; break;
                    case E_TIME_PROPERTY_STEP.TIME_DAY_10: res = 10; resTyp = E_RESOLUTION_TYP.DAYS; break;
                    case E_TIME_PROPERTY_STEP.TIME_DAY_14: res = 14; resTyp = E_RESOLUTION_TYP.DAYS; break;
                    case E_TIME_PROPERTY_STEP.TIME_MONTH_1: res = 1; resTyp = E_RESOLUTION_TYP.MONTHS; break;
                    case E_TIME_PROPERTY_STEP.TIME_MONTH_3: res = 3; resTyp = E_RESOLUTION_TYP.MONTHS; break;
                    case E_TIME_PROPERTY_STEP.TIME_MONTH_6: res = 6; resTyp = E_RESOLUTION_TYP.MONTHS; break;
                    case E_TIME_PROPERTY_STEP.TIME_YEAR_1: res = 1; resTyp = E_RESOLUTION_TYP.YEARS; break;
                    // Reached only after eProp has been advanced past TIME_YEAR_1. It falls back
                    // to one year and sets loop so the while exits after this pass; since the same
                    // one-year step already gave more than 1000 samples, start is returned without
                    // alignment.
                    default:
                        res = 1; resTyp = E_RESOLUTION_TYP.YEARS; loop = true;
                        break;
                }
                i32TimSampl = GetSeconds(res, resTyp);
                // The ratio is a double, so a step is accepted only when it gives 1000 samples or
                // fewer, fractions included.
                if (((double)span.TotalSeconds / i32TimSampl) > 1000)
                {
                    // Relies on enum values being consecutive and ordered from finest to coarsest.
                    eProp = eProp + 1;
                }
                else
                {
                    start_current = GetCurrent(res, resTyp, start);
                    loop = true;
                }
            }

            return new TabularViewProperties(i32TimSampl, start_current, end);
        }
        internal enum E_RESOLUTION_TYP
        {
            SECONDS,
            MINUTES,
            HOURS,
            DAYS,
            MONTHS,
            YEARS
        }
        /// <summary>
        /// Converts a step to seconds through TimeSpan. Months are approximated with integer day
        /// counts: 1 month is 365/12 = 30 days (2,592,000 s), 3 months 1095/12 = 91 days, and 6
        /// months 182 days; a year is 365 days (31,536,000 s). The multiplication runs before the
        /// division, which keeps those day counts from collapsing to multiples of 30.
        /// </summary>
        internal static int GetSeconds(int i32Resolution, E_RESOLUTION_TYP eTyp)
        {
            int i32Seconds = i32Resolution;
            switch (eTyp)
            {
                case E_RESOLUTION_TYP.SECONDS: i32Seconds = i32Resolution; break;
                case E_RESOLUTION_TYP.MINUTES: i32Seconds = (int)(new TimeSpan(0, i32Resolution, 0)).TotalSeconds; break;
                case E_RESOLUTION_TYP.HOURS: i32Seconds = (int)(new TimeSpan(0, i32Resolution, 0, 0)).TotalSeconds; break;
                case E_RESOLUTION_TYP.DAYS: i32Seconds = (int)(new TimeSpan(i32Resolution, 0, 0, 0)).TotalSeconds; break;
                case E_RESOLUTION_TYP.MONTHS: i32Seconds = (int)(new TimeSpan(i32Resolution * 365/12, 0, 0, 0)).TotalSeconds; break;
                case E_RESOLUTION_TYP.YEARS: i32Seconds = (int)(new TimeSpan(i32Resolution * 365, 0, 0, 0)).TotalSeconds; break;
            }
            return i32Seconds;
        }
        /// <summary>
        /// Snaps start onto the grid of its own calendar field: units below the step's unit are
        /// cleared, then the field is rounded up to the next multiple of the resolution. Because
        /// the clearing always happens, a start already on a multiple moves earlier; for example,
        /// 10:10:30 with 5 minutes gives 10:10:00. The new DateTime drops milliseconds and has
        /// DateTimeKind.Unspecified.
        /// </summary>
        internal static DateTime GetCurrent(int i32Resolution, E_RESOLUTION_TYP eTyp, DateTime start)
        {
            DateTime end = start;
            int mod = 0;
            switch (eTyp)
            {
                case E_RESOLUTION_TYP.SECONDS:
                    mod = start.Second % i32Resolution;
                    if (mod != 0)
                    {
                        end = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second).AddSeconds(i32Resolution - mod);
                    }
                    else
                    {
                        end = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second);
                    }
                    break;
                case E_RESOLUTION_TYP.MINUTES:
                    // Example: 10:07:43 with 5 minutes gives mod 2, so 10:07:00 plus 3 minutes is
                    // 10:10:00.
                    mod = start.Minute % i32Resolution;
                    if (mod != 0)
                    {
                        end = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, 0).AddMinutes(i32Resolution - mod);
                    }
                    else
                    {
                        end = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, 0);
                    }
                    break;
                case E_RESOLUTION_TYP.HOURS:
                    end = new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0);
                    // Example: 13:20 with 4 hours gives mod 1, so 13:00 plus 3 hours is 16:00;
                    // AddHours may carry into the next day.
                    mod = start.Hour % i32Resolution;
                    if (mod != 0)
                    {
                        end = end.AddHours(i32Resolution - mod);
                    }
                    break;
                case E_RESOLUTION_TYP.DAYS:
                    end = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0);
                    // Uses the day of the month, not a running day count: day 9 with 7 days gives
                    // mod 2, so five days are added to reach day 14, and AddDays may cross into
                    // the next month.
                    mod = start.Day % i32Resolution;
                    if (mod != 0)
                    {
                        end = end.AddDays(i32Resolution - mod);
                    }
                    break;
                case E_RESOLUTION_TYP.MONTHS:
                    end = new DateTime(start.Year, start.Month, 1, 0, 0, 0);
                    // Months 3, 6, 9 and 12 are the multiples of 3: May with 3 months gives mod 2
                    // and rounds to 1 June.
                    mod = start.Month % i32Resolution;
                    if (mod != 0)
                    {
                        end = end.AddMonths(i32Resolution - mod);
                    }
                    break;
                case E_RESOLUTION_TYP.YEARS:
                    end = new DateTime(start.Year, 1, 1, 0, 0, 0);
                    // GetProperties only ever passes a 1-year step here, so mod is 0 and the
                    // result is 1 January of start's year.
                    mod = start.Year % i32Resolution;
                    if (mod != 0)
                    {
                        end = end.AddYears(i32Resolution - mod);
                    }
                    break;
            }
            return end;
        }
        /// <summary>
        /// Steps in ascending length. GetProperties advances by adding 1, so new entries must be
        /// inserted in size order and given a case in its switch, or they fall to the default
        /// one-year branch.
        /// </summary>
        internal enum E_TIME_PROPERTY_STEP
        {
            TIME_SEC_1,
            TIME_SEC_2,
            TIME_SEC_5,
            TIME_SEC_10,
            TIME_SEC_15,
            TIME_SEC_20,
            TIME_SEC_30,
            TIME_MIN_1,
            TIME_MIN_2,
            TIME_MIN_5,
            TIME_MIN_10,
            TIME_MIN_15,
            TIME_MIN_20,
            TIME_MIN_30,
            TIME_HOUR_1,
            TIME_HOUR_2,
            TIME_HOUR_4,
            TIME_HOUR_6,
            TIME_HOUR_8,
            TIME_HOUR_12,
            TIME_DAY_1,
            TIME_DAY_2,
            TIME_DAY_5,
            TIME_DAY_7,
            TIME_DAY_10,
            TIME_DAY_14,
            TIME_MONTH_1,
            TIME_MONTH_3,
            TIME_MONTH_6,
            TIME_YEAR_1
        }

    }
}
