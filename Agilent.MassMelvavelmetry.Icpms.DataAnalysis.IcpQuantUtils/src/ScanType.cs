/*
 * Declares the scan types, from MRM to Ms2SIM, and each carries a display text resource key.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// スキャンタイプ
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum ScanType
    {
        /// <summary>
        /// MRM is 0 and is the default; Ms1Scan is 5, and Ms2SIM, the last member, is 8.
        /// </summary>
        [DisplayTextResource("ScanType_MRM")]               MRM,
        [DisplayTextResource("ScanType_NeutralLoss")]       NeutralLoss,
        [DisplayTextResource("ScanType_NeutralGain")]       NeutralGain,
        [DisplayTextResource("ScanType_ProductIon")]        ProductIon,
        [DisplayTextResource("ScanType_PrecursorIon")]      PrecursorIon,
        [DisplayTextResource("ScanType_Ms1Scan")]           Ms1Scan,
        [DisplayTextResource("ScanType_Ms2Scan")]           Ms2Scan,
        [DisplayTextResource("ScanType_Ms1SIM")]            Ms1SIM,
        [DisplayTextResource("ScanType_Ms2SIM")]            Ms2SIM
    };

    #endregion
}
