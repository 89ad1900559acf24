/*
 * Plain holder for an analyte's name and two integer fields, mz and tuneStep, all public.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class AnalyteInfo
    {
        public int mz;
        public int tuneStep;
        public string analyteName;

        public AnalyteInfo()
        {
        }
    }
}
