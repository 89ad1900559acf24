/*
 * Toolbar contract: settable visibility, a read-only caption, and whether it is the menu bar.
 */
namespace Agilent.MassMelvavelmetry.Icpms
{
    using Infragistics.Win.UltraWinToolbars;
    using System.Windows.Forms;

    public interface IToolbar
    {
        bool Visible { get; set; }
        string Caption { get; }
        bool IsMenuBar { get; }
    }
}
