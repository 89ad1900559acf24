/*
 * Lists print dialog variants for reports, compound and peak tables, spectra, chromatograms and
 * plain output.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	internal enum PrintDialogFlavor
	{
		PrintAnalysisReport,
		PrintCompoundTable,
		PrintSpectra,
		PrintChromatograms,
		PrintSpectralPeakTable,
		PrintChromPeakTable,
		PrintMethodReport,
		PrintPlain,
	};
}
