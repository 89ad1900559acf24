using Infragistics.Win.UltraWinToolbars;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// One toolbar of a pane seen through IToolbar.
    /// </summary>
    internal class ToolbarImpl : IToolbar
    {
        private UltraToolbar m_toolbar;

        internal ToolbarImpl(UltraToolbar toolbar)
        {
            m_toolbar = toolbar;
        }

        public bool Visible
        {
            get { return m_toolbar.Visible; }
            set { m_toolbar.Visible = value; }
        }

        public string Caption
        {
            get { return m_toolbar.Text; }
        }

        public bool IsMenuBar
        {
            get { return m_toolbar.IsMainMenuBar; }
        }
    }
}
