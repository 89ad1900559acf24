using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies the types and subsets of contents which may be displayed in a report for PA.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum ReportContents
  		{
    // Graphics
		[DisplayTextResourceAttribute("ReportContents_ChromatogramGraphics")]
		ChromatogramGraphics,
		/// <summary>
		/// Spectrum graphics produced from the data.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_SpectrumGraphics")]
		SpectrumGraphics,
		/// <summary>
		/// Graphics of spectra created by the user.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_UserSpectrumGraphics")]
		UserSpectrumGraphics,
    // Tables
		[DisplayTextResourceAttribute("ReportContents_IntegrationTable")]
		IntegrationTable,
		/// <summary>
		/// Peak table, distinct from the integration table.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_PeakTable")]
		PeakTable,
		[DisplayTextResourceAttribute("ReportContents_CompoundTable")]
		CompoundTable,
    // Text
		[DisplayTextResourceAttribute("ReportContents_AllDataItems")]
		AllDataItems,
		/// <summary>
		/// Information about the sample.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_SampleInfo")]
		SampleInfo,
		/// <summary>
		/// The data analysis method used.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_DAMethod")]
		DAMethod,
		/// <summary>
		/// The acquisition method used.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_AcqMethod")]
		AcqMethod,
    /// <summary>
    /// Mass melvavelmeter tune settings.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_MSTune")]
    MSTune,
		/// <summary>
		/// Actual instrument values recorded during acquisition.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_MSActuals")]
		MSActuals,
    /// <summary>
    /// Results of formula searches.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_FormulaTable")]
    FormulaTable,
    /// <summary>
    /// Per-fragment details for formulas from tandem spectra.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_FormulaMSMSDetailsTable")]
    FormulaMSMSDetailsTable,
    /// <summary>
    /// Results from the formula calculator.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_FormulaCalculatorResultsTable")]
    FormulaCalculatorResultsTable,
    /// <summary>
    /// Results from the mass calculator.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_MassCalculatorResultsTable")]
    MassCalculatorResultsTable,

    /// <summary>
    /// Values from here on follow the Text group in numbering, so new members go at the end to keep
    /// stored values meaning the same.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_DeconvolutedSpectrumGraphics")]
    DeconvolutedSpectrumGraphics,
    /// <summary>
    /// UV spectrum graphics, added after the mass spectrum graphics.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_UVSpectrumGraphics")]
    UVSpectrumGraphics
    };
	}
