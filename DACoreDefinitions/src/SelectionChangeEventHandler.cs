/*
 * Defines the handler signature that takes a sender object and SelectionChangedEventArgs.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void SelectionChangeEventHandler( object sender, SelectionChangedEventArgs e);
}
