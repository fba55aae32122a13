/*
 * Plain serializable records for an analysis setup. ShiftDefinition holds a shift's start and end
 * time of day and its day offsets. PriceDefinitionOfValue holds one or two tariff prices and their
 * time windows for a value ID. SerializableAnalysis bundles the selected tab, the week, month,
 * year and custom period choices, the shift-report flag, the currency, an array of price
 * definitions, a list of shifts and the last save location. None of the types validate or compute
 * anything, and each field is written as given.
 */
using System;
using System.Collections.Generic;

namespace OMClient.SerializableForm
{
    /// <summary>
    /// ShiftDefinition is a value type, so each copy, including one read from a List element,
    /// carries its own fields, and changing that copy leaves the stored element unchanged.
    /// </summary>
    [Serializable]
    public struct ShiftDefinition
    {
        private Int16 _i16ShiftID;
        /// <summary>
        /// ShiftID - PK
        /// </summary>
        public Int16 i16ShiftID { get { return _i16ShiftID; } set { _i16ShiftID = value; } }

        private string _sShiftname;
        /// <summary>
        /// Name of the shift
        /// </summary>
        public string sShiftname { get { return _sShiftname; } set { _sShiftname = value; } }

        private TimeSpan _tsStart;
        /// <summary>
        /// daytime when the shift has to start
        /// </summary>
        public TimeSpan tsStart { get { return _tsStart; } set { _tsStart = value; } }

        private TimeSpan _tsEnd;
        /// <summary>
        /// daytime when the shift has to end
        /// </summary>
        public TimeSpan tsEnd { get { return _tsEnd; } set { _tsEnd = value; } }

        /// <summary>
        /// The constructor stores any Int16 here, and the 0 to 6 range in the comment is not
        /// enforced by this code. The same holds for i16DayDiffEnd.
        /// </summary>
        private Int16 _i16DayDiffStart;
        /// <summary>
        /// equivalent to "DAY" - "DAY" but between 0 ... 6
        /// </summary>
        public Int16 i16DayDiffStart { get { return _i16DayDiffStart; } set { _i16DayDiffStart = value; } }

        private Int16 _i16DayDiffEnd;
        /// <summary>
        /// equivalent to "DAY" - "DAY" but between 0 ... 6
        /// </summary>
        public Int16 i16DayDiffEnd { get { return _i16DayDiffEnd; } set { _i16DayDiffEnd = value; } }

        /// <summary>
        /// Fields are assigned one to one from the parameters. A default(ShiftDefinition) instead
        /// has ID 0, a null name, and zero times and offsets.
        /// </summary>
        public ShiftDefinition(Int16 i16ShiftID, String sShiftname, TimeSpan tsStart, TimeSpan tsEnd, Int16 i16DayDiffStart, Int16 i16DayDiffEnd)
        {
            this._i16ShiftID = i16ShiftID;
            this._sShiftname = sShiftname;
            this._tsStart = tsStart;
            this._tsEnd = tsEnd;
            this._i16DayDiffStart = i16DayDiffStart;
            this._i16DayDiffEnd = i16DayDiffEnd;
        }
    }

    [Serializable]
    public struct PriceDefinitionOfValue
    {
        private int _i32ValueID;
        /// <summary>
        /// id of the variable to search the preice for
        /// </summary>
        public int i32ValueID { get { return _i32ValueID; } set { _i32ValueID = value; } }

        private bool _xDualTariff;
        /// <summary>
        /// use different prices between two dayints (2500 - 0500 and 1300 - 1500 for instance)
        /// </summary>
        public bool xDualTariff { get { return _xDualTariff; } set { _xDualTariff = value; } }

        /// <summary>
        /// The prices are float values, which keep about seven significant decimal digits.
        /// </summary>
        private float _fPricePerUnit_Tariff1;
        /// <summary>
        /// price per unit for tariff 1
        /// </summary>
        public float fPricePerUnit_Tariff1 { get { return _fPricePerUnit_Tariff1; } set { _fPricePerUnit_Tariff1 = value; } }

        private float _fPricePerUnit_Tariff2;
        /// <summary>
        /// price per unit for tariff 2
        /// </summary>
        public float fPricePerUnit_Tariff2 { get { return _fPricePerUnit_Tariff2; } set { _fPricePerUnit_Tariff2 = value; } }

        private TimeSpan _tsStart_Tariff1;
        /// <summary>
        /// start daytime of tariff 1 in local time
        /// </summary>
        public TimeSpan tsStart_Tariff1 { get { return _tsStart_Tariff1; } set { _tsStart_Tariff1 = value; } }

        private TimeSpan _tsStart_Tariff2;
        /// <summary>
        /// start daytime of tariff 2 in local time
        /// </summary>
        public TimeSpan tsStart_Tariff2 { get { return _tsStart_Tariff2; } set { _tsStart_Tariff2 = value; } }

