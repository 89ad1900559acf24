using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How a window is printed: page orientation, fitting to one page wide and the footer (none, page
    /// numbers, or custom left, centre and right text).
    /// </summary>
    [Serializable]
    public class PSetWindowReportOptions : ParameterSet, IPSetWindowReportOptions
    {
        public const string KeyFooterOption = "FooterOption";
        public const string KeyLeftText_CustomFooter = "LeftText_CustomFooter";
        public const string KeyCenterText_CustomFooter = "CenterText_CustomFooter";
        public const string KeyRightText_CustomFooter = "RightText_CustomFooter";
        public const string KeyFitToOnePageWide = "FitToOnePageWide";
        public const string KeyOrientation = "Orientation";

        /// <summary>Portrait, not fitted, page numbers in the footer.</summary>
        public PSetWindowReportOptions()
        {
            SetParameter(KeyFooterOption, new EnumParameter<ReportFooterOptions>("Footer", ReportFooterOptions.PageNumber));
            SetParameter(KeyLeftText_CustomFooter, new StringParameter("Left footer text", string.Empty));
            SetParameter(KeyCenterText_CustomFooter, new StringParameter("Centre footer text", string.Empty));
            SetParameter(KeyRightText_CustomFooter, new StringParameter("Right footer text", string.Empty));
            SetParameter(KeyFitToOnePageWide, new BoolParameter("Fit to one page wide", false));
            SetParameter(KeyOrientation, new EnumParameter<ReportOrientationType>("Page orientation", ReportOrientationType.Portrait));
        }

        public PSetWindowReportOptions(PSetWindowReportOptions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public ReportFooterOptions FooterOption
        {
            get { return this.Get<ReportFooterOptions>(KeyFooterOption); }
            set { this.Set(KeyFooterOption, value); }
        }

        public string CustomFooterText_Left
        {
            get { return this.Get<string>(KeyLeftText_CustomFooter); }
            set { this.Set(KeyLeftText_CustomFooter, value); }
        }

        public string CustomFooterText_Center
        {
            get { return this.Get<string>(KeyCenterText_CustomFooter); }
            set { this.Set(KeyCenterText_CustomFooter, value); }
        }

        public string CustomFooterText_Right
        {
            get { return this.Get<string>(KeyRightText_CustomFooter); }
            set { this.Set(KeyRightText_CustomFooter, value); }
        }

        public bool FitToOnePageWide
        {
            get { return this.Get<bool>(KeyFitToOnePageWide); }
            set { this.Set(KeyFitToOnePageWide, value); }
        }

        public ReportOrientationType ReportOrientation
        {
            get { return this.Get<ReportOrientationType>(KeyOrientation); }
            set { this.Set(KeyOrientation, value); }
        }

        public new IPSetWindowReportOptions Clone()
        {
            return new PSetWindowReportOptions(this);
        }

        public bool Equals(IPSetWindowReportOptions other)
        {
            return Equals((IParameterSet)other);
        }

        protected override IParameter MakeClone()
        {
            return new PSetWindowReportOptions(this);
        }
    }
}
