using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Class to store the informantion necessary when plotting data
    /// </summary>
    class DataNecessaryToPlot
    {
        /// <summary>
        /// The path starts as an empty string rather than null, so callers can read it before it is
        /// set.
        /// </summary>
        private string m_dataFullPathName;
        private System.Drawing.Color m_plotColor;
        private bool m_targetCompound;
        private int m_paneID;
   
        private int m_mass;
        private int m_tuneStep;

        /// <summary>
        /// default constructor
        /// </summary>
        public DataNecessaryToPlot()
        {
            m_dataFullPathName = string.Empty;
            // Black is the plot color used until a caller picks another one.
            m_plotColor = System.Drawing.Color.Black;
            // Pane ID starts at -1 so a new instance is not tied to any pane until one is
            // assigned; valid panes are 0, 1, 2 and up.
            m_paneID = -1;
            m_targetCompound = false;
            m_mass = 0;
            // Tune step also starts at -1, meaning no tune step has been chosen yet, while mass
            // starts at 0.
            m_tuneStep = -1;

        }

        /// <summary>
        /// Mass
        /// </summary>
        public int Mass
        {
            get { return m_mass; }
            set { m_mass = value; }
        }

        /// <summary>
        /// Tune step
        /// </summary>
        public int TuneStep
        {
            get { return m_tuneStep; }
            set { m_tuneStep = value; }
        }


        /// <summary>
        /// Full path name of file containing chromatogram data
        /// </summary>
        public string DataFullPathName
        {
            get { return m_dataFullPathName; }
            set { m_dataFullPathName = value; }
        }

        /// <summary>
        /// Line plot color
        /// </summary>
        public Color PlotColor
        {
            get { return m_plotColor; }
            set { m_plotColor = value; }
        }

        /// <summary>
        /// Pane ID for plotting
        /// ex. 0, 1, 2,...  
        /// </summary>
        public int PneID
        {
            get { return m_paneID; }
            set { m_paneID = value; }
        }

        /// <summary>
        /// QualQuant type
        /// true : the data was set with Target type compound(s)
        /// false : the data was setwith Reference type compound(s)
        /// </summary>
        public bool TargetCompound
        {
            get { return m_targetCompound; }
            set { m_targetCompound = value; }
        }
    }
}
