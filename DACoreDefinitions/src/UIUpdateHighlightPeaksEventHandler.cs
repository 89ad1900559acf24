/*
 * Defines an update handler whose arguments are UIDisplayHighlightPeaksEventArgs, not a same-named
 * type.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void UIUpdateHighlightPeaksEventHandler( object sender, UIDisplayHighlightPeaksEventArgs e );
}
