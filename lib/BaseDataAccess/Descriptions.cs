using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>A list that can sort itself.</summary>
    [Serializable]
    public class CoreList<T> : List<T>, ICoreList<T>
    {
        public CoreList()
        {
        }

        public CoreList(IEnumerable<T> items)
            : base(items)
        {
        }
    }

    /// <summary>What every data description holds: its source and the delay applied to it.</summary>
    [Serializable]
    public abstract class DescriptionBase : IDescription
    {
        private CpdMiningAlgorithm m_cpdMiningAlgorithm;
        private IDataSource m_dataSource;
        private double m_delayTime;
        private bool m_checkingSuspended;

        public CpdMiningAlgorithm CpdMiningAlgorithm { get { return m_cpdMiningAlgorithm; } set { m_cpdMiningAlgorithm = value; } }
        public IDataSource DataSource { get { return m_dataSource; } set { m_dataSource = value; } }

        /// <summary>The delay (minutes) the described data has been moved by.</summary>
        public double DelayTime
        {
            get { return m_delayTime; }
        }

        internal void SetDelayTime(double delay)
        {
            m_delayTime = delay;
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(GetType().Name);
            if (m_dataSource != null)
            {
                m_dataSource.WriteXml(writer);
            }
            writer.WriteElementString("DelayTime", m_delayTime.ToString(CultureInfo.InvariantCulture));
            WriteContentXml(writer);
            writer.WriteEndElement();
        }

        protected virtual void WriteContentXml(XmlWriter writer)
        {
        }

        /// <summary>Descriptions keep their ranges in the units of the data file (minutes, m/z).</summary>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }

        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }

        public virtual DescriptionBase Clone()
        {
            DescriptionBase copy = (DescriptionBase)MemberwiseClone();
            if (m_dataSource != null)
            {
                copy.m_dataSource = (IDataSource)m_dataSource.Clone();
            }
            return copy;
        }

        IDescription IDescription.Clone() { return Clone(); }
        object ICloneable.Clone() { return Clone(); }
    }

    /// <summary>Description of a chromatogram: its type, signal and compounds.</summary>
    [Serializable]
    public class ChromDescription : DescriptionBase, IChromDescription
    {
        private ChromType m_chromType;
        private ICoreList<int> m_compoundNumbers = new CoreList<int>();
        private string m_signalDescription = string.Empty;
        private string m_signalName = string.Empty;
        private bool m_isCycleSummed;

        public ChromType ChromType { get { return m_chromType; } set { m_chromType = value; } }
        public ICoreList<int> CompoundNumbers { get { return m_compoundNumbers; } set { m_compoundNumbers = value; } }
        public string SignalDescription { get { return m_signalDescription; } set { m_signalDescription = value; } }
        public string SignalName { get { return m_signalName; } set { m_signalName = value; } }
        public bool IsCycleSummed { get { return m_isCycleSummed; } set { m_isCycleSummed = value; } }

        protected override void WriteContentXml(XmlWriter writer)
        {
            writer.WriteElementString("ChromType", m_chromType.ToString());
            writer.WriteElementString("SignalName", m_signalName ?? string.Empty);
            writer.WriteElementString("SignalDescription", m_signalDescription ?? string.Empty);
            writer.WriteElementString("IsCycleSummed", m_isCycleSummed ? "true" : "false");
        }

        public override DescriptionBase Clone()
        {
            ChromDescription copy = (ChromDescription)base.Clone();
            copy.m_compoundNumbers = new CoreList<int>(m_compoundNumbers);
            return copy;
        }
    }

    /// <summary>Description of a chromatogram taken from spectra: the signal ranges it sums.</summary>
    [Serializable]
    public class SpectralChromDescription : ChromDescription, ISpectralChromDescription
    {
        private RangeCollection m_signalRanges = new RangeCollection();
        private IRange m_referenceRange = new MinMaxRange();

        public RangeCollection SignalRanges { get { return m_signalRanges; } set { m_signalRanges = value; } }
        public IRange ReferenceRange { get { return m_referenceRange; } set { m_referenceRange = value; } }


        public override DescriptionBase Clone()
        {
            SpectralChromDescription copy = (SpectralChromDescription)base.Clone();
            copy.m_signalRanges = m_signalRanges == null ? null : m_signalRanges.Clone();
            copy.m_referenceRange = m_referenceRange == null ? null : m_referenceRange.Clone();
            return copy;
        }
    }

    /// <summary>Description of a chromatogram taken from mass spectra.</summary>
    [Serializable]
    public class MSChromDescription : SpectralChromDescription, IMSChromDescription
    {
        private IMSDetails m_msDetails = new MSDetails();
        private bool m_mzRegionsWereExcluded;
        private IRange m_scanRange = new MinMaxRange();
        private IRange m_scanSegmentNumber = new MinMaxRange();

        public IMSDetails MSDetails { get { return m_msDetails; } set { m_msDetails = value; } }
        public bool MzRegionsWereExcluded { get { return m_mzRegionsWereExcluded; } set { m_mzRegionsWereExcluded = value; } }
        public IRange ScanRange { get { return m_scanRange; } set { m_scanRange = value; } }
        public IRange ScanSegmentNumber { get { return m_scanSegmentNumber; } set { m_scanSegmentNumber = value; } }


        public override DescriptionBase Clone()
        {
            MSChromDescription copy = (MSChromDescription)base.Clone();
            copy.m_msDetails = m_msDetails == null ? null : m_msDetails.Clone();
            copy.m_scanRange = m_scanRange == null ? null : m_scanRange.Clone();
            copy.m_scanSegmentNumber = m_scanSegmentNumber == null ? null : m_scanSegmentNumber.Clone();
            return copy;
        }
    }

    /// <summary>Description of a spectrum: its type and the acquisition times it covers.</summary>
    [Serializable]
    public class SpecDescription : DescriptionBase, ISpecDescription
    {
        private SpecType m_specType;
        private RangeCollection m_acqTimeRanges = new RangeCollection();
        private IRange m_overallAcqTimeRange = new MinMaxRange();
        private int m_compoundNumber;
        private int m_scanMethodNumber;
        private int m_groupId;

        public SpecType SpecType { get { return m_specType; } set { m_specType = value; } }
        public RangeCollection AcqTimeRanges { get { return m_acqTimeRanges; } set { m_acqTimeRanges = value; } }
        public IRange OverallAcqTimeRange { get { return m_overallAcqTimeRange; } set { m_overallAcqTimeRange = value; } }
        public int CompoundNumber { get { return m_compoundNumber; } set { m_compoundNumber = value; } }
        public int ScanMethodNumber { get { return m_scanMethodNumber; } set { m_scanMethodNumber = value; } }
        public int GroupID { get { return m_groupId; } set { m_groupId = value; } }


        protected override void WriteContentXml(XmlWriter writer)
        {
            writer.WriteElementString("SpecType", m_specType.ToString());
            writer.WriteElementString("ScanMethodNumber", m_scanMethodNumber.ToString(CultureInfo.InvariantCulture));
        }

        public override DescriptionBase Clone()
        {
            SpecDescription copy = (SpecDescription)base.Clone();
            copy.m_acqTimeRanges = m_acqTimeRanges == null ? null : m_acqTimeRanges.Clone();
            copy.m_overallAcqTimeRange = m_overallAcqTimeRange == null ? null : m_overallAcqTimeRange.Clone();
            return copy;
        }
    }

    /// <summary>Description of a mass spectrum: the scans it is taken from and their MS settings.</summary>
    [Serializable]
    public class MassSpecDescription : SpecDescription, IMassSpecDescription
    {
        private IMSDetails m_msDetails = new MSDetails();
        private ICoreList<int> m_scanIds = new CoreList<int>();

        public IMSDetails MSDetails { get { return m_msDetails; } set { m_msDetails = value; } }
        public ICoreList<int> ScanIDs { get { return m_scanIds; } set { m_scanIds = value; } }

        public override DescriptionBase Clone()
        {
            MassSpecDescription copy = (MassSpecDescription)base.Clone();
            copy.m_msDetails = m_msDetails == null ? null : m_msDetails.Clone();
            copy.m_scanIds = new CoreList<int>(m_scanIds);
            return copy;
        }
    }

    /// <summary>The MS settings of the scans a data object comes from.</summary>
    [Serializable]
    public class MSDetails : IMSDetails
    {
        private bool m_filteredOnIonPolarity, m_filteredOnIonizationMode, m_filteredOnFragmentor, m_filteredOnCollisionEnergy;
        private bool m_collisionEnergyIsDynamic, m_fragmentorIsDynamic;
        private double m_collisionEnergy, m_fragmentorVoltage, m_abundanceLimit;
        private FragmentationMode m_fragmentationMode;
        private IonPolarity m_ionPolarity;
        private IonizationMode m_ionizationMode;
        private MSScanType m_msScanType;
        private int m_msStage;
        private MSStorageMode m_msStorageMode;
        private RangeCollection m_mzOfInterest = new RangeCollection();
        private int m_numScanForExtractSpectrum, m_chargeState, m_scanId, m_parentScanId;
        private bool m_checkingSuspended;

        public bool FilteredOnIonPolarity { get { return m_filteredOnIonPolarity; } set { m_filteredOnIonPolarity = value; } }
        public bool FilteredOnIonizationMode { get { return m_filteredOnIonizationMode; } set { m_filteredOnIonizationMode = value; } }
        public bool FilteredOnFragmentor { get { return m_filteredOnFragmentor; } set { m_filteredOnFragmentor = value; } }
        public bool FilteredOnCollisionEnergy { get { return m_filteredOnCollisionEnergy; } set { m_filteredOnCollisionEnergy = value; } }
        public bool CollisionEnergyIsDynamic { get { return m_collisionEnergyIsDynamic; } set { m_collisionEnergyIsDynamic = value; } }
        public double CollisionEnergy { get { return m_collisionEnergy; } set { m_collisionEnergy = value; } }
        public bool FragmentorIsDynamic { get { return m_fragmentorIsDynamic; } set { m_fragmentorIsDynamic = value; } }
        public double FragmentorVoltage { get { return m_fragmentorVoltage; } set { m_fragmentorVoltage = value; } }
        public FragmentationMode FragmentationMode { get { return m_fragmentationMode; } set { m_fragmentationMode = value; } }
        public IonPolarity IonPolarity { get { return m_ionPolarity; } set { m_ionPolarity = value; } }
        public IonizationMode IonizationMode { get { return m_ionizationMode; } set { m_ionizationMode = value; } }
        public MSScanType MSScanType { get { return m_msScanType; } set { m_msScanType = value; } }
        public int MSStage { get { return m_msStage; } set { m_msStage = value; } }
        public MSStorageMode MSStorageMode { get { return m_msStorageMode; } set { m_msStorageMode = value; } }
        public RangeCollection MZOfInterest { get { return m_mzOfInterest; } set { m_mzOfInterest = value; } }
        public double AbundanceLimit { get { return m_abundanceLimit; } set { m_abundanceLimit = value; } }
        public int NumScanForExtractSpectrum { get { return m_numScanForExtractSpectrum; } set { m_numScanForExtractSpectrum = value; } }
        public int ChargeState { get { return m_chargeState; } set { m_chargeState = value; } }
        public int ScanID { get { return m_scanId; } set { m_scanId = value; } }
        public int ParentScanID { get { return m_parentScanId; } set { m_parentScanId = value; } }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("MSDetails");
            writer.WriteElementString("MSScanType", m_msScanType.ToString());
            writer.WriteElementString("IonPolarity", m_ionPolarity.ToString());
            writer.WriteElementString("IonizationMode", m_ionizationMode.ToString());
            writer.WriteElementString("MSStage", m_msStage.ToString(CultureInfo.InvariantCulture));
            writer.WriteElementString("MSStorageMode", m_msStorageMode.ToString());
            writer.WriteEndElement();
        }

        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }

        public MSDetails Clone()
        {
            MSDetails copy = (MSDetails)MemberwiseClone();
            copy.m_mzOfInterest = m_mzOfInterest == null ? null : m_mzOfInterest.Clone();
            return copy;
        }

        IMSDetails IMSDetails.Clone() { return Clone(); }
        object ICloneable.Clone() { return Clone(); }
    }
}
