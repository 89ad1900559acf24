/*
 * Combines the file information of several data items into one object.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDataItemUtilities
    {
        IBDAFileInformation CombinedFileInformation(IDataItem[] sources);
    }
}