        private TimeSpan _tsEnd_Tariff1;
        /// <summary>
        /// end daytime of tariff 1 in local time
        /// </summary>
        public TimeSpan tsEnd_Tariff1 { get { return _tsEnd_Tariff1; } set { _tsEnd_Tariff1 = value; } }

        private TimeSpan _tsEnd_Tariff2;
        /// <summary>
        /// end daytime of tariff 2 in local time
        /// </summary>
        public TimeSpan tsEnd_Tariff2 { get { return _tsEnd_Tariff2; } set { _tsEnd_Tariff2 = value; } }
        /// <summary>
        /// The parameter order is start and end of tariff 1, then start and end of tariff 2. This
        /// differs from the field declaration order, so callers pass the times in pairs by tariff.
        /// </summary>
        public PriceDefinitionOfValue(Int32 i32ValueID, bool xDualTariff, float fPricePerUnit_Tariff1, float fPricePerUnit_Tariff2, TimeSpan dtStart_Tariff1, TimeSpan dtEnd_Tariff1, TimeSpan dtStart_Tariff2, TimeSpan dtEnd_Tariff2)
        {
            this._i32ValueID = i32ValueID;
            this._xDualTariff = xDualTariff;
            this._fPricePerUnit_Tariff1 = fPricePerUnit_Tariff1;
            this._fPricePerUnit_Tariff2 = fPricePerUnit_Tariff2;
            this._tsStart_Tariff1 = dtStart_Tariff1;
            this._tsEnd_Tariff1 = dtEnd_Tariff1;
            this._tsStart_Tariff2 = dtStart_Tariff2;
            this._tsEnd_Tariff2 = dtEnd_Tariff2;
        }
    }

    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. With [Serializable], a
    /// field-based serializer writes the compiler-generated backing fields of its auto-properties.
    /// </summary>
    [Serializable]
    class SerializableAnalysis
    {
        /// <summary>
        /// The caller's List and array are stored as references, so later changes the caller makes
        /// to their contents also appear in this object.
        /// </summary>
        public SerializableAnalysis(String sTabControlTimeSpanTabSelectedTab, Int32 CalendarWeekWeek, Int32 CalendarWeekYear, Int32 MonthMonthIndex, Int32 MonthYear, Int32 YearYear, Int32 CustomReportType, DateTime CustomStart, DateTime CustomEnd, Boolean xShiftReport, String sCurrency, PriceDefinitionOfValue[] aPricePerUnitDualTariff, List<ShiftDefinition> aShiftDef, String LastFileSaveLocation)
        {
            this.TabControlTimeSpanTabSelectedTab = sTabControlTimeSpanTabSelectedTab;
            this.CalendarWeekWeek = CalendarWeekWeek;
            this.CalendarWeekYear = CalendarWeekYear;
            this.MonthMonthIndex = MonthMonthIndex;
            this.MonthYear = MonthYear;
            this.YearYear = YearYear;
            this.CustomReportType = CustomReportType;
            this.CustomStart = CustomStart;
            this.CustomEnd = CustomEnd;
            this.ShiftReport = xShiftReport;
            this.Currency = sCurrency;
            this.PricePerUnitDualTariff = aPricePerUnitDualTariff;
            this.ShiftDef = aShiftDef;
            this.PricePerUnit = this.PricePerUnit;
            this.LastFileSaveLocation = LastFileSaveLocation;
        }

        public String TabControlTimeSpanTabSelectedTab { get; private set; }
        /// <summary>
        /// The week, month, year and custom dates are stored as given. Nothing here checks their
        /// ranges or which of them the selected tab uses.
        /// </summary>
        public Int32 CalendarWeekWeek { get; private set; }
        public Int32 CalendarWeekYear { get; private set; }
        public Int32 MonthMonthIndex { get; private set; }
        public Int32 MonthYear { get; private set; }
        public Int32 YearYear { get; private set; }
        public Int32 CustomReportType { get; private set; }
        public DateTime CustomStart { get; private set; }
        public DateTime CustomEnd { get; private set; }
        public Boolean ShiftReport { get; private set; }
        public String Currency { get; private set; }
        /// <summary>
        /// ShiftDef and PricePerUnitDualTariff have public setters, unlike the other properties, so
        /// they can be replaced after construction.
        /// </summary>
        public List<ShiftDefinition> ShiftDef { get; set; }
        public PriceDefinitionOfValue[] PricePerUnitDualTariff { get; set; }
        /// <summary>
        /// PricePerUnit has no constructor parameter and a private setter that is only
        /// self-assigned in the constructor, so it keeps decimal's default of zero.
        /// </summary>
        public Decimal PricePerUnit { get; private set; }
        public String LastFileSaveLocation { get; private set; }
    }
}
