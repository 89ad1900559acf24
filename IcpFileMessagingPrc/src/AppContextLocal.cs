/*
 * Hosts the service object inside this process and keeps its creation, event registration and
 * disposal on the thread behind ISynchronizeInvoke. InitializeServiceObject builds the object in a
 * handler run synchronously through Invoke, locks it and registers this instance as its event
 * sink, and then starts it if asked. CleanupServiceObject undoes these steps in reverse: it stops
 * the object if it is running, then unregisters and disposes it on the same thread. Task start and
 * finish notifications arrive on another thread and are queued with BeginInvoke to the tray icon
 * and the queue viewer. The start and stop availability flags depend on the Processing flag and on
 * the object's running state.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    // ****************************************************************************************
    // AppContextLocal
    // 
    // COMMENTS
    //      IQueuedTaskEventSink forwards events to NotificationAreaIcon and QueueViewer
    // ****************************************************************************************
    #region class AppContextLocal
    internal class AppContextLocal : AppContextBase, IQueuedTaskEventSink
    {
        #region ---------- Constant and Fields ----------
        /// <summary>
        /// Category strings passed to Trace.WriteLineIf so that entry, exit and error lines from
        /// this class can be told apart in the trace output.
        /// </summary>
        private const string CatBase = "AppContextLocal";
        private const string CatEnter = "[ENTER] AppContextLocal";
        private const string CatFinish = "[FINISH] AppContextLocal";
        private const string CatError = "[ERROR] AppContextLocal";
        #endregion // ---------- Constant and Fields ----------
        // ****************************************************************************************
        // Constructors
        // ****************************************************************************************
        #region ========== Constructors ==========
        public AppContextLocal()
            : base(true)
        {
        }
        #endregion ========== Constructors ==========
        // ****************************************************************************************
        // Protected Methods
        // ****************************************************************************************
        #region ========== Protected Methods ==========
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        // Service initialization (for local connection)
        protected override ServiceObject InitializeServiceObject(bool startService)
        {
            try
            {
                // Entry is traced before any work, and the finally block traces the exit, so every
                // call leaves a matched enter and finish pair even when it throws.
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatEnter);

                // Declared outside the delegate so the handler can assign it and the code after
                // Invoke can read it; because Invoke waits for the handler to finish, so is set
                // when it is read below.
                ServiceObject so = null;
                EventHandler handler = delegate (object sender, EventArgs e)
                {
                    // If Lock or EventSink throws, the object built so far is disposed before the
                    // exception is rethrown, so a partly registered service is not left behind.
                    try
                    {
                        so = new ServiceObject();
                        so.Lock();
                        so.EventSink(this, true);
                    }
                    catch (Exception)
                    {
                        // The exception may come from the constructor itself, and in that case so
                        // is still null and there is nothing to dispose.
                        if (null != so)
                        {
                            so.Dispose();
                        }

                        throw;
                    }
                };
                // Runs the handler on the synchronizing thread and blocks until it returns, so
                // construction and sink registration finish before UserStart below.
                ISynchronizeInvoke.Invoke(handler, new Object[] { this, new EventArgs() });
                // The start happens on the calling thread, after creation has finished; with
                // startService false the object is returned locked and registered but not started.
                if (startService)
                {
                    so.UserStart();
                }

                return so;
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown unchanged, so the caller still sees the
                // original failure.
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatFinish);
            }
        }

        // Cleanup service object (for local connection)
        protected override void CleanupServiceObject(ServiceObject so)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "CleanupServiceObject", CatEnter);

                // Stops the object only while it is running, so cleanup of an object that is
                // already stopped skips UserStop and goes straight to unregistering.
                if (so.IsRunning)
                {
                    so.UserStop();
                }

                // Unregistering before disposing, on the same thread that registered the sink,
                // mirrors the order used in InitializeServiceObject.
                EventHandler handler = delegate (object sender, EventArgs e)
                {
                    so.EventSink(this, false);
                    so.Dispose();
                };
                ISynchronizeInvoke.Invoke(handler, new Object[] { this, new EventArgs() });
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "CleanupServiceObject", CatFinish);
            }
        }
        #endregion ========== Protected Methods ==========
        // ****************************************************************************************
        // Properties and Methods (overridden from base class)
        // ****************************************************************************************
        #region ========== Properties and Methods ==========
        internal override bool CanStartService
        {
            get
            {
                // The property is read once into a local so that the null check and the IsRunning
                // test apply to the same instance.
                ServiceObject so = ServiceObject;
                // Example: Processing false, object present and stopped gives true. While
                // Processing is true, this flag and CanStopService are both false.
                bool ret = (false == Processing)
                    && (null != so)
                    && (false == so.IsRunning);
                return ret;
            }
        }

        internal override bool CanStopService
        {
            get
            {
                ServiceObject so = ServiceObject;
                // Mirror of CanStartService: true only when no request is processing and an
                // existing object is running.
                bool ret = (false == Processing)
                    && (null != so)
                    && (true == so.IsRunning);
                return ret;
            }
        }
        #endregion ========== Properties and Methods ==========
        // ****************************************************************************************
        // Properties and Methods (implementaion for interfaces)
        // ****************************************************************************************
        #region ========== Properties and Methods (for IQueuedTaskEventSink) ==========
        // TaskFinish delegate (called from RemotingServer thread)
        void IQueuedTaskEventSink.OnTaskFinish(QueuedTaskInformation info, Exception ex)
        {
            // The icon and viewer properties are read when the handler runs on the UI thread, and
            // each is null-checked because either one may not exist at that moment.
            EventHandler handler = delegate (object sender, EventArgs e)
            {
                // Send to NotificationAreaIcon
                NotificationAreaIcon audio = NotificationAreaIcon;
                if (null != audio)
                {
                    audio.OnTaskFinish(info, ex);
                }

                // Send to QueueViewer
                QueueViewer popup = QueueViewer;
                if (null != popup)
                {
                    popup.UpdateList();
                }
            };
            // BeginInvoke queues the handler without waiting, so the calling thread returns at
            // once; info and ex are captured by the delegate for later use.
            ISynchronizeInvoke.BeginInvoke(handler, new Object[] { this, new EventArgs() });
        }
        void IQueuedTaskEventSink.OnTaskStart(QueuedTaskInformation info)
        {
            EventHandler handler = delegate (object sender, EventArgs e)
            {
                // Send to NotificationAreaIcon
                NotificationAreaIcon audio = NotificationAreaIcon;
                if (null != audio)
                {
                    audio.OnTaskStart(info);
                }

                // Send to QueueViewer
                QueueViewer popup = QueueViewer;
                if (null != popup)
                {
                    popup.UpdateList();
                }
            };
            // Same asynchronous hand-off as OnTaskFinish, so the caller is not held up by UI work.
            ISynchronizeInvoke.BeginInvoke(handler, new Object[] { this, new EventArgs() });
        }
        #endregion ========== Properties and Methods (for IQueuedTaskEventSink) ==========
    }
    #endregion class AppContextLocal
}
