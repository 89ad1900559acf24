/*
 * Provides empty virtual hooks for IScriptableQualifierIon, shaped like those of
 * ScriptableQuantifierIon, except that each hook receives a TargetQualifierRow instead of a
 * TargetCompoundRow. A subclass overrides only the hooks it needs.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class ScriptableQualifierIon : IScriptableQualifierIon
    {
        #region IScriptableQualifierIon Members

        public virtual void _OnFindPeaksStarting(QuantitationDataSet.TargetQualifierRow qualifier)
        {
        }

        public virtual void _OnFindPeaksCompleted(
            QuantitationDataSet.TargetQualifierRow qualifier,
             Agilent.MassMelvavelmetry.DataAnalysis.IPeakList peakList)
        {
        }

        /// <summary>
        /// Receives the manual integration bounds xStart, xEnd, yStart and yEnd alongside the peak
        /// list; the default body ignores all of them.
        /// </summary>
        public virtual void _OnManualIntegrationStarting(
            QuantitationDataSet.TargetQualifierRow qualifier,
             Agilent.MassMelvavelmetry.DataAnalysis.IPeakList peakList, 
            double xStart, 
            double xEnd,
             double yStart,
             double yEnd)
        {
        }

        public virtual void _OnManualIntegrationCompleted(
            QuantitationDataSet.TargetQualifierRow qualifier,
             Agilent.MassMelvavelmetry.DataAnalysis.IPeakList peakList)
        {
        }

        #endregion
    }
}
