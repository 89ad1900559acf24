#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Access to error API's (e.g. LastErrorMessage).
  /// </summary>
  public interface ILastOperation
  {
    /// <summary>
    /// LastError id of the last operation.
    /// </summary>
    Int32 LastError
    {
        // Describes only the last operation. Each new operation replaces it.
        get;
    }

    /// <summary>
    /// LastError message of the last operation.
    /// </summary>
    String LastErrorMessage
    {
        // This message pairs with LastError for the same last operation.
        get;
    }

    /// <summary>
    /// Messages which show the logfile in chronological execution order
    /// (no duplicate removal or similar).
    /// </summary>
    List<String> MessageList
    {
        // Kept in execution order with duplicates retained. Do not sort or de-duplicate it when
        // displaying.
        get;
    }
  }
}
