using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Where the files a report is built from are kept while it is made, and whether they are kept
    /// afterwards.
    /// </summary>
    [Serializable]
    public class PSetIntermediateReportData : ParameterSet
    {
        public const string KeyIntermediateDataLocation = "IntermediateDataLocation";
        public const string KeyKeepIntermediateReportDirectories = "KeepIntermediateReportDirectories";

        /// <summary>No folder chosen yet; the files are removed after the report.</summary>
        public PSetIntermediateReportData()
        {
            SetParameter(KeyIntermediateDataLocation, new StringParameter("Intermediate data folder", string.Empty));
            SetParameter(KeyKeepIntermediateReportDirectories, new BoolParameter("Keep intermediate report folders", false));
        }

        public PSetIntermediateReportData(PSetIntermediateReportData source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public string IntermediateDataLocation
        {
            get { return this.Get<string>(KeyIntermediateDataLocation); }
            set { this.Set(KeyIntermediateDataLocation, value); }
        }

        public bool KeepIntermediateReportDirectories
        {
            get { return this.Get<bool>(KeyKeepIntermediateReportDirectories); }
            set { this.Set(KeyKeepIntermediateReportDirectories, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetIntermediateReportData(this);
        }
    }
}
