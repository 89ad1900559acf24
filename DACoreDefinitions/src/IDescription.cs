/*
 * Base data description that gives the compound mining algorithm, data source and read-only delay
 * time, and supports XML output, cloning and unit conversion.
 */
using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDescription : IConsistency, ICloneable, IConvertibleValueContainer
    {
        CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }
        IDataSource DataSource { get; set; }
        IDescription Clone();
        void WriteXml(XmlWriter writer);
        double DelayTime { get; }
    }
}
