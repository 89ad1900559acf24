/*
 * Defines the handler signature that takes a sender and UIUpdateHighlightEventArgs.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void UIUpdateHighlightEventHandler( object sender, UIUpdateHighlightEventArgs e );
}
