namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class DataInfoReader
    {
        /// <summary>Opens the sample data file whose mass information is read.</summary>
        private void OpenData(string dataFullpath)
        {
            m_dataAccess = (IIcpDataAccess)IcpDataAccess.OpenSampleData(dataFullpath);
        }
    }
}
