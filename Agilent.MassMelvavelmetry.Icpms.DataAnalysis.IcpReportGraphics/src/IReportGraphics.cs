/*
 * Defines a contract that takes a command context, data navigator and presentation state through
 * setters, and draws one graphic of a chosen kind for given keys into an output file, writing
 * messages to a log.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

	public interface IReportGraphics
	{
		void SetContext(AppCommandContext context);
		void SetDataNavigator(DataNavigator dataNavigator);
		void SetPresentationState(PresentationState presentationState);
		void Generate(IReportGraphicsParameters parameters, ResultGraphicsType type, object[] keys, string outputFile, IReportGraphicsLog log);
	}

	public enum ResultGraphicsType
	{
		SampleTIC,
		SampleSpectrum,
		AnalyteCalibration,
		FullRangeEIC,
		TargetPeakChromatogram,
		BothPeakChromatogram,
		QualifierPeakChromatogram
	}
}
