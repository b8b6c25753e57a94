// Stand-in for System.Windows.Forms.DataVisualization.Charting, which Mono does not implement:
// the members LorreLix calls, drawing each column series within its area's axis range.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Column
    }

    /// <summary>
    /// Position and size in percent of the chart (or of the area, for the inner plot).
    /// </summary>
    public class ElementPosition
    {
        public ElementPosition(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public float X { get; }
        public float Y { get; }
        public float Width { get; }
        public float Height { get; }

        internal RectangleF Within(RectangleF outer)
        {
            return new RectangleF(outer.X + outer.Width * X / 100, outer.Y + outer.Height * Y / 100, outer.Width * Width / 100, outer.Height * Height / 100);
        }
    }

    public class Grid
    {
        /// <summary>
        /// Grid.Enabled starts false in this stub, so no grid line is drawn until it is set,
        /// whereas the real chart shows major grid lines by default.
        /// </summary>
        public bool Enabled { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; } = "{0}";
        public Font Font { get; set; } = Control.DefaultFont;
        public bool Enabled { get; set; } = true;
    }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public bool IsStartedFromZero { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
    }

    public class ChartArea
    {
        public ChartArea(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public ElementPosition Position { get; set; } = new ElementPosition(0, 0, 100, 100);
        public ElementPosition InnerPlotPosition { get; set; } = new ElementPosition(10, 5, 85, 85);
        public Color BackColor { get; set; } = Color.Transparent;
        public Color BorderColor { get; set; } = Color.Transparent;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class ChartAreaCollection : List<ChartArea>
    {
        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea(name);
            Add(area);
            return area;
        }
    }

    public class DataPoint
    {
        public DataPoint(double x, double y)
        {
            XValue = x;
            YValue = y;
        }

        public double XValue { get; }
        public double YValue { get; }
    }

    /// <summary>
    /// Points of a series; AddY numbers them 1, 2, 3... from the first point kept.
    /// </summary>
    public class DataPointCollection : List<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public void AddY(double y)
        {
            Add(new DataPoint(Count + 1, y));
            series.Owner?.Invalidate();
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            for (int i = 0; i < Count; i++)
                this[i] = new DataPoint(i + 1, this[i].YValue);
            series.Owner?.Invalidate();
        }

        public new void Clear()
        {
            base.Clear();
            series.Owner?.Invalidate();
        }
    }

    public class Series
    {
        internal Chart Owner;

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// IsValueShownAsLabel and Label are never drawn in this stub, unlike the real chart, which
        /// writes value labels on the points.
        /// </summary>
        public bool IsValueShownAsLabel { get; set; }
        public SeriesChartType ChartType { get; set; }
        public string ChartArea { get; set; }
        /// <summary>
        /// Every series defaults to this one colour in this stub, while the real chart leaves Color
        /// empty and takes each series' colour from its palette.
        /// </summary>
        public Color Color { get; set; } = Color.FromArgb(0x00, 0x63, 0xB0);

        public DataPointCollection Points { get; }
    }

    public class SeriesCollection : List<Series>
    {
        private readonly Chart owner;

        internal SeriesCollection(Chart owner)
        {
            this.owner = owner;
        }

        public new void Add(Series series)
        {
            series.Owner = owner;
            base.Add(series);
        }
    }

    /// <summary>
    /// Legend has no members and legends are never drawn in this stub, while the real chart draws
    /// each legend in Legends.
    /// </summary>
    public class Legend
    {
    }

    public class Chart : Control
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
        }

        public SeriesCollection Series { get; }
        public List<Legend> Legends { get; } = new List<Legend>();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (ChartArea area in ChartAreas)
            {
                RectangleF plot = area.InnerPlotPosition.Within(area.Position.Within(ClientRectangle));
                // An axis left at NaN falls back to a fixed range here, 0 to 60 across and 0 to
                // 100 up, whereas the real chart scales an automatic axis to the data.
                double xMin = double.IsNaN(area.AxisX.Minimum) ? 0 : area.AxisX.Minimum;
                double xMax = double.IsNaN(area.AxisX.Maximum) ? 60 : area.AxisX.Maximum;
                double yMin = double.IsNaN(area.AxisY.Minimum) ? 0 : area.AxisY.Minimum;
                double yMax = double.IsNaN(area.AxisY.Maximum) ? 100 : area.AxisY.Maximum;
                using (Brush back = new SolidBrush(area.BackColor))
                    e.Graphics.FillRectangle(back, plot);

                using (Pen grid = new Pen(Color.LightGray))
                using (Brush text = new SolidBrush(ForeColor))
                {
                    for (int i = 0; i <= 10; i++)
                    {
                        float x = plot.Left + plot.Width * i / 10;
                        float y = plot.Bottom - plot.Height * i / 10;
                        if (area.AxisX.MajorGrid.Enabled)
                            e.Graphics.DrawLine(grid, x, plot.Top, x, plot.Bottom);
                        if (area.AxisY.MajorGrid.Enabled)
                            e.Graphics.DrawLine(grid, plot.Left, y, plot.Right, y);
                        if (area.AxisX.LabelStyle.Enabled)
                            e.Graphics.DrawString(string.Format(area.AxisX.LabelStyle.Format, xMin + (xMax - xMin) * i / 10), area.AxisX.LabelStyle.Font, text, x - 10, plot.Bottom + 2);
                        if (area.AxisY.LabelStyle.Enabled)
                            e.Graphics.DrawString(string.Format(area.AxisY.LabelStyle.Format, yMin + (yMax - yMin) * i / 10), area.AxisY.LabelStyle.Font, text, plot.Left - 30, y - 7);
                    }
                    e.Graphics.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
                }

                float columnWidth = (float)(plot.Width / (xMax - xMin)) * 0.8f;
                foreach (Series series in Series.Where(s => s.ChartArea == area.Name && s.ChartType == SeriesChartType.Column))
                {
                    using (Brush brush = new SolidBrush(series.Color))
                    {
                        foreach (DataPoint point in series.Points.Where(p => p.XValue >= xMin && p.XValue <= xMax))
                        {
                            double y = Math.Max(yMin, Math.Min(yMax, point.YValue));
                            float height = (float)(plot.Height * (y - yMin) / (yMax - yMin));
                            float x = plot.Left + (float)(plot.Width * (point.XValue - xMin) / (xMax - xMin)) - columnWidth / 2;
                            e.Graphics.FillRectangle(brush, x, plot.Bottom - height, columnWidth, height);
                        }
                    }
                }
            }
        }
    }
}
