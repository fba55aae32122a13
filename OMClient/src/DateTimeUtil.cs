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
        /// never returned, and January days in the previous year's last week are passed over.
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
                if (calendar.GetMonth(date) == 1 && WeekNum > 50)
                {
                    WeekNum = 0;
                }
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
        /// Counts the weeks from the week that holds start to the week that holds end, as the days
        /// between the first days of both weeks under the UI culture, so across years too. For
        /// example, start in week 50 of a 52-week year and end in week 3 of the next gives 5.
        /// </summary>
        public static int GetDiffWeek(DateTime start, DateTime end)
        {
            int interval = (GetFirstDateOfWeek(end) - GetFirstDateOfWeek(start)).Days / 7;
            return interval;
        }

        /// <summary>
        /// Midnight of the first day of the week that holds dtDate, under the UI culture's first
        /// day of the week; it may fall in the year before.
        /// </summary>
        public static DateTime GetFirstDateOfWeek(DateTime dtDate)
        {
            DayOfWeek firstDayOfWeek = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FirstDayOfWeek;
            return dtDate.Date.AddDays(-(((int)dtDate.DayOfWeek - (int)firstDayOfWeek + 7) % 7));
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
