using System;
using System.Collections.Generic;

namespace OMClient.SerializableForm
{
    /// <summary>
    /// Stores the settings of the chart view (scroll and zoom options, selected tabs, time spans,
    /// last file and the y-axis ranges) so that they can be saved to a file or the user settings.
    /// Values are set only through the constructor.
    /// </summary>
    [Serializable]
    class SerializableDataUI
    {
        public SerializableDataUI(Boolean XAxisScrolling, Boolean YAxisScrolling, Boolean XAxisZooming, Boolean YAxisZooming, String sTabControlDisplayStyleTabSelectedTab,
            String sTabControlTimeSpanTabSelectedTab, DateTime DayDateTime, Int32 CalendarWeekWeek, Int32 CalendarWeekYear, Int32 MonthMonthIndex, Int32 MonthYear,
            DateTime CustomFrom, DateTime CustomTo, Int32 RealTimeRange, String LastFileSaveLocation, Dictionary<String, SerializableAxisRange> YAxisRanges)
        {
            this.XAxisScrolling = XAxisScrolling;
            this.YAxisScrolling = YAxisScrolling;
            this.XAxisZooming = XAxisZooming;
            this.YAxisZooming = YAxisZooming;
            this.TabControlDisplayStyleTabSelectedTab = sTabControlDisplayStyleTabSelectedTab;
            this.TabControlTimeSpanTabSelectedTab = sTabControlTimeSpanTabSelectedTab;
            this.DayDateTime = DayDateTime;
            this.CalendarWeekWeek = CalendarWeekWeek;
            this.CalendarWeekYear = CalendarWeekYear;
            this.MonthMonthIndex = MonthMonthIndex;
            this.MonthYear = MonthYear;
            this.CustomFrom = CustomFrom;
            this.CustomTo = CustomTo;
            this.RealTimeRange = RealTimeRange;
            this.LastFileSaveLocation = LastFileSaveLocation;
            this.YAxisRanges = YAxisRanges;
        }

        public Boolean XAxisScrolling { get; private set; }
        public Boolean YAxisScrolling { get; private set; }
        public Boolean XAxisZooming { get; private set; }
        public Boolean YAxisZooming { get; private set; }
        public String TabControlDisplayStyleTabSelectedTab { get; private set; }
        public String TabControlTimeSpanTabSelectedTab { get; private set; }
        public DateTime DayDateTime { get; private set; }
        public Int32 CalendarWeekWeek { get; private set; }
        public Int32 CalendarWeekYear { get; private set; }
        public Int32 MonthMonthIndex { get; private set; }
        public Int32 MonthYear { get; private set; }
        public DateTime CustomFrom { get; private set; }
        public DateTime CustomTo { get; private set; }
        public Int32 RealTimeRange { get; private set; }
        public String LastFileSaveLocation { get; private set; }
        /// <summary>
        /// Y-axis ranges by axis name; kept by reference, not copied.
        /// </summary>
        public Dictionary<String, SerializableAxisRange> YAxisRanges { get; private set; }
    }
}
