/*
 * Imports QC parameters from a QC configuration file into the current method setup session as an
 * asynchronous command that cannot be undone. Do selects the method's target compounds whose
 * FQUsedFlag is true and passes them with the file path to ImportFromQCConfig. GetParameters
 * returns the path as its only argument.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.CommandModel;
    using Agilent.MassMelvavelmetry.CommandModel.Model;
    using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    [CommandClass("ImportQCParameters")]
    public sealed class CmdImportQCParameters : IcpAppCommandBase
    {
        string m_qcConfigPath;

        [CommandEntry]
        public CmdImportQCParameters(Quant.AppCommandContext context, string qcConfigPath) : base(context)
        { m_qcConfigPath = qcConfigPath; }

        public override Agilent.MassMelvavelmetry.CommandModel.Model.CommandType Type
        { get { return Agilent.MassMelvavelmetry.CommandModel.Model.CommandType.async; } }

        public override bool Reversible { get { return false; } }

        public override object Do()
        {
            // To import QC parameters from QConfig, We should call ImportFromQCConfig() with QuantitationDataSet.TargetCompoundRow[] as an argument.

            MethodDataSet methodDataSet = MethodSetupSession.GetInstance(Context).MethodDataSet;
            string filter = "FQUsedFlag=true";
            // Only rows with FQUsedFlag set are selected; the cast relies on the typed table
            // returning an array of its typed row class.
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])methodDataSet.TargetCompound.Select(filter);
            MethodSetupSession.GetInstance(Context).MethodQCDataSetWrapper.ImportFromQCConfig(m_qcConfigPath, targetCompoundRows);
            return null;
        }

        public override object[] GetParameters()
        {
            object[] p = new object[1];
            p[0] = m_qcConfigPath;
            return p;
        }
    }
}
