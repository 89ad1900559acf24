using System;
using System.CodeDom.Compiler;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Microsoft.CSharp;
using Xunit;

namespace SmallParts.Tests
{
    public class CustomExpressionsTests
    {
        // A lab's custom expression: the final concentration is the calculated one times the
        // sample's dilution, read from the batch data set.
        private const string Script = @"
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
public class DilutedFinalConcentration : CustomExpressions
{
    public override void _UpdateFinalConcentration(QuantitationDataSet.PeakRow peakRow)
    {
        QuantitationDataSet ds = (QuantitationDataSet)peakRow.Table.DataSet;
        peakRow.FinalConcentration = peakRow.CalculatedConcentration * ds.GetSampleRow(peakRow.BatchID, peakRow.SampleID).Dilution;
    }
}";

        private static QuantitationDataSet.PeakRow MakePeak()
        {
            QuantitationDataSet ds = new QuantitationDataSet();
            QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
            sample.BatchID = 0;
            sample.SampleID = 0;
            sample.Dilution = 4.0;
            ds.Batch.AddBatchRow(sample);
            QuantitationDataSet.TargetCompoundRow compound = ds.TargetCompound.NewTargetCompoundRow();
            compound.BatchID = 0;
            compound.SampleID = 0;
            compound.CompoundID = 1;
            ds.TargetCompound.AddTargetCompoundRow(compound);
            QuantitationDataSet.PeakRow peak = ds.Peak.NewPeakRow();
            peak.BatchID = 0;
            peak.SampleID = 0;
            peak.CompoundID = 1;
            peak.PeakID = 0;
            peak.CalculatedConcentration = 2.5;
            ds.Peak.AddPeakRow(peak);
            return peak;
        }

        [Fact]
        public void ScriptDerivedFromCustomExpressionsWritesThePeakRow()
        {
            string bin = Path.GetDirectoryName(typeof(CustomExpressions).Assembly.Location);
            CompilerParameters parameters = new CompilerParameters(new string[] {
                "System.dll", "System.Data.dll", "System.Xml.dll",
                Path.Combine(bin, "CustomExpressions.dll"),
                Path.Combine(bin, "Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.DataSet.dll") },
                Path.Combine(Path.GetTempPath(), "script" + Guid.NewGuid().ToString("N") + ".dll"));
            CompilerResults results;
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
                results = provider.CompileAssemblyFromSource(parameters, Script);
            Assert.False(results.Errors.HasErrors, results.Errors.Count > 0 ? results.Errors[0].ToString() : "");

            QuantitationDataSet.PeakRow untouched = MakePeak();
            ((ICustomExpressions)new CustomExpressions())._UpdateFinalConcentration(untouched);
            Assert.True(untouched.IsFinalConcentrationNull());

            ICustomExpressions script = (ICustomExpressions)Activator.CreateInstance(
                results.CompiledAssembly.GetType("DilutedFinalConcentration"));
            QuantitationDataSet.PeakRow peak = MakePeak();
            script._UpdateFinalConcentration(peak);
            Assert.Equal(10.0, peak.FinalConcentration);
        }

        [Fact]
        public void ShippedComponentConfigRegistersNoScript()
        {
            // The quant engine asks for each hook when its classes load; the shipped
            // component.config.xml must be found and leave every hook to the built-in code.
            Assert.Null(ComponentManager.GetInterface(typeof(ICustomExpressions)));
        }
    }
}
