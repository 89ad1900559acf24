using System.IO;
using System.Text;
using System.Xml;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;

namespace ParameterSets.Tests
{
    public class ParameterSetTests
    {
        private static RangeCollection MzRanges(params double[] masses)
        {
            RangeCollection ranges = new RangeCollection();
            ranges.InitializeUnitsAndPrecision(DataUnit.MassToChargeRatio, DataValueType.DoubleCheckedType,
                                               DisplayPrecisionType.DP_FFormatPrecision, 2);
            foreach (double mass in masses)
            {
                AsymmetricRange range = new AsymmetricRange(mass, 0.45, 0.5);
                range.DataUnit = DataUnit.MassToChargeRatio;
                range.DataValueType = DataValueType.DoubleCheckedType;
                ranges.Add(range);
            }
            return ranges;
        }

        [Fact]
        public void IntegratorKeepsItsDefaultsAndRejectsAValuePastItsLimits()
        {
            PSetRTEIntegrator pset = new PSetRTEIntegrator();
            Assert.Equal(5L, pset.BaselineReset);
            Assert.True(pset.Validate());

            pset.BaselineReset = 150;
            Assert.False(pset.Validate());
            IParameter reset = pset[PSetRTEIntegrator.KeyBaselineReset];
            Assert.False(reset.IsValid);
            Assert.NotEqual(string.Empty, reset.ValidationMessage);

            pset.SetToDefault();
            Assert.Equal(5L, pset.BaselineReset);
            Assert.True(pset.Validate());
        }

        [Fact]
        public void ChromatogramRequestCloneComparesEqualAndIsIndependent()
        {
            PSetExtractChrom request = new PSetExtractChrom();
            request.ChromatogramType = ChromType.ExtractedIon;
            request.IonPolarityFilter = IonPolarity.Positive;
            request.ScanRange = new MinMaxRange(1.5, 4.0);
            request.IncludeMassRanges = MzRanges(56.0, 57.0);

            IPSetExtractChrom clone = request.Clone();
            Assert.True(request.Equals(clone));

            clone.IncludeMassRanges.Add(MzRanges(58.0)[0]);
            clone.ChromatogramType = ChromType.TotalIon;
            Assert.False(request.Equals(clone));
            Assert.Equal(2, request.IncludeMassRanges.Count);
            Assert.Equal(ChromType.ExtractedIon, request.ChromatogramType);

            // A request copied from nothing (not a PSetExtractChrom) is the default request.
            Assert.True(new PSetExtractChrom(null).Equals(new PSetExtractChrom()));
        }

        [Fact]
        public void IntegratorParametersWrittenAsXmlReadBackEqual()
        {
            PSetRTEIntegrator pset = new PSetRTEIntegrator();
            pset.Smoothing = true;
            pset.StartThreshold = 0.35;
            pset.DetectionFiltering = DetectionFilteringType.NinePoint;
            pset.BaselinePreference = BaselinePreferenceType.Tangent;
            pset.BaselineReset = 12;

            StringBuilder sb = new StringBuilder();
            using (StringWriter strWriter = new StringWriter(sb))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(strWriter))
            {
                pset.WriteXml(xmlWriter);
            }

            IParameterSet read = ParameterSet.CreateParameterSet(XmlReader.Create(new StringReader(sb.ToString())));

            Assert.IsType<PSetRTEIntegrator>(read);
            Assert.True(pset.Equals(read));
            Assert.Equal(0.35, ((IPSetRTEIntegrator)read).StartThreshold);

            // A class that is not a parameter set is not made.
            string other = sb.ToString().Replace(typeof(PSetRTEIntegrator).FullName, typeof(StringBuilder).FullName);
            Assert.Throws<System.ArgumentException>(() => ParameterSet.CreateParameterSet(XmlReader.Create(new StringReader(other))));
        }

        [Fact]
        public void PeakFilterAcceptsCombinedFlagsButNotUndefinedOnes()
        {
            PSetChromPeakFilter filter = new PSetChromPeakFilter();
            filter.PeakFilter = PeakFilterType.PeakHeightPctThreshold | PeakFilterType.MaximumCount;
            Assert.True(filter.Validate());

            filter.PeakFilter = (PeakFilterType)1024;
            Assert.False(filter.Validate());
        }

        [Fact]
        public void UnitsChooseTheUnitByKindOfValue()
        {
            PSetUnits units = new PSetUnits();
            units.ChromXValueUnitType = DataUnit.Seconds;

            Assert.Equal(DataUnit.Seconds, units.GetUnits(DataValueType.RetentionTime));
            Assert.Equal(DataUnit.Mz, units.GetUnits(DataValueType.MassToCharge));
            Assert.Equal(DataUnit.Counts, units.GetUnits(DataValueType.IonAbundance));
        }

        [Fact]
        public void PrecisionSetOverridesTheLibraryAndFeedsItBack()
        {
            PSetPrecision pset = new PSetPrecision();
            Assert.Equal(5L, pset.GetPrecisionInfo(DataValueType.MassToCharge, DataUnit.Mz).Digits);

            pset.SetPrecisionInfo(DataValueType.Area, DataUnit.NoUnits, new PrecisionInfo(DisplayPrecisionType.Exponential, 3));
            IPrecisionInfo info = pset.GetPrecisionInfo(DataValueType.Area, DataUnit.NoUnits);
            Assert.Equal(DisplayPrecisionType.Exponential, info.PrecisionType);
            Assert.Equal(3L, info.Digits);

            PrecisionLibrary.UpdatePrecisions(pset);
            Assert.Equal(3L, PrecisionLibrary.GetPrecision(DataValueType.Area, DataUnit.NoUnits).Digits);
        }

        [Fact]
        public void DeviceDelaysAreReadPerDeviceAndCalculatedAgainstTheMassSpectrometer()
        {
            PSetDeviceDelayInfo single = new PSetDeviceDelayInfo(DeviceType.DiodeArrayDetector, 1, 0.25);
            foreach (IParameter parameter in single)
            {
                IDeviceDelayInfo value = ((DeviceDelayInfoParameter)parameter).Value;
                Assert.Equal(DeviceType.DiodeArrayDetector, value.DeviceType);
                Assert.Equal(0.25, value.Delay);
                Assert.True(value.Used);
            }

            PSetDeviceDelayInfo delays = new PSetDeviceDelayInfo();
            Assert.True(delays.Add(DeviceType.Quadrupole, 1));
            Assert.True(delays.Add(DeviceType.DiodeArrayDetector, 1));
            Assert.False(delays.Add(DeviceType.DiodeArrayDetector, 1));
            DeviceDelayInfoParameter ms = (DeviceDelayInfoParameter)delays.GetParameter(PSetDeviceDelayInfo.Key(DeviceType.Quadrupole, 1));
            DeviceDelayInfoParameter dad = (DeviceDelayInfoParameter)delays.GetParameter(PSetDeviceDelayInfo.Key(DeviceType.DiodeArrayDetector, 1));
            ms.RetentionTime = 5.25;
            dad.RetentionTime = 5.0;
            dad.Used = true;

            delays.CalculateDeviceDelay();

            Assert.Equal(0.25, dad.Delay, 10);
            Assert.Equal(0.0, ms.Delay);
        }
    }
}
