using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public partial class GridControlDrawFilterBase : IUIElementDrawFilter
    {
        /// <summary>
        /// Only group and band header elements are filtered, after their back color is drawn; all
        /// other elements draw unchanged.
        /// </summary>
        public virtual DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            if (null != drawParams.Element.GetContext(typeof(GroupHeader))
                || null != drawParams.Element.GetContext(typeof(BandHeader)))
            {
                return DrawPhase.AfterDrawBackColor;
            }

            return DrawPhase.None;
        }

        /// <summary>
        /// Group and band headers are left as the grid draws them; true tells subclasses that the
        /// element is done, so their cell colouring does not touch headers. Other elements get false.
        /// </summary>
        public virtual bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            return DrawPhase.AfterDrawBackColor == drawPhase
                && (null != drawParams.Element.GetContext(typeof(GroupHeader))
                    || null != drawParams.Element.GetContext(typeof(BandHeader)));
        }
    }
}
