using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public partial class CoreGridControl
    {
        private Infragistics.Win.ToolTip m_tooltipTool;

        /// <summary>
        /// The one tooltip of this grid (header and cell tips), made on first use.
        /// </summary>
        protected Infragistics.Win.ToolTip TooltipTool
        {
            get
            {
                if (null == m_tooltipTool)
                {
                    m_tooltipTool = new Infragistics.Win.ToolTip(this);
                }
                return m_tooltipTool;
            }
        }

        /// <summary>
        /// The image background of group and band headers is not drawn (the phase
        /// DrawFilterGetPhasesToFilter asks for); every other phase draws as usual.
        /// </summary>
        protected virtual bool DrawFilterDrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            return DrawPhase.BeforeDrawImageBackground == drawPhase
                && (null != drawParams.Element.GetContext(typeof(GroupHeader))
                    || null != drawParams.Element.GetContext(typeof(BandHeader)));
        }
    }
}
