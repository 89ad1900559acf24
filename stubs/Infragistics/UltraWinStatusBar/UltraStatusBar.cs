// Stand-in for Infragistics.Win.UltraWinStatusBar: an owner-drawn WinForms status bar docked at the bottom of its
// form, showing keyed text panels side by side (fixed, sized to their text, or sharing the spare width) with their
// appearances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>Look of the status bar.</summary>
    public enum ViewStyle
    {
        Standard = 0,
        Office2003,
        Office2007,
        VisualStudio2005,
    }

    /// <summary>How a panel's width is found.</summary>
    public enum PanelSizingMode
    {
        Fixed = 0,
        /// <summary>As wide as its text, at least MinWidth.</summary>
        Automatic,
        /// <summary>Shares the width the other panels leave.</summary>
        Spring,
    }

    /// <summary>A text panel of the status bar.</summary>
    public class UltraStatusPanel
    {
        private string m_text;
        private Appearance m_appearance;

        public UltraStatusPanel()
        {
            Width = 100;
        }

        public string Key { get; set; }
        public PanelSizingMode SizingMode { get; set; }
        public int MinWidth { get; set; }
        public int Width { get; set; }
        public Appearance Appearance { get { return m_appearance ?? (m_appearance = new Appearance()); } }
        internal Appearance AppearanceIfSet { get { return m_appearance; } }
        internal UltraStatusBar StatusBar { get; set; }

        public string Text
        {
            get { return m_text ?? string.Empty; }
            set
            {
                if (Text == (value ?? string.Empty)) return;
                m_text = value;
                if (StatusBar != null) StatusBar.Invalidate();
            }
        }
    }

    /// <summary>The panels of a status bar, by key and position.</summary>
    public class UltraStatusPanelsCollection : IEnumerable
    {
        private readonly List<UltraStatusPanel> m_list = new List<UltraStatusPanel>();
        private readonly UltraStatusBar m_bar;

        internal UltraStatusPanelsCollection(UltraStatusBar bar) { m_bar = bar; }

        public int Count { get { return m_list.Count; } }
        public UltraStatusPanel this[int index] { get { return m_list[index]; } }

        public UltraStatusPanel this[string key]
        {
            get
            {
                UltraStatusPanel panel = m_list.Find(p => p.Key == key);
                if (panel == null) throw new KeyNotFoundException("No panel with key '" + key + "'.");
                return panel;
            }
        }

        public bool Exists(string key) { return m_list.Exists(p => p.Key == key); }

        public UltraStatusPanel Add(UltraStatusPanel panel)
        {
            m_list.Add(panel);
            panel.StatusBar = m_bar;
            m_bar.Invalidate();
            return panel;
        }

        public void AddRange(UltraStatusPanel[] panels)
        {
            foreach (UltraStatusPanel panel in panels) Add(panel);
        }

        public IEnumerator GetEnumerator() { return m_list.ToArray().GetEnumerator(); }
    }

    /// <summary>A status bar of text panels.</summary>
    public class UltraStatusBar : Control, ISupportInitialize
    {
        private readonly UltraStatusPanelsCollection m_panels;
        private ViewStyle m_viewStyle;

        public UltraStatusBar()
        {
            m_panels = new UltraStatusPanelsCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Dock = DockStyle.Bottom;
            Height = 23;
        }

        public UltraStatusPanelsCollection Panels { get { return m_panels; } }

        public ViewStyle ViewStyle
        {
            get { return m_viewStyle; }
            set { m_viewStyle = value; Invalidate(); }
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color back = m_viewStyle == ViewStyle.Office2007 ? Color.FromArgb(218, 230, 245) : SystemColors.Control;
            g.Clear(back);
            g.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);

            // Widths: fixed and automatic panels first, then the spring panels share what is left.
            int[] widths = new int[m_panels.Count];
            int used = 0, springs = 0;
            Font[] fonts = new Font[m_panels.Count];
            for (int i = 0; i < m_panels.Count; i++)
            {
                UltraStatusPanel panel = m_panels[i];
                AppearanceData data = new AppearanceData();
                data.MergeFrom(panel.AppearanceIfSet);
                fonts[i] = data.FontData.CreateFont(Font) ?? Font;
                switch (panel.SizingMode)
                {
                    case PanelSizingMode.Spring: springs++; continue;
                    case PanelSizingMode.Automatic:
                        widths[i] = Math.Max(panel.MinWidth, TextRenderer.MeasureText(g, panel.Text, fonts[i]).Width + 10);
                        break;
                    default:
                        widths[i] = Math.Max(panel.MinWidth, panel.Width);
                        break;
                }
                used += widths[i] + 2;
            }
            int spare = Math.Max(0, Width - used - 2);
            for (int i = 0; i < m_panels.Count; i++)
            {
                if (m_panels[i].SizingMode == PanelSizingMode.Spring) widths[i] = Math.Max(m_panels[i].MinWidth, spare / Math.Max(1, springs));
            }

            int x = 2;
            for (int i = 0; i < m_panels.Count; i++)
            {
                UltraStatusPanel panel = m_panels[i];
                Rectangle r = new Rectangle(x, 3, widths[i], Height - 5);
                AppearanceData data = new AppearanceData();
                data.MergeFrom(panel.AppearanceIfSet);
                if (!data.BackColor.IsEmpty)
                    using (Brush brush = new SolidBrush(data.BackColor)) g.FillRectangle(brush, r);
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter);
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                if (data.TextHAlign == HAlign.Center) flags |= TextFormatFlags.HorizontalCenter;
                else if (data.TextHAlign == HAlign.Right) flags |= TextFormatFlags.Right;
                Color fore = !data.ForeColor.IsEmpty ? data.ForeColor : ForeColor;
                TextRenderer.DrawText(g, panel.Text, fonts[i], Rectangle.Inflate(r, -3, 0), fore, flags);
                if (fonts[i] != Font) fonts[i].Dispose();
                x += widths[i] + 2;
            }
            base.OnPaint(e);
        }
    }
}
