// Stand-in for PureComponents.NicePanel: the container panel that is each borderless window's title bar (header text, close/minimize buttons, drag to move).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PureComponents.NicePanel
{
    // The enum values are the union of what the forms set; several names mean the same.
    public enum ImageClipArt { None, NoArt, NoClipArt, zDownArrow }
    public enum ContainerImageSize { Actual, Default, Normal, Original, Small }
    public enum MouseMoveTarget { AllWindow, ContainerArea, DockControl, Drag, Form, TitleBar }
    public enum BorderStyle { Etched, FixedSingle, Flat, Gradient, Raised, RoundRaised, Single }
    public enum CaptionAlign { Bottom, Center, Left, TopLeft }
    public enum FillStyle
    {
        DiagonalBackward, DiagonalForward, ForwardDiagonal, Gradient, GradientHorizontal, GradientVertical, Horizontal,
        Horizontal3DGradient, HorizontalGradient, Image, LinearGradientHorizontal, LinearGradientVertical, Plain, Solid,
        Vertical, VerticalCurveInverted, VerticalGradient
    }
    public enum Shape { Rect, Rectangle, Rectangular, Regular, RoundCorner, Rounded, Square }
    public enum PanelHeaderSize { Default, Large, Medium, Normal, Small, Standard }

    public class HeaderImage
    {
        public ImageClipArt ClipArt { get; set; }
        public Image Image { get; set; }
    }

    public class ContainerImage : HeaderImage
    {
        public ContentAlignment Alignment { get; set; }
        public ContainerImageSize Size { get; set; }
        public byte Transparency { get; set; }
    }

    public class ContainerStyle
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color BaseColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public CaptionAlign CaptionAlign { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; } = FillStyle.Plain;
        public Color FlashItemBackColor { get; set; }
        public Color FocusItemBackColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Shape Shape { get; set; }
    }

    public class PanelHeaderStyle
    {
        public Color BackColor { get; set; } = SystemColors.ActiveCaption;
        public Color ButtonColor { get; set; } = SystemColors.ActiveCaptionText;
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; } = FillStyle.Plain;
        public Color FlashBackColor { get; set; }
        public Color FlashFadeColor { get; set; }
        public Color FlashForeColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = SystemColors.ActiveCaptionText;
        public PanelHeaderSize Size { get; set; } = PanelHeaderSize.Normal;
    }

    public class PanelStyle
    {
        public ContainerStyle ContainerStyle { get; set; } = new ContainerStyle();
        public PanelHeaderStyle FooterStyle { get; set; } = new PanelHeaderStyle();
        public PanelHeaderStyle HeaderStyle { get; set; } = new PanelHeaderStyle();
    }

    public class NicePanel : Panel
    {
        PanelStyle style = new PanelStyle();
        string headerText = "", footerText = "";
        bool headerVisible = true, footerVisible = true, closeButton, minimizeButton;
        Point dragStart;
        bool dragging;

        public NicePanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
        }

        public PanelStyle Style { get => style; set { style = value; Invalidate(); } }
        public string HeaderText { get => headerText; set { headerText = value; Invalidate(); } }
        public string FooterText { get => footerText; set { footerText = value; Invalidate(); } }
        public bool HeaderVisible { get => headerVisible; set { headerVisible = value; Invalidate(); } }
        public bool FooterVisible { get => footerVisible; set { footerVisible = value; Invalidate(); } }
        public bool CloseButton { get => closeButton; set { closeButton = value; Invalidate(); } }
        public bool MinimizeButton { get => minimizeButton; set { minimizeButton = value; Invalidate(); } }
        // Kept as set; this stand-in has no collapse, context-menu button, resizing or images.
        public bool CollapseButton { get; set; }
        public bool ContextMenuButton { get; set; }
        public bool IsExpanded { get; set; } = true;
        public bool Resizable { get; set; }
        public bool OriginalFooterVisible { get; set; }
        public int OriginalHeight { get; set; }
        public ContainerImage ContainerImage { get; set; } = new ContainerImage();
        public HeaderImage HeaderImage { get; set; } = new HeaderImage();
        public HeaderImage FooterImage { get; set; } = new HeaderImage();
        /// <summary>Kept as set; dragging the header always moves the form.</summary>
        public MouseMoveTarget MouseMoveTarget { get; set; }

        static int BandHeight(PanelHeaderStyle s) =>
            s.Size == PanelHeaderSize.Small ? 18 : s.Size == PanelHeaderSize.Large ? 26 : 22;

        int HeaderHeight => headerVisible ? BandHeight(style.HeaderStyle) : 0;
        Rectangle CloseRect => closeButton ? new Rectangle(Width - HeaderHeight, 0, HeaderHeight, HeaderHeight) : Rectangle.Empty;
        Rectangle MinimizeRect => minimizeButton ? new Rectangle(Width - HeaderHeight * (closeButton ? 2 : 1), 0, HeaderHeight, HeaderHeight) : Rectangle.Empty;

        static Brush Fill(Rectangle r, Color back, Color fade, FillStyle fill)
        {
            if (fill == FillStyle.Plain || fill == FillStyle.Solid || fill == FillStyle.Image || fade.IsEmpty) return new SolidBrush(back);
            string n = fill.ToString();
            var mode = n.Contains("Diagonal") ? (n.Contains("Backward") ? LinearGradientMode.BackwardDiagonal : LinearGradientMode.ForwardDiagonal)
                : n.Contains("Horizontal") ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
            return new LinearGradientBrush(r, back, fade, mode);
        }

        void PaintBand(Graphics g, Rectangle r, PanelHeaderStyle s, string text, int buttons)
        {
            using (var b = Fill(r, s.BackColor, s.FadeColor, s.FillStyle)) g.FillRectangle(b, r);
            TextRenderer.DrawText(g, text, s.Font ?? Font, new Rectangle(r.X + 4, r.Y, r.Width - 8 - buttons, r.Height), s.ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            ContainerStyle c = style.ContainerStyle;
            if (ClientRectangle.Width < 1 || ClientRectangle.Height < 1) return;
            using (var b = Fill(ClientRectangle, c.BackColor, c.FadeColor, c.FillStyle)) g.FillRectangle(b, ClientRectangle);
            int h = HeaderHeight;
            if (h > 0)
            {
                PaintBand(g, new Rectangle(0, 0, Width, h), style.HeaderStyle, headerText, (closeButton ? h : 0) + (minimizeButton ? h : 0));
                using (var p = new Pen(style.HeaderStyle.ButtonColor, 2))
                {
                    Rectangle r = CloseRect;
                    r.Inflate(-h / 3, -h / 3);
                    if (closeButton) { g.DrawLine(p, r.Left, r.Top, r.Right, r.Bottom); g.DrawLine(p, r.Left, r.Bottom, r.Right, r.Top); }
                    r = MinimizeRect;
                    r.Inflate(-h / 3, -h / 3);
                    if (minimizeButton) g.DrawLine(p, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }
            if (footerVisible)
            {
                int fh = BandHeight(style.FooterStyle);
                PaintBand(g, new Rectangle(0, Height - fh, Width, fh), style.FooterStyle, footerText, 0);
            }
            if (c.BorderColor.A > 0)
                using (var p = new Pen(c.BorderColor)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Form form = FindForm();
            if (form == null || e.Button != MouseButtons.Left) return;
            if (CloseRect.Contains(e.Location)) form.Close();
            else if (MinimizeRect.Contains(e.Location)) form.WindowState = FormWindowState.Minimized;
            else if (e.Y < HeaderHeight) { dragging = true; dragStart = e.Location; }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form form = FindForm();
            if (dragging && form != null)
                form.Location = new Point(form.Left + e.X - dragStart.X, form.Top + e.Y - dragStart.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }
    }
}
