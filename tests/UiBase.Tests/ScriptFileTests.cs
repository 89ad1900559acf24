using System.IO;
using Agilent.MassMelvavelmetry.Icpms;
using Xunit;

namespace UiBase.Tests
{
    public class ScriptFileTests
    {
        [Fact]
        public void TheScriptHeaderGivesNameDescriptionLanguageReferencesAndImports()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ischx");
            File.WriteAllLines(path, new[] {
                "//!<script>",
                "//!  <name>Export results</name>",
                "//!  <description>Writes the batch results</description>",
                "//!  <language>CSharp</language>",
                "//!  <reference>System.Data.dll</reference>",
                "//!  <reference>System.Xml.dll</reference>",
                "//!  <import>System.Data</import>",
                "//!</script>",
                "// an ordinary comment",
                "class Script { }",
            });
            try
            {
                using (ScriptFile script = ScriptFile.ParseOptions(path))
                {
                    Assert.Equal(path, script.PathName);
                    Assert.Equal("Export results", script.Name);
                    Assert.Equal("Writes the batch results", script.Description);
                    Assert.Equal("CSharp", script.Language);
                    Assert.Equal(new[] { "System.Data.dll", "System.Xml.dll" }, script.GetReferences());
                    Assert.Equal(new[] { "System.Data" }, script.GetImports());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
