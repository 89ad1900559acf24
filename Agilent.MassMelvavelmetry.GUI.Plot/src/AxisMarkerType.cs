/*
 * Names axis marker shapes; Triangle, pinned to zero, is the only member.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public enum AxisMarkerType
    {
        Triangle = 0
    }
}
