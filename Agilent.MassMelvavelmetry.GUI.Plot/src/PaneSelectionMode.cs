/*
 * Sets how many panes can be selected: none, one, or several.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    using System;

    public enum PaneSelectionMode
    {
        None,
        Single,
        Multiple
    }
}
