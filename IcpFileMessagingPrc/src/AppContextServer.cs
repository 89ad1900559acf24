/*
 * Server variant of the in-process context that changes only how the service object is created and
 * torn down. The object comes from ServiceObject.CreateServer instead of a constructor, and it is
 * locked and registered on the synchronizing thread in the same order as in the base class. On
 * cleanup, the object is first disconnected from remoting and then passed to the inherited stop,
 * unregister and dispose steps. Event forwarding and the start and stop flags are inherited
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Remoting;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    // ****************************************************************************************
    // AppContextServer
    // 
    // COMMENTS
    //      Runs the service object as a remoting server.
    // ****************************************************************************************
    #region class AppContextServer
    internal sealed class AppContextServer : AppContextLocal
    {
        #region ---------- Constant and Fields ----------
        /// <summary>
        /// These are private to this class, so trace lines from these overrides carry this class
        /// name, while inherited code uses the base class's own categories.
        /// </summary>
        private const string CatBase = "AppContextServer";
        private const string CatError = "[ERROR] AppContextServer";
        private const string CatEnter = "[ENTER] AppContextServer";
        private const string CatFinish = "[FINISH] AppContextServer";
        #endregion // ---------- Constant and Fields ----------
        // ****************************************************************************************
        // Protected Methods
        // ****************************************************************************************
        #region ========== Protected Methods ==========
        // Service initialization (override for server process)
        protected override ServiceObject InitializeServiceObject(bool startService)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatEnter);

                ServiceObject so = null;
                EventHandler handler = delegate (object sender, EventArgs e)
                {
                    try
                    {
                        // The only difference from the base initialization is that the object is
                        // obtained from CreateServer; the dispose-on-failure handling that follows
                        // is the same.
                        so = ServiceObject.CreateServer();
                        so.Lock();
                        so.EventSink(this, true);
                    }
                    catch (Exception)
                    {
                        if (null != so)
                        {
                            so.Dispose();
                        }

                        throw;
                    }
                };
                // The call is synchronous, so the object is built and registered before the
                // optional start below.
                ISynchronizeInvoke.Invoke(handler, new Object[] { this, new EventArgs() });
                if (startService)
                {
                    so.UserStart();
                }

                return so;
            }
            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatFinish);
            }
        }

        // Cleanup service (override for server process)
        protected override void CleanupServiceObject(ServiceObject so)
        {
            // Disconnect is called first so that no further remoting calls reach the object while
            // the base class stops, unregisters and disposes it.
            RemotingServices.Disconnect(so);
            base.CleanupServiceObject(so);
        }
        #endregion ========== Protected Methods ==========
    }
    #endregion class AppContextServer
}
