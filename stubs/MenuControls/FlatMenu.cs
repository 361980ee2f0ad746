// Stand-in for MenuControls (FlatMenuBar and its items): a painted bar of top items; a click opens the item's sub-items in a ContextMenuStrip or raises the item's Click.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MenuControls
{
    public class GradientColor
    {
        public GradientColor(Color start, Color end, LinearGradientMode mode) { Start = start; End = end; Mode = mode; }
        internal Color Start, End;
        internal LinearGradientMode Mode;
    }

    public class FlatMenuItem
    {
        internal bool IsSeparator;
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public FlatMenuItemList MenuItems { get; } = new FlatMenuItemList();
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class FlatMenuItemList : List<FlatMenuItem>
    {
        public void Add(string text, EventHandler click)
        {
            var item = new FlatMenuItem { Text = text };
            item.Click += click;
            Add(item);
        }
        public void AddSeparator() => Add(new FlatMenuItem { IsSeparator = true });
        public FlatMenuItem GetAt(int index) => this[index];
    }

    public class FlatMenuBar : Control
    {
        readonly ContextMenuStrip dropDown = new ContextMenuStrip();
        int hover = -1;

        public FlatMenuBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public FlatMenuItemList MenuItems { get; set; } = new FlatMenuItemList();
        public GradientColor BackGradientColor { get; set; }
        public Color BorderColor { get; set; }
        public Color DisabledTextColor { get; set; } = SystemColors.GrayText;
        public Color HoverBorderColor { get; set; } = SystemColors.Highlight;
        public Font HoverFont { get; set; }
        public Color HoverTextColor { get; set; } = SystemColors.HighlightText;
        public Color SeparatorColor { get; set; } = SystemColors.ControlDark;
        public Color TextColor { get; set; } = SystemColors.MenuText;
        public FlatMenuBar ParentMenu { get; set; }
        public FlatMenuItem ParentMenuItem { get; set; }

        Rectangle ItemRect(Graphics g, int index)
        {
            int x = 2;
            for (int i = 0; ; i++)
            {
                int w = TextRenderer.MeasureText(g, MenuItems[i].Text, Font).Width + 12;
                if (i == index) return new Rectangle(x, 1, w, Height - 3);
                x += w;
            }
        }

        int ItemAt(Point p)
        {
            using (Graphics g = CreateGraphics())
                for (int i = 0; i < MenuItems.Count; i++)
                    if (ItemRect(g, i).Contains(p)) return i;
            return -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (BackGradientColor != null && Width > 0 && Height > 0)
                using (var b = new LinearGradientBrush(ClientRectangle, BackGradientColor.Start, BackGradientColor.End, BackGradientColor.Mode)) g.FillRectangle(b, ClientRectangle);
            for (int i = 0; i < MenuItems.Count; i++)
            {
                FlatMenuItem item = MenuItems[i];
                Rectangle r = ItemRect(g, i);
                bool hot = i == hover && item.Enabled;
                if (hot) using (var p = new Pen(HoverBorderColor)) g.DrawRectangle(p, r);
                TextRenderer.DrawText(g, item.Text, hot && HoverFont != null ? HoverFont : Font, r,
                    !item.Enabled ? DisabledTextColor : hot ? HoverTextColor : TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            if (BorderColor.A > 0) using (var p = new Pen(BorderColor)) g.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int i = ItemAt(e.Location);
            if (i != hover) { hover = i; Invalidate(); }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover = -1;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int i = ItemAt(e.Location);
            if (i < 0 || !MenuItems[i].Enabled) return;
            FlatMenuItem top = MenuItems[i];
            if (top.MenuItems.Count == 0) { top.PerformClick(); return; }
            // Built at each opening, so Enabled changed after the bar was set up takes effect.
            dropDown.Items.Clear();
            dropDown.BackColor = BackGradientColor?.Start ?? BackColor;
            foreach (FlatMenuItem sub in top.MenuItems)
            {
                if (sub.IsSeparator) { dropDown.Items.Add(new ToolStripSeparator { ForeColor = SeparatorColor }); continue; }
                var mi = new ToolStripMenuItem(sub.Text) { Enabled = sub.Enabled, ForeColor = sub.Enabled ? TextColor : DisabledTextColor };
                mi.Click += (o, a) => sub.PerformClick();
                dropDown.Items.Add(mi);
            }
            Rectangle r;
            using (Graphics g = CreateGraphics()) r = ItemRect(g, i);
            dropDown.Show(this, new Point(r.Left, Height));
        }
    }
}
