/*
 * Declares quantifier-ion hooks keyed by a TargetCompoundRow: a pair around peak finding and a
 * pair around manual integration.
 */
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public interface IScriptableQuantifierIon
    {
        void _OnFindPeaksStarting(QuantitationDataSet.TargetCompoundRow compoundRow);

        void _OnFindPeaksCompleted(
            QuantitationDataSet.TargetCompoundRow compoundRow,
            IPeakList peakList);

        /// <summary>
        /// Besides the peak list, this hook receives the x and y start and end bounds as doubles.
        /// </summary>
        void _OnManualIntegrationStarting(
            QuantitationDataSet.TargetCompoundRow compoundRow,
            IPeakList peakList, 
            double xStart, 
            double xEnd,
            double yStart,
            double yEnd);

        void _OnManualIntegrationCompleted(
            QuantitationDataSet.TargetCompoundRow compoundRow,
            IPeakList peakList);
    }
}
