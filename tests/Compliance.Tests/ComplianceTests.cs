using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance;
using Xunit;

namespace Compliance.Tests
{
    public sealed class ComplianceTests : IDisposable
    {
        private readonly string m_folder;
        private readonly string m_configFile;
        private readonly string m_batchFolder;
        private readonly AppCommandContext m_context;
        private readonly short m_batchId;
        private readonly ICompliance m_compliance;

        public ComplianceTests()
        {
            // The file named by the ComplianceConfigurationFile setting of App.config.
            m_folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ComplianceTests");
            m_configFile = Path.Combine(m_folder, "ComplianceConfiguration.xml");
            Directory.CreateDirectory(m_folder);
            m_batchFolder = Path.Combine(Path.GetTempPath(), "ComplianceTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_batchFolder);

            m_context = new AppCommandContext();
            m_batchId = m_context.BatchDataSet.NewBatchTable(m_batchFolder, "test.batch.xml", false);
            new SampleRowId(m_batchId, 0).AddRowTo(m_context.BatchDataSet);

            // Made as a factory outside the assembly makes it.
            Type type = typeof(ICompliance).Assembly.GetType("Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.ComplianceLight");
            m_compliance = (ICompliance)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { m_context }, null);
            m_context.ComplianceLight = (IComplianceLight)m_compliance;
        }

        public void Dispose()
        {
            m_compliance.Dispose();
            m_context.Dispose();
            Directory.Delete(m_folder, true);
            Directory.Delete(m_batchFolder, true);
        }

        private static string Config(string attributes, string commands)
        {
            return "<ComplianceConfiguration " + attributes + "><CommandGroup Name=\"Batch\">" + commands + "</CommandGroup></ComplianceConfiguration>";
        }

        private const string SetSampleForChemists =
            "<Command Name=\"CmdSetSampleAttribute\" RequireUserValidation=\"true\"><Role>Chemists</Role></Command>";

        private object SetSampleName(string name)
        {
            return new CmdSetSampleAttribute(m_context, m_batchId, 0, "SampleName", name).Execute();
        }

        [Fact]
        public void CommandOfTheGroupIsAllowedOnlyForAPrincipalInItsRole()
        {
            File.WriteAllText(m_configFile, Config("", SetSampleForChemists));
            m_compliance.InitConfiguration();
            IComplianceLogonIcpExtension logon = (IComplianceLogonIcpExtension)m_compliance;

            // The user running the tests is not in the Chemists group.
            Assert.False(m_compliance.HasPermission("CmdSetSampleAttribute"));
            CommandPermissionException e = Assert.Throws<CommandPermissionException>(() => SetSampleName("Std1"));
            Assert.Contains("Chemists", e.Message);
            Assert.True(m_context.BatchDataSet.Batch.FindByBatchIDSampleID(m_batchId, 0).IsSampleNameNull());

            logon.WindowsGroup = "Guests";
            Assert.False(m_compliance.HasPermission("CmdSetSampleAttribute"));

            logon.WindowsGroup = "Chemists";
            Assert.Equal("Std1", SetSampleName("Std1"));
        }

        [Fact]
        public void UnknownCommandIsDeniedAndHiddenCommandIsAllowed()
        {
            File.WriteAllText(m_configFile, Config("", SetSampleForChemists));
            m_compliance.InitConfiguration();
            ((IComplianceLogonIcpExtension)m_compliance).WindowsGroup = "Chemists";

            Assert.False(m_compliance.HasPermission("CmdRemoveSample"));
            Assert.True(m_compliance.HasPermission("CmdNotifyBatchOpened"));
        }

        [Fact]
        public void MissingConfigurationFileStopsTheConfiguration()
        {
            Assert.Throws<SecurityException>(() => m_compliance.InitConfiguration());
        }

        [Fact]
        public void RedirectIsFollowedOnce()
        {
            string second = Path.Combine(m_batchFolder, "second.xml");
            string third = Path.Combine(m_batchFolder, "third.xml");
            File.WriteAllText(m_configFile, Config("Redirect=\"" + second + "\"", "<Command Name=\"CmdFirst\" />"));
            File.WriteAllText(second, Config("LogonRequired=\"true\" Redirect=\"" + third + "\"", "<Command Name=\"CmdSecond\" />"));
            File.WriteAllText(third, Config("", "<Command Name=\"CmdThird\" />"));
            m_compliance.InitConfiguration();

            Assert.False(m_compliance.HasPermission("CmdFirst"));
            Assert.True(m_compliance.HasPermission("CmdSecond"));
            Assert.False(m_compliance.HasPermission("CmdThird"));
            Assert.True(((IComplianceLogon)m_compliance).LogonRequired);
        }

        [Fact]
        public void AlwaysAuditTrailRequiresValidationAndRecordsEachCommand()
        {
            ((IComplianceLogonIcpExtension)m_compliance).WindowsGroup = "Chemists";
            File.WriteAllText(m_configFile, Config("", SetSampleForChemists));
            m_compliance.InitConfiguration();
            Assert.False(m_compliance.UserValidationRequired("CmdSetSampleAttribute"));
            SetSampleName("Std1");

            File.WriteAllText(m_configFile, Config("AlwaysAuditTrail=\"true\"", SetSampleForChemists));
            m_compliance.InitConfiguration();
            Assert.True(m_compliance.UserValidationRequired("CmdSetSampleAttribute"));
            m_compliance.CommandReason = "Typo";
            SetSampleName("Std2");

            AuditTrailDataSet trail = m_compliance.LockAuditTrail();
            try
            {
                DataTable entries = trail.Tables["AuditTrail"];
                Assert.Equal(1, entries.Rows.Count);
                Assert.Equal("CmdSetSampleAttribute", entries.Rows[0]["Command"]);
                Assert.Equal("Typo", entries.Rows[0]["Reason"]);
            }
            finally
            {
                m_compliance.UnlockAuditTrail();
            }
            Assert.Null(m_compliance.CommandReason);
        }
    }
}
