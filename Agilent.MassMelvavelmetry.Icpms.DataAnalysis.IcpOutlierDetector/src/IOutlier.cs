/*
 * Contract for one outlier check: its data set, category, table and coded kind, its outlier and
 * value columns, its limit and prerequisite columns, and the same auto-update controls as
 * IAutoUpdatable.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IOutlier
    {
        QuantitationDataSet DataSet { get; }

        OutlierCategories Category { get; }

        OutlierColumns OutlierType { get; }

        OutlierTables Table { get; }

        string OutlierColumn { get; }

        string OutlierValueColumn { get; }

        string[] GetLimitColumns();

        string[] GetPrerequisiteColumns();

        OutlierInfo GetOutlierInfo(DataRow row, string columnName);


        bool IsAutoUpdateEnabled { get; }
        void EnableAutoUpdates();

        void DisableAutoUpdates();

        void UpdateAll();
    }
}
