using System;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using BatchAnalysisContext = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext;

namespace SampleData
{
    /// <summary>
    /// A batch made from acquired sample folders by the commands that the main program's tools run,
    /// the steps its command log records: File > New Batch, Add Samples, Method > Edit from the
    /// first sample with the analyte list loaded from its acquired data, the calibration levels
    /// 1, 2, ... of every compound at the concentrations given, Method > Exit with save (the method
    /// applied to the batch), Analyze Batch and Save Batch. With an ISTD named, the method editor
    /// makes that analyte the ISTD before it is applied: its Type set to ISTD in the Analyte List,
    /// and its m/z picked as the ISTD of each other analyte in the Full Quant table.
    /// </summary>
    internal static class UserBatch
    {
        internal static void Make(string folder, string file, string[] samples, params double[] levels)
        {
            Make(folder, file, samples, null, levels);
        }

        internal static void Make(string folder, string file, string[] samples, string istd, params double[] levels)
        {
            Make(folder, file, samples, istd, null, levels);
        }

        /// <summary>The same batch, with edit run in the method editor before the method is applied.</summary>
        internal static void Make(string folder, string file, string[] samples, string istd, Action<AppCommandContext> edit, params double[] levels)
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                context.Execute(new CmdNewBatchFolder(context, folder, file));
                short id = (short)context.Execute(new CmdIcpOpenBatchTable(context, folder, file, false));
                context.Execute(new CmdImportSamplesFromBatch(context, samples, id));
                context.Execute(new CmdIcpStartMethodEditing(context));
                context.Execute(new CmdIcpImportMethodFromSample(context, id, 1));
                QuantitationDataSet.BatchRow first = context.BatchDataSet.Batch.FindByBatchIDSampleID(id, 1);
                context.Execute(new CmdImportAnalyteFromSample(context, Path.Combine(folder, first.DataFileName), id, new[] { 1, 2, 3, 4, 5, 6 }));
                foreach (QuantitationDataSet.TargetCompoundRow compound in context.MethodDataSet.TargetCompound.Select())
                    for (short level = 0; level < levels.Length; level++)
                        context.Execute(new CmdSetMethodCalibrationAttribute(context, compound.CompoundID, level, "LevelConcentration", levels[level]));
                if (istd != null)
                    MakeIstd(context, istd);
                if (edit != null)
                    edit(context);
                context.Execute(new CmdIcpApplyMethodToAllSamples(context, id));
                context.Execute(new CmdMethodClear(context));
                context.Execute(new CmdIcpEndMethodEditing(context));
                context.Execute(new CmdIcpAnalyze(context, id, -1, false, false));
                context.Execute(new CmdIcpSaveBatchTable(context, id));
                context.Execute(new CmdIcpCloseBatchTable(context, id));
            }
            BatchAnalysisContext.CloseBatch();
        }

        // The commands of AnalyteListTableGridControl.ChangeCompoundType (with SetDefaultCFValue and
        // SetDefaultISTDLevelConcValue) and of FullQuantTableGridControl.ChangeISTDMZ.
        private static void MakeIstd(AppCommandContext context, string istd)
        {
            QuantitationDataSet.TargetCompoundRow[] compounds = (QuantitationDataSet.TargetCompoundRow[])context.MethodDataSet.TargetCompound.Select();
            QuantitationDataSet.TargetCompoundRow standard = Array.Find(compounds, c => c.CompoundName == istd);
            short id = standard.CompoundID;
            context.Execute(new CmdSetMethodTargetCompoundAttribute(context, id, "CompoundType", "ISTD"));
            context.Execute(new CmdSetMethodTargetCompoundAttribute(context, id, "ISTDFlag", true));
            context.Execute(new CmdSetMethodTargetCompoundAttribute(context, id, "ISTDCompoundID", -1));
            context.Execute(new CmdSetMethodTargetCompoundAttribute(context, id, "CurveFit", "IS"));
            context.Execute(new CmdSetMethodTargetCompoundAttribute(context, id, "ISTDMZ", string.Empty));
            context.Execute(new CmdSetMethodTargetCompoundAttributes(context, new[] { id }, new[] { new NameValue("CurveFit", "fitLinear"),
                new NameValue("CurveFitOrigin", "originIgnore"), new NameValue("CurveFitWeight", "weightEqual") }));
            foreach (QuantitationDataSet.CalibrationRow level in standard.GetCalibrationRows())
                context.Execute(new CmdSetMethodCalibrationAttribute(context, id, level.LevelID, "LevelConcentration", 1d));
            foreach (QuantitationDataSet.TargetCompoundRow compound in compounds)
            {
                if (compound == standard)
                    continue;
                context.Execute(new CmdSetMethodTargetCompoundAttribute(context, compound.CompoundID, "ISTDCompoundID", id));
                context.Execute(new CmdSetMethodTargetCompoundAttribute(context, compound.CompoundID, "ISTDMZ", standard.MZ.ToString("F0"))); // NumberFormats.GetMassFormat()
            }
        }
    }
}
