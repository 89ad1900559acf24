using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{

    /// <summary>
    /// Event args for event FQOutlierEnabledChangeEventHandler.
    /// </summary>
    public class FQOutlierEnabledChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The category is a free string with no check against a known set, so null, empty or
        /// misspelt values reach handlers as given.
        /// </summary>
        private string m_category;
        private bool m_newValue;
        /// <summary>
        /// Contructor.
        /// </summary>
        /// <param name="category">The category applied to this change</param>
        /// <param name="newValue">NewValue</param>
        public FQOutlierEnabledChangeEventArgs(string category, bool newValue)
        {
            // The new value is the enabled state after the change, true meaning outlier checks for
            // the category are turned on.
            m_category = category;
            m_newValue = newValue;
        }

        /// <summary>
        /// Category
        /// </summary>
        public string Category
        {
            get { return m_category; }
        }

        /// <summary>
        /// New Value.
        /// </summary>
        public bool NewValue
        {
            get { return m_newValue; }
        }
    }
}
