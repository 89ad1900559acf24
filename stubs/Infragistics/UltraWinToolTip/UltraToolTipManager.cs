// Stand-in for Infragistics.Win.UltraWinToolTip: a component that gives controls tooltips (a text per control),
// shows and hides them on demand, on WinForms' own ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    /// <summary>The tooltip settings of one control.</summary>
    public class UltraToolTipInfo
    {
        private string m_text;

        public UltraToolTipInfo() { }

        public string ToolTipText
        {
            get { return m_text ?? string.Empty; }
            set
            {
                m_text = value;
                if (Manager != null && Control != null) Manager.Apply(Control, this);
            }
        }

        internal UltraToolTipManager Manager { get; set; }
        internal Control Control { get; set; }
    }

    /// <summary>Gives controls tooltips.</summary>
    public class UltraToolTipManager : Component
    {
        private readonly System.Windows.Forms.ToolTip m_tip = new System.Windows.Forms.ToolTip();
        private readonly Dictionary<Control, UltraToolTipInfo> m_infos = new Dictionary<Control, UltraToolTipInfo>();
        private ToolTipDisplayStyle m_displayStyle;
        private Control m_shownOn;

        public UltraToolTipManager() { }

        public UltraToolTipManager(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public ToolTipDisplayStyle DisplayStyle
        {
            get { return m_displayStyle; }
            set { m_displayStyle = value; m_tip.IsBalloon = value == ToolTipDisplayStyle.BalloonTip; }
        }

        /// <summary>Milliseconds a tooltip stays; 0 keeps it as long as possible.</summary>
        public int AutoPopDelay
        {
            get { return m_tip.AutoPopDelay; }
            set { m_tip.AutoPopDelay = value <= 0 ? short.MaxValue : value; }
        }

        /// <summary>Gives <paramref name="control"/> the tooltip described by <paramref name="info"/>.</summary>
        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            if (control == null) throw new ArgumentNullException("control");
            if (info == null)
            {
                m_infos.Remove(control);
                m_tip.SetToolTip(control, null);
                return;
            }
            info.Manager = this;
            info.Control = control;
            m_infos[control] = info;
            Apply(control, info);
        }

        /// <summary>The tooltip of <paramref name="control"/> (an empty one is made and set when it has none).</summary>
        public UltraToolTipInfo GetUltraToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (!m_infos.TryGetValue(control, out info))
            {
                info = new UltraToolTipInfo();
                SetUltraToolTip(control, info);
            }
            return info;
        }

        /// <summary>Shows the tooltip of <paramref name="control"/> now, under the mouse pointer.</summary>
        public void ShowToolTip(Control control)
        {
            UltraToolTipInfo info;
            if (control == null || !m_infos.TryGetValue(control, out info) || string.IsNullOrEmpty(info.ToolTipText)) return;
            HideToolTip();
            Point point = control.PointToClient(Control.MousePosition);
            point.Offset(0, Cursor.Current != null ? Cursor.Current.Size.Height / 2 + 4 : 20);
            m_tip.Show(info.ToolTipText, control, point, m_tip.AutoPopDelay);
            m_shownOn = control;
        }

        /// <summary>Hides a tooltip shown by ShowToolTip.</summary>
        public void HideToolTip()
        {
            if (m_shownOn != null && !m_shownOn.IsDisposed) m_tip.Hide(m_shownOn);
            m_shownOn = null;
        }

        internal void Apply(Control control, UltraToolTipInfo info)
        {
            m_tip.SetToolTip(control, string.IsNullOrEmpty(info.ToolTipText) ? null : info.ToolTipText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_tip.Dispose();
            base.Dispose(disposing);
        }
    }
}
