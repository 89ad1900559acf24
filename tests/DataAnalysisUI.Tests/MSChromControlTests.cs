using System;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;

namespace DataAnalysisUI.Tests
{
    public class MSChromControlTests
    {
        /// <summary>A loaded file whose scan information says whether it holds fixed cycle length data.</summary>
        private class ScanFile : IBDAFileInformation, IBDAMSScanFileInformation
        {
            private readonly bool m_FixedCycleLength;
            public ScanFile(bool fixedCycleLength) { m_FixedCycleLength = fixedCycleLength; }

            public bool IsFixedCycleLengthDataPresent() { return m_FixedCycleLength; }
            public IBDAMSScanFileInformation MSScanFileInformation { get { return this; } }
            public MSScanType ScanTypes { get { return MSScanType.Scan; } }
            public IonPolarity IonPolarity { get { return IonPolarity.Positive; } }
            public int[] ScanMethodNumbers { get { return new int[] { 1 }; } }
            public double MzScanRangeMinimum { get { return 40; } }
            public double MzScanRangeMaximum { get { return 100; } }
            public IBDAMSScanTypeInformation GetMSScanTypeInformation(MSScanType scanType) { return null; }
            public DateTime AcquisitionTime { get { return DateTime.MinValue; } }
            public string DataFileName { get { return "Sample.d"; } }
            public SeparationTechnique SeparationTechnique { get { return SeparationTechnique.None; } }
            public MeasurementType MeasurementType { get { return MeasurementType.PrimaryData; } }
            public IRMStatus IRMStatus { get { return IRMStatus.Off; } }
            public IBDAFileInformation Clone() { return this; }
            object ICloneable.Clone() { return this; }
            public DataTable GetDeviceTable(StoredDataType desiredType) { return null; }
            public DataTable GetSignalTable(string device, StoredDataType desiredType) { return null; }
            public IRange GetSpectrumXAxisLimit(string device) { return null; }
            public bool IsMSDataPresent() { return true; }
            public bool IsNonMSDataPresent() { return false; }
            public bool IsStoredDataTypePresent(string device, StoredDataType desiredType) { return false; }
            public string GetDeviceName(DeviceType deviceType) { return string.Empty; }
            public bool IsUVSpectralDataPresent() { return false; }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CycleSumIsApplicableExactlyWhenTheFileHoldsFixedCycleLengthData(bool fixedCycleLength)
        {
            PSetExtractChrom original = new PSetExtractChrom();
            PSetExtractChrom current = new PSetExtractChrom(original);
            current.FileInformation = new ScanFile(fixedCycleLength);

            using (MSChromControl control = new MSChromControl())
            {
                ((IParamControl)control).ParameterSets = new[] { new PSetReferences { CurrentPSet = current, OriginalPSet = original } };

                Assert.Equal(fixedCycleLength, current[PSetExtractChrom.KeyDoCycleSum].Applicable);
            }
        }
    }
}
