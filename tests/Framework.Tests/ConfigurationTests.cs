using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Xunit;

namespace Framework.Tests
{
    public class ConfigurationTests : IDisposable
    {
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "FrameworkTests_" + Guid.NewGuid().ToString("N"));
        private readonly string m_exe;
        private readonly string m_configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ConfigurationTests()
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
      <section name=""ErrorReporting"" type=""System.Configuration.AppSettingsSection, System.Configuration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"" />
    </sectionGroup>
  </configSections>
  <AppLogic>
    <ErrorReporting>
      <add key=""ErrorReportingEnabled"" value=""false"" />
    </ErrorReporting>
  </AppLogic>
</configuration>");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_configHome);
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void SettingComesFromTheConfigFileElseItsDefault()
        {
            AppConfiguration.Initialize(m_exe);
            try
            {
                Assert.False(ErrorReportConfig.ErrorReportingEnabled);
                Assert.Equal("Icpms_error_report@vendor.example", ErrorReportConfig.EmailAddress);
            }
            finally
            {
                AppConfiguration.Cleanup(false);
            }
            // Cleanup removes only its temporary copies.
            Assert.True(File.Exists(m_exe + ".config"));
        }

        [Fact]
        public void UserSettingIsKeptForTheNextRun()
        {
            // The roaming user configuration goes below this folder under Mono.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(m_folder, "user"));
            AppConfiguration.Initialize(m_exe);
            AppConfiguration.GetUserConfiguration().SetString("UI", "General", "LastBatchFolder", "/data/batch1");
            AppConfiguration.Cleanup(true);

            AppConfiguration.Initialize(m_exe);
            try
            {
                Assert.Equal("/data/batch1", AppConfiguration.GetUserConfiguration().GetString("UI", "General", "LastBatchFolder"));
            }
            finally
            {
                AppConfiguration.Cleanup(false);
            }
        }

        public class Options
        {
            [CommandLineSwitch("", ParameterType = CommandLineParameterType.String)]
            public string BatchFile { get; set; }

            [CommandLineSwitch("script", ParameterType = CommandLineParameterType.Strings)]
            public string[] ScriptFiles { get; set; }

            [CommandLineSwitch("help")]
            [CommandLineSwitchAlias("?")]
            public bool Help { get; set; }

            [CommandLineSwitchAlias("tda")]
            [CommandLineSwitch("tooldefinition", ParameterType = CommandLineParameterType.String)]
            public string ToolDefinition { get; set; }
        }

        [Fact]
        public void ParserFillsSwitchesAliasesAndPositionalArgument()
        {
            Options options = new Options();
            new CommandLineParser().Parse(new[] { "my.b", "/script=a.ischx", "-Script=b.ischx", "/?", "/TDA=Tools" }, options);

            Assert.Equal("my.b", options.BatchFile);
            Assert.Equal(new[] { "a.ischx", "b.ischx" }, options.ScriptFiles);
            Assert.True(options.Help);
            Assert.Equal("Tools", options.ToolDefinition);

            CommandLineException ex = Assert.Throws<CommandLineException>(
                () => new CommandLineParser().Parse(new[] { "/bogus" }, new Options()));
            Assert.Contains("bogus", ex.Message);
        }

        [Fact]
        public void EnumDisplayTextComesFromItsResource()
        {
            Assert.Equal("Double Blank", EnumUtils.LocalizeEnumString(SampleType.DoubleBlank));
            string text = "Matrix Dup";
            Assert.True(EnumUtils.ConvertToRestrictEnumKey(ref text, typeof(SampleType)));
            Assert.Equal("MatrixDup", text);
        }
    }
}
