/*
 * Drives the report dialog without user input to produce either a sample report or a batch report,
 * and provides static helpers that copy one sample's quantitation rows into a separate data set
 * and write it as XML. The static DoCreate methods build a manager from an IReportInfo, which
 * configures the dialog, then pick the report kind and call PerformOK inside a using block. The
 * public parameterless constructor, followed by CreateSampleReport or CreateBatchReport, takes the
 * context, folders and templates as arguments instead. In both paths the printer and option flags
 * are set at construction, and the report kind and folders must be set before PerformOK runs.
 * GenerateOneSampleXml chains CreateOneSampleDataSet, CreateTempBachFileName and GenerateBatchXml,
 * and does not use the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Holds one configured GenerateReportDialog per instance; the dialog is created in every
    /// constructor, so any report method can call PerformOK on it.
    /// </summary>
    public class SequenceReportManager : IDisposable
    {
        /// <summary>
        /// Created in the constructor and reused by the report methods, which only change the
        /// report kind, folders and templates before calling PerformOK.
        /// </summary>
        GenerateReportDialog m_reportDialog;
        /// <summary>
        /// Set only by the private constructor; it stays null when the public parameterless
        /// constructor is used, so the underscore-prefixed methods depend on the static entry
        /// points.
        /// </summary>
        IReportInfo m_reportInfo;

        /// <summary>
        /// Builds a manager from the report info, runs a sample report and disposes the manager
        /// even if report generation throws.
        /// </summary>
        public static void DoCreateSampleReport(IReportInfo reportInfo)
        {
            using (SequenceReportManager pgTasks = new SequenceReportManager(reportInfo))
                pgTasks._DoCreateSampleReport();
        }
        /// <summary>
        /// Same life cycle as DoCreateSampleReport, but the dialog is switched to batch report
        /// generation.
        /// </summary>
        public static void DoCreateBatchReport(IReportInfo reportInfo)
        {
            using (SequenceReportManager pgTasks = new SequenceReportManager(reportInfo))
                pgTasks._DoCreateBatchReport();
        }

        ~SequenceReportManager()
        {
        }

        /// <summary>
        /// Only suppresses finalization; it does not release the dialog or any other object.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The report info must be stored before InitReportDialog runs, because that method reads
        /// the folders and context from m_reportInfo.
        /// </summary>
        SequenceReportManager(IReportInfo reportInfo)
        {
            m_reportInfo = reportInfo;
            InitReportDialog();
        }

        /// <summary>
        /// Applies the report info to a new dialog, then sets one printer and the fixed option
        /// flags, and finally copies the context and folders.
        /// </summary>
        void InitReportDialog()
        {
            m_reportDialog = new GenerateReportDialog();
            m_reportDialog.SetReportInfo(m_reportInfo);

            // A new PrintDocument's PrinterSettings name the system default printer, so the dialog
            // gets exactly one printer entry and index 0 selects it.
            PrintDocument pd = new PrintDocument();
            string printerName = pd.PrinterSettings.PrinterName;
            m_reportDialog.AddPrinter(printerName);
            m_reportDialog.SelectedPrinterIndex = 0;
            m_reportDialog.UseSampleMethodTemplate = true;
            m_reportDialog.UseBatchMethodTemplate = true;
            m_reportDialog.UseSelectedSamples = true;
            m_reportDialog.UsePrinter = true;
            m_reportDialog.IsInSequence = true;

            // A null ReportFolder would throw at EndsWith; an empty one becomes a lone backslash.
            string reportFolder = m_reportInfo.ReportFolder;
            // Ensures a trailing separator so the dialog can append file names directly; for
            // example "Reports" becomes "Reports\" while "Reports\" is left as is.
            if (!reportFolder.EndsWith("\\"))
            {
                reportFolder += "\\";
            }

            // The cast assumes the report info returns an AppCommandContext; any other type throws
            // InvalidCastException here.
            m_reportDialog.AppCmdContext = (AppCommandContext)m_reportInfo.GetAppCommandContext();
            m_reportDialog.BatchFolder = m_reportInfo.BatchFolder;
            m_reportDialog.ReportFolder = reportFolder;
        }

        void _DoCreateSampleReport()
        {
            // Exactly one sample must be selected: an empty array or several IDs throw UIException
            // before the dialog is touched, and a null array throws on Length.
            if (m_reportInfo.SampleIDs.Length != 1)
            {
                throw new UIException();
            }

            short sampleID = m_reportInfo.SampleIDs[0];

            // Both flags are set explicitly so that the dialog produces only the sample report,
            // whatever the earlier state was.
            m_reportDialog.SampleReportGeneration = true;
            m_reportDialog.BatchReportGeneration = false;
            m_reportDialog.PerformOK();
        }

        /// <summary>
        /// Unlike the sample path, no sample count is checked, and the batch report runs with the
        /// folders and context set in InitReportDialog.
        /// </summary>
        void _DoCreateBatchReport()
        {
            m_reportDialog.SampleReportGeneration = false;
            m_reportDialog.BatchReportGeneration = true;
            m_reportDialog.PerformOK();
        }

        /// <summary>
        /// Sets up the same printer and option flags as InitReportDialog but applies no report
        /// info, so the caller supplies context, folders and templates through CreateSampleReport
        /// or CreateBatchReport.
        /// </summary>
        public SequenceReportManager()
        {
            m_reportDialog = new GenerateReportDialog();

            PrintDocument pd = new PrintDocument();
            string printerName = pd.PrinterSettings.PrinterName;
            m_reportDialog.AddPrinter(printerName);
            m_reportDialog.SelectedPrinterIndex = 0;
            m_reportDialog.UseSampleMethodTemplate = true;
            m_reportDialog.UseBatchMethodTemplate = true;
            m_reportDialog.UseSelectedSamples = true;
            m_reportDialog.UsePrinter = true;
            m_reportDialog.IsInSequence = true;
        }

        /// <summary>
        /// Configures the dialog for a single-sample report from the arguments and runs it; the
        /// report folder gets the same trailing-backslash rule as InitReportDialog.
        /// </summary>
        public void CreateSampleReport(
            AppCommandContext context, string batchFolder, string batchFileName, string reportFolder,
            Dictionary<ReportTemplateXmlItems, string> templates, short batchID, short sampleID)
        {
            if (!reportFolder.EndsWith("\\"))
            {
                reportFolder += "\\";
            }

            // The dialog takes an array of sample IDs, so the single ID is wrapped; sample 7
            // becomes the array { 7 }.
            List<short> sampleIDs = new List<short>();
            sampleIDs.Add(sampleID);

            m_reportDialog.AppCmdContext = context;
            m_reportDialog.SampleReportGeneration = true;
            m_reportDialog.BatchReportGeneration = false;
            m_reportDialog.BatchFolder = batchFolder;
            m_reportDialog.ReportFolder = reportFolder;
            // Sample reports take their templates through TemplateFiles, whereas CreateBatchReport
            // passes the same kind of dictionary through BatchTemplateFiles.
            m_reportDialog.TemplateFiles = templates;
            m_reportDialog.SampleIDs = sampleIDs.ToArray();

            m_reportDialog.PerformOK();
        }

        /// <summary>
        /// Configures the dialog for a batch report from the arguments and runs it; no sample IDs
        /// are set on this path.
        /// </summary>
        public void CreateBatchReport(
            AppCommandContext context, string batchFolder, string batchFileName, string reportFolder,
             Dictionary<ReportTemplateXmlItems, string> templates, short batchID)
        {
            QuantitationDataSet quantDataSet = context.QuantitationDataSet;

            if (!reportFolder.EndsWith("\\"))
            {
                reportFolder += "\\";
            }

            m_reportDialog.AppCmdContext = context;
            m_reportDialog.SampleReportGeneration = false;
            m_reportDialog.BatchReportGeneration = true;
            m_reportDialog.BatchFolder = batchFolder;
            m_reportDialog.ReportFolder = reportFolder;
            m_reportDialog.BatchTemplateFiles = templates;

            m_reportDialog.PerformOK();
        }

        /// <summary>
        /// Looks up the Batch row for the batch and sample pair and returns its DataFileName, or an
        /// empty string when that column is null.
        /// </summary>
        internal static string GetDataFileName(
            QuantitationDataSet quantDataSet,
            short batchID,
            short sampleID
            )
        {
            string sDataFileName = string.Empty;
            try
            {
                // When no row matches, rows[0] throws IndexOutOfRangeException, which the catch
                // wraps in UIException along with any other failure; when several rows match, only
                // the first is read.
                QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])quantDataSet.Batch.Select("BatchID=" + batchID.ToString() + " And SampleID=" + sampleID.ToString());
                if (!rows[0].IsDataFileNameNull())
                {
                    sDataFileName = rows[0].DataFileName;
                }
            }
            catch (Exception ex)
            {
                throw new UIException(ex.Message, ex);
            }
            return sDataFileName;
        }

        /// <summary>
        /// Writes one sample's data as a report XML file plus a QC XML file in the QuantResults
        /// folder, and returns only the report file name, not its full path.
        /// </summary>
        internal static string GenerateOneSampleXml(
            AppCommandContext context,
            QCConfigDataSet qcDataSet,
            string batchFolder, short batchID, short sampleID)
        {
            string fileName = string.Empty;
            string tempFileFullPath = string.Empty;
            string tmpQCFileFullPath = string.Empty;
            QuantitationDataSet orgDataSet = context.QuantitationDataSet;
            QuantitationDataSet tempDataSet = new QuantitationDataSet();
            // A negative sample ID returns an empty string before any rows are copied or files are
            // written.
            if (sampleID < 0)
                return string.Empty;

            // The copy has to be built before GenerateBatchXml runs, because only tempDataSet is
            // serialized and the full data set is left unchanged.
            CreateOneSampleDataSet(batchID, sampleID, orgDataSet, tempDataSet);

            CreateTempBachFileName(sampleID, batchFolder, out fileName, out tempFileFullPath, out tmpQCFileFullPath);

            GenerateBatchXml(context, tempDataSet, qcDataSet, batchID, tempFileFullPath, tmpQCFileFullPath);

            return fileName;
        }

        /// <summary>
        /// Serializes the quantitation data set through a BatchWriter bound to the batch's
        /// BatchFile entry, then writes the QC data set to its own path.
        /// </summary>
        internal static void GenerateBatchXml(
            AppCommandContext context,
            QuantitationDataSet quantDataSet,
            QCConfigDataSet qcDataSet,
            short batchID,
            string batchFileFullPath, string qcFileFullPath)
        {
            // Indexes BatchFiles by the batch ID; the lookup happens before any file is opened.
            BatchFile batchContext = context.BatchFiles[batchID];
            // FileMode.Create replaces an existing file at this path; the nested using blocks
            // dispose the writer before the stream.
            using (FileStream stream = new FileStream(batchFileFullPath, FileMode.Create, FileAccess.ReadWrite))
            {
                using (BatchWriter writer = new BatchWriter(stream, quantDataSet, batchContext))
                {
                    // The start and end document calls enclose the data set XML, so WriteXml must
                    // run between them.
                    writer.WriteStartDocument();
                    quantDataSet.WriteXml(writer);
                    writer.WriteEndDocument();
                }
            }

            qcDataSet.WriteXml(qcFileFullPath);
        }

        /// <summary>
        /// Builds matching report and QC file names from "S", the sample ID and the current local
        /// time, both placed under batchFolder\QuantResults.
        /// </summary>
        internal static void CreateTempBachFileName(short sampleID, string batchFolder, out string tempFileName, out string tempFileFullPath, out string tmpQCFileFullPath)
        {
            String year = DateTime.Now.Year.ToString();
            String month = DateTime.Now.Month.ToString();
            String day = DateTime.Now.Day.ToString();
            String hour = DateTime.Now.Hour.ToString();
            String minute = DateTime.Now.Minute.ToString();
            String second = DateTime.Now.Second.ToString();
            // Each time part is appended without zero padding, so a time of 9:05:03 adds "953" to
            // the year, month and day digits.
            string tempName = year + month + day + hour + minute + second;

            string tempFolder = Path.Combine(batchFolder, "QuantResults");

            // For sample 12 the names are "S12" plus the timestamp, ending in ".report.xml" and
            // ".qc.xml".
            tempFileName = "S" + sampleID.ToString() + tempName + ".report.xml";
            string tmpQCFileName = "S" + sampleID.ToString() + tempName + ".qc.xml";

            tempFileFullPath = Path.Combine(tempFolder, tempFileName);
            tmpQCFileFullPath = Path.Combine(tempFolder, tmpQCFileName);
        }

        /// <summary>
        /// Copies the Batch row for one sample and then, for each of its target compounds, the
        /// related Calibration, Peak, TargetQualifier, PeakQualifier, IRDenominator and IRReplicate
        /// rows into oneSampleDataSet.
        /// </summary>
        internal static void CreateOneSampleDataSet(short batchId, short sampleID, QuantitationDataSet fullDataSet, QuantitationDataSet oneSampleDataSet)
        {
            // Turning constraints off lets rows be added in this order without checks on the way;
            // each value is copied by column name, so both data sets must share the same schema.
            oneSampleDataSet.EnforceConstraints = false;

            QuantitationDataSet.BatchRow tempBatchRow = oneSampleDataSet.Batch.NewBatchRow();
            // CalibrationID is taken from the sample's batch row and later picks which calibration
            // rows are copied for each compound.
            QuantitationDataSet.BatchRow batchRow = fullDataSet.GetSampleRow(batchId, sampleID);
            short caliID = batchRow.CalibrationID;
            foreach (DataColumn dC in batchRow.Table.Columns)
                tempBatchRow[dC.ColumnName] = batchRow[dC.ColumnName];

            oneSampleDataSet.Batch.AddBatchRow(tempBatchRow);

            #region TargetCompound

            QuantitationDataSet.TargetCompoundRow[] compoundRows = (QuantitationDataSet.TargetCompoundRow[])fullDataSet.TargetCompound.Select("BatchID=" + (batchId).ToString() + " And SampleID=" + sampleID.ToString());

            foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
            {
                QuantitationDataSet.TargetCompoundRow tempCompoundRow = oneSampleDataSet.TargetCompound.NewTargetCompoundRow();
                foreach (DataColumn dC in compoundRow.Table.Columns)
                    tempCompoundRow[dC.ColumnName] = compoundRow[dC.ColumnName];

                oneSampleDataSet.TargetCompound.AddTargetCompoundRow(tempCompoundRow);

                #region Calibration

                QuantitationDataSet.CalibrationDataTable calibrationTable = fullDataSet.Calibration;
                // Calibration rows are matched by batch, calibration and compound but not by
                // sample, and each copy has CalibrationSampleID replaced by this sample's ID.
                QuantitationDataSet.CalibrationRow[] calibrationRows
                    = (QuantitationDataSet.CalibrationRow[])calibrationTable.Select(
                        "BatchID=" + batchId.ToString() +
                        " And CalibrationID=" + caliID.ToString() +
                        " And CompoundID=" + tempCompoundRow["CompoundID"]);

                foreach (QuantitationDataSet.CalibrationRow calibrationRow in calibrationRows)
                {
                    QuantitationDataSet.CalibrationRow tempCalibrationRow = oneSampleDataSet.Calibration.NewCalibrationRow();
                    foreach (DataColumn dC in calibrationRow.Table.Columns)
                    {
                        if (dC.ColumnName == Schema.Calibration.CalibrationSampleID)
                            tempCalibrationRow[dC.ColumnName] = sampleID;
                        else
                            tempCalibrationRow[dC.ColumnName] = calibrationRow[dC.ColumnName];
                    }
                    oneSampleDataSet.Calibration.AddCalibrationRow(tempCalibrationRow);
                }

                #endregion

                #region Peak

                QuantitationDataSet.PeakDataTable peakTable = fullDataSet.Peak;
                QuantitationDataSet.PeakRow[] peakRows
                    = (QuantitationDataSet.PeakRow[])peakTable.Select(
                        "BatchID=" + batchId.ToString() +
                        " And SampleID=" + sampleID.ToString() +
                        " And CompoundID=" + tempCompoundRow["CompoundID"]);

                foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
                {
                    QuantitationDataSet.PeakRow tempPeakRow = oneSampleDataSet.Peak.NewPeakRow();
                    foreach (DataColumn dC in peakRow.Table.Columns)
                        tempPeakRow[dC.ColumnName] = peakRow[dC.ColumnName];

                    oneSampleDataSet.Peak.AddPeakRow(tempPeakRow);
                }

                #endregion

                #region TargetQualifier

                QuantitationDataSet.TargetQualifierDataTable targetQualifierTable = fullDataSet.TargetQualifier;
                QuantitationDataSet.TargetQualifierRow[] targetQualifierRows
                    = (QuantitationDataSet.TargetQualifierRow[])targetQualifierTable.Select(
                        "BatchID=" + batchId.ToString() +
                        " And SampleID=" + sampleID.ToString() +
                        " And CompoundID=" + tempCompoundRow["CompoundID"]);

                foreach (QuantitationDataSet.TargetQualifierRow targetQualifierRow in targetQualifierRows)
                {
                    QuantitationDataSet.TargetQualifierRow tempTargetQualifierRow = oneSampleDataSet.TargetQualifier.NewTargetQualifierRow();
                    foreach (DataColumn dC in targetQualifierRow.Table.Columns)
                        tempTargetQualifierRow[dC.ColumnName] = targetQualifierRow[dC.ColumnName];

                    oneSampleDataSet.TargetQualifier.AddTargetQualifierRow(tempTargetQualifierRow);
                }

                #endregion

                #region PeakQualifier

                QuantitationDataSet.PeakQualifierDataTable peakQualifierTable = fullDataSet.PeakQualifier;
                QuantitationDataSet.PeakQualifierRow[] peakQualifierRows
                    = (QuantitationDataSet.PeakQualifierRow[])peakQualifierTable.Select(
                        "BatchID=" + batchId.ToString() +
                        " And SampleID=" + sampleID.ToString() +
                        " And CompoundID=" + tempCompoundRow["CompoundID"]);

                foreach (QuantitationDataSet.PeakQualifierRow peakQualifierRow in peakQualifierRows)
                {
                    QuantitationDataSet.PeakQualifierRow tempPeakQualifierRow = oneSampleDataSet.PeakQualifier.NewPeakQualifierRow();
                    foreach (DataColumn dC in peakQualifierRow.Table.Columns)
                        tempPeakQualifierRow[dC.ColumnName] = peakQualifierRow[dC.ColumnName];

                    oneSampleDataSet.PeakQualifier.AddPeakQualifierRow(tempPeakQualifierRow);
                }

                #endregion

                #region IRDenominator

                QuantitationDataSet.IRDenominatorDataTable irDenominatorTable = fullDataSet.IRDenominator;
                QuantitationDataSet.IRDenominatorRow[] irDenominatorRows
                    = (QuantitationDataSet.IRDenominatorRow[])irDenominatorTable.Select(
                        "BatchID=" + batchId.ToString() +
                        " And SampleID=" + sampleID.ToString() +
                        " And CompoundID=" + tempCompoundRow["CompoundID"]);

                foreach (QuantitationDataSet.IRDenominatorRow irDenominatorRow in irDenominatorRows)
                {
                    QuantitationDataSet.IRDenominatorRow tempIRDenominatorRow = oneSampleDataSet.IRDenominator.NewIRDenominatorRow();
                    foreach (DataColumn dC in irDenominatorRow.Table.Columns)
                        tempIRDenominatorRow[dC.ColumnName] = irDenominatorRow[dC.ColumnName];

                    oneSampleDataSet.IRDenominator.AddIRDenominatorRow(tempIRDenominatorRow);

                    #region IRReplicate

                    QuantitationDataSet.IRReplicateDataTable irReplicateTable = fullDataSet.IRReplicate;
                    // Replicates are matched by compound and denominator from the IRDenominator
                    // row just copied, so they are gathered inside that row's loop.
                    QuantitationDataSet.IRReplicateRow[] irReplicateRows
                        = (QuantitationDataSet.IRReplicateRow[])irReplicateTable.Select(
                            "BatchID=" + batchId.ToString() +
                            " And SampleID=" + sampleID.ToString() +
                            " And CompoundID=" + tempIRDenominatorRow["CompoundID"] +
                            " And DenominatorID=" + tempIRDenominatorRow["DenominatorID"]);

                    foreach (QuantitationDataSet.IRReplicateRow irReplicateRow in irReplicateRows)
                    {
                        QuantitationDataSet.IRReplicateRow tempIRReplicateRow = oneSampleDataSet.IRReplicate.NewIRReplicateRow();
                        foreach (DataColumn dC in irReplicateRow.Table.Columns)
                            tempIRReplicateRow[dC.ColumnName] = irReplicateRow[dC.ColumnName];

                        oneSampleDataSet.IRReplicate.AddIRReplicateRow(tempIRReplicateRow);
                    }
                    #endregion
                }

                #endregion
            }

            #endregion

            // Turning constraints back on checks every copied row, and any key or relation that
            // fails is thrown as ConstraintException here.
            oneSampleDataSet.EnforceConstraints = true;
        }     
    }
}
