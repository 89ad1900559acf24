using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Provides message filtering to wait while OLE server is busy.
    /// </summary>
    /// <remarks>
    /// When an OLE server rejects a call with SERVERCALL_RETRYLATER, this filter asks OLE
    /// to retry the call; any other rejection cancels the call. The attribute value 
    /// [ComVisible(true)] lets COM clients call MessageFilter's public members.
    /// </remarks>
    [ComVisible(true)]
    public class MessageFilter : IOleMessageFilter
    {
        private const string CatBase = "MessageFilter";

        private const string CatEnter = "[Enter]MessageFilter";

        private const string CatFinish = "[Finish]MessageFilter";

        [System.Runtime.InteropServices.DllImport("Ole32.dll", CharSet = CharSet.Ansi)]
        private static extern int CoRegisterMessageFilter(IOleMessageFilter newFilter, out IOleMessageFilter oldFilter);

        /// <summary>
        /// Registers the message filter.
        /// </summary>
        /// <returns>The value returned by CoRegisterMessageFilter.</returns>
        public static int Register()
        {
            
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - Register", CatEnter);

                IOleMessageFilter newFilter = new MessageFilter();
                IOleMessageFilter oldFilter = null;
                // The previous filter is dropped and not restored later; Revoke installs none.
                return CoRegisterMessageFilter(newFilter, out oldFilter);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - Register", CatFinish);

                
            }
        }

        /// <summary>
        /// Revokes the message filter.
        /// </summary>
        public static void Revoke()
        {
            IOleMessageFilter oldFilter = null;
            // Passing null removes whatever filter is registered on this thread.
            CoRegisterMessageFilter(null, out oldFilter);
        }

        // IOleMessageFilter functions.
        // Handle incoming thread requests.
        int IOleMessageFilter.HandleInComingCall(
            int dwCallType, System.IntPtr hTaskCaller, int dwTickCount, System.IntPtr
            lpInterfaceInfo)
        {
            //Return the flag SERVERCALL_ISHANDLED.
            return 0;
        }

        // Thread call was rejected, so try again.
        int IOleMessageFilter.RetryRejectedCall(System.IntPtr hTaskCallee, int dwTickCount, int
            dwRejectType)
        {
            // 2 is SERVERCALL_RETRYLATER. Only this rejection type is retried.
            if (dwRejectType == 2)
            // flag = SERVERCALL_RETRYLATER.
            {
                // Retry the thread call immediately if return >=0 &
                // <100.
                return 99;
            }
            // Too busy; cancel call.
            return -1;
        }

        /// <summary>
        /// PENDINGMSG_WAITDEFPROCESS lets default processing of waiting messages go on while the
        /// call blocks.
        /// </summary>
        int IOleMessageFilter.MessagePending(System.IntPtr hTaskCallee, int dwTickCount, int
            dwPendingType)
        {
            //Return the flag PENDINGMSG_WAITDEFPROCESS.
            return 2;
        }
    }
}
