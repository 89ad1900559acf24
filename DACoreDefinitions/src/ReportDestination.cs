/*
 * Enumerates report output targets: print preview, printing and several file formats, each tagged
 * with a display-text resource key. The first ten members take implicit values 0 to 9, ending at
 * MzDataFile. Text, ASCII and msp are pinned at 10 to 12 to continue that run.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies the output type to use for a report.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum ReportDestination
		{
		[DisplayTextResourceAttribute("ReportDestination_PrintPreview")]
		PrintPreview,
		[DisplayTextResourceAttribute("ReportDestination_Print")]
		Print,
		[DisplayTextResourceAttribute("ReportDestination_XMLFile")]
		XMLFile,
		[DisplayTextResourceAttribute("ReportDestination_PDFFile")]
		PDFFile,
		[DisplayTextResourceAttribute("ReportDestination_HTMLFile")]
		HTMLFile,
		[DisplayTextResourceAttribute("ReportDestination_CSVFile")]
		CSVFile,
		[DisplayTextResourceAttribute("ReportDestination_EMFFile")]
		EMFFile,
		[DisplayTextResourceAttribute("ReportDestination_BMPFile")]
		BMPFile,
		[DisplayTextResourceAttribute("ReportDestination_XLSFile")]
		XLSFile,
    /// <summary>
    /// MzDataFile is 9. Adding an implicit member before it would move MzDataFile to 10, where it
    /// would alias Text.
    /// </summary>
    [DisplayTextResourceAttribute("ReportDestination_MzDataFile")]
    MzDataFile,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("ReportDestination_Text")] Text = 10,
        [DisplayTextResourceAttribute("ReportDestination_ASCII")] ASCII = 11,
        [DisplayTextResourceAttribute("ReportDestination_msp")] msp = 12,
		}
	}
