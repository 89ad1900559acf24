/*
 * Defines the contracts for queued units of work and their progress listeners, plus QueuedTasks,
 * the container that is written to and read from a queue file. QueuedTasks serializes as a Tasks
 * root with a Completion attribute, a SubTasks list and a Notifications list. Each entry carries
 * its concrete type's assembly-qualified name in a type attribute. Reading resolves that name,
 * creates an instance with its parameterless constructor and lets the instance read its own
 * content. Cleanup disposes everything the container holds.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
{
    #region Enumeration
    /// <summary>
    /// High is 0, Normal 1 and Low 2, so sorting by value puts High first.
    /// </summary>
    public enum TaskPriority
    {
        High = 0,
        Normal,
        Low
    }
    #endregion

    public interface IQueuedTask : IXmlSerializable, IDisposable
    {
        #region Properties
        string TaskName { get; }
        string TaskDescription { get; }
        /// <summary>
        /// TaskQueue.LoadTaskLockNames collects this value when it is not empty.
        /// </summary>
        string TaskLockName { get; }
        #endregion

        #region Methods
        void Process();
        #endregion

        /// <summary>
        /// Task가 수행될 때 IQueuedTask 객체의 CancelEventName 속성에 취소 이벤트의 이름을 적어준다.
        /// WaitHandle을 Task에게 노출시키기보다 그 핸들의 이름만 expose하도록 한다.
        /// </summary>
        string CancelEventName { get; set; }

        #region Properties
        TaskPriority ProcessingPriority { get; set; }
        #endregion
    }

    /// <summary>
    /// TaskStarter.Start calls these in order: OnTaskStart once, then OnSubTaskStart and
    /// OnSubTaskFinish around each task's Process, then OnTaskFinish. If anything throws, it calls
    /// OnTaskError instead.
    /// </summary>
    public interface IQueuedTaskNotification : IXmlSerializable, IDisposable
    {
        void OnTaskStart(String queuedFile);
        void OnTaskFinish();
        void OnSubTaskStart(IQueuedTask task);
        void OnSubTaskFinish();
        void OnTaskError(String message, Exception e);
    }

    #region XML serialization classes.
    [XmlRootAttribute("Tasks")]
    public sealed class QueuedTasks : IXmlSerializable
    {
        IQueuedTask[] m_tasks;
        IQueuedTaskNotification[] m_notifications;
        /// <summary>
        /// Stays at default(DateTime) unless it is set or read from the Completion attribute.
        /// </summary>
        DateTime m_completion;

        /// <summary>
        /// Disposes every task and notification and drops both arrays. A second call does nothing
        /// because both fields are then null.
        /// </summary>
        public void Cleanup()
        {
            if (m_tasks != null)
            {
                foreach (IQueuedTask task in m_tasks)
                {
                    task.Dispose();
                }
                m_tasks = null;
            }
            if (m_notifications != null)
            {
                foreach (IQueuedTaskNotification notification in m_notifications)
                {
                    notification.Dispose();
                }
                m_notifications = null;
            }
        }

        public IQueuedTask[] Tasks
        {
            get { return m_tasks; }
            set { m_tasks = value; }
        }

        public IQueuedTaskNotification[] Notifications
        {
            get { return m_notifications; }
            set { m_notifications = value; }
        }

        public DateTime Completion
        {
            get { return m_completion; }
            set { m_completion = value; }
        }

        #region IXmlSerializable 멤버

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Returns the named type only if it loads, is concrete and implements the expected
        /// interface. Otherwise it throws XmlException with the name, so an empty or unknown type
        /// attribute fails the whole read.
        /// </summary>
        private static Type ResolveType(string typeName, Type expected)
        {
            Type t = string.IsNullOrEmpty(typeName) ? null : Type.GetType(typeName);
            if (t == null || t.IsAbstract || t.IsInterface || !expected.IsAssignableFrom(t))
            {
                throw new XmlException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Properties.Resources.Err_UnknownTaskType, typeName));
            }
            return t;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            List<IQueuedTask> tasks = new List<IQueuedTask>();
            List<IQueuedTaskNotification> notifications = new List<IQueuedTaskNotification>();

            // Completion is optional. When present it is parsed as local time, and the reader is
            // moved back to the element so the following Read steps into the element's content.
            if (reader.MoveToAttribute("Completion"))
            {
                string value = reader.Value;
                m_completion = XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.Local);
                reader.MoveToElement();
            }
            if (XmlNodeType.Element == reader.NodeType)
                reader.Read();

            // read tasks
            if (reader.IsStartElement("SubTasks"))
            {
                reader.ReadStartElement("SubTasks");

                while (reader.IsStartElement("Task"))
                {
                    // If the type attribute is missing, MoveToAttribute fails and Value is the
                    // element's empty value, so ResolveType throws.
                    reader.MoveToAttribute("type");
                    string typeName = reader.Value;
                    Type t = ResolveType(typeName, typeof(IQueuedTask));
                    IQueuedTask task = (IQueuedTask)Activator.CreateInstance(t);
                    // The task reads from a reader still positioned on the type attribute. The
                    // single Read after it expects the task to leave the reader on the last node
                    // of its Task element, so the loop then sees the next Task or the SubTasks end
                    // tag.
                    task.ReadXml(reader);
                    tasks.Add(task);
                    reader.Read();
                }
                reader.ReadEndElement();
            }

            // read notifications
            if (reader.IsStartElement("Notifications"))
            {
                // Notifications use the same pattern as tasks and are read only after SubTasks, so
                // the order of the two sections in the file matters.
                reader.ReadStartElement("Notifications");
                while (reader.IsStartElement("Notification"))
                {
                    reader.MoveToAttribute("type");
                    string typeName = reader.Value;
                    Type t = ResolveType(typeName, typeof(IQueuedTaskNotification));
                    IQueuedTaskNotification notification = (IQueuedTaskNotification)Activator.CreateInstance(t);
                    notification.ReadXml(reader);
                    notifications.Add(notification);
                    reader.Read();
                }
                reader.ReadEndElement();
            }

            // Both arrays are replaced even when empty, so after a read neither is null.
            m_tasks = tasks.ToArray();
            m_notifications = notifications.ToArray();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            // Both section elements are always written, even when empty, and ReadXml accepts that.
            // The type attributes hold assembly-qualified names, so the reading side must be able
            // to load those assemblies.
            writer.WriteAttributeString("Completion", XmlConvert.ToString(m_completion, XmlDateTimeSerializationMode.Local));

            // write tasks
            writer.WriteStartElement("SubTasks");
            if (m_tasks != null)
            {
                foreach (IQueuedTask task in m_tasks)
                {
                    writer.WriteStartElement("Task");
                    writer.WriteAttributeString("type", task.GetType().AssemblyQualifiedName);
                    task.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            // write notifications
            writer.WriteStartElement("Notifications");
            if (m_notifications != null)
            {
                foreach (IQueuedTaskNotification notification in m_notifications)
                {
                    writer.WriteStartElement("Notification");
                    writer.WriteAttributeString("type", notification.GetType().AssemblyQualifiedName);
                    notification.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        #endregion
    } // class QueuedTasks

    #endregion
} // namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
