/*
 * Flags enum of report footer options. Unspecified is zero, and the other three take single bits
 * so they can be ORed together.
 */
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
		[DisplayTextResourceAttribute("ReportFooter_Unspecified")]
		Unspecified		  = 0,
		[DisplayTextResourceAttribute("ReportFooter_NoFooter")]
		NoFooter		    = 1,
		[DisplayTextResourceAttribute("ReportFooter_PageNumber")]
		PageNumber		  = 2,
		/// <summary>
		/// For example, PageNumber | CustomText = 2 + 4 = 6.
		/// </summary>
		[DisplayTextResourceAttribute("ReportFooter_CustomText")]
		CustomText		  = 4,
		}
	}
