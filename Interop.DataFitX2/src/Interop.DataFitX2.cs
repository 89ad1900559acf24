/*
 * Connects COM connection-point events from two regression objects to .NET delegates: one set of
 * types serves the single-variable regression and a parallel set serves the multiple-variable
 * regression. For each subscription, an event provider gets the event interface's connection point
 * from the source's container. It then creates a sink helper that implements that interface,
 * stores the caller's delegate in the helper's matching field, registers the helper with Advise
 * and keeps the returned cookie. When the source raises an event, it calls that method on every
 * advised helper, and a helper forwards the call only if its own delegate for that event is set.
 * Removing a handler unregisters the first helper holding an equal delegate, and after the last
 * helper is removed the connection point is released. All add and remove calls lock the provider
 * instance, which guards the shared helper list and connection point.
 */
namespace DataFitX2
{
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Exposes no class interface of its own, so COM reaches it only through the implemented event
    /// interface, and the type library flag hides it from browsing tools.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __NonlinearRegression_SinkHelper : __NonlinearRegression
    {
        /// <summary>
        /// Each add_ method creates a new helper and sets exactly one of these five delegate
        /// fields, so on any helper four of them stay null and those callbacks are ignored.
        /// </summary>
        public __NonlinearRegression_IterationCompleteEventHandler m_IterationCompleteDelegate;

        public __NonlinearRegression_EvaluateExternalEventHandler m_EvaluateExternalDelegate;

        public __NonlinearRegression_EvaluateExternalAltEventHandler m_EvaluateExternalAltDelegate;

        public __NonlinearRegression_DerivativeExternalEventHandler m_DerivativeExternalDelegate;

        public __NonlinearRegression_DerivativeExternalAltEventHandler m_DerivativeExternalAltDelegate;

        /// <summary>
        /// Holds the cookie returned by Advise for this helper; remove_ passes it back to Unadvise,
        /// so it must stay with the helper for as long as the helper is in the provider's list.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Cancel is passed by reference through to the handler, so a value the handler assigns is
        /// what the COM caller sees when the call returns; with no handler, Cancel comes back
        /// unchanged.
        /// </summary>
        public void IterationComplete(int Iteration, double Resid_Error_Value, ref bool Cancel)
        {
            if (this.m_IterationCompleteDelegate != null)
            {
                this.m_IterationCompleteDelegate(Iteration, Resid_Error_Value, ref Cancel);
            }
        }

        /// <summary>
        /// Forwards the parameter array and one independent value; the handler is expected to write
        /// Dependent_Value, and if this helper has no such delegate, Dependent_Value and Cancel
        /// keep whatever the caller passed.
        /// </summary>
        public void EvaluateExternal(ref Array P, double Independent_Value, ref double Dependent_Value, ref bool Cancel)
        {
            if (this.m_EvaluateExternalDelegate != null)
            {
                this.m_EvaluateExternalDelegate(ref P, Independent_Value, ref Dependent_Value, ref Cancel);
            }
        }

        /// <summary>
        /// Same as EvaluateExternal except the parameters arrive as object rather than Array, so
        /// the handler must cast P itself before reading it.
        /// </summary>
        public void EvaluateExternalAlt(ref object P, double Independent_Value, ref double Dependent_Value, ref bool Cancel)
        {
            if (this.m_EvaluateExternalAltDelegate != null)
            {
                this.m_EvaluateExternalAltDelegate(ref P, Independent_Value, ref Dependent_Value, ref Cancel);
            }
        }

        /// <summary>
        /// Deriv is a by-ref Array that the handler fills; the assignment flows back to the caller
        /// through the ref parameter.
        /// </summary>
        public void DerivativeExternal(ref Array P, double Independent_Value, ref Array Deriv, ref bool Cancel)
        {
            if (this.m_DerivativeExternalDelegate != null)
            {
                this.m_DerivativeExternalDelegate(ref P, Independent_Value, ref Deriv, ref Cancel);
            }
        }

        /// <summary>
        /// Object-typed counterpart of DerivativeExternal; both P and Deriv are untyped and must be
        /// cast by the handler.
        /// </summary>
        public void DerivativeExternalAlt(ref object P, double Independent_Value, ref object Deriv, ref bool Cancel)
        {
            if (this.m_DerivativeExternalAltDelegate != null)
            {
                this.m_DerivativeExternalAltDelegate(ref P, Independent_Value, ref Deriv, ref Cancel);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, in practice the event provider's add_ methods,
        /// creates helpers; all six fields start at their defaults until Advise and the add_ method
        /// fill them.
        /// </summary>
        internal __NonlinearRegression_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_IterationCompleteDelegate = null;
            this.m_EvaluateExternalDelegate = null;
            this.m_EvaluateExternalAltDelegate = null;
            this.m_DerivativeExternalDelegate = null;
            this.m_DerivativeExternalAltDelegate = null;
        }
    }

    sealed partial class __NonlinearRegression_EventProvider : __NonlinearRegression_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init to look up the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by all five events; it is null before the first add and again after the last
        /// helper is removed, and remove_ treats null as "nothing subscribed".
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; each add_ method checks it to decide whether Init must run
        /// first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only while m_ConnectionPoint is null, so the lookup happens on the first
        /// subscription and again after a full teardown, and each run starts a fresh, empty helper
        /// list.
        /// </summary>
        private void Init()
        {
            Guid IID_Events = new Guid("86e187bf-9687-44de-9446-76e6e06f7db7");
            // Asks the container for the connection point of the fixed event interface id; every
            // helper later advised here must implement that interface.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_Events, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public void add_IterationComplete(__NonlinearRegression_IterationCompleteEventHandler handler)
        {
            // Locks on the provider instance so concurrent add and remove calls cannot interleave
            // while the list and connection point are changing; the finally block below always
            // releases the lock.
            System.Threading.Monitor.Enter(this);
            try {
                // Lazy connection: the first subscription of any of the five events performs the
                // lookup.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // One helper per subscription, so adding the same handler twice creates two
                // helpers, two cookies and two calls per event.
                __NonlinearRegression_SinkHelper helper = new __NonlinearRegression_SinkHelper();
                int cookie = 0;
                // Advise runs before the delegate is stored, so a callback that arrives in between
                // finds a null delegate and does nothing instead of failing.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_IterationCompleteDelegate = handler;
                // The helper joins the list only after Advise succeeds; if Advise throws, the
                // helper is dropped and the list is unchanged.
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one subscription for this event, matched by delegate equality; an unknown
        /// handler or an empty provider leaves everything as it was.
        /// </summary>
        public void remove_IterationComplete(__NonlinearRegression_IterationCompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                // A null list means no add ran since construction or the last teardown, so there
                // is nothing to unregister.
                if (m_aEventSinkHelpers != null)
                {
                    // count is read before the loop, and the loop breaks right after RemoveAt, so
                    // the count that is now stale is never used to index the list again.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NonlinearRegression_SinkHelper helper = (__NonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate.Equals matches on the same target and method (or the same
                        // invocation list), so a new delegate built from the same method on the
                        // same object still matches.
                        if (helper.m_IterationCompleteDelegate != null && helper.m_IterationCompleteDelegate.Equals(handler))
                        {
                            // The helper is taken out of the list first, then its cookie tells the
                            // connection point which sink to drop.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Tests the size before removal: with helpers A and B, removing A sees
                            // count 2 and keeps the connection; removing B then sees count 1, so
                            // the connection point is released and both fields are reset.
                            if (count <= 1)
                            {
                            // Releases this wrapper's reference to the connection point; setting
                            // both fields to null below makes the next add call Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            // Stops after the first match, so a handler added twice needs two
                            // remove calls before it stops receiving events.
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscription steps as add_IterationComplete, but the handler goes into
        /// m_EvaluateExternalDelegate, so only EvaluateExternal calls reach it.
        /// </summary>
        public void add_EvaluateExternal(__NonlinearRegression_EvaluateExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __NonlinearRegression_SinkHelper helper = new __NonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EvaluateExternalDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Scans the shared list only for helpers whose EvaluateExternal delegate matches; because
        /// the list holds all five event kinds, the connection stays open while any other event
        /// still has a helper.
        /// </summary>
        public void remove_EvaluateExternal(__NonlinearRegression_EvaluateExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NonlinearRegression_SinkHelper helper = (__NonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_EvaluateExternalDelegate != null && helper.m_EvaluateExternalDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the handler in m_EvaluateExternalAltDelegate on a new, separately advised helper.
        /// </summary>
        public void add_EvaluateExternalAlt(__NonlinearRegression_EvaluateExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __NonlinearRegression_SinkHelper helper = new __NonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EvaluateExternalAltDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches on m_EvaluateExternalAltDelegate only; a helper subscribed for another event is
        /// never removed here, even if it holds the same method.
        /// </summary>
        public void remove_EvaluateExternalAlt(__NonlinearRegression_EvaluateExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NonlinearRegression_SinkHelper helper = (__NonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_EvaluateExternalAltDelegate != null && helper.m_EvaluateExternalAltDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a derivative handler; as with the other events, Init runs first if the
        /// connection point is null.
        /// </summary>
        public void add_DerivativeExternal(__NonlinearRegression_DerivativeExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __NonlinearRegression_SinkHelper helper = new __NonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DerivativeExternalDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Teardown follows the same count rule: the connection point is released only when this
        /// removal empties the whole list, whichever events were subscribed.
        /// </summary>
        public void remove_DerivativeExternal(__NonlinearRegression_DerivativeExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NonlinearRegression_SinkHelper helper = (__NonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_DerivativeExternalDelegate != null && helper.m_DerivativeExternalDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Last of the five subscription methods for this provider; the handler goes into
        /// m_DerivativeExternalAltDelegate.
        /// </summary>
        public void add_DerivativeExternalAlt(__NonlinearRegression_DerivativeExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __NonlinearRegression_SinkHelper helper = new __NonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DerivativeExternalAltDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose m_DerivativeExternalAltDelegate equals the handler and
        /// unregisters its cookie.
        /// </summary>
        public void remove_DerivativeExternalAlt(__NonlinearRegression_DerivativeExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NonlinearRegression_SinkHelper helper = (__NonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_DerivativeExternalAltDelegate != null && helper.m_DerivativeExternalAltDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast runs at construction, so an object that does not support the container
        /// interface fails here with InvalidCastException rather than at the first subscription.
        /// </summary>
        public __NonlinearRegression_EventProvider(object container) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Calls this class's Finalize method directly, then tells the garbage collector not to run
        /// the finalizer for this instance again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Multi-variable counterpart of the first sink helper; it hides its class interface and is
    /// visible to COM only through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __MultipleNonlinearRegression_SinkHelper : __MultipleNonlinearRegression
    {
        /// <summary>
        /// As in the single-variable helper, each add_ method sets exactly one of these five
        /// delegates on a new helper.
        /// </summary>
        public __MultipleNonlinearRegression_IterationCompleteEventHandler m_IterationCompleteDelegate;

        public __MultipleNonlinearRegression_EvaluateExternalEventHandler m_EvaluateExternalDelegate;

        public __MultipleNonlinearRegression_EvaluateExternalAltEventHandler m_EvaluateExternalAltDelegate;

        public __MultipleNonlinearRegression_DerivativeExternalEventHandler m_DerivativeExternalDelegate;

        public __MultipleNonlinearRegression_DerivativeExternalAltEventHandler m_DerivativeExternalAltDelegate;

        /// <summary>
        /// The cookie from Advise; remove_ passes it to Unadvise to drop this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards the iteration number and the residual error value; a value the handler assigns
        /// to Cancel flows back to the caller.
        /// </summary>
        public void IterationComplete(int Iteration, double Resid_Error_Value, ref bool Cancel)
        {
            if (this.m_IterationCompleteDelegate != null)
            {
                this.m_IterationCompleteDelegate(Iteration, Resid_Error_Value, ref Cancel);
            }
        }

        /// <summary>
        /// Unlike the single-variable form, Independent_Value is a by-ref Array carrying one value
        /// per independent variable; the handler writes Dependent_Value.
        /// </summary>
        public void EvaluateExternal(ref Array P, ref Array Independent_Value, ref double Dependent_Value, ref bool Cancel)
        {
            if (this.m_EvaluateExternalDelegate != null)
            {
                this.m_EvaluateExternalDelegate(ref P, ref Independent_Value, ref Dependent_Value, ref Cancel);
            }
        }

        /// <summary>
        /// Object-typed form of EvaluateExternal; P and Independent_Value must be cast by the
        /// handler.
        /// </summary>
        public void EvaluateExternalAlt(ref object P, ref object Independent_Value, ref double Dependent_Value, ref bool Cancel)
        {
            if (this.m_EvaluateExternalAltDelegate != null)
            {
                this.m_EvaluateExternalAltDelegate(ref P, ref Independent_Value, ref Dependent_Value, ref Cancel);
            }
        }

        /// <summary>
        /// Receives the parameter array and the array of independent values, and fills Deriv by
        /// reference.
        /// </summary>
        public void DerivativeExternal(ref Array P, ref Array Independent_Value, ref Array Deriv, ref bool Cancel)
        {
            if (this.m_DerivativeExternalDelegate != null)
            {
                this.m_DerivativeExternalDelegate(ref P, ref Independent_Value, ref Deriv, ref Cancel);
            }
        }

        /// <summary>
        /// Untyped counterpart of DerivativeExternal for callers that receive object-typed
        /// arguments.
        /// </summary>
        public void DerivativeExternalAlt(ref object P, ref object Independent_Value, ref object Deriv, ref bool Cancel)
        {
            if (this.m_DerivativeExternalAltDelegate != null)
            {
                this.m_DerivativeExternalAltDelegate(ref P, ref Independent_Value, ref Deriv, ref Cancel);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates these helpers; every field starts at its default
        /// until an add_ method fills it.
        /// </summary>
        internal __MultipleNonlinearRegression_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_IterationCompleteDelegate = null;
            this.m_EvaluateExternalDelegate = null;
            this.m_EvaluateExternalAltDelegate = null;
            this.m_DerivativeExternalDelegate = null;
            this.m_DerivativeExternalAltDelegate = null;
        }
    }

    sealed partial class __MultipleNonlinearRegression_EventProvider : __MultipleNonlinearRegression_Event, IDisposable
    {
        /// <summary>
        /// Same three-part state as the single-variable provider: container, shared helper list and
        /// lazily obtained connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up this provider's own event interface id, so these helpers must implement the
        /// multiple-regression event interface.
        /// </summary>
        private void Init()
        {
            Guid IID_Events = new Guid("2e3c9e9f-0404-4256-a84e-adcfde82fa5e");
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_Events, out m_ConnectionPoint);
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Creates and advises one helper per call; the first call on a disconnected provider runs
        /// Init first.
        /// </summary>
        public void add_IterationComplete(__MultipleNonlinearRegression_IterationCompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __MultipleNonlinearRegression_SinkHelper helper = new __MultipleNonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_IterationCompleteDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper with an equal IterationComplete delegate; null list or no match
        /// changes nothing.
        /// </summary>
        public void remove_IterationComplete(__MultipleNonlinearRegression_IterationCompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    // count is the list size before removal, and the break right after RemoveAt
                    // keeps the stale value from being used again.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __MultipleNonlinearRegression_SinkHelper helper = (__MultipleNonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_IterationCompleteDelegate != null && helper.m_IterationCompleteDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // True only when the removed helper was the last in the list, for
                            // example the single remaining subscription of any event; then the
                            // connection point is released and reset so the next add looks it up
                            // again.
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Puts the handler in m_EvaluateExternalDelegate of a new helper, advised before the
        /// delegate is stored, which a null check in the helper makes harmless.
        /// </summary>
        public void add_EvaluateExternal(__MultipleNonlinearRegression_EvaluateExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __MultipleNonlinearRegression_SinkHelper helper = new __MultipleNonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EvaluateExternalDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matches only EvaluateExternal delegates; helpers for the other four events stay advised.
        /// </summary>
        public void remove_EvaluateExternal(__MultipleNonlinearRegression_EvaluateExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __MultipleNonlinearRegression_SinkHelper helper = (__MultipleNonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_EvaluateExternalDelegate != null && helper.m_EvaluateExternalDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other add_ methods, storing into m_EvaluateExternalAltDelegate.
        /// </summary>
        public void add_EvaluateExternalAlt(__MultipleNonlinearRegression_EvaluateExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __MultipleNonlinearRegression_SinkHelper helper = new __MultipleNonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EvaluateExternalAltDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes one matching EvaluateExternalAlt subscription; duplicates need one call each.
        /// </summary>
        public void remove_EvaluateExternalAlt(__MultipleNonlinearRegression_EvaluateExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __MultipleNonlinearRegression_SinkHelper helper = (__MultipleNonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_EvaluateExternalAltDelegate != null && helper.m_EvaluateExternalAltDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a derivative handler with its own helper and cookie.
        /// </summary>
        public void add_DerivativeExternal(__MultipleNonlinearRegression_DerivativeExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __MultipleNonlinearRegression_SinkHelper helper = new __MultipleNonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DerivativeExternalDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises the first helper with an equal DerivativeExternal delegate, and releases the
        /// connection point if it was the last helper.
        /// </summary>
        public void remove_DerivativeExternal(__MultipleNonlinearRegression_DerivativeExternalEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __MultipleNonlinearRegression_SinkHelper helper = (__MultipleNonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_DerivativeExternalDelegate != null && helper.m_DerivativeExternalDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Final subscription method; the handler goes into m_DerivativeExternalAltDelegate.
        /// </summary>
        public void add_DerivativeExternalAlt(__MultipleNonlinearRegression_DerivativeExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                __MultipleNonlinearRegression_SinkHelper helper = new __MultipleNonlinearRegression_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DerivativeExternalAltDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search, unadvise and teardown sequence as the other remove_ methods, keyed on
        /// m_DerivativeExternalAltDelegate.
        /// </summary>
        public void remove_DerivativeExternalAlt(__MultipleNonlinearRegression_DerivativeExternalAltEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __MultipleNonlinearRegression_SinkHelper helper = (__MultipleNonlinearRegression_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_DerivativeExternalAltDelegate != null && helper.m_DerivativeExternalAltDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            } finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Casting here makes a source without the container interface fail with
        /// InvalidCastException before any subscription is attempted.
        /// </summary>
        public __MultipleNonlinearRegression_EventProvider(object container) {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        /// <summary>
        /// Calls Finalize directly, then suppresses the collector's own finalization of this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
