/*
 * Names the three analyte table view modes, with explicit values 0 through 2.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  public enum AnalyteTableViewMode
  {
    AnalyteGlobal = 0,
    AnalyteTargetCompound = 1,
    AnalytePeakList = 2,    
  };
}
