using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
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

        [Fact]
        public void ANeutralLossMassRangeIsRefusedWithTheIconsHidden()
        {
            PSetExtractChrom original = new PSetExtractChrom();
            original.ChromatogramType = ChromType.NeutralLoss;
            PSetExtractChrom current = new PSetExtractChrom(original);
            current.FileInformation = new ScanFileInformation("Sample.d", SeparationTechnique.None, false);

            using (MSChromControl control = new MSChromControl())
            {
                ((IParamControl)control).ShowErrorProviderIcons = false;
                ((IParamControl)control).ParameterSets = new[] { new PSetReferences { CurrentPSet = current, OriginalPSet = original } };
                TextBox massRange = (TextBox)control.Controls.Find("m_TextMassRange", true)[0];
                string shown = massRange.Text;

                // The user types a range and leaves the box: neutral loss takes single values only.
                massRange.Text = "100-200";
                typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(massRange, new object[] { new CancelEventArgs() });

                Assert.Equal(shown, massRange.Text);
                Assert.Equal(shown, current.IncludeMassRanges.ValueString(0, false));
            }
        }
    }
}
