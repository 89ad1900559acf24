/*
 * Finds compounds from given parameters and returns data objects of a chosen type for one compound
 * and its details; a settable creator supplies the data lists.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IFindCompounds
    {
        IFindCpdResults FindCompounds(IFindCompoundsParameters findParameters);

        ICreateFXDataList FXDataCoreListCreator { get; set; }

        List<IFXData> GetCpdDataObjects
            (
            ICompound compound,
            ICpdDetails details,
            CpdDataObjectType type,
            IDataAccess dataAccess);
    }
}
