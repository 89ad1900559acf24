using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc;
using FileMessaging.Tests;
using Xunit;

namespace QueueProgram.Tests
{
    // The queue program's start: its command line, the context each switch gives and the viewer.
    public class QueueProgramTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string m_root;

        public QueueProgramTests()
        {
            m_root = Path.Combine(Path.GetTempPath(), "queueprogram-" + Guid.NewGuid().ToString("N"));
            QueueFolders.Use(m_root);
            Directory.CreateDirectory(QueuedTaskConfiguration.WatchDirectory);
            Directory.CreateDirectory(QueuedTaskConfiguration.QueueDirectory);
        }

        public void Dispose()
        {
            Section.ServiceType = ServiceType.LocalProcess;
            Directory.Delete(m_root, true);
        }

        private static QueuedTaskSettingsSection Section
        {
            get
            {
                return (QueuedTaskSettingsSection)typeof(QueuedTaskConfiguration)
                    .GetField("m_section", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            }
        }

        private static CommandLine Parse(params string[] args)
        {
            CommandLine commandLine = new CommandLine();
            new CommandLineParser().Parse(args, commandLine);
            return commandLine;
        }

        [Theory]
        [InlineData("-server", ServiceType.LocalProcess, "AppContextServer")]
        [InlineData("-c", ServiceType.LocalProcess, "AppContextClient")]
        [InlineData("-local", ServiceType.RemoteWindowsService, "AppContextLocal")]
        [InlineData(null, ServiceType.LocalProcess, "AppContextLocal")]
        [InlineData(null, ServiceType.RemoteUserProcess, "AppContextClient")]
        public void EachSwitchOrElseTheServiceTypeChoosesTheApplicationContext(string option, ServiceType serviceType, string context)
        {
            Section.ServiceType = serviceType;
            CommandLine commandLine = Parse(option == null ? new string[0] : new[] { option });

            // A client context opens its viewer at once; closing that viewer later ends the program.
            ApplicationContext created = (ApplicationContext)typeof(CommandLine).GetMethod("CreateAppContext", Private).Invoke(commandLine, null);

            Assert.Equal(context, created.GetType().Name);
            foreach (Form viewer in Application.OpenForms.OfType<QueueViewer>().ToArray())
            {
                viewer.Dispose();
            }
        }

        [Fact]
        public void QueueViewerListsTheQueuedTasksWithTheirStatesAndExitEndsTheProgram()
        {
            File.WriteAllText(Path.Combine(QueuedTaskConfiguration.WatchDirectory, "Waiting.20240101.120000.xml"), "<Tasks />");
            File.WriteAllText(Path.Combine(QueuedTaskConfiguration.QueueDirectory, "Finished.20240101.110000.done"), "<Tasks />");
            File.WriteAllText(Path.Combine(QueuedTaskConfiguration.QueueDirectory, "Failed.20240101.100000.error"), "<Tasks />");
            CommandLine commandLine = Parse("-local", "-nostart");

            string[] rows = null;
            Stopwatch watch = Stopwatch.StartNew();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                QueueViewer viewer = Application.OpenForms.OfType<QueueViewer>().SingleOrDefault();
                ListView list = viewer == null ? null : viewer.Controls.OfType<QueueListView>().Single();
                if (rows == null && list != null && list.VirtualListSize == 3)
                {
                    rows = Enumerable.Range(0, 3).Select(i => list.Items[i].Text + " " + list.Items[i].SubItems[2].Text).ToArray();
                    // File > Exit, as the user ends the program.
                    MenuStrip menu = viewer.Controls.OfType<MenuStrip>().Single();
                    ((ToolStripMenuItem)menu.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(item => "Exit".Equals(item.Tag)).PerformClick();
                }
                else if (watch.Elapsed > TimeSpan.FromSeconds(30))
                {
                    Application.ExitThread();
                }
            };
            timer.Start();

            // As the program runs with -queueviewer: the viewer opens, the service is connected
            // (not started) and the message loop runs until the context exits.
            typeof(CommandLine).GetMethod("RunApplication", Private).Invoke(commandLine, new object[] { true });
            timer.Dispose();

            Assert.Equal(new[] { "Failed.20240101.100000.error Error", "Finished.20240101.110000.done Done", "Waiting.20240101.120000.xml Waiting" }, rows.OrderBy(r => r));
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "Exit did not end the program");
        }

        [Fact]
        public void AnUnknownSwitchEndsMainWithMinusOne()
        {
            // Main shows the parser's message; the box is closed as soon as it is open.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                object result = typeof(CommandLine).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "-bogus" } });
                Assert.Equal(-1, result);
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
