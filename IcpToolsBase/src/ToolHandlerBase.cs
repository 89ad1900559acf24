/*
 * Forwards tool state changes and execution requests to a wrapped IToolHandler, filling it on
 * first use through the overridable GetHandler when none was supplied or set. Disposing releases
 * the handler if it is disposable and clears the reference.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public class ToolHandlerBase : IDisposable
    {
        internal ToolHandlerBase()
        {
        }
        internal ToolHandlerBase(IToolHandler handler) : this()
        {
            m_handler = handler;
        }
        ~ToolHandlerBase()
        {
            // The finalizer passes false, so the handler is left untouched; only an explicit
            // Dispose call disposes it.
            Dispose(false);
        }
        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_handler is IDisposable)
                {
                    ((IDisposable)m_handler).Dispose();
                }
                // set the member variable to a null so that it can be
                // garbage collected 
                m_handler = null;
            }
        }
        #endregion // IDisposable Members

        #region Internal Methods called by each tool (UI) component 
        internal void SetState(IToolState tool, Object uiState)
        {
            if (m_handler == null)
            {
                // The base GetHandler returns this same null field, so nothing is forwarded unless
                // a subclass overrides it; the result is cached, and fetched again after Dispose
                // clears it.
                m_handler = GetHandler();
            }
            if (m_handler != null)
            {
                m_handler.SetState(tool, uiState);
            }
        }

        internal void Execute(IToolState tool, Object uiState)
        {
            if (m_handler == null)
            {
                m_handler = GetHandler();
            }
            if (m_handler != null)
            {
                m_handler.Execute(tool, uiState);
            }
        }
        internal virtual IToolHandler GetHandler()
        {
            return m_handler;
        }

        internal void SetHandler(IToolHandler handler)
        {
            m_handler = handler;
        }
        #endregion //Internal Tool methods

        #region Private Member Variables
        private IToolHandler m_handler;
        #endregion //PrivateMemberVariables
    }
}
