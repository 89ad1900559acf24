/*
 * Names an analysis and gives its file path and data access object.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IAnalysis
    {
        string Name { get; }

        string FilePath { get; }

        IDataAccess DataAccess { get; }
    }
}
