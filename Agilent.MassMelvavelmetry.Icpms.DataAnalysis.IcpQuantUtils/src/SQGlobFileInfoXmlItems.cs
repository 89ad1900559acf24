/*
 * Names the two items of the glob file info XML, Path (0) and Version (1), without display text
 * resource keys.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region Enumerations

    /// <summary>
    /// SemiQGlobFileInfo.XMLの項目一覧
    /// </summary>
    public enum SQGlobFileInfoXmlItems
    {
        Path,
        Version,
    };
    #endregion
}
