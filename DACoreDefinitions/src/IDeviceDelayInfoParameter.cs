/*
 * Parameter that wraps device delay info as current and default values. The device type and
 * ordinal are read-only, while delay, retention time and the used flag are set directly.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDeviceDelayInfoParameter
    :  IParameter, ICloneable, IConvertibleValueContainer
    {
        IDeviceDelayInfo DefaultValue { get; set; }
        IDeviceDelayInfo Value { get; set; }
        DeviceType DeviceType { get; }
        int OrdinalNumber { get; }
        double Delay{get; set;}
        double RetentionTime { get; set;}
        bool Used { get; set;}
        /// <summary>
        /// Gives the retention time as a string, and DelayValueString gives the delay the same way.
        /// </summary>
        string RTValueString();
        string DelayValueString();
        bool Equals(IDeviceDelayInfoParameter other);
        IDeviceDelayInfoParameter Clone();
    }
}
