#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface for an indicator icon to get a change notification i.e when the icon should
  /// change to a warning icon or an error icon.
  /// </summary>
  public interface IIndicatorIcon
  {
    /// <summary>
    /// Event to indicate that the indicator icon should be updated.
    /// If this event is raised, the updated indicator is retrieved by accessing
    /// either the warning or the error property.
    /// </summary>
    event EventHandler IndicatorIconChangeEvent;

    /// <summary>
    /// Get an error message string.
    /// </summary>
    string ErrorMessage
    {
        // Read this after IndicatorIconChangeEvent fires to decide whether an error icon is
        // needed.
        get;
    }

    /// <summary>
    /// Get a warning message string.
    /// </summary>
    string WarningMessage
    {
        // Read together with ErrorMessage after the change event to choose the warning icon.
        get;
    }

    /// <summary>
    /// Get an change message string.
    /// </summary>
    string ChangeMessage
    {
        get;
    }
  }
}
