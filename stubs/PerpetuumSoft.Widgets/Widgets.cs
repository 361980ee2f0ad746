// Stand-in for PerpetuumSoft.Widgets (AdvancedLevel level meter, DigitalLED timer display, Light lamp): simple painted controls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PerpetuumSoft.Widgets
{
    public enum BevelStyle { None, Raised }
    public enum SliderElementsPosition { SliderLeft, SliderRight }

    public class WidgetBevel
    {
        internal Control Owner;
        BevelStyle style;
        public BevelStyle Style { get => style; set { style = value; Owner.Invalidate(); } }
    }

    public class LedDigits
    {
        internal Control Owner;
        int h = 18, s = 2, w = 10;
        public int DigitHeight { get => h; set { h = value; Owner.Invalidate(); } }
        public int DigitSpace { get => s; set { s = value; Owner.Invalidate(); } }
        public int DigitWidth { get => w; set { w = value; Owner.Invalidate(); } }
    }

    /// <summary>Common part: bevel, licence string (kept, never decoded), flicker-free repaint.</summary>
    public abstract class Widget : Control
    {
        protected Widget()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Bevel = new WidgetBevel { Owner = this };
        }
        public WidgetBevel Bevel { get; }
        public string StringRegKey { get; set; }

        protected void Set<T>(ref T field, T value) { field = value; Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Bevel.Style == BevelStyle.Raised) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Raised);
        }
    }

    /// <summary>Level bar from Minimum to Maximum filled up to Value, with scale ticks, labels and the WarningValue mark.</summary>
    public class AdvancedLevel : Widget
    {
        int min, max = 100, value, warning, labelsCount, ticksCount, ticksLen, ticksSub;
        Color endColor = Color.Lime, middleColor = Color.Lime, scaleColor = Color.Black, warningColor = Color.Red;
        bool indicatorOnly;
        string[] labels = new string[0];
        SliderElementsPosition labelsPos, ticksPos;

        public int Minimum { get => min; set => Set(ref min, value); }
        public int Maximum { get => max; set => Set(ref max, value); }
        public int Value { get => this.value; set => Set(ref this.value, value); }
        public int WarningValue { get => warning; set => Set(ref warning, value); }
        public Color EndColor { get => endColor; set => Set(ref endColor, value); }
        public Color MiddleColor { get => middleColor; set => Set(ref middleColor, value); }
        public Color ScaleColor { get => scaleColor; set => Set(ref scaleColor, value); }
        public Color WarningColor { get => warningColor; set => Set(ref warningColor, value); }
        /// <summary>True: only the filled bar, no empty track behind it.</summary>
        public bool IndicatorOnly { get => indicatorOnly; set => Set(ref indicatorOnly, value); }
        public string[] Labels { get => labels; set => Set(ref labels, value); }
        public int LabelsCount { get => labelsCount; set => Set(ref labelsCount, value); }
        public SliderElementsPosition LabelsPosition { get => labelsPos; set => Set(ref labelsPos, value); }
        public int TicksCount { get => ticksCount; set => Set(ref ticksCount, value); }
        public int TicksLenght { get => ticksLen; set => Set(ref ticksLen, value); }
        public SliderElementsPosition TicksPosition { get => ticksPos; set => Set(ref ticksPos, value); }
        public int TicksSubDivisionsCount { get => ticksSub; set => Set(ref ticksSub, value); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool vertical = Height >= Width;
            int len = vertical ? Height : Width, across = vertical ? Width : Height;
            // Position of a scale value along the bar: Minimum at the bottom (vertical) or left.
            Func<double, int> pos = v =>
            {
                double f = max == min ? 0 : (Math.Max(min, Math.Min(max, v)) - min) / (double)(max - min);
                return vertical ? len - 1 - (int)(f * (len - 1)) : (int)(f * (len - 1));
            };
            // Labels and ticks take a strip on their side; the bar gets the rest.
            int labelW = labelsCount > 0 ? (int)g.MeasureString(min.ToString(), Font).Width + 2 : 0;
            int barFrom = 0, barTo = across;
            if (labelsPos == SliderElementsPosition.SliderLeft) barFrom += labelW; else barTo -= labelW;
            if (ticksCount > 0 && ticksLen > 0) { if (ticksPos == SliderElementsPosition.SliderLeft) barFrom += ticksLen; else barTo -= ticksLen; }
            if (barTo - barFrom < 2) { barFrom = 0; barTo = across; }
            Func<int, int, int, int, Rectangle> rect = (a0, a1, c0, c1) => vertical
                ? Rectangle.FromLTRB(c0, Math.Min(a0, a1), c1, Math.Max(a0, a1) + 1)
                : Rectangle.FromLTRB(Math.Min(a0, a1), c0, Math.Max(a0, a1) + 1, c1);

            Rectangle track = rect(pos(min), pos(max), barFrom, barTo);
            if (!indicatorOnly) using (var b = new SolidBrush(ControlPaint.Dark(BackColor.A == 0 ? Color.Gray : BackColor))) g.FillRectangle(b, track);
            Rectangle bar = rect(pos(min), pos(value), barFrom, barTo);
            if (bar.Width > 0 && bar.Height > 0 && value > min)
                using (var b = vertical ? new LinearGradientBrush(track, endColor, middleColor, LinearGradientMode.Vertical) : new LinearGradientBrush(track, middleColor, endColor, LinearGradientMode.Horizontal))
                    g.FillRectangle(b, bar);
            using (var p = new Pen(warningColor, 2))
                if (vertical) g.DrawLine(p, barFrom, pos(warning), barTo, pos(warning)); else g.DrawLine(p, pos(warning), barFrom, pos(warning), barTo);

            using (var p = new Pen(scaleColor))
            using (var tb = new SolidBrush(scaleColor))
            {
                int steps = Math.Max(1, ticksCount) * Math.Max(1, ticksSub);
                if (ticksCount > 0 && ticksLen > 0)
                    for (int i = 0; i <= steps; i++)
                    {
                        int a = pos(min + (max - min) * i / (double)steps);
                        int c0 = ticksPos == SliderElementsPosition.SliderLeft ? barFrom - ticksLen : barTo;
                        int l = i % Math.Max(1, ticksSub) == 0 ? ticksLen : ticksLen / 2 + 1;
                        if (vertical) g.DrawLine(p, c0, a, c0 + l, a); else g.DrawLine(p, a, c0, a, c0 + l);
                    }
                for (int i = 0; i <= labelsCount && labelsCount > 0; i++)
                {
                    double v = min + (max - min) * i / (double)labelsCount;
                    string s = i < labels.Length ? labels[i] : ((int)Math.Round(v)).ToString();
                    SizeF sz = g.MeasureString(s, Font);
                    int a = pos(v), c = labelsPos == SliderElementsPosition.SliderLeft ? 0 : across - labelW;
                    float t = Math.Max(0, Math.Min(len - (vertical ? sz.Height : sz.Width), a - (vertical ? sz.Height : sz.Width) / 2));
                    if (vertical) g.DrawString(s, Font, tb, c, t); else g.DrawString(s, Font, tb, t, c);
                }
            }
            base.OnPaint(e);
        }
    }

    /// <summary>Shows its Text (digits, ':' '.' '-' and spaces) as seven-segment LED digits in ForeColor.</summary>
    public class DigitalLED : Widget
    {
        // Segments a..g as bits 0..6 for the digits 0..9.
        static readonly int[] Segments = { 0x3F, 0x06, 0x5B, 0x4F, 0x66, 0x6D, 0x7D, 0x07, 0x7F, 0x6F };

        public DigitalLED()
        {
            Digits = new LedDigits { Owner = this };
            ForeColor = Color.Red;
        }
        public LedDigits Digits { get; }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            int w = Digits.DigitWidth, h = Digits.DigitHeight, sp = Digits.DigitSpace, t = Math.Max(2, w / 5);
            string text = Text ?? "";
            int total = 0;
            foreach (char ch in text) total += (char.IsDigit(ch) || ch == '-' || ch == ' ' ? w : t) + sp;
            int x = (Width - total + sp) / 2, y = (Height - h) / 2;
            using (var on = new SolidBrush(ForeColor))
            using (var off = new SolidBrush(Color.FromArgb(40, ForeColor)))
                foreach (char ch in text)
                {
                    if (ch == ':' || ch == '.')
                    {
                        if (ch == ':') e.Graphics.FillRectangle(on, x, y + h / 3 - t / 2, t, t);
                        e.Graphics.FillRectangle(on, x, ch == ':' ? y + 2 * h / 3 - t / 2 : y + h - t, t, t);
                        x += t + sp;
                        continue;
                    }
                    int bits = char.IsDigit(ch) ? Segments[ch - '0'] : ch == '-' ? 0x40 : 0;
                    Rectangle[] seg =
                    {
                        new Rectangle(x + t, y, w - 2 * t, t),
                        new Rectangle(x + w - t, y + t, t, h / 2 - t),
                        new Rectangle(x + w - t, y + h / 2, t, h / 2 - t),
                        new Rectangle(x + t, y + h - t, w - 2 * t, t),
                        new Rectangle(x, y + h / 2, t, h / 2 - t),
                        new Rectangle(x, y + t, t, h / 2 - t),
                        new Rectangle(x + t, y + h / 2 - t / 2, w - 2 * t, t),
                    };
                    for (int i = 0; i < 7; i++) e.Graphics.FillRectangle((bits >> i & 1) != 0 ? on : off, seg[i]);
                    x += w + sp;
                }
            base.OnPaint(e);
        }
    }

    /// <summary>Round lamp lit in ForeColor.</summary>
    public class Light : Widget
    {
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            int d = Math.Min(Width, Height) - 6;
            if (d > 0)
            {
                var r = new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (var path = new GraphicsPath())
                {
                    path.AddEllipse(r);
                    using (var b = new PathGradientBrush(path) { CenterColor = ControlPaint.LightLight(ForeColor), SurroundColors = new[] { ForeColor }, CenterPoint = new PointF(r.X + d / 3f, r.Y + d / 3f) })
                        e.Graphics.FillEllipse(b, r);
                }
                e.Graphics.DrawEllipse(Pens.DimGray, r);
            }
            base.OnPaint(e);
        }
    }
}
