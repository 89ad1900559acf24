/*
 * A status bar reduced to one settable visibility flag.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IStatusBar
    {
        bool Visible { get; set; }
    }
}
