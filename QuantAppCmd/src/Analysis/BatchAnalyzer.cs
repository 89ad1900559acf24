using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// BatchAnalyzer quantitates target compounds and qualifers in a batch.
    /// </summary>
    public class BatchAnalyzer
    {
        /// <summary>
        /// Initializes a new instance of the BatchAnalyzer class.
        /// </summary>
        public BatchAnalyzer()
        {
        }
    }
}
