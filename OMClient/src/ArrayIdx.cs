namespace OMClient
{
    /// <summary>
    /// Positions in a row of the `analysis` table (DbHandler.createTableAnalysis), as Analysis
    /// fills it: 25 columns per value, then 7 columns for each of the 12 periods
    /// (ValUsageStartCnt + period * 7 ...).
    /// </summary>
    internal static class ArrayIdx
    {
        internal enum E_ARRAY_IDX
        {
            AreaID = 0,
            AreaSortID,
            AreaName,
            DeviceID,
            DeviceSortID,
            DeviceName,
            IPAddress,
            ModbusID,
            channel,
            chname,
            ValueID_usage,
            ValueName_usage,
            ValueID,
            ValueName,
            unit_usage,
            unit,
            DUALTARIFF,
            Tariff1_Start,
            Tariff1_End,
            Tariff1_PricePerUnit,
            Tariff2_Start,
            Tariff2_End,
            Tariff2_PricePerUnit,
            Shift,
            ShiftName,
            ValUsageStartCnt,
            ValUsageEndCnt,
            ValUsageSumTariff1,
            ValUsageSumTariff2,
            ValMin,
            ValMax,
            ValAvg
        }
    }
}
