/*
 * Chooses which peaks get labels: all, non-overlapping ones, or the highest.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public enum PeakLabelMode
    {
        All,
        NonOverlap,
        HighestPeaks
    }
}
