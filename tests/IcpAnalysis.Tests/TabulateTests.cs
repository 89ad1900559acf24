using System;
using System.Globalization;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpAnalysis.Tests
{
    /// <summary>
    /// Job: tabulate the spectrum and the TRA data of a sample of the batch, with the parameters the
    /// Tabulate tool helpers pass (the sample's folder, CSV, the table beside the data).
    /// </summary>
    [Collection("IcpHost")]
    public sealed class TabulateTests : IDisposable
    {
        private readonly IcpBatchFolder m_batch = new IcpBatchFolder();
        private readonly AppCommandContext m_context = new AppCommandContext();

        public void Dispose()
        {
            m_context.Dispose();
            m_batch.Dispose();
        }

        private static double Number(string text)
        {
            return double.Parse(text, CultureInfo.InvariantCulture);
        }

        [Fact]
        public void TheSpectrumAndTheTimeResolvedCountsOfASample_AreTabulatedFromItsData()
        {
            string sample = Path.Combine(m_batch.Folder, "S4.d");

            // TabulateSpectrumToolHelper, the spectrum extracted at 12 s of the time-resolved data:
            // mass order, averaged, CSV, no subtracted data file.
            string spectrumFiles = (string)m_context.Execute(new CmdTabulateSpectrum(m_context, sample, true, true, true,
                Path.Combine(sample, "S4.csv"), 12.0, 12.0, string.Empty));
            string spectrum = File.ReadAllText(spectrumFiles.Split(';')[0]);
            // Mass, element, CPS: the second scan's 200 Fe and 20 Cu counts over 0.1 and 0.2 s
            string[] lines = spectrum.Split('\n');
            Assert.Equal(2000.0, Number(Array.Find(lines, l => l.StartsWith("56,Fe,")).Split(',')[2]), 3);
            Assert.Equal(100.0, Number(Array.Find(lines, l => l.StartsWith("63,Cu,")).Split(',')[2]), 3);

            // TabulateTRAToolHelper: CPS, CSV, with header.
            string traFile = (string)m_context.Execute(new CmdTabulateTRA(m_context, sample, false, true, true,
                Path.Combine(sample, "S4.csv")));
            lines = File.ReadAllText(traFile).Split(new[] { "\r\n" }, StringSplitOptions.None);
            int head = Array.FindIndex(lines, l => l.EndsWith(",Fe56,Cu63"));
            // Time (s), Fe and Cu CPS of the first and the last cycle
            Assert.Equal(new[] { 6.0, 1000.0, 50.0 }, Array.ConvertAll(lines[head + 1].Split(','), Number));
            Assert.Equal(new[] { 18.0, 3000.0, 150.0 }, Array.ConvertAll(lines[head + 3].Split(','), Number));
        }
    }
}
