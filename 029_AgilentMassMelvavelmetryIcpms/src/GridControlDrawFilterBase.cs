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
    }
}
