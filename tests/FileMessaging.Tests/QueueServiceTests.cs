using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Xunit;

namespace FileMessaging.Tests
{
    // The service runs in FileMessaging.TestHost.exe: a task domain created under the test runner
    // would look for assemblies in the runner's folder instead of bin/.
    public class QueueServiceTests : IDisposable
    {
        // Writes its marker file, or throws when it has none; it runs in the queue's task domain.
        public sealed class MarkerTask : IQueuedTask
        {
            public string MarkerPath { get; set; }
            public string TaskName { get { return "Marker"; } }
            public string TaskDescription { get { return "Writes a marker file"; } }
            public string TaskLockName { get { return "__FileMessagingTest"; } }
            public string CancelEventName { get; set; }
            public TaskPriority ProcessingPriority { get; set; }

            public void Process()
            {
                if (string.IsNullOrEmpty(MarkerPath))
                {
                    throw new InvalidOperationException("marker task has no marker");
                }
                File.WriteAllText(MarkerPath, "processed");
            }

            public XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                MarkerPath = reader.GetAttribute("MarkerPath");
                reader.MoveToElement();
            }

            public void WriteXml(XmlWriter writer)
            {
                if (MarkerPath != null)
                {
                    writer.WriteAttributeString("MarkerPath", MarkerPath);
                }
            }

            public void Dispose()
            {
            }
        }

        private readonly string m_root;
        private readonly Process m_host;

        public QueueServiceTests()
        {
            m_root = Path.Combine(Path.GetTempPath(), "filemessaging-" + Guid.NewGuid().ToString("N"));
            QueueFolders.Use(m_root);
            string host = Path.Combine(Path.GetDirectoryName(typeof(QueueServiceTests).Assembly.Location), "FileMessaging.TestHost.exe");
            ProcessStartInfo psi = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + host + "\" \"" + m_root + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            m_host = Process.Start(psi);
            Assert.Equal("started", m_host.StandardOutput.ReadLine());
        }

        public void Dispose()
        {
            m_host.StandardInput.Close();
            if (!m_host.WaitForExit(10000))
            {
                m_host.Kill();
            }
            m_host.Dispose();
            Directory.Delete(m_root, true);
        }

        // The process queue polls every 10 s, so a task file is taken up within about 10 s.
        private static string WaitForFile(string dir, string pattern)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed < TimeSpan.FromSeconds(30))
            {
                string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, pattern) : new string[0];
                if (files.Length == 1)
                {
                    return files[0];
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException(pattern + " did not appear in " + dir);
        }

        [Fact]
        public void PushedTaskIsRunByTheServiceAndEndsDone()
        {
            string marker = Path.Combine(m_root, "marker.txt");
            TaskQueue.PushTasks("Marker", null, new IQueuedTask[] { new MarkerTask { MarkerPath = marker } });

            string done = WaitForFile(QueuedTaskConfiguration.QueueDirectory, "Marker.*.done");
            Assert.Equal("processed", File.ReadAllText(marker));

            using (ServiceObject so = new ServiceObject())
            {
                QueuedTaskInformation info = so.GetTaskInformation().Single();
                Assert.Equal(QueuedTaskStatus.Done, info.Status);
                Assert.NotEqual(DateTime.MinValue, info.Completion);
                so.DeleteTasks(new[] { info });
            }
            Assert.False(File.Exists(done));
        }

        [Fact]
        public void FailingTaskEndsInErrorWithItsLogAndRetryPutsItBackWaiting()
        {
            TaskQueue.PushTasks("Failing", null, new IQueuedTask[] { new MarkerTask() });

            string error = WaitForFile(QueuedTaskConfiguration.QueueDirectory, "Failing.*.error");
            string name = Path.GetFileNameWithoutExtension(error);
            Assert.Contains("marker task has no marker", File.ReadAllText(Path.Combine(QueuedTaskConfiguration.LogDirectory, name + ".error.log")));

            using (ServiceObject so = new ServiceObject())
            {
                so.RetryTasks(so.GetTaskInformation().Where(i => i.Status == QueuedTaskStatus.Error));

                Assert.False(File.Exists(error));
                QueuedTaskInformation info = so.GetTaskInformation().Single();
                Assert.Equal(QueuedTaskStatus.Waiting, info.Status);
                Assert.Equal(Path.Combine(QueuedTaskConfiguration.WatchDirectory, name + ".waiting"), info.Path);
            }
        }
    }
}
