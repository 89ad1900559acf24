namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;

    /// <summary>
    /// Business logic layers can register to event to get new analysis mode
    /// and some properties of a method.
    /// </summary>
    public class AnalysisModeChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Assigned only in the constructors, so listeners see the same values for the whole event.
        /// </summary>
        private string m_analysismode;
        /// <summary>
        /// True whenever the one-argument constructor is used.
        /// </summary>
        private bool m_isEditingMethod;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:AnalysisModeChangeEventArgs"/> class.
        /// </summary>
        /// <param name="analysisMode">The analysis mode.</param>
        public AnalysisModeChangeEventArgs(string analysisMode) : this(analysisMode, true)            
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:AnalysisModeChangeEventArgs"/> class.
        /// </summary>
        /// <param name="analysisMode">The analysis mode.</param>
        /// <param name="isEditingMethod">if set to <c>true</c> [is editing method].</param>
        public AnalysisModeChangeEventArgs(string analysisMode, bool isEditingMethod)
        {
            // Stored as given, without checks, so a null or empty mode reaches listeners
            // unchanged.
            m_analysismode = analysisMode;
            m_isEditingMethod = isEditingMethod;
        }

        #region Properties

        /// <summary>
        /// Gets the new analysis mode.
        /// </summary>
        /// <value>
        /// The new analysis mode.
        /// </value>
        public string NewAnalysisMode
        {
            get
            {
                return m_analysismode;
            }
        }        

        #endregion
    }
}
