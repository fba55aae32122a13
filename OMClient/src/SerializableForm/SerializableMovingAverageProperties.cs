using System;
using DevExpress.XtraCharts;

namespace OMClient.SerializableForm
{
    /// <summary>
    /// Stores the moving average settings of the chart view (kind of average, what is drawn,
    /// number of points and envelope) in the user settings.
    /// </summary>
    [Serializable]
    public class SerializableMovingAverageProperties
    {
        /// <summary>
        /// The default: a simple moving average over 10 points, drawn without envelope (10 %).
        /// </summary>
        public SerializableMovingAverageProperties()
            : this(typeof(SimpleMovingAverage), MovingAverageKind.Regular, 10, 10)
        {
        }

        public SerializableMovingAverageProperties(Type MovingAverageType, MovingAverageKind MovingAverageKind, Int32 PointsCount, Int32 EnvelopePercent)
        {
            this.MovingAverageType = MovingAverageType;
            this.MovingAverageKind = MovingAverageKind;
            this.PointsCount = PointsCount;
            this.EnvelopePercent = EnvelopePercent;
        }

        /// <summary>
        /// A subclass of MovingAverage (SimpleMovingAverage, ExponentialMovingAverage, ...).
        /// </summary>
        public Type MovingAverageType { get; private set; }

        /// <summary>
        /// Name of the average type, used in the indicator's name.
        /// </summary>
        public String MovingAverageTypeName
        {
            get { return MovingAverageType.Name; }
        }

        public MovingAverageKind MovingAverageKind { get; private set; }
        public Int32 PointsCount { get; private set; }
        public Int32 EnvelopePercent { get; private set; }
    }
}
