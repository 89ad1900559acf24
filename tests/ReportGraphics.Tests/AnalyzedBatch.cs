using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using SampleData;

namespace ReportGraphics.Tests
{
    /// <summary>
    /// A batch made as the user makes it (UserBatch) from the acquired sample folders Blank,
    /// Std1, Std2 (levels 1 to 3 at 0, 1 and 2 ppb), Unk1 and Unk2 (SampleFolder.WriteHostSamples),
    /// and its results copied under a report name into its QuantResults folder, where the report
    /// dialog leaves the file the generator reads.
    /// </summary>
    internal sealed class AnalyzedBatch : IDisposable
    {
        internal const string BatchFile = "user.batch.xml";
        internal const string ReportFile = "S-999report.report.xml";

        internal readonly string Root = Path.Combine(Path.GetTempPath(), "ReportGraphics_" + Guid.NewGuid().ToString("N"));
        internal readonly string Folder;

        internal AnalyzedBatch(Action<string> acquire = null)
        {
            Folder = Path.Combine(Root, "user.b");
            string acquired = Path.Combine(Root, "acquired");
            Directory.CreateDirectory(acquired);
            SampleFolder.WriteHostSamples(acquired);
            acquire?.Invoke(acquired);
            string[] samples = Array.ConvertAll(new[] { "Blank", "Std1", "Std2", "Unk1", "Unk2" }, n => Path.Combine(acquired, n + ".d"));
            UserBatch.Make(Folder, BatchFile, samples, 0, 1, 2);
            string results = Path.Combine(Folder, BatchDataSet.QuantResultsDir);
            File.Copy(Path.Combine(results, BatchFile), Path.Combine(results, ReportFile));
            File.Copy(Path.Combine(results, BatchFile.Replace(".batch.xml", ".qc.xml")), Path.Combine(results, ReportFile.Replace(".report.xml", ".qc.xml")));
        }

        internal string Output
        {
            get { return Path.Combine(Root, "REPORTDATA_AllSamples"); }
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }
}
