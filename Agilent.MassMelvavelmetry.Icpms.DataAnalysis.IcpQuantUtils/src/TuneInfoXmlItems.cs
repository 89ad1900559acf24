using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// TuneInfo.XMLの項目一覧
    /// </summary>
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources")]
    public enum TuneInfoXmlItems
    {
        [DisplayTextResource("TuneInfoXmlItems_TuneStep")]   TuneStep,
        /// <summary>
        /// The member is TunePath but its display key is spelled TuenPath, and the key must match
        /// the resources entry as written.
        /// </summary>
        [DisplayTextResource("TuneInfoXmlItems_TuenPath")]   TunePath,
        [DisplayTextResource("TuneInfoXmlItems_TuneFile")]   TuneFile,
        [DisplayTextResource("TuneInfoXmlItems_TuneDate")]   TuneDate,
        // The tune step number of each TuneFile/TunePath/TuneDate entry (an XML key only).
        LampNumber
    };
    #endregion
}
