using System;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// MS scan information gathered from the scan records read from the file: the scan types and
    /// polarities present, the scan method numbers, the m/z range covered and, per scan type,
    /// the precursor m/z values.
    /// </summary>
    internal class ScanFileInfo : IBDAMSScanFileInformation
    {
        #region Fields
        MSScanType scanTypes;
        IonPolarity ionPolarity = IonPolarity.Unassigned;
        int[] scanMethodNumbers = new int[0];
        double mzScanRangeMinimum;
        double mzScanRangeMaximum;
        Dictionary<MSScanType, List<double>> mzOfInterest = new Dictionary<MSScanType, List<double>>();
        #endregion Fields

        /// <summary>
        /// Collects the information from the records of the scan data; before a file is read
        /// there are no records and everything stays empty.
        /// </summary>
        internal void Init(MSScanData scanData)
        {
            if (scanData.ScanRecords == null)
            {
                return;
            }

            bool positive = false;
            bool negative = false;
            bool anyPoint = false;
            List<int> methods = new List<int>();
            foreach (ScanRecord record in scanData.ScanRecords)
            {
                MSScanType type = (MSScanType)record.ScanType;
                scanTypes |= type;
                positive |= record.IonPolarity == (int)IonPolarity.Positive;
                negative |= record.IonPolarity == (int)IonPolarity.Negative;
                if (!methods.Contains(record.ScanMethodID))
                {
                    methods.Add(record.ScanMethodID);
                }

                MsMsScanRecord msmsRecord = record as MsMsScanRecord;
                if (msmsRecord != null)
                {
                    List<double> values;
                    if (!mzOfInterest.TryGetValue(type, out values))
                    {
                        values = new List<double>();
                        mzOfInterest.Add(type, values);
                    }
                    if (!values.Contains(msmsRecord.MzOfInterest))
                    {
                        values.Add(msmsRecord.MzOfInterest);
                    }
                }

                SpectrumData data = record.SpectrumData;
                if (data != null && data.Count > 0)
                {
                    double first = data.GetX(0);
                    double last = data.GetX(data.Count - 1);
                    if (!anyPoint || first < mzScanRangeMinimum)
                    {
                        mzScanRangeMinimum = first;
                    }
                    if (!anyPoint || last > mzScanRangeMaximum)
                    {
                        mzScanRangeMaximum = last;
                    }
                    anyPoint = true;
                }
            }

            if (positive && negative)
            {
                ionPolarity = IonPolarity.Both;
            }
            else if (positive || negative)
            {
                ionPolarity = positive ? IonPolarity.Positive : IonPolarity.Negative;
            }
            methods.Sort();
            scanMethodNumbers = methods.ToArray();
        }

        public MSScanType ScanTypes
        {
            get { return scanTypes; }
        }

        public IonPolarity IonPolarity
        {
            get { return ionPolarity; }
        }

        public int[] ScanMethodNumbers
        {
            get { return scanMethodNumbers; }
        }

        public double MzScanRangeMinimum
        {
            get { return mzScanRangeMinimum; }
        }

        public double MzScanRangeMaximum
        {
            get { return mzScanRangeMaximum; }
        }

        public bool IsFixedCycleLengthDataPresent()
        {
            throw new ApplicationException(Resources.Msg_NotImplemented);
        }

        /// <summary>
        /// A scan type with no MS/MS records has no m/z of interest.
        /// </summary>
        public IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType)
        {
            List<double> values;
            mzOfInterest.TryGetValue(scanType, out values);
            return new ScanTypeInfo(values != null ? values.ToArray() : new double[0]);
        }

        class ScanTypeInfo : IBDAMSScanTypeInformation
        {
            double[] mzOfInterest;

            internal ScanTypeInfo(double[] mzOfInterest)
            {
                this.mzOfInterest = mzOfInterest;
            }

            public double[] MzOfInterest
            {
                get { return mzOfInterest; }
            }
        }
    }
}
