/*
 * Copies a chart axis range's bounds and flags into a serializable object, converting the minimum
 * and maximum to doubles.
 */
using System;
using DevExpress.XtraCharts;

namespace OMClient.SerializableForm
{
    [Serializable]
    class SerializableAxisRange
    {
        public SerializableAxisRange(AxisRange axisRange)
        {
            MinValue = Convert.ToDouble(axisRange.MinValue);
            MaxValue = Convert.ToDouble(axisRange.MaxValue);
            AlwaysShowZeroLevel = axisRange.AlwaysShowZeroLevel;
            Auto = axisRange.Auto;
        }
        public double MinValue { get; private set; }
        public double MaxValue { get; private set; }
        public bool AlwaysShowZeroLevel { get; private set; }
        public bool Auto { get; private set; }
    }
}
