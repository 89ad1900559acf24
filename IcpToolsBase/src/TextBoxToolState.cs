using System.Collections.Generic;

using Infragistics.Win.UltraWinToolbars;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Text box state. The edit events are taken from each manager wrap that has the tool and
    /// passed on only for this tool, with the tool itself as sender.
    /// </summary>
    internal class TextBoxToolState : ToolState, ITextBoxToolState
    {
        private class Forward
        {
            internal UltraToolbarsManager Manager;
            internal System.Delegate Handler;
            internal System.Delegate Wrapper;
        }

        private readonly List<Forward> m_forwards = new List<Forward>();

        private TextBoxTool GetTextBoxTool()
        {
            return (TextBoxTool)tool;
        }

        private IEnumerable<UltraToolbarsManagerWrap> GetManagers()
        {
            UltraToolbarsManagerWrap manager = tool.ToolbarsManager as UltraToolbarsManagerWrap;
            List<UltraToolbarsManagerWrap> managers = new List<UltraToolbarsManagerWrap>();
            if (manager == null) return managers;
            foreach (UltraToolbarsManagerWrap m in manager.Manager.ManagerWraps) {
                if (m.Tools.Exists(tool.Key)) managers.Add(m);
            }
            return managers;
        }

        #region ITextBoxToolState Members
        string ITextBoxToolState.Text
        {
            get { return GetTextBoxTool().Text; }
            set { GetTextBoxTool().Text = value; }
        }

        public bool ReadOnly
        {
            get { return GetTextBoxTool().ReadOnly; }
            set { GetTextBoxTool().ReadOnly = value; }
        }

        public bool IsInEdit
        {
            get { return GetTextBoxTool().IsInEditMode; }
        }

        public event BeforeToolExitEditModeEventHandler BeforeToolExitEditModeEventHandler
        {
            add {
                string key = tool.Key;
                foreach (UltraToolbarsManagerWrap m in GetManagers()) {
                    BeforeToolExitEditModeEventHandler handler = value;
                    BeforeToolExitEditModeEventHandler wrapper = delegate(object sender, BeforeToolExitEditModeEventArgs e) {
                        if (e.Tool != null && e.Tool.Key == key) handler(e.Tool, e);
                    };
                    m.BeforeToolExitEditMode += wrapper;
                    m_forwards.Add(new Forward { Manager = m, Handler = value, Wrapper = wrapper });
                }
            }
            remove {
                foreach (Forward f in m_forwards.ToArray()) {
                    BeforeToolExitEditModeEventHandler wrapper = f.Wrapper as BeforeToolExitEditModeEventHandler;
                    if (wrapper != null && f.Handler.Equals(value)) {
                        f.Manager.BeforeToolExitEditMode -= wrapper;
                        m_forwards.Remove(f);
                    }
                }
            }
        }

        public event ToolKeyEventHandler ToolKeyEventHandler
        {
            add {
                string key = tool.Key;
                foreach (UltraToolbarsManagerWrap m in GetManagers()) {
                    ToolKeyEventHandler handler = value;
                    ToolKeyEventHandler wrapper = delegate(object sender, ToolKeyEventArgs e) {
                        if (e.Tool != null && e.Tool.Key == key) handler(e.Tool, e);
                    };
                    m.ToolKeyDown += wrapper;
                    m_forwards.Add(new Forward { Manager = m, Handler = value, Wrapper = wrapper });
                }
            }
            remove {
                foreach (Forward f in m_forwards.ToArray()) {
                    ToolKeyEventHandler wrapper = f.Wrapper as ToolKeyEventHandler;
                    if (wrapper != null && f.Handler.Equals(value)) {
                        f.Manager.ToolKeyDown -= wrapper;
                        m_forwards.Remove(f);
                    }
                }
            }
        }
        #endregion // ITextBoxToolState Members
    }
}
