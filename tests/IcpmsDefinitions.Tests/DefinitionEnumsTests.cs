using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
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
        /// Tables and XML store enum names and read them back with Enum.Parse, so every spelling
        /// parses, and the name written for its value parses back to the same value.
        /// </summary>
        [Fact]
        public void EveryNameParsesBackToItsValue()
        {
            foreach (Type type in Enums)
            {
                foreach (string name in Enum.GetNames(type))
                {
                    object value = Enum.Parse(type, name);
                    Assert.Equal(value, Enum.Parse(type, value.ToString()));
                }
            }
        }

        /// <summary>
        /// A mode written under one spelling is read under another: the sample builder writes Tdc,
        /// the merges compare PULSE and Pulse.
        /// </summary>
        [Fact]
        public void SpellingsOfOneModeMatch()
        {
            string stored = DetectorMode.Tdc.ToString();
            Assert.Equal(DetectorMode.PULSE.ToString(), stored);
            Assert.Equal(DetectorMode.Pulse, (DetectorMode)Enum.Parse(typeof(DetectorMode), stored, true));
        }

        /// <summary>
        /// These enums are iterated with Enum.GetValues into dictionaries keyed by name, drop-down
        /// lists and XML elements (EditMethodState, the method tools, the worklist and full quant
        /// grids, restoring the master method), so each value has exactly one name. The analysis
        /// and data modes are stored by name and compared with the names others write.
        /// </summary>
        [Fact]
        public void IteratedEnumsHaveOneNamePerValue()
        {
            Type[] iterated =
            {
                typeof(EnabledAnalysisMethodsXmlItems), typeof(CalibDisplayConfigXmlItems),
                typeof(BatchReportTemplateXmlItems), typeof(GenerateReportXmlItems),
                typeof(CustomActionXmlItems), typeof(MasterCalParam), typeof(MasterCurveFitFactor),
                typeof(MasterISTD), typeof(MinConc), typeof(CalibrationMethod),
                typeof(ConcentrationUnits), typeof(InterferenceCorrection), typeof(QCAction),
                typeof(ChromRetentionTimeUpdate), typeof(ChromQualifierRatioUpdate), typeof(AnalysisMode), typeof(DataModeOfSample)
            };
            foreach (Type type in iterated)
            {
                var keys = new Dictionary<string, object>();
                foreach (object value in Enum.GetValues(type))
                {
                    keys.Add(value.ToString(), value);
                }
                Assert.Equal(Enum.GetNames(type).Length, keys.Count);
            }
        }

        /// <summary>
        /// Grids and captions show these enums through EnumUtils, which reads the display text of
        /// whichever name the runtime gives for a value, so every name needs one.
        /// </summary>
        [Fact]
        public void EveryLocalizedNameHasDisplayText()
        {
            var localized = Enums.Where(t => t.IsDefined(typeof(DisplayTextResourceAssemblyAttribute), false)).ToList();
            Assert.Contains(typeof(DetectorMode), localized);
            foreach (Type type in localized)
            {
                var baseName = type.GetCustomAttribute<DisplayTextResourceAssemblyAttribute>().AssemblyName;
                var resources = new ResourceManager(baseName, type.Assembly);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var key = field.GetCustomAttribute<DisplayTextResourceAttribute>().ResourceName;
                    Assert.False(string.IsNullOrEmpty(resources.GetString(key)), type.Name + "." + field.Name);
                }
                foreach (Enum value in Enum.GetValues(type))
                {
                    Assert.False(string.IsNullOrEmpty(EnumUtils.LocalizeEnumString(value)), type.Name + "." + value);
                }
            }
            Assert.Equal("Extracted Ion", EnumUtils.LocalizeEnumString(AnalysisMode.ExtractedIon));
        }
    }
}
