using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The handlers of several events, each kept under its own key object. PresentationState,
    /// DataNavigator and EditMethodState store their events here and raise them through
    /// PresentationState.FireEvent.
    /// </summary>
    public sealed class EventHandlerSet : IDisposable
    {
        private readonly object m_lock = new object();
        private Dictionary<object, Delegate> m_handlers = new Dictionary<object, Delegate>();

        public void AddHandler(object key, Delegate value)
        {
            lock (m_lock)
            {
                Delegate current;
                m_handlers.TryGetValue(key, out current);
                m_handlers[key] = Delegate.Combine(current, value);
            }
        }

        public void RemoveHandler(object key, Delegate value)
        {
            lock (m_lock)
            {
                Delegate current;
                if (m_handlers.TryGetValue(key, out current))
                {
                    current = Delegate.Remove(current, value);
                    if (current == null)
                    {
                        m_handlers.Remove(key);
                    }
                    else
                    {
                        m_handlers[key] = current;
                    }
                }
            }
        }

        /// <summary>
        /// The handlers added under the key, in the order they were added; null when there are none.
        /// </summary>
        public Delegate[] GetInvocationList(object key)
        {
            lock (m_lock)
            {
                Delegate current;
                if (!m_handlers.TryGetValue(key, out current) || current == null)
                {
                    return null;
                }
                return current.GetInvocationList();
            }
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                m_handlers.Clear();
            }
        }
    }
}
