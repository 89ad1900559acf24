using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Base of the chromatogram and spectrum objects: the points in an X/Y store with their units,
    /// the acquisition metadata they convert time units with, and their processing history, whose
    /// description is the description of the object.
    /// </summary>
    [Serializable]
    public abstract class FXDataBase : IFXData
    {
        private IFXStore m_store = new FXArrayStore();
        private IAcqMetaData m_acqMetaData;
        private DrawingMode m_defaultDrawingMode;
        private bool m_defaultSuppressNegativeYValues;
        private IPeakList m_peakList;
        private INoiseResult m_noiseResult;
        private double m_samplingPeriod;
        private IXYProcessingHistory m_history;
        private double m_delayTime;
        private IResultList m_resultList;
        private INormalizationInfo m_normalizationInfo;
        private string m_subYValueLabel = string.Empty;
        private bool m_checkingSuspended;

        /// <summary>The description of the data: that of its processing history.</summary>
        protected IDescription DescriptionObject
        {
            get { return m_history == null ? null : m_history.Description; }
        }

        IDescription IFXData.Description
        {
            get { return DescriptionObject; }
        }

        public IFXStore XYStore
        {
            get { return m_store; }
            set { m_store = value; }
        }

        IXYStore IXYData.XYStore
        {
            get { return m_store; }
            set { m_store = (IFXStore)value; }
        }

        public IFXLimits Limits
        {
            get { return m_store.Limits; }
        }

        IXYLimits IXYData.Limits
        {
            get { return m_store.Limits; }
        }

        public int Count
        {
            get { return m_store.Limits.Count; }
        }

        public IDataUnits DataUnits
        {
            get { return m_store.DataUnits; }
            set { m_store.DataUnits = value; }
        }

        public IUnitsAndPrecision XUnitsAndPrecision
        {
            get { return m_store.XUnitsAndPrecision; }
        }

        public IUnitsAndPrecision YUnitsAndPrecision
        {
            get { return m_store.YUnitsAndPrecision; }
        }

        public IAcqMetaData AcquisitionMetaData
        {
            get { return m_acqMetaData; }
            set { m_acqMetaData = value; }
        }

        /// <summary>Label of the y values shown under the y axis title, e.g. the abundance unit.</summary>
        public string SubYValueLabel
        {
            get { return m_subYValueLabel; }
            set { m_subYValueLabel = value; }
        }

        public DrawingMode DefaultDrawingMode { get { return m_defaultDrawingMode; } set { m_defaultDrawingMode = value; } }
        public bool DefaultSuppressNegativeYValues { get { return m_defaultSuppressNegativeYValues; } set { m_defaultSuppressNegativeYValues = value; } }
        public IPeakList PeakList { get { return m_peakList; } set { m_peakList = value; } }
        public INoiseResult NoiseResult { get { return m_noiseResult; } set { m_noiseResult = value; } }
        public double SamplingPeriod { get { return m_samplingPeriod; } set { m_samplingPeriod = value; } }
        public IXYProcessingHistory XYProcessingHistory { get { return m_history; } set { m_history = value; } }
        public IResultList ResultList { get { return m_resultList; } set { m_resultList = value; } }
        public INormalizationInfo NormalizationInfo { get { return m_normalizationInfo; } }

        /// <summary>The delay (minutes) the x values have been moved by.</summary>
        public double DelayTime { get { return m_delayTime; } set { m_delayTime = value; } }

        /// <summary>Data read from a file is never made up.</summary>
        public bool Manufactured { get { return false; } }

        public abstract string Title { get; }

        /// <summary>The sample the data comes from.</summary>
        public string Title2
        {
            get
            {
                IDescription desc = DescriptionObject;
                return desc == null || desc.DataSource == null ? string.Empty : desc.DataSource.SourceName;
            }
        }

        public void CopyNormalizationInfoFrom(INormalizationInfo info)
        {
            m_normalizationInfo = info == null ? null : (INormalizationInfo)info.Clone();
        }

        /// <summary>Drops peaks, noise and other results; returns whether there were any.</summary>
        public bool ClearResults()
        {
            bool hadResults = m_peakList != null || m_noiseResult != null || (m_resultList != null && m_resultList.Count > 0);
            m_peakList = null;
            m_noiseResult = null;
            if (m_resultList != null)
            {
                m_resultList.Clear();
            }
            return hadResults;
        }

        public bool CheckDescriptionType(IDescription description)
        {
            IDescription own = DescriptionObject;
            return description != null && own != null && description.GetType() == own.GetType();
        }

        /// <summary>The x of the highest point within the range.</summary>
        public bool XOfMaximumInRange(IRange range, out double xValue)
        {
            xValue = 0.0;
            int index = m_store.IndexOfMaximumY(range.Start, range.End);
            if (index < 0)
            {
                return false;
            }
            xValue = m_store.GetX(index);
            return true;
        }

        /// <summary>
        /// The greatest height above the straight baseline that joins the first and last points
        /// within the range; 0 when the range holds no point.
        /// </summary>
        public double FindBaselineAdjustedYMax(IRange range)
        {
            int first = -1, last = -1;
            for (int i = 0; i < Count; i++)
            {
                double x = m_store.GetX(i);
                if (x >= range.Start && x <= range.End)
                {
                    if (first < 0) first = i;
                    last = i;
                }
            }
            if (first < 0)
            {
                return 0.0;
            }
            double x0 = m_store.GetX(first), y0 = m_store.GetY(first);
            double x1 = m_store.GetX(last), y1 = m_store.GetY(last);
            double best = 0.0;
            for (int i = first; i <= last; i++)
            {
                double x = m_store.GetX(i);
                double baseline = x1 == x0 ? y0 : y0 + (y1 - y0) * (x - x0) / (x1 - x0);
                best = Math.Max(best, m_store.GetY(i) - baseline);
            }
            return best;
        }

        /// <summary>Removes the compound numbers from the description.</summary>
        public void RemoveCompoundInformation()
        {
            IChromDescription chromDesc = DescriptionObject as IChromDescription;
            if (chromDesc != null && chromDesc.CompoundNumbers != null)
            {
                chromDesc.CompoundNumbers.Clear();
            }
            ISpecDescription specDesc = DescriptionObject as ISpecDescription;
            if (specDesc != null)
            {
                specDesc.CompoundNumber = 0;
            }
        }

        /// <summary>Writes the points as lines "x delimiter y".</summary>
        public void WriteFile(string filePath, string delimitor, bool appendData)
        {
            using (StreamWriter writer = new StreamWriter(filePath, appendData))
            {
                writer.WriteLine(Title);
                for (int i = 0; i < Count; i++)
                {
                    writer.WriteLine(m_store.GetX(i).ToString(CultureInfo.InvariantCulture) + delimitor +
                                     m_store.GetY(i).ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        public void WriteXML(XmlWriter writer)
        {
            writer.WriteStartElement(GetType().Name);
            writer.WriteAttributeString("Title", Title);
            IDescription desc = DescriptionObject;
            if (desc != null)
            {
                desc.WriteXml(writer);
            }
            writer.WriteStartElement("Points");
            for (int i = 0; i < Count; i++)
            {
                writer.WriteStartElement("Point");
                writer.WriteAttributeString("X", m_store.GetX(i).ToString("R", CultureInfo.InvariantCulture));
                writer.WriteAttributeString("Y", m_store.GetY(i).ToString("R", CultureInfo.InvariantCulture));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public void InitializePlotPreferences(IPlotPreferences prefs)
        {
            prefs.DrawingMode = m_defaultDrawingMode;
            prefs.SuppressNegative = m_defaultSuppressNegativeYValues;
            prefs.XUnitsAndPrecision = XUnitsAndPrecision;
            prefs.YUnitsAndPrecision = YUnitsAndPrecision;
        }

        /// <summary>Not used by any caller; it would need the unit parameter set classes.</summary>
        public void ConvertToXUnit(IConvertibleValueContainer valueContainer)
        {
            throw new NotSupportedException();
        }

        /// <summary>Not used by any caller; it would need the unit parameter set classes.</summary>
        public IPSetUnits CreatePSetUnits()
        {
            throw new NotSupportedException();
        }

        /// <summary>Not used by any caller; it would need the precision parameter set classes.</summary>
        public IPSetPrecision CreatePSetPrecision()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts the x values into the unit the parameter set gives for their value type (e.g.
        /// minutes to seconds) and relabels the y unit likewise; the description stays in the units
        /// of the data file.
        /// </summary>
        public virtual bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            bool changed = false;
            IDataUnits dataUnits = DataUnits;
            FXArrayStore store = m_store as FXArrayStore;
            if (units != null && dataUnits != null)
            {
                DataUnit newX = units.GetUnits(dataUnits.XValueType);
                if (newX != DataUnit.Unspecified && newX != dataUnits.XUnit && dataUnits.XUnit != DataUnit.Unspecified)
                {
                    if (store != null && converter != null)
                    {
                        store.ConvertX(converter, dataUnits.XUnit, newX);
                    }
                    dataUnits.XUnit = newX;
                    changed = true;
                }
                DataUnit newY = units.GetUnits(dataUnits.YValueType);
                if (newY != DataUnit.Unspecified && newY != dataUnits.YUnit)
                {
                    dataUnits.YUnit = newY;
                    changed = true;
                }
            }
            return changed;
        }

        public bool UpdatePrecision()
        {
            return false;
        }

        /// <summary>Moves the x values by the difference of the delays (minutes).</summary>
        protected void ShiftX(double offset)
        {
            FXArrayStore store = m_store as FXArrayStore;
            if (store == null)
            {
                throw new NotSupportedException();
            }
            store.ShiftX(offset);
        }

        private IUnitsConverter Converter
        {
            get
            {
                IUnitsConverter converter = m_acqMetaData;
                if (converter == null)
                {
                    throw new InvalidOperationException("The data has no acquisition metadata to convert units with.");
                }
                return converter;
            }
        }

        public double Convert(DataUnit oldUnit, DataUnit newUnit, double value) { return Converter.Convert(oldUnit, newUnit, value); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values) { Converter.Convert(oldUnit, newUnit, values); }
        public int Convert(DataUnit oldUnit, DataUnit newUnit, int value) { return Converter.Convert(oldUnit, newUnit, value); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, int[] values) { Converter.Convert(oldUnit, newUnit, values); }
        public long Convert(DataUnit oldUnit, DataUnit newUnit, long value) { return Converter.Convert(oldUnit, newUnit, value); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, long[] values) { Converter.Convert(oldUnit, newUnit, values); }
        public void Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange) { Converter.Convert(currentUnit, newUnit, theRange); }
        public void Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection) { Converter.Convert(currentUnit, newUnit, theCollection); }
        public double Interpolate(DataUnit oldUnit, DataUnit newUnit, double value) { return Converter.Interpolate(oldUnit, newUnit, value); }
        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values) { Converter.Interpolate(oldUnit, newUnit, values); }
        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue) { Converter.Interpolate(oldUnit, newUnit, rangeValue); }

        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }

        /// <summary>A copy with its own points; peaks, history and description are shared.</summary>
        protected virtual FXDataBase CloneObject()
        {
            FXDataBase copy = (FXDataBase)MemberwiseClone();
            copy.m_store = (IFXStore)m_store.Clone();
            return copy;
        }

        IFXData IFXData.Clone() { return CloneObject(); }
        IXYData IXYData.Clone() { return CloneObject(); }
        object ICloneable.Clone() { return CloneObject(); }
    }

    /// <summary>Base of the spectrum objects.</summary>
    [Serializable]
    public abstract class SpectrumBase : FXDataBase, ISpectrum
    {
        private ILibrarySearchResults m_librarySearchResults;
        private int m_peakId;
        private bool m_bkgrndIndicator;

        ISpecDescription ISpectrum.Description
        {
            get { return DescriptionObject as ISpecDescription; }
        }

        public ILibrarySearchResults LibrarySearchResults { get { return m_librarySearchResults; } set { m_librarySearchResults = value; } }
        public int PeakId { get { return m_peakId; } set { m_peakId = value; } }
        public bool BkgrndIndicator { get { return m_bkgrndIndicator; } set { m_bkgrndIndicator = value; } }

        /// <summary>"Spectrum (acquisition times)".</summary>
        public override string Title
        {
            get
            {
                ISpecDescription desc = DescriptionObject as ISpecDescription;
                string title = BaseUtilities.GetEnumString(desc == null ? SpecType.Unspecified : desc.SpecType, true);
                if (desc != null && desc.AcqTimeRanges != null && desc.AcqTimeRanges.Count > 0)
                {
                    title += " (" + desc.AcqTimeRanges.ValueString(3, true) + ")";
                }
                return title;
            }
        }

        ISpectrum ISpectrum.Clone() { return (ISpectrum)CloneObject(); }
    }
}
