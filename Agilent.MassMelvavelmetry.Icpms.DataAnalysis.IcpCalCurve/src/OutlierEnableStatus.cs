namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Store outlier enable status, all stored data here will not be serialized
    /// </summary>
    internal class OutlierEnableStatus
    {
        /// <summary>store whether distribute equally uncertainty outlier is enabled</summary>
        private bool m_curveFitR;

        /// <summary>store whether spike recoveries uncertainty outlier is enabled</summary>
        private bool m_curveOutOfRange;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlierEnableStatus"/> class.
        /// </summary>
        public OutlierEnableStatus()
        {
            this.m_curveFitR = false;
            this.m_curveOutOfRange = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether spike recoveries uncertainty outlier is enabled
        /// </summary>
        /// <value>whether spike recoveries uncertainty outlier is enabled</value>
        public bool CurveOutOfRange
        {
            get { return this.m_curveOutOfRange; }
            set { this.m_curveOutOfRange = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether distribute equally uncertainty outlier is enabled
        /// </summary>
        /// <value>whether distribute equally uncertainty outlier is enabled</value>
        public bool CurveFitR
        {
            get { return this.m_curveFitR; }
            set { this.m_curveFitR = value; }
        }
    }
}
