// Stand-in for the DevExpress controls (here: the chart control, series, views and indicators of
// DevExpress.XtraCharts), which no registry serves. Plain Windows Forms code with only the types and members
// the client uses; the chart draws its series, their moving averages and alarm strips as simple lines and
// bands, point markers of line views (raising CustomDrawSeriesPoint for each), and a legend. The mouse wheel
// zooms and dragging scrolls the axes the diagram allows to, raising Zoom and Scroll.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts.Native;

namespace DevExpress.XtraCharts
{
    #region enums

    /// <summary>
    /// The kinds of series view the stand-in can build.
    /// </summary>
    public enum ViewType
    {
        Bar,
        Line,
        SwiftPlot
    }

    /// <summary>
    /// How arguments or values of a series are scaled.
    /// </summary>
    public enum ScaleType
    {
        Numerical,
        DateTime
    }

    /// <summary>
    /// Number format of point labels.
    /// </summary>
    public enum NumericFormat
    {
        General,
        FixedPoint
    }

    /// <summary>
    /// Line dash styles; Empty (no line) is the lowest value and the others follow it one by one.
    /// </summary>
    public enum DashStyle
    {
        Empty,
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }

    /// <summary>
    /// Point marker shapes, numbered from 0 without gaps.
    /// </summary>
    public enum MarkerKind
    {
        Square,
        Diamond,
        Triangle,
        InvertedTriangle,
        Circle,
        Plus,
        Cross
    }

    /// <summary>
    /// Units of a date-time axis.
    /// </summary>
    public enum DateTimeMeasurementUnit
    {
        Millisecond,
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Quarter,
        Year
    }

    /// <summary>
    /// Formats of date-time axis labels.
    /// </summary>
    public enum DateTimeFormat
    {
        General,
        ShortDate,
        LongTime
    }

    /// <summary>
    /// Where an axis is placed along its pane.
    /// </summary>
    public enum AxisAlignment
    {
        Near,
        Far
    }

    /// <summary>
    /// Which axis a scroll moved.
    /// </summary>
    public enum ChartScrollOrientation
    {
        AxisXScroll,
        AxisYScroll
    }

    /// <summary>
    /// How an area is filled.
    /// </summary>
    public enum FillMode
    {
        Solid,
        Gradient
    }

    /// <summary>
    /// Horizontal place of the legend.
    /// </summary>
    public enum LegendAlignmentHorizontal
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Vertical place of the legend.
    /// </summary>
    public enum LegendAlignmentVertical
    {
        Top,
        Bottom,
        BottomOutside
    }

    /// <summary>
    /// Direction in which legend items follow each other.
    /// </summary>
    public enum LegendDirection
    {
        TopToBottom,
        LeftToRight
    }

    /// <summary>
    /// What a moving average indicator shows.
    /// </summary>
    public enum MovingAverageKind
    {
        Regular,
        Envelope,
        Both
    }

    #endregion

    #region chart control

    /// <summary>
    /// A chart on Windows Forms: holds series, a diagram with axes and a legend, and draws the
    /// series as simple lines. The diagram exists while series exist: it follows the view of the
    /// first series, a SwiftPlotDiagram for swift plot views and an XYDiagram for line views, is
    /// kept while Series.BeginUpdate/EndUpdate replace the series, and is replaced when a series
    /// changes to a view of the other kind.
    /// </summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private Diagram _diagram;
        private Rectangle _rcPlot;
        private bool _xDragging;
        private Point _ptDrag;

