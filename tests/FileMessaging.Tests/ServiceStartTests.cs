using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Xunit;

namespace FileMessaging.Tests
{
    // Starts FileMessagingService.exe under Mono's service host from a copy of bin/, whose Queue
    // configuration then puts the watch, queue and log folders in the copy.
    public class ServiceStartTests : IDisposable
    {
        private readonly string m_bin = Path.Combine(Path.GetTempPath(), "filemessaging-service-" + Guid.NewGuid().ToString("N"));
        private Process m_host;

        public void Dispose()
        {
            if (m_host != null && !m_host.HasExited)
            {
                m_host.Kill();
                m_host.WaitForExit();
            }
            Directory.Delete(m_bin, true);
        }

        // Lists the service's tasks as the queue program's client does, in a domain of its own: the
        // client's remoting configuration makes every later ServiceObject of its domain a proxy.
        public sealed class Client : MarshalByRefObject
        {
            public string[] Tasks()
            {
                return ServiceObject.ConnectToServer().GetTaskInformation().Select(i => i.Name + " " + i.Status).ToArray();
            }
        }

        private static void WaitFor(string path)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!File.Exists(path) && !Directory.Exists(path))
            {
                if (sw.Elapsed > TimeSpan.FromSeconds(60))
                {
                    throw new TimeoutException(path + " did not appear");
                }
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void ServiceRunsATaskFileDroppedInTheWatchFolderListsItToALateClientAndKillStopsItThroughOnStop()
        {
            Directory.CreateDirectory(m_bin);
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(ServiceStartTests).Assembly.Location)))
            {
                File.Copy(file, Path.Combine(m_bin, Path.GetFileName(file)));
            }
            string quant = Path.Combine(m_bin, "filemessaging", "quant");
            ProcessStartInfo psi = new ProcessStartInfo("mono-service",
                "--no-daemon -l:\"" + Path.Combine(m_bin, "service.lock") + "\" \"" + Path.Combine(m_bin, "FileMessagingService.exe") + "\"");
            psi.UseShellExecute = false;
            // The queue's task domain is set up like mono-service's own domain, so it finds the
            // suite's assemblies through MONO_PATH; Mono also takes them from the working directory.
            psi.EnvironmentVariables["MONO_PATH"] = m_bin;
            psi.WorkingDirectory = m_bin;
            m_host = Process.Start(psi);

            string watch = Path.Combine(quant, "watch");
            WaitFor(watch);
            Stopwatch published = Stopwatch.StartNew();
            string marker = Path.Combine(m_bin, "marker.txt");
            QueuedTasks tasks = new QueuedTasks();
            tasks.Tasks = new IQueuedTask[] { new QueueServiceTests.MarkerTask { MarkerPath = marker } };
            string task = Path.Combine(m_bin, "Marker.xml");
            using (FileStream fs = File.Create(task))
            {
                new XmlSerializer(typeof(QueuedTasks)).Serialize(fs, tasks);
            }
            File.Move(task, Path.Combine(watch, "Marker.xml"));

            WaitFor(Path.Combine(quant, "queue", "Marker.done"));
            Assert.Equal("processed", File.ReadAllText(marker));

            // A client that comes after the remoting lease manager's first check, 10 s after the
            // service object was published, still finds it.
            Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, 11 - published.Elapsed.TotalSeconds)));
            AppDomain client = AppDomain.CreateDomain("Client", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Assert.Equal(new[] { "Marker.done Done" }, ((Client)client.CreateInstanceAndUnwrap(typeof(Client).Assembly.FullName, typeof(Client).FullName)).Tasks());
            }
            finally
            {
                AppDomain.Unload(client);
            }

            Process.Start("kill", m_host.Id.ToString()).WaitForExit();
            Assert.True(m_host.WaitForExit(30000));
            Assert.Equal(0, m_host.ExitCode);
            string log = Directory.GetFiles(Path.Combine(quant, "log"), "FileMessagingService.*.log")[0];
            Assert.Contains("[FINISH] ServiceObject: Finish - OnStop", File.ReadAllText(log));
        }
    }
}
