/*
 * Tracks an active data view and whether the object is visible in it.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDataViewDependent
    {
        DataView ActiveDataView { get;set;}

        bool IsVisibleInActiveDataView { get;}
    }
}
