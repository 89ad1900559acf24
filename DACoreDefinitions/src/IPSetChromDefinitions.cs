#region Usings

using System;
using System.Data.SqlClient;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for chromatogram sequence parameter set.
  /// </summary>
  public interface IPSetChromDefinitions : IParameterSet
  {
    /// <summary>
    /// Append a chromatogram sequence parameter at the end.
    /// </summary>
    String Append(IPSetExtractChrom extractPSet);

    /// <summary>
    /// Get UsageKey by OrderIndex.
    /// </summary>
    String GetKeyForOrderIndex(Int32 orderIndex);

    /// <summary>
    /// Remove the chromatogram list by the key (position) in the sequence parameter list.
    /// </summary>
    void RemoveByIndex(Int32 orderIndex);

    /// <summary>
    /// Move chromatogram entry specified by OrderIndex up.
    /// </summary>
    void MoveUp(Int32 orderIndex);

    /// <summary>
    /// Move chromatogram entry specified by OrderIndex down.
    /// </summary>
    void MoveDown(Int32 orderIndex);

    /// <summary>
    /// Get the specific chromatogram parameter.
    /// </summary>
    IPSetExtractChrom GetPSetExtractChrom(Int32 orderIndex);

    /// <summary>
    /// Set a specific chromatogram sequence entry.
    /// </summary>
    void SetPSetExtractChrom(Int32 orderIndex, IPSetExtractChrom psetExtractChrom);

    /// <summary>
    /// Get the chromatogram parameter set by key.
    /// </summary>
    IPSetExtractChrom this[String usageKey]
    {
        // The key is the string returned by Append or GetKeyForOrderIndex, not an order index.
        get;
    }

    /// <summary>
    /// Create a deep copy of this object.
    /// </summary>
    new
    IPSetChromDefinitions Clone();

    /// <summary>
    /// Value-based compare.
    /// </summary>
    Boolean Equals(IPSetChromDefinitions other);
  }
}
