// Stand-in for the DevExpress controls (here: diagrams, axes, ranges and strips of DevExpress.XtraCharts),
// which no registry serves. Plain code with only the types and members the client uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts
{
    #region diagrams

    /// <summary>
    /// The area a chart draws its series on.
    /// </summary>
    public abstract class Diagram
    {
        internal ChartControl _chart;

        public abstract object Clone();
    }

    /// <summary>
    /// A 2D diagram with an argument axis (X), a primary value axis (Y) and one pane.
    /// </summary>
    public abstract class XYDiagram2D : Diagram, IXYDiagram, IXYDiagram2D, IDisposable
    {
        protected XYDiagram2D()
        {
            AxisX = new Axis2D("Primary AxisX", true) { _diagram = this };
            AxisY = new Axis2D("Primary AxisY", false) { _diagram = this };
        }

        public Axis2D AxisX { get; }

        /// <summary>
        /// The primary Y axis; without series on it, its automatic range is 0..1.
        /// </summary>
        public Axis2D AxisY { get; }

        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public bool EnableAxisYZooming { get; set; }
        public RectangleIndents Margins { get; private set; } = new RectangleIndents();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();

        /// <summary>
        /// A copy that keeps its own margins and shares the axes.
        /// </summary>
        public override object Clone()
        {
            var clone = (XYDiagram2D)MemberwiseClone();
            clone.Margins = Margins.Clone();
            return clone;
        }

        /// <summary>
        /// Releases nothing; a diagram holds no unmanaged resources.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The diagram of line views.
    /// </summary>
    public class XYDiagram : XYDiagram2D
    {
        public XYDiagram()
        {
            SecondaryAxesY = new SecondaryAxisYCollection(this);
        }

        public SecondaryAxisYCollection SecondaryAxesY { get; }
    }

    /// <summary>
    /// The diagram of swift plot views.
    /// </summary>
    public class SwiftPlotDiagram : XYDiagram2D
    {
        public SwiftPlotDiagram()
        {
            SecondaryAxesY = new SwiftPlotDiagramSecondaryAxisYCollection(this);
        }

        public SwiftPlotDiagramSecondaryAxisYCollection SecondaryAxesY { get; }
    }

    /// <summary>
    /// The pane of a diagram; a hidden pane leaves only the legend to draw.
    /// </summary>
    public class XYDiagramPane : VisibleElement
    {
    }

    #endregion

    #region axes

    /// <summary>
    /// An axis of a 2D diagram with its range, labels, strips and grid lines.
    /// </summary>
    public class Axis2D
    {
        internal XYDiagram2D _diagram;
        private readonly bool _xIsArgumentAxis;

        internal Axis2D(string sName, bool xIsArgumentAxis)
        {
            Name = sName;
            _xIsArgumentAxis = xIsArgumentAxis;
            Range = new AxisRange(this);
            CustomLabels = new CustomAxisLabelCollection(this);
        }

        public string Name { get; }
        public AxisRange Range { get; }
        public List<Strip> Strips { get; } = new List<Strip>();
        public AxisAlignment Alignment { get; set; }
        public AxisTitle Title { get; } = new AxisTitle();
        public AxisLabel Label { get; } = new AxisLabel();
        public CustomAxisLabelCollection CustomLabels { get; }
        public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; } = DateTimeMeasurementUnit.Day;
        public DateTimeMeasurementUnit DateTimeGridAlignment { get; set; } = DateTimeMeasurementUnit.Day;
        public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
        public int MinorCount { get; set; } = 1;
        public GridLines GridLines { get; } = new GridLines();
        public bool Visible { get; set; } = true;

        /// <summary>
        /// The data limits of the axis: the arguments of all series for the X axis, the values of
        /// the series drawn against it for a Y axis. Without data an X axis spans today and a
        /// Y axis 0..1.
        /// </summary>
        internal void GetDataLimits(out object oMin, out object oMax)
        {
            double dMin = double.MaxValue;
            double dMax = double.MinValue;
            bool xDateTime = false;
            ChartControl chart = _diagram != null ? _diagram._chart : null;
            if (chart != null)
            {
                foreach (Series series in chart.Series.Where(s => _xIsArgumentAxis || s.EffectiveAxisY == this))
                {
                    foreach (SeriesPoint point in series.Points)
                    {
                        double dValue = _xIsArgumentAxis ? point.ArgumentInternal : (point.Values.Length > 0 ? point.Values[0] : double.NaN);
                        if (!double.IsNaN(dValue))
                        {
                            xDateTime |= _xIsArgumentAxis && point.DateTimeArgument != DateTime.MinValue;
                            dMin = Math.Min(dMin, dValue);
                            dMax = Math.Max(dMax, dValue);
                        }
                    }
                }
            }
            if (dMin > dMax)
            {
                xDateTime = _xIsArgumentAxis;
                dMin = xDateTime ? DateTime.Today.ToOADate() : 0d;
                dMax = dMin + 1d;
            }
            else if (!_xIsArgumentAxis && Range.AlwaysShowZeroLevel)
            {
                dMin = Math.Min(dMin, 0d);
                dMax = Math.Max(dMax, 0d);
            }
            oMin = xDateTime ? (object)DateTime.FromOADate(dMin) : dMin;
            oMax = xDateTime ? (object)DateTime.FromOADate(dMax) : dMax;
        }

        internal void Invalidate()
        {
            if (_diagram != null && _diagram._chart != null)
            {
                _diagram._chart.Invalidate();
            }
        }

        /// <summary>
        /// A value as an internal number of the axis: a number as it is, a date in units of DateTimeGridAlignment
        /// counted from the first of January of the year in which the scrolling range begins.
        /// </summary>
        internal double ToInternal(object oValue)
        {
            return oValue is DateTime ? (RangeBase.ToInternal(oValue) - DateOrigin) / DaysPerGridUnit : RangeBase.ToInternal(oValue);
        }

        /// <summary>
        /// The date of an internal number of the axis.
        /// </summary>
        internal DateTime ToDateTime(double dInternal)
        {
            return DateTime.FromOADate(DateOrigin + dInternal * DaysPerGridUnit);
        }

        /// <summary>
        /// The date internal numbers count from, as an OLE automation date.
        /// </summary>
        private double DateOrigin
        {
            get
            {
                object oStart = Range.ScrollingRange.MinValue;
                return oStart is DateTime ? new DateTime(((DateTime)oStart).Year, 1, 1).ToOADate() : 0d;
            }
        }

        /// <summary>
        /// Days in one unit of DateTimeGridAlignment; a month is a twelfth of a year of 365 days.
        /// </summary>
        private double DaysPerGridUnit
        {
            get
            {
                switch (DateTimeGridAlignment)
                {
                    case DateTimeMeasurementUnit.Millisecond:
                        return 1d / 86400000;
                    case DateTimeMeasurementUnit.Second:
                        return 1d / 86400;
                    case DateTimeMeasurementUnit.Minute:
                        return 1d / 1440;
                    case DateTimeMeasurementUnit.Hour:
                        return 1d / 24;
                    case DateTimeMeasurementUnit.Week:
                        return 7d;
                    case DateTimeMeasurementUnit.Month:
                        return 365d / 12;
                    case DateTimeMeasurementUnit.Quarter:
                        return 365d / 4;
                    case DateTimeMeasurementUnit.Year:
                        return 365d;
                    default:
                        return 1d;
                }
            }
        }
    }

    /// <summary>
    /// A further Y axis of an <see cref="XYDiagram"/>.
    /// </summary>
    public class SecondaryAxisY : Axis2D
    {
        public SecondaryAxisY(string sName)
            : base(sName, false)
        {
        }
    }

    /// <summary>
    /// A further Y axis of a <see cref="SwiftPlotDiagram"/>.
    /// </summary>
    public class SwiftPlotDiagramSecondaryAxisY : Axis2D
    {
        public SwiftPlotDiagramSecondaryAxisY(string sName)
            : base(sName, false)
        {
        }
    }

    /// <summary>
    /// The secondary Y axes of a diagram.
    /// </summary>
    public abstract class SecondaryAxisCollection : Collection<Axis2D>
    {
        private readonly XYDiagram2D _diagram;

        internal SecondaryAxisCollection(XYDiagram2D diagram)
        {
            _diagram = diagram;
        }

        /// <summary>
        /// Does nothing: changes apply at once and the chart redraws at EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
            _diagram.AxisX.Invalidate();
        }

        protected override void InsertItem(int i32Index, Axis2D axis)
        {
            axis._diagram = _diagram;
            base.InsertItem(i32Index, axis);
        }

        /// <summary>
        /// The axis added with that name, or null.
        /// </summary>
        protected Axis2D FindAxis(string sName)
        {
            return Items.FirstOrDefault(axis => axis.Name == sName);
        }
    }

    /// <summary>
    /// The secondary Y axes of an <see cref="XYDiagram"/>.
    /// </summary>
    public class SecondaryAxisYCollection : SecondaryAxisCollection
    {
        internal SecondaryAxisYCollection(XYDiagram2D diagram)
            : base(diagram)
        {
        }

        public SecondaryAxisY GetAxisByName(string sName)
        {
            return FindAxis(sName) as SecondaryAxisY;
        }
    }

    /// <summary>
    /// The secondary Y axes of a <see cref="SwiftPlotDiagram"/>.
    /// </summary>
    public class SwiftPlotDiagramSecondaryAxisYCollection : SecondaryAxisCollection
    {
        internal SwiftPlotDiagramSecondaryAxisYCollection(XYDiagram2D diagram)
            : base(diagram)
        {
        }

        public SwiftPlotDiagramSecondaryAxisY GetAxisByName(string sName)
        {
            return FindAxis(sName) as SwiftPlotDiagramSecondaryAxisY;
        }
    }

    /// <summary>
    /// The title of an axis.
    /// </summary>
    public class AxisTitle
    {
        public string Text { get; set; } = "";
        public bool Visible { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
        public bool Antialiasing { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    /// <summary>
    /// The labels of an axis.
    /// </summary>
    public class AxisLabel
    {
        public Font Font { get; set; } = Control.DefaultFont;
        public int Angle { get; set; }
        public bool Antialiasing { get; set; }
    }

    /// <summary>
    /// Grid lines of an axis.
    /// </summary>
    public class GridLines
    {
        public bool Visible { get; set; }
        public Color Color { get; set; }
        public bool MinorVisible { get; set; }
        public Color MinorColor { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
        public LineStyle MinorLineStyle { get; } = new LineStyle();
    }

    /// <summary>
    /// Format of date-time axis labels.
    /// </summary>
    public class DateTimeOptions
    {
        public DateTimeFormat Format { get; set; }
    }

    /// <summary>
    /// A label with its own text at an axis value.
    /// </summary>
    public class CustomAxisLabel
    {
        public CustomAxisLabel(string sName, object oAxisValue)
        {
            Name = sName;
            AxisValue = oAxisValue;
        }

        public string Name { get; }
        public object AxisValue { get; }
    }

    /// <summary>
    /// The custom labels of an axis; when custom labels exist, they replace the range labels.
    /// </summary>
    public class CustomAxisLabelCollection : List<CustomAxisLabel>
    {
        private readonly Axis2D _axis;

        internal CustomAxisLabelCollection(Axis2D axis)
        {
            _axis = axis;
        }

        /// <summary>
        /// Does nothing: labels apply at once and the chart redraws at EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
            _axis.Invalidate();
        }

        /// <summary>
        /// Ends an update without redrawing.
        /// </summary>
        public void CancelUpdate()
        {
        }
    }

    #endregion

    #region ranges

    /// <summary>
    /// Minimum and maximum of an axis. While Auto is on they follow the data of the axis;
    /// setting a limit turns Auto off. Numbers are kept as boxed doubles, dates as DateTime.
    /// The stand-in draws with doubles (dates as OLE automation dates); the internal numbers the
    /// client reads and sets count dates in units of the axis's DateTimeGridAlignment (see
    /// Axis2D.ToInternal).
    /// </summary>
    public abstract class RangeBase
    {
        protected readonly Axis2D _axis;
        private object _oMin;
        private object _oMax;
        private bool _xAuto = true;

        internal RangeBase(Axis2D axis)
        {
            _axis = axis;
        }

        public bool Auto
        {
            get { return _xAuto; }
            set
            {
                Fix();
                _xAuto = value;
                _axis.Invalidate();
            }
        }

        public object MinValue
        {
            get { return Limit(false); }
            set
            {
                Fix();
                _oMin = ToAxisValue(value);
                _axis.Invalidate();
            }
        }

        public object MaxValue
        {
            get { return Limit(true); }
            set
            {
                Fix();
                _oMax = ToAxisValue(value);
                _axis.Invalidate();
            }
        }

        /// <summary>
        /// The minimum as an internal number of the axis.
        /// </summary>
        public double MinValueInternal
        {
            get { return _axis.ToInternal(MinValue); }
        }

        /// <summary>
        /// The maximum as an internal number of the axis.
        /// </summary>
        public double MaxValueInternal
        {
            get { return _axis.ToInternal(MaxValue); }
        }

        public void SetMinMaxValues(object oMin, object oMax)
        {
            _oMin = ToAxisValue(oMin);
            _oMax = ToAxisValue(oMax);
            _xAuto = false;
            _axis.Invalidate();
        }

        internal static double ToInternal(object oValue)
        {
            return oValue is DateTime ? ((DateTime)oValue).ToOADate() : Convert.ToDouble(oValue, CultureInfo.InvariantCulture);
        }

        private static object ToAxisValue(object oValue)
        {
            return oValue is DateTime ? oValue : Convert.ToDouble(oValue, CultureInfo.InvariantCulture);
        }

        private object Limit(bool xMax)
        {
            if (!_xAuto)
            {
                return xMax ? _oMax : _oMin;
            }
            object oMin;
            object oMax;
            _axis.GetDataLimits(out oMin, out oMax);
            return xMax ? oMax : oMin;
        }

        /// <summary>
        /// Keeps the current limits as fixed ones before one of them is changed.
        /// </summary>
        private void Fix()
        {
            if (_xAuto)
            {
                _axis.GetDataLimits(out _oMin, out _oMax);
                _xAuto = false;
            }
        }
    }

    /// <summary>
    /// The visible range of an axis.
    /// </summary>
    public class AxisRange : RangeBase
    {
        internal AxisRange(Axis2D axis)
            : base(axis)
        {
            ScrollingRange = new ScrollingRange(axis);
        }

        public bool AlwaysShowZeroLevel { get; set; }

        /// <summary>
        /// The range the axis may be scrolled within.
        /// </summary>
        public ScrollingRange ScrollingRange { get; }

        /// <summary>
        /// Sets both limits from internal numbers of the axis.
        /// </summary>
        public void SetInternalMinMaxValues(double dMin, double dMax)
        {
            if (MinValue is DateTime)
            {
                SetMinMaxValues(_axis.ToDateTime(dMin), _axis.ToDateTime(dMax));
            }
            else
            {
                SetMinMaxValues(dMin, dMax);
            }
        }

        /// <summary>
        /// Scales the range by dFactor around the point at dAt (0 the minimum, 1 the maximum) and
        /// shifts it by dShift of its width, kept within the whole range: the scrolling range
        /// together with this range. Returns whether the range changed.
        /// </summary>
        internal bool Move(double dShift, double dAt, double dFactor)
        {
            double dOldMin = ToInternal(MinValue);
            double dOldMax = ToInternal(MaxValue);
            double dLow = Math.Min(dOldMin, ToInternal(ScrollingRange.MinValue));
            double dHigh = Math.Max(dOldMax, ToInternal(ScrollingRange.MaxValue));
            double dWidth = dOldMax - dOldMin;
            double dPivot = dOldMin + dAt * dWidth;
            double dNewWidth = Math.Min(dWidth * dFactor, dHigh - dLow);
            double dMin = Math.Max(dLow, Math.Min(dPivot - (dPivot - dOldMin) * dFactor + dShift * dWidth, dHigh - dNewWidth));
            if (Math.Abs(dMin - dOldMin) + Math.Abs(dMin + dNewWidth - dOldMax) <= dWidth * 1e-9)
            {
                return false;
            }
            bool xDateTime = MinValue is DateTime;
            SetMinMaxValues(xDateTime ? (object)DateTime.FromOADate(dMin) : dMin, xDateTime ? (object)DateTime.FromOADate(dMin + dNewWidth) : dMin + dNewWidth);
            return true;
        }
    }

    /// <summary>
    /// The range an axis may be scrolled within.
    /// </summary>
    public class ScrollingRange : RangeBase
    {
        internal ScrollingRange(Axis2D axis)
            : base(axis)
        {
        }
    }

    #endregion

    #region strips

    /// <summary>
    /// A band between two axis values, e.g. an alarm limit.
    /// </summary>
    public class Strip
    {
        public string Name { get; set; } = "";
        public Color Color { get; set; }
        public FillStyle2D FillStyle { get; } = new FillStyle2D();
        public StripLimit MaxLimit { get; } = new StripLimit();
        public StripLimit MinLimit { get; } = new StripLimit();
        public bool ShowAxisLabel { get; set; }
        public bool ShowInLegend { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>
    /// One end of a strip.
    /// </summary>
    public class StripLimit
    {
        public object AxisValue { get; set; }
        public bool Enabled { get; set; } = true;
    }

    /// <summary>
    /// How an area is filled.
    /// </summary>
    public class FillStyle2D
    {
        public FillMode FillMode { get; set; }
    }

    #endregion
}
