/*
 * Exposes read-only flags that say whether outlier checks are enabled for ISTD recovery and for QC
 * levels 1 to 3. Each flag is read fresh from the worktable configuration on every access, using
 * the OutlierColumns member's name as the key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal static class OutlierEnableStatus
    {
        public static bool ISTDRecoeryEnabled
        {
            get
            {
                return GetOutlierEnabled(OutlierColumns.IstdRecoveryPercent);
            }
        }

        public static bool OutlierQC1Enabled
        {
            get
            {
                return GetOutlierEnabled(OutlierColumns.QCLevel1);
            }
        }

        public static bool OutlierQC2Enabled
        {
            get
            {
                return GetOutlierEnabled(OutlierColumns.QCLevel2);
            }
        }

        public static bool OutlierQC3Enabled
        {
            get
            {
                return GetOutlierEnabled(OutlierColumns.QCLevel3);
            }
        }

        /// <summary>
        /// Gets whether the specified outlier is enabled in the worktable configuration.
        /// </summary>
        /// <param name="outlier">The outlier column.</param>
        /// <returns>False if the setting could not be read.</returns>
        private static bool GetOutlierEnabled(OutlierColumns outlier)
        {
            // Any exception from the configuration read yields false, so none of the getters ever
            // throws; a failed read looks the same as a disabled outlier.
            try
            {
                return WorktableConfiguration.GetOutlierEnabled(outlier.ToString());
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

}
