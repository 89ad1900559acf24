using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Raises an event on each of its handlers. A handler whose target is a control (or another
    /// ISynchronizeInvoke) runs on that target's thread; others run on the calling thread
    /// (synchronously) or on a pool thread (asynchronously). A null event does nothing.
    /// </summary>
    public static class EventHelper
    {
        /// <summary>Calls every handler and returns when all have run; a handler's exception reaches the caller.</summary>
        public static void FireEventSynchronously(Delegate eventDelegate, params object[] args)
        {
            if (eventDelegate == null)
            {
                return;
            }
            foreach (Delegate handler in eventDelegate.GetInvocationList())
            {
                ISynchronizeInvoke sync = handler.Target as ISynchronizeInvoke;
                try
                {
                    if (sync != null && CanMarshal(sync) && sync.InvokeRequired)
                    {
                        sync.Invoke(handler, args);
                    }
                    else
                    {
                        handler.DynamicInvoke(args);
                    }
                }
                catch (TargetInvocationException ex)
                {
                    if (ex.InnerException != null)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    }
                    throw;
                }
            }
        }

        /// <summary>Starts every handler without waiting for it; a handler's exception is traced.</summary>
        public static void FireEventAsynchronously(Delegate eventDelegate, params object[] args)
        {
            if (eventDelegate == null)
            {
                return;
            }
            foreach (Delegate handler in eventDelegate.GetInvocationList())
            {
                ISynchronizeInvoke sync = handler.Target as ISynchronizeInvoke;
                if (sync != null && CanMarshal(sync))
                {
                    sync.BeginInvoke(handler, args);
                }
                else
                {
                    Delegate h = handler;
                    ThreadPool.QueueUserWorkItem(delegate
                    {
                        try
                        {
                            h.DynamicInvoke(args);
                        }
                        catch (Exception ex)
                        {
                            Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                            Trace.WriteLine(inner.ToString(), "EventHelper");
                        }
                    });
                }
            }
        }

        /// <summary>A control can take calls from other threads only once its window exists.</summary>
        private static bool CanMarshal(ISynchronizeInvoke sync)
        {
            Control control = sync as Control;
            return control == null || (control.IsHandleCreated && !control.IsDisposed);
        }
    }
}
