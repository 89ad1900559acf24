/*
 * Extends a data source with batch and data directory names, an analysis number, and settable
 * device id, type, number and name.
 */
using System;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IAcqDataSource : IDataSource, ICloneable
    {
        string BatchDirName { get; }
        string DataDirName { get; }
        int AnalysisNumber { get; set; }
        int DeviceId { get; set; }
        DeviceType DeviceType { get; set;}
        int DeviceNumber { get; set; }
        string DeviceName { get; set; }
    }
}
