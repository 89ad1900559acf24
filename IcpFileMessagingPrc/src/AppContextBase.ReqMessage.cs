/*
 * Runs queued requests (connect, start, stop, exit) for the application context off the UI thread.
 * Each request calls BeginProcess, which runs ProcessImpl through an asynchronous delegate call.
 * ProcessImpl waits on the context's single-permit semaphore, so only one request's DoProcess runs
 * at a time, and releases it afterwards. The completion callback calls EndProcess to collect the
 * outcome. Work that touches controls is marshalled back to the UI thread through the context's
 * ISynchronizeInvoke.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc {
    using System;
    using System.Windows.Forms;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

    internal abstract partial class AppContextBase : ApplicationContext {
        #region ReqMsgBase Class

        /// <summary>
        /// Base for one request. Subclasses supply DoProcess; the parent control, if any, owns the
        /// error dialogs shown for the request.
        /// </summary>
        internal abstract class ReqMsgBase {
            private const string CatBase = "ReqMsgBase";
            private const string CatEnter = "[ENTER] " + CatBase;
            private const string CatFinish = "[FINISH] " + CatBase;
            private const string CatError = "[ERROR] " + CatBase;
            private const string CatVerbose = "[VERBOSE] " + CatBase;

            internal ReqMsgBase(AppContextBase context) {
                m_context = context;
            }

            internal ReqMsgBase(AppContextBase context, Control parent)
                : this(context) {
                m_parent = parent;
            }

            internal AppContextBase Context {
                get {
                    return m_context;
                }
            }

            internal Control ParentControl {
                get {
                    return m_parent;
                }
            }

            /// <summary>
            /// Starts the request without a caller-supplied callback. Completion goes to the
            /// private AsyncCallback below, which shows QueuedTaskException failures to the user.
            /// </summary>
            internal void BeginProcess() {
                try {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("BeginProcess()", CatEnter);
                    BeginProcess(new AsyncCallback(AsyncCallback), null);  // no wait for completion
                } catch (Exception ex) {
                    if (ts.TraceError) System.Diagnostics.Trace.WriteLine(ex, CatError);
                    throw;
                } finally {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("BeginProcess()", CatFinish);
                }
            }

            /// <summary>
            /// Runs when ProcessImpl finishes. EndProcess rethrows any exception ProcessImpl
            /// raised. A QueuedTaskException is shown in a dialog over the parent; any other
            /// exception is rethrown from this callback.
            /// </summary>
            private void AsyncCallback(IAsyncResult result) {
                try {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("AsyncCallback", CatEnter);
                    EndProcess(result);
                } catch (QueuedTaskException qtEx) {
                    if (ts.TraceError) System.Diagnostics.Trace.WriteLine(qtEx, CatError);
                    m_context.ShowExceptionMessage(m_parent, qtEx);
                } catch (Exception ex) {
                    if (ts.TraceError) System.Diagnostics.Trace.WriteLine(ex, CatError);
                    throw;
                } finally {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("AsyncCallback", CatFinish);
                }
            }

            /// <summary>
            /// Stores the delegate in m_eh because EndProcess must call EndInvoke on the same
            /// delegate instance. The asyncState is passed through, so a static callback such as
            /// ReqMsgConnect.AsyncCallback can recover the request from result.AsyncState.
            /// </summary>
            internal virtual IAsyncResult BeginProcess(AsyncCallback callback, object asyncState) {
                try {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("BeginProcess", CatEnter);
                    m_eh = new EventHandler(ProcessImpl);
                    return m_eh.BeginInvoke(null, null, callback, asyncState);
                } catch (Exception ex) {
                    if (ts.TraceError) System.Diagnostics.Trace.WriteLine(ex, CatError);
                    throw;
                } finally {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("BeginProcess", CatFinish);
                }
            }

            protected virtual void ProcessImpl(object sender, EventArgs e) {
                try {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("ProcessImpl", CatEnter);
                    if (ts.TraceVerbose) System.Diagnostics.Trace.WriteLine("Locking message processing...", CatVerbose);
                    // The context sets the semaphore to null when it is disposed. A request that
                    // arrives after that returns without doing anything.
                    var sem = m_context.m_semaphore;
                    if (null == sem)
                        return;
                    // Blocks until no other request holds the semaphore, or until m_lockTimeout
                    // milliseconds pass. With the default Infinite it waits forever. On timeout
                    // DoProcess is skipped and only a trace line is written.
                    if (sem.WaitOne(m_lockTimeout, false)) {
                        try {
                            if (ts.TraceVerbose) System.Diagnostics.Trace.WriteLine("Locked...", CatVerbose);
                            DoProcess();
                        } finally {
                            // Released in finally, so a throwing DoProcess still frees the lock
                            // for later requests.
                            sem.Release();
                            if (ts.TraceVerbose) System.Diagnostics.Trace.WriteLine("Released...", CatVerbose);
                        }
                    } else {
                        if (ts.TraceVerbose) System.Diagnostics.Trace.WriteLine("Timeout...", CatVerbose);
                    }
                } catch (Exception ex) {
                    if (ts.TraceError) System.Diagnostics.Trace.WriteLine(ex, CatError);
                    throw;
                } finally {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("ProcessImpl", CatFinish);
                }
            }

            /// <summary>
            /// Must receive the IAsyncResult returned by BeginProcess on this same instance, since
            /// it completes the delegate stored in m_eh.
            /// </summary>
            internal virtual void EndProcess(IAsyncResult result) {
                try {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("EndProcess", CatEnter);
                    m_eh.EndInvoke(result);
                } catch (Exception ex) {
                    if (ts.TraceError) System.Diagnostics.Trace.WriteLine(ex, CatError);
                    throw;
                } finally {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("DoProcess", CatFinish);
                }
            }

            /// <summary>
            /// Runs on the worker thread while the semaphore is held. It must marshal any control
            /// access to the UI thread itself.
            /// </summary>
            protected abstract void DoProcess();

            protected AppContextBase m_context;
            private Control m_parent;
            private EventHandler m_eh;
            /// <summary>
            /// Wait limit in milliseconds for the semaphore in ProcessImpl. Subclasses may shorten
            /// it.
            /// </summary>
            protected int m_lockTimeout = System.Threading.Timeout.Infinite;
        }
        #endregion

        #region ReqMsgConnect Class
        /// <summary>
        /// Connects the context to its service object and records the connection status.
        /// </summary>
        internal class ReqMsgConnect : ReqMsgBase {
            private const string CatBase = "ReqMsgConnect";
            private const string CatEnter = "[ENTER] " + CatBase;
            private const string CatFinish = "[FINISH] " + CatBase;
            private const string CatError = "[ERROR] " + CatBase;

            internal ReqMsgConnect(AppContextBase context, bool startService)
                : base(context) {
                m_startService = startService;
            }

            internal ReqMsgConnect(AppContextBase context, bool startService, Control parent)
                : base(context, parent) {
                m_startService = startService;
            }

            /// <summary>
            /// InitializeServiceObject runs outside m_lock, so a slow connection does not block
            /// readers of Status or ServiceObject. The object and the Connected status are then set
            /// together under the lock, so no reader sees Connected without an object. On failure,
            /// Status becomes Error with the exception message and the exception is rethrown to
            /// EndProcess.
            /// </summary>
            protected override void DoProcess() {
                try {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("DoProcess", CatEnter);
                    m_context.Status = ConnectionStatus.Connecting;
                    var so = m_context.InitializeServiceObject(m_startService);
                    lock (m_context.m_lock) {
                        m_context.m_serviceObject = so;
                        m_context.Status = ConnectionStatus.Connected;
                    }
                } catch (Exception ex) {
                    if (ts.TraceError) System.Diagnostics.Trace.WriteLine(ex, CatError);
                    m_context.Status = ConnectionStatus.Error;
                    m_context.ConnectionError = ex.Message;
                    throw;
                } finally {
                    if (ts.TraceInfo) System.Diagnostics.Trace.WriteLine("DoProcess", CatFinish);
                }
            }

            /// <summary>
            /// Completion callback for a connect started with the request itself as asyncState; the
            /// cast fails otherwise. Returns true if EndProcess succeeded. Queued-task, socket, web
            /// and remoting failures are shown to the user and return false. Other exceptions
            /// propagate.
            /// </summary>
            internal static bool AsyncCallback(IAsyncResult result) {
                Exception ex = null;
                ReqMsgBase msg = (ReqMsgBase)result.AsyncState;
                try {
                    msg.EndProcess(result);
                    // The viewer is refreshed only when the request's parent sits inside a
                    // QueueViewer that is still alive. This runs on the UI thread.
                    var eh = new EventHandler((sender, e) => {
                        if (null != msg.ParentControl && msg.ParentControl.TopLevelControl is QueueViewer) {
                            var viewer = (QueueViewer) msg.ParentControl.TopLevelControl;
                            if (!viewer.IsDisposed) {
                                viewer.UpdateList();  // Refresh viewer content
                            }
                        }
                    });
                    msg.Context.ISynchronizeInvoke.BeginInvoke(eh, new object[] { msg, EventArgs.Empty });  // Invalidates GUI to update the Task display lists, if any                    
                } catch (QueuedTaskException e) {
                    ex = e;
                } catch (System.Net.Sockets.SocketException e) {
                    ex = e;
                } catch (System.Net.WebException e) {
                    ex = e;
                } catch (System.Runtime.Remoting.RemotingException e) {
                    ex = e;
                }
                if (null != ex)
                    msg.Context.ShowExceptionMessage(msg.ParentControl, ex);
                return null == ex;
            }

            private bool m_startService;
        }
        #endregion

        #region ReqMsgExit Class
        /// <summary>
        /// Shuts the application down: it hides the UI, cleans up the service object, then ends the
        /// message loop.
        /// </summary>
        internal class ReqMsgExit : ReqMsgBase {
            internal ReqMsgExit(AppContextBase context)
                : base(context) {
                // Example: if another request holds the semaphore for more than 5 seconds, cleanup
                // is skipped, but ProcessImpl below still exits the message loop.
                this.m_lockTimeout = 5000;  // Timeout if we don't get resources after 5 seconds
            }

            /// <summary>
            /// Closes the viewer and hides the tray icon synchronously on the UI thread before any
            /// background work starts.
            /// </summary>
            internal override IAsyncResult BeginProcess(AsyncCallback callback, object asyncState) {
                var eh = new EventHandler((sender, e) => {
                    var viewer = this.m_context.m_viewer;
                    if (viewer != null)
                        viewer.Close();
                    m_context.m_notifyIcon.IconVisible = false;
                });
                m_context.ISynchronizeInvoke.Invoke(eh, new object[] { this, EventArgs.Empty });  // Process this message synchronously
                return base.BeginProcess(callback, asyncState);
            }

            protected override void ProcessImpl(object sender, EventArgs e) {
                base.ProcessImpl(sender, e);
                // Exits the message loop after the semaphore wait, whether cleanup ran or timed
                // out. Posted to the UI thread, whose loop Mono ends only from that thread.
                m_context.ISynchronizeInvoke.BeginInvoke(new EventHandler((s, ev) => m_context.ExitThread()), new object[] { this, EventArgs.Empty });
            }

            /// <summary>
            /// Cleanup is sent to the UI thread with a blocking Invoke while the semaphore is still
            /// held, so no other request runs during it. Nothing happens if no service object
            /// exists.
            /// </summary>
            protected override void DoProcess() {
                var eh = new EventHandler((sender, e) => {
                    var so = m_context.ServiceObject;
                    if (null != so)
                        m_context.CleanupServiceObject(so);
                });
                m_context.ISynchronizeInvoke.Invoke(eh, new object[] { this, EventArgs.Empty });  // Process this message synchronously
            }
        }
        #endregion
        #region ReqMsgStartService Class
        internal class ReqMsgStartService : ReqMsgBase {
            internal ReqMsgStartService(AppContextBase context, Control parent)
                : base(context, parent) {
            }

            /// <summary>
            /// Does nothing when the context has no service object, for example before a connect
            /// succeeds.
            /// </summary>
            protected override void DoProcess() {
                var so = m_context.ServiceObject;
                if (null != so)
                    so.UserStart();
            }
        }
        #endregion
        #region ReqMsgStopService Class
        internal class ReqMsgStopService : ReqMsgBase {
            internal ReqMsgStopService(AppContextBase context, Control parent)
                : base(context, parent) {
            }

            /// <summary>
            /// Does nothing when the context has no service object.
            /// </summary>
            protected override void DoProcess() {
                var so = m_context.ServiceObject;
                if (null != so)
                    so.UserStop();
            }
        }
        #endregion
    }
}
