namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The QC group and QC sample of the grid's active row; -1 while no row is active.
    /// </summary>
    internal class SampleNavigator
    {
        private short m_groupID = -1;
        private short m_sampleID = -1;

        internal short GroupID
        {
            get { return m_groupID; }
        }

        internal short SampleID
        {
            get { return m_sampleID; }
        }

        internal void NavigateChange(short groupID, short sampleID)
        {
            m_groupID = groupID;
            m_sampleID = sampleID;
        }
    }
}
