using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies the report footer content options.
  /// </summary>
  [Flags]
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum ReportFooterOptions
		{
		/// <summary>
		/// Flags enum; 0 means no footer choice has been made.
		/// </summary>
		[DisplayTextResourceAttribute("ReportFooter_Unspecified")]
		Unspecified		  = 0,
		/// <summary>
		/// No footer is printed.
		/// </summary>
		[DisplayTextResourceAttribute("ReportFooter_NoFooter")]
		NoFooter		    = 1,
		/// <summary>
		/// Page numbers and custom text are separate bits, so both can be shown: 2 | 4 = 6.
		/// </summary>
		[DisplayTextResourceAttribute("ReportFooter_PageNumber")]
		PageNumber		  = 2,
		[DisplayTextResourceAttribute("ReportFooter_CustomText")]
		CustomText		  = 4,
        // Spellings part 012 uses: an alias takes the value of the member it names; the others are new, numbered after the last value.
        [DisplayTextResourceAttribute("ReportFooter_Unspecified")] DefaultValue = Unspecified,
        [DisplayTextResourceAttribute("ReportFooter_PageNumber")] DefaultFooter = PageNumber,
        [DisplayTextResourceAttribute("ReportFooter_PageNumber")] PageNumberInFooter = PageNumber,
        [DisplayTextResourceAttribute("ReportFooter_CustomText")] CustomFooter = CustomText,
		}
	}
