// Temporary, until the panes are in the build: stands in for ReportGraphics.cs (kept out of the
// build in the project file), which draws the report pictures through the calibration-curve pane
// (024 CalCurve) and the chromatogram/spectrum pane (027 ChromSpec). This one draws nothing: for
// each picture it writes to the log that the picture was not drawn. When the panes build, the
// project takes ReportGraphics.cs back and this file leaves the build.
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class ReportGraphics : IReportGraphics
    {
        private const string CatWarning = "[WARNING] ResultsGraphicsGenerator";

        void IReportGraphics.SetContext(AppCommandContext context)
        {
        }

        public void SetDataNavigator(DataNavigator dataNavigator)
        {
        }

        public void SetPresentationState(PresentationState presentationState)
        {
        }

        void IReportGraphics.Generate(IReportGraphicsParameters parameters, ResultGraphicsType type, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            const string format = "{0} not drawn: the calibration-curve and chromatogram/spectrum panes are not in this build. {1}";
            if (ReportGraphicsTrace.TraceWarning)
                Trace.WriteLine(string.Format(format, type, outputFile), CatWarning);
            if (log != null)
                log.WriteLog(ResultsLogLevel.Warning, format, type, outputFile);
        }
    }
}
