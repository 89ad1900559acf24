/*
 * Extends ErrorProvider so it also keeps a record of messages keyed by control name, raises
 * MessageChangeEvent when that record is touched, and exposes one message through MessageString.
 * SetError and Clear hide the base members with new, so calls made through an ErrorProvider-typed
 * reference skip both the record and the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class CoreUIErrorProvider : ErrorProvider
    {
        private Dictionary<string, string> m_myDictionary = new Dictionary<string, string>();

        public CoreUIErrorProvider(ContainerControl parentControl)
            : base(parentControl)
        {
        }

        /// <summary>
        /// The event fires only if the record held entries, so clearing an already empty provider
        /// stays silent.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            if (m_myDictionary.Count > 0)
            {
                m_myDictionary.Clear();
                FireMessageChangeEvent(new EventArgs());
            }
        }

        /// <summary>
        /// Entries are keyed by control.Name, so two controls with the same name share one entry.
        /// An empty or null message for a known name removes its entry. For an unknown name it
        /// returns with no event. Setting the same text again still fires the event.
        /// </summary>
        public new void SetError(Control control, string message)
        {
            base.SetError(control, message);
            if (m_myDictionary.ContainsKey(control.Name))
            {
                // A null message is treated like an empty one.
                if (string.IsNullOrEmpty(message))
                {
                    m_myDictionary.Remove(control.Name);
                    FireMessageChangeEvent(new EventArgs());
                }
                else
                {
                    m_myDictionary[control.Name] = message;
                    FireMessageChangeEvent(new EventArgs());
                }
            }
            else
            {
                if (string.IsNullOrEmpty(message))
                {
                    return;
                }
                m_myDictionary.Add(control.Name, message);
                FireMessageChangeEvent(new EventArgs());
            }
        }
        private event EventHandler m_messageChangeEvent;
        public event EventHandler MessageChangeEvent
        {
            add { m_messageChangeEvent += value; }
            remove { m_messageChangeEvent -= value; }
        }

        protected void FireMessageChangeEvent(EventArgs e)
        {
            try
            {
                EventHelper.FireEventSynchronously(m_messageChangeEvent, new object[] { this, e });
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first value in dictionary enumeration order, or an empty string when no
        /// message is recorded.
        /// </summary>
        public string MessageString
        {
            get 
            {
                foreach (string myErrorMessage in m_myDictionary.Values)
                {
                    return myErrorMessage;
                }
                return string.Empty;
            }
        }
    }


}
