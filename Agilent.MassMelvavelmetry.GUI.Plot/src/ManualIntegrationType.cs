/*
 * Result of IManualIntegration.HitTest; None means no integration target under the point.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public enum ManualIntegrationType
    {
        None,
        StartPoint,
        EndPoint,
        NewPeak
    }
}
