using System;
using System.Threading;
using System.Globalization;

namespace OMClient
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// Scans day by day from 1 January under the UI culture's calendar and returns the first
        /// day whose week number matches. Days of the requested week that fall before 1 January are
        /// never returned.
        /// </summary>
        public static DateTime GetFirstDateOfWeek(int i32Year, int i32WeekNum)
        {
            int WeekNum = 0;
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Calendar calendar = culture.Calendar;
            // The year is read in the culture's calendar, not always the Gregorian one.
            DateTime date = new DateTime(i32Year, 1, 1, calendar);

            while (WeekNum != i32WeekNum)
            {
                WeekNum = calendar.GetWeekOfYear(date, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
                if (WeekNum != i32WeekNum)
                {
                    date = date.AddDays(1);
                }
            }
            return date;
        }

        public static int GetWeekOfYear(DateTime dtDate)
        {

            // Uses CurrentUICulture, not CurrentCulture, for both the week rule and the first day
            // of the week.
            return Convert.ToInt32(Thread.CurrentThread.CurrentUICulture.Calendar.GetWeekOfYear(dtDate, Thread.CurrentThread.CurrentUICulture.DateTimeFormat.CalendarWeekRule, Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FirstDayOfWeek));
        }

        /// <summary>
        /// Across years, this adds the weeks left in the start year, 52 or 53 for each full year
        /// between, and the end's week minus the week of 1 January in the end year. For example,
        /// start in week 50 of a 52-week year and end in week 3 of the next gives 2 + (3 - 1) = 4.
        /// </summary>
        public static int GetDiffWeek(DateTime start, DateTime end)
        {
            int interval = 0;
            DateTime lastEndDate;
            DateTime startDate = start;
            lastEndDate = end;
            if (start.Year < end.Year)
            {
                DateTime eDate = new DateTime(start.Year, 12, 31, 23, 59, 59);
                int startWeek = GetWeekOfYear(start);
                int endWeek = GetWeekOfYear(eDate);
                DateTime nextYearDate = eDate.AddYears(1);
                startDate = new DateTime(nextYearDate.Year, 1, 1, 0, 0, 0);
                interval = interval + endWeek - startWeek;




                do
                {

                    if (startDate.Year < end.Year)
                    {
                        lastEndDate = startDate.AddYears(1);
                        lastEndDate = lastEndDate.AddSeconds(-1);
                        endWeek = GetWeekOfYear(lastEndDate);
                        // A year counts as 53 weeks only when its last second falls in week 53.
                        if (endWeek < 53)
                        {
                            interval = interval + 52;
                        }
                        else
                        {
                            interval = interval + 53;
                        }
                        startDate = startDate.AddYears(1);
                        if (startDate.Year == end.Year)
                        {
                            startDate = new DateTime(end.Year, 1, 1, 0, 0, 0);
                            lastEndDate = end;
                            startWeek = GetWeekOfYear(startDate);
                            endWeek = GetWeekOfYear(lastEndDate);
                            interval = interval + endWeek - startWeek;
                        }


                    }
                    else
                    {
                        startDate = new DateTime(end.Year, 1, 1, 0, 0, 0);
                        lastEndDate = end;
                        startWeek = GetWeekOfYear(startDate);
                        endWeek = GetWeekOfYear(lastEndDate);
                        interval = interval + endWeek - startWeek;
                    }
                } while (startDate.Year < end.Year);

            }
            else
            {
                interval = GetWeekOfYear(end) - GetWeekOfYear(start);
            }

            return interval;
        }

        public static int GetDiffHours(DateTime start, DateTime end)
        {
            // The cast truncates toward zero, and the result is negative when end is before start.
            int interval = (int)((end - start).TotalHours);
            return interval;
        }
        public static int GetDiffDays(DateTime start, DateTime end)
        {
            int interval = (int)((end - start).TotalDays);
            return interval;
        }




    }
}
