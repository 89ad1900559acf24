using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
  /// <summary>
  /// A command as the compliance check sees it: its name (the key of the command permission map)
  /// and the text that describes what it does.
  /// </summary>
  public interface IComplianceLightCommand
  {
    string Name { get; }

    string ActionString { get; }
  }

  /// <summary>
  /// Compliance as the command context uses it: every command is checked against the permissions
  /// before it runs and written to the audit trail after it ran (with the exception when it
  /// failed).
  /// </summary>
  public interface IComplianceLight
  {
    bool HasPermission(IComplianceLightCommand command);

    void DemandPermission(IComplianceLightCommand command);

    void AuditTrail(IComplianceLightCommand command, Exception exception);
  }
}
