using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;

namespace ParameterSets.Tests
{
    /// <summary>Rules of the parameter-set members only the DataAnalysis.UI library's display and report settings use.</summary>
    public class DisplaySettingsParameterSetTests
    {
        [Fact]
        public void DisplayDigitsEditedAsLongParametersFeedThePrecisionLibrary()
        {
            IPrecisionInfo before = PrecisionLibrary.GetPrecision(DataValueType.RetentionTime, DataUnit.Minutes);
            try
            {
                PSetPrecision pset = new PSetPrecision();
                LongParameter minutes = (LongParameter)pset[PSetPrecision.KeyXChromMinutesDigits];
                minutes.Value = 4;
                Assert.Equal(4L, pset.GetPrecisionInfo(DataValueType.RetentionTime, DataUnit.Minutes).Digits);

                PrecisionLibrary.UpdatePrecisions(pset);
                Assert.Equal(4L, PrecisionLibrary.GetPrecision(DataValueType.RetentionTime, DataUnit.Minutes).Digits);

                pset.XMsMzPrecisionDigits = 21;
                Assert.False(pset.Validate());
            }
            finally
            {
                PrecisionLibrary.SetPrecision(DataValueType.RetentionTime, DataUnit.Minutes, before);
            }
        }

        [Fact]
        public void EnumValueOutsideItsChoicesIsInvalidInCopiesToo()
        {
            EnumParameter<LinePreference> lines = new EnumParameter<LinePreference>("Lines", LinePreference.Color,
                new[] { LinePreference.Color, LinePreference.PatternWeight });
            EnumParameter<LinePreference> copy = (EnumParameter<LinePreference>)lines.Clone();
            Assert.True(copy.RestrictValueToChoices);
            Assert.Equal(new[] { LinePreference.Color, LinePreference.PatternWeight }, copy.ValueChoices);

            copy.Value = LinePreference.Weight;
            Assert.False(copy.Validate());
            copy.Value = LinePreference.PatternWeight;
            Assert.True(copy.Validate());
        }

        [Fact]
        public void GaussianWidthAppliesOnlyToTheGaussianFunction()
        {
            PSetSmoothing smoothing = new PSetSmoothing();
            int changes = 0;
            smoothing.ParameterChangedEvent += delegate(object sender, ParameterChangedEventArgs args)
            {
                Assert.Equal(new[] { PSetSmoothing.KeyGaussianWidth }, args.ChangedParameterUsageKeys);
                changes++;
            };
            smoothing.GaussianWidth = -1.0;
            Assert.False(smoothing[PSetSmoothing.KeyGaussianWidth].Applicable);
            Assert.True(smoothing.Validate());

            smoothing.SmoothingFunction = SmoothingFunctionType.Gaussian;
            Assert.Equal(1, changes);
            Assert.True(smoothing[PSetSmoothing.KeyGaussianWidth].Applicable);
            Assert.False(smoothing.Validate());
            Assert.True(RoundTrip(smoothing)[PSetSmoothing.KeyGaussianWidth].Applicable);

            smoothing.SmoothingFunction = SmoothingFunctionType.Mean;
            smoothing.FunctionWidth = 2;
            Assert.Equal(2, changes);
            Assert.False(smoothing.Validate());
        }

        [Fact]
        public void LineDefinitionsKeepTheirOrderThroughMovesRemovalAndXml()
        {
            PSetLineDefinitions lines = new PSetLineDefinitions();
            Color first = lines.GetLineDefinition(0).Color;
            Color second = lines.GetLineDefinition(1).Color;
            int count = lines.ListCount;

            lines.MoveUp(1);
            Assert.Equal(second, lines.GetLineDefinition(0).Color);
            Assert.False(lines.Equals(new PSetLineDefinitions()));

            Assert.True(lines.RemoveByIndex(0));
            Assert.False(lines.RemoveByIndex(count));
            Assert.Equal(count - 1, lines.ListCount);
            Assert.Equal(first, lines.GetLineDefinition(0).Color);

            lines.GetLineDefinition(0).Weight = 2.0;
            PSetLineDefinitions read = (PSetLineDefinitions)RoundTrip(lines);
            Assert.True(lines.Equals(read));
            Assert.Equal(count - 1, read.ListCount);
            Assert.Equal(2.0, read.GetLineDefinition(0).Weight);
        }

        [Fact]
        public void ChromatogramDefinitionsMoveAndRemoveInOrder()
        {
            PSetChromDefinitions definitions = new PSetChromDefinitions();
            foreach (ChromType type in new[] { ChromType.TotalIon, ChromType.BasePeak, ChromType.ExtractedIon })
            {
                PSetExtractChrom request = new PSetExtractChrom();
                request.ChromatogramType = type;
                definitions.Append(request);
            }

            definitions.MoveDown(0);
            definitions.RemoveByIndex(2);
            Assert.Equal(2, definitions.Count);
            Assert.Equal(ChromType.BasePeak, definitions.GetPSetExtractChrom(0).ChromatogramType);
            Assert.Equal(ChromType.TotalIon, definitions.GetPSetExtractChrom(1).ChromatogramType);
            Assert.True(definitions.Equals(RoundTrip(definitions)));
        }

        [Fact]
        public void ElementLimitsEditedInPlaceDifferFromTheOriginalCopy()
        {
            PSetFormulaCalculator original = new PSetFormulaCalculator();
            PSetFormulaCalculator current = (PSetFormulaCalculator)((System.ICloneable)original).Clone();
            Assert.True(current.Equals(original));

            current.ElementLimits[0].MaximumNumber = 3;
            Assert.NotEqual(3L, original.ElementLimits[0].MaximumNumber);
            Assert.False(current[PSetFormulaCalculator.KeyElementLimits].Equals(original[PSetFormulaCalculator.KeyElementLimits]));

            current.ElementLimits[0].MinimumNumber = 4;
            Assert.False(current.Validate());
        }

        private static IParameterSet RoundTrip(ParameterSet pset)
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter strWriter = new StringWriter(sb))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(strWriter))
            {
                pset.WriteXml(xmlWriter);
            }
            return ParameterSet.CreateParameterSet(XmlReader.Create(new StringReader(sb.ToString())));
        }
    }
}
