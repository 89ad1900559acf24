using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Filter for the chromatogram.
    /// </summary>
    internal class ChromatogramFilter : MzFilterBase
    {
        #region fields
        // There can be multiple mz of interest for some types of chromatogram (EIC Precursor, EIC Neutral)
        DoubleSet mzOfinterestFilter;
        DoubleRange scanTimeFilter;
        DoubleSet mzFilter;
        IonPolarity ionPolarity;
        int ionPolarityIntValue;
        MSScanType scanType;
        int scanTypeValue;
        #endregion fields

        #region constructor
        /// <summary>
        /// Initiaizes a new instance of the ChromatogramFilter class.
        /// </summary>
        internal ChromatogramFilter()
        {
            // With no parameter set, every scan time from zero up is accepted, the mass sets start
            // empty, polarity is positive and only MRM scans pass.
            this.scanTimeFilter = new DoubleRange(0.0, Double.MaxValue);
            this.mzOfinterestFilter = new DoubleSet();
            this.mzFilter = new DoubleSet();
            // Polarity is set through SetIonPolarity so that the enum and its cached int value
            // never disagree.
            this.SetIonPolarity(IonPolarity.Positive);
            this.scanType = MSScanType.MRM;
            // The int copy of the scan type is cached for the bitwise test in Includes, so it must
            // be updated whenever scanType changes.
            this.scanTypeValue = (int)this.scanType;
        }

        /// <summary>
        /// Initializes a new instance of the ChromatogramFilter class with a pset.
        /// </summary>
        /// <param name="pset">Extract chromatogram parameter set.</param>
        internal ChromatogramFilter(IPSetExtractChrom pset)
        {
            this.scanTimeFilter = new DoubleRange(pset.ScanRange);
            this.mzOfinterestFilter = new DoubleSet(pset.MzOfInterestFilter);
            this.mzFilter = new DoubleSet(pset.IncludeMassRanges);
            this.SetIonPolarity(pset.IonPolarityFilter);
            this.scanType = pset.MSScanTypeFilter;
            this.scanTypeValue = (int)this.scanType;
        }
        #endregion constructor

        #region properties
        /// <summary>
        /// Gets the doubleset of mz of interest for the chromatogram filter.
        /// </summary>
        internal DoubleSet MzOfinterestFilter { get { return this.mzOfinterestFilter; } }

        /// <summary>
        /// Gets the doublerange of scan time for the chromatogram filter.
        /// </summary>
        internal DoubleRange ScanTimeFilter { get { return this.scanTimeFilter; } }

        /// <summary>
        /// Gets the doubleset of mz for the chromatogram filter.
        /// </summary>
        internal DoubleSet MzFilter { get { return this.mzFilter; } }

        /// <summary>
        /// Gets the instance of the IonPolarity for the chromatogram filter.
        /// </summary>
        internal IonPolarity IonPolarity { get { return this.ionPolarity; } }

        /// <summary>
        /// Gets the int value of the IonPolarity for the chromatogram filter.
        /// </summary>
        internal int IonPolarityIntValue { get { return this.ionPolarityIntValue; } }

        /// <summary>
        /// Gets the MSScanType for the chromatogram filter.
        /// </summary>
        internal MSScanType ScanType { get { return this.scanType; } }

        /// <summary>
        /// Gets the int value of the MSScanType for the chromatogram filter.
        /// </summary>
        internal int ScanTypeValue { get { return this.scanTypeValue; } }
        #endregion properties

        #region publicmembers
        /// <summary>
        /// Adds a MzRange of interest for the chromatogram filter.
        /// </summary>
        /// <param name="mzOfInterestRange">DoubleRange MzOfInterestRange</param>
        internal void AddMzOfinterest(DoubleRange mzOfInterestRange)
        {
            this.mzOfinterestFilter.Add(mzOfInterestRange);
        }

        /// <summary>
        /// Adds a MzRange for the chromatogram filter.
        /// </summary>
        /// <param name="mzRange">DoubleRange MzRange</param>
        internal void AddMzRange(DoubleRange mzRange)
        {
            this.mzFilter.Add(mzRange);
        }

        /// <summary>
        /// Sets the IonPolarity value for the chromatogram filter.
        /// </summary>
        /// <param name="ionPolarity">IonPolarity value.</param>
        private void SetIonPolarity(IonPolarity ionPolarity)
        {
            this.ionPolarity = ionPolarity;
            this.ionPolarityIntValue = (int)ionPolarity;
        }

        /// <summary>
        /// Determines whether the ScanRecord is within the chromatogram filter.
        /// </summary>
        /// <param name="scanRecord">ScanRecord to be determined.</param>
        /// <returns>True if the ScanRecord belongs to the chromatogram filter. Otherwise, false.</returns>
        internal bool Includes(ScanRecord scanRecord)
        {
            // A scan passes only if its time lies in the range, its scan type shares at least one
            // flag bit with the filter's scan type, and its polarity matches or the filter accepts
            // either polarity. The bitwise test lets one filter value cover several scan types.
            bool isIncluded = this.scanTimeFilter.Contains(scanRecord.ScanTime) && (this.scanTypeValue & scanRecord.ScanType) != 0 &&
                (this.IonPolarityIntValue == scanRecord.IonPolarity || this.IonPolarity == IonPolarity.Either);
            if (isIncluded)
            {
                // The mass test runs only after the cheaper time, type and polarity checks pass.
                // The record calls back into this filter to test its m/z values.
                isIncluded = scanRecord.IsAcceptedBy(this);
            }
            return isIncluded;
        }

        /// <summary>
        /// Checks if the filter include the mzPoint.
        /// </summary>
        /// <param name="mzPoint"> mzPoint value</param>
        /// <returns>true when the mass range doubleset contains the mzPoint, otherwise false.</returns>
        internal override bool Includes(double mzPoint)
        {            
            // Only the included mass ranges are tested here. The m/z of interest set is not
            // consulted, so an empty mass set rejects every point.
            return this.mzFilter.Contains(mzPoint);            
        }  
        #endregion publicmembers
    }

    /// <summary>
    /// Represents the chromatogram; an XIY array of chromatogram data.
    /// </summary>
    internal abstract class Chromatogram : MSChromatogram, IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        #region fields
        private string title = "MSChromatogram";
       
        IMSChromDescription chromDesc;
        bool cycleSummed;
        INumericFormat numberFormat;
       
        /// <summary>
        /// MZ format for display.
        /// </summary>
        protected string mzFormat;
        #endregion fields

        #region constructors
        /// <summary>
        /// Initializes a new instance of the Chromatogram class with a NumericFormat instance.
        /// </summary>
        /// <param name="numberFormat">NumericFormat instance.</param>
        internal Chromatogram(INumericFormat numberFormat)
        {
            this.numberFormat = numberFormat;
            // The m/z format is read once at construction and is used for every number in the
            // title.
            this.mzFormat = numberFormat.GetFormat(NumericColumnCategory.MZ);
        }
        #endregion constructors

        #region publicmembers
        /// <summary>
        /// Gets an EIC.
        /// </summary>
        /// <param name="scanData">MSScanData parameter</param>
        /// <param name="filter">IPSetExtractChrom parameter</param>
        internal void GetChromatogram(MSScanData scanData, IPSetExtractChrom filter)
        {
            ChromatogramFilter chromFilter = new ChromatogramFilter(filter);
            List<double> scanTimes = new List<double>();
            List<double> abundanceValues = new List<double>();
            double scanTime, abundanceValue;
            foreach (ScanRecord scanRecord in scanData.ScanRecords)
            {
                if (chromFilter.Includes(scanRecord))
                {
                    scanTime = scanRecord.ScanTime;
                    abundanceValue = GetYValue(scanRecord, chromFilter);
                    scanTimes.Add(scanTime);
                    abundanceValues.Add(abundanceValue);
                }
            }

            InitChromatogram(scanData, filter, scanTimes, abundanceValues);
        }

        /// <summary>
        /// Gets an EIC with an applied cycle sum filter.
        /// </summary>
        /// <param name="scanData">MSScanData parameter</param>
        /// <param name="filter">IPSetExtractChrom parameter</param>
        internal void GetChromatogramWithCycleSum(MSScanData scanData, IPSetExtractChrom filter)
        {
            ChromatogramFilter chromFilter = new ChromatogramFilter(filter);
            Dictionary<int, List<double>> scanTimeLists = new Dictionary<int, List<double>>();
            Dictionary<int, List<double>> abundanceLists = new Dictionary<int, List<double>>();

            // shrewdMethod counts the scans added to the current cycle since the last new cycle
            // began. The next new cycle's lists are sized to the largest such run seen so far, so
            // the capacity only ever grows.
            int shrewdMethod = 1;
            int initialCapacity = 1;
            int cycleNumber;
            double scanTime, abundanceValue;
            List<double> scanTimeList;
            List<double> abundanceValueList;
            foreach (ScanRecord scanRecord in scanData.ScanRecords)
            {
                if (chromFilter.Includes(scanRecord))
                {
                    cycleNumber = scanRecord.CycleNumber;
                    // Scans are grouped by cycle number whether or not they are adjacent. A later
                    // scan from an earlier cycle still joins that cycle's lists.
                    if (!scanTimeLists.ContainsKey(cycleNumber))
                    {  
                        if(shrewdMethod > initialCapacity) { initialCapacity = shrewdMethod;}
                        scanTimeList = new List<double>(initialCapacity);
                        abundanceValueList = new List<double>(initialCapacity);
                        scanTime = scanRecord.ScanTime;
                        abundanceValue = GetYValue(scanRecord, chromFilter);
                        scanTimeList.Add(scanTime);
                        abundanceValueList.Add(abundanceValue);
                        scanTimeLists.Add(cycleNumber, scanTimeList);
                        abundanceLists.Add(cycleNumber, abundanceValueList);
                        // The counter restarts at one because the new cycle already holds one
                        // scan.
                        shrewdMethod = 1;
                    }
                    else
                    {
                        // Get scan time List and abundance list.
                        scanTimeList = scanTimeLists[cycleNumber];
                        abundanceValueList = abundanceLists[cycleNumber];
                        scanTime = scanRecord.ScanTime;
                        abundanceValue = GetYValue(scanRecord, chromFilter);
                        scanTimeList.Add(scanTime);
                        abundanceValueList.Add(abundanceValue);
                        shrewdMethod++;
                    }
                }
            }

            // Both output lists get one entry per distinct cycle. Cycle order follows dictionary
            // enumeration, which is not guaranteed to be sorted by time.
            List<double> averageRTs = new List<double>(scanTimeLists.Count);
            List<double> abundanceSums = new List<double>(scanTimeLists.Count);
            this.DoCycleSum(scanTimeLists, abundanceLists, averageRTs, abundanceSums);

            this.InitChromatogram(scanData, filter, averageRTs, abundanceSums);
        }

        /// <summary>
        /// For each cycle, the scan times are averaged and the abundances are summed. For example,
        /// times 1.0, 1.2 and 1.4 with abundances 10, 20 and 30 give the point (1.2, 60). Every key
        /// in rt must also exist in abundance, or the lookup throws.
        /// </summary>
        protected void DoCycleSum(Dictionary<int, List<double>> rt, Dictionary<int, List<double>> abundance, List<double> averageRTs,
            List<double> abundanceSums)
        {           
            // Calculate average RT and abundance sum for each cycle.
            int cycle;
            List<double> scanTimeList;
            List<double> abundanceValueList;
            double sumScanTime, sumAbundanceValue;
            foreach(KeyValuePair<int, List<double>> kvp in rt)
            {
                cycle = kvp.Key;
                scanTimeList = rt[cycle];
                abundanceValueList = abundance[cycle];
                sumScanTime = 0.0;
                sumAbundanceValue = 0.0;
                foreach (double scanTime in scanTimeList)
                {
                    sumScanTime += scanTime;
                }
                averageRTs.Add(sumScanTime / scanTimeList.Count);
                foreach (double abundanceValue in abundanceValueList)
                {
                    sumAbundanceValue += abundanceValue;
                }
                abundanceSums.Add(sumAbundanceValue);
            }
            // Setting this flag here, before InitChromatogram builds the description, is what
            // marks the result as cycle summed.
            this.cycleSummed = true;
        }

        private void InitChromatogram(MSScanData scanData, IPSetExtractChrom filter, List<double> rt, List<double> abundance)
        {
            // Scan data contains an acqusition meta data member.
            this.AcquisitionMetaData = scanData.AcquisitionMetaData;            
            
            // Sets chromatogram data.
            IFXArrayStore fa = this.XYStore as IFXArrayStore;
            // The X range is taken from the first and last entries, so it reflects the true span
            // only if rt is in ascending order.
            int rtsize = rt.Count;
            // With no points or no array store, no data is set, but the limits, units, description
            // and title are still initialised and the count becomes zero.
            if (fa != null && rtsize > 0)
            {                
                float[] y = new float[abundance.Count];
                for (int i = 0; i < abundance.Count; i++)
                {
                    // Abundances are narrowed to float for storage, so large sums lose precision.
                    y[i] = (float)(abundance[i]);
                }
                IRange range = new MinMaxRange(rt[0], rt[rtsize - 1]);
                fa.SetData(rt.ToArray(), y, -1, range);
            }
            this.XYStore.XSamplingType = XSamplingType.NonUniform;
            this.Limits.Capacity = rtsize;
            this.Limits.Count = rtsize;
            this.DefaultDrawingMode = DrawingMode.Line;
            this.DefaultSuppressNegativeYValues = true;

            this.TimeSegments = scanData.TimeSegmentRangeCol;

            // Initializes source and data units.
            IDataUnits dataUnits = new DataUnits();
            dataUnits.XUnit = DataUnit.MinutesTime;
            dataUnits.XValueType = DataValueType.SampledYAxis;
            dataUnits.YUnit = DataUnit.Counts;
            dataUnits.YValueType = DataValueType.Counts;
            this.DataUnits = dataUnits;

            // Sets the chromatogram desciption
            chromDesc = new MSChromDescription();
            chromDesc.ChromType = GetChromType();
            chromDesc.DataSource = new AcqDataSource();
            chromDesc.DataSource.SourcePath = scanData.DataDirectory;
            chromDesc.DataSource.DataSourceType = DataSourceType.Acquired;
            chromDesc.IsCycleSummed = cycleSummed;

            // Set the title string.
            this.title = this.GetTitle(scanData, filter);
        }

        /// <summary>
        /// Gets the chromatogram title.
        /// </summary>
        string IXYData.Title
        {
            get
            {
                return this.title;
            }
        }

        /// <summary>
        /// Gets the data description.
        /// </summary>
        IDescription IFXData.Description
        {
            get
            {
                return this.chromDesc;
            }
        }
        #endregion publicmembers

        #region internalmembers
        /// <summary>
        /// Gets the numeric format.
        /// </summary>
        internal INumericFormat NumberFormat
        {
            get
            {
                return this.numberFormat;
            }
        }
        #endregion internalmembers
       

        #region protectedmembers

        /// <summary>
        /// Method to get the corresponding abundance value from a given spectrum record accroding to MS type.
        /// </summary>
        /// <param name="scanRecord">ScanRecord.</param>
        /// <param name="chromFilter">MzFilterBase object for precursor or neutral EIC.</param>
        /// <returns>Abundance value for current scan record.</returns>
        protected abstract double GetYValue(ScanRecord scanRecord, ChromatogramFilter chromFilter);
        
        /// <summary>
        /// Gets the chromatogram type.
        /// </summary>
        /// <returns>Chromatogram type.</returns>
        protected abstract ChromType GetChromType();

        /// <summary>
        /// Abstract mothod to get the formated chromatogram title(string) for each type of MS chromatogram.
        /// </summary>
        protected abstract string GetTitle(MSScanData scanData, IPSetExtractChrom filter);        
        
        #endregion protectedmembers
    }

    /// <summary>
    /// Represents an extracted ion chromatogram.
    /// </summary>
    internal class EIC : Chromatogram
    {
        #region constructors
        /// <summary>
        /// Initiailzes a new instance of the EIC class.
        /// </summary>
        internal EIC(INumericFormat numberFormat)
            : base(numberFormat)
        {
        }
        #endregion constructors

        #region protectedmembers
        protected override double GetYValue(ScanRecord scanRecord, ChromatogramFilter chromFilter)
        {
            return scanRecord.SpectrumData.GetSummedYValue(chromFilter);            
        }

        protected override ChromType GetChromType()
        {
            return ChromType.ExtractedIons;
        }
        
        protected override string GetTitle(MSScanData scanData, IPSetExtractChrom filter)
        {
            StringBuilder sb = new StringBuilder(256);           
            // Any polarity other than negative, including Either, is shown as "+".
            string ionPolarity = (filter.IonPolarityFilter == IonPolarity.Negative) ? @"-" : @"+";
            sb.Append(ionPolarity);
            // Scan types with no case here add no type text, so the title holds only the polarity
            // sign and the file name.
            switch (filter.MSScanTypeFilter)
            {
                case MSScanType.Scan:
                    this.AddTitleForScan(sb, filter);
                    break;
                case MSScanType.SelectedIonMonitoring:
                    this.AddTitleForSIM(sb, filter);
                    break;
                case MSScanType.MRM:
                    this.AddTitleForMRM(sb, filter);
                    break;
                case MSScanType.ProductIon:
                    this.AddTitleForProductIonScan(sb, filter);
                    break;
                case MSScanType.PrecursorIon:
                    this.AddTitleForPrecursorIonScan(sb, filter);
                    break;
                case MSScanType.NeutralGainScan:
                case MSScanType.NeutralLossScan:
                    this.AddTitleForNeutralGainLoss(sb, filter);
                    break;
            }
            sb.Append(Path.GetFileName(scanData.DataDirectory));
            // Count reflects the points just stored, so an empty extraction is flagged in the
            // title.
            if(this.Count == 0) { sb.Append("   ***NO DATA POINTS***");}
            return sb.ToString();
        }

        private void AddTitleForMRM(StringBuilder sb, IPSetExtractChrom filter)
        {
            sb.Append(" MRM (");
            AddTransitionString(sb, filter);
        }

        private void AddTitleForProductIonScan(StringBuilder sb, IPSetExtractChrom filter)
        {
            sb.Append(" EIC Product Ion (");
            AddTransitionString(sb, filter);
        }

        private void AddTransitionString(StringBuilder sb, IPSetExtractChrom filter)
        {
            // Only the centre of the first m/z of interest range is shown. "**" marks a missing
            // value.
            string precursor = (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
                    ? ((AsymmetricRange)filter.MzOfInterestFilter[0]).Center.ToString(this.mzFormat, CultureInfo.CurrentUICulture)
                    : "**";
            sb.Append(precursor);
            sb.Append(" -> ");
            this.AddIncludedIons(sb, filter);
            sb.Append(") ");
        }

        private void AddTitleForPrecursorIonScan(StringBuilder sb, IPSetExtractChrom filter)
        {
            sb.Append(" EIC Precursor Ion (");
            this.AddIncludedIons(sb, filter);
            sb.Append(" -> ");
            string precursor = (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
                    ? ((AsymmetricRange)filter.MzOfInterestFilter[0]).Center.ToString(this.mzFormat, CultureInfo.CurrentUICulture)
                    : "**";
            sb.Append(precursor);
            sb.Append(") ");
        }

        private void AddTitleForNeutralGainLoss(StringBuilder sb, IPSetExtractChrom filter)
        {
            sb.Append(" EIC Neutral ");
            bool isLossScan = (filter.MSScanTypeFilter == MSScanType.NeutralLossScan);
            sb.Append(isLossScan ? "Loss (" : "Gain (");
            int cnt = (filter.IncludeMassRanges != null) ? filter.IncludeMassRanges.Count : 0;
            double productIon = 0.0;
            if (cnt == 0)
            {
                sb.Append("**");
            }
            else
            {
                // Only the first included mass range is used. Each range is cast to
                // AsymmetricRange, so any other IRange type throws here.
                productIon = ((AsymmetricRange)filter.IncludeMassRanges[0]).Center;
                sb.Append(productIon.ToString(this.mzFormat, CultureInfo.CurrentUICulture));
            }

            sb.Append(isLossScan ? " -[" : " +[");
            double precursorIon = 0.0;
            if (filter.MzOfInterestFilter != null && filter.MzOfInterestFilter.Count > 0)
            {
                precursorIon = ((AsymmetricRange)filter.MzOfInterestFilter[0]).Center;
                sb.Append(precursorIon.ToString(this.mzFormat, CultureInfo.CurrentUICulture));
            }
            else
            {
                sb.Append("**");
            }
            sb.Append("] -> ");
            // A zero value doubles as "not set", so a real m/z of exactly zero would also print
            // "**". For a loss scan, product 150 and precursor 200 give -50.
            if (precursorIon != 0.0 && productIon != 0.0)
            {
                double neutralIon = isLossScan ? (productIon - precursorIon) : (productIon + precursorIon);
                sb.Append(neutralIon.ToString(this.mzFormat, CultureInfo.CurrentUICulture));
            }
            else
            {
                sb.Append("**");
            }
            sb.Append(") ");
        }
       
        private void AddTitleForScan(StringBuilder sb,IPSetExtractChrom filter)
        {
            sb.Append(" EIC (");
            AddIncludedIons(sb,filter);
            sb.Append(") Scan ");
        }

        private void AddTitleForSIM(StringBuilder sb,IPSetExtractChrom filter)
        {
            sb.Append(" Selected Ion (");
            AddIncludedIons(sb,filter); 
            sb.Append(") ");
        }

        private void AddIncludedIons(StringBuilder sb,IPSetExtractChrom filter)
        {
            int cnt = (filter.IncludeMassRanges != null) ? filter.IncludeMassRanges.Count : 0;
            if (cnt == 0)
            {
                sb.Append("**");
                return;
            }

            int i = 0;
            foreach (IRange r in filter.IncludeMassRanges)
            {
                string s = ((AsymmetricRange)r).Center.ToString(this.mzFormat,CultureInfo.CurrentUICulture);
                sb.Append(s);
                // A separator goes between the centres but not after the last one, for example
                // "100.1, 200.2".
                if (++i < cnt) { sb.Append(", "); }
            }
        }
        #endregion protectedmembers
    }       
}
