/*
 * Delay settings for one device, identified by device type and ordinal number, with a used flag,
 * delay and retention time.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDeviceDelayInfo : ICloneable
    {
        DeviceType DeviceType { get; }
        int OrdinalNumber {get;}
        bool Used{get; set;}
        double Delay{get; set;}
        double RT { get; set;}
        IDeviceDelayInfo Clone();
        bool Equals(IDeviceDelayInfo other);
    }
}
