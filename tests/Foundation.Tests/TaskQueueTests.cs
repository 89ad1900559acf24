using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Xunit;

namespace Foundation.Tests
{
    public class TaskQueueTests
    {
        public sealed class RecordingTask : IQueuedTask
        {
            internal static readonly List<string> Processed = new List<string>();

            public string Text { get; set; }
            public string TaskName { get { return "Recording"; } }
            public string TaskDescription { get { return "Records its text"; } }
            public string TaskLockName { get { return "__TestLock"; } }
            public string CancelEventName { get; set; }
            public TaskPriority ProcessingPriority { get; set; }

            public void Process()
            {
                Processed.Add(Text);
            }

            public XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                Text = reader.GetAttribute("Text");
                reader.MoveToElement();
            }

            public void WriteXml(XmlWriter writer)
            {
                writer.WriteAttributeString("Text", Text);
            }

            public void Dispose()
            {
            }
        }

        [Fact]
        public void TakesATaskIntoTheWatchFolderAndHandsItOutToProcess()
        {
            using (TempFolder watch = new TempFolder())
            {
                // The setter works only when the Queue section is in the assembly's .config.
                QueuedTaskConfiguration.WatchDirectory = watch.Path;
                Assert.Equal(watch.Path, QueuedTaskConfiguration.WatchDirectory);

                TaskQueue.PushTasks("Batch", null, new IQueuedTask[] { new RecordingTask { Text = "report 1" } });

                string[] files = Directory.GetFiles(watch.Path, "Batch.*.xml");
                Assert.Single(files);
                using (FileStream fs = File.OpenRead(files[0]))
                {
                    Assert.Equal(new[] { "__TestLock" }, TaskQueue.LoadTaskLockNames(fs));
                }

                new TaskQueue.TaskStarter().Start(files[0], null, null);

                Assert.Equal(new[] { "report 1" }, RecordingTask.Processed.ToArray());
            }
        }
    }
}
