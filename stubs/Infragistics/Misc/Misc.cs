// Stand-in for Infragistics.Win.Misc (a label drawn with an Infragistics appearance, a button with a button style)
// and Infragistics.Win.Misc.CommonControls (a small animation shown while files are copied or searched for), on
// WinForms' Label, Button and a timer-driven owner-drawn control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    /// <summary>A label whose colours, font, alignment and image come from an appearance.</summary>
    public class UltraLabel : Label
    {
        private Appearance m_appearance;
        private bool m_wrapText = true;

        /// <summary>The label's appearance; changes show at the next paint.</summary>
        public new Appearance Appearance
        {
            get { return m_appearance ?? (m_appearance = new Appearance()); }
            set { m_appearance = value; Invalidate(); }
        }

        public bool WrapText
        {
            get { return m_wrapText; }
            set { m_wrapText = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            AppearanceData data = new AppearanceData();
            data.MergeFrom(m_appearance);
            Graphics g = e.Graphics;
            if (!data.BackColor.IsEmpty)
                using (Brush brush = new SolidBrush(data.BackColor)) g.FillRectangle(brush, ClientRectangle);
            Rectangle r = ClientRectangle;
            Image image = Appearance.ResolveImage(data.Image, ImageList) ?? Image;
            if (image != null)
            {
                int y = r.Top + (r.Height - image.Height) / 2;
                int x = data.ImageHAlign == HAlign.Right ? r.Right - image.Width : data.ImageHAlign == HAlign.Center ? r.Left + (r.Width - image.Width) / 2 : r.Left;
                g.DrawImage(image, x, y, image.Width, image.Height);
                if (data.ImageHAlign != HAlign.Right && data.ImageHAlign != HAlign.Center) r = new Rectangle(r.Left + image.Width + 2, r.Top, Math.Max(0, r.Width - image.Width - 2), r.Height);
            }
            TextFormatFlags flags = TextFormatFlags.EndEllipsis;
            if (m_wrapText) flags |= TextFormatFlags.WordBreak;
            flags |= data.TextHAlign == HAlign.Center ? TextFormatFlags.HorizontalCenter : data.TextHAlign == HAlign.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
            flags |= data.TextVAlign == VAlign.Middle ? TextFormatFlags.VerticalCenter : data.TextVAlign == VAlign.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
            if (!UseMnemonic) flags |= TextFormatFlags.NoPrefix;
            Font font = data.FontData.CreateFont(Font) ?? Font;
            Color fore = !Enabled ? SystemColors.GrayText : !data.ForeColor.IsEmpty ? data.ForeColor : ForeColor;
            TextRenderer.DrawText(g, Text, font, r, fore, flags);
            if (font != Font) font.Dispose();
            if (data.BorderColor != Color.Empty)
                using (Pen pen = new Pen(data.BorderColor)) g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }

    /// <summary>A push button with an Infragistics button style.</summary>
    public class UltraButton : Button
    {
        public UIElementButtonStyle ButtonStyle { get; set; }
    }
}

namespace Infragistics.Win.Misc.CommonControls
{
    /// <summary>The animation an animation control plays.</summary>
    public enum AnimationType
    {
        None = 0,
        FileCopy,
        FindFile,
        FindFolder,
        FindComputer,
    }

    /// <summary>Plays a small looping animation (a page flying between folders, a magnifier searching).</summary>
    public class AnimationControl : Control
    {
        private readonly Timer m_timer = new Timer();
        private AnimationType m_source;
        private bool m_autoPlay;
        private int m_frame;
        private BorderStyle m_borderStyle;

        public AnimationControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            m_timer.Interval = 100;
            m_timer.Tick += delegate { m_frame = (m_frame + 1) % 20; Invalidate(); };
            Size = new Size(272, 60);
        }

        public AnimationType AnimationSource
        {
            get { return m_source; }
            set { m_source = value; m_frame = 0; UpdateTimer(); Invalidate(); }
        }

        /// <summary>Whether the animation plays while the control is shown.</summary>
        public bool AutoPlay
        {
            get { return m_autoPlay; }
            set { m_autoPlay = value; UpdateTimer(); }
        }

        /// <summary>Whether the animation is drawn in the middle of the control.</summary>
        public bool AutoCenter { get; set; }

        public BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        private void UpdateTimer()
        {
            m_timer.Enabled = m_autoPlay && m_source != AnimationType.None && Visible && !IsDisposed;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            UpdateTimer();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (m_borderStyle != BorderStyle.None) ControlPaint.DrawBorder3D(g, ClientRectangle, m_borderStyle == BorderStyle.Fixed3D ? Border3DStyle.Sunken : Border3DStyle.Flat);
            Size size = new Size(Math.Min(Width, 240), Math.Min(Height, 50));
            Point origin = AutoCenter ? new Point((Width - size.Width) / 2, (Height - size.Height) / 2) : Point.Empty;
            Rectangle area = new Rectangle(origin, size);
            float t = m_frame / 20f;
            if (m_source == AnimationType.FileCopy)
            {
                DrawFolder(g, new Rectangle(area.Left + 4, area.Bottom - 34, 40, 30));
                DrawFolder(g, new Rectangle(area.Right - 44, area.Bottom - 34, 40, 30));
                int x = area.Left + 30 + (int)((area.Width - 90) * t);
                int y = area.Bottom - 30 - (int)(Math.Sin(Math.PI * t) * (area.Height - 30));
                g.FillRectangle(Brushes.White, x, y, 16, 20);
                g.DrawRectangle(Pens.DimGray, x, y, 16, 20);
            }
            else if (m_source != AnimationType.None)
            {
                if (m_source == AnimationType.FindFolder) DrawFolder(g, new Rectangle(area.Left + 4, area.Bottom - 34, 40, 30));
                else if (m_source == AnimationType.FindComputer) { g.FillRectangle(Brushes.SteelBlue, area.Left + 6, area.Bottom - 40, 36, 26); g.DrawRectangle(Pens.DimGray, area.Left + 6, area.Bottom - 40, 36, 26); }
                else { g.FillRectangle(Brushes.White, area.Left + 12, area.Bottom - 42, 24, 32); g.DrawRectangle(Pens.DimGray, area.Left + 12, area.Bottom - 42, 24, 32); }
                double angle = 2 * Math.PI * t;
                int cx = area.Left + 80 + (int)(Math.Cos(angle) * 14), cy = area.Top + area.Height / 2 + (int)(Math.Sin(angle) * 8);
                using (Pen pen = new Pen(Color.DimGray, 3))
                {
                    g.DrawEllipse(pen, cx - 8, cy - 8, 16, 16);
                    g.DrawLine(pen, cx + 6, cy + 6, cx + 14, cy + 14);
                }
            }
            base.OnPaint(e);
        }

        private static void DrawFolder(Graphics g, Rectangle r)
        {
            g.FillRectangle(Brushes.Goldenrod, r.Left, r.Top + 4, r.Width, r.Height - 4);
            g.FillRectangle(Brushes.Goldenrod, r.Left, r.Top, r.Width / 3, 6);
            g.DrawRectangle(Pens.DarkGoldenrod, r.Left, r.Top + 4, r.Width, r.Height - 4);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
