/*
 * Declares the four hooks a qualifier ion script implements, each keyed by a TargetQualifierRow
 * rather than a compound row; ScriptableQualifierIon gives empty virtual versions of all of them.
 */
using System.Windows.Forms;


namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public interface IScriptableQualifierIon
    {
        /// <summary>
        /// Qualifier counterpart of the quantifier ion hooks.
        /// </summary>
        void _OnFindPeaksStarting(QuantitationDataSet.TargetQualifierRow qualifier);

        /// <summary>
        /// Gets the qualifier row together with its peak list, the same IPeakList type that both
        /// manual integration hooks receive.
        /// </summary>
        void _OnFindPeaksCompleted(
            QuantitationDataSet.TargetQualifierRow qualifier,
            Agilent.MassMelvavelmetry.DataAnalysis.IPeakList peakList);

        /// <summary>
        /// Carries the manual integration bounds as received.
        /// </summary>
        void _OnManualIntegrationStarting(
            QuantitationDataSet.TargetQualifierRow qualifier,
            Agilent.MassMelvavelmetry.DataAnalysis.IPeakList peakList, 
            double xStart, 
            double xEnd,
            double yStart,
            double yEnd);

        /// <summary>
        /// Receives the peak list but not the x and y bounds, so an implementation that needs them
        /// must keep what the starting hook was given.
        /// </summary>
        void _OnManualIntegrationCompleted(
            QuantitationDataSet.TargetQualifierRow qualifier,
            Agilent.MassMelvavelmetry.DataAnalysis.IPeakList peakList);
    }
}
