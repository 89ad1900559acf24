/*
 * Declares a disposable generator for report graphics. It holds parameters, graphics, log,
 * progress, cancel-event and reporter-name properties beside context, navigator and
 * presentation-state setters. Its Generate takes batch and sample IDs plus an output directory and
 * file name.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;
	using Agilent.MassMelvavelmetry.DataAnalysis;
	using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

	public interface IReportGraphicsGenerator : IDisposable
	{
		void SetContext(AppCommandContext context);
		IReportGraphicsParameters Parameters { get; set; }
		IReportGraphics Graphics { get; set; }
		IReportGraphicsLog Log { get; set; }
		IReportGraphicsProgress Progress { get; set; }
		string CancelEventName { get; set; }
		string ReporterName { get; set; }
		void Generate(short batchId, string outputDirectory, string outputFileName, short sampleID);
		void SetDataNaigator(DataNavigator dataNavigator);
		void SetPresentationState(PresentationState presentatioState);
	}
}
