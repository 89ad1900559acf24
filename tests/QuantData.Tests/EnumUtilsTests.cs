using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Xunit;

namespace QuantData.Tests
{
    public class EnumUtilsTests
    {
        [Fact]
        public void DisplayTextComesFromTheEnumsOwnAssembly()
        {
            Assert.Equal("Double Blank", EnumUtils.LocalizeEnumString(SampleType.DoubleBlank));
            Assert.Equal("Savitzky-Golay 23", EnumUtils.LocalizeEnumString(SmoothingType.SavitzkyGolay23));
        }

        [Fact]
        public void ValuesWithoutDisplayTextAreRejected()
        {
            // An enum without the resource attribute, and a number that names no member.
            Assert.Throws<MissingAttributeException>(() => EnumUtils.LocalizeEnumString(InstrumentType.QQQ));
            Assert.Throws<MissingFieldException>(() => EnumUtils.LocalizeEnumString((SampleType)99));
        }
    }
}
