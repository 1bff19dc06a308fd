// Stand-in for System.Windows.Forms.DataVisualization.Charting, compiled only off Windows: Mono's
// own assembly throws NotImplementedException as soon as a ChartArea or Series is added. It holds
// only the members ToolConnect calls: a Chart with its Series and ChartAreas, painting points (and
// lines for a line series) with GDI+ between each axis' minimum and maximum. Not the real control.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line }

    public enum MarkerStyle { Square, Circle, Triangle, Star4 }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Crossing { get; set; }
        public string Title { get; set; } = "";
        public Grid MajorGrid { get; } = new Grid();
    }

    public class ChartArea
    {
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { XValue = Convert.ToDouble(xValue), YValues = yValue.Select(y => Convert.ToDouble(y)).ToArray() });
            return Count - 1;
        }
    }

    public class Series
    {
        public Series(string name) { Name = name; }
        public string Name { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
        /// <summary>
        /// A new series here is a point series with circle markers in SteelBlue, whereas the real
        /// Series defaults to a column chart with no marker and an empty colour filled from the
        /// palette.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Point;
        public Color Color { get; set; } = Color.SteelBlue;
        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.Circle;
        public int MarkerSize { get; set; } = 5;
        public bool IsVisibleInLegend { get; set; } = true;
    }

    public class SeriesCollection : Collection<Series>
    {
        public Series Add(string name)
        {
            Series s = new Series(name);
            Add(s);
            return s;
        }
    }

    public class ChartAreaCollection : Collection<ChartArea> { }

    public class Chart : Control
    {
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        // An unset axis limit follows the data.
        private static void Range(Axis axis, double[] values, out double min, out double max)
        {
            min = !double.IsNaN(axis.Minimum) ? axis.Minimum : values.Length > 0 ? values.Min() : 0;
            max = !double.IsNaN(axis.Maximum) ? axis.Maximum : values.Length > 0 ? values.Max() : 1;
            if (max <= min) max = min + 1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the first chart area is painted, with no grid lines or legend, so
            // MajorGrid.Enabled, Crossing and IsVisibleInLegend are stored but never used, unlike
            // the real control, which draws grids and a legend by default.
            if (ChartAreas.Count == 0) return;
            ChartArea area = ChartAreas[0];
            Graphics g = e.Graphics;
            RectangleF plot = new RectangleF(60, 10, Width - 80, Height - 50);
            Range(area.AxisX, Series.SelectMany(s => s.Points).Select(p => p.XValue).ToArray(), out double x0, out double x1);
            Range(area.AxisY, Series.SelectMany(s => s.Points).Select(p => p.YValues[0]).ToArray(), out double y0, out double y1);
            Func<double, float> px = x => plot.Left + (float)((x - x0) / (x1 - x0)) * plot.Width;
            Func<double, float> py = y => plot.Bottom - (float)((y - y0) / (y1 - y0)) * plot.Height;

            g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
            g.DrawString(x0.ToString("G4"), Font, Brushes.Black, plot.Left, plot.Bottom + 4);
            g.DrawString(x1.ToString("G4"), Font, Brushes.Black, plot.Right - 30, plot.Bottom + 4);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.Left + plot.Width / 2, plot.Bottom + 20);
            g.DrawString(y0.ToString("G4"), Font, Brushes.Black, 2, plot.Bottom - 8);
            g.DrawString(y1.ToString("G4"), Font, Brushes.Black, 2, plot.Top);

            g.SetClip(plot);
            foreach (Series s in Series)
            {
                PointF[] pts = s.Points.Where(p => p.XValue >= x0 && p.XValue <= x1)
                                       .Select(p => new PointF(px(p.XValue), py(p.YValues[0]))).ToArray();
                using (Pen pen = new Pen(s.Color))
                using (Brush brush = new SolidBrush(s.Color))
                {
                    if (s.ChartType == SeriesChartType.Line)
                    {
                        if (pts.Length > 1) g.DrawLines(pen, pts);
                        continue;
                    }
                    float r = Math.Max(s.MarkerSize, 1);
                    foreach (PointF p in pts)
                    {
                        if (s.MarkerStyle == MarkerStyle.Circle) g.FillEllipse(brush, p.X - r / 2, p.Y - r / 2, r, r);
                        else if (s.MarkerStyle == MarkerStyle.Triangle) g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - r), new PointF(p.X - r, p.Y + r / 2), new PointF(p.X + r, p.Y + r / 2) });
                        else if (s.MarkerStyle == MarkerStyle.Star4) g.FillPolygon(brush, new[] { new PointF(p.X, p.Y - r), new PointF(p.X + r / 4, p.Y - r / 4), new PointF(p.X + r, p.Y), new PointF(p.X + r / 4, p.Y + r / 4), new PointF(p.X, p.Y + r), new PointF(p.X - r / 4, p.Y + r / 4), new PointF(p.X - r, p.Y), new PointF(p.X - r / 4, p.Y - r / 4) });
                        else g.FillRectangle(brush, p.X - r / 2, p.Y - r / 2, r, r);
                    }
                }
            }
            g.ResetClip();
        }
    }
}
