using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Session members the ICP commands (IcpAppCmd) call: the method taken from a batch or one of
    /// its samples, its validation, the integration standard file, and the clean-up after a
    /// refused sample import.
    /// </summary>
    public partial class MethodSetupSession
    {
        /// <summary>The method is about to be replaced from a file: the integration standard read so far no longer applies.</summary>
        public void PrepareToImportMethodFromFile()
        {
            ClearIntegrationStdFile();
        }

        /// <summary>
        /// The method of a batch file: its method sample (or its first sample) is loaded as it is
        /// from a sample. A batch not open in the context is read in a context of its own, as the
        /// semi-quant session reads it, and its method is handed to the batch open here as
        /// IcpLoadMethod hands a method file: opened beside that batch, it would be taken for it.
        /// </summary>
        public void ImportMethodFromBatchFile(string dataPath, string batchFileName)
        {
            short batchId = -1;
            short openBatchId = -1;
            foreach (BatchFile batchFile in context.BatchFiles)
            {
                if (batchFile.DataPath == dataPath && batchFile.FileName == batchFileName)
                {
                    batchId = batchFile.ID;
                }
                else if (openBatchId < 0)
                {
                    openBatchId = batchFile.ID;
                }
            }
            bool opened = batchId < 0;
            AppCommandContext sourceContext = context;
            if (opened && openBatchId >= 0)
            {
                sourceContext = new AppCommandContext();
                sourceContext.NumberFormat = context.NumberFormat;
            }
            BatchDataSet batchDataSet = sourceContext.BatchDataSet;
            if (opened)
            {
                batchId = batchDataSet.OpenBatchTable(dataPath, batchFileName, true);
            }
            try
            {
                QuantitationDataSet.BatchRow methodRow = batchDataSet.GetMethodSample(batchId);
                if (methodRow == null)
                {
                    QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])batchDataSet.Batch.Select(string.Format("BatchID={0}", batchId));
                    if (rows.Length == 0)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.ErrMsg_MethodSampleNotFound);
                    }
                    methodRow = rows[0];
                }
                short sampleId = methodRow.SampleID;
                List<QuantitationDataSet.CalibrationRow> calibRows = new List<QuantitationDataSet.CalibrationRow>();
                CopyCalibRows(batchDataSet, batchId, sampleId, ref calibRows);
                if (sourceContext == context)
                {
                    context.MethodDataSet.ImportFromSample(batchId, sampleId);
                }
                else
                {
                    QuantitationDataSet.BatchRow openRow = ((QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(string.Format("BatchID={0}", openBatchId)))[0];
                    CreateTemporaryRows(openRow);
                    m_calibCache = null;
                    m_elemCache = null;
                    m_qualCache = null;
                    m_irdenomCache = null;
                    CopyChildRows(batchDataSet, context.BatchDataSet, methodRow,
                        context.BatchDataSet.Batch.FindByBatchIDSampleID(openBatchId, SampleID), true, false, MethodQCDataSetWrapper);
                    context.MethodDataSet.ImportFromSample(openBatchId, SampleID);
                    RemoveTemporaryRows(openRow);
                }
                ImportMethodFromBatchSample(batchDataSet, batchId, sampleId);
                AddDummyQualifier();
                foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibRows)
                {
                    batchDataSet.Calibration.RemoveCalibrationRow(calibrationRow);
                }
            }
            finally
            {
                if (opened)
                {
                    batchDataSet.CloseBatchTable(batchId);
                }
                if (sourceContext != context)
                {
                    sourceContext.Dispose();
                }
            }
        }

        /// <summary>
        /// After the method data set took a sample's compounds: the sample's batch-wide settings
        /// and its isotope-ratio denominators become the method's.
        /// </summary>
        public void ImportMethodFromBatchSample(BatchDataSet batchDataSet, short batchId, short sampleId)
        {
            QuantitationDataSet.BatchRow sampleRow = batchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
            if (sampleRow == null)
            {
                throw new ApplicationCommandException(ExceptionMessages.ErrMsg_FailedToLoadFromBatchSample);
            }
            GetBatchWideSettingsFromSample(sampleRow);
            CopyIRDenominatorToMethodDataSet(batchDataSet, batchId, sampleId);
        }

        /// <summary>
        /// A sample without calibration rows takes copies of those of the batch's calibration
        /// storage sample; the copies are handed back so that the caller can remove them again.
        /// </summary>
        public void CopyCalibRows(BatchDataSet dataSet, short batchId, short sampleId, ref List<QuantitationDataSet.CalibrationRow> copiedRows)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1}", batchId, sampleId);
            if (dataSet.Calibration.Select(filter).Length > 0)
            {
                return;
            }
            short source = GetCalibStorageSample(dataSet, batchId);
            if (source == sampleId)
            {
                return;
            }
            foreach (DataRow row in dataSet.Calibration.Select(string.Format("BatchID={0} AND SampleID={1}", batchId, source)))
            {
                QuantitationDataSet.CalibrationRow copy = dataSet.Calibration.NewCalibrationRow();
                copy.ItemArray = row.ItemArray;
                copy.SampleID = sampleId;
                dataSet.Calibration.AddCalibrationRow(copy);
                copiedRows.Add(copy);
            }
        }

        /// <summary>The method's validation messages; with none, the method is valid.</summary>
        public MethodValidationMessage[] ValidateMethodSetup()
        {
            return IcpMethodValidator.ValidateMethod(this, MethodEditTaskMode.All);
        }

        /// <summary>The validation messages of one task of the method editor.</summary>
        public MethodValidationMessage[] ValidateMethodSetup(MethodEditTaskMode task)
        {
            return IcpMethodValidator.ValidateMethod(this, task);
        }

        /// <summary>
        /// Validates the method and writes each message on a line of the result file; a valid
        /// method writes no file.
        /// </summary>
        public void ValidateMethodSetup(string resultFullPath)
        {
            MethodValidationMessage[] messages = ValidateMethodSetup();
            if (messages.Length == 0)
            {
                return;
            }
            using (StreamWriter sw = new StreamWriter(resultFullPath, false, Encoding.Unicode))
            {
                foreach (MethodValidationMessage message in messages)
                {
                    sw.WriteLine("{0}\t{1}\t{2}", message.MessageType, message.TaskModeName, message.Message);
                }
            }
        }

        /// <summary>
        /// Edits of an isotope-ratio element of the method are not carried into the QC analytes.
        /// </summary>
        public void BeginEditMethodIRElement()
        {
            ConnectEventHandlers(false);
        }

        public void EndEditMethodIRElement()
        {
            ConnectEventHandlers(true);
        }

        /// <summary>
        /// Opens a sample as the integration standard: its data is kept open for integration and
        /// its elements become the compounds of the standard.
        /// </summary>
        public void OpenIntegrationStdFile(string dataFullPath)
        {
            ClearIntegrationStdFile();
            CheckAndTranslateData(dataFullPath);
            m_dataAccess = (IIcpDataAccess)IcpDataAccess.OpenSampleData(dataFullPath);
            // The standard's chromatograms, for its own compounds and for the method's.
            if (m_IntegStdChrom != null) m_IntegStdChrom.Dispose();
            m_IntegStdChrom = new MethodDataNavigator(dataFullPath, integStdContext.BatchDataSet, false);
            m_MethodChrom = new MethodDataNavigator(dataFullPath, context.MethodDataSet, false);

            string path = dataFullPath.TrimEnd('\\', '/');
            QuantitationDataSet.BatchRow row = integStdContext.BatchDataSet.GetSampleRow(integStdBatchId, SampleID);
            row.DataFileName = Path.GetFileName(path);
            row.DataPathName = Path.GetDirectoryName(path);

            DataInfoReader target = DataInfoReader.GetInstance(dataFullPath);
            AddCompoundsFromMassInfo(target.MassInfo, integStdContext.BatchDataSet, integStdBatchId, SampleID, true, 0, false, false);
        }

        /// <summary>
        /// Removes the folders of samples that were copied into the batch and then refused.
        /// </summary>
        public void CleanupDirectories(string[] dataFullPath)
        {
            foreach (string path in dataFullPath)
            {
                if (Directory.Exists(path))
                {
                    RemoveReadonlyAttribute(new DirectoryInfo(path));
                    Directory.Delete(path, true);
                }
            }
        }
    }
}
