/*
 * Carries the selected IDataItem array for a selection-change event.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// SelectionChangedEvnetArgs
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the caller's array reference, so later changes to that array show through
        /// SelectedItems; null is stored as is.
        /// </summary>
        private IDataItem[] m_SelectedItems;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="items"></param>
        public SelectionChangedEventArgs(IDataItem[] items)
        {
            this.m_SelectedItems = items;
        }

        /// <summary>
        /// SelectedItems property
        /// </summary>
        public IDataItem[] SelectedItems
        {
            get { return m_SelectedItems; }
        }

    }
}
