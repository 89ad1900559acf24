namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Handler for ValueChangeEvent.
    /// </summary>
    public delegate void ValueChangeEventHandler(object sender, ValueChangeEventArgs args);
}
