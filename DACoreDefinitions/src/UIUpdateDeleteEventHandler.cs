/*
 * Defines a handler whose plain System.EventArgs carries no extra data.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void UIUpdateDeleteEventHandler( System.Object sender, System.EventArgs e );
}
