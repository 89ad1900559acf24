/*
 * Tells, for each series index, whether that series belongs on the secondary Y axis.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public interface IPlotDataAxisAssoc
    {
        bool IsSecondaryY(int series);
    }
}
