using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The delay of one device (type and ordinal number): the retention time a marker peak shows on
    /// it, the delay in minutes added to its x values, and whether that delay is used.
    /// </summary>
    [Serializable]
    public class DeviceDelayInfo : IDeviceDelayInfo
    {
        private readonly DeviceType m_deviceType;
        private readonly int m_ordinalNumber;
        private bool m_used;
        private double m_delay;
        private double m_rt;

        public DeviceDelayInfo(DeviceType deviceType, int ordinalNumber)
        {
            m_deviceType = deviceType;
            m_ordinalNumber = ordinalNumber;
        }

        public DeviceType DeviceType
        {
            get { return m_deviceType; }
        }

        public int OrdinalNumber
        {
            get { return m_ordinalNumber; }
        }

        public bool Used
        {
            get { return m_used; }
            set { m_used = value; }
        }

        public double Delay
        {
            get { return m_delay; }
            set { m_delay = value; }
        }

        public double RT
        {
            get { return m_rt; }
            set { m_rt = value; }
        }

        public IDeviceDelayInfo Clone()
        {
            return (IDeviceDelayInfo)MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public bool Equals(IDeviceDelayInfo other)
        {
            return other != null && m_deviceType == other.DeviceType && m_ordinalNumber == other.OrdinalNumber &&
                   m_used == other.Used && m_delay == other.Delay && m_rt == other.RT;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IDeviceDelayInfo);
        }

        public override int GetHashCode()
        {
            return ((int)m_deviceType * 397) ^ m_ordinalNumber;
        }
    }

    /// <summary>The delay of one device as a parameter of PSetDeviceDelayInfo.</summary>
    [Serializable]
    public class DeviceDelayInfoParameter : ValueParameter<IDeviceDelayInfo>, IDeviceDelayInfoParameter
    {
        public DeviceDelayInfoParameter()
        {
        }

        public DeviceDelayInfoParameter(DeviceType deviceType, int ordinalNumber)
            : base(deviceType.ToString() + " " + ordinalNumber.ToString(CultureInfo.InvariantCulture),
                   new DeviceDelayInfo(deviceType, ordinalNumber))
        {
        }

        public DeviceType DeviceType
        {
            get { return m_value.DeviceType; }
        }

        public int OrdinalNumber
        {
            get { return m_value.OrdinalNumber; }
        }

        public double Delay
        {
            get { return m_value.Delay; }
            set
            {
                if (m_value.Delay != value)
                {
                    m_value.Delay = value;
                    RaiseValueChangeEvent();
                }
            }
        }

        public double RetentionTime
        {
            get { return m_value.RT; }
            set
            {
                if (m_value.RT != value)
                {
                    m_value.RT = value;
                    RaiseValueChangeEvent();
                }
            }
        }

        public bool Used
        {
            get { return m_value.Used; }
            set
            {
                if (m_value.Used != value)
                {
                    m_value.Used = value;
                    RaiseValueChangeEvent();
                }
            }
        }

        /// <summary>The retention time in minutes, in the display precision.</summary>
        public string RTValueString()
        {
            return PrecisionLibrary.Format(RetentionTime, DataValueType.RetentionTime, DataUnit.Minutes);
        }

        /// <summary>The delay in minutes, in the display precision.</summary>
        public string DelayValueString()
        {
            return PrecisionLibrary.Format(Delay, DataValueType.RetentionTime, DataUnit.Minutes);
        }

        public bool Equals(IDeviceDelayInfoParameter other)
        {
            return Equals((IParameter)other);
        }

        public new IDeviceDelayInfoParameter Clone()
        {
            return (IDeviceDelayInfoParameter)MakeClone();
        }

        protected override IParameter MakeClone()
        {
            DeviceDelayInfoParameter p = new DeviceDelayInfoParameter();
            p.CopyFrom(this);
            return p;
        }

        protected override IDeviceDelayInfo CloneValue(IDeviceDelayInfo value)
        {
            return value == null ? null : value.Clone();
        }

        protected override string FormatValue(IDeviceDelayInfo value)
        {
            return value == null ? string.Empty : DelayValueString();
        }

        protected override void WriteValueXml(XmlWriter writer, IDeviceDelayInfo value)
        {
            if (value != null)
            {
                writer.WriteElementString("DeviceType", value.DeviceType.ToString());
                writer.WriteElementString("OrdinalNumber", value.OrdinalNumber.ToString(CultureInfo.InvariantCulture));
                writer.WriteElementString("Used", XmlConvert.ToString(value.Used));
                writer.WriteElementString("Delay", value.Delay.ToString("R", CultureInfo.InvariantCulture));
                writer.WriteElementString("RT", value.RT.ToString("R", CultureInfo.InvariantCulture));
            }
        }

        protected override IDeviceDelayInfo ReadValueXml(XmlReader reader)
        {
            Dictionary<string, string> v = RangeXml.ReadValues(reader);
            if (!v.ContainsKey("DeviceType"))
            {
                return null;
            }
            DeviceDelayInfo info = new DeviceDelayInfo(RangeXml.ParseEnum<DeviceType>(v["DeviceType"]),
                                                       int.Parse(v["OrdinalNumber"], CultureInfo.InvariantCulture));
            info.Used = XmlConvert.ToBoolean(v["Used"]);
            info.Delay = double.Parse(v["Delay"], NumberStyles.Float, CultureInfo.InvariantCulture);
            info.RT = double.Parse(v["RT"], NumberStyles.Float, CultureInfo.InvariantCulture);
            return info;
        }

        /// <summary>A delay is kept in minutes and is not converted.</summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }
    }

    /// <summary>
    /// The delays of the devices of a data file, one DeviceDelayInfoParameter per device under
    /// Key(type, ordinal number).
    /// </summary>
    [Serializable]
    public class PSetDeviceDelayInfo : ParameterSet, IPSetDeviceDelayInfo
    {
        private const string KeyPrefix = "DeviceDelay";

        public PSetDeviceDelayInfo()
        {
        }

        /// <summary>A set holding one device whose delay is used.</summary>
        public PSetDeviceDelayInfo(DeviceType deviceType, long ordinalNumber, double delay)
            : this()
        {
            int ordinal = (int)ordinalNumber;
            Add(deviceType, ordinal);
            DeviceDelayInfoParameter p = (DeviceDelayInfoParameter)GetParameter(Key(deviceType, ordinal));
            p.Delay = delay;
            p.Used = true;
        }

        public PSetDeviceDelayInfo(PSetDeviceDelayInfo source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        /// <summary>The usage key of a device's delay, e.g. "DeviceDelay_14_1".</summary>
        public static string Key(DeviceType deviceType, int ordinalNumber)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}", KeyPrefix, (int)deviceType, ordinalNumber);
        }

        /// <summary>Adds the device with no delay; false when the set already holds it.</summary>
        public bool Add(DeviceType devType, int ordinalNumber)
        {
            string key = Key(devType, ordinalNumber);
            if (GetParameter(key) != null)
            {
                return false;
            }
            DeviceDelayInfoParameter p = new DeviceDelayInfoParameter(devType, ordinalNumber);
            p.UsageKey = key;
            AddParameter(key, p);
            return true;
        }

        public void Remove(DeviceType devType, int ordinalNumber)
        {
            RemoveParameter(Key(devType, ordinalNumber));
        }

        /// <summary>Adds every device in the files' device tables that the set lacks; true when any was added.</summary>
        public bool AddMissingDevices(IBDAFileInformation[] fileInfoArray)
        {
            bool added = false;
            if (fileInfoArray == null)
            {
                return false;
            }
            foreach (IBDAFileInformation fileInfo in fileInfoArray)
            {
                DataTable devices = fileInfo == null ? null : fileInfo.GetDeviceTable(StoredDataType.All);
                if (devices == null)
                {
                    continue;
                }
                foreach (DataRow row in devices.Rows)
                {
                    DeviceType type = (DeviceType)Convert.ToInt32(row["Type"], CultureInfo.InvariantCulture);
                    if (Add(type, Convert.ToInt32(row["OrdinalNumber"], CultureInfo.InvariantCulture)))
                    {
                        added = true;
                    }
                }
            }
            return added;
        }

        /// <summary>
        /// Sets the delay of each used device so that its retention time of the marker peak moves
        /// onto the mass spectrometer's: delay = RT(MS) - RT(device). The first MS device is the
        /// reference and gets no delay; without one nothing changes.
        /// </summary>
        public void CalculateDeviceDelay()
        {
            List<DeviceDelayInfoParameter> devices = new List<DeviceDelayInfoParameter>();
            foreach (IParameter p in this)
            {
                devices.Add((DeviceDelayInfoParameter)GetParameter(p.UsageKey));
            }
            DeviceDelayInfoParameter reference = devices.Find(delegate(DeviceDelayInfoParameter d)
            {
                bool isMS, storesUV;
                BaseUtilities.GetDeviceTypeFlags(d.DeviceType, out isMS, out storesUV);
                return isMS;
            });
            if (reference == null)
            {
                return;
            }
            foreach (DeviceDelayInfoParameter device in devices)
            {
                if (device == reference)
                {
                    device.Delay = 0.0;
                }
                else if (device.Used)
                {
                    device.Delay = reference.RetentionTime - device.RetentionTime;
                }
            }
        }

        public new IPSetDeviceDelayInfo Clone()
        {
            return new PSetDeviceDelayInfo(this);
        }

        public bool Equals(IPSetDeviceDelayInfo other)
        {
            return Equals((IParameterSet)other);
        }

        protected override IParameter MakeClone()
        {
            return new PSetDeviceDelayInfo(this);
        }

        /// <summary>Devices read from XML are added under their keys.</summary>
        protected override IParameter NewParameterForID(string internalID)
        {
            string[] parts = internalID.Split('_');
            int type, ordinal;
            if (parts.Length != 3 || parts[0] != KeyPrefix ||
                !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out type) ||
                !int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out ordinal))
            {
                return null;
            }
            return new DeviceDelayInfoParameter((DeviceType)type, ordinal);
        }
    }
}
