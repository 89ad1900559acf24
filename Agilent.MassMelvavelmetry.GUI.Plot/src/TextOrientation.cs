/*
 * Text direction: horizontal, or vertical reading top-down or bottom-up.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public enum TextOrientation
    {
        Horizontal,
        VerticalTopDown,
        VerticalBottomUp
    }
}
