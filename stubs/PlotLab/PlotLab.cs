// Stand-in for the Ixvotix PlotLab plotting package: a Scope control with axes and four channels
// that draws each channel's data as a line, redrawn every RefreshInterval ms after a data change.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixvotix.PlotLab
{
    public enum PrecisionMode { DecimalPlace }
    public enum MajorTicksMode { Step }
    public enum ScopeChannelMode { Line }

    public class AxisLabel { public string Text = ""; }
    public class AxisFormat { public bool FixedPrecision; public int Precision; public PrecisionMode PrecisionMode; }
    public class MajorTicks { public MajorTicksMode Mode; public double Step; }
    public class AxisTick { public bool AutoScale = true; public double Value; }
    public class AxisMax { public readonly AxisTick Tick = new AxisTick(); public double DataValue; public double Value; }
    public class AutoScaling { public bool EnabledMin = true; public bool EnabledMax = true; }

    public class ScopeAxis
    {
        public readonly AxisLabel AxisLabel = new AxisLabel();
        public readonly AxisFormat Format = new AxisFormat();
        public readonly MajorTicks MajorTicks = new MajorTicks();
        public readonly AxisMax Max = new AxisMax();
        public readonly AutoScaling AutoScaling = new AutoScaling();
        public bool Visible = true;
    }

    public class ChannelPoints { public bool Visible; }

    public class ChannelData
    {
        internal double[] Y = new double[0];
        internal bool Changed;

        public void Clear() { Y = new double[0]; Changed = true; }
        public int GetSize() { return Y.Length; }
        public void SetYData(double[] data) { SetYData(data, 0, (uint)data.Length); }
        public void SetYData(double[] data, uint start, uint count)
        {
            double[] y = new double[count];
            Array.Copy(data, start, y, 0, count);
            Y = y;
            Changed = true;
        }
    }

    public class ScopeChannel
    {
        public readonly ChannelData Data = new ChannelData();
        public readonly ChannelPoints Points = new ChannelPoints();
        public ScopeChannelMode ChannelMode;
        public float Width = 1;
        internal Color Color;
    }

    public class ScopeChannels
    {
        readonly ScopeChannel[] items;
        internal ScopeChannels(params Color[] colors)
        {
            items = Array.ConvertAll(colors, c => new ScopeChannel { Color = c });
        }
        public int Count { get { return items.Length; } }
        public ScopeChannel this[int index] { get { return items[index]; } }
    }

    public class Scope : Control
    {
        public readonly ScopeAxis XAxis = new ScopeAxis();
        public readonly ScopeAxis YAxis = new ScopeAxis();
        public readonly ScopeChannels Channels = new ScopeChannels(Color.Red, Color.Blue, Color.Green, Color.Orange);
        readonly Timer refresh = new Timer { Interval = 100, Enabled = true };
        double yMin = 0, yMax = 1;

        public Scope()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            refresh.Tick += (s, e) =>
            {
                bool changed = false;
                for (int i = 0; i < Channels.Count; i++) { changed |= Channels[i].Data.Changed; Channels[i].Data.Changed = false; }
                if (changed) Invalidate();
            };
        }

        public uint RefreshInterval
        {
            get { return (uint)refresh.Interval; }
            set { refresh.Interval = (int)Math.Max(1, value); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(50, 10, Width - 60, Height - 40);
            if (r.Width < 2 || r.Height < 2) return;
            double lo = double.MaxValue, hi = double.MinValue;
            int n = 0;
            for (int i = 0; i < Channels.Count; i++)
            {
                n = Math.Max(n, Channels[i].Data.Y.Length);
                foreach (double v in Channels[i].Data.Y) { lo = Math.Min(lo, v); hi = Math.Max(hi, v); }
            }
            if (n > 0 && YAxis.AutoScaling.EnabledMin) yMin = lo;
            if (n > 0 && YAxis.AutoScaling.EnabledMax) yMax = hi;
            if (yMax <= yMin) yMax = yMin + 1;
            double xMax = Math.Max(1, n > 1 ? n - 1 : XAxis.Max.Value);
            g.DrawRectangle(Pens.Black, r);
            string yf = "F" + YAxis.Format.Precision;
            g.DrawString(yMax.ToString(yf), Font, Brushes.Black, 0, r.Top);
            g.DrawString(yMin.ToString(yf), Font, Brushes.Black, 0, r.Bottom - Font.Height);
            if (XAxis.Visible)
                g.DrawString("0 .. " + xMax + " " + XAxis.AxisLabel.Text, Font, Brushes.Black, r.Left, r.Bottom + 4);
            for (int i = 0; i < Channels.Count; i++)
            {
                double[] y = Channels[i].Data.Y;
                if (y.Length == 0) continue;
                PointF[] p = new PointF[y.Length];
                for (int k = 0; k < y.Length; k++)
                    p[k] = new PointF(r.Left + (float)(k * r.Width / xMax), r.Bottom - (float)((y[k] - yMin) * r.Height / (yMax - yMin)));
                using (Pen pen = new Pen(Channels[i].Color, Channels[i].Width))
                using (Brush brush = new SolidBrush(Channels[i].Color))
                {
                    if (p.Length > 1) g.DrawLines(pen, p);
                    if (Channels[i].Points.Visible || p.Length == 1)
                        foreach (PointF q in p) g.FillRectangle(brush, q.X - 1.5f, q.Y - 1.5f, 3, 3);
                }
            }
        }
    }
}
