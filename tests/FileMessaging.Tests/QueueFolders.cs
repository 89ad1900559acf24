using System.IO;
using System.Reflection;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace FileMessaging.Tests
{
    internal static class QueueFolders
    {
        // Points the Queue settings at the folders watch, queue and log under root.
        internal static void Use(string root)
        {
            QueuedTaskConfiguration.WatchDirectory = Path.Combine(root, "watch");
            QueuedTaskConfiguration.QueueDirectory = Path.Combine(root, "queue");
            // The log directory has no setter of its own; it is set on the loaded Queue section.
            QueuedTaskSettingsSection section = (QueuedTaskSettingsSection)typeof(QueuedTaskConfiguration)
                .GetField("m_section", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            section.LogDirectory = Path.Combine(root, "log");
        }
    }
}
