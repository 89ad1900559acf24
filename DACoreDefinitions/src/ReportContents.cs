/*
 * Lists report content choices, which the inline comments group into graphics, tables and text.
 * Members up to UVSpectrumGraphics take implicit sequential values, so UVSpectrumGraphics is 17,
 * and inserting a member earlier would shift every later implicit value. From EntireTable on,
 * values 18 to 44 are pinned explicitly and continue that sequence. Each member carries a
 * display-text resource key through its attribute.
 */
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
		/// SpectrumGraphics is 1; the graphics group holds values 0 to 2.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_SpectrumGraphics")]
		SpectrumGraphics,
		[DisplayTextResourceAttribute("ReportContents_UserSpectrumGraphics")]
		UserSpectrumGraphics,
    // Tables
		[DisplayTextResourceAttribute("ReportContents_IntegrationTable")]
		IntegrationTable,
		/// <summary>
		/// The table group holds values 3 to 5, with PeakTable at 4.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_PeakTable")]
		PeakTable,
		[DisplayTextResourceAttribute("ReportContents_CompoundTable")]
		CompoundTable,
    // Text
		[DisplayTextResourceAttribute("ReportContents_AllDataItems")]
		AllDataItems,
		/// <summary>
		/// The text group starts at 6 with AllDataItems; SampleInfo is 7.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_SampleInfo")]
		SampleInfo,
		[DisplayTextResourceAttribute("ReportContents_DAMethod")]
		DAMethod,
		/// <summary>
		/// AcqMethod is 9, and MSTune below it is 10.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_AcqMethod")]
		AcqMethod,
    /// <summary>
    /// Mass melvavelmeter tune settings.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_MSTune")]
    MSTune,
		/// <summary>
		/// MSActuals is 11.
		/// </summary>
		[DisplayTextResourceAttribute("ReportContents_MSActuals")]
		MSActuals,
    /// <summary>
    /// The formula and calculator tables take 12 to 15, after the text group rather than beside the
    /// tables at 3 to 5.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_FormulaTable")]
    FormulaTable,
    [DisplayTextResourceAttribute("ReportContents_FormulaMSMSDetailsTable")]
    FormulaMSMSDetailsTable,
    [DisplayTextResourceAttribute("ReportContents_FormulaCalculatorResultsTable")]
    FormulaCalculatorResultsTable,
    [DisplayTextResourceAttribute("ReportContents_MassCalculatorResultsTable")]
    MassCalculatorResultsTable,

    /// <summary>
    /// DeconvolutedSpectrumGraphics is 16. Although it is a graphics item, it sits after the text
    /// group instead of in the 0 to 2 block.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_DeconvolutedSpectrumGraphics")]
    DeconvolutedSpectrumGraphics,
    /// <summary>
    /// UVSpectrumGraphics is 17, the last implicit value. EntireTable's explicit 18 follows only as
    /// long as the count of earlier members stays the same.
    /// </summary>
    [DisplayTextResourceAttribute("ReportContents_UVSpectrumGraphics")]
    UVSpectrumGraphics,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("ReportContents_EntireTable")] EntireTable = 18,
        /// <summary>
        /// AllRows, AllVisibleRows and HighlightedRows take 19 to 21.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_AllRows")] AllRows = 19,
        [DisplayTextResourceAttribute("ReportContents_AllVisibleRows")] AllVisibleRows = 20,
        [DisplayTextResourceAttribute("ReportContents_HighlightedRows")] HighlightedRows = 21,
        /// <summary>
        /// The highlighted-column variants take 22 to 26, and each name pairs a column choice with
        /// a row choice.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_HighlightedColumns")] HighlightedColumns = 22,
        [DisplayTextResourceAttribute("ReportContents_HighlightedColumnsOfAllRows")] HighlightedColumnsOfAllRows = 23,
        [DisplayTextResourceAttribute("ReportContents_HighlightedColumnsOfAllVisibleRows")] HighlightedColumnsOfAllVisibleRows = 24,
        [DisplayTextResourceAttribute("ReportContents_HighlightedColumnsOfHighlightedRows")] HighlightedColumnsOfHighlightedRows = 25,
        [DisplayTextResourceAttribute("ReportContents_HighlightedColumnsOfHighlightedVisibleRows")] HighlightedColumnsOfHighlightedVisibleRows = 26,
        /// <summary>
        /// EntireChromatogram is 27.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_EntireChromatogram")] EntireChromatogram = 27,
        /// <summary>
        /// The spectra selections take 28 to 31, following the same whole, all and highlighted
        /// pattern as the rows.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_AllSpectra")] AllSpectra = 28,
        [DisplayTextResourceAttribute("ReportContents_HighlightedSpectra")] HighlightedSpectra = 29,
        [DisplayTextResourceAttribute("ReportContents_HighlightedColumnsOfAllSpectra")] HighlightedColumnsOfAllSpectra = 30,
        [DisplayTextResourceAttribute("ReportContents_HighlightedColumnsOfHighlightedSpectra")] HighlightedColumnsOfHighlightedSpectra = 31,
        /// <summary>
        /// Values 32 to 44 continue without gaps. C# accepts a repeated explicit value silently and
        /// makes the two names aliases, so a new member needs 45 to stay distinct.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_ASMZDataOnly")] ASMZDataOnly = 32,
        [DisplayTextResourceAttribute("ReportContents_ExportedData_SpectralPeak")] ExportedData_SpectralPeak = 33,
        [DisplayTextResourceAttribute("ReportContents_AnalRslt")] AnalRslt = 34,
        [DisplayTextResourceAttribute("ReportContents_Chroms")] Chroms = 35,
        [DisplayTextResourceAttribute("ReportContents_Cmpd")] Cmpd = 36,
        [DisplayTextResourceAttribute("ReportContents_CmpdBinary")] CmpdBinary = 37,
        [DisplayTextResourceAttribute("ReportContents_CmpdText")] CmpdText = 38,
        [DisplayTextResourceAttribute("ReportContents_MassSpectra")] MassSpectra = 39,
        [DisplayTextResourceAttribute("ReportContents_XICs")] XICs = 40,
        [DisplayTextResourceAttribute("ReportContents_MtdCalibCurve")] MtdCalibCurve = 41,
        [DisplayTextResourceAttribute("ReportContents_MtdData")] MtdData = 42,
        [DisplayTextResourceAttribute("ReportContents_ChromPeak")] ChromPeak = 43,
        /// <summary>
        /// SpectralPeak is 44, the highest value in the enum.
        /// </summary>
        [DisplayTextResourceAttribute("ReportContents_SpectralPeak")] SpectralPeak = 44,
    };
	}
