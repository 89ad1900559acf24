/*
 * Holds one column's name, hidden flag and caption for BandConfig, which creates, copies and
 * disposes these objects. SetDefault reads the flag and caption from GridConfiguration, and
 * CopyFrom copies them but not the name. Hidden has no setter, so only these two methods change
 * it.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Represents an UltraGridColumn
    /// </summary>
    public class ColumnConfig
    {
        #region Instance Variables

        private string m_name;
        private bool m_hidden;
        private string m_caption;

        #endregion

        #region Constructors

        public ColumnConfig(string name)
        {
            Icpms.ObjectTrack.Created(this);
            this.m_name = name;
        }
        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~ColumnConfig()
        {
            Icpms.ObjectTrack.Finalized(this);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Only reports disposal to ObjectTrack and cancels finalization; the object holds nothing
        /// else to release.
        /// </summary>
        internal void Dispose()
        {
            Icpms.ObjectTrack.Disposed(this);
            GC.SuppressFinalize(this);
			
        }
        #endregion
        #region Public Properties

        public string Name
        {
            get { return this.m_name; }
        }

        public bool Hidden
        {
            get { return m_hidden; }
        }

        public string Caption
        {
            get { return this.m_caption; }
            set { this.m_caption = value; }
        }

        #endregion

        #region Copy OP

        public void CopyFrom(ColumnConfig config)
        {
            this.m_hidden = config.m_hidden;
            this.m_caption = config.m_caption;
        }

        #endregion

        #region Defaults
        public void SetDefault(string sectionName, string bandName, System.Data.DataColumn column)
        {
            // The hidden flag is looked up by band name alone, while the caption lookup also uses
            // the section name.
            m_hidden = GridConfiguration.IsColumnHidden(bandName, m_name);
			m_caption = GridConfiguration.GetColumnCaption(sectionName, bandName, m_name);
        }

        #endregion
    }
}
