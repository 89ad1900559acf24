using System;
using System.IO;
using Agilent.MassMelvavelmetry.ErrorReporting;
using Xunit;

namespace Framework.Tests
{
    public class ErrorReportTests
    {
        private static ErrorReporter CreateReporter()
        {
            Exception error;
            try { throw new InvalidOperationException("Sample failure"); }
            catch (Exception ex) { error = ex; }
            return new ErrorReporter("Test App:reports@example.invalid", "Test App", error);
        }

        [Fact]
        public void ReportIsSavedWithItsAttachments()
        {
            string folder = Path.Combine(Path.GetTempPath(), "FrameworkTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string log = Path.Combine(folder, "trace.log");
                File.WriteAllText(log, "trace contents");
                ErrorReporter reporter = CreateReporter();
                reporter.AddAttachment(log);
                reporter.ContactInformation = "Name:   Ann\n";
                reporter.OutboxFolder = Path.Combine(folder, "outbox");

                Assert.True(reporter.TestConnectionToDestinationUrl());
                reporter.SendReport();

                string message = File.ReadAllText(Assert.Single(Directory.GetFiles(reporter.OutboxFolder, "*.eml")));
                Assert.Contains("To: reports@example.invalid", message);
                Assert.Contains("System.InvalidOperationException", message);
                Assert.Contains("Name:   Ann", message);
                Assert.Contains("filename=trace.log", message);
                Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("trace contents")), message);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void FormsBuildFromTheirResources()
        {
            ErrorReporter reporter = CreateReporter();
            using (ErrorReporterForm form = new ErrorReporterForm(reporter))
            {
                Assert.Equal("Test App has encountered a problem.", form.HeaderLabel.Text);
                Assert.Contains("Sample failure", form.BodyContentsLabel.Text);
            }
            using (ErrorReportContentsForm contents = new ErrorReportContentsForm(reporter.GenerateFullErrorReport()))
            {
                Assert.Equal("Error Report Contents", contents.Text);
            }
        }
    }
}
