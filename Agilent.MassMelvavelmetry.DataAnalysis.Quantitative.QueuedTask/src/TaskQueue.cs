/*
 * Moves batches of queued tasks through a file-based queue. PushTasks serializes tasks and
 * notifications into a timestamped XML file in the watch directory. LoadTaskLockNames reads a
 * file's lock names. ProcessTasksInSeparateDomain creates a fresh application domain, runs
 * TaskStarter.Start inside it and unloads the domain afterwards. TaskStarter builds the configured
 * listeners, adds those stored in the file, and runs each task in order while checking a named
 * cancel event. It reports progress and errors to every listener. The completion-time helpers
 * patch or read the Completion attribute of a queue file in place.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Reflection;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
{
    public enum TaskQueueType
    {
        MSMQ = 0, FileWatcher
    }

    /// <summary>
    /// Summary description for TaskQueue.
    /// </summary>
    public class TaskQueue
    {
        #region Trace Category
        private const string CatBase = "TaskQueue";
        private const string CatEnter = "[ENTER] TaskQueue";
        private const string CatFinish = "[FINISH] TaskQueue";
        private const string CatError = "[ERROR] TaskQueue";
        private const string CatWarning = "[WARNING] TaskQueue";
        private const string CatVerbose = "[VERBOSE] TaskQueue";
        #endregion

        #region Fields
        /// <summary>
        /// Fixed to FileWatcher, so CreateTask and PushTasks always take the file branch.
        /// </summary>
        private static readonly TaskQueueType s_type = TaskQueueType.FileWatcher;
        #endregion
        #region Methods
        /// <summary>
        /// Uses the type's public parameterless constructor. The as cast returns null when the type
        /// does not implement IQueuedTask.
        /// </summary>
        public static IQueuedTask CreateTask(Type type)
        {
            switch (s_type)
            {
                case TaskQueueType.MSMQ:
                    return (Marshal.BindToMoniker("queue:/new:" + type.FullName) as IQueuedTask);
                case TaskQueueType.FileWatcher:
                    return (Activator.CreateInstance(type) as IQueuedTask);
            }
            return null;
        }

        /// <summary>
        /// Pushes the IQueuedTask object into the queue
        /// </summary>
        /// <param name="name">Task Name</param>
        /// <param name="tasks">Array of IQueuedTask objects</param>
        public static void PushTasks(string name, IQueuedTaskNotification[] notifications, IQueuedTask[] tasks)
        {
            switch (s_type)
            {
                case TaskQueueType.MSMQ:
                    throw new NotSupportedException();
                case TaskQueueType.FileWatcher:
                    PushFileWatcherTasks(name, notifications, tasks);
                    break;
            }
        }

        private static void PushFileWatcherTasks(string baseName, IQueuedTaskNotification[] notifications, IQueuedTask[] tasks)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - PushFileWatcherTasks", QueuedTask.TaskQueue.CatEnter);
            try
            {
                // A null or empty task array writes no file, even when notifications are given.
                if (tasks == null || tasks.Length == 0)
                {
                    return;
                }
                // Completion stays at its default value, and WriteXml still writes it as an
                // attribute.
                QueuedTasks container = new QueuedTasks();
                container.Notifications = notifications;
                container.Tasks = tasks;
                // QueuedTasks implements IXmlSerializable, so XmlSerializer writes the Tasks root
                // and hands the content to its WriteXml.
                XmlSerializer serializer = new XmlSerializer(typeof(QueuedTasks));
                if (!Directory.Exists(QueuedTaskConfiguration.WatchDirectory))
                {
                    Directory.CreateDirectory(QueuedTaskConfiguration.WatchDirectory);
                }
                // Each access to WatchDirectory resolves the path from configuration again.
                StringBuilder filePath = new StringBuilder(
                    Path.Combine(QueuedTaskConfiguration.WatchDirectory, QueuedTaskConfiguration.GenerateQueueFileName(baseName)));

                Trace.WriteLineIf(ts.TraceVerbose, "Writing task file: " + filePath.ToString(), CatVerbose);
                // FileMode.Create overwrites an existing file, so a second push with the same base
                // name in the same second replaces the first.
                using (FileStream fs = new FileStream(filePath.ToString(), FileMode.Create, FileAccess.Write))
                {
                    using (XmlTextWriter w = new XmlTextWriter(fs, Encoding.UTF8))
                    {
                        w.Formatting = Formatting.Indented;
                        serializer.Serialize(w, container);
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - PushFileWatcherTasks", CatFinish);
            }
        }


        /// <summary>
        /// Returns the non-empty lock names in task order, duplicates included, which the LockTasks
        /// constructor skips. Disposes the loaded tasks before returning.
        /// </summary>
        public static string[] LoadTaskLockNames(Stream stream)
        {
            List<string> list = new List<string>();
            QueuedTasks container = TaskQueue.LoadTasks(stream);
            if (container.Tasks != null)
            {
                foreach (IQueuedTask task in container.Tasks)
                {
                    if (!string.IsNullOrEmpty(task.TaskLockName))
                    {
                        list.Add(task.TaskLockName);
                    }
                }
            }
            container.Cleanup();
            return list.ToArray();
        }


        /// <summary>
        /// Derives from MarshalByRefObject, so the instance created in the task domain is called
        /// through a proxy. Start therefore runs inside that domain, and the task and notification
        /// types load there.
        /// </summary>
        public sealed class TaskStarter : MarshalByRefObject
        {
            public TaskStarter()
            {
            }

            /// <summary>
            /// Polls the named event with a zero timeout and throws CancelSignalDetectedException
            /// if it is set. An empty name disables cancellation. OpenExisting throws if no event
            /// of that name exists, so the event must stay open for the whole run.
            /// </summary>
            private void CheckCancelSignal(string cancelEventName)
            {
                if (string.IsNullOrEmpty(cancelEventName)) { return; }
                using (EventWaitHandle e = EventWaitHandle.OpenExisting(cancelEventName))
                {
                    if (e.WaitOne(0,false))
                    {
                        throw new CancelSignalDetectedException();
                    }
                }

            }

            public void Start(string queuedFile, string cancelEventName, string logFilePath)
            {
                TraceListener tl = null;
                // Trace.Listeners belongs to the current domain, so this listener only captures
                // tracing from this run. The finally block removes and flushes it.
                if (!string.IsNullOrEmpty(logFilePath))
                {

                    TextWriterTraceListener tt = new TextWriterTraceListener(logFilePath, "TaskStarterTraceListener");
                    tt.TraceOutputOptions = TraceOptions.Timestamp;
                    tl = tt;
                    System.Diagnostics.Trace.Listeners.Add(tl);
                }

                Trace.WriteLineIf(ts.TraceInfo, "Enter - Start", "[ENTER] TaskStarter");
                QueuedTasks tasks = null;
                List<IQueuedTaskNotification> notifications = new List<IQueuedTaskNotification>();
                try
                {
                    // 업무 완료, 실패 Notification을 위한 자원을 만듬.
                    foreach (QueuedTaskNotificationSetting notificationSetting in QueuedTaskConfiguration.TaskNotificationSettings)
                    {
                        // Configured listeners come first. A type name that does not resolve is
                        // skipped with a warning rather than failing the run.
                        Type type = Type.GetType(notificationSetting.Type);
                        if (type != null)
                        {
                            object o = Activator.CreateInstance(type);
                            notifications.Add((IQueuedTaskNotification)o);
                        }
                        else
                        {
                            Trace.WriteLineIf(ts.TraceWarning, "Cannot find specified type: " + notificationSetting.Type, CatWarning);
                        }
                    }
                    using (FileStream fs = new FileStream(queuedFile, FileMode.Open, FileAccess.Read))
                    {
                        tasks = TaskQueue.LoadTasks(fs);
                    }
                    // Notification이 파일에 정의되어 있으면 그 것을 실행.
                    if (tasks.Notifications != null)
                    {
                        // Listeners stored in the file run after the configured ones, in file
                        // order.
                        notifications.AddRange(tasks.Notifications);
                    }
                    foreach (IQueuedTaskNotification n in notifications)
                    {
                        n.OnTaskStart(queuedFile);
                    }
                    if (tasks.Tasks != null)
                    {
                        foreach (IQueuedTask task in tasks.Tasks)
                        {
                            // Cancellation is checked before the listeners hear of the task and
                            // again just before Process. A cancel raised during one task's Process
                            // therefore stops the run before the next task. The task itself
                            // receives the event name and can poll the event.
                            CheckCancelSignal(cancelEventName);
                            task.CancelEventName = cancelEventName;
                            foreach (IQueuedTaskNotification n in notifications)
                            {
                                n.OnSubTaskStart(task);
                            }
                            CheckCancelSignal(cancelEventName);
                            task.Process();
                            foreach (IQueuedTaskNotification n in notifications)
                            {
                                n.OnSubTaskFinish();
                            }
                        }
                    }
                    foreach (IQueuedTaskNotification n in notifications)
                    {
                        n.OnTaskFinish();
                    }
                }
                catch (Exception e)
                {
                    // Any failure, including a cancel, reaches every listener through OnTaskError
                    // before it is rethrown. If the file could not be loaded, only the configured
                    // listeners are told.
                    Trace.WriteLineIf(ts.TraceError, e, "[ERROR] TaskStarter");
                    foreach (IQueuedTaskNotification n in notifications)
                    {
                        n.OnTaskError(e.Message, e);
                    }
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Cleaning up tasks", TaskQueue.CatVerbose);
                    if (tasks != null)
                    {
                        // Cleanup disposes the tasks and the notifications read from the file.
                        tasks.Cleanup();
                    }
                    Trace.WriteLineIf(ts.TraceInfo, "Finish - Start", "[FINISH] TaskStarter");

                    if (tl != null)
                    {
                        Trace.Listeners.Remove(tl);
                        tl.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// Runs one queue file in a new application domain. Unloading that domain at the end also
        /// unloads any assemblies the tasks loaded into it.
        /// </summary>
        public static void ProcessTasksInSeparateDomain(string queuedFile, string cancelEventName, string logFilePath)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ProcessTasksInSeparateDomain(Stream)", TaskQueue.CatEnter);
            AppDomain appDomain = null;
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Creating domain", TaskQueue.CatVerbose);
                appDomain = AppDomain.CreateDomain("Queued Task Domain");
                Trace.WriteLineIf(ts.TraceVerbose, "Domain created: " + appDomain.FriendlyName, TaskQueue.CatVerbose);
                // Runs SetLifetimeServices inside the new domain before the TaskStarter is created
                // there, so that object's lease uses the setting.
                appDomain.DoCallBack(new CrossAppDomainDelegate(SetLifetimeServices));

                Trace.WriteLineIf(ts.TraceVerbose, "Creating starter object", TaskQueue.CatVerbose);
                ObjectHandle hdl = appDomain.CreateInstance(typeof(TaskStarter).Assembly.FullName, typeof(TaskStarter).FullName);
                // Unwrap returns a proxy to the object that lives in the other domain.
                TaskStarter starter = (TaskStarter)hdl.Unwrap();
                Trace.WriteLineIf(ts.TraceVerbose, "Starter object created.", TaskQueue.CatVerbose);

                try
                {
                    starter.Start(queuedFile, cancelEventName, logFilePath);
                }
                catch (Exception e)
                {
                    // Keeps the message and makes the original exception the inner exception. The
                    // outer catch logs this wrapper and rethrows it.
                    throw new TargetInvocationException(e.Message, e);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, QueuedTask.TaskQueue.CatError);
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the domain is always unloaded.
                try
                {
                    if (appDomain != null)
                    {
                        Trace.WriteLineIf(ts.TraceVerbose, "Unloading AppDomain...", TaskQueue.CatVerbose);
                        AppDomain.Unload(appDomain);
                        Trace.WriteLineIf(ts.TraceVerbose, "AppDomain unloaded.", TaskQueue.CatVerbose);
                    }
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "Finish - ProcessTasksInSeparateDomain(Stream)", TaskQueue.CatFinish);
                }
            }
        }

        private static void SetLifetimeServices()
        {
            Trace.WriteLineIf(ts.TraceVerbose, "the initial lease time span for an AppDomain to infinite.", TaskQueue.CatVerbose);
            // A lease time of zero gives remoted objects in this domain an infinite lease, so the
            // TaskStarter proxy does not expire during a long run.
            LifetimeServices.LeaseTime = TimeSpan.Zero;
        }

        #endregion

        #region Static Methods
        /// <summary>
        /// XmlSerializer reads the Tasks root and delegates to QueuedTasks.ReadXml, which creates
        /// each task and notification from its type attribute.
        /// </summary>
        public static QueuedTasks LoadTasks(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(QueuedTasks));
            QueuedTasks container = (QueuedTasks)serializer.Deserialize(stream);
            return container;
        }

        public static void WriteTaskCompletionTime(string taskFile, DateTime completion)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            doc.Load(taskFile);
            XPathNavigator nav = doc.CreateNavigator();
            nav = nav.SelectSingleNode("/Tasks");
            // A document whose root is not Tasks is neither changed nor saved.
            if (nav != null)
            {
                if (nav.MoveToAttribute("Completion", string.Empty))
                {
                    // Local mode writes the time with the local UTC offset, matching how
                    // QueuedTasks reads and writes the same attribute.
                    nav.SetValue(XmlConvert.ToString(completion, XmlDateTimeSerializationMode.Local));
                }
                else
                {
                    nav.CreateAttribute(string.Empty, "Completion", string.Empty, XmlConvert.ToString(completion, XmlDateTimeSerializationMode.Local));
                }
                // Save rewrites the whole file in place.
                doc.Save(taskFile);
            }
        }

        public static DateTime ReadTaskCompletionTime(string taskFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(taskFile);
            XPathNavigator nav = doc.CreateNavigator();
            nav = nav.SelectSingleNode("/Tasks");
            if (nav.MoveToAttribute("Completion", string.Empty))
            {
                return XmlConvert.ToDateTime(nav.Value, XmlDateTimeSerializationMode.Local);
            }
            // A file without the attribute reports DateTime.MinValue.
            return DateTime.MinValue;
        }
        #endregion
    } // class TaskQueue
} // namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask
