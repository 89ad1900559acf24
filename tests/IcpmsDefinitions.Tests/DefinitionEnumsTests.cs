using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace IcpmsDefinitions.Tests
{
    public class DefinitionEnumsTests
    {
        static IEnumerable<Type> Enums
        {
            get { return typeof(AnalysisMode).Assembly.GetTypes().Where(t => t.IsEnum && t.IsPublic); }
        }

        /// <summary>
        /// Tables store enum names and XML items are keyed by them (EditMethodState and the
        /// worklist grid add one dictionary key per Enum.GetValues entry), so every member must
        /// give back its own name.
        /// </summary>
        [Fact]
        public void EveryMemberNameRoundTrips()
        {
            foreach (Type type in Enums)
            {
                var keys = new Dictionary<string, object>();
                foreach (object value in Enum.GetValues(type))
                {
                    keys.Add(value.ToString(), value);
                    Assert.Equal(value, Enum.Parse(type, value.ToString()));
                }
                Assert.Equal(Enum.GetNames(type).Length, keys.Count);
            }
        }

        /// <summary>
        /// Grids and captions show these enums through EnumUtils, which needs a display text for
        /// every member.
        /// </summary>
        [Fact]
        public void EveryLocalizedMemberHasDisplayText()
        {
            var localized = Enums.Where(t => t.IsDefined(typeof(DisplayTextResourceAssemblyAttribute), false)).ToList();
            Assert.Contains(typeof(DetectorMode), localized);
            foreach (Type type in localized)
            {
                foreach (Enum value in Enum.GetValues(type))
                {
                    Assert.False(string.IsNullOrEmpty(EnumUtils.LocalizeEnumString(value)), type.Name + "." + value);
                }
            }
            Assert.Equal("Extracted Ion", EnumUtils.LocalizeEnumString(AnalysisMode.ExtractedIon));
        }
    }
}