        public ChartControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Series = new SeriesCollection(this);
        }

        public SeriesCollection Series { get; }

        /// <summary>
        /// The diagram of the series, or null while there are none (an update keeps the last one).
        /// </summary>
        public Diagram Diagram
        {
            get
            {
                if (!Series._xUpdating || Series.Count > 0)
                {
                    UpdateDiagram();
                }
                return _diagram;
            }
        }

        public Legend Legend { get; } = new Legend();
        public string PaletteName { get; set; } = "Office";
        public PaletteRepository PaletteRepository { get; } = new PaletteRepository();

        /// <summary>
        /// Number of palette colours to use; 0 means all colours of the palette.
        /// </summary>
        public int PaletteBaseColorNumber { get; set; }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                Series.AddRange(value);
            }
        }

        public SeriesBase SeriesTemplate { get; } = new SeriesBase();
        public VisibleElement BorderOptions { get; } = new VisibleElement();
        public new RectangleIndents Padding { get; } = new RectangleIndents();

        /// <summary>
        /// Raised for each legend entry while it is drawn; a handler may give the marker image.
        /// </summary>
        public event CustomDrawSeriesEventHandler CustomDrawSeries;

        /// <summary>
        /// Raised for each point marker of a line view before it is drawn; a handler may set its colour.
        /// </summary>
        public event CustomDrawSeriesPointEventHandler CustomDrawSeriesPoint;

        /// <summary>
        /// Raised when dragging over the plot has moved the visible range of an axis, once for X and once for Y.
        /// </summary>
        public event ChartScrollEventHandler Scroll;

        /// <summary>
        /// Raised when the mouse wheel over the plot has narrowed or widened visible ranges.
        /// </summary>
        public event ChartZoomEventHandler Zoom;

        /// <summary>
        /// Finds the series point drawn within a few pixels of a client point.
        /// </summary>
        public ChartHitInfo CalcHitInfo(Point pt)
        {
            var diagram = Diagram as XYDiagram2D;
            lock (Series)
            {
                if (diagram != null)
                {
                    foreach (Series series in Series)
                    {
                        foreach (SeriesPoint point in series.Points)
                        {
                            PointF ptPoint;
                            if (TryMapPoint(diagram, series, point, out ptPoint)
                                && Math.Abs(ptPoint.X - pt.X) <= 4 && Math.Abs(ptPoint.Y - pt.Y) <= 4)
                            {
                                return new ChartHitInfo(series, point);
                            }
                        }
                    }
                }
            }
            return new ChartHitInfo(null, null);
        }

        /// <summary>
        /// Writes the chart as a PNG picture of its current size (800 x 400 while it has none).
        /// </summary>
        public void SaveToStream(Stream stream)
        {
            int i32Width = Width > 0 ? Width : 800;
            int i32Height = Height > 0 ? Height : 400;
            using (var bitmap = new Bitmap(i32Width, i32Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(BackColor.A == 255 ? BackColor : Color.White);
                    DrawChart(g, new Rectangle(0, 0, i32Width, i32Height));
                }
                bitmap.Save(stream, ImageFormat.Png);
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        internal void OnSeriesChanged()
        {
            UpdateDiagram();
            Invalidate();
        }

        internal void OnSeriesViewChanged(Series series)
        {
            if (_diagram != null && _diagram.GetType() != DiagramTypeOf(series.View))
            {
                SetDiagram(series.View);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawChart(e.Graphics, ClientRectangle);
        }

        /// <summary>
        /// Takes the focus, which the mouse wheel goes to, and starts a drag on the plot when the
        /// diagram allows scrolling an axis.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            var diagram = Diagram as XYDiagram2D;
            _xDragging = e.Button == MouseButtons.Left && diagram != null && _rcPlot.Contains(e.Location)
                && (diagram.EnableAxisXScrolling || diagram.EnableAxisYScrolling);
            _ptDrag = e.Location;
        }

        /// <summary>
        /// While dragging, moves the visible ranges of the axes that may scroll with the pointer,
        /// within their whole ranges.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var diagram = Diagram as XYDiagram2D;
            if (!_xDragging || diagram == null)
            {
                return;
            }
            double dShiftX = (double)(_ptDrag.X - e.X) / _rcPlot.Width;
            double dShiftY = (double)(e.Y - _ptDrag.Y) / _rcPlot.Height;
            _ptDrag = e.Location;
            if (diagram.EnableAxisXScrolling && diagram.AxisX.Range.Move(dShiftX, 0, 1))
            {
                Scroll?.Invoke(this, new ChartScrollEventArgs(ChartScrollOrientation.AxisXScroll, diagram.AxisX.Range));
            }
            if (diagram.EnableAxisYScrolling && AxesY.Aggregate(false, (xMoved, axis) => axis.Range.Move(dShiftY, 0, 1) | xMoved))
            {
                Scroll?.Invoke(this, new ChartScrollEventArgs(ChartScrollOrientation.AxisYScroll, diagram.AxisX.Range));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _xDragging = false;
        }

        /// <summary>
        /// Narrows (wheel forward) or widens the visible ranges of the axes that may zoom around the
        /// pointer, within their whole ranges.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            var diagram = Diagram as XYDiagram2D;
            if (diagram == null || e.Delta == 0 || !_rcPlot.Contains(e.Location))
            {
                return;
            }
            double dFactor = Math.Pow(0.8, e.Delta / 120d);
            double dAtX = (double)(e.X - _rcPlot.Left) / _rcPlot.Width;
            double dAtY = (double)(_rcPlot.Bottom - e.Y) / _rcPlot.Height;
            bool xZoomed = diagram.EnableAxisXZooming && diagram.AxisX.Range.Move(0, dAtX, dFactor);
            if (diagram.EnableAxisYZooming)
            {
                xZoomed = AxesY.Aggregate(xZoomed, (xMoved, axis) => axis.Range.Move(0, dAtY, dFactor) | xMoved);
            }
            if (xZoomed)
            {
                Zoom?.Invoke(this, new ChartZoomEventArgs(diagram.AxisX.Range));
            }
        }

        /// <summary>
        /// The Y axes the series are drawn against.
        /// </summary>
        private List<Axis2D> AxesY
        {
            get { return Series.Select(series => series.EffectiveAxisY).Where(axis => axis != null).Distinct().ToList(); }
        }

        private static Type DiagramTypeOf(SeriesViewBase view)
        {
            return view is SwiftPlotSeriesView ? typeof(SwiftPlotDiagram) : typeof(XYDiagram);
        }

        private void UpdateDiagram()
        {
            if (Series.Count == 0)
            {
                _diagram = null;
            }
            else if (_diagram == null || _diagram.GetType() != DiagramTypeOf(Series[0].View))
            {
                SetDiagram(Series[0].View);
            }
        }

        private void SetDiagram(SeriesViewBase view)
        {
            _diagram = view is SwiftPlotSeriesView ? (Diagram)new SwiftPlotDiagram() : new XYDiagram();
            _diagram._chart = this;
        }

        #region drawing

        private void DrawChart(Graphics g, Rectangle rc)
        {
            lock (Series)
            {
                var diagram = Diagram as XYDiagram2D;
                bool xPane = diagram != null && diagram.DefaultPane.Visible;
                List<Series> ltLegendSeries = Series.Where(s => s.ShowInLegend).ToList();
                if (Legend.Visible && ltLegendSeries.Count > 0)
                {
                    int i32LegendHeight = Math.Max(Legend.MarkerSize.Height, Legend.TextVisible ? Font.Height : 0)
                        + Legend.Padding.Top + Legend.Padding.Bottom;
                    Rectangle rcLegend = xPane ? new Rectangle(rc.Left, rc.Bottom - i32LegendHeight, rc.Width, i32LegendHeight) : rc;
                    DrawLegend(g, rcLegend, ltLegendSeries);
                    rc.Height -= xPane ? i32LegendHeight : 0;
                }
                if (xPane)
                {
                    DrawPane(g, rc, diagram);
                }
            }
        }

        private void DrawLegend(Graphics g, Rectangle rc, List<Series> ltSeries)
        {
            if (Legend.BackColor.A > 0)
            {
                using (var brush = new SolidBrush(Legend.BackColor))
                {
                    g.FillRectangle(brush, rc);
                }
            }
            int x = rc.Left + Legend.Padding.Left;
            int y = rc.Top + Legend.Padding.Top;
            foreach (Series series in ltSeries)
            {
                var rcMarker = new Rectangle(x, y, Legend.MarkerSize.Width, Legend.MarkerSize.Height);
                var args = new CustomDrawSeriesEventArgs(series);
                CustomDrawSeries?.Invoke(this, args);
                if (args.LegendMarkerImage != null)
                {
                    Image image = args.LegendMarkerImage;
                    g.DrawImage(image, rcMarker.X, rcMarker.Y + (rcMarker.Height - image.Height) / 2, image.Width, image.Height);
                    if (args.DisposeLegendMarkerImage)
                    {
                        image.Dispose();
                    }
                }
                else
                {
                    DrawLegendMarker(g, rcMarker, series);
                }
                x = rcMarker.Right + 2;
                if (Legend.TextVisible)
                {
                    using (var brush = new SolidBrush(ForeColor))
                    {
                        g.DrawString(series.Name, Font, brush, x, y);
                    }
                    x += (int)g.MeasureString(series.Name, Font).Width + 8;
                }
            }
        }

        private void DrawLegendMarker(Graphics g, Rectangle rc, Series series)
        {
            var view = series.View as XYDiagram2DSeriesViewBase;
            if (view == null)
            {
                return;
            }
            Color color = SeriesColor(series);
            int yMiddle = rc.Top + rc.Height / 2;
            if (view.LineStyle.DashStyle != DashStyle.Empty)
            {
                using (Pen pen = CreatePen(color, view.LineStyle))
                {
                    g.DrawLine(pen, rc.Left, yMiddle, rc.Right, yMiddle);
                }
            }
            var lineView = view as LineSeriesView;
            if (lineView != null)
            {
                int i32Size = Math.Max(4, rc.Height - 4);
                DrawMarker(g, color, lineView.LineMarkerOptions.Kind, new Rectangle(rc.Left + (rc.Width - i32Size) / 2, yMiddle - i32Size / 2, i32Size, i32Size));
            }
        }

        private static void DrawMarker(Graphics g, Color color, MarkerKind kind, Rectangle rc)
        {
            int xMid = rc.Left + rc.Width / 2;
            int yMid = rc.Top + rc.Height / 2;
            using (var brush = new SolidBrush(color))
            using (var pen = new Pen(color, 2))
            {
                switch (kind)
                {
                    case MarkerKind.Square:
                        g.FillRectangle(brush, rc);
                        break;
                    case MarkerKind.Diamond:
                        g.FillPolygon(brush, new[] { new Point(xMid, rc.Top), new Point(rc.Right, yMid), new Point(xMid, rc.Bottom), new Point(rc.Left, yMid) });
                        break;
                    case MarkerKind.Triangle:
                        g.FillPolygon(brush, new[] { new Point(xMid, rc.Top), new Point(rc.Right, rc.Bottom), new Point(rc.Left, rc.Bottom) });
                        break;
                    case MarkerKind.InvertedTriangle:
                        g.FillPolygon(brush, new[] { new Point(rc.Left, rc.Top), new Point(rc.Right, rc.Top), new Point(xMid, rc.Bottom) });
                        break;
                    case MarkerKind.Circle:
                        g.FillEllipse(brush, rc);
                        break;
                    case MarkerKind.Plus:
                        g.DrawLine(pen, rc.Left, yMid, rc.Right, yMid);
                        g.DrawLine(pen, xMid, rc.Top, xMid, rc.Bottom);
                        break;
                    default:
                        g.DrawLine(pen, rc.Left, rc.Top, rc.Right, rc.Bottom);
                        g.DrawLine(pen, rc.Left, rc.Bottom, rc.Right, rc.Top);
                        break;
                }
            }
        }

        private void DrawPane(Graphics g, Rectangle rc, XYDiagram2D diagram)
        {
            _rcPlot = Rectangle.FromLTRB(rc.Left + 60 + diagram.Margins.Left, rc.Top + 10 + diagram.Margins.Top,
                rc.Right - 10 - diagram.Margins.Right, rc.Bottom - 25 - diagram.Margins.Bottom);
            if (_rcPlot.Width < 10 || _rcPlot.Height < 10)
            {
                return;
            }
            g.FillRectangle(Brushes.White, _rcPlot);
            g.DrawRectangle(Pens.Gray, _rcPlot);
            GraphicsState state = g.Save();
            g.SetClip(_rcPlot);
            foreach (Axis2D axisY in AxesY)
            {
                DrawStrips(g, axisY);
            }
            foreach (Series series in Series)
            {
                var view = series.View as XYDiagram2DSeriesViewBase;
                if (view == null || view.LineStyle.DashStyle == DashStyle.Empty)
                {
                    continue;
                }
                double[] adValues = series.Points.Select(point => point.Values.Length > 0 ? point.Values[0] : double.NaN).ToArray();
                DrawLine(g, diagram, series, adValues, SeriesColor(series), view.LineStyle);
                foreach (MovingAverage average in view.Indicators.OfType<MovingAverage>().Where(average => average.Visible))
                {
                    double[] adAverage = average.Calculate(adValues);
                    if (average.Kind != MovingAverageKind.Envelope)
                    {
                        DrawLine(g, diagram, series, adAverage, average.Color, average.LineStyle);
                    }
                    if (average.Kind != MovingAverageKind.Regular)
                    {
                        DrawLine(g, diagram, series, adAverage.Select(d => d * (1 + average.EnvelopePercent / 100)).ToArray(), average.Color, average.LineStyle);
                        DrawLine(g, diagram, series, adAverage.Select(d => d * (1 - average.EnvelopePercent / 100)).ToArray(), average.Color, average.LineStyle);
                    }
                }
                if (view is IPointSeriesView)
                {
                    DrawPointMarkers(g, diagram, series, ((IPointSeriesView)view).Marker.Kind);
                }
            }
            g.Restore(state);
            DrawAxisLabels(g, diagram);
        }

        private void DrawAxisLabels(Graphics g, XYDiagram2D diagram)
        {
            AxisRange rangeX = diagram.AxisX.Range;
            double dXMin = RangeBase.ToInternal(rangeX.MinValue);
            double dXMax = RangeBase.ToInternal(rangeX.MaxValue);
            var ltLabels = diagram.AxisX.CustomLabels
                .Select(label => new KeyValuePair<double, string>(RangeBase.ToInternal(label.AxisValue), label.Name))
                .Where(kvp => kvp.Key >= dXMin && kvp.Key <= dXMax)
                .ToList();
            if (ltLabels.Count == 0)
            {
                ltLabels.Add(new KeyValuePair<double, string>(dXMin, FormatAxisValue(rangeX.MinValue)));
                ltLabels.Add(new KeyValuePair<double, string>(dXMax, FormatAxisValue(rangeX.MaxValue)));
            }
            using (var brush = new SolidBrush(ForeColor))
            {
                var format = new StringFormat { Alignment = StringAlignment.Center };
                foreach (KeyValuePair<double, string> kvp in ltLabels)
                {
                    string sText = kvp.Value.Replace(Environment.NewLine, " ");
                    float fHalfWidth = g.MeasureString(sText, Font).Width / 2;
                    float x = (float)Scale(kvp.Key, dXMin, dXMax, _rcPlot.Left, _rcPlot.Right);
                    x = Math.Max(fHalfWidth, Math.Min(x, _rcPlot.Right + 8 - fHalfWidth));
                    g.DrawString(sText, Font, brush, x, _rcPlot.Bottom + 3, format);
                }
                Series first = Series.FirstOrDefault(s => s.EffectiveAxisY != null);
                if (first != null)
                {
                    AxisRange rangeY = first.EffectiveAxisY.Range;
                    format.Alignment = StringAlignment.Far;
                    g.DrawString(FormatAxisValue(rangeY.MaxValue), Font, brush, _rcPlot.Left - 3, _rcPlot.Top, format);
                    g.DrawString(FormatAxisValue(rangeY.MinValue), Font, brush, _rcPlot.Left - 3, _rcPlot.Bottom - Font.Height, format);
                }
            }
        }

        private static string FormatAxisValue(object oValue)
        {
            return oValue is DateTime ? ((DateTime)oValue).ToString("g", CultureInfo.CurrentCulture)
                : Convert.ToDouble(oValue, CultureInfo.InvariantCulture).ToString("G5", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Fills the visible strips of a Y axis across the plot, pale; an end without limit is the plot's edge.
        /// </summary>
        private void DrawStrips(Graphics g, Axis2D axisY)
        {
            double dMin = RangeBase.ToInternal(axisY.Range.MinValue);
            double dMax = RangeBase.ToInternal(axisY.Range.MaxValue);
            foreach (Strip strip in axisY.Strips.Where(strip => strip.Visible))
            {
                double dFrom = strip.MinLimit.Enabled ? Scale(RangeBase.ToInternal(strip.MinLimit.AxisValue), dMin, dMax, _rcPlot.Bottom, _rcPlot.Top) : _rcPlot.Bottom;
                double dTo = strip.MaxLimit.Enabled ? Scale(RangeBase.ToInternal(strip.MaxLimit.AxisValue), dMin, dMax, _rcPlot.Bottom, _rcPlot.Top) : _rcPlot.Top;
                using (var brush = new SolidBrush(Color.FromArgb(60, strip.Color)))
                {
                    g.FillRectangle(brush, _rcPlot.Left, (float)Math.Min(dFrom, dTo), _rcPlot.Width, (float)Math.Abs(dFrom - dTo));
                }
            }
        }

        /// <summary>
        /// Draws a line through the points of a series with the given values in place of theirs.
        /// </summary>
        private void DrawLine(Graphics g, XYDiagram2D diagram, Series series, double[] adValues, Color color, LineStyle lineStyle)
        {
            var ltPoints = new List<PointF>();
            for (int i = 0; i < adValues.Length; i++)
            {
                PointF pt;
                if (TryMapPoint(diagram, series, series.Points[i].ArgumentInternal, adValues[i], out pt))
                {
                    ltPoints.Add(pt);
                }
            }
            if (ltPoints.Count > 1)
            {
                using (Pen pen = CreatePen(color, lineStyle))
                {
                    g.DrawLines(pen, ltPoints.ToArray());
                }
            }
        }

        /// <summary>
        /// Draws a marker at each point of the series within the visible X range, in the colour
        /// that handlers of CustomDrawSeriesPoint leave (the series colour unless they change it).
        /// </summary>
        private void DrawPointMarkers(Graphics g, XYDiagram2D diagram, Series series, MarkerKind kind)
        {
            double dXMin = RangeBase.ToInternal(diagram.AxisX.Range.MinValue);
            double dXMax = RangeBase.ToInternal(diagram.AxisX.Range.MaxValue);
            foreach (SeriesPoint point in series.Points.Where(point => point.ArgumentInternal >= dXMin && point.ArgumentInternal <= dXMax))
            {
                PointF pt;
                if (TryMapPoint(diagram, series, point, out pt))
                {
                    var args = new CustomDrawSeriesPointEventArgs(series, point, SeriesColor(series));
                    CustomDrawSeriesPoint?.Invoke(this, args);
                    DrawMarker(g, args.SeriesDrawOptions.Color, kind, new Rectangle((int)pt.X - 4, (int)pt.Y - 4, 8, 8));
                }
            }
        }

        private bool TryMapPoint(XYDiagram2D diagram, Series series, SeriesPoint point, out PointF pt)
        {
            return TryMapPoint(diagram, series, point.ArgumentInternal, point.Values.Length > 0 ? point.Values[0] : double.NaN, out pt);
        }

        private bool TryMapPoint(XYDiagram2D diagram, Series series, double dX, double dY, out PointF pt)
        {
            pt = PointF.Empty;
            Axis2D axisY = series.EffectiveAxisY;
            if (axisY == null || double.IsNaN(dX) || double.IsNaN(dY))
            {
                return false;
            }
            pt = new PointF(
                (float)Scale(dX, RangeBase.ToInternal(diagram.AxisX.Range.MinValue), RangeBase.ToInternal(diagram.AxisX.Range.MaxValue), _rcPlot.Left, _rcPlot.Right),
                (float)Scale(dY, RangeBase.ToInternal(axisY.Range.MinValue), RangeBase.ToInternal(axisY.Range.MaxValue), _rcPlot.Bottom, _rcPlot.Top));
            return true;
        }

        /// <summary>
        /// Maps a value of the range min..max onto pixels from..to, kept within a few screens so
        /// that far-off points do not overflow the drawing code.
        /// </summary>
        private static double Scale(double dValue, double dMin, double dMax, double dFrom, double dTo)
        {
            double dFactor = dMax > dMin ? (dValue - dMin) / (dMax - dMin) : 0.5;
            return dFrom + Math.Max(-10, Math.Min(10, dFactor)) * (dTo - dFrom);
        }

        private Color SeriesColor(Series series)
        {
            if (!series.View.Color.IsEmpty)
            {
                return series.View.Color;
            }
            Palette palette = PaletteRepository[PaletteName] ?? PaletteRepository["Office"];
            return palette[Math.Max(0, Series.IndexOf(series)) % palette.Count].Color;
        }

        private static Pen CreatePen(Color color, LineStyle lineStyle)
        {
            var pen = new Pen(color, Math.Max(1, lineStyle.Thickness));
            switch (lineStyle.DashStyle)
            {
                case DashStyle.Dash:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;
                case DashStyle.Dot:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    break;
                case DashStyle.DashDot:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                    break;
                case DashStyle.DashDotDot:
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                    break;
            }
            return pen;
        }

        #endregion
    }

    /// <summary>
    /// An element that can be shown or hidden.
    /// </summary>
    public class VisibleElement
    {
        public bool Visible { get; set; } = true;
    }

    /// <summary>
    /// Distances from the four sides of a rectangle.
    /// </summary>
    public class RectangleIndents
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        /// <summary>
        /// Sets all four sides; reads the common value, or -1 when the sides differ.
        /// </summary>
        public int All
        {
            get { return Left == Right && Top == Bottom && Left == Top ? Left : -1; }
            set { Left = Right = Top = Bottom = value; }
        }

        internal RectangleIndents Clone()
        {
            return (RectangleIndents)MemberwiseClone();
        }
    }

    /// <summary>
    /// The chart legend: one marker (and the series name) for each series shown in it.
    /// </summary>
    public class Legend : VisibleElement
    {
        public bool Antialiasing { get; set; }
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public bool EquallySpacedItems { get; set; }
        public double MaxHorizontalPercentage { get; set; } = 100;
        public double MaxVerticalPercentage { get; set; } = 100;
        public bool TextVisible { get; set; } = true;
        public Color BackColor { get; set; }
        public int VerticalIndent { get; set; }
        public VisibleElement Border { get; } = new VisibleElement();
        public RectangleIndents Margins { get; } = new RectangleIndents();
        public RectangleIndents Padding { get; } = new RectangleIndents { All = 2 };
        public Size MarkerSize { get; } = new Size(24, 14);
    }

    /// <summary>
    /// A named list of colours for series without a colour of their own.
    /// </summary>
    public class Palette
    {
        private readonly PaletteEntry[] _aEntries;

        internal Palette(params Color[] aColors)
        {
            _aEntries = aColors.Select(color => new PaletteEntry(color)).ToArray();
        }

        public int Count
        {
            get { return _aEntries.Length; }
        }

        public PaletteEntry this[int i32Index]
        {
            get { return _aEntries[i32Index]; }
        }
    }

    /// <summary>
    /// One colour of a palette.
    /// </summary>
    public class PaletteEntry
    {
        internal PaletteEntry(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    /// <summary>
    /// The palettes by name; the stand-in has one, "Office".
    /// </summary>
    public class PaletteRepository
    {
        private readonly Dictionary<string, Palette> _dictPalettes = new Dictionary<string, Palette>
        {
            { "Office", new Palette(Color.SteelBlue, Color.IndianRed, Color.OliveDrab, Color.DarkOrange, Color.MediumPurple, Color.Teal, Color.Goldenrod, Color.SlateGray) }
        };

        /// <summary>
        /// The palette of that name, or null.
        /// </summary>
        public Palette this[string sName]
        {
            get
            {
                Palette palette;
                return sName != null && _dictPalettes.TryGetValue(sName, out palette) ? palette : null;
            }
        }
    }

    /// <summary>
    /// What lies under a point of the chart.
    /// </summary>
    public class ChartHitInfo
    {
        internal ChartHitInfo(Series series, SeriesPoint point)
        {
            Series = series;
            SeriesPoint = point;
        }

        public object Series { get; }
        public SeriesPoint SeriesPoint { get; }
    }

    public delegate void CustomDrawSeriesEventHandler(object sender, CustomDrawSeriesEventArgs e);

    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);

    public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);

    public delegate void ChartZoomEventHandler(object sender, ChartZoomEventArgs e);

    /// <summary>
    /// Data of <see cref="ChartControl.CustomDrawSeries"/>.
    /// </summary>
    public class CustomDrawSeriesEventArgs : EventArgs
    {
        internal CustomDrawSeriesEventArgs(Series series)
        {
            Series = series;
        }

        public Series Series { get; }
        public Image LegendMarkerImage { get; set; }
        public bool DisposeLegendMarkerImage { get; set; }
    }

    /// <summary>
    /// Data of <see cref="ChartControl.CustomDrawSeriesPoint"/>.
    /// </summary>
    public class CustomDrawSeriesPointEventArgs : EventArgs
    {
        internal CustomDrawSeriesPointEventArgs(Series series, SeriesPoint point, Color color)
        {
            Series = series;
            SeriesPoint = point;
            SeriesDrawOptions = new SeriesDrawOptions { Color = color };
        }

        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }

        /// <summary>
        /// How the point is drawn; its colour starts as the series colour.
        /// </summary>
        public SeriesDrawOptions SeriesDrawOptions { get; }
    }

    /// <summary>
    /// How a series point is drawn.
    /// </summary>
    public class SeriesDrawOptions
    {
        public Color Color { get; set; }
    }

    /// <summary>
    /// Data of <see cref="ChartControl.Scroll"/>.
    /// </summary>
    public class ChartScrollEventArgs : EventArgs
    {
        internal ChartScrollEventArgs(ChartScrollOrientation orientation, AxisRange newAxisXRange)
        {
            ScrollOrientation = orientation;
            NewAxisXRange = newAxisXRange;
        }

        public ChartScrollOrientation ScrollOrientation { get; }
        public AxisRange NewAxisXRange { get; }
    }

    /// <summary>
    /// Data of <see cref="ChartControl.Zoom"/>.
    /// </summary>
    public class ChartZoomEventArgs : EventArgs
    {
        internal ChartZoomEventArgs(AxisRange newAxisXRange)
        {
            NewAxisXRange = newAxisXRange;
        }

        public AxisRange NewAxisXRange { get; }
    }

    #endregion

    #region series

    /// <summary>
    /// What series and the series template have in common: a view and the legend flag.
    /// </summary>
    public class SeriesBase
    {
        private SeriesViewBase _view;

        public SeriesViewBase View
        {
            get { return _view; }
            set
            {
                _view = value;
                OnViewChanged();
            }
        }

        public bool ShowInLegend { get; set; } = true;

        internal virtual void OnViewChanged()
        {
        }
    }

    /// <summary>
    /// A named series of points drawn with one view.
    /// </summary>
    public class Series : SeriesBase
    {
        internal ChartControl _chart;

        public Series(string sName, ViewType viewType)
        {
            Name = sName;
            View = CreateView(viewType);
        }

        public string Name { get; }
        public object Tag { get; set; }
        public ScaleType ArgumentScaleType { get; set; } = ScaleType.DateTime;
        public ScaleType ValueScaleType { get; set; } = ScaleType.Numerical;
        public PointOptions PointOptions { get; } = new PointOptions();
        public SeriesLabelBase Label { get; } = new SeriesLabelBase();

        /// <summary>
        /// The points in the order they were added.
        /// </summary>
        public List<SeriesPoint> Points { get; } = new List<SeriesPoint>();

        /// <summary>
        /// Gives the series a new view of the given kind, keeping colour and line style; the chart
        /// replaces its diagram when the new view needs the other kind.
        /// </summary>
        public void ChangeView(ViewType viewType)
        {
            var oldView = View as XYDiagram2DSeriesViewBase;
            var newView = (XYDiagram2DSeriesViewBase)CreateView(viewType);
            if (oldView != null)
            {
                newView.Color = oldView.Color;
                newView.LineStyle.DashStyle = oldView.LineStyle.DashStyle;
                newView.LineStyle.Thickness = oldView.LineStyle.Thickness;
            }
            View = newView;
        }

        internal Axis2D EffectiveAxisY
        {
            get
            {
                var view = View as XYDiagram2DSeriesViewBase;
                return view != null ? view.AxisY : null;
            }
        }

        internal override void OnViewChanged()
        {
            if (View != null)
            {
                View._series = this;
                _chart?.OnSeriesViewChanged(this);
            }
        }

        private static SeriesViewBase CreateView(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.Line:
                    return new LineSeriesView();
                case ViewType.SwiftPlot:
                    return new SwiftPlotSeriesView();
                default:
                    throw new NotSupportedException("The chart stand-in supports line and swift plot views only, not " + viewType + ".");
            }
        }
    }

    /// <summary>
    /// The series of a chart in the order they were added. Between BeginUpdate and EndUpdate the
    /// chart keeps its diagram as it is; EndUpdate (also without a BeginUpdate) commits.
    /// </summary>
    public class SeriesCollection : Collection<Series>
    {
        private readonly ChartControl _chart;
        internal bool _xUpdating;

        internal SeriesCollection(ChartControl chart)
        {
            _chart = chart;
        }

        /// <summary>
        /// The first series with that name, or null.
        /// </summary>
        public Series this[string sName]
        {
            get { return Items.FirstOrDefault(series => series.Name == sName); }
        }

        public void AddRange(Series[] aSeries)
        {
            foreach (Series series in aSeries)
            {
                Add(series);
            }
        }

        public void BeginUpdate()
        {
            _xUpdating = true;
        }

        public void EndUpdate()
        {
            _xUpdating = false;
            _chart.OnSeriesChanged();
        }

        protected override void InsertItem(int i32Index, Series series)
        {
            base.InsertItem(i32Index, series);
            series._chart = _chart;
            OnChanged();
        }

        protected override void RemoveItem(int i32Index)
        {
            Items[i32Index]._chart = null;
            base.RemoveItem(i32Index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            foreach (Series series in Items)
            {
                series._chart = null;
            }
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (!_xUpdating)
            {
                _chart.OnSeriesChanged();
            }
        }
    }

    /// <summary>
    /// A point of a series: an argument (usually a DateTime) and its values.
    /// </summary>
    public class SeriesPoint
    {
        private readonly object _oArgument;

        public SeriesPoint(object oArgument, params double[] adValues)
        {
            _oArgument = oArgument;
            Values = adValues ?? new double[0];
        }

        /// <summary>
        /// The stored values; writing an element changes the point.
        /// </summary>
        public double[] Values { get; }

        public DateTime DateTimeArgument
        {
            get { return _oArgument is DateTime ? (DateTime)_oArgument : DateTime.MinValue; }
        }

        public string Argument
        {
            get { return Convert.ToString(_oArgument, CultureInfo.CurrentCulture); }
        }

        public bool IsEmpty
        {
            get { return Values.Length == 0; }
        }

        internal double ArgumentInternal
        {
            get
            {
                if (_oArgument is DateTime)
                {
                    return ((DateTime)_oArgument).ToOADate();
                }
                return _oArgument is IConvertible && !(_oArgument is string) && !(_oArgument is DBNull)
                    ? Convert.ToDouble(_oArgument, CultureInfo.InvariantCulture) : double.NaN;
            }
        }
    }

    /// <summary>
    /// Label options of series points.
    /// </summary>
    public class PointOptions
    {
        public NumericOptions ValueNumericOptions { get; } = new NumericOptions();
    }

    /// <summary>
    /// Number format of point values.
    /// </summary>
    public class NumericOptions
    {
        public NumericFormat Format { get; set; }
        public int Precision { get; set; } = 2;
    }

    /// <summary>
    /// The point labels of a series.
    /// </summary>
    public class SeriesLabelBase
    {
        public bool Visible { get; set; } = true;
    }

    #endregion

    #region views

    /// <summary>
    /// How a series is drawn.
    /// </summary>
    public abstract class SeriesViewBase
    {
        internal Series _series;

        /// <summary>
        /// The series colour; empty means a palette colour.
        /// </summary>
        public Color Color { get; set; }
    }

    /// <summary>
    /// A view that may colour each point differently.
    /// </summary>
    public abstract class SeriesViewColorEachSupportBase : SeriesViewBase
    {
        public bool ColorEach { get; set; }
    }

    /// <summary>
    /// A line view on a 2D XY diagram, bound to one Y axis.
    /// </summary>
    public abstract class XYDiagram2DSeriesViewBase : SeriesViewColorEachSupportBase, IXYSeriesView2D
    {
        private Axis2D _axisY;

        protected XYDiagram2DSeriesViewBase()
        {
            Indicators = new IndicatorCollection(this);
        }

        public IndicatorCollection Indicators { get; }
        public LineStyle LineStyle { get; } = new LineStyle();

        /// <summary>
        /// The Y axis the series is drawn against: the one assigned, else the diagram's primary Y
        /// axis.
        /// </summary>
        public Axis2D AxisY
        {
            get
            {
                if (_axisY != null)
                {
                    return _axisY;
                }
                var diagram = _series?._chart?.Diagram as XYDiagram2D;
                return diagram != null ? diagram.AxisY : null;
            }
            set { _axisY = value; }
        }
    }

    /// <summary>
    /// Lines through the points, with point markers; shown on an <see cref="XYDiagram"/>.
    /// </summary>
    public class LineSeriesView : XYDiagram2DSeriesViewBase, ILineSeriesView, IPointSeriesView
    {
        public Marker LineMarkerOptions { get; } = new Marker();

        Marker IPointSeriesView.Marker
        {
            get { return LineMarkerOptions; }
        }
    }

    /// <summary>
    /// Fast lines without markers; shown on a <see cref="SwiftPlotDiagram"/>.
    /// </summary>
    public class SwiftPlotSeriesView : XYDiagram2DSeriesViewBase, ILineSeriesView, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// A view drawn with a line.
    /// </summary>
    public interface ILineSeriesView
    {
        LineStyle LineStyle { get; }
    }

    /// <summary>
    /// A view drawn against a Y axis of a 2D diagram.
    /// </summary>
    public interface IXYSeriesView2D
    {
        Axis2D AxisY { get; }
    }

    /// <summary>
    /// Dash style and thickness of a line.
    /// </summary>
    public class LineStyle
    {
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
        public int Thickness { get; set; } = 1;
    }

    /// <summary>
    /// The marker of points.
    /// </summary>
    public class Marker
    {
        public MarkerKind Kind { get; set; }
    }

    #endregion

    #region indicators

    /// <summary>
    /// An indicator kept with a series view; the chart draws the moving averages among them.
    /// </summary>
    public abstract class Indicator
    {
        public string Name { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool ShowInLegend { get; set; } = true;
        public Color Color { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
    }

    /// <summary>
    /// The indicators of a series view; a change redraws the chart.
    /// </summary>
    public class IndicatorCollection : Collection<Indicator>
    {
        private readonly SeriesViewBase _view;

        internal IndicatorCollection(SeriesViewBase view)
        {
            _view = view;
        }

        protected override void InsertItem(int i32Index, Indicator indicator)
        {
            base.InsertItem(i32Index, indicator);
            _view._series?._chart?.Invalidate();
        }

        protected override void RemoveItem(int i32Index)
        {
            base.RemoveItem(i32Index);
            _view._series?._chart?.Invalidate();
        }
    }

    /// <summary>
    /// A moving average over a number of points, with an optional envelope.
    /// </summary>
    public abstract class MovingAverage : Indicator
    {
        public MovingAverageKind Kind { get; set; }
        public int PointsCount { get; set; } = 10;
        public double EnvelopePercent { get; set; } = 10;

        /// <summary>
        /// The average at each point; NaN where fewer than PointsCount points precede it.
        /// </summary>
        internal abstract double[] Calculate(double[] adValues);

        /// <summary>
        /// The mean of the last PointsCount values at each point, weighed by weight(1 .. PointsCount), oldest first.
        /// </summary>
        internal double[] Weighted(double[] adValues, Func<int, double> weight)
        {
            int i32Points = Math.Max(1, PointsCount);
            return adValues.Select((d, i) => i + 1 < i32Points ? double.NaN
                : Enumerable.Range(1, i32Points).Sum(j => weight(j) * adValues[i + j - i32Points]) / Enumerable.Range(1, i32Points).Sum(weight)).ToArray();
        }
    }

    /// <summary>
    /// The plain mean of the last points.
    /// </summary>
    public class SimpleMovingAverage : MovingAverage
    {
        internal override double[] Calculate(double[] adValues)
        {
            return Weighted(adValues, j => 1d);
        }
    }

    /// <summary>
    /// A mean that weighs recent points exponentially more.
    /// </summary>
    public class ExponentialMovingAverage : MovingAverage
    {
        internal override double[] Calculate(double[] adValues)
        {
            double dAlpha = 2d / (Math.Max(1, PointsCount) + 1);
            var adAverage = new double[adValues.Length];
            for (int i = 0; i < adValues.Length; i++)
            {
                adAverage[i] = i == 0 ? adValues[0] : dAlpha * adValues[i] + (1 - dAlpha) * adAverage[i - 1];
            }
            return adAverage;
        }
    }

    /// <summary>
    /// A mean that weighs recent points linearly more.
    /// </summary>
    public class WeightedMovingAverage : MovingAverage
    {
        internal override double[] Calculate(double[] adValues)
        {
            return Weighted(adValues, j => j);
        }
    }

    /// <summary>
    /// A mean of means (triangular weights).
    /// </summary>
    public class TriangularMovingAverage : MovingAverage
    {
        internal override double[] Calculate(double[] adValues)
        {
            double[] adMean = Weighted(adValues, j => 1d);
            return Weighted(adMean, j => 1d);
        }
    }

    #endregion
}

namespace DevExpress.XtraCharts.Native
{
    /// <summary>
    /// A view that draws point markers.
    /// </summary>
    public interface IPointSeriesView
    {
        Marker Marker { get; }
    }

    /// <summary>
    /// A 2D XY diagram, seen through its primary Y axis.
    /// </summary>
    public interface IXYDiagram2D
    {
        Axis2D AxisY { get; }
    }
}

namespace DevExpress.Charts.Native
{
    /// <summary>
    /// An XY diagram, seen through its primary Y axis.
    /// </summary>
    public interface IXYDiagram
    {
        DevExpress.XtraCharts.Axis2D AxisY { get; }
    }
}

namespace DevExpress.XtraCharts.Design
{
    /// <summary>
    /// Keeps this namespace, which FrmDataControl_SeriesOperations.cs imports without using a type from it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
