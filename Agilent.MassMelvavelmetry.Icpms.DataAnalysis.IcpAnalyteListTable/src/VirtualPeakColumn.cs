/*
 * Names four peak columns in an internal enum, valued 0 through 3 in declared order.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  internal enum VirtualPeakColumn
  {
    VRetentionTime = 0,
    VArea,
    VHeight,
    VTargetResponse,
  }
}
