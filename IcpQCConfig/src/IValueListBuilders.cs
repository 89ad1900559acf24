namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Collections.Generic;

    public interface IRefValueListBuilder
    {
        List<string> GetUpperRefValueList(QCCategory category);

        List<string> GetLowRefValueList(QCCategory category);
    }

    public interface IMeasValueListBuilder
    {

        List<string> GetFilterMeasList();

        List<string> GetMainMeasList();
    }
}
