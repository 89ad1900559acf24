using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>A chromatogram: signal against acquisition time.</summary>
    [Serializable]
    public class Chromatogram : FXDataBase, IChromatogram, IDelayTimeContainer
    {
        public IChromDescription Description
        {
            get { return DescriptionObject as IChromDescription; }
        }

        /// <summary>"Type (signal ranges) sample", e.g. "Extracted ion (56) Sample1.d".</summary>
        public override string Title
        {
            get
            {
                IChromDescription desc = Description;
                if (desc == null)
                {
                    return string.Empty;
                }
                string title = BaseUtilities.GetEnumString(desc.ChromType, true);
                ISpectralChromDescription spectral = desc as ISpectralChromDescription;
                if (spectral != null && spectral.SignalRanges != null && spectral.SignalRanges.Count > 0 &&
                    desc.ChromType != ChromType.TotalIon)
                {
                    title += " (" + spectral.SignalRanges.ValueString(5, false) + ")";
                }
                else if (!string.IsNullOrEmpty(desc.SignalName))
                {
                    title += " " + desc.SignalName;
                }
                string source = Title2;
                return string.IsNullOrEmpty(source) ? title : title + " " + source;
            }
        }

        /// <summary>Moves the x values to the delay the set gives for this chromatogram's device.</summary>
        public bool AdjustToDelay(IPSetDeviceDelayInfo delayTimes)
        {
            IAcqDataSource source = Description == null ? null : Description.DataSource as IAcqDataSource;
            foreach (object parameter in delayTimes)
            {
                IDeviceDelayInfoParameter delay = parameter as IDeviceDelayInfoParameter;
                if (delay == null)
                {
                    continue;
                }
                if (source == null || (delay.DeviceType == source.DeviceType && delay.OrdinalNumber == source.DeviceNumber))
                {
                    return AdjustToDelay(delay.Delay);
                }
            }
            return false;
        }

        /// <summary>Moves the x values (minutes) from the current delay to the new one.</summary>
        public bool AdjustToDelay(double newDelay)
        {
            double oldDelay = DelayTime;
            if (oldDelay == newDelay)
            {
                return false;
            }
            ShiftX(newDelay - oldDelay);
            DelayTime = newDelay;
            DescriptionBase desc = DescriptionObject as DescriptionBase;
            if (desc != null)
            {
                desc.SetDelayTime(newDelay);
            }
            return true;
        }

        public IChromatogram Clone()
        {
            return (IChromatogram)CloneObject();
        }
    }

    /// <summary>A chromatogram taken from spectra, over signal ranges of their x values.</summary>
    [Serializable]
    public class SpectralChromatogram : Chromatogram, ISpectralChromatogram
    {
        private bool m_xValuesAreTime = true;

        public new ISpectralChromDescription Description
        {
            get { return DescriptionObject as ISpectralChromDescription; }
        }

        public bool XValuesAreTime { get { return m_xValuesAreTime; } set { m_xValuesAreTime = value; } }

        ISpectralChromatogram ISpectralChromatogram.Clone()
        {
            return (ISpectralChromatogram)CloneObject();
        }
    }

    /// <summary>A chromatogram taken from mass spectra, with the time segments of the acquisition.</summary>
    [Serializable]
    public class MSChromatogram : SpectralChromatogram, IMSChromatogram
    {
        private RangeCollection m_timeSegments = new RangeCollection();

        public new IMSChromDescription Description
        {
            get { return DescriptionObject as IMSChromDescription; }
        }

        public RangeCollection TimeSegments { get { return m_timeSegments; } set { m_timeSegments = value; } }

        /// <summary>The base peak mass of the scan at a point, from the acquisition metadata.</summary>
        public double GetBasePeakMass(int indexPoint)
        {
            if (AcquisitionMetaData == null)
            {
                throw new InvalidOperationException("The chromatogram has no acquisition metadata.");
            }
            return AcquisitionMetaData.FindBPM(DataUnits.XUnit, XYStore.GetX(indexPoint));
        }

        protected override FXDataBase CloneObject()
        {
            MSChromatogram copy = (MSChromatogram)base.CloneObject();
            copy.m_timeSegments = m_timeSegments == null ? null : m_timeSegments.Clone();
            return copy;
        }

        IMSChromatogram IMSChromatogram.Clone()
        {
            return (IMSChromatogram)CloneObject();
        }
    }
}
