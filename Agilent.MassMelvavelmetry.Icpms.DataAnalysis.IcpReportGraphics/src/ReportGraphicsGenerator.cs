/*
 * Builds an XML results report for one batch, or for one sample of it, together with the graphic
 * files that the report points to. Generate is the only entry point. It picks the data to report,
 * sizes the progress bar and creates the output folders. It then draws the graphics for the
 * batch's analysis mode through the injected IReportGraphics, recording each relative file path in
 * a FileNameMap. After that it maps the quantitation data into an ICPMSReportDataSet, fills
 * derived and localized columns, copies the recorded paths into the report, and writes an XSD and
 * the XML file. The context, parameters, graphics object and data navigator must all be set before
 * Generate runs, and cancellation is polled through a named event between steps.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Data;
using System.Reflection;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain use it by
    /// reference. All per-run state is held in fields: the collaborators are set through the
    /// explicit interface members and the two public setters at the end of the class. Runs on one
    /// instance must not overlap, because each Generate clears the shared m_fileNameMap and the
    /// cancel handle is cached in a field.
    /// </summary>
    public class ReportGraphicsGenerator : MarshalByRefObject, IReportGraphicsGenerator, IDisposable
    {
        /// <summary>
        /// Categories for Trace.WriteLine. Each level adds a bracketed prefix to the base name, so
        /// an error line is traced under the category "[ERROR] ResultsGenerator". Enter and Finish
        /// get categories of their own, but they are gated by the Info trace switch.
        /// </summary>
        private const string CatBase    = "ResultsGenerator";
        private const string CatError   = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string CatInfo    = "[INFO] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatEnter   = "[ENTER] " + CatBase;
        private const string CatFinish  = "[FINISH] " + CatBase;

        /// <summary>
        /// Source of the full QuantitationDataSet. It is read directly when a whole batch is
        /// reported, and it is read again by CreateOneSampleDataSet when a single sample is copied
        /// out.
        /// </summary>
        AppCommandContext           m_context;
        /// <summary>
        /// Presentation state handed to the graphics object at the start of each Generate. The XML
        /// attribute values and the data path are not read from here but from
        /// m_dataNavigator.PresentationState.
        /// </summary>
        PresentationState           m_state;
        /// <summary>
        /// Supplies the analysis mode, the batch ID filter used by FillSpecialColomns, the tune
        /// steps per sample for spectra, and the presentation state used for XML attributes.
        /// Generate dereferences it without a null check.
        /// </summary>
        DataNavigator               m_dataNavigator;
        /// <summary>
        /// Collects, for each drawn graphic, its type and key values together with its path
        /// relative to the output folder. It is cleared at the start of every Generate, filled
        /// while drawing, and read by SetGraphicsColumns. Dispose disposes it and sets it to null.
        /// </summary>
        FileNameMap                 m_fileNameMap;

        /// <summary>
        /// Decides per ResultGraphicsType whether a graphic kind is skipped. AllowOverwrite chooses
        /// between replacing and refusing existing schema and result files.
        /// </summary>
        IReportGraphicsParameters   m_parameters;
        IReportGraphics             m_graphics;
        /// <summary>
        /// Optional sinks. WriteLog checks m_log for null, and every progress call checks
        /// m_progress, so either may be left unset.
        /// </summary>
        IReportGraphicsLog          m_log;
        IReportGraphicsProgress     m_progress;

        /// <summary>
        /// Name of the event used to signal cancellation. CheckCancel sets it to null when no such
        /// event can be opened, which silently turns checking off for the rest of the instance's
        /// life.
        /// </summary>
        string                      m_cancelEventName;
        string                      m_reporterName;
        /// <summary>
        /// Opened lazily by CheckCancel on its first use and kept from then on. Changing
        /// CancelEventName afterwards does not replace a handle that is already open.
        /// </summary>
        EventWaitHandle             m_waitHandle;

        /// <summary>
        /// Maps quantitation tables and columns onto report ones and supplies localized table,
        /// column and attribute names. The same instance is passed to IcpReportDataSetWriter, so
        /// the writer sees the names that this class mapped.
        /// </summary>
        private DataSetTransferMap  m_dataMap;

        /// <summary>
        /// Element table loaded once in the constructor. It is used to resolve element symbols and
        /// full names by atomic number, and to match compound names against symbols.
        /// </summary>
        private IcpElemDatabase m_elmentDB;

        /// <summary>
        /// Reading the element database here means any exception from Read is thrown by the
        /// constructor itself and never during a report run.
        /// </summary>
        public ReportGraphicsGenerator()
        {
            m_fileNameMap = new FileNameMap();
            m_dataMap = new DataSetTransferMap();
            m_elmentDB = new IcpElemDatabase();
            m_elmentDB.Read();
        }

        /// <summary>
        /// The finalizer passes false, and Dispose(bool) releases nothing in that case, because the
        /// only resource handled is the managed FileNameMap.
        /// </summary>
        ~ReportGraphicsGenerator()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only m_fileNameMap is released. Setting it to null makes a repeated Dispose a no-op, but
        /// a later Generate would then throw NullReferenceException at m_fileNameMap.Clear.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_fileNameMap)
                {
                    m_fileNameMap.Dispose();
                    m_fileNameMap = null;
                }
            }
        }

        /// <summary>
        /// Must be called before Generate: both the whole-batch path and CreateOneSampleDataSet
        /// read m_context.QuantitationDataSet without a null check.
        /// </summary>
        void IReportGraphicsGenerator.SetContext(AppCommandContext context)
        {
            m_context = context;
        }

        #region IReportGraphicsGenerator メンバ

        /// <summary>
        /// These explicit interface properties only store and return the collaborators, so they can
        /// be reached only through an IReportGraphicsGenerator reference. Generate reads them as
        /// they stand at call time and does not copy them.
        /// </summary>
        IReportGraphics IReportGraphicsGenerator.Graphics
        {
            get { return m_graphics; }
            set { m_graphics = value; }
        }

        IReportGraphicsParameters IReportGraphicsGenerator.Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value; }
        }

        IReportGraphicsLog IReportGraphicsGenerator.Log
        {
            get { return m_log; }
            set { m_log = value; }
        }

        IReportGraphicsProgress IReportGraphicsGenerator.Progress
        {
            get { return m_progress; }
            set { m_progress = value; }
        }

        string IReportGraphicsGenerator.CancelEventName
        {
            get { return m_cancelEventName; }
            set { m_cancelEventName = value; }
        }

        string IReportGraphicsGenerator.ReporterName
        {
            get { return m_reporterName; }
            set { m_reporterName = value; }
        }

        #endregion

        /// <summary>
        /// A null or empty event name turns cancellation off. The named event is opened on first
        /// use and kept; when no event of that name can be opened, cancellation is turned off.
        /// WaitOne with a zero timeout only polls, so the check never blocks.
        /// </summary>
        void CheckCancel()
        {
            if (false == string.IsNullOrEmpty(m_cancelEventName))
            {
                if (null == m_waitHandle)
                {
                    // Under Mono a named event is seen only in the process that made it, so the
                    // queue service's cancel event cannot be opened here; the run goes on unwatched.
                    if (!EventWaitHandle.TryOpenExisting(m_cancelEventName, out m_waitHandle))
                    {
                        m_cancelEventName = null;
                        return;
                    }
                }

                // A zero timeout makes WaitOne return at once. True means the event is set, and
                // the event stays set as far as this code is concerned, so every later check in
                // the same run throws as well.
                if (m_waitHandle.WaitOne(0, false))
                {
                    // Nothing in this class catches this exception except Generate's outer catch.
                    // That catch logs it as an error and rethrows it, so the caller sees the
                    // cancellation as an exception, and partially written graphic files stay on
                    // disk.
                    throw new CancelSignalDetectedException();
                }
            }
        }

        /// <summary>
        /// The sequence runs in this order: choose the data, count steps, create folders, resolve
        /// the mode, draw graphics, build and fill the report data set, copy the graphic paths in,
        /// write the schema, then write the XML. A negative sampleID reports the whole batch; zero
        /// or more reports only that sample. Every exception is logged and rethrown, and the finish
        /// entry is always logged.
        /// </summary>
        void IReportGraphicsGenerator.Generate(
            Int16 batchId, 
            string outputPath, 
            string outputFileName,
            Int16 sampleID)
        {
            const string LogFormat = "Generate - BatchId={0}, OutputPath={1}";

            // The batch ID is formatted with CurrentUICulture only for the log text; the value
            // itself is not changed.
            WriteLogEnter(LogFormat, new object[] { batchId.ToString(CultureInfo.CurrentUICulture), outputPath });

            try
            {
                // The first cancellation check comes before any data is copied or any folder is
                // created, so a run that is already cancelled leaves nothing behind.
                CheckCancel();

                // Entries from an earlier run on this instance would otherwise be written into
                // this report's graphics columns by SetGraphicsColumns.
                m_fileNameMap.Clear();

                // An empty set is always created, but it is filled and used only when a single
                // sample is requested.
                QuantitationDataSet onesampleDataSet = new QuantitationDataSet();

                // For example, sampleID 3 copies only sample 3 of the batch into onesampleDataSet,
                // while -1 leaves it empty and the context's full data set is reported instead.
                if (sampleID >= 0)
                {
                    CreateOneSampleDataSet(batchId, sampleID, onesampleDataSet);
                }

                // Get Batch, TargetCompound 
                Source source = new Source();
                // The graphics pass and the report mapping both read source.DataSet, so a
                // single-sample run draws and reports only the copied rows.
                if (sampleID >= 0)
                {
                    source.DataSet = onesampleDataSet;
                }
                else
                {
                    source.DataSet = m_context.QuantitationDataSet;
                }
                // BatchId is used in every Select filter of the graphics pass and in the progress
                // count.
                source.BatchId     = batchId;

                // Get Progress Max Step
                CountMaxSteps(source);

                // This check falls after the step count and before the output folders are created.
                CheckCancel();

                // check output pathes
                CheckOutputPathes(outputPath);

                // get analysis mode 
                AnalysisMode analysisMode;
                // The mode comes from the navigator, not from the data set being reported. An
                // empty value falls back to Spectrum; Enum.Parse ignores case but throws
                // ArgumentException for a name AnalysisMode does not define.
                string strAna = m_dataNavigator.GetBatchAnalysisMode;
                if (string.IsNullOrEmpty(strAna))
                {
                    analysisMode = AnalysisMode.Spectrum;
                }
                else
                {
                    analysisMode = (AnalysisMode)Enum.Parse(typeof(AnalysisMode), strAna, true);
                }                
            
                // Both calls must come before GenerateGraphics, which is the first code to call
                // m_graphics.Generate.
                m_graphics.SetPresentationState(m_state);
                m_graphics.SetDataNavigator(m_dataNavigator);

                // This step fills m_fileNameMap, which SetGraphicsColumns reads further down, so
                // the graphics must be drawn before the report columns are set.
                GenerateGraphics(outputPath, source, analysisMode);

                CheckCancel();

                // Constraints are turned off so that rows can be added in any order without key or
                // foreign-key checks. Clearing every Expression turns computed columns into plain
                // ones; in ADO.NET a column with an expression is read-only, so without this
                // MapDataSet and FillSpecialColomns could not assign those values.
                ICPMSReportDataSet icpDataSet = new ICPMSReportDataSet();
                icpDataSet.EnforceConstraints = false;
                foreach (DataTable dt in icpDataSet.Tables)
                {
                    foreach (DataColumn col in dt.Columns)
                    {
                        col.Expression = string.Empty;
                    }
                }

                // Checked once more before the mapping, which is the longest data step.
                CheckCancel();

                // Create Locarized Table Name * Column Name Map
                m_dataMap.MapDataSet(source.DataSet, icpDataSet);
                // Fill Special Columns of Each Table than 
                FillSpecialColomns(source.DataSet, icpDataSet);

                // Turning constraints back on validates the whole set at once. A duplicate key or
                // an orphaned child row added during mapping throws ConstraintException here,
                // before anything is written.
                icpDataSet.EnforceConstraints = true;
                // Nest the relations of the foreign key constraints.

                foreach (DataTable table in icpDataSet.Tables)
                {
                    // Each foreign key's parent relation is marked Nested, so WriteXml writes
                    // child rows inside their parent elements. The relation is found by the
                    // constraint's name, so for each foreign key a parent relation of the same
                    // name must exist.
                    foreach (Constraint constraint in table.Constraints)
                    {
                        if (constraint is ForeignKeyConstraint)
                        {
                            // The relation between peaks and peak qualifiers is left flat, so its
                            // rows are written at top level and not inside peak elements.
                            if (SchemaConsts.RelationFkPeakPeakQualifier != constraint.ConstraintName)
                            {
                                table.ParentRelations[constraint.ConstraintName].Nested = true;
                            }
                        }
                    }
                }

                CheckCancel();
                WriteLogVerbose("Setting graphics columns.");
                // Copies the relative paths collected while drawing into the report's graphics
                // columns.
                m_fileNameMap.SetGraphicsColumns(icpDataSet);

                // After this call every row's RowState is Unchanged before localization and
                // writing.
                icpDataSet.AcceptChanges();

                // Set Column Captions.
                m_dataMap.LocalizeTableAndColumNames(icpDataSet);

                CheckCancel();

                // Writes ICPMSReport.results.xsd into the output folder before the result file.
                // With AllowOverwrite false, an existing schema file stops the run here.
                WriteSchema(icpDataSet, outputPath);

                CheckCancel();

                // outputFileName is combined as given; its folder is not created by
                // CheckOutputPathes unless it is the output folder itself.
                string path = Path.Combine(outputPath, outputFileName);
                WriteLogVerbose("Writing result file: {0}", path);
                // With AllowOverwrite false, FileMode.CreateNew throws IOException when the file
                // already exists; FileMode.Create truncates an existing file.
                using (FileStream outStream = new FileStream(path,
					m_parameters.AllowOverwrite ? FileMode.Create : FileMode.CreateNew,
					FileAccess.ReadWrite))
                {
                    // The writer receives m_dataMap and uses the same mapping as the data set.
                    using (IcpReportDataSetWriter writer = new IcpReportDataSetWriter(outStream, m_dataMap))
                    {
                        // Batch-level attribute values are set on the writer before any XML is
                        // written.
                        SetXMLAttributesValues(writer);

                        writer.WriteStartDocument();
                        icpDataSet.WriteXml(writer);
                        writer.WriteEndDocument();
                    }
                }

                icpDataSet.Dispose();
            }
            catch (Exception e)
            {
                // The bare throw rethrows the original exception with its stack trace unchanged.
                WriteLogError("Exception occured.\r\n" + e);
                throw;
            }
            finally
            {
                WriteLogFinish("Generate");
            }
        }

        /// <summary>
        /// Sets the progress maximum to the number of Step calls the enabled graphic kinds are
        /// expected to make. For example, with 3 batch rows, 10 target compound rows and 4 peak
        /// qualifier rows, and all six kinds counted here enabled, the maximum is 3+10+10+10+10+4 =
        /// 47. SampleSpectrum steps are not counted. Nothing is done when m_progress is null.
        /// </summary>
        private void CountMaxSteps(Source source)
        {
            if (null != m_progress)
            {
                int nCountGraphics = 0;
                // Counts rows of the batch, not of the whole table. In a single-sample run the
                // counts come from the copied set, so they cover that sample only.
                int batchCount = source.DataSet.Batch.Select(SchemaConsts.BatchBatchID + "=" + source.BatchId).Length;
                int compoundCount = source.DataSet.TargetCompound.Select(SchemaConsts.TargetCompoundBatchID + "=" + source.BatchId).Length;
                int peakQualifierCount = source.DataSet.PeakQualifier.Select(SchemaConsts.PeakQualifierBatchID + "=" + source.BatchId).Length;
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.SampleTIC))
                {
                    nCountGraphics += batchCount;
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.AnalyteCalibration))
                {
                    nCountGraphics += compoundCount;
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.FullRangeEIC))
                {
                    nCountGraphics += compoundCount;
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.TargetPeakChromatogram))
                {
                    nCountGraphics += compoundCount;
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.BothPeakChromatogram))
                {
                    nCountGraphics += compoundCount;
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.QualifierPeakChromatogram))
                {
                    nCountGraphics += peakQualifierCount;
                }
                m_progress.SetMaxSteps(nCountGraphics);
            }
        }

        /// <summary>
        /// The set and order of graphics depend on the mode: Chromatogram draws all six kinds, Timechart
        /// leaves out the qualifier and both-peak chromatograms, Spectrum draws only spectra and
        /// calibrations, and any other mode draws nothing. Cancellation is checked before each kind
        /// starts.
        /// </summary>
        private void GenerateGraphics(string outputPath, Source source, AnalysisMode analysisMode)
        {
            // get Batch Analysis mode
            if (analysisMode == AnalysisMode.Chromatogram)
            {
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.SampleTIC))
                {
                    CheckCancel();
                    GenerateSampleTics(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.FullRangeEIC))
                {
                    CheckCancel();
                    GenerateFullRangeEIC(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.AnalyteCalibration))
                {
                    CheckCancel();
                    GenerateCalibrations(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.TargetPeakChromatogram))
                {
                    CheckCancel();
                    GeneratePeaks(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.QualifierPeakChromatogram))
                {
                    CheckCancel();
                    GenerateQualifierPeakChromatograms(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.BothPeakChromatogram))
                {
                    CheckCancel();
                    GenerateBothPeakChromatograms(source, outputPath);
                }
            }
            else if (analysisMode == AnalysisMode.Timechart)
            {
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.SampleTIC))
                {
                    CheckCancel();
                    GenerateSampleTics(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.FullRangeEIC))
                {
                    CheckCancel();
                    GenerateFullRangeEIC(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.AnalyteCalibration))
                {
                    CheckCancel();
                    GenerateCalibrations(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.TargetPeakChromatogram))
                {
                    CheckCancel();
                    GeneratePeaks(source, outputPath);
                }
            }
            else if (analysisMode == AnalysisMode.Spectrum)
            {
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.SampleSpectrum))
                {
                    CheckCancel();
                    GenerateSampleSpectrum(source, outputPath);
                }
                if (false == m_parameters.SkipGraphics(ResultGraphicsType.AnalyteCalibration))
                {
                    CheckCancel();
                    GenerateCalibrations(source, outputPath);
                }
            }
        }

        /// <summary>
        /// Copies the sample's batch row and, for each of its target compounds, the calibration,
        /// peak, target qualifier, peak qualifier, IR denominator and IR replicate rows into
        /// oneSampleDataSet. Values are copied column by column by name, so both sets must share
        /// the same typed schema. Constraints stay off while rows are added, so child rows may be
        /// added before or after their parents.
        /// </summary>
        private void CreateOneSampleDataSet(short batchId, short sampleID, QuantitationDataSet oneSampleDataSet)
        {
            oneSampleDataSet.EnforceConstraints = false;
            QuantitationDataSet.BatchRow oneSampleBatchRow = oneSampleDataSet.Batch.NewBatchRow();
            // The copy starts from this row. Its CalibrationID is what later selects the
            // calibration rows.
            QuantitationDataSet.BatchRow theSampleRow = m_context.QuantitationDataSet.GetSampleRow(batchId, sampleID);
            // Calibration rows are selected by this CalibrationID, not by the sample ID, because
            // the sample's curve may have been built from other samples' rows.
            Int16 oriCalID = theSampleRow.CalibrationID;

            // Add the row of the special sample.
            foreach (DataColumn col in theSampleRow.Table.Columns)
            {
                oneSampleBatchRow[col.ColumnName] = theSampleRow[col.ColumnName];
            }
            oneSampleDataSet.Batch.AddBatchRow(oneSampleBatchRow);

            // Add the rows of the specified sample into the new dataset.
            QuantitationDataSet.TargetCompoundRow[] selectedTargetRows = (QuantitationDataSet.TargetCompoundRow[])
                m_context.QuantitationDataSet.TargetCompound.Select("BatchID=" + batchId.ToString() + " And SampleID=" + sampleID.ToString());
            foreach (QuantitationDataSet.TargetCompoundRow oriRow in selectedTargetRows)
            {
                QuantitationDataSet.TargetCompoundRow dstRow = oneSampleDataSet.TargetCompound.NewTargetCompoundRow();
                foreach (DataColumn col in oriRow.Table.Columns)
                {
                    dstRow[col.ColumnName] = oriRow[col.ColumnName];
                }
                oneSampleDataSet.TargetCompound.AddTargetCompoundRow(dstRow);

                // Add Calibration Rows.
                QuantitationDataSet.CalibrationRow[] slectedCalibrationRows = (QuantitationDataSet.CalibrationRow[])
                    m_context.QuantitationDataSet.Calibration.Select("BatchID=" + batchId.ToString() +
                    " And CalibrationID=" + oriCalID.ToString() +
                    " And CompoundID=" + dstRow["CompoundID"].ToString());
                foreach (QuantitationDataSet.CalibrationRow oriCalRow in slectedCalibrationRows)
                {
                    QuantitationDataSet.CalibrationRow dstCalRow =
                        oneSampleDataSet.Calibration.NewCalibrationRow();
                    foreach (DataColumn col in oriCalRow.Table.Columns)
                    {
                        // Every copied calibration row gets the reported sample's ID. For example,
                        // a level row stored with SampleID 1 and used for sample 3 becomes
                        // SampleID 3, which matches FillSpecialColomns' later filter on batch,
                        // sample, compound and calibration ID.
                        if (col.ColumnName == Icpms.DataAnalysis.Schema.Calibration.CalibrationSampleID)
                        {
                            dstCalRow[col.ColumnName] = sampleID;
                        }
                        else
                        {
                            dstCalRow[col.ColumnName] = oriCalRow[col.ColumnName];
                        }
                    }
                    oneSampleDataSet.Calibration.AddCalibrationRow(dstCalRow);
                }

                // Add Peak Rows.
                QuantitationDataSet.PeakDataTable peakTable = m_context.QuantitationDataSet.Peak;
                // Peaks and the three qualifier or denominator tables are filtered by batch,
                // sample and compound. Only rows that belong to the copied compound rows are
                // taken.
                QuantitationDataSet.PeakRow[] selectedPeaks = (QuantitationDataSet.PeakRow[])
                    peakTable.Select("BatchID=" + batchId.ToString() +
                    " And SampleID=" + sampleID.ToString() +
                    " And CompoundID=" + dstRow["CompoundID"].ToString());
                foreach (QuantitationDataSet.PeakRow peakSrc in selectedPeaks)
                {
                    QuantitationDataSet.PeakRow peakDst = oneSampleDataSet.Peak.NewPeakRow();
                    foreach (DataColumn col in peakSrc.Table.Columns)
                    {
                        peakDst[col.ColumnName] = peakSrc[col.ColumnName];
                    }
                    oneSampleDataSet.Peak.AddPeakRow(peakDst);
                }

                // Add TargetQualifier Rows.
                QuantitationDataSet.TargetQualifierDataTable tQualTable = m_context.QuantitationDataSet.TargetQualifier;
                QuantitationDataSet.TargetQualifierRow[] selectedTQualRows = (QuantitationDataSet.TargetQualifierRow[])
                    tQualTable.Select("BatchID=" + batchId.ToString() +
                    " And SampleID=" + sampleID.ToString() +
                    " And CompoundID=" + dstRow["CompoundID"].ToString());
                foreach (QuantitationDataSet.TargetQualifierRow tqualSrc in selectedTQualRows)
                {
                    QuantitationDataSet.TargetQualifierRow tqualDst = oneSampleDataSet.TargetQualifier.NewTargetQualifierRow();
                    foreach (DataColumn col in tqualSrc.Table.Columns)
                    {
                        tqualDst[col.ColumnName] = tqualSrc[col.ColumnName];
                    }
                    oneSampleDataSet.TargetQualifier.AddTargetQualifierRow(tqualDst);
                }

                // Add PeakQualifier Rows.
                QuantitationDataSet.PeakQualifierDataTable pQualTable = m_context.QuantitationDataSet.PeakQualifier;
                QuantitationDataSet.PeakQualifierRow[] selectedPQualRows = (QuantitationDataSet.PeakQualifierRow[])
                    pQualTable.Select("BatchID=" + batchId.ToString() +
                    " And SampleID=" + sampleID.ToString() +
                    " And CompoundID=" + dstRow["CompoundID"].ToString());
                foreach (QuantitationDataSet.PeakQualifierRow pqualSrc in selectedPQualRows)
                {
                    QuantitationDataSet.PeakQualifierRow pqualDst = oneSampleDataSet.PeakQualifier.NewPeakQualifierRow();
                    foreach (DataColumn col in pqualSrc.Table.Columns)
                    {
                        pqualDst[col.ColumnName] = pqualSrc[col.ColumnName];
                    }
                    oneSampleDataSet.PeakQualifier.AddPeakQualifierRow(pqualDst);
                }

                // Add IRDenominator Rows.
                QuantitationDataSet.IRDenominatorDataTable irDenTable = m_context.QuantitationDataSet.IRDenominator;
                QuantitationDataSet.IRDenominatorRow[] selectedIRDenRows = (QuantitationDataSet.IRDenominatorRow[])
                    irDenTable.Select("BatchID=" + batchId.ToString() +
                    " And SampleID=" + sampleID.ToString() +
                    " And CompoundID=" + dstRow["CompoundID"].ToString());
                foreach (QuantitationDataSet.IRDenominatorRow irdSrc in selectedIRDenRows)
                {
                    QuantitationDataSet.IRDenominatorRow irdDst = oneSampleDataSet.IRDenominator.NewIRDenominatorRow();
                    foreach (DataColumn col in irdSrc.Table.Columns)
                    {
                        irdDst[col.ColumnName] = irdSrc[col.ColumnName];
                    }
                    oneSampleDataSet.IRDenominator.AddIRDenominatorRow(irdDst);

                    // IRReplicate Rows, I have to select by loop because those are the child rows of IRDenominator.
                    QuantitationDataSet.IRReplicateDataTable irRepTable = m_context.QuantitationDataSet.IRReplicate;
                    // The DenominatorID in the filter is read from the row just copied. That row
                    // holds the same value as the source row, so only the replicates of this one
                    // denominator are copied.
                    QuantitationDataSet.IRReplicateRow[] selectedIRRepRows = (QuantitationDataSet.IRReplicateRow[])
                        irRepTable.Select("BatchID=" + batchId.ToString() +
                        " And SampleID=" + sampleID.ToString() +
                        " And CompoundID=" + dstRow["CompoundID"].ToString() +
                        " And DenominatorID=" + irdDst["DenominatorID"].ToString());
                    foreach (QuantitationDataSet.IRReplicateRow irReplicateSrc in selectedIRRepRows)
                    {
                        QuantitationDataSet.IRReplicateRow irReplicateDst = oneSampleDataSet.IRReplicate.NewIRReplicateRow();
                        foreach (DataColumn col in irReplicateSrc.Table.Columns)
                        {
                            irReplicateDst[col.ColumnName] = irReplicateSrc[col.ColumnName];
                        }
                        oneSampleDataSet.IRReplicate.AddIRReplicateRow(irReplicateDst);
                    }
                }
            }

            // Re-enabling constraints validates all copied rows. A missing parent or a duplicate
            // key throws ConstraintException, which Generate logs and rethrows.
            oneSampleDataSet.EnforceConstraints = true;
        }

        /// <summary>
        /// Check the use case of directory..
        /// </summary>
        /// <param name="outputPath"></param>
        /// <param name="subDir"></param>
        private void CheckOutputPath(string outputPath, string subDir)
        {
            StringBuilder strBldr = new StringBuilder(outputPath);
            strBldr.Append("/");
            strBldr.Append(subDir);
            outputPath = Path.GetFullPath(strBldr.ToString());

            if (!Directory.Exists(outputPath))
            {
                WriteLogInfo("Creating output directory '{0}'...", outputPath);
                Directory.CreateDirectory(outputPath);
            }
            else
            {
                WriteLogInfo("Output directory '{0}' already exists.", outputPath);
            }
        }

        /// <summary>
        /// Creates the root folder and one subfolder per ResultGraphicsType name, whether or not
        /// that kind is drawn in this run. The drawing methods put their files in a folder named
        /// after the type, so folder and type names must stay the same.
        /// </summary>
        private void CheckOutputPathes(string outputPath)
        {
            WriteLogEnter("CheckOutputPath");
            CheckOutputPath(outputPath, string.Empty);
            foreach (ResultGraphicsType type in Enum.GetValues(typeof(ResultGraphicsType)))
            {
                CheckOutputPath(outputPath, type.ToString());
            }
        }

        /// <summary>
        /// Walks the batch's target compound rows. Progress steps once for every row, but a
        /// calibration is drawn only when ISTDFlag is null or false, so internal standards get no
        /// calibration graphic. Each drawn file is recorded in m_fileNameMap under
        /// AnalyteCalibration with the key array (BatchID, SampleID, CompoundID).
        /// </summary>
        private void GenerateCalibrations(Source source, string outputPath)
        {
            WriteLogEnter("GeneratCalibrations");

            short batchId = source.BatchId;
            
            foreach ( DataRow row in source.DataSet.TargetCompound.Select(
                SchemaConsts.TargetCompoundBatchID + "=" + batchId))
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                CheckCancel();

                if ( m_progress != null )
                {
                    m_progress.Step();
                }

                // A null ISTDFlag counts as a non-internal-standard compound and is drawn.
                if ( compoundRow.IsISTDFlagNull() || !compoundRow.ISTDFlag )
                {
                    // Generate Graphics Path Rerative to the Output Directory.
                    StringBuilder strBldr = new StringBuilder();
                    // The type name is used both as the folder and as the file prefix. BatchID 1,
                    // SampleID 2 and CompoundID 7 give
                    // "AnalyteCalibration/AnalyteCalibration.1.2.7.emf".
                    strBldr.AppendFormat("{0}/{1}.{2}.{3}.{4}.emf", 
                        ResultGraphicsType.AnalyteCalibration.ToString(),
                        ResultGraphicsType.AnalyteCalibration.ToString(),
                        compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);
                    if ( m_progress != null )
                    {
                        m_progress.SetMessage(strBldr.ToString());
                    }

                    // Generate Full Path of the Output Directory.
                    StringBuilder strBldrFullPath = new StringBuilder();
                    // The full path is joined with "/" and later passed through Path.GetFullPath,
                    // which turns the separators into the platform form.
                    strBldrFullPath.Append(outputPath);
                    strBldrFullPath.Append("/");
                    strBldrFullPath.Append(strBldr.ToString());

                    WriteLogInfo("Generating Analyte Calibration - BatchID={0}, SampleID={1}, CompoundID={2}", 
                        compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

                    // The same key array is given to the graphics object and to the map. The order
                    // is BatchID, SampleID, CompoundID, and SetGraphicsColumns finds the path by
                    // this order.
                    object[] oa = new object[3] 
                    { 
                        compoundRow.BatchID, 
                        compoundRow.SampleID,
                        compoundRow.CompoundID 
                    };

                    m_graphics.Generate(m_parameters, 
                        ResultGraphicsType.AnalyteCalibration,
                        oa,
                        Path.GetFullPath(strBldrFullPath.ToString()),
                        m_log);

                    // The map stores the "/"-joined relative path, not the full path, so the
                    // report refers to graphics relative to its own folder.
                    m_fileNameMap.Add(ResultGraphicsType.AnalyteCalibration, oa, strBldr.ToString());
            }
            }

            WriteLogFinish("GeneratCalibrations");
        }

        /// <summary>
        /// Draws one sample chromatogram per batch row of the batch, which is one per sample. Each
        /// file is recorded under SampleTIC with the two-value key (BatchID, SampleID).
        /// </summary>
        private void GenerateSampleTics(Source source, string outputPath)
        {
            WriteLogEnter("GenerateSampleTics");

            foreach ( DataRow row in source.DataSet.Batch.Select(
                SchemaConsts.BatchBatchID + "=" + source.BatchId))
            {
                QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)row;

                CheckCancel();

                if ( m_progress != null )
                {
                    m_progress.Step();
                }

                StringBuilder strBldr = new StringBuilder();
                // BatchID 1 and SampleID 2 give "SampleTIC/SampleTIC.1.2.emf".
                strBldr.AppendFormat("{0}/{1}.{2}.{3}.emf", 
                    ResultGraphicsType.SampleTIC.ToString(),
                    ResultGraphicsType.SampleTIC.ToString(),
                    batchRow.BatchID, batchRow.SampleID);

                if ( m_progress != null )
                {
                    m_progress.SetMessage(strBldr.ToString());
                }

                StringBuilder strBldrFullPath = new StringBuilder();
                strBldrFullPath.Append(outputPath);
                strBldrFullPath.Append("/");
                // The relative path is appended as a format string. It holds only the type name,
                // dots, digits and a slash, so it contains no braces for AppendFormat to treat as
                // format items.
                strBldrFullPath.AppendFormat(strBldr.ToString());

                WriteLogInfo("Generating Sample Chromatogram - BatchID={0}, SampleID={1}, OutputFile={2}", 
                    batchRow.BatchID, batchRow.SampleID, strBldrFullPath.ToString());

                object[] oa = new object[2] {  batchRow.BatchID, batchRow.SampleID };
                m_graphics.Generate(m_parameters, 
                    ResultGraphicsType.SampleTIC,
                    oa,
                    Path.GetFullPath(strBldrFullPath.ToString()),
                    m_log);

                m_fileNameMap.Add(ResultGraphicsType.SampleTIC, oa, strBldr.ToString());
            }

            WriteLogFinish("GenerateSampleTics");
        }

        /// <summary>
        /// Steps progress and draws a target peak chromatogram for every target compound row of the
        /// batch, internal standards included, unlike GenerateCalibrations. Cancellation is checked
        /// before the step and again before the drawing.
        /// </summary>
        private void GeneratePeaks(Source source, string outputPath)
        {
            WriteLogEnter("GeneratePeaks");

            short batchId = source.BatchId;

            foreach (DataRow row in source.DataSet.TargetCompound.Select(
                SchemaConsts.TargetCompoundBatchID + "=" + batchId))
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                CheckCancel();

                if ( m_progress != null )
                {
                    m_progress.Step();
                }

                if ( !m_parameters.SkipGraphics(ResultGraphicsType.TargetPeakChromatogram))
                {
                    CheckCancel();

                    GenerateTargetPeakChromatogram(compoundRow, outputPath);
                }
            }

            WriteLogFinish("GeneratePeaks");
        }

        /// <summary>
        /// Builds the file name "TargetPeakChromatogram.B.S.C.emf" and places it in the folder of
        /// the same name using Path.Combine. For example, IDs 1, 2, 7 give the file
        /// "TargetPeakChromatogram.1.2.7.emf", and the map stores the path with the platform's
        /// separator. The progress message shows only the file name.
        /// </summary>
        private void GenerateTargetPeakChromatogram(
            QuantitationDataSet.TargetCompoundRow compoundRow,
            string outputPath)
        {
            StringBuilder strBldr = new StringBuilder();
            strBldr.AppendFormat("{0}.{1}.{2}.{3}.emf", 
                ResultGraphicsType.TargetPeakChromatogram.ToString(),
                compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

            string strRelPath = Path.Combine(ResultGraphicsType.TargetPeakChromatogram.ToString(), strBldr.ToString());

            if ( m_progress != null )
            {
                m_progress.SetMessage(strBldr.ToString());
            }

            WriteLogInfo("Generating Target Peak Chromatogram - BatchID={0}, SampleID={1}, CompoundID={2}", 
                compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

            object[] oa = new object[3] {  compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID };

            string strFullPath = Path.Combine(outputPath, strRelPath);

            m_graphics.Generate(m_parameters,
                ResultGraphicsType.TargetPeakChromatogram,
                oa,
                Path.GetFullPath(strFullPath),
                m_log);

            m_fileNameMap.Add(ResultGraphicsType.TargetPeakChromatogram, oa, strRelPath);
        }
        /// <summary>
        /// Follows the same loop as GeneratePeaks, drawing one full-range EIC per target compound
        /// row of the batch and stepping progress for each row.
        /// </summary>
        private void GenerateFullRangeEIC(Source source, string outputPath)
        {
            WriteLogEnter("GenerateFullRangeEIC");

            short batchId = source.BatchId;

            foreach (DataRow row in source.DataSet.TargetCompound.Select(
                SchemaConsts.TargetCompoundBatchID + "=" + batchId))
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                CheckCancel();

                if (m_progress != null)
                {
                    m_progress.Step();
                }

                if (!m_parameters.SkipGraphics(ResultGraphicsType.FullRangeEIC))
                {
                    CheckCancel();

                    GenerateTargetFullTimeEIC(compoundRow, outputPath);
                }
            }

            WriteLogFinish("GeneratePeaks");
        }

        /// <summary>
        /// IDs 1, 2, 7 give "FullRangeEIC.1.2.7.emf" inside the FullRangeEIC folder. The key array
        /// (BatchID, SampleID, CompoundID) is used both for drawing and for the map.
        /// </summary>
        private void GenerateTargetFullTimeEIC(
            QuantitationDataSet.TargetCompoundRow compoundRow,
            string outputPath)
        {
            StringBuilder strBldr = new StringBuilder();
            strBldr.AppendFormat("{0}.{1}.{2}.{3}.emf",
                ResultGraphicsType.FullRangeEIC.ToString(),
                compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

            string strRelPath = Path.Combine(ResultGraphicsType.FullRangeEIC.ToString(), strBldr.ToString());

            if (m_progress != null)
            {
                m_progress.SetMessage(strBldr.ToString());
            }

            WriteLogInfo("Generating Target FullTimeEic - BatchID={0}, SampleID={1}, CompoundID={2}",
                compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

            object[] oa = new object[3] { compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID };

            string strFullPath = Path.Combine(outputPath, strRelPath);

            m_graphics.Generate(m_parameters,
                ResultGraphicsType.FullRangeEIC,
                oa,
                Path.GetFullPath(strFullPath),
                m_log);

            m_fileNameMap.Add(ResultGraphicsType.FullRangeEIC, oa, strRelPath);
        }

        /// <summary>
        /// For each batch row, the navigator is moved to that sample with compound 0, and the tune
        /// steps that exist there are drawn one spectrum each. Progress steps once per sample, not
        /// once per tune step.
        /// </summary>
        private void GenerateSampleSpectrum(Source source, string outputPath)
        {
            WriteLogEnter("GeneratePeaks");

            foreach (DataRow row in source.DataSet.Batch.Select(
               SchemaConsts.BatchBatchID + "=" + source.BatchId))
            {

                QuantitationDataSet.BatchRow batchRow= (QuantitationDataSet.BatchRow)row;

                CheckCancel();

                if (m_progress != null)
                {
                    m_progress.Step();
                }

                // GetExistingTuneSteps is called right after this move, so the steps it returns
                // are read with the navigator on this sample.
                m_dataNavigator.NavigateCompound(batchRow.SampleID,0);
                int [] tuneSteps = m_dataNavigator.GetExistingTuneSteps();

                foreach (int tuneStep in tuneSteps)
                {
                    if (!m_parameters.SkipGraphics(ResultGraphicsType.SampleSpectrum))
                    {
                        CheckCancel();

                        // Each tune step is narrowed to short. In the default unchecked context, a
                        // value above 32767 would wrap around.
                        GenerateSampleSpectrumAtSpecificTuneStep(batchRow, (short)tuneStep, outputPath);
                    }
                }

            }
            WriteLogFinish("GeneratePeaks");
        }

        /// <summary>
        /// The compound slot in the key and the file name is always 0. Batch 1, sample 2 and tune
        /// step 3 give "SampleSpectrum.1.2.0.3.emf" in the SampleSpectrum folder, with the key (1,
        /// 2, 0, 3).
        /// </summary>
        private void GenerateSampleSpectrumAtSpecificTuneStep(QuantitationDataSet.BatchRow row, 
            short tuneStep, string outputPath)
        {
            StringBuilder strBldr = new StringBuilder();
            strBldr.AppendFormat("{0}.{1}.{2}.{3}.{4}.emf",
                ResultGraphicsType.SampleSpectrum.ToString(),
                row.BatchID, row.SampleID, 0,tuneStep);

            string strRelPath = Path.Combine(ResultGraphicsType.SampleSpectrum.ToString(), strBldr.ToString());

            if (m_progress != null)
            {
                m_progress.SetMessage(strBldr.ToString());
            }

            WriteLogInfo("Generating Peak Spectrum - BatchID={0}, SampleID={1}, CompoundID={2} TuneStep={3}",
                row.BatchID, row.SampleID, (Int16)0,tuneStep );

            object[] oa = new object[4] { row.BatchID, row.SampleID, (short)0,tuneStep };

            string strFullPath = Path.Combine(outputPath, strRelPath);

            m_graphics.Generate(m_parameters,
                ResultGraphicsType.SampleSpectrum,
                oa,
                Path.GetFullPath(strFullPath),
                m_log);

            m_fileNameMap.Add(ResultGraphicsType.SampleSpectrum, oa, strRelPath);
        }

        /// <summary>
        /// Draws one both-peak chromatogram per target compound row of the batch. The file name,
        /// folder and key follow the same pattern as the target peak chromatograms; IDs 1, 2, 7
        /// give "BothPeakChromatogram.1.2.7.emf".
        /// </summary>
        private void GenerateBothPeakChromatograms(Source source, string outputPath)
        {
            WriteLogEnter("GenerateBothPeakChromatograms");

            short batchId = source.BatchId;

            foreach (DataRow row in source.DataSet.TargetCompound.Select(
                SchemaConsts.TargetCompoundBatchID + "=" + batchId))
            {
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)row;

                CheckCancel();

                if ( m_progress != null )
                {
                    m_progress.Step();
                }

                StringBuilder strBldr = new StringBuilder();
                strBldr.AppendFormat("{0}.{1}.{2}.{3}.emf", 
                    ResultGraphicsType.BothPeakChromatogram.ToString(),
                    compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

                string strRelPath = Path.Combine(ResultGraphicsType.BothPeakChromatogram.ToString(), strBldr.ToString());

                if ( m_progress != null )
                {
                    m_progress.SetMessage(strBldr.ToString());
                }

                WriteLogInfo("Generating Both Peak Chromatograms - BatchID={0}, SampleID={1}, CompoundID={2}", 
                    compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID);

                object[] oa = new object[3] {  compoundRow.BatchID, compoundRow.SampleID, compoundRow.CompoundID };

                string strFullPath = Path.Combine(outputPath, strRelPath);

                m_graphics.Generate(m_parameters,
                    ResultGraphicsType.BothPeakChromatogram,
                    oa,
                    Path.GetFullPath(strFullPath),
                    m_log);

                m_fileNameMap.Add(ResultGraphicsType.BothPeakChromatogram, oa, strRelPath);
            }

            WriteLogFinish("GenerateBothPeakChromatograms");
        }

        /// <summary>
        /// Iterates the batch's TargetQualifier rows, one graphic per qualifier, with a four-value
        /// key that ends in QualifierID. For example, batch 1, sample 2, compound 7 and qualifier 1
        /// give "QualifierPeakChromatogram.1.2.7.1.emf" in the folder of that name.
        /// </summary>
        private void GenerateQualifierPeakChromatograms(Source source, string outputPath)
        {
            WriteLogEnter("GenerateQualifierPeakChromatograms");

            short batchId = source.BatchId;

            foreach ( DataRow row in source.DataSet.TargetQualifier.Select(
                SchemaConsts.PeakQualifierBatchID + "=" + batchId))
            {
                QuantitationDataSet.TargetQualifierRow peakQualRow = (QuantitationDataSet.TargetQualifierRow)row;

                CheckCancel();

                if ( m_progress != null )
                {
                    m_progress.Step();
                }

                StringBuilder strBldr = new StringBuilder();
                strBldr.AppendFormat("{0}.{1}.{2}.{3}.{4}.emf", 
                    ResultGraphicsType.QualifierPeakChromatogram.ToString(),
                    peakQualRow.BatchID, peakQualRow.SampleID, 
                    peakQualRow.CompoundID, peakQualRow.QualifierID);

                string strRelPath = Path.Combine(ResultGraphicsType.QualifierPeakChromatogram.ToString(), strBldr.ToString());

                if ( m_progress != null )
                {
                    m_progress.SetMessage(strBldr.ToString());
                }

                WriteLogInfo("Generating Qualifier Peak Chromatogram - BatchID={0}, SampleID={1}, CompoundID={2}, QualifierID={3}", 
                    peakQualRow.BatchID, peakQualRow.SampleID, 
                    peakQualRow.CompoundID, peakQualRow.QualifierID);

                object[] oa = new object[4] { peakQualRow.BatchID, peakQualRow.SampleID, 
                    peakQualRow.CompoundID, peakQualRow.QualifierID };

                string strFullPath = Path.Combine(outputPath, strRelPath);

                m_graphics.Generate(m_parameters,
                    ResultGraphicsType.QualifierPeakChromatogram,
                    oa,
                    Path.GetFullPath(strFullPath),
                    m_log);

                m_fileNameMap.Add(ResultGraphicsType.QualifierPeakChromatogram, oa, strRelPath.ToString());
            }

            WriteLogFinish("GenerateQualifierPeakChromatograms");
        }

        private XmlSchemaComplexType GetComplexType(XmlSchema schema, string typeName)
        {
            foreach ( XmlSchemaObject obj in schema.Items )
            {
                if ( obj is XmlSchemaComplexType )
                {
                    XmlSchemaComplexType complexType = (XmlSchemaComplexType)obj;
                    if ( complexType.Name == typeName )
                    {
                        return complexType;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the data set's schema back from its XML text. To every top-level element with an
        /// inline complex type, it adds one attribute for each public instance property of
        /// IcpReportAttributes, named through m_dataMap. It then writes the schema as
        /// ICPMSReport.results.xsd in the output folder.
        /// </summary>
        private void WriteSchema( DataSet dataset, string outputPath )
        {
            WriteLogEnter("WriteSchema");
            WriteLogVerbose("Adding batch global attributes to schema.");
            XmlSchema tmpSchema;
            using (StringReader reader = new StringReader(dataset.GetXmlSchema()))
            {
                tmpSchema = XmlSchema.Read(reader, null);
            }

            // With Unqualified form, the added attributes are written without a namespace in
            // instance documents.
            tmpSchema.AttributeFormDefault = XmlSchemaForm.Unqualified;

            foreach ( XmlSchemaObject item in tmpSchema.Items )
            {
                if ( item is XmlSchemaElement )
                {
                    XmlSchemaElement element = item as XmlSchemaElement;
                    if ( element.SchemaType is XmlSchemaComplexType )
                    {
                        XmlSchemaComplexType complexType = (XmlSchemaComplexType)(element.SchemaType);

                        {
                            Type type = typeof(IcpReportAttributes);
                            // Reflection gives no guaranteed property order, which is why the
                            // attributes are sorted before they are added.
                            PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);

                            List<XmlSchemaAttribute> outList = new List<XmlSchemaAttribute>();

                            foreach ( PropertyInfo property in properties )
                            {
                                XmlSchemaAttribute newAttrib = new XmlSchemaAttribute();
                                string htmlAttrName = property.Name;
                                newAttrib.Name = m_dataMap.GetAttributeLocalizedName(htmlAttrName);
                                string schemaTypeName = null;
                                // int, string, any enum, DateTime, bool and double each map to an
                                // XML Schema built-in type. Any other property type, short or
                                // float for example, gets a warning and an attribute with no
                                // declared type.
                                if ( typeof(int) == property.PropertyType )
                                {
                                    schemaTypeName = "xs:int";
                                }
                                else if ( typeof(string) == property.PropertyType ||
                                    true == property.PropertyType.IsEnum )
                                {
                                    schemaTypeName = "xs:string";
                                }
                                else if ( typeof(DateTime) == property.PropertyType )
                                {
                                    schemaTypeName = "xs:dateTime";
                                }
                                else if ( typeof(bool) == property.PropertyType )
                                {
                                    schemaTypeName = "xs:boolean";
                                }
                                else if ( typeof(double) == property.PropertyType )
                                {
                                    schemaTypeName = "xs:double";
                                }
                                else
                                {
                                    WriteLogWarning("Unknown batch attribute type: {0}", property.PropertyType.ToString());
                                }

                                if ( schemaTypeName != null )
                                {
                                    newAttrib.SchemaTypeName = new XmlQualifiedName(schemaTypeName);
                                }

                                outList.Add(newAttrib);
                            }

                            // String.Compare here uses the current culture and compares the
                            // localized names, so the attribute order can differ between UI
                            // languages.
                            outList.Sort(delegate(XmlSchemaAttribute a1, XmlSchemaAttribute a2) { return String.Compare(a1.Name, a2.Name); });

                            for ( int i = 0 ; i < outList.Count ; i++ )
                            {
                                complexType.Attributes.Add(outList[i]);
                            }
                        }
                    }
                }
            }

            string fullPath = Path.Combine(outputPath, "ICPMSReport.results.xsd");
            WriteLogVerbose("Writing schema file: {0}", fullPath);
            // With AllowOverwrite false, an existing schema file makes FileMode.CreateNew throw
            // IOException, and Generate stops before the result file is written.
            using (FileStream stream = new FileStream(fullPath,
				m_parameters.AllowOverwrite ? FileMode.Create : FileMode.CreateNew,
				FileAccess.Write))
            {
                tmpSchema.Write(stream);
            }
            WriteLogFinish("WriteSchema");
        }

        /// <summary>
        /// Set the values of attribute in XML.
        /// </summary>
        private void SetXMLAttributesValues( IcpReportDataSetWriter writer )
        {
            if (null != m_dataNavigator && null != m_dataNavigator.PresentationState )
            {
                PresentationState state = m_dataNavigator.PresentationState;

				if (!string.IsNullOrEmpty(state.BatchDataPathFileName))
				{
					string pathFileName = state.BatchDataPathFileName;
					string filename = Path.GetFileName(pathFileName);
					string batchFolder = Path.GetDirectoryName(pathFileName);
					// The batch folder is the file's directory with the results folder name and
					// one separator cut off the end. For example, with a 7-character name,
					// "/d/Batch1/Results" (17 characters) gives pathLen 9 and the batch folder
					// "/d/Batch1". The last segment is not compared to the name, and a pathLen of
					// 0 or less gives an empty string.
					int nameLen = UiFileUtilities.ResultsFolderName.Length;
					int pathLen = batchFolder.Length - nameLen - 1;

					writer.IcpReportAttributes.AnalysisFileName	= filename;

					if (pathLen > 0)
					{
						string batchFolderName = batchFolder.Substring(0, batchFolder.Length - nameLen - 1);
						writer.IcpReportAttributes.BatchFolder = batchFolderName;
					}
					else
					{
						writer.IcpReportAttributes.BatchFolder = string.Empty;
					}
				}

				if (state.AnalysisTimeStamp != DateTime.MinValue)
				{
					writer.IcpReportAttributes.AnalysisTimeStamp = state.AnalysisTimeStamp;
				}

				if (!string.IsNullOrEmpty(state.OperatorName))
				{
					writer.IcpReportAttributes.DAOperatorName = state.OperatorName;
				}

				if (state.CalibLastUpdated != DateTime.MinValue)
				{
					writer.IcpReportAttributes.CalibLastUpdated = state.CalibLastUpdated;
				}

				if (!double.IsNaN(state.CorrectionWindow))
				{
					writer.IcpReportAttributes.CorrelationWindow__Chromatogram__ = state.CorrectionWindow;
				}

				if (state.DAMethodLastApplied != DateTime.MinValue)
				{
					writer.IcpReportAttributes.DAMethodLastSaved = state.DAMethodLastApplied;
				}

				if (!double.IsNaN(state.NonReferenceWindow))
				{
					writer.IcpReportAttributes.NonReferenceWindow__Chromatogram__ = state.NonReferenceWindow;
				}

				if (!string.IsNullOrEmpty(state.NonReferenceWindowUnit))
				{
					try
					{
						// The unit text is parsed case-insensitively. Text that names no
						// RTRecognitionWindowUnits member is ignored, and the attribute is left
						// unset.
						RTRecognitionWindowUnits rtwu = (RTRecognitionWindowUnits)
							System.Enum.Parse(typeof(RTRecognitionWindowUnits),
							state.NonReferenceWindowUnit, true);
						writer.IcpReportAttributes.NonReferenceWindowUnit__Chromatogram__ = rtwu;
					}
					catch
					{
					}
				}
				
				if (!double.IsNaN(state.ReferenceWindow))
				{
					writer.IcpReportAttributes.ReferenceWindow__Chromatogram__ = state.ReferenceWindow;
				}
				
				if (!string.IsNullOrEmpty(state.ReferenceWindowUnit))
				{
					try
					{
						RTRecognitionWindowUnits rtwu = (RTRecognitionWindowUnits)
							System.Enum.Parse(typeof(RTRecognitionWindowUnits),
							state.ReferenceWindowUnit, true);
						writer.IcpReportAttributes.ReferenceWindowUnit__Chromatogram__ = rtwu;
					}
					catch
					{
					}
				}
            }

        }

        /// <summary>
        /// Every message reaches m_log when it is set, whatever the trace switches say. The
        /// switches gate only the Trace output.
        /// </summary>
        private void WriteLog( ResultsLogLevel level, string format, params object [] args )
        {
            if ( null != m_log )
            {
                m_log.WriteLog(level, format, args);
            }
        }
        private void WriteLogError( string format, params object [] args )
        {
            if ( ReportGraphicsTrace.TraceError )
            {
                // The message is formatted here only for Trace; m_log receives the format and the
                // arguments separately.
                Trace.WriteLine( string.Format(format, args), CatError);                
            }
            WriteLog(ResultsLogLevel.Error, format, args);
        }

        private void WriteLogWarning( string format, params object [] args )
        {
            if ( ReportGraphicsTrace.TraceWarning )
            {
                Trace.WriteLine( string.Format(format, args), CatWarning);                
            }
            WriteLog(ResultsLogLevel.Warning, format, args);
        }

        private void WriteLogInfo( string format, params object [] args )
        {
            if ( ReportGraphicsTrace.TraceInfo )
            {
                Trace.WriteLine( string.Format(format, args), CatInfo);                
            }
            WriteLog(ResultsLogLevel.Info, format, args);
        }

        private void WriteLogVerbose( string format, params object [] args )
        {
            if ( ReportGraphicsTrace.TraceVerbose )
            {
                Trace.WriteLine( string.Format(format, args), CatVerbose);                
            }
            WriteLog(ResultsLogLevel.Verbose, format, args);
        }

        /// <summary>
        /// Enter and Finish entries are sent at Info level with a "Enter - " or "Finish - " prefix.
        /// Their Trace output is gated by the Info switch.
        /// </summary>
        private void WriteLogEnter( string format, params object [] args )
        {
            if ( ReportGraphicsTrace.TraceInfo )
            {
                Trace.WriteLine( string.Format("Enter - " + format, args), CatEnter);
            }
            WriteLog(ResultsLogLevel.Info, "Enter - " + format, args);
        }

        private void WriteLogFinish( string format, params object [] args )
        {
            if ( ReportGraphicsTrace.TraceInfo )
            {
                Trace.WriteLine( string.Format("Finish - " + format, args), CatFinish);
            }
            WriteLog(ResultsLogLevel.Info, "Finish - " + format, args);
        }

        /// <summary>
        /// Pairs the data set being reported with the batch ID that filters it. It is a value type,
        /// so each method gets its own copy, and Generate sets both fields before passing it on.
        /// </summary>
        private struct Source
        {
            internal QuantitationDataSet            DataSet;
            internal Int16                          BatchId;
        }

        /// <summary>
        /// FillSpecialColomns
        /// </summary>
        /// <param name="QuantDataSet">source data set.</param>
        /// <param name="IcpDataSet">target data set.</param>
        private void FillSpecialColomns(QuantitationDataSet QuantDataSet, ICPMSReportDataSet IcpDataSet)
        {
            // This caption is written in place of a number wherever the detector mode is
            // PulseDual.
            String strOverRange = GridConfiguration.OverRangeCaption;

            ElementData[] eleData = m_elmentDB.ElementArray;

            AnalysisMode analysisMode;
            // The mode is resolved the same way as in Generate, so an empty value means Spectrum,
            // and an unknown name throws ArgumentException out of the whole run.
            string strAna = m_dataNavigator.GetBatchAnalysisMode;
            if (string.IsNullOrEmpty(strAna))
            {
                analysisMode = AnalysisMode.Spectrum;
            }
            else
            {
                analysisMode = (AnalysisMode)Enum.Parse(typeof(AnalysisMode), strAna, true);
            }   

            // The batch is filtered by the navigator's BatchId and not by the ID passed to
            // Generate, so the two must agree for any column to be filled.
            string strCondition = string.Format("{0}={1}",
                 Icpms.DataAnalysis.Schema.Batch.BatchID, m_dataNavigator.BatchId);

            QuantitationDataSet.BatchRow[] batchRows =
                (QuantitationDataSet.BatchRow[])QuantDataSet.Batch.Select(strCondition);
            if (null == batchRows || batchRows.Length == 0)
            {
                return;
            }

            foreach ( QuantitationDataSet.BatchRow batchRow in batchRows)
            {
                short batchId = batchRow.BatchID;
                short sampleId = batchRow.SampleID;

                strCondition = string.Format("{0}={1} AND {2}={3}",
                    Icpms.DataAnalysis.Schema.Batch.BatchID, batchId,
                    Icpms.DataAnalysis.Schema.Batch.SampleID, sampleId);
                ICPMSReportDataSet.SampleRow[] sampleRows =
                    (ICPMSReportDataSet.SampleRow[])IcpDataSet.Sample.Select(strCondition);
                // A sample with no report row, or with more than one, is skipped entirely,
                // including its analytes and child tables.
                if (null != sampleRows && sampleRows.Length == 1)
                {
                    List<short> reportedELements = new List<short>();
                    if (!batchRow.IsReportedElementsNull())
                    {
                        string t = batchRow.ReportedElements;
                        // ReportedElements is a comma-separated list of compound IDs; for example,
                        // "3,7" gives [3, 7]. An empty piece, as in "3,,7", makes Convert.ToInt16
                        // throw FormatException, which ends the run.
                        string[] elements = t.Split(',');
                        foreach (string element in elements)
                        {
                            reportedELements.Add(Convert.ToInt16(element));
                        }
                    }

                    // Sample Preparation factor
                    if (!batchRow.IsTotalSampleAmountNull() &&
                        !batchRow.IsSampleAmountNull() &&
                        !batchRow.IsDilutionNull())
                    {
                        // For example, a total amount of 50, a sample amount of 0.5 and a dilution
                        // of 10 give 50 / 0.5 * 10 = 1000, with the formula text "50/0.5*10". The
                        // numbers are formatted with the current culture.
                        sampleRows[0].PrepDilutionFactor =
                            batchRow.TotalSampleAmount / batchRow.SampleAmount * batchRow.Dilution;
                        sampleRows[0].PrepDilutionFactorFormula =
                            string.Concat(
                            batchRow.TotalSampleAmount.ToString(),
                            "/",
                            batchRow.SampleAmount.ToString(),
                            "*",
                            batchRow.Dilution.ToString());
                    }
                    else if (!batchRow.IsDilutionNull())
                    {
                        // When only the dilution is known, the factor equals the dilution and the
                        // formula column is left unset.
                        sampleRows[0].PrepDilutionFactor = batchRow.Dilution;
                    }

                    if (!batchRow.IsBkgndSubtractionModeNull())
                    {
                        string bkgndsubstractionmode = batchRow.BkgndSubtractionMode;
                        // This pattern repeats for each enum column: parse the stored text
                        // case-insensitively, localize it, and write it. Any failure leaves an
                        // empty string, so a non-null source always writes the column, even if
                        // only with an empty value.
                        string localName = string.Empty;    // default : empty string
                        try
                        {
                            BkgndSubtractionMode mode = (BkgndSubtractionMode)
                                Enum.Parse(typeof(BkgndSubtractionMode), bkgndsubstractionmode, true);
                            localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                        }
                        catch
                        {
                        }

                        sampleRows[0].BkgndSubtractionMode = localName;
                    }

                    if (!batchRow.IsDataModeOfSampleNull())
                    {
                        string datamode = batchRow.DataModeOfSample;
                        string localName = string.Empty; // default : empty string
                        try
                        {
                            DataModeOfSample mode = (DataModeOfSample)
                                Enum.Parse(typeof(DataModeOfSample), datamode, true);
                            localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                        }
                        catch
                        {
                        }

                        sampleRows[0].DataModeOfSample = localName;
                    }

                    if (!batchRow.IsAnalysisModeNull())
                    {
                        string localName = string.Empty;    // default : empty string
                        try
                        {
                            // The localized text comes from the mode the navigator reports, not
                            // from this row's value. The row's value only decides whether the
                            // column is written.
                            localName = Icpms.EnumUtils.LocalizeEnumString(analysisMode);
                        }
                        catch
                        {
                        }
                        sampleRows[0].AnalysisMode = localName;
                    }

                    if (!batchRow.IsQCCheckPassFailNull())
                    {
                        string qccheckpassfail = batchRow.QCCheckPassFail;
                        string localName = string.Empty; // default : empty string
                        try
                        {
                            QCResultPassFail mode = (QCResultPassFail)
                                Enum.Parse(typeof(QCResultPassFail), qccheckpassfail, true);
                            localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                        }
                        catch
                        {
                        }

                        sampleRows[0].QCCheckPassFail = localName;
                    }

                    if (!batchRow.IsISTDCheckPassFailNull())
                    {
                        string istdcheckpassfail = batchRow.ISTDCheckPassFail;
                        string localName = string.Empty; // default : empty string
                        try
                        {
                            QCResultPassFail mode = (QCResultPassFail)
                                Enum.Parse(typeof(QCResultPassFail), istdcheckpassfail, true);
                            localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                        }
                        catch
                        {
                        }

                        sampleRows[0].ISTDCheckPassFail = localName;
                    }

                    if (!batchRow.IsInterferenceCorFileNameNull())
                    {
                        string interferencecorfilename = batchRow.InterferenceCorFileName;
                        string localName = string.Empty; // default : empty string
                        try
                        {
                            // None writes an empty string, and any other member writes its
                            // localized name. Text that names no member is treated as a file path:
                            // "/cor/abc.icf" becomes "abc.icf". If GetFileName throws, the raw
                            // text is written.
                            InterferenceCorrection mode = (InterferenceCorrection)
                                Enum.Parse(typeof(InterferenceCorrection), interferencecorfilename, true);
                            // InterferenceCorrection.None:
                            if (InterferenceCorrection.None == mode)
                            {
                                localName = string.Empty;   // default : empty string;
                            }
                            else
                            {
                                localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                            }
                        }
                        catch
                        {
                            try
                            {
                                localName = System.IO.Path.GetFileName(interferencecorfilename);
                            }
                            catch
                            {
                                localName = interferencecorfilename;    // default : same as file path
                            }
                        }

                        sampleRows[0].InterferenceCorFileName = localName;
                    }

                    if (!batchRow.IsVISFitNull())
                    {
                        string visfit = batchRow.VISFit;
                        string localName = string.Empty; // default : empty string
                        try
                        {
                            VISFit mode = (VISFit)
                                Enum.Parse(typeof(VISFit), visfit, true);
                            localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                        }
                        catch
                        {
                        }

                        sampleRows[0].VISMassInterpolationFit = localName;
                    }

                    if (!batchRow.IsSampleCalibrationMethodNull())
                    {
                        string sampleCalibrationMethod = batchRow.SampleCalibrationMethod;
                        string localName = string.Empty; // default : empty string;
                        try
                        {
                            CalibrationMethod mode = (CalibrationMethod)
                                Enum.Parse(typeof(CalibrationMethod), sampleCalibrationMethod, true);
                            localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                        }
                        catch
                        {
                        }

                        sampleRows[0].CalibrationMethod = localName;
                    }

                    // Get Data File Path
                    if (null != m_dataNavigator && null != m_dataNavigator.PresentationState)
                    {
                        PresentationState state = m_dataNavigator.PresentationState;
                        if (!string.IsNullOrEmpty(state.BatchDataPathFileName))
                        {
                            string pathFileName = state.BatchDataPathFileName;
                            string filename = Path.GetFileName(pathFileName);
                            string batchFolder = Path.GetDirectoryName(pathFileName);
                            int nameLen = UiFileUtilities.ResultsFolderName.Length;
                            int pathLen = batchFolder.Length - nameLen - 1;
                            if (pathLen > 0)
                            {
                                string batchFolderName = batchFolder.Substring(0, batchFolder.Length - nameLen - 1);
                                sampleRows[0].DataPathName = batchFolderName;
                            }
                            else
                            {
                                sampleRows[0].DataPathName = string.Empty;
                            }
                        }
                    }

                    strCondition = string.Format("{0}={1} AND {2}={3}",
                       Icpms.DataAnalysis.Schema.Batch.BatchID, batchId,
                       Icpms.DataAnalysis.Schema.Batch.SampleID, sampleId);
                    QuantitationDataSet.TargetCompoundRow[] tcRows =
                        (QuantitationDataSet.TargetCompoundRow[])QuantDataSet.TargetCompound.Select(strCondition);
                    // A sample without target compounds leaves the loop here. This also skips its
                    // SQ correction and tune tables further down.
                    if (null == tcRows || 0 == tcRows.Length)
                    {
                        continue;
                    }
                    foreach ( QuantitationDataSet.TargetCompoundRow targetCompoundRow in tcRows)
                    {
                        short compoundId = targetCompoundRow.CompoundID;
                        strCondition = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                       Icpms.DataAnalysis.Schema.Batch.BatchID, batchId,
                       Icpms.DataAnalysis.Schema.Batch.SampleID, sampleId,
                       "AnalyteID", compoundId);
                        // The report's Analyte table uses AnalyteID for what the quantitation data
                        // calls CompoundID. A compound is filled only when exactly one analyte row
                        // matches.
                        ICPMSReportDataSet.AnalyteRow[] analyteRows =
                            (ICPMSReportDataSet.AnalyteRow[])IcpDataSet.Analyte.Select(strCondition);
                        if (null != analyteRows && analyteRows.Length == 1)
                        {
                            // Setting Dectector Mode
                            bool bDetectorModeCPS = false;
                            // The flag is true only when the text parses to PulseDual. Unparsable
                            // text leaves the flag false, so the real numbers are written.
                            if ( !targetCompoundRow.IsDetectorModeNull() )
                            {
                                string dectormode = targetCompoundRow.DetectorMode;
                                string localName = string.Empty;    // default : empty string
                                try
                                {
                                    DetectorMode mode = (DetectorMode)
                                        Enum.Parse(typeof(DetectorMode), dectormode, true);
                                    if ( DetectorMode.PulseDual == mode )
                                    {
                                        bDetectorModeCPS = true;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            
                            // Compound Type
                            if (!targetCompoundRow.IsCompoundTypeNull())
                            {
                                string compoundType = targetCompoundRow.CompoundType;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    CompoundType type = (CompoundType)
                                        Enum.Parse(typeof(CompoundType), compoundType, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(type);
                                }
                                catch
                                {
                                }
                                analyteRows[0].AnalyteType = localName;
                            }
                            // Average Concentration
                            if (bDetectorModeCPS)
                            {
                                // Here and below, PulseDual replaces the value with the over-range
                                // caption even when the source value is null.
                                analyteRows[0].Concentration = strOverRange;
                            }
                            else if ( !targetCompoundRow.IsAverageConcentrationNull() )
                            {
                                analyteRows[0].Concentration = targetCompoundRow.AverageConcentration.ToString();
                            }

                            // Concentration Units
                            if ( !targetCompoundRow.IsConcentrationUnitsNull() )
                            {
                                string concentrationUnits = targetCompoundRow.ConcentrationUnits;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    ConcentrationUnits unit = (ConcentrationUnits)
                                        Enum.Parse(typeof(ConcentrationUnits), concentrationUnits, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(unit);
                                }
                                catch
                                {
                                    // Unlike most enum columns, text that names no
                                    // ConcentrationUnits member is written as it stands and not
                                    // left empty.
                                    localName = concentrationUnits;
                                }
                                analyteRows[0].ConcentrationUnits = localName;
                            }

                            // Calculated Concentration SD
                            if (bDetectorModeCPS)
                            {
                                analyteRows[0].ConcentrationSD = strOverRange;
                            }
                            else if ( !targetCompoundRow.IsCalculatedConcentrationSDNull() )
                            {
                                analyteRows[0].ConcentrationSD = targetCompoundRow.CalculatedConcentrationSD.ToString();
                            }

                            // Curve Fit Origin
                            if ( !targetCompoundRow.IsCurveFitOriginNull() )
                            {
                                string curveFitOrigin = targetCompoundRow.CurveFitOrigin;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    IcpCurveFitOrigin origin = (IcpCurveFitOrigin)
                                        Enum.Parse(typeof(IcpCurveFitOrigin), curveFitOrigin, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(origin);
                                }
                                catch
                                {
                                }

                                analyteRows[0].CurveFitOrigin = localName;
                            }

                            // Curve Fit Type
                            if ( !targetCompoundRow.IsCurveFitNull() )
                            {
                                string curveFitType = targetCompoundRow.CurveFit;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    IcpCurveFitType type = (IcpCurveFitType)
                                        Enum.Parse(typeof(IcpCurveFitType), curveFitType, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(type);
                                }
                                catch
                                {
                                }
                                analyteRows[0].CurveFitType = localName;
                            }

                            // Curve Fit Weighting
                            if ( !targetCompoundRow.IsCurveFitWeightNull() )
                            {
                                string curveFitWeighting = targetCompoundRow.CurveFitWeight;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    IcpCurveFitWeighting weight = (IcpCurveFitWeighting)
                                        Enum.Parse(typeof(IcpCurveFitWeighting), curveFitWeighting, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(weight);
                                }
                                catch
                                {
                                }
                                analyteRows[0].CurveFitWeight = localName;
                            }

                            // Detector Mode ( Pulse or Ananog ).
                            if ( !targetCompoundRow.IsDetectorModeNull() )
                            {
                                string dectormode = targetCompoundRow.DetectorMode;
                                string localName = string.Empty;    // default : empty string
                                try
                                {
                                    DetectorMode mode = (DetectorMode)
                                        Enum.Parse(typeof(DetectorMode), dectormode, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                                }
                                catch
                                {
                                }
                                analyteRows[0].DetectorMode = localName;
                            }

                            // Outlier.
                            if ( !targetCompoundRow.IsOutlierBlankConcCheckNull() )
                            {
                                string outlierblank = targetCompoundRow.OutlierBlankConcCheck;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    OutlierDetermination mode = (OutlierDetermination)
                                        Enum.Parse(typeof(OutlierDetermination), outlierblank, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                                }
                                catch
                                {
                                }

                                analyteRows[0].OutlierBlankConcStabilityPercent = localName;
                            }

                            // FQReportFlag
                            if (reportedELements.Contains(compoundId))
                            {
                                analyteRows[0].FQReportFlag = false;
                            }
                            else
                            {
                                analyteRows[0].FQReportFlag = true;
                            }

                            // FullName : If Compound name is equal to symbol name then auto 補完.
                            string fullname = string.Empty;
                            // The compound name matches a symbol either alone or in parentheses;
                            // for example, both "Fe" and "(Fe)" match the symbol "Fe". The first
                            // match ends the search, and an empty full name leaves the column
                            // unset. A null compound name stops the loop on its first pass.
                            foreach (ElementData data in eleData)
                            {
                                string symbol = data.SymbolName;
                                if (targetCompoundRow.IsCompoundNameNull())
                                {
                                    break;
                                }
                                if ( targetCompoundRow.CompoundName == symbol ||
                                    targetCompoundRow.CompoundName == "(" + symbol +")" )
                                {
                                    fullname = data.FullName;
                                    if ( string.IsNullOrEmpty(fullname) )
                                    {
                                        break;
                                    }
                                    analyteRows[0].ElementFullName = fullname;
                                    break;
                                }
                            }

                            // Final Concentration.
                            if (bDetectorModeCPS)
                            {
                                analyteRows[0].FinalConcentration = strOverRange;
                            }
                            else if (!targetCompoundRow.IsFinalAverageConcentrationNull())
                            {
                                // Non-numeric results such as "<DL" are turned into display text
                                // by GetConc.
                                analyteRows[0].FinalConcentration = GetConc(targetCompoundRow);
                            }

                            // Average Raw Count or CPS
                            if (bDetectorModeCPS)
                            {
                                analyteRows[0].RawCountOrCPS = strOverRange;
                            }
                            else if (!targetCompoundRow.IsAverageRawCountOrCPSNull())
                            {
                                analyteRows[0].RawCountOrCPS =
                                    targetCompoundRow.AverageRawCountOrCPS.ToString();
                            }

                            // Raw Count Or CPS SD
                            if (bDetectorModeCPS)
                            {
                                analyteRows[0].RawCPSOrCountSD = strOverRange;
                            }
                            else if (!targetCompoundRow.IsCPSSDNull())
                            {
                                analyteRows[0].RawCPSOrCountSD =
                                    targetCompoundRow.CPSSD.ToString();
                            }

                            // SQ Count or CPS
                            if (bDetectorModeCPS)
                            {
                                analyteRows[0].SQCPSorCount = strOverRange;
                            }
                            else if (!targetCompoundRow.IsSQCPSNull())
                            {
                                analyteRows[0].SQCPSorCount = targetCompoundRow.SQCPS.ToString();
                            }

                            // SQ Ratio
                            if (bDetectorModeCPS)
                            {
                                analyteRows[0].SQResult = strOverRange;
                            }
                            else if (!targetCompoundRow.IsSQResultNull())
                            {
                                analyteRows[0].SQResult = targetCompoundRow.SQResult.ToString();
                            }

                            // SQResultUnit, concentration units.
                            if (!targetCompoundRow.IsSQResultUnitNull())
                            {
                                string concentrationUnits = targetCompoundRow.SQResultUnit;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    SQConcentrationUnits unit = (SQConcentrationUnits)
                                        Enum.Parse(typeof(SQConcentrationUnits), concentrationUnits, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(unit);
                                }
                                catch
                                {
                                    localName = concentrationUnits;
                                }
                                analyteRows[0].SQResultUnit = localName;
                            }

                            // SQElementFullname
                            if (!targetCompoundRow.IsSQAtomicNumberNull())
                            {
                                int atomicNumber = targetCompoundRow.SQAtomicNumber;

                                // Both the full name and the symbol come from the same
                                // atomic-number lookup. A missing element or an empty value leaves
                                // the column unset.
                                ElementData elementData = m_elmentDB.GetElementData(atomicNumber);
                                if (null != elementData && false == string.IsNullOrEmpty(elementData.FullName))
                                {
                                    analyteRows[0].SQElementFullName = elementData.FullName;
                                }
                            }
                            // SQElementSymbol
                            if (!targetCompoundRow.IsSQAtomicNumberNull())
                            {
                                int atomicNumber = targetCompoundRow.SQAtomicNumber;

                                ElementData elementData = m_elmentDB.GetElementData(atomicNumber);
                                if (null != elementData && false == string.IsNullOrEmpty(elementData.SymbolName))
                                {
                                    analyteRows[0].SQElementSymbol = elementData.SymbolName;
                                }
                            }

                            if (!targetCompoundRow.IsSQAtomicNumberNull())
                            {
                                bool bISTDFlag = false;
                                //get atomic number of current compound
                                int atomicNumber = targetCompoundRow.SQAtomicNumber;
                                // Scans the keys ISTDElementN_AtomicNumber1 through
                                // ISTDElementN_AtomicNumber103 and sets the flag when any value
                                // parses to this compound's atomic number. Missing keys and
                                // unparsable values are passed over without ending the scan. The
                                // flag is written only when the batch holds a non-empty parameter
                                // string.
                                int icount = 1;
                                //get string of ISTD correction file
                                if (!batchRow.IsSQISTDCorrectionParametersNull())
                                {
                                    string istdXmlStr = batchRow.SQISTDCorrectionParameters;
                                    if (!string.IsNullOrEmpty(istdXmlStr))
                                    {
                                        //parse the string as dictionary element
                                        Dictionary<string, string> dictionaryElement = XmlUtil.ParseXMLMethodItem(istdXmlStr);
                                        for (; icount <= 103; icount++)
                                        {
                                            string atomicNumberStr = SQISTDCorrectionParametersXmlItems.ISTDElementN_AtomicNumber.ToString() + icount.ToString();
                                            if (false == dictionaryElement.ContainsKey(atomicNumberStr))
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                //find the atomicnumber
                                                try
                                                {
                                                    int automicn = int.Parse(dictionaryElement[atomicNumberStr]);
                                                    if (atomicNumber == automicn)
                                                    {
                                                        bISTDFlag = true;
                                                        break;
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                        }    // end loop 
                                        analyteRows[0].SQISTDFlag = bISTDFlag;
                                    }       // end check xml string 
                                }      // end check if exist attribute
                            }       // end check atomic number 

                            // SQFinalResult : ISTD is Auto Nulll.
                            if (bDetectorModeCPS)
                            {
                                analyteRows[0].SQFinalResult = strOverRange;
                            }
                            else if (!targetCompoundRow.IsSQFinalResultNull())
                            {
                                // This branch uses the row's own SQISTDFlag, not the flag computed
                                // above. When that flag is set, the result is the NotAvailable
                                // text.
                                if (!targetCompoundRow.IsSQISTDFlagNull() && true == targetCompoundRow.SQISTDFlag)
                                {
                                    analyteRows[0].SQFinalResult = Icpms.DataAnalysis.Properties.Resources.NotAvailable;
                                }
                                else if (!targetCompoundRow.IsSQFinalResultNull())
                                {
                                    string strFinal = targetCompoundRow.SQFinalResult;
                                    // A single "<" marks an upper-bound value. "<0.0123" becomes
                                    // "<" followed by the number formatted with
                                    // UIConfiguration.SignificantNumber, and "0.5" stays a plain
                                    // number. Text that does not parse, such as "a<b<c" with its
                                    // three pieces, becomes an empty string, with no DL or BEC
                                    // substitution as in GetConc.
                                    string[] splits = strFinal.Split('<');
                                    bool lessFlag = false;

                                    string temp = strFinal;
                                    if (strFinal.Contains("<") && splits.Length == 2)
                                    {
                                        temp = splits[1];
                                        lessFlag = true;
                                    }

                                    string s = string.Empty;
                                    double d;
                                    if (double.TryParse(temp, out d))
                                    {
                                        if (false == lessFlag)
                                        {
                                            s = d.ToString();
                                        }
                                        else
                                        {
                                            s = "<" + d.ToString(UIConfiguration.SignificantNumber);
                                        }
                                    }
                                    analyteRows[0].SQFinalResult = s;
                                }
                            }
                            // Ratio To Internal Standard
                            if ( !targetCompoundRow.IsAverageTargetResponseNull())
                            {
                                // The ratio is written only when the compound names an internal
                                // standard by ID or by m/z.
                                if(!targetCompoundRow.IsISTDCompoundIDNull()||
                                    !targetCompoundRow.IsISTDMZNull())
                                analyteRows[0].Ratio = targetCompoundRow.AverageTargetResponse;
                            }
                            // Replicate.
                            string strConditionPeak;
                            QuantitationDataSet.PeakRow[] peakRows;
                            // Spectrum counts the non-rejected peaks as replicates; Chromatogram and
                            // Timechart always report 1; any other mode leaves the column unset.
                            switch (analysisMode)
                            {
                                case AnalysisMode.Spectrum:
                                    // The filter counts only non-rejected peaks. For example,
                                    // three peaks with one rejected give 2 replicates.
                                    strConditionPeak = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                        Icpms.DataAnalysis.Schema.Peak.PeakBatchID, batchId,
                                        Icpms.DataAnalysis.Schema.Peak.PeakSampleID, sampleId,
                                        Icpms.DataAnalysis.Schema.Peak.PeakCompoundID, compoundId,
                                        Icpms.DataAnalysis.Schema.Peak.Reject, "false");
                                    peakRows =
                                        (QuantitationDataSet.PeakRow[])QuantDataSet.Peak.Select(strConditionPeak);
                                    if (null == peakRows)
                                    {
                                        analyteRows[0].Replicate = 0;
                                    }
                                    else
                                    {
                                        analyteRows[0].Replicate = peakRows.Length;
                                    }
                                    break;
                                case AnalysisMode.Chromatogram:
                                    analyteRows[0].Replicate = 1;
                                    break;
                                case AnalysisMode.Timechart:
                                    analyteRows[0].Replicate = 1;
                                    break;
                            }
                            // Timechart parses the integration parameters into the time-chart fields;
                            // Chromatogram stores the parameter text as it is.
                            if (analysisMode == AnalysisMode.Timechart && false == targetCompoundRow.IsIntegrationParametersNull())
                            {
                                WriteIntegrationParameters(targetCompoundRow, analyteRows[0]);
                            }
                            // get chrom tuning parameters
                            if (analysisMode == AnalysisMode.Chromatogram && false == targetCompoundRow.IsIntegrationParametersNull())
                            {
                                string tuneParams = targetCompoundRow.IntegrationParameters;
                                if (false == string.IsNullOrEmpty(tuneParams))
                                {
                                    analyteRows[0].ChromatogramIntegrationParameters = tuneParams;
                                }
                            }

                            // Outlier Failed: Argide
                            // Outlier Failed: Background
                            FillSQOutlierFailed(analyteRows[0], targetCompoundRow);

                            // Outlier Cal Curve Conc Range
                            strConditionPeak = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                Icpms.DataAnalysis.Schema.Peak.PeakBatchID, batchId,
                                Icpms.DataAnalysis.Schema.Peak.PeakSampleID, sampleId,
                                Icpms.DataAnalysis.Schema.Peak.PeakCompoundID, compoundId,
                                Icpms.DataAnalysis.Schema.Peak.Reject, "false");
                            // Only the first non-rejected peak's outlier value is used; the other
                            // peaks are not read.
                            peakRows =
                                (QuantitationDataSet.PeakRow[])QuantDataSet.Peak.Select(strConditionPeak);
                            FillOutlierCalCurveConcRangeField(analyteRows[0], peakRows);

                            // Replicate or peak values of all peaks.
                            strConditionPeak = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                                Icpms.DataAnalysis.Schema.Peak.PeakBatchID, batchId,
                                Icpms.DataAnalysis.Schema.Peak.PeakSampleID, sampleId,
                                Icpms.DataAnalysis.Schema.Peak.PeakCompoundID, compoundId);
                            // Every peak of the compound is read, rejected ones included. Each
                            // must already have at least one ReplicateOrPeak row with the same
                            // IDs, because rpRows[0] is indexed without a check and throws
                            // IndexOutOfRangeException otherwise.
                            peakRows =
                                (QuantitationDataSet.PeakRow[])QuantDataSet.Peak.Select(strConditionPeak);

                            foreach (QuantitationDataSet.PeakRow peakRow in peakRows)
                            {
                                int peakId = peakRow.PeakID;
                                string strConditionReplicatePeak = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                    Icpms.DataAnalysis.Schema.Batch.BatchID, batchId,
                                    Icpms.DataAnalysis.Schema.Batch.SampleID, sampleId,
                                    "AnalyteID", compoundId,
                                    "PeakID", peakId);
                                ICPMSReportDataSet.ReplicateOrPeakRow[] rpRows =
                                    (ICPMSReportDataSet.ReplicateOrPeakRow[])IcpDataSet.ReplicateOrPeak.Select(strConditionReplicatePeak);

                                // The detector mode is checked for each peak, so the over-range
                                // caption is decided per replicate and not by the compound's mode.
                                bool bDetectorCPSFlag = false;
                                // Peak Raw Count 
                                // Detector Mode
                                if (false == peakRow.IsDetectorModeNull())
                                {
                                    string dectormode = peakRow.DetectorMode;
                                    try
                                    {
                                        DetectorMode mode = (DetectorMode)
                                            Enum.Parse(typeof(DetectorMode), dectormode, true);
                                        if (DetectorMode.PulseDual == mode)
                                        {
                                            bDetectorCPSFlag = true;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (bDetectorCPSFlag)
                                {
                                    rpRows[0].ReplicateCPS__Spectrum__ = strOverRange;
                                }
                                else if (!peakRow.IsRawCountOrCPSNull())
                                {
                                    rpRows[0].ReplicateCPS__Spectrum__ = peakRow.RawCountOrCPS.ToString();
                                }

                                // Detector Mode
                                if (!peakRow.IsDetectorModeNull())
                                {
                                    string dectormode = peakRow.DetectorMode;
                                    string localName = string.Empty;    // default : empty string
                                    try
                                    {
                                        DetectorMode mode = (DetectorMode)
                                            Enum.Parse(typeof(DetectorMode), dectormode, true);
                                        localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                                    }
                                    catch
                                    {
                                    }
                                    rpRows[0].ReplicateDetectorMode__Spectrum__ = localName;
                                }
                            }

                            // 上記の関連を元に詳細な内容を追加する。
                            if (!batchRow.IsCalibrationIDNull())
                            {
                                // Calibration rows are matched on batch, sample, compound and the
                                // batch row's CalibrationID. New report Calibration rows are
                                // created and added here; none are updated.
                                short calibrationID = batchRow.CalibrationID;
                                strConditionPeak = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                    Icpms.DataAnalysis.Schema.Calibration.CalibrationBatchID, batchId,
                                    Icpms.DataAnalysis.Schema.Calibration.CalibrationSampleID, sampleId,
                                    Icpms.DataAnalysis.Schema.Calibration.CalibrationCompoundID, compoundId,
                                    Icpms.DataAnalysis.Schema.Calibration.CalibrationID, calibrationID);
                                QuantitationDataSet.CalibrationRow[] rows =
                                    (QuantitationDataSet.CalibrationRow[])QuantDataSet.Calibration.Select(strConditionPeak);
                                if (null != rows)
                                {
                                    foreach (QuantitationDataSet.CalibrationRow row in rows)
                                    {
                                        bool bDetectorCPSFlag = false;

                                        // Calibration Raw Count
                                        // Detectr Mode
                                        if (!row.IsDetectorModeNull())
                                        {
                                            string dectormode = row.DetectorMode;
                                            try
                                            {
                                                DetectorMode mode = (DetectorMode)
                                                    Enum.Parse(typeof(DetectorMode), dectormode, true);
                                                if (DetectorMode.PulseDual == mode)
                                                {
                                                    bDetectorCPSFlag = true;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        ICPMSReportDataSet.CalibrationRow calRow =
                                            (ICPMSReportDataSet.CalibrationRow)(IcpDataSet.Calibration.NewRow());
                                        calRow.BatchID = batchId;
                                        calRow.SampleID = sampleId;
                                        calRow.AnalyteID = compoundId;
                                        calRow.LevelID = row.LevelID;
                                        calRow.CalibrationID = calibrationID;
                                        if (!row.IsCalibrationSTDPathNameNull())
                                        {
                                            calRow.CalibrationSTDFileName = row.CalibrationSTDPathName;
                                        }
                                        if (!row.IsLevelConcentrationNull())
                                        {
                                            // A level whose display name is the Blank special
                                            // level is reported with a concentration of 0.0,
                                            // whatever value is stored.
                                            if (!row.IsLevelNameForDisplayNull() &&
                                                row.LevelNameForDisplay == SpecialLevelName.Blank.ToString())
                                            {
                                                calRow.LevelConcentration = 0.0;
                                            }
                                            else
                                            {
                                                calRow.LevelConcentration = row.LevelConcentration;
                                            }
                                        }
                                        if (!row.IsLevelEnabled())
                                        {
                                            calRow.LevelReject = !(row.LevelEnable);
                                        }
                                        if (!row.IsLevelNameForDisplayNull())
                                        {
                                            calRow.LevelNumber = row.LevelNameForDisplay;
                                        }

                                        if (bDetectorCPSFlag)
                                        {
                                            calRow.LevelCPSOrCount = strOverRange;
                                        }
                                        else if (!row.IsLevelResponseNull())
                                        {
                                            calRow.LevelCPSOrCount = row.LevelResponse.ToString();
                                        }


                                        if (bDetectorCPSFlag)
                                        {
                                            calRow.LevelRatio = strOverRange;
                                        }
                                        else if (!row.IsLevelResponseFactorNull())
                                        {
                                            // The level ratio is the response factor written as
                                            // text with the current culture.
                                            double adjusted = row.LevelResponseFactor;
                                            calRow.LevelRatio = adjusted.ToString();
                                        }

                                        if (bDetectorCPSFlag)
                                        {
                                            calRow.LevelRSD = strOverRange;
                                        }
                                        else if (!row.IsLevelRSDNull())
                                        {
                                            calRow.LevelRSD = row.LevelRSD.ToString();
                                        }


                                        if (bDetectorCPSFlag)
                                        {
                                            calRow.LevelCalculatedConc = strOverRange;
                                        }
                                        else if (!row.IsCalculatedConcNull())
                                        {
                                            calRow.LevelCalculatedConc = row.CalculatedConc.ToString();
                                        }

                                        if (!row.IsDetectorModeNull())
                                        {
                                            string dectormode = row.DetectorMode;
                                            string localName = string.Empty;    // default : empty string
                                            try
                                            {
                                                DetectorMode mode = (DetectorMode)
                                                    Enum.Parse(typeof(DetectorMode), dectormode, true);
                                                localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                                            }
                                            catch
                                            {
                                            }
                                            // The localized detector mode is written even for
                                            // PulseDual rows, whose numeric columns now hold the
                                            // over-range caption.
                                            calRow.LevelDetMode = localName;
                                            
                                        }

                                        IcpDataSet.Calibration.AddCalibrationRow(calRow);
                                    }
                                }
                            }


                            // IRDneominator data fill
                            // IRReplicate call fill
                            strConditionPeak = string.Format("{0}={1} AND {2}={3} AND {4}={5}",
                            Icpms.DataAnalysis.Schema.IRDenominator.BatchID, batchId,
                            Icpms.DataAnalysis.Schema.IRDenominator.SampleID, sampleId,
                            Icpms.DataAnalysis.Schema.IRDenominator.CompoundID, compoundId);
                            // Each denominator of the compound must have a matching report
                            // IRDenominator row, since rpRows[0] is used without a check.
                            QuantitationDataSet.IRDenominatorRow[] irDeineRows =
                                (QuantitationDataSet.IRDenominatorRow[])QuantDataSet.IRDenominator.Select(strConditionPeak);

                            foreach (QuantitationDataSet.IRDenominatorRow irDeineRow in irDeineRows)
                            {
                                short denominatorId = irDeineRow.DenominatorID;
                                string strConditionReplicatePeak = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                    Icpms.DataAnalysis.Schema.Batch.BatchID, batchId,
                                    Icpms.DataAnalysis.Schema.Batch.SampleID, sampleId,
                                    "AnalyteID", compoundId,
                                    "DenominatorID", denominatorId);
                                ICPMSReportDataSet.IRDenominatorRow[] rpRows =
                                    (ICPMSReportDataSet.IRDenominatorRow[])IcpDataSet.IRDenominator.Select(strConditionReplicatePeak);

                                bool bDetectorCPSFlag = false;
                                // Detector Mode
                                if (false == irDeineRow.IsDetectorModeNull())
                                {
                                    string dectormode = irDeineRow.DetectorMode;
                                    try
                                    {
                                        DetectorMode mode = (DetectorMode)
                                            Enum.Parse(typeof(DetectorMode), dectormode, true);
                                        if (DetectorMode.PulseDual == mode)
                                        {
                                            bDetectorCPSFlag = true;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (!irDeineRow.IsMZNull())
                                {
                                    // An m/z of -1.0 is written as the localized Total text; any
                                    // other value is written as its number.
                                    if (irDeineRow.MZ == -1.0)
                                    {
                                        rpRows[0].MZ = Icpms.DataAnalysis.Properties.Resources.Total;
                                    }
                                    else
                                    {
                                        rpRows[0].MZ = irDeineRow.MZ.ToString();
                                    }
                                }
                                if (!irDeineRow.IsCPSNull())
                                {
                                    if (bDetectorCPSFlag)
                                    {
                                        rpRows[0].CPS = strOverRange;
                                    }
                                    else
                                    {
                                        rpRows[0].CPS = irDeineRow.CPS.ToString();
                                    }
                                }
                                if (!irDeineRow.IsRatioNull())
                                {
                                    if (bDetectorCPSFlag)
                                    {
                                        // For PulseDual the ratio is set to null, not to the
                                        // caption, because Ratio is numeric, while CPS is text and
                                        // gets the caption.
                                        rpRows[0].SetRatioNull();
                                    }
                                    else
                                    {
                                        rpRows[0].Ratio = irDeineRow.Ratio;
                                    }
                                }

                                // IRReplicate
                                QuantitationDataSet.IRReplicateRow[] irReplicateRows =
                                    (QuantitationDataSet.IRReplicateRow[])irDeineRow.GetChildRows("FK_IRDenominator_IRReplicate");

                                foreach (QuantitationDataSet.IRReplicateRow irReplicateRow in irReplicateRows)
                                {
                                    short replicateID = irReplicateRow.ReplicateID;
                                    string strConditionReplicatePeak2 = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7} AND {8}={9}",
                                        Icpms.DataAnalysis.Schema.Batch.BatchID, batchId,
                                        Icpms.DataAnalysis.Schema.Batch.SampleID, sampleId,
                                        "AnalyteID", compoundId,
                                        "DenominatorID", denominatorId,
                                        "ReplicateID", replicateID);
                                    ICPMSReportDataSet.IRReplicateRow[] rpRows2 =
                                        (ICPMSReportDataSet.IRReplicateRow[])IcpDataSet.IRReplicate.Select(strConditionReplicatePeak2);

                                    bool bDetectorCPSFlag2 = false;
                                    // Detector Mode
                                    if (false == irReplicateRow.IsDetectorModeNull())
                                    {
                                        string dectormode = irReplicateRow.DetectorMode;
                                        try
                                        {
                                            DetectorMode mode = (DetectorMode)
                                                Enum.Parse(typeof(DetectorMode), dectormode, true);
                                            if (DetectorMode.PulseDual == mode)
                                            {
                                                bDetectorCPSFlag2 = true;
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    if (!irReplicateRow.IsCPSNull())
                                    {
                                        if (bDetectorCPSFlag2)
                                        {
                                            rpRows2[0].CPS = strOverRange;
                                        }
                                        else
                                        {
                                            rpRows2[0].CPS = irReplicateRow.CPS.ToString();
                                        }
                                    }
                                    if (!irReplicateRow.IsRatioNull())
                                    {
                                        if (bDetectorCPSFlag2)
                                        {
                                            rpRows2[0].SetRatioNull();
                                        }
                                        else
                                        {
                                            rpRows2[0].Ratio = irReplicateRow.Ratio;
                                        }
                                    }
                                }
                            }


                        }
                    }

                    // SQISTDCorrectionParameters
                    if (!batchRow.IsSQISTDCorrectionParametersNull())
                    {
                        // The SQ ISTD and factor tables, and the tune table, are filled once per
                        // sample and only for samples that reached this point with at least one
                        // compound.
                        string istdXmlStr = batchRow.SQISTDCorrectionParameters;
                        FillSQISTDCorrectionParametersTable(IcpDataSet, istdXmlStr, sampleRows[0]);
                    }

                    // SQFactorCorrectionParameters
                    if (!batchRow.IsSQFactorCorrectionParametersNull())
                    {
                        string factorXmlStr = batchRow.SQFactorCorrectionParameters;
                        FillSQFactorCorrectionParametersTable(IcpDataSet, factorXmlStr, sampleRows[0]);
                    }


                    // Tune param
                    if (false == batchRow.IsTuneFileInfoNull())
                    {
                        string tuneInfo = batchRow.TuneFileInfo;
                        FillTuneTable(IcpDataSet, tuneInfo, sampleRows[0]);
                    }
                }
            }
        }

        /// <summary>
        /// WriteIntegrationParameters
        /// </summary>
        /// <param name="compoundrow">compoundrow</param>
        /// <param name="analyterow">analyterow</param>
        private static void WriteIntegrationParameters(
            QuantitationDataSet.TargetCompoundRow compoundrow,
            ICPMSReportDataSet.AnalyteRow analyterow)
        {
            // Returns early so that callers may pass rows without parameters.
            if (null == compoundrow || compoundrow.IsIntegrationParametersNull() || null == analyterow)
            {
                return;
            }

            try
            {
                string targetParams = compoundrow.IntegrationParameters;

                Dictionary<string, string> dictionaryElement = XmlUtil.ParseXMLMethodItem(targetParams);

                if (dictionaryElement.ContainsKey(TimechartIntegParamXmlItems.IntegrationStartTime.ToString()))
                {
                    analyterow.TimeChartIntegrationStartTime = Convert.ToDouble(dictionaryElement[TimechartIntegParamXmlItems.IntegrationStartTime.ToString()], CultureInfo.InvariantCulture);
                }
                if (dictionaryElement.ContainsKey(TimechartIntegParamXmlItems.IntegrationEndTime.ToString()))
                {
                    analyterow.TimeChartIntegrationEndTime = Convert.ToDouble(dictionaryElement[TimechartIntegParamXmlItems.IntegrationEndTime.ToString()], CultureInfo.InvariantCulture);
                }
                if (dictionaryElement.ContainsKey(TimechartIntegParamXmlItems.CorrectionPointsNum.ToString()))
                {
                    analyterow.TimeChartIntegrationCorrectionPoint = Convert.ToInt32(dictionaryElement[TimechartIntegParamXmlItems.CorrectionPointsNum.ToString()]);
                }
            }
            catch (ArgumentNullException)
            {
            }

        }

        /// <summary>
        /// FillSQISTDCorrectionParametersTable
        /// </summary>
        /// <param name="IcpDataSet">IcpDataSet</param>
        /// <param name="istdXmlStr">istdXmlStr</param>
        /// <param name="samplerow">samplerow</param>
        private void FillSQISTDCorrectionParametersTable(
            ICPMSReportDataSet IcpDataSet,
            string istdXmlStr,
            ICPMSReportDataSet.SampleRow samplerow)
        {
            Int16 batchID = samplerow.BatchID;
            Int16 sampleID = samplerow.SampleID;

            if (string.IsNullOrEmpty(istdXmlStr))
            {
                return;
            }

            Int16 istIndex = 0;
            int i = 0;
            Dictionary<string, string> dictionaryElement = XmlUtil.ParseXMLMethodItem(istdXmlStr);
            if (null != dictionaryElement)
            {
                // first get the attribute string
                try
                {
                    // A missing mode key is caught just below and leaves the column unset. A mode
                    // that parses to no SQISTDModes member writes an empty string.
                    string istdMode = dictionaryElement[SQISTDCorrectionParametersXmlItems.ISTDMode.ToString()];
                    if (!string.IsNullOrEmpty(istdMode))
                    {
                        string localName = string.Empty;
                        try
                        {
                            SQISTDModes mode = (SQISTDModes)
                                Enum.Parse(typeof(SQISTDModes), istdMode, true);
                            localName = Icpms.EnumUtils.LocalizeEnumString(mode);
                        }
                        catch
                        {

                        }
                        samplerow.SQISTDCorrectionMode = localName;
                    }
                }
                catch (KeyNotFoundException)
                {
                }

                // get the analyte string
                for (i = 1; i <= 103; i++)
                {
                    try
                    {
                        string atomicNumberStr = dictionaryElement[SQISTDCorrectionParametersXmlItems.ISTDElementN_AtomicNumber.ToString() + i.ToString()];
                        string concentration = dictionaryElement[SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString() + i.ToString()];
                        string unit = dictionaryElement[SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString() + i.ToString()];
                        ICPMSReportDataSet.SQISTDCorrectionParametersRow row;
                        // An entry whose three values are all empty adds no row and uses no
                        // CorrectionID, but the scan goes on. For example, an empty entry 1 and a
                        // filled entry 2 give one row with CorrectionID 0.
                        if (!(string.IsNullOrEmpty(atomicNumberStr) &&
                                string.IsNullOrEmpty(concentration) &&
                                string.IsNullOrEmpty(unit)))
                        {
                            row = (ICPMSReportDataSet.SQISTDCorrectionParametersRow)
                                    IcpDataSet.SQISTDCorrectionParameters.NewRow();
                            row.BatchID = batchID;
                            row.SampleID = sampleID;
                            row.CorrectionID = istIndex;
                            istIndex++;
                            if (!string.IsNullOrEmpty(atomicNumberStr))
                            {
                                short atomicNumber = System.Convert.ToInt16(atomicNumberStr);
                                row.AtomicNumber = atomicNumber;
                                ElementData elementData = m_elmentDB.GetElementData(atomicNumber);
                                if (null != elementData && false == string.IsNullOrEmpty(elementData.SymbolName))
                                {
                                    row.ElementSymbol = elementData.SymbolName;
                                }
                            }
                            if (!string.IsNullOrEmpty(concentration))
                            {
                                row.Concentration = System.Convert.ToDouble(concentration);
                            }
                            if (!string.IsNullOrEmpty(unit))
                            {
                                string concentrationUnits = unit;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    SQConcentrationUnits unitType = (SQConcentrationUnits)
                                        Enum.Parse(typeof(SQConcentrationUnits), concentrationUnits, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(unitType);
                                }
                                catch
                                {
                                }
                                row.Unit = localName;
                            }

                            IcpDataSet.SQISTDCorrectionParameters.AddSQISTDCorrectionParametersRow(row);
                        }
                    }
                    catch (KeyNotFoundException)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// FillSQFactorCorrectionParameterstable
        /// </summary>
        /// <param name="IcpDataSet">IcpDataSet</param>
        /// <param name="analyteXmlStr">analyteXmlStr</param>
        /// <param name="samplerow">samplerow</param>
        private void FillSQFactorCorrectionParametersTable(
            ICPMSReportDataSet IcpDataSet,
            string analyteXmlStr,
            ICPMSReportDataSet.SampleRow samplerow)
        {
            Int16 batchID = samplerow.BatchID;
            Int16 sampleID = samplerow.SampleID;
            if (string.IsNullOrEmpty(analyteXmlStr))
            {
                return;
            }
            Int16 istIndex = 0;
            int i = 0;
            Dictionary<string, string> dictionaryElement = XmlUtil.ParseXMLMethodItem(analyteXmlStr);
            if (null != dictionaryElement)
            {
                for (i = 1; i <= 103; i++)
                {
                    try
                    {
                        string atomicNumberStr = dictionaryElement[SQFactorCorrectionParametersXmlItems.StdElementN_AtomicNumber.ToString() + i.ToString()];
                        string concentration = dictionaryElement[SQFactorCorrectionParametersXmlItems.StdElementN_Concentration.ToString() + i.ToString()];
                        string unit = dictionaryElement[SQFactorCorrectionParametersXmlItems.StdElementN_Unit.ToString() + i.ToString()];
                        ICPMSReportDataSet.SQFactorCorrectionParametersRow row;
                        if (!(string.IsNullOrEmpty(atomicNumberStr) &&
                                string.IsNullOrEmpty(concentration) &&
                                string.IsNullOrEmpty(unit)))
                        {
                            row = (ICPMSReportDataSet.SQFactorCorrectionParametersRow)
                                    IcpDataSet.SQFactorCorrectionParameters.NewRow();
                            row.BatchID = batchID;
                            row.SampleID = sampleID;
                            row.CorrectionID =  istIndex ;
                            istIndex++;
                            if (!string.IsNullOrEmpty(atomicNumberStr))
                            {
                                short atomicNumber = System.Convert.ToInt16(atomicNumberStr);
                                row.AtomicNumber = atomicNumber;
                                ElementData elementData = m_elmentDB.GetElementData(atomicNumber);
                                if (null != elementData && false == string.IsNullOrEmpty(elementData.SymbolName))
                                {
                                    row.ElementSymbol = elementData.SymbolName;
                                }
                            }
                            if (!string.IsNullOrEmpty(concentration))
                            {
                                row.Concentration = System.Convert.ToDouble(concentration);
                            }
                            if (!string.IsNullOrEmpty(unit))
                            {
                                string concentrationUnits = unit;
                                string localName = string.Empty; // default : empty string
                                try
                                {
                                    SQConcentrationUnits unitType = (SQConcentrationUnits)
                                        Enum.Parse(typeof(SQConcentrationUnits), concentrationUnits, true);
                                    localName = Icpms.EnumUtils.LocalizeEnumString(unitType);
                                }
                                catch
                                {
                                }
                                row.Unit = localName;
                            }

                            IcpDataSet.SQFactorCorrectionParameters.AddSQFactorCorrectionParametersRow(row);
                        }
                    }
                    catch (KeyNotFoundException)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// FillSQOutlierFailed
        /// </summary>
        /// <param name="analyterow">analyterow</param>
        /// <param name="compoundrow">compoundrow</param>
        private void FillSQOutlierFailed(
            ICPMSReportDataSet.AnalyteRow analyterow,
            QuantitationDataSet.TargetCompoundRow compoundrow)
        {
            string outLierFailed = string.Empty;
            List<string> failedItemList = new List<string>();

            // SQOutlierArgide
            if (false == compoundrow.IsSQOutlierArgideNull() &&
                "True".Equals(compoundrow.SQOutlierArgide))
            {
                failedItemList.Add(IcpReportGraphicsLocalizableResource.SQOutlierArgideName);
            }

            // SQOutlierBackground
            if (false == compoundrow.IsSQOutlierBackgroundNull() &&
                "True".Equals(compoundrow.SQOutlierBackground))
            {
                failedItemList.Add(IcpReportGraphicsLocalizableResource.SQOutlierBackgroundName);
            }

            // SQOutlierDimer
            if (false == compoundrow.IsSQOutlierDimerNull() &&
                "True".Equals(compoundrow.SQOutlierDimer))
            {
                failedItemList.Add(IcpReportGraphicsLocalizableResource.SQOutlierDimerName);
            }

            // SQOutlierDoublyChargedIon
            if (false == compoundrow.IsSQOutlierDoublyChargedIonNull() &&
                "True".Equals(compoundrow.SQOutlierDoublyChargedIon))
            {
                failedItemList.Add(IcpReportGraphicsLocalizableResource.SQOutlierDoublyChargedIonName);
            }

            // SQOutlierHydride
            if (false == compoundrow.IsSQOutlierHydrideNull() &&
                "True".Equals(compoundrow.SQOutlierHydride))
            {
                failedItemList.Add(IcpReportGraphicsLocalizableResource.SQOutlierHydrideName);
            }

            // SQOutlierOxide
            if (false == compoundrow.IsSQOutlierOxideNull() &&
                "True".Equals(compoundrow.SQOutlierOxide))
            {
                failedItemList.Add(IcpReportGraphicsLocalizableResource.SQOutlierOxideName);
            }

            for (int i = 0; i < failedItemList.Count; i++)
            {
                if (0 != i)
                {
                    outLierFailed += ",";
                }
                outLierFailed += failedItemList[i];
            }
            if (false == string.IsNullOrEmpty(outLierFailed))
            {
                analyterow.SQOutlierFailed = outLierFailed;
            }
        }

        /// <summary>
        /// Fill Outlier - Out of Calibration Range Field
        /// </summary>
        /// <param name="analyterow">analyterow</param>
        /// <param name="peakrows">peakrows</param>
        private void FillOutlierCalCurveConcRangeField(
            ICPMSReportDataSet.AnalyteRow analyterow,
            QuantitationDataSet.PeakRow[] peakrows )
        {
            if ( null == peakrows || 0 == peakrows.Length)
            {
                return;
            }

            // just take 1 value.
            QuantitationDataSet.PeakRow row = peakrows[0];
            if (!row.IsOutlierOutOfCalibrationRangeNull() )
            {
                analyterow.OutlierCalCurveConcRange = row.OutlierOutOfCalibrationRange;
            }
        }

        /// <summary>
        /// FillTuneTable
        /// </summary>
        /// <param name="icpDataSet">icpDataSet</param>
        /// <param name="tuneInfoStr">tuneInfoStr</param>
        /// <param name="samplerow">samplerow</param>
        private void FillTuneTable(
            ICPMSReportDataSet icpDataSet,
            string tuneInfoStr,
            ICPMSReportDataSet.SampleRow samplerow)
        {
            //get batchid and sampleid
            Int16 batchID = samplerow.BatchID;
            Int16 sampleID = samplerow.SampleID;

            Int16 indexOfID = 0;
            ICPMSReportDataSet.TuneRow tableRow = null;
            // int.MinValue starts the step tracking, so the first TuneStep key always opens a row.
            int tuneStepNumber = int.MinValue;
            Dictionary<string, string> dictionaryElement = XmlUtil.ParseXMLMethodItem(tuneInfoStr);
            if ( null != dictionaryElement )
            {
                //loop to fill
                foreach ( KeyValuePair<string, string> keyValue in dictionaryElement )
                {
                    string strKey = keyValue.Key;
                    string strValue = keyValue.Value;
                    if ( strKey.StartsWith("TuneStep") )
                    {
                        // The first 8 characters are the "TuneStep" prefix; "TuneStep12" gives 12.
                        // A bare "TuneStep" key makes int.Parse throw on the empty remainder.
                        int intValue = int.Parse(strKey.Substring( 8, strKey.Length-8));
                        if (tuneStepNumber != intValue)
                        {
                            if ( null != tableRow )
                            {
                                icpDataSet.Tune.AddTuneRow(tableRow);
                            }
                            tableRow = icpDataSet.Tune.NewTuneRow();
                            tableRow.BatchID = batchID;
                            tableRow.SampleID = sampleID;
                            tableRow.TuneID = indexOfID;
                            tableRow.TuneStep = short.Parse(strValue);
                            indexOfID++;

                            tuneStepNumber = intValue;
                        }
                    }
                    else if (null != tableRow && strKey.StartsWith("TuneFile")) 
                    {
                        tableRow.TuneFile = strValue;
                    }
                    else if (null != tableRow && strKey.StartsWith("TunePath")) 
                    {
                        tableRow.TunePath = strValue;
                    }
                    else if (null != tableRow && strKey.StartsWith("TuneDate")) 
                    {
                        tableRow.TuneDate = strValue;
                    }
                }
                // The last open row has no following TuneStep key to close it, so it is added
                // here.
                if (null != tableRow)
                    icpDataSet.Tune.AddTuneRow(tableRow);
            }
        }

        /// <summary>
        /// Get the text of the final average concentration.
        /// </summary>
        /// <param name="compoundRow">compoundRow</param>
        internal static string GetConc(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            string strFinal = compoundRow.FinalAverageConcentration;
            string[] splits = strFinal.Split('<');
            bool lessFlag = false;

            string temp = strFinal;
            if (strFinal.Contains("<") && splits.Length == 2)
            {
                temp = splits[1];
                lessFlag = true;
            }

            double d;
            // TryParse uses the current culture. The same number text can therefore parse or fail
            // depending on the machine's decimal separator.
            if (double.TryParse(temp, out d))
            {
                if (false == lessFlag)
                {
                    return d.ToString();
                }
                temp = d.ToString(CommonUtilities.SignificantNumber);
            }
            else if (temp == MinConc.BEC.ToString())
            {
                if (compoundRow.IsCurveFitBECNull())
                {
                    temp = Icpms.EnumUtils.LocalizeEnumString(MinConc.BEC);
                }
                else
                {
                    temp = compoundRow.CurveFitBEC.ToString(CommonUtilities.SignificantNumber);
                }
            }
            else if (temp == MinConc.DL.ToString())
            {
                if (compoundRow.IsLimitOfDetectionNull())
                {
                    temp = Icpms.EnumUtils.LocalizeEnumString(MinConc.DL);
                }
                else
                {
                    temp = compoundRow.LimitOfDetection.ToString(CommonUtilities.SignificantNumber);
                }
            }
            else if (temp == MinConc.DLx3.ToString())
            {
                if (compoundRow.IsLimitOfDetectionNull())
                {
                    temp = Icpms.EnumUtils.LocalizeEnumString(MinConc.DLx3);
                }
                else
                {
                    d = compoundRow.LimitOfDetection * 3.0;
                    temp = d.ToString(CommonUtilities.SignificantNumber);
                }
            }
            else if (temp == MinConc.DLx5.ToString())
            {
                if (compoundRow.IsLimitOfDetectionNull())
                {
                    temp = Icpms.EnumUtils.LocalizeEnumString(MinConc.DLx5);
                }
                else
                {
                    d = compoundRow.LimitOfDetection * 5.0;
                    temp = d.ToString(CommonUtilities.SignificantNumber);
                }
            }
            return "<" + temp;
        }

        /// <summary>
        /// Must be called before Generate, since the navigator supplies the analysis mode, the
        /// batch ID that FillSpecialColomns filters on, and the tune steps for spectra.
        /// </summary>
        public void SetDataNaigator(DataNavigator dataNavigator)
        {
            m_dataNavigator = dataNavigator;
        }

        /// <summary>
        /// This state goes only to the graphics object; the XML attributes read the navigator's own
        /// PresentationState.
        /// </summary>
        public void SetPresentationState(PresentationState presentatioState)
        {
            m_state = presentatioState;
        }
    }
}
