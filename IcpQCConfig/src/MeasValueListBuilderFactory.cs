/*
 * Maps each QC category name to one shared builder that lists the measured values offered for that
 * category's filter and main selections. A static constructor fills the table once, keyed by
 * QCCategory enum names, and GetInstance returns the matching builder, or null for any name not in
 * the table.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public static class MeasValueListBuilderFactory
    {
        private static Dictionary<string, IMeasValueListBuilder> categoryTable =
            new Dictionary<string, IMeasValueListBuilder>();
        static MeasValueListBuilderFactory()
        {
            categoryTable.Add(QCCategory.Blank.ToString(), new BlankMeasValueListBuilder());
            categoryTable.Add(QCCategory.Calib.ToString(), new CalibrationMeasValueListBuilder());
            categoryTable.Add(QCCategory.CalibCheck.ToString(), new CalibCheckMeasValueListBuilder());
            categoryTable.Add(QCCategory.Dilution.ToString(), new DilutionMeasValueListBuilder());
            categoryTable.Add(QCCategory.Duplicate.ToString(), new DuplicateMeasValueListBuilder());
            // Sample's builder overrides nothing, so it yields the base lists: CPSBlank and CPS
            // for filter, Conc and ConcDil for main.
            categoryTable.Add(QCCategory.Sample.ToString(), new SampleMeasValueListBuilder());
            categoryTable.Add(QCCategory.Spike.ToString(), new SpikeMeasValueListBuilder());
            categoryTable.Add(QCCategory.ISTD.ToString(), new ISTDMeasValueListBuilder());
        }
        public static IMeasValueListBuilder GetInstance(string category)
        {
            if (categoryTable.ContainsKey(category))
            {
                return categoryTable[category];
            }
            return null;
        }
    }
}
