using System;
using System.IO;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpConfig.Tests
{
    /// <summary>
    /// The configuration is process-wide, so every test that opens it lives in this one class.
    /// </summary>
    public class IcpConfigTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "IcpConfigTests_" + Guid.NewGuid().ToString("N"));
        private readonly string m_exe;
        private readonly string m_configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        private const string SectionType =
            "System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

        public IcpConfigTests()
        {
            Directory.CreateDirectory(m_folder);
            // Any assembly with a file version serves as the program.
            m_exe = Path.Combine(m_folder, "Sample.exe");
            File.Copy(typeof(AppConfiguration).Assembly.Location, m_exe);
            File.WriteAllText(m_exe + ".config",
@"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <sectionGroup name=""AppLogic"">
      <section name=""CurveFit"" type=""" + SectionType + @""" />
      <section name=""MethodSetup"" type=""" + SectionType + @""" />
    </sectionGroup>
  </configSections>
  <AppLogic>
    <CurveFit>
      <add key=""CurveFitType"" value=""fitQuadratic"" />
      <add key=""MaxOutlierCount"" value=""many"" />
    </CurveFit>
    <MethodSetup>
      <add key=""AnalysisModeOfTRA"" value=""Chromatogram"" />
    </MethodSetup>
  </AppLogic>
</configuration>");
            // The roaming user configuration goes below this folder under Mono.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_folder, "user"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_configHome);
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void CurveFitSettingComesFromTheConfigFileElseItsDefault()
        {
            AppConfiguration.Initialize(m_exe);
            try
            {
                Assert.Equal("fitQuadratic", CurveFitConfig.CurveFitType);
                Assert.Equal("originForce", CurveFitConfig.CurveFitOrigin);
                // A value that does not parse gives the default too.
                Assert.Equal((short)3, CurveFitConfig.MaxOutlierCount);
            }
            finally
            {
                AppConfiguration.Cleanup(false);
            }
        }

        [Fact]
        public void ChromatogramOptionIsNotInstalledWithoutItsRegistryKey()
        {
            AppConfiguration.Initialize(m_exe);
            try
            {
                Assert.False(OptionUtils.IsChromatoInstalled());
                // Without the option the configured chromatogram mode is not offered.
                Assert.Equal("Timechart", MethodSetupConfig.AnalysisModeOfTRA);
            }
            finally
            {
                AppConfiguration.Cleanup(false);
            }
        }

        [Fact]
        public void RecentBatchIsKeptForTheNextRunNewestFirst()
        {
            string first = Path.Combine(m_folder, "first.b");
            string second = Path.Combine(m_folder, "second.b");
            AppConfiguration.Initialize(m_exe);
            UIConfiguration.AddRecentBatch(m_folder, "first.b");
            UIConfiguration.AddRecentBatch(m_folder, "second.b");
            UIConfiguration.AddRecentBatch(m_folder, "first.b");
            AppConfiguration.Cleanup(true);

            AppConfiguration.Initialize(m_exe);
            try
            {
                Assert.Equal(new[] { first, second }, UIConfiguration.RecentBatches);
            }
            finally
            {
                AppConfiguration.Cleanup(false);
            }
        }

        [Fact]
        public void DataFolderNameIsAddedToTheFileName()
        {
            string path = Path.Combine(Path.Combine("data", "Run1.D"), "report.csv");
            Assert.Equal("report_Run1", CommonUtilities.GetDataFolderNameAddedSuffix(path, true));
            Assert.Equal("report_Run1.D", CommonUtilities.GetDataFolderNameAddedSuffix(path, false));
            // Without the acquisition host's ICPGEN.IST there is no interference file folder.
            Assert.Equal(string.Empty, CommonUtilities.InterferenceFilePath);
        }

        [Fact]
        public void WorktableColumnListsAndOutlierCaptionsComeFromTheResources()
        {
            Assert.True(WorktableConfiguration.IsFQAddedColumn("Batch", "SampleName", "Detail"));
            Assert.False(WorktableConfiguration.IsFQAddedColumn("Batch", "CompoundName", "Detail"));
            // A spectrum has no integrated peak area.
            Assert.False(WorktableConfiguration.IsFQAnalysisMatchedColumn("FK_Batch_TargetCompound", "Area", "Spectrum"));
            Assert.True(WorktableConfiguration.IsFQAnalysisMatchedColumn("FK_Batch_TargetCompound", "Area", "Chromatogram"));
            Assert.True(WorktableConfiguration.IsSQAddedColumn("FK_Batch_TargetCompound", "SQFinalResultWrapper", "Detail"));
            Assert.Equal("Oxide Interference", WorktableConfiguration.GetOutlierCaption(OutlierColumns.OXIDE.ToString()));
            Assert.Equal((short)2, WorktableConfiguration.GetOutlierID(OutlierColumns.OXIDE));
            Assert.True(WorktableConfiguration.IsFQOutlier(OutlierColumns.QCLevel2));
        }
    }
}
