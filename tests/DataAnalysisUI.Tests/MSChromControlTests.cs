using Agilent.MassMelvavelmetry.DataAnalysis;
using SampleData;
using Xunit;

namespace DataAnalysisUI.Tests
{
    public class MSChromControlTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CycleSumIsApplicableExactlyWhenTheFileHoldsFixedCycleLengthData(bool fixedCycleLength)
        {
            PSetExtractChrom original = new PSetExtractChrom();
            PSetExtractChrom current = new PSetExtractChrom(original);
            current.FileInformation = new ScanFileInformation("Sample.d", SeparationTechnique.None, fixedCycleLength);

            using (MSChromControl control = new MSChromControl())
            {
                ((IParamControl)control).ParameterSets = new[] { new PSetReferences { CurrentPSet = current, OriginalPSet = original } };

                Assert.Equal(fixedCycleLength, current[PSetExtractChrom.KeyDoCycleSum].Applicable);
            }
        }
    }
}
