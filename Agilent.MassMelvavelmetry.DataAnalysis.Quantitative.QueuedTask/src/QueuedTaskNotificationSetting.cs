using System.Configuration;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// One Notification entry of the Queue section's ServiceNotifications: a name (the key of the
    /// collection) and the assembly-qualified name of an IQueuedTaskNotification type.
    /// </summary>
    public class QueuedTaskNotificationSetting : ConfigurationElement
    {
        [ConfigurationProperty("Name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return ((string)(this["Name"])); }
            set { this["Name"] = value; }
        }

        [ConfigurationProperty("Type", IsRequired = true)]
        public string Type
        {
            get { return ((string)(this["Type"])); }
            set { this["Type"] = value; }
        }
    }
}
