// Stand-in for Infragistics.Win.ToolTip: a tooltip the parts show at a point for a control (grid cells, plots),
// with a title, an icon and a balloon or rectangular look; shown with WinForms' own ToolTip.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>Whether a tooltip shown at the cursor is moved off it.</summary>
    public enum TooltipOffsetMode
    {
        Default = 0,
        NoOffset,
    }

    /// <summary>A tooltip shown on demand over a control.</summary>
    public class ToolTip : IDisposable
    {
        private readonly Control m_control;
        private readonly System.Windows.Forms.ToolTip m_tip = new System.Windows.Forms.ToolTip();
        private Timer m_showTimer;
        private bool m_visible;

        public ToolTip(Control control)
        {
            m_control = control;
            m_tip.ShowAlways = true;
            InitialDelay = 500;
        }

        public string ToolTipText { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipImage ToolTipImage { get; set; }
        public Image CustomToolTipImage { get; set; }
        public ToolTipDisplayStyle DisplayStyle { get; set; }
        /// <summary>Milliseconds before the tip appears.</summary>
        public int InitialDelay { get; set; }
        /// <summary>Milliseconds the tip stays; 0 keeps it until hidden.</summary>
        public int AutoPopDelay { get; set; }
        public bool DisplayShadow { get; set; }
        /// <summary>Widest the text may get before it wraps, in pixels (0: no limit).</summary>
        public int RightMargin { get; set; }

        /// <summary>Shows the tip with its top-left at <paramref name="screenLocation"/>.</summary>
        public void Show(Point screenLocation)
        {
            ShowAt(screenLocation);
        }

        /// <summary>Shows the tip at <paramref name="location"/> (screen coordinates), wrapping at
        /// <paramref name="maxWidth"/>; the remaining options concern placement and animation.</summary>
        public void Show(Point location, int maxWidth, bool relativeToCursor, bool adjustForCursor, bool animate,
            Rectangle exclusionRect, bool stayInBounds, bool autoPop)
        {
            RightMargin = maxWidth;
            if (!exclusionRect.IsEmpty && exclusionRect.Contains(location)) location = new Point(location.X, exclusionRect.Bottom + 1);
            ShowAt(location);
        }

        /// <summary>Shows the tip at <paramref name="location"/> (screen coordinates); the offset mode and the
        /// remaining options concern placement and animation.</summary>
        public void Show(Point location, TooltipOffsetMode offsetMode, bool relativeToCursor, bool adjustForCursor, bool animate,
            Rectangle exclusionRect, bool stayInBounds, bool autoPop)
        {
            if (offsetMode != TooltipOffsetMode.NoOffset) location.Offset(0, Cursor.Current != null ? Cursor.Current.Size.Height : 16);
            ShowAt(location);
        }

        public void Hide()
        {
            StopTimer();
            if (m_visible && m_control != null && !m_control.IsDisposed) m_tip.Hide(m_control);
            m_visible = false;
        }

        public void Dispose()
        {
            Hide();
            m_tip.Dispose();
        }

        private void ShowAt(Point screenLocation)
        {
            if (m_control == null || m_control.IsDisposed || string.IsNullOrEmpty(ToolTipText)) return;
            StopTimer();
            if (InitialDelay > 0 && !m_visible)
            {
                m_showTimer = new Timer { Interval = InitialDelay };
                m_showTimer.Tick += delegate { StopTimer(); Display(screenLocation); };
                m_showTimer.Start();
            }
            else
            {
                Display(screenLocation);
            }
        }

        private void Display(Point screenLocation)
        {
            if (m_control.IsDisposed || m_control.TopLevelControl == null) return;
            m_tip.IsBalloon = DisplayStyle == ToolTipDisplayStyle.BalloonTip;
            m_tip.ToolTipTitle = ToolTipTitle ?? string.Empty;
            m_tip.ToolTipIcon = ToolTipImage == ToolTipImage.Info ? ToolTipIcon.Info : ToolTipIcon.None;
            string text = ToolTipText;
            if (RightMargin > 0) text = Wrap(text, RightMargin, m_control.Font);
            Point client = m_control.PointToClient(screenLocation);
            if (AutoPopDelay > 0) m_tip.Show(text, m_control, client, AutoPopDelay);
            else m_tip.Show(text, m_control, client);
            m_visible = true;
        }

        private static string Wrap(string text, int width, Font font)
        {
            Size size = TextRenderer.MeasureText(text, font);
            if (size.Width <= width) return text;
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (string line in text.Split('\n'))
            {
                string current = string.Empty;
                foreach (string word in line.Split(' '))
                {
                    string candidate = current.Length == 0 ? word : current + " " + word;
                    if (current.Length > 0 && TextRenderer.MeasureText(candidate, font).Width > width)
                    {
                        result.AppendLine(current);
                        current = word;
                    }
                    else current = candidate;
                }
                result.AppendLine(current);
            }
            return result.ToString().TrimEnd();
        }

        private void StopTimer()
        {
            if (m_showTimer == null) return;
            m_showTimer.Stop();
            m_showTimer.Dispose();
            m_showTimer = null;
        }
    }
}
