using System;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Where a data object comes from: the sample data folder (SourcePath) and the device that
    /// recorded it.
    /// </summary>
    [Serializable]
    public class AcqDataSource : IAcqDataSource
    {
        private DataSourceType m_dataSourceType;
        private string m_sourcePath = string.Empty;
        private int m_analysisNumber;
        private int m_deviceId;
        private DeviceType m_deviceType;
        private int m_deviceNumber;
        private string m_deviceName = string.Empty;
        private bool m_checkingSuspended;

        public DataSourceType DataSourceType { get { return m_dataSourceType; } set { m_dataSourceType = value; } }

        public string SourcePath
        {
            get { return m_sourcePath; }
            set { m_sourcePath = value ?? string.Empty; }
        }

        /// <summary>The sample folder name, e.g. "Sample1.d".</summary>
        public string SourceName
        {
            get { return Path.GetFileName(m_sourcePath.TrimEnd('/', '\\')); }
        }

        /// <summary>The sample folder name without its extension.</summary>
        public string SourceTitle
        {
            get { return Path.GetFileNameWithoutExtension(SourceName); }
        }

        /// <summary>The folder holding the sample folder (the batch folder).</summary>
        public string BatchDirName
        {
            get { return Path.GetDirectoryName(m_sourcePath.TrimEnd('/', '\\')) ?? string.Empty; }
        }

        public string DataDirName
        {
            get { return SourceName; }
        }

        public int AnalysisNumber { get { return m_analysisNumber; } set { m_analysisNumber = value; } }
        public int DeviceId { get { return m_deviceId; } set { m_deviceId = value; } }
        public DeviceType DeviceType { get { return m_deviceType; } set { m_deviceType = value; } }
        public int DeviceNumber { get { return m_deviceNumber; } set { m_deviceNumber = value; } }
        public string DeviceName { get { return m_deviceName; } set { m_deviceName = value; } }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("DataSource");
            writer.WriteElementString("DataSourceType", m_dataSourceType.ToString());
            writer.WriteElementString("SourcePath", m_sourcePath);
            writer.WriteElementString("DeviceName", m_deviceName);
            writer.WriteElementString("DeviceType", m_deviceType.ToString());
            writer.WriteElementString("DeviceNumber", m_deviceNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }

        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }

        public AcqDataSource Clone() { return (AcqDataSource)MemberwiseClone(); }
        object ICloneable.Clone() { return Clone(); }
    }
}
