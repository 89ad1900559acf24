using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Contains error messages generated from validating a method.
    /// </summary>
    public partial class MethodErrorListCtrl : UserControl
    {
        /// <summary>
        /// Help mapping for this control; created in the constructor after the designer has built
        /// the grid, released and nulled in Dispose.
        /// </summary>
        private ControlHelpMap m_helpMap;

        #region constructors
        public MethodErrorListCtrl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Created after InitializeComponent so the child controls it may look up already
            // exist.
            m_helpMap = new ControlHelpMap(this, 25005);
        }
        #endregion
        #region public methods
        public void SetPresentationState(PresentationState state)
        {
            m_grid.SetPresentationState(state);
        }

        /// <summary>
        /// Passes the messages straight to the inner grid; this control keeps no copy.
        /// </summary>
        public void SetMessages(IEnumerable<MethodValidationMessage> messages)
        {
            m_grid.SetMessages(messages);
        }
        #endregion

        #region protected methods
        #region PROTECTED METHOD - Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            // Nulling after Dispose keeps a second Dispose call from releasing the help map twice.
            if (disposing && (m_helpMap != null))
            {
                m_helpMap.Dispose();
                m_helpMap = null;
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion
    }
}
