/*
 * Carries one peak's response ratio, CPS and target response under PeakID.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal struct DummyPeakData
    {
        internal short PeakID;
        internal object ResponseRatio;
        internal object CPS;
        internal object TargetResponse;
    }
}
