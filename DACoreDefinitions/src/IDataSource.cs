using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This is the interface of the object Datasource
    /// </summary>
    public interface IDataSource : IConsistency, ICloneable
    {
        /// <summary>
        /// The DataSource type
        /// </summary>
        DataSourceType DataSourceType { get; set; }

        /// <summary>
        /// The datasource path
        /// </summary>
        string SourcePath { get; set; }

        /// <summary>
        /// Read only reference to the data source name, i.e, 
        /// the host file name.
        /// </summary>
        string SourceName { get; }

        /// <summary>
        /// Read-only property that contains the description or alias of
        /// the test data source.
        /// </summary>
        string SourceTitle { get; }

        /// <summary>
        /// Writes the source description as XML.
        /// </summary>
        void WriteXml(XmlWriter writer);
    }
}
