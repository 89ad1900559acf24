namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This is an interface to <c>TitleElementList</c>.  <c>TitleElementList</c> is a list
    /// of <c>TitleElement</c>s that make up the printed title that appears in multi-days 
    /// plots and reports.
    /// </summary>
    public interface ITitleElementListParameter : IParameter
    {
        /// <summary>
        /// DefaultValue and Value hold the title elements in print order.
        /// </summary>
        ICoreList<ITitleElement> DefaultValue { get; set; } 
        ICoreList<ITitleElement> Value { get; set; }
        bool Equals(ITitleElementListParameter other); 
       new ITitleElementListParameter Clone();
    }
}
