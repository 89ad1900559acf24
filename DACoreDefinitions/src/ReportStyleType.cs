/*
 * Enumerates preset report styles, each tagged with a display-text resource key. User through
 * CompoundReport take implicit values 0 to 9, and ConformerLabel, ConformerSummary and ToxSummary
 * are pinned at 10 to 12 to follow on.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies preset lists of report contents for PA.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum ReportStyleType
  		{
      /// <summary>
      /// User is value 0, so it is the type's default.
      /// </summary>
      [DisplayTextResourceAttribute("ReportStyleType_User")]
			User,
      [DisplayTextResourceAttribute("ReportStyleType_Graphic")]
			Graphic,
      [DisplayTextResourceAttribute("ReportStyleType_Table")]
			Table,
      [DisplayTextResourceAttribute("ReportStyleType_Quant")]
			Quant,
      [DisplayTextResourceAttribute("ReportStyleType_MSTune")]
      MSTune,
      [DisplayTextResourceAttribute("ReportStyleType_DAMethod")]
      DAMethod,
      [DisplayTextResourceAttribute("ReportStyleType_AcqMethod")]
      AcqMethod,
      /// <summary>
      /// None is 7, not 0, so default(ReportStyleType) is User rather than None.
      /// </summary>
      [DisplayTextResourceAttribute("ReportStyleType_None")]
      None,
      [DisplayTextResourceAttribute("ReportStyleType_AnalysisReport")]
			AnalysisReport,
      /// <summary>
      /// CompoundReport is 9. Inserting an implicit member above it would push it onto
      /// ConformerLabel's pinned 10.
      /// </summary>
      [DisplayTextResourceAttribute("ReportStyleType_CompoundReport")]
			CompoundReport,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("ReportStyleType_ConformerLabel")] ConformerLabel = 10,
        [DisplayTextResourceAttribute("ReportStyleType_ConformerSummary")] ConformerSummary = 11,
        [DisplayTextResourceAttribute("ReportStyleType_ToxSummary")] ToxSummary = 12,
      }
	}
