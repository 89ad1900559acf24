using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// ValidationSetEventArgs
    /// </summary>
    public class ValidationSetEventArgs : EventArgs
    {
        /// <summary>
        /// Key of the parameter whose validation set changed; stored as given, null included.
        /// </summary>
        private string m_usageKey;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="usageKey"></param>
        public ValidationSetEventArgs(string usageKey)
        {
            this.m_usageKey = usageKey;
        }

        /// <summary>
        /// ValidatedParameterUsageKey propoerty
        /// </summary>
        public string ValidatedParameterUsageKey
        {
            get { return m_usageKey; }
        }
    }

    /// <summary>
    /// ValueChangeEventArgs
    /// </summary>
    public class ValueChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Key of the parameter whose value changed; stored as given, with no check.
        /// </summary>
        private string m_usageKey;
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="usageKey"></param>
        public ValueChangeEventArgs(string usageKey)
        {
            this.m_usageKey = usageKey;
        }

        /// <summary>
        /// UsageKey property
        /// </summary>
        public string UsageKey
        {
            get { return m_usageKey; }
        }
    }

    /// <summary>
    /// ParameterChangedEventArgs
    /// </summary>
    public class ParameterChangedEventArgs : EventArgs
    {
        // Members
        string[] m_changedParameterUsageKeys;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="changedParameterUsageKeys"></param>
        public ParameterChangedEventArgs(string[] changedParameterUsageKeys)
        {
            // The array is kept as passed, so later changes by the caller show through the
            // property.
            this.m_changedParameterUsageKeys = changedParameterUsageKeys;
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="changedParameterUsageKey"></param>
        public ParameterChangedEventArgs(string changedParameterUsageKey)
        {
            // Wraps a single key so handlers always read an array.
            this.m_changedParameterUsageKeys = new string[1];
            this.m_changedParameterUsageKeys[0] = changedParameterUsageKey;
        }

        /// <summary>
        /// ChangedParameterUsageKeys property
        /// </summary>
        public string[] ChangedParameterUsageKeys
        {
            get { return m_changedParameterUsageKeys; }
        }
    }
}
