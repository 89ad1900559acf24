using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the NewBatchFolder command. 
    /// </summary>
    [CommandClass("NewBatchFolder")]
    public sealed class CmdNewBatchFolder : IcpAppCommandBase
    {
        private string dataPath;
        private string fileName;
        /// <summary>
        /// The constructor of the CmdNewBatchFolder command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="batchDataPath">full data path.</param>
        /// <param name="batchFileName">file name</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdNewBatchFolder(AppCommandContext context, string batchDataPath, string batchFileName)
            : base(context)
        {
            // Construct the Command
            dataPath = Path.GetFullPath(batchDataPath);
            fileName = batchFileName; 
        }

        /// <summary>
        /// The type of the CmdNewBatchFolder command. 
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Whether the command can be undone.
        /// </summary>
        public override bool Reversible
        {
            // Creates folders and files on disk, so it is reported as not undoable.
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns> Null.</returns>
        public override object Do()
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            if (Directory.Exists(dataPath))
            {
                // Refuses to reuse an existing folder, so the command cancels rather than mixing
                // with existing data.
                throw new ApplicationCommandCancelledException(string.Format(Resources.Msg_BatchFolderAlreadyExists, dataPath));
            }

            string qcFullPath;
            short batchId;

            string defaultConfigFile = QCDataSetWrapper.GetCurrentQCConfigFile();

            if (!File.Exists(defaultConfigFile))
            {
                // The QC config is checked before any folder is created, so a missing file leaves
                // nothing on disk.
                throw new ApplicationCommandException(string.Format(Resources.Msg_ConfigFileNotFound, defaultConfigFile));
            }

            try
            {
                Directory.CreateDirectory(dataPath);
                // Builds dataPath\IcpReportFolder\SequenceReportFolder one level at a time.
                qcFullPath = Path.Combine(dataPath, CommonUtilities.IcpReportFolder);
                Directory.CreateDirectory(qcFullPath);
                qcFullPath = Path.Combine(qcFullPath, CommonUtilities.SequenceReportFolder);
                Directory.CreateDirectory(qcFullPath);
            }
            catch (Exception ee)
            {
                // Any failure while creating the folders becomes a cancellation that keeps the
                // original exception; folders already created are left in place.
                throw new ApplicationCommandCancelledException(string.Format(Resources.Msg_CannotCreateBatchFolder, dataPath), ee);
            }

            // A separate context writes the batch table, so the open context's batches are left
            // alone; it is closed and disposed once the table is saved.
            AppCommandContext tmpcontext = new AppCommandContext();
            batchId = tmpcontext.BatchDataSet.NewBatchTable(dataPath, fileName, false);
            var batch = tmpcontext.BatchDataSet.Batch.NewBatchRow();
            batch.BatchID = batchId;	
            // SampleID 0 holds the batch-level row, typed as calibration, in the spectrum
            // analysis mode that the spectrum and calibration panes read.
            batch.SampleID = 0;
            MethodSetupSession.IcpInitBatchRow(batch);
            batch.SampleType = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SampleType.Calibration.ToString();
            batch.SetDataModeOfSampleNull();
            batch.AnalysisMode = AnalysisMode.Spectrum.ToString();
            batch.AcqDateTime = DateTime.Now;
            // These paths are relative to the batch folder, so the folder can be moved without
            // breaking them.
            batch.DataPathName = "..\\";
            // initialize Report Generate Method xml
            qcFullPath = Path.Combine(".\\", CommonUtilities.IcpReportFolder);
            qcFullPath = Path.Combine(qcFullPath, CommonUtilities.SequenceReportFolder);
            args.Add(GenerateReportXmlItems.Enabled.ToString(), "True");
            args.Add(GenerateReportXmlItems.ReportGenPath.ToString(), qcFullPath);
            batch.WorklistGenerateReport = XmlUtil.BuildXMLMethodItem(args);
            tmpcontext.BatchDataSet.Batch.AddBatchRow(batch);
            tmpcontext.BatchDataSet.SaveBatchTable(batchId);
            tmpcontext.BatchDataSet.CloseBatchTable(batchId);
            tmpcontext.Dispose();

            // The QC file's location is derived from dataPath\QuantResults\fileName.
            qcFullPath = QCDataSetWrapper.GetQCXmlFullPathfromBatchFullPath(Path.Combine(Path.Combine(dataPath, "QuantResults"), fileName));
            
            // Checked again because the file may have gone missing since the first check; an
            // existing target is overwritten.
            if (File.Exists(defaultConfigFile))
            {
                File.Copy(defaultConfigFile, qcFullPath, true);
            }
            // Cleared after the new files are written, so later reads see them.
            IcpDataAccess.ClearCache();
            return null;
        }
        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {dataPath, fileName};
            return pars; // the constructor parameters
        }
    }
}
