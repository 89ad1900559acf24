using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How a plot window is printed: page orientation and whether the page gets a header and a footer.
    /// </summary>
    [Serializable]
    public class PSetPlotWindowReportOptions : ParameterSet
    {
        public const string KeyOrientation = "Orientation";
        public const string KeyIncludeHeader = "IncludeHeader";
        public const string KeyIncludeFooter = "IncludeFooter";

        /// <summary>Landscape, with header and footer.</summary>
        public PSetPlotWindowReportOptions()
        {
            SetParameter(KeyOrientation, new EnumParameter<ReportOrientationType>("Page orientation", ReportOrientationType.Landscape));
            SetParameter(KeyIncludeHeader, new BoolParameter("Include header", true));
            SetParameter(KeyIncludeFooter, new BoolParameter("Include footer", true));
        }

        public PSetPlotWindowReportOptions(PSetPlotWindowReportOptions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public ReportOrientationType ReportOrientation
        {
            get { return this.Get<ReportOrientationType>(KeyOrientation); }
            set { this.Set(KeyOrientation, value); }
        }

        public bool IncludeHeader
        {
            get { return this.Get<bool>(KeyIncludeHeader); }
            set { this.Set(KeyIncludeHeader, value); }
        }

        public bool IncludeFooter
        {
            get { return this.Get<bool>(KeyIncludeFooter); }
            set { this.Set(KeyIncludeFooter, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetPlotWindowReportOptions(this);
        }
    }
}
