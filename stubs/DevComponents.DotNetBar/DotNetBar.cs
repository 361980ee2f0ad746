// Stand-in for DevComponents.DotNetBar (LabelX, Controls.CircularProgress) as the licence-progress window uses them: a label and a spinning progress mark.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }
    public enum eDotNetBarStyle { OfficeXP }

    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
    }

    public class LabelX : Label
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>A plain Label without AutoSize wraps already; kept as set.</summary>
        public bool WordWrap { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>Ring of spokes that turns while IsRunning.</summary>
    public class CircularProgress : Control
    {
        readonly Timer timer = new Timer { Interval = 100 };
        int step;

        public CircularProgress()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            timer.Tick += (s, e) => { step = (step + 1) % 12; Invalidate(); };
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
        /// <summary>
        /// BackgroundStyle, FocusCuesEnabled and Style are only stored and never change how this
        /// stub paints. In the library, Style and BackgroundStyle set the control's appearance.
        /// </summary>
        public bool IsRunning { get => timer.Enabled; set { timer.Enabled = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            float r = Math.Min(Width, Height) / 2f - 2;
            if (!IsRunning || r <= 0) return;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.TranslateTransform(Width / 2f, Height / 2f);
            for (int i = 0; i < 12; i++)
            {
                using (var p = new Pen(Color.FromArgb(255 - ((step - i + 12) % 12) * 20, ForeColor), Math.Max(2, r / 5)) { StartCap = LineCap.Round, EndCap = LineCap.Round })
                    e.Graphics.DrawLine(p, 0, -r / 2, 0, -r);
                e.Graphics.RotateTransform(30);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
