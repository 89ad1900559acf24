/*
 * Exposes the checked state of a toolbar state-button tool and changes it with ToolValueChanged
 * events switched off, so handlers never fire for a change made in code.
 */
using Infragistics.Win.UltraWinToolbars;

namespace Agilent.MassMelvavelmetry.Icpms 
{
    internal class CheckToolState : ToolState, ICheckToolState 
    {

        #region ICheckToolState Members
        public bool Checked {
            get {
                return ((StateButtonTool)tool).Checked;
            }
            set {
                // The setter fetches the tool from the manager by Id instead of using the stored
                // field, and re-enables events in finally even if setting throws.
                StateButtonTool t = (StateButtonTool)(tool.ToolbarsManager.Tools[this.Id]);
                if (t.Checked != value) {
                    tool.ToolbarsManager.EventManager.SetEnabled(ToolbarEventIds.ToolValueChanged, false);
                    try {
                        t.Checked = value;
                    }
                    finally {
                        tool.ToolbarsManager.EventManager.SetEnabled(ToolbarEventIds.ToolValueChanged, true);
                    }
                }
                // With no small image, the checkmark display style keeps the checked state visible
                // in menus.
                if (t.SharedProps.AppearancesSmall.Appearance.Image == null) {
                    t.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
                }
            }
        }
        #endregion // ICheckToolState Members

    }
}
