/*
 * Parameter set for report page options: a footer mode with left, center and right custom texts,
 * one-page-wide fitting and orientation, plus typed Clone and Equals.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IPSetWindowReportOptions : IParameterSet
    {
        ReportFooterOptions FooterOption { get; set; }
        string CustomFooterText_Left { get; set; }
        string CustomFooterText_Center { get; set; }
        string CustomFooterText_Right { get; set; }
        bool FitToOnePageWide { get; set; }
        ReportOrientationType ReportOrientation { get; set; }
        new IPSetWindowReportOptions Clone();
        bool Equals(IPSetWindowReportOptions other);
    }
}
