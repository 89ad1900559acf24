using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;


using Agilent.MassMelvavelmetry.GUI.Plot;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This is the plot control derived from the core plot control, and used only by Data Analysis app.
    /// Some extra functions are put here that are used only by DA app.
    /// </summary>
    public class DAPlotControl : PlotControl
    {
        #region Event keys
        /// <summary>
        /// Shared key object identifying this control's PaneModeChanged handlers in the Events
        /// list; static so every instance uses the same key.
        /// </summary>
        private static Object EventKeyPaneModeChanged = new Object();
        #endregion

        /// <summary>
        /// Saved rows and columns per mode. Created lazily on the first mode change, so it stays
        /// null until then.
        /// </summary>
        private Dictionary<PaneMode, PaneModeDimension> m_dimensions;
        /// <summary>
        /// The outgoing mode's dimensions are stored under this key on the first switch, so List
        /// can be restored later.
        /// </summary>
        private PaneMode m_paneMode = PaneMode.List; // default to list mode.

        #region Constructors and Destructors
        public DAPlotControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clean up the dimension objects we have.
                if (m_dimensions != null)
                {
                    // Cleared and dropped on dispose; a mode change afterwards would build a new
                    // dictionary.
                    m_dimensions.Clear();
                    m_dimensions = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Designer initialization; no resources are applied.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #region Properties
        /// <summary>
        /// Whether the List mode is supported.
        /// this property is hidden to ProperyBrowser because we don't need users to set it
        /// from GUI.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool ListModeSupported
        {
            // Always reports false, and the setter ignores any value, so callers cannot turn List
            // mode on through this property.
            get { return false; }
            set { /* Not supported anymore*/ }
        }

        /// <summary>
        /// The main public part of the plot control's pane mode.
        /// The rows and columns per page are remembered for each mode and restored
        /// when switching back to it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public PaneMode PaneMode
        {
            get { return m_paneMode; }
            set 
            {
                // Setting the same mode does nothing: no save or restore, no repaint, no event.
                if (m_paneMode != value)
                {
                    if (m_dimensions == null)
                        m_dimensions = new Dictionary<PaneMode, PaneModeDimension>();

                    // record the dimension the current mode.
                    if (!m_dimensions.ContainsKey(m_paneMode))
                        m_dimensions.Add(m_paneMode, new PaneModeDimension());

                    // Save the outgoing mode's rows and columns before m_paneMode changes, since
                    // the key is the old mode.
                    m_dimensions[m_paneMode].NumRowsPerPage   = this.NumRowsPerPage;                   
                    m_dimensions[m_paneMode].NumColumnsPerPage = this.NumColumnsPerPage;

                    // A mode seen for the first time keeps the current rows and columns. Example:
                    // List at 2x3 switching to a new mode stays 2x3 there, and List gets 2x3 back
                    // when it returns.
                    m_paneMode = value;
                    if (m_dimensions.ContainsKey(m_paneMode))
                    {
                        this.NumRowsPerPage    = m_dimensions[m_paneMode].NumRowsPerPage;
                        this.NumColumnsPerPage = m_dimensions[m_paneMode].NumColumnsPerPage;
                    }
                  
                    // Repaint and notify only after the mode and restored dimensions are in place,
                    // so handlers read the new state.
                    this.Invalidate();
                    OnPaneModeChanged(System.EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Stored in the Events handler list rather than a field, keyed by EventKeyPaneModeChanged.
        /// </summary>
        public event EventHandler PaneModeChanged
        {
            add { Events.AddHandler(EventKeyPaneModeChanged, value); }
            remove { Events.RemoveHandler(EventKeyPaneModeChanged, value); }
        }

        protected virtual void OnPaneModeChanged(EventArgs e)
        {
            FireEvent(EventKeyPaneModeChanged, this, e);
        }

        #endregion

        #region Other Functions
        /// <summary>
        /// Calling this function copies the current page to clip board.
        /// This uses the static function from PaneDataObject class.
        /// </summary>
        public void CopyPageToClipboard()
        {
            PaneDataObject.PutPageImageOnClipboard(this);
        }
        #endregion

        #region Nested Classes
        /// <summary>
        /// Small structure to store the dimension of each mode.
        /// Only rows and columns are saved.
        /// </summary>
        private class PaneModeDimension
        {
            #region Private Members
            /// <summary>
            /// Int16, matching the NumRowsPerPage and NumColumnsPerPage values copied to and from
            /// the control.
            /// </summary>
            private Int16 m_numRowsPerPage;
            private Int16 m_numColumnsPerPage;
            #endregion

            #region Constructors
            internal PaneModeDimension() { }
            #endregion

            #region Private Properties
            internal Int16 NumRowsPerPage
            {
                get { return m_numRowsPerPage; }
                set { m_numRowsPerPage = value; }
            }

            internal Int16 NumColumnsPerPage
            {
                get { return m_numColumnsPerPage; }
                set { m_numColumnsPerPage = value; }
            }
            #endregion
        }
        #endregion
    }
}
