/*
 * Picks one of three axes, X, Y or Y2, and is visible only inside this assembly.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    internal enum AxisType
    {
        X,
        Y,
        Y2
    }
}
