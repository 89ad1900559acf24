/*
 * Defines an update handler whose arguments are UIDisplayContextMenuEventArgs, not a same-named
 * type.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void UIUpdateContextMenuEventHandler( object sender, UIDisplayContextMenuEventArgs e );
}
