using System;
using System.Globalization;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpAnalysis.Tests
{
    /// <summary>
    /// Job: tabulate the spectrum extracted at a time of a sample's time-resolved data, with the
    /// parameters the Tabulate tool helper passes (the sample's folder, the table beside the data);
    /// the tools themselves are clicked in QuantIcpTools.Tests' TabulateToolTests.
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
        public void TheSpectrumExtractedAtATimeOfASample_IsTabulatedFromItsData()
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
        }
    }
}
