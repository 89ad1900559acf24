/*
 * Compound finding inputs: the first compound and group numbers, the analysis file name and the
 * data access.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IFindCompoundsParameters
    {
        int FirstCompoundNumber { get; set; }
        string AnalysisFileName { get; set; }
        IDataAccess DataAccess { get; set;}
        int FirstGroupNumber { get; set;}
    }
}
