using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>A chromatogram of ICP-MS data.</summary>
    [Serializable]
    internal class IcpMsChromatogram : MSChromatogram, IIcpMsChromatogram
    {
        /// <summary>The element the chromatogram is of, when it sums the masses of one element.</summary>
        public string Element
        {
            get { return Description == null ? string.Empty : Description.SignalName; }
        }
    }

    /// <summary>A mass spectrum of ICP-MS data; its peak list holds one peak per measured mass.</summary>
    [Serializable]
    internal class IcpMassSpectrum : MassSpectrum
    {
    }

    /// <summary>A time-of-flight mass spectrum with its calibration.</summary>
    [Serializable]
    internal class TofSpectrum : MassSpectrum, ITofSpectrum
    {
        private IPSetTofCalibration m_calibration;

        public IPSetTofCalibration Calibration { get { return m_calibration; } set { m_calibration = value; } }

        /// <summary>Not used by any caller.</summary>
        public void Recalibrate(IPSetTofCalibration newCalibration)
        {
            throw new NotSupportedException();
        }

        /// <summary>Not used by any caller.</summary>
        public void ZeroFill()
        {
            throw new NotSupportedException();
        }

        ITofSpectrum ITofSpectrum.Clone()
        {
            return (ITofSpectrum)CloneObject();
        }
    }

    /// <summary>Description of a UV spectrum.</summary>
    [Serializable]
    internal class UVSpecDescription : SpecDescription, IUVSpecDescription
    {
    }

    /// <summary>An absorbance spectrum of a UV detector.</summary>
    [Serializable]
    internal class UVSpectrum : SpectrumBase, IUVSpectrum
    {
        public IUVSpecDescription Description
        {
            get { return DescriptionObject as IUVSpecDescription; }
        }

        /// <summary>The first candidate from the same device; null if none.</summary>
        public IUVSpectrum CompatibleSpectrum(IUVSpectrum[] candidates)
        {
            foreach (IUVSpectrum candidate in candidates ?? new IUVSpectrum[0])
            {
                if (candidate != null && SameDevice(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }

        public void AssertIsCompatible(IUVSpectrum candidate)
        {
            if (candidate == null || !SameDevice(candidate))
            {
                throw new ArgumentException("The spectra are not compatible.");
            }
        }

        private bool SameDevice(IUVSpectrum other)
        {
            IAcqDataSource own = Description == null ? null : Description.DataSource as IAcqDataSource;
            IAcqDataSource theirs = other.Description == null ? null : other.Description.DataSource as IAcqDataSource;
            return own != null && theirs != null && own.DeviceName == theirs.DeviceName && own.DeviceNumber == theirs.DeviceNumber;
        }

        IUVSpectrum IUVSpectrum.Clone()
        {
            return (IUVSpectrum)CloneObject();
        }
    }

    /// <summary>The name, version, author and parameters of the algorithm that made a data object.</summary>
    [Serializable]
    internal class AlgorithmInfo : IAlgorithmInfo
    {
        private readonly string m_name, m_variationName, m_version, m_author;
        private readonly List<IParameterSet> m_parameterSets;

        public AlgorithmInfo(string name, string variationName, string version, string author, List<IParameterSet> parameterSets)
        {
            m_name = name;
            m_variationName = variationName;
            m_version = version;
            m_author = author;
            m_parameterSets = parameterSets ?? new List<IParameterSet>();
        }

        public string Name { get { return m_name; } }
        public string VariationName { get { return m_variationName; } }
        public string Version { get { return m_version; } }
        public string Author { get { return m_author; } }
        public List<IParameterSet> ParameterSets { get { return m_parameterSets; } }

        public IAlgorithmInfo Clone()
        {
            return new AlgorithmInfo(m_name, m_variationName, m_version, m_author, new List<IParameterSet>(m_parameterSets));
        }

        object ICloneable.Clone() { return Clone(); }
    }

    /// <summary>
    /// How a data object was made: the algorithm, the description of the result, who made it and
    /// when, and the histories of the operands it was made from.
    /// </summary>
    [Serializable]
    internal class XYProcessingHistory : IXYProcessingHistory
    {
        private readonly IAlgorithmInfo m_algorithmInfo;
        private IDescription m_description;
        private readonly string m_userName;
        private readonly DateTime m_operationTime;
        private readonly IXYProcessingHistory m_first, m_second;
        private bool m_infoOnly;
        private bool m_checkingSuspended;

        public XYProcessingHistory(IAlgorithmInfo algorithmInfo, IDescription description,
                                   IXYProcessingHistory firstOperand, IXYProcessingHistory secondOperand)
        {
            m_algorithmInfo = algorithmInfo;
            m_description = description;
            m_userName = Environment.UserName;
            m_operationTime = DateTime.Now;
            m_first = firstOperand;
            m_second = secondOperand;
        }

        /// <summary>Gives the data object its history, whose description becomes the object's description.</summary>
        public static void CreateAndFillProcessingHistory(IAlgorithmInfo algorithmInfo, IDescription description, IFXData dataObject)
        {
            dataObject.XYProcessingHistory = new XYProcessingHistory(algorithmInfo, description, null, null);
        }

        public IDescription Description { get { return m_description; } }
        public IAlgorithmInfo AlgorithmInfo { get { return m_algorithmInfo; } }
        public string UserName { get { return m_userName; } }
        public DateTime OperationTime { get { return m_operationTime; } }
        public IXYProcessingHistory FirstOperandProcessingHistory { get { return m_first; } }
        public IXYProcessingHistory SecondOperandProcessingHistory { get { return m_second; } }
        public bool InfoOnly { get { return m_infoOnly; } set { m_infoOnly = value; } }

        /// <summary>"Name (variation)" of this step, after the summaries of its operands.</summary>
        public void GetHistorySummary(out string histSummary, out string shortHistSummary)
        {
            shortHistSummary = m_algorithmInfo == null ? string.Empty : m_algorithmInfo.Name;
            histSummary = m_algorithmInfo == null ? string.Empty : m_algorithmInfo.Name + " (" + m_algorithmInfo.VariationName + ")";
            foreach (IXYProcessingHistory operand in new IXYProcessingHistory[] { m_first, m_second })
            {
                if (operand != null)
                {
                    string full, brief;
                    operand.GetHistorySummary(out full, out brief);
                    histSummary = full + "; " + histSummary;
                }
            }
        }

        /// <summary>Not used by any caller.</summary>
        public void CopyInfoNode(IXYProcessingHistory infoNode, IXYProcessingHistory destinationNode)
        {
            throw new NotSupportedException();
        }

        public void WriteXML(XmlWriter writer)
        {
            writer.WriteStartElement("XYProcessingHistory");
            if (m_algorithmInfo != null)
            {
                writer.WriteElementString("Algorithm", m_algorithmInfo.Name);
                writer.WriteElementString("Variation", m_algorithmInfo.VariationName);
            }
            writer.WriteElementString("UserName", m_userName);
            writer.WriteElementString("OperationTime", m_operationTime.ToString("o", CultureInfo.InvariantCulture));
            if (m_description != null)
            {
                m_description.WriteXml(writer);
            }
            if (m_first != null) m_first.WriteXML(writer);
            if (m_second != null) m_second.WriteXML(writer);
            writer.WriteEndElement();
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return m_description != null && m_description.ConvertUnits(units, converter);
        }

        public bool UpdatePrecision() { return false; }
        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }
    }

    /// <summary>Arithmetic on data objects; background subtraction is what the reader uses.</summary>
    internal class ObjMath2D : IObjectMath2D
    {
        public IFXData Subtract(IFXData operand1, IFXData operand2)
        {
            return Subtract(operand1, operand2, false);
        }

        /// <summary>
        /// operand1 minus operand2 at each x of operand1; operand2 is read at equal x, else linearly
        /// between its points, and counts 0 outside them. Negative results become 0 when suppressed.
        /// </summary>
        public IFXData Subtract(IFXData operand1, IFXData operand2, bool supressNegativeY)
        {
            return Combine(operand1, operand2, -1.0, supressNegativeY, "Subtract");
        }

        public IFXData Add(IFXData operand1, IFXData operand2)
        {
            return Combine(operand1, operand2, 1.0, false, "Add");
        }

        private static IFXData Combine(IFXData operand1, IFXData operand2, double sign, bool suppressNegativeY, string name)
        {
            IFXData result = operand1.Clone();
            IFXArrayStore store = result.XYStore as IFXArrayStore;
            IIcpFxArrayStore icpStore = store as IIcpFxArrayStore;
            IIcpFxStore icpValues = store as IIcpFxStore;
            if (store == null)
            {
                throw new NotSupportedException();
            }
            double[] x = store.GetXArray();
            float[] y = store.GetYArray();
            for (int i = 0; i < x.Length; i++)
            {
                double value = y[i] + sign * YAt(operand2.XYStore, x[i]);
                y[i] = (float)(suppressNegativeY && value < 0 ? 0 : value);
            }
            IRange measured = new MinMaxRange(result.Limits.MeasuredXMin, result.Limits.MeasuredXMax);
            if (icpStore != null && icpValues != null)
            {
                float[] accumulation = new float[x.Length];
                float[] deviation = new float[x.Length];
                IonDetectorMode[] modes = new IonDetectorMode[x.Length];
                for (int i = 0; i < x.Length; i++)
                {
                    accumulation[i] = (float)icpValues.GetAccumulationTime(i);
                    deviation[i] = (float)icpValues.GetStandardDeviation(i);
                    modes[i] = icpValues.GetDetectorMode(i);
                }
                icpStore.SetData(x, y, accumulation, deviation, modes, x.Length, measured);
            }
            else
            {
                store.SetData(x, y, x.Length, measured);
            }
            if (operand1.PeakList != null)
            {
                IPeakList peaks = operand1.PeakList.Clone();
                foreach (IPeak peak in peaks)
                {
                    int index = Array.IndexOf(x, peak.CenterX);
                    if (index >= 0)
                    {
                        peak.Height = y[index];
                        peak.MaxY = y[index];
                    }
                }
                result.PeakList = peaks;
            }
            IDescription description = operand1.XYProcessingHistory == null ? null : operand1.XYProcessingHistory.Description;
            result.XYProcessingHistory = new XYProcessingHistory(
                DataObjectsUtility.CreateAlgorithmInfo(name, name), description,
                operand1.XYProcessingHistory, operand2.XYProcessingHistory);
            return result;
        }

        /// <summary>The y of a store at x: exact, else linear between its points, else 0 outside them.</summary>
        private static double YAt(IXYStore store, double x)
        {
            int count = store.Limits.Count;
            for (int i = 0; i < count; i++)
            {
                double xi = store.GetX(i);
                if (xi == x)
                {
                    return store.GetY(i);
                }
                if (xi > x)
                {
                    if (i == 0) return 0.0;
                    double x0 = store.GetX(i - 1);
                    double y0 = store.GetY(i - 1);
                    return y0 + (store.GetY(i) - y0) * (x - x0) / (xi - x0);
                }
            }
            return 0.0;
        }

        /// <summary>Not used by any caller.</summary>
        public IFXData Average(params IFXData[] operand1) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Add(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Subtract(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Subtract(ref IFXData operand1, float scalar, bool suppressNegativeY) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Multiply(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Divide(ref IFXData operand1, float scalar) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Trim(ref IFXData operand1, double xmin, double xmax) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Threshold(ref IFXData operand1, float threshold) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Smooth(IFXData operand1, IPSetSmoothing parameters) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void AddBoundingPoints(IFXData dataObject) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public void Noise(IFXData operand, RangeCollection noiseRanges, NoiseType typeOfNoise, double noiseMultiplier) { throw new NotSupportedException(); }
    }

    /// <summary>A measured mass of an ICP-MS spectrum: its counts, element, accumulation time, detector mode and rejection flag.</summary>
    [Serializable]
    internal class IcpMsPeak : IIcpMsPeak
    {
        internal IPeakList m_owner;
        private int m_id = -1;

        public IResultAttributeDefinitions ResultAttributeDefinitions { get { return null; } }

        public IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType)
        {
            return dataValueType == DataValueType.XAxisMSSpectrum
                ? new UnitsAndPrecision(dataValueType, DataUnit.Mz)
                : new UnitsAndPrecision(dataValueType, DataUnit.Counts);
        }

        public DataValueType[] UnitChangeTypes { get { return new DataValueType[] { DataValueType.XAxisMSSpectrum }; } }
        public IPeakList PeakList { get { return m_owner; } }
        public int ID { get { return m_id; } internal set { m_id = value; } }
        public bool Visible { get { return true; } }
        public bool Highlighted { get; set; }
        public bool IsSpecial { get; set; }
        public string Label { get; set; }
        public double BaselineAtCenterX { get { return 0.0; } }

        /// <summary>The peak keeps no result attributes.</summary>
        public bool HasValue(ResultAttribute attribute) { return false; }

        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public bool ValidIndices { get; set; }
        public double CenterX { get; set; }
        public double Height { get; set; }
        public double MaxY { get; set; }
        public int PeakNumber { get { return m_owner == null ? 0 : m_owner.IndexOf(this) + 1; } }

        public double CalculatedMz { get; set; }
        public bool CalculatedMzIsAnchor { get; set; }
        public int ChargeState { get; set; }
        public string CompoundName { get; set; }
        public string GeneratedFormulaIonSpecies { get; set; }
        public string GeneratedMolecularFormula { get; set; }
        public int IsotopeCluster { get; set; }
        public string ReferenceIonSpecies { get; set; }
        public string ReferenceMolecularFormula { get; set; }
        public bool SaturationWarning { get; set; }
        public string TargetCpdIonSpecies { get; set; }
        public string TargetMolecularFormula { get; set; }

        public double AbsoluteMzDifference { get { return CalculatedMz == 0 ? 0.0 : CenterX - CalculatedMz; } }
        public double RelativeMzDifference { get { return CalculatedMz == 0 ? 0.0 : (CenterX - CalculatedMz) / CalculatedMz * 1.0e6; } }
        public string IonSpecies { get { return TargetCpdIonSpecies ?? ReferenceIonSpecies ?? GeneratedFormulaIonSpecies; } }
        public string SummaryMolecularFormula { get { return TargetMolecularFormula ?? ReferenceMolecularFormula ?? GeneratedMolecularFormula; } }

        /// <summary>The height in percent of the highest peak of the list.</summary>
        public double HeightPercent
        {
            get
            {
                IMsPeakList list = m_owner as IMsPeakList;
                return list == null || list.MaxHeight == 0 ? 0.0 : Height / list.MaxHeight * 100.0;
            }
        }

        public bool RejectionFlag { get; set; }
        public double AccumulationTime { get; set; }
        public IonDetectorMode IonDetectorMode { get; set; }

        public IPeak Clone()
        {
            IcpMsPeak copy = (IcpMsPeak)MemberwiseClone();
            copy.m_owner = null;
            return copy;
        }

        object ICloneable.Clone() { return Clone(); }
    }

    /// <summary>The peaks of a mass spectrum, in the order added; each is given an ID.</summary>
    [Serializable]
    internal class MsPeakList<T> : IMsPeakList where T : IPeak
    {
        private List<IPeak> m_peaks = new List<IPeak>();
        private int m_nextId = 1;
        private bool m_isReportable = true;
        private IResult m_noiseResults;
        private INormalizationInfo m_normalizationInfo;

        private void Adopt(IPeak peak)
        {
            if (!(peak is T))
            {
                throw new ArgumentException("The peak is not a " + typeof(T).Name + ".");
            }
            IcpMsPeak icpPeak = peak as IcpMsPeak;
            if (icpPeak != null)
            {
                icpPeak.m_owner = this;
                icpPeak.ID = m_nextId++;
            }
        }

        public double MaxHeight
        {
            get
            {
                double max = 0.0;
                foreach (IPeak peak in m_peaks) max = Math.Max(max, peak.Height);
                return max;
            }
        }

        /// <summary>Not used by any caller; the peaks keep no areas.</summary>
        public double MaxArea { get { throw new NotSupportedException(); } }

        public int IDFromIndex(int index) { return m_peaks[index].ID; }
        public int IndexFromID(int id) { return m_peaks.FindIndex(p => p.ID == id); }
        public IPeak PeakWithID(int id) { return m_peaks.Find(p => p.ID == id); }
        public IPeak NewPeak { get { return (IPeak)Activator.CreateInstance(typeof(T), true); } }
        public bool IsReportable { get { return m_isReportable; } set { m_isReportable = value; } }
        public IResult NoiseResults { get { return m_noiseResults; } set { m_noiseResults = value; } }
        public INormalizationInfo NormalizationInfo { get { return m_normalizationInfo; } set { m_normalizationInfo = value; } }

        public IUnitsAndPrecision UnitsAndPrecision(DataValueType dataValueType)
        {
            return dataValueType == DataValueType.XAxisMSSpectrum
                ? new UnitsAndPrecision(dataValueType, DataUnit.Mz)
                : new UnitsAndPrecision(dataValueType, DataUnit.Counts);
        }

        /// <summary>Not used by any caller (result attribute queries).</summary>
        public IResultAttributeDefinitions PeakListAttributeDefinitions { get { throw new NotSupportedException(); } }
        /// <summary>Not used by any caller.</summary>
        public IResultAttributeDefinitions PeakAttributeDefinitions { get { throw new NotSupportedException(); } }
        /// <summary>Not used by any caller.</summary>
        public bool ClearValues(ResultAttribute peakAttribute) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public DataSet DataSet { get { throw new NotSupportedException(); } }
        /// <summary>Not used by any caller.</summary>
        public void AssignLabels(List<ResultAttribute> labelAttributes) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public int NearestPeak(ResultAttribute attr, object value, ClosestType flag) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public int PeakWithMaxAttribute(ResultAttribute attribute, IRange centerXRegion) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public int PeakWithMinAttribute(ResultAttribute attribute, IRange centerXRegion) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public List<int> PeaksWithLargestValue(ResultAttribute attribute, int numPeaks) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public List<int> MostSignificantPeaks(ResultAttribute attribute, SignificantPeaks significantPeaks, int maxNumPeaks) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public List<int> RemoveOverlappingPeaks(IPeak peak) { throw new NotSupportedException(); }
        /// <summary>Not used by any caller.</summary>
        public bool MinBaselineAtCenterX(IRange centerXRegion, out double minValue) { throw new NotSupportedException(); }

        public IPeakList Clone()
        {
            MsPeakList<T> copy = new MsPeakList<T>();
            copy.m_isReportable = m_isReportable;
            copy.m_noiseResults = m_noiseResults;
            copy.m_normalizationInfo = m_normalizationInfo;
            foreach (IPeak peak in m_peaks)
            {
                copy.Add(peak.Clone());
            }
            return copy;
        }

        public IPeak this[int index]
        {
            get { return m_peaks[index]; }
            set { Adopt(value); m_peaks[index] = value; }
        }

        public int Count { get { return m_peaks.Count; } }
        public bool IsReadOnly { get { return false; } }
        public void Add(IPeak item) { Adopt(item); m_peaks.Add(item); }
        public void Insert(int index, IPeak item) { Adopt(item); m_peaks.Insert(index, item); }
        public void Clear() { m_peaks.Clear(); }
        public bool Contains(IPeak item) { return m_peaks.Contains(item); }
        public void CopyTo(IPeak[] array, int arrayIndex) { m_peaks.CopyTo(array, arrayIndex); }
        public int IndexOf(IPeak item) { return m_peaks.IndexOf(item); }
        public bool Remove(IPeak item) { return m_peaks.Remove(item); }
        public void RemoveAt(int index) { m_peaks.RemoveAt(index); }
        public IEnumerator<IPeak> GetEnumerator() { return m_peaks.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_peaks.GetEnumerator(); }
    }
}
