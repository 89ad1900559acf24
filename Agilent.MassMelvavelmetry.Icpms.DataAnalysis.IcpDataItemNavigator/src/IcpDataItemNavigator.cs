using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Diagnostics;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Provides methods to navigate the data items of a batch and to retrieve
    /// their chromatograms and spectra.
    /// </summary>
    public class IcpDataItemNavigator : IDisposable
    {
        #region Constructors

        /// <summary>
        /// Create an instance of the data item navigator.
        /// </summary>
        /// <param name="commandContext">The Command Context</param>
        public IcpDataItemNavigator(AppCommandContext commandContext)
        {
            this.context = commandContext;
            // Starts with every ID set to NullId, so the ID properties are valid before the first
            // Move call.
            this.qualifierRowId = new TargetQualifierRowId(RowIdBase.NullId, RowIdBase.NullId, RowIdBase.NullId, RowIdBase.NullId);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~IcpDataItemNavigator()
        {
            // The finalizer path releases nothing. Referenced objects may already have been
            // finalized, so only Dispose() closes the data file.
            Dispose(false);
        }

        #endregion // Constructors

        #region IDisposable Members

        /// <summary>
        /// Implementation of the Dispose pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose has already released everything, so the finalizer does not need to run.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose closes the data file and drops the references. After that,
            // any data read fails on the null context.
            if (disposing)
            {
                if (null != dataAccess)
                {
                    dataAccess.CloseSampleData();
                    dataAccess = null;
                }

                context = null;

                qualifierRowId = null;
            }
        }

        #endregion // IDisposable Members

        #region Fields

        /// <summary>
        /// Reference to the analysis command's application context.
        /// </summary>
        private AppCommandContext context;

        /// <summary>
        /// The RowId for the current item.
        /// </summary>
        private TargetQualifierRowId qualifierRowId;

        /// <summary>
        /// The data file path of the current item.
        /// </summary>
        private string sampleDataPath;

        /// <summary>
        /// DataAccess object for the current batch.
        /// </summary>
        private IIcpDataAccess dataAccess;
        #endregion // Fields

        #region Properties

        /// <summary>
        /// Gets the batch ID of the current item.
        /// </summary>
        public short BatchId
        {
            get { return this.qualifierRowId.BatchId; }
        }

        /// <summary>
        /// Gets the sample ID of the current item.
        /// </summary>
        public short SampleId
        {
            get { return this.qualifierRowId.SampleId; }
        }

        /// <summary>
        /// Gets the compound ID of the current item.
        /// </summary>
        public short CompoundId
        {
            get { return this.qualifierRowId.CompoundId; }
        }

        /// <summary>
        /// Gets the qualifier ID of the current item.
        /// </summary>
        public short QualifierId
        {
            get { return this.qualifierRowId.QualifierId; }
        }

        /// <summary>
        /// Indicates whether the current compound has an integration standard.
        /// </summary>
        public bool HasIstd
        {
            get
            {
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, CompoundId);
                if (null == targetCompoundRow)
                {
                    return false;
                }

                // An ISTD that points back at the compound itself counts as no ISTD.
                if (targetCompoundRow.IsISTDCompoundIDNull() || (targetCompoundRow.ISTDCompoundID == targetCompoundRow.CompoundID))
                {
                    return false;
                }

                // The ISTD compound must also exist in the same batch and sample for this to be
                // true.
                QuantitationDataSet.TargetCompoundRow istdTargetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(BatchId, SampleId, targetCompoundRow.ISTDCompoundID);
                return (null != istdTargetCompoundRow);
            }
        }

        /// <summary>
        /// Gets the path to the data file for the current item.
        /// </summary>
        public string SampleDataPath
        {
            get { return sampleDataPath; }
        }

        /// <summary>
        /// DataAccess object for the current batch.  This property
        /// opens a data access object if necessary.
        /// </summary>
        private IIcpDataAccess DataAccess
        {
            get
            {
                // Create the data access object if necessary.
                if ((null == this.dataAccess) || (!this.dataAccess.IsOpen) || (this.dataAccess.SampleDataPath != this.sampleDataPath))
                {
                    // Create or recreate the data access object.
                    try
                    {
                        // Make sure the open data access object, if any, is closed.
                        if ((null != this.dataAccess)
                            && this.dataAccess.IsOpen
                            && (dataAccess.SampleDataPath != sampleDataPath))
                        {
                            this.dataAccess.CloseSampleData();
                        }

                        Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Opening DataAccess with sample data path = " + sampleDataPath, CatInfo);
                        // Uses the batch and sample IDs current at the time of the call together
                        // with sampleDataPath. Both are set by MoveSample.
                        this.dataAccess = IcpDataAccess.OpenSampleData(this.context.BatchDataSet, this.BatchId, this.SampleId, this.sampleDataPath);
                    }
                    catch (Exception ex)
                    {
                        // All open failures surface as ApplicationCommandException with the path
                        // in the message and the original exception kept as the inner exception.
                        throw new ApplicationCommandException(string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.OpenDataAccessFailed, sampleDataPath), ex);
                    }
                }

                return this.dataAccess;
            }
        }

        /// <summary>
        /// Gets the data file information for the current item.
        /// </summary>
        public IBDAFileInformation FileInformation
        {
            // Reading this property opens the current data file when it is not already open.
            get { return this.DataAccess.FileInformation; }
        }


        /// <summary>
        /// The batch data set's lock object, so the navigator serialises with any other code
        /// locking the same data set.
        /// </summary>
        private Object LockObject
        {
            get { return this.context.BatchDataSet.LockObject; }
        }


        #endregion // Properties

        #region Methods

        /// <summary>
        /// Move to a batch and sample specified by id's.
        /// </summary>
        /// <param name="batchId">The batch ID.</param>
        /// <param name="sampleId">The sample ID.</param>
        public void MoveSample(short batchId, short sampleId)
        {
            if (NavigatorTrace.TraceInfo)
            {
                StringBuilder msg = new StringBuilder(128);
                msg.Append("Enter MoveSample with batchId, sampleId = ");
                msg.Append(batchId);
                msg.Append(", ");
                msg.Append(sampleId);
                Trace.WriteLine(msg.ToString(), CatInfo);
            }

            // Uses the batch data set's lock so lookups and the row ID change do not interleave
            // with other users of the same data set. Only the Move methods take this lock. The
            // read methods do not.
            lock (LockObject)
            {
                // This row ID is never used. The row ID stored below is the only one that takes
                // effect.
                TargetQualifierRowId targetQualifierRowId = new TargetQualifierRowId(batchId, RowIdBase.NullId, RowIdBase.NullId, RowIdBase.NullId);

                // Does this row ID reference a valid sample?
                if (RowIdBase.NullId != sampleId)
                {
                    QuantitationDataSet.BatchRow sampleRow = this.context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId);
                    if (null == sampleRow)
                    {
                        // A missing sample throws before any state changes, so the previous item
                        // and path stay current.
                        throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.SampleNotFound);
                    }

                    if (!sampleRow.IsDataFileNameNull())
                    {
                        // The path is replaced when the sample row names a data file, and cleared
                        // when it does not. With a NullId sample, the previous item's path stays in
                        // sampleDataPath.
                        sampleDataPath = GetFullSampleDataPath(this.context.BatchDataSet, sampleRow);
                    }
                    else
                    {
                        sampleDataPath = null;
                    }
                }

                // Store the row ID of the selected item.
                TargetQualifierRowId newRowId = new TargetQualifierRowId(batchId, sampleId, RowIdBase.NullId, RowIdBase.NullId);
                qualifierRowId = newRowId;
            }
        }

        /// <summary>
        /// Move to a compound specified by id.
        /// </summary>
        /// <param name="compoundId">The compound ID.</param>
        public void MoveCompound(short compoundId)
        {
            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Enter MoveCompound with compoundId = " + compoundId, CatInfo);

            lock (LockObject)
            {
                // A negative ID clears all four IDs, including batch and sample, not just the
                // compound.
                if (compoundId >= 0)
                {
                    short batchId = this.BatchId;
                    short sampleId = this.SampleId;
                    // The compound is looked up under the batch and sample set by the last
                    // MoveSample. MoveSample must come first.
                    QuantitationDataSet.TargetCompoundRow selectedCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
                    if (null == selectedCompoundRow)
                    {
                        throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.TargetCompoundNotFound);
                    }

                    qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, RowIdBase.NullId);
                }
                else
                {
                    qualifierRowId = new TargetQualifierRowId(RowIdBase.NullId, RowIdBase.NullId, RowIdBase.NullId, RowIdBase.NullId);
                }
            }
        }

        /// <summary>
        /// Move to a qualifier specified by id.
        /// </summary>
        /// <param name="qualifierId">The qualifier ID.</param>
        public void MoveQualifier(short qualifierId)
        {
            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Enter MoveCompound with qualifierId = " + qualifierId, CatInfo);

            lock (LockObject)
            {
                // A negative ID clears all four IDs, not just the qualifier.
                if (qualifierId >= 0)
                {
                    short batchId = this.BatchId;
                    short sampleId = this.SampleId;
                    short compoundId = this.CompoundId;
                    // The qualifier is looked up under the current batch, sample and compound. The
                    // Move calls must run in the order sample, compound, qualifier.
                    QuantitationDataSet.TargetQualifierRow selectedQualifierRow = context.BatchDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
                    if (null == selectedQualifierRow)
                    {
                        throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.TargetQualifierNotFound);
                    }

                    qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);
                }
                else
                {
                    qualifierRowId = new TargetQualifierRowId(RowIdBase.NullId, RowIdBase.NullId, RowIdBase.NullId, RowIdBase.NullId);
                }
            }
        }

        /// <summary>
        /// Gets the full TIC in retention time units.
        /// </summary>
        /// <returns>TIC chromatogram.</returns>
        public IChromatogram GetTIC()
        {
            return GetTIC(DataUnit.Retention_time);
        }

        /// <summary>
        /// Gets the full TIC in the requested retention time unit.
        /// </summary>
        /// <param name="rtUnit">The desired retention time unit.</param>
        /// <returns>TIC chromatogram.</returns>
        public IChromatogram GetTIC(DataUnit rtUnit)
        {
            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Enter GetTIC", CatInfo);
            try
            {
                return this.DataAccess.GetTIC(rtUnit);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets a chromatogram.
        /// </summary>
        /// <param name="paramSet">An set of extraction parameters.</param>
        /// <returns>The desired chromatogram.</returns>
        public IChromatogram GetChromatogram(IPSetExtractChrom paramSet)
        {
            // Not wrapped. Read failures come back as the data access's own exception types, and
            // only open failures are wrapped.
            return this.DataAccess.GetChromatogram(paramSet);
        }

        /// <summary>
        /// Gets the chromatogram currently selected in the compound list.
        /// </summary>
        /// <returns>The chromatogram.</returns>
        public IChromatogram GetChromatogram()
        {
            return GetChromatogram(DataUnit.Retention_time);
        }

        /// <summary>
        /// Gets the chromatogram currently selected in the compound list.
        /// </summary>
        /// <param name="rtUnit">The desired retention time unit.</param>
        /// <returns>The chromatogram.</returns>
        public IChromatogram GetChromatogram(DataUnit rtUnit)
        {
            string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}", this.BatchId, this.SampleId, this.CompoundId);
            // Select returns an empty array rather than null when no compound row matches, so the
            // length check is enough.
            QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])this.context.BatchDataSet.TargetCompound.Select(filter);
            if (targetCompoundRows.Length == 0)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.TargetCompoundNotFound);
            }

            // Only the first matching row is used. The cast drops any fraction of MZ, so 56.9
            // becomes 56.
            return this.DataAccess.GetChromatogram((int)targetCompoundRows[0].MZ, rtUnit);
        }

        /// <summary>
        /// Get a chromatogram for the given data file and mass.
        /// <c>GetChromatogram</c> reads the data from a file other than that which is 
        /// currently selected.
        /// The target and qualifier chromatogram parameters are ignored.
        /// </summary>
        /// <param name="dataFile">The full path to the data file from which to read.</param>
        /// <param name="mz">The mass for which to extract the chromatogram.</param>
        /// <returns>The chromatogram.</returns>
        public IChromatogram GetChromatogram(string dataFile, int mz)
        {
            return GetChromatogram(dataFile, mz, DataUnit.Retention_time);
        }

        /// <summary>
        /// Get a chromatogram for the given data file and mass.
        /// <c>GetChromatogram</c> reads the data from a file other than that which is 
        /// currently selected.
        /// The target and qualifier chromatogram parameters are ignored.
        /// </summary>
        /// <param name="dataFile">The full path to the data file from which to read.</param>
        /// <param name="mz">The mass for which to extract the chromatogram.</param>
        /// <param name="rtUnit">Retention time unit.</param>
        /// <returns>The chromatogram.</returns>
        public IChromatogram GetChromatogram(string dataFile, int mz, DataUnit rtUnit)
        {
            IIcpDataAccess tempDataAccess = null;

            // Opened outside the try block, so lookup and open failures reach the caller directly
            // and nothing needs closing.
            tempDataAccess = CreateTempDataAccess(dataFile);

            try
            {
                // The return value is computed before the finally block closes the temporary data
                // access.
                return tempDataAccess.GetChromatogram(mz, rtUnit);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
            finally
            {
                DisposeTempDataAccess(tempDataAccess);
            }
        }

        /// <summary>
        /// Get a subtracted spectrum for the currently selected data file.
        /// </summary>
        /// <param name="tuneStep">The tune step.</param>
        /// <param name="repetition">The repetition.</param>
        /// <param name="subtractiveFile">The full path to the data file from which to read the subtractive spectrum.</param>
        /// <returns>The requested subtracted spectrum.</returns>
        public ISpectrum GetSubtractedSpectrum(int tuneStep, int repetition, string subtractiveFile)
        {
            // GetSpectrum wraps its own failures, so this call can throw
            // ApplicationCommandException before the try block below.
            ISpectrum sSpectrum = GetSpectrum(tuneStep, repetition, subtractiveFile);
            try
            {
                return this.DataAccess.GetSpectrum(tuneStep, repetition, sSpectrum);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Get a subtracted spectrum for the currently selected data file.
        /// </summary>
        /// <param name="tuneStep">The tune step.</param>
        /// <param name="subtractiveFile">The full path to the data file from which to read the subtractive spectrum.</param>
        /// <returns>The requested subtracted spectrum.</returns>
        public ISpectrum GetSubtractedAverageSpectrum(int tuneStep, string subtractiveFile)
        {
            // GetAverageSpectrum wraps its own failures, so this call can throw before the try
            // block below.
            ISpectrum sSpectrum = GetAverageSpectrum(tuneStep, subtractiveFile);
            try
            {
                return this.DataAccess.GetAverageSpectrum(tuneStep, sSpectrum);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Get the average spectrum for the currently selected data file.
        /// </summary>
        /// <param name="tuneStep">The tune step.</param>
        /// <returns>The requested average spectrum.</returns>
        public ISpectrum GetAverageSpectrum(int tuneStep)
        {
            try
            {
                return this.DataAccess.GetAverageSpectrum(tuneStep);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Get the average spectrum for the specified data file.
        /// </summary>
        /// <param name="tuneStep">The tune step.</param>
        /// <param name="dataFile">The full path to the data file from which to read.</param>
        /// <returns>The requested average spectrum.</returns>
        public ISpectrum GetAverageSpectrum(int tuneStep, string dataFile)
        {
            IIcpDataAccess tempDataAccess = null;

            tempDataAccess = CreateTempDataAccess(dataFile);

            try
            {
                return tempDataAccess.GetAverageSpectrum(tuneStep);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
            finally
            {
                DisposeTempDataAccess(tempDataAccess);
            }
        }

        /// <summary>
        /// Get a spectrum extracted according to the given parameters.
        /// </summary>
        /// <param name="paramSet">An set of extraction parameters.</param>
        /// <returns>The requested spectrum.</returns>
        public ISpectrum GetSpectrum(IPSetExtractSpectrum paramSet)
        {
            // Not wrapped, like GetChromatogram(IPSetExtractChrom). Only open failures become
            // ApplicationCommandException.
            return this.DataAccess.GetSpectrum(paramSet);
        }

        /// <summary>
        /// Get the requested scan from the currently selected data file.
        /// </summary>
        /// <param name="tuneStep">The tune step.</param>
        /// <param name="repetition">The repetition number.</param>
        /// <returns>The requested scan.</returns>
        public ISpectrum GetSpectrum(int tuneStep, int repetition)
        {
            try
            {
                return this.DataAccess.GetSpectrum(tuneStep, repetition);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Get the requested scan from the specified data file.
        /// </summary>
        /// <param name="tuneStep">The tune step.</param>
        /// <param name="repetition">The repetition number.</param>
        /// <param name="dataFile">File path to the data file from which to read the spectrum.</param>
        /// <returns>The requested scan.</returns>
        public ISpectrum GetSpectrum(int tuneStep, int repetition, string dataFile)
        {
            IIcpDataAccess tempDataAccess = null;

            tempDataAccess = CreateTempDataAccess(dataFile);

            try
            {
                return tempDataAccess.GetSpectrum(tuneStep, repetition);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
            finally
            {
                DisposeTempDataAccess(tempDataAccess);
            }
        }

        /// <summary>
        /// Get the average scan in the given retention time range
        /// from the currently selected data file.
        /// </summary>
        /// <param name="rtStart">Start retention time.</param>
        /// <param name="rtEnd">End retention time.</param>
        /// <returns>The requested scan.</returns>
        public ISpectrum GetAverageSpectrum(double rtStart, double rtEnd)
        {
            return GetAverageSpectrum(rtStart, rtEnd, DataUnit.Retention_time);
        }

        /// <summary>
        /// Get the average scan in the given retention time range and units
        /// from the currently selected data file.
        /// </summary>
        /// <param name="rtStart">Start retention time.</param>
        /// <param name="rtEnd">End retention time.</param>
        /// <param name="rtUnit">Retention time unit.</param>
        /// <returns>The requested scan.</returns>
        public ISpectrum GetAverageSpectrum(double rtStart, double rtEnd, DataUnit rtUnit)
        {
            try
            {
                return this.DataAccess.GetAverageSpectrum(rtStart, rtEnd, rtUnit);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets the target compound chromatogram for the selected target compound.
        /// </summary>
        /// <returns>The target compound chromatogram.</returns>
        public IChromatogram GetTargetCompoundChromatogram()
        {
            // A missing compound row returns null. Only failures in the data file are turned into
            // exceptions.
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
            if (null == targetCompoundRow)
            {
                return null;
            }
            
            try
            {
                return this.DataAccess.GetCompoundChromatogram(targetCompoundRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets the target qualifier chromatogram for the selected target qualifier.
        /// </summary>
        /// <returns>The target qualifier chromatogram.</returns>
        public IChromatogram GetTargetQualifierChromatogram()
        {
            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Enter GetTargetQualifierChromatogram", CatInfo);

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
            if (null == targetCompoundRow)
            {
                return null;
            }

            // The compound row must exist before its qualifier is looked up. Either lookup failing
            // returns null rather than throwing.
            QuantitationDataSet.TargetQualifierRow targetQualifierRow = context.BatchDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(targetCompoundRow.BatchID, targetCompoundRow.SampleID, targetCompoundRow.CompoundID, this.QualifierId);
            if (null == targetQualifierRow)
            {
                return null;
            }

            try
            {
                return this.DataAccess.GetQualifierChromatogram(targetQualifierRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets the target qualifier chromatogram for the given compound and qualifier.
        /// </summary>
        /// <param name="compoundId">The Compound ID for the parent compound.</param>
        /// <param name="qualifierId">The ID of the qualifier.</param>
        /// <returns>The target qualifier chromatogram.</returns>
        public IChromatogram GetTargetQualifierChromatogram(short compoundId, short qualifierId)
        {
            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Enter GetTargetQualifierChromatogram", CatInfo);

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, compoundId);
            if (null == targetCompoundRow)
            {
                return null;
            }

            QuantitationDataSet.TargetQualifierRow targetQualifierRow = context.BatchDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(targetCompoundRow.BatchID, targetCompoundRow.SampleID, compoundId, qualifierId);
            if (null == targetQualifierRow)
            {
                return null;
            }

            try
            {
                return this.DataAccess.GetQualifierChromatogram(targetQualifierRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets the qualifier chromatogram of the integration standard (ISTD) compound
        /// for the selected target compound and qualifier.
        /// </summary>
        /// <returns>The ISTD qualifier chromatogram.</returns>
        public IChromatogram GetIstdQualifierChromatogram()
        {
            bool found = false;
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
            if (null == targetCompoundRow)
            {
                return null;
            }

            QuantitationDataSet.TargetCompoundRow istdCompoundRow = null;
            // An ISTDMZ of exactly "VIS" (case-sensitive) is treated the same as a missing ISTD.
            // Null MZ or a null ISTD compound ID also gives null.
            if (!targetCompoundRow.IsISTDMZNull() && !targetCompoundRow.IsISTDCompoundIDNull() && (targetCompoundRow.ISTDMZ != "VIS"))
            {
                istdCompoundRow = context.BatchDataSet.GetCompoundRow(this.BatchId, this.SampleId, targetCompoundRow.ISTDCompoundID);
                if (null != istdCompoundRow)
                {
                    found = true;
                }
            }
            
            // If the ISTD MZ is not valid
            if (!found)
            {
                return null;
            }

            // Looks up the qualifier with the current qualifier ID under the ISTD compound. It
            // returns null when the ISTD compound has no qualifier with that ID.
            return GetTargetQualifierChromatogram(istdCompoundRow.CompoundID, this.QualifierId);
        }

        /// <summary>
        /// Gets the integration standard (ISTD) target compound chromatogram for the selected target compound.
        /// </summary>
        /// <returns>The integration standard target compound chromatogram.</returns>
        public IChromatogram GetIstdCompoundChromatogram()
        {
            QuantitationDataSet.TargetCompoundRow istdCompoundRow = null;
            bool found = false;

            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Enter GetIstdCompoundChromatogram", CatInfo);

            QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
            if (null == targetCompoundRow)
            {
                return null;
            }

            // Same ISTD rule as GetIstdQualifierChromatogram: both ISTD fields set, MZ not "VIS",
            // and the ISTD row present in this sample.
            if (!targetCompoundRow.IsISTDMZNull() && !targetCompoundRow.IsISTDCompoundIDNull() && (targetCompoundRow.ISTDMZ != "VIS"))
            {
                istdCompoundRow = context.BatchDataSet.GetCompoundRow(this.BatchId, this.SampleId, targetCompoundRow.ISTDCompoundID);
                if (null != istdCompoundRow)
                {
                    found = true;
                }
            }

            // If the ISTD MZ is not valid
            if (!found)
            {
                return null;
            }

            try
            {
                return this.DataAccess.GetCompoundChromatogram(istdCompoundRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets the target compound spectrum for the selected target compound.
        /// </summary>
        /// <returns>The target compound spectrum.</returns>
        public ISpectrum GetTargetCompoundSpectrum()
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);
            if (null == targetCompoundRow)
            {
                return null;
            }

            try
            {
                return this.DataAccess.GetCompoundSpectrum(targetCompoundRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets the target qualifier spectrum for the selected target qualifier.
        /// </summary>
        /// <returns>The target qualifier spectrum.</returns>
        public ISpectrum GetTargetQualifierSpectrum()
        {
            QuantitationDataSet.TargetQualifierRow targetQualifierRow = null;

            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Enter GetTargetQualifierSpectrum", CatInfo);

            // Looks the qualifier up directly by the four stored IDs, without first checking that
            // the compound row exists. A missing row returns null.
            targetQualifierRow = context.BatchDataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(this.qualifierRowId.BatchId, this.qualifierRowId.SampleId, this.qualifierRowId.CompoundId, this.qualifierRowId.QualifierId);
            if (null == targetQualifierRow)
            {
                return null;
            }

            try
            {
                return this.DataAccess.GetQualifierSpectrum(targetQualifierRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Gets the integration standard (ISTD) target compound spectrum for the selected target compound.
        /// </summary>
        /// <returns>The integration standard target compound spectrum.</returns>
        public ISpectrum GetIstdCompoundSpectrum()
        {
            bool found = false;

            QuantitationDataSet.TargetCompoundRow istdCompoundRow = null;
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(this.BatchId, this.SampleId, this.CompoundId);

            if (null == targetCompoundRow)
            {
                return null;
            }

            // Same ISTD rule as the ISTD chromatogram methods, so the three methods agree on when
            // an ISTD exists.
            if (!targetCompoundRow.IsISTDMZNull() && !targetCompoundRow.IsISTDCompoundIDNull() && (targetCompoundRow.ISTDMZ != "VIS"))
            {
                istdCompoundRow = context.BatchDataSet.GetCompoundRow(this.BatchId, this.SampleId, targetCompoundRow.ISTDCompoundID);
                if (null != istdCompoundRow)
                {
                    found = true;
                }
            }

            // If the ISTD MZ is not valid
            if (!found)
            {
                return null;
            }

            try
            {
                return this.DataAccess.GetCompoundSpectrum(istdCompoundRow);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.DataAccessFailed, ex);
            }
        }

        /// <summary>
        /// Get the tune steps which exist in the current data file.
        /// </summary>
        /// <returns>An integer array containing the tune step numbers.</returns>
        public int[] GetExistingTuneSteps()
        {
            List<int> tuneSteps = new List<int>();
            // Gives an empty array when no sample with a data file has been selected, and opens no
            // file in that case.
            if (null != sampleDataPath)
            {
                // Data that is not ICPQQQ_Scan is reported as having the single tune step 1. Scan
                // data lists each of steps 1 to 6 that holds at least one scan.
                if (this.DataAccess.MeasurementType != MeasurementType.ICPQQQ_Scan)
                {
                    tuneSteps.Add(1);
                }
                else
                {
                    // The upper bound 6 matches MaxTuneStep, which GetScanIndex uses. Both limits
                    // have to change together.
                    for (int tuneStep = 1; tuneStep <= 6; ++tuneStep)
                    {
                        if (this.DataAccess.GetTimeSegmentScans(tuneStep) > 0)
                        {
                            tuneSteps.Add(tuneStep);
                        }
                    }
                }
            }

            return tuneSteps.ToArray();
        }

        /// <summary>
        /// Gets or sets the rejection flag value table.
        /// </summary>
        /// <value>
        /// Data table containing the rejection flag value table.
        /// </value>
        public DataTable RejectionFlagTable
        {
            // Both get and set go through DataAccess, so either one can open the current data file
            // first.
            get { return this.DataAccess.RejectionFlagTable; }
            set { this.DataAccess.RejectionFlagTable = value; }
        }

        /// <summary>
        /// Clear the rejection flag value table.
        /// </summary>
        public void ClearRejectionFlag()
        {
            // Acts on the data access for the current item and opens its file if needed.
            this.DataAccess.ClearScanRejectionFlagValueTable();
        }

        /// <summary>
        /// Set the rejection flag value for the specified mass to a specific value in the rejection flag value table.
        /// </summary>
        /// <param name="mass">The nominal mass value.</param>
        /// <param name="tuneStep">The tune step number.</param>
        /// <param name="repetition">The repetition number.</param>
        /// <param name="value">The true or false rejection flag state to set.</param>
        public void SetRejectionFlag(int mass, int tuneStep, int repetition, bool value)
        {
            // Rejection flags only apply to ICPQQQ_Scan data. Other measurement types are refused
            // before any index is worked out.
            if (this.DataAccess.MeasurementType != MeasurementType.ICPQQQ_Scan)
            {
                throw new ApplicationCommandException(String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.NotASpectrum, this.DataAccess.SampleDataPath));
            }

            int scanIndex = this.GetScanIndex(mass, tuneStep, repetition);
            // Select with no filter returns the rows in table order, which is the order
            // GetScanIndex counts in.
            DataRow[] dataRows = this.DataAccess.RejectionFlagTable.Select();
            // The scan index must fall inside the row count of the rejection flag table. Otherwise
            // the mass is reported as not found for this step and repetition.
            if (((dataRows.Length > 1) || (scanIndex < (dataRows.Length - 1))) && (scanIndex < dataRows.Length))
            {
                dataRows[scanIndex]["RejectionFlag"] = value;
            }
            else
            {
                throw new ApplicationCommandException(string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.MassNotFound, mass, tuneStep, repetition));
            }
        }

        /// <summary>
        /// Get the rejection flag value for the specified mass from the rejection flag value table.
        /// </summary>
        /// <param name="mass">The nominal mass value.</param>
        /// <param name="tuneStep">The tune step number.</param>
        /// <param name="repetition">The repetition number.</param>
        public bool GetRejectionFlag(int mass, int tuneStep, int repetition)
        {
            // Same measurement type rule as SetRejectionFlag. Reading a flag still needs the data
            // file open.
            if (this.DataAccess.MeasurementType != MeasurementType.ICPQQQ_Scan)
            {
                throw new ApplicationCommandException(string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.NotASpectrum, this.DataAccess.SampleDataPath));
            }

            int scanIndex = this.GetScanIndex(mass, tuneStep, repetition);
            DataRow[] dataRows = this.DataAccess.RejectionFlagTable.Select();
            if (((dataRows.Length > 1) || (scanIndex < (dataRows.Length - 1))) && (scanIndex < dataRows.Length))
            {
                // The RejectionFlag column is unboxed to bool, so a DBNull value in that column
                // throws InvalidCastException here rather than ApplicationCommandException.
                return (bool)dataRows[scanIndex]["RejectionFlag"];
            }
            else
            {
                throw new ApplicationCommandException(string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.MassNotFound, mass, tuneStep, repetition));
            }
        }
        #endregion // Methods

        #region Static Methods

        /// <summary>
        /// Get the extraction parameters for the target compound chromatogram for the given target compound.
        /// </summary>
        /// <param name="dataset">The data set.</param>
        /// <param name="batchId">Batch ID.</param>
        /// <param name="sampleId">Sample ID.</param>
        /// <param name="compoundId">Compound ID.</param>
        /// <returns>An <c>IPSetExtractChrom</c> containing the extraction parameters.</returns>
        public static IPSetExtractChrom GetTargetCompoundChromatogramParameters(QuantitationDataSet dataset, short batchId, short sampleId, short compoundId)
        {
            QuantitationDataSet.TargetCompoundRow targetCompoundRow = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, sampleId, compoundId);
            if (null == targetCompoundRow)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.TargetCompoundNotFound);
            }

            IParamSetBuilder paramSetBuilder = new ParamSetBuilder();
            return paramSetBuilder.GetTargetCompoundChromatogramParameters(targetCompoundRow);
        }

        /// <summary>
        /// Get the extraction parameters for the target qualifier chromatogram for the given target qualifier.
        /// </summary>
        /// <param name="dataset">The data set.</param>
        /// <param name="batchId">Batch ID.</param>
        /// <param name="sampleId">Sample ID.</param>
        /// <param name="compoundId">Compound ID.</param>
        /// <param name="qualifierId">Qualifier ID.</param>
        /// <returns>An <c>IPSetExtractChrom</c> containing the extraction parameters.</returns>
        public static IPSetExtractChrom GetTargetQualifierChromatogramParameters(QuantitationDataSet dataset, short batchId, short sampleId, short compoundId, short qualifierId)
        {
            QuantitationDataSet.TargetQualifierRow targetQualifierRow = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(batchId, sampleId, compoundId, qualifierId);
            if (null == targetQualifierRow)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.TargetQualifierNotFound);
            }

            IParamSetBuilder paramSetBuilder = new ParamSetBuilder();
            return paramSetBuilder.GetTargetQualifierChromatogramParameters(targetQualifierRow);
        }

        /// <summary>
        /// Gets the fully qualified data file path for the given sample.
        /// </summary>
        /// <param name="batchDataSet">The data set.</param>
        /// <param name="sampleRow">Data row representing the sample.</param>
        /// <returns>The desired path.</returns>
        public static string GetFullSampleDataPath(BatchDataSet batchDataSet, QuantitationDataSet.BatchRow sampleRow)
        {
            // The batch's data folder and the sample's file name are joined with a forward slash.
            // GetFullPath then turns this into a normalised absolute path, so string comparisons
            // against SampleDataPath see one form. Example: folder C:\Data\B1 and file S01.d give
            // C:\Data\B1\S01.d. A relative folder is resolved against the process's current
            // directory.
            string path = batchDataSet.BatchFiles[sampleRow.BatchID].DataPath;
            if (!sampleRow.IsDataFileNameNull())
            {
                path = path + @"/" + sampleRow.DataFileName;
            }
            else
            {
                throw new ApplicationCommandException(string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.NoSamplePathInBatch, sampleRow.IsSampleNameNull() ? string.Empty : sampleRow.SampleName));
            }

            path = System.IO.Path.GetFullPath(path);
            Trace.WriteLineIf(NavigatorTrace.TraceInfo, "GetFullSampleDataPath returning " + path, CatInfo);

            return path;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Create a temporary data access object for the given data file.
        /// </summary>
        /// <param name="dataFile">Name of the data file from which the returned data access object references data.</param>
        /// <returns>A data access object for the given data file.</returns>
        private IIcpDataAccess CreateTempDataAccess(string dataFile)
        {
            string fullDataPath;

            // Find a row in the batch/sample table with the defined batch and given data file.
            string escapedDataFile = (null == dataFile) ? null : dataFile.Replace("'", "''");
            string filter = String.Format("BatchID={0} AND DataFileName='{1}'", this.BatchId, escapedDataFile);
            // Only samples in the current batch are searched, and the first matching row wins when
            // several samples share a file name.
            QuantitationDataSet.BatchRow[] sampleRows = (QuantitationDataSet.BatchRow[])this.context.BatchDataSet.Batch.Select(filter);
            if (sampleRows.Length == 0)
            {
                throw new ApplicationCommandException(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.SampleNotFound);
            }

            // Throws when the matching row has no data file name. This happens before any file is
            // opened.
            fullDataPath = GetFullSampleDataPath(this.context.BatchDataSet, sampleRows[0]);

            try
            {
                Trace.WriteLineIf(NavigatorTrace.TraceInfo, "Opening temporary DataAccess with sample data path = " + sampleDataPath, CatInfo);
                // Returns a separate data access object and leaves the cached one for the current
                // item open. The caller owns the result and must close it, which every caller does
                // through DisposeTempDataAccess in a finally block.
                return IcpDataAccess.OpenSampleData(this.context.BatchDataSet, sampleRows[0].BatchID, sampleRows[0].SampleID, fullDataPath);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.OpenDataAccessFailed, sampleDataPath), ex);
            }
        }

        /// <summary>
        /// Dispose of the temporary data access object created with <c>CreateTempDataAccess</c>.
        /// </summary>
        /// <param name="tempDataAccess">The temporary data access object.</param>
        private void DisposeTempDataAccess(IIcpDataAccess tempDataAccess)
        {
            if (null != tempDataAccess)
            {
                tempDataAccess.CloseSampleData();
                tempDataAccess = null;
            }
        }

        /// <summary>
        /// Builds the list of nominal masses in the average spectrum of one tune step. Points are
        /// read from the last index down, so the list follows the reverse of the spectrum's point
        /// order. Returns null, not an empty list, when the spectrum has no points or every point
        /// maps to mass 0. Callers must check for null.
        /// </summary>
        private ArrayList GetNominalMasses(int tuneStep)
        {
            int i = 0;
            int currentMassUnit = 0;
            ISpectrum spectrum = this.DataAccess.GetAverageSpectrum(tuneStep);
            ArrayList massUnits = null;
            // The decimal conversion keeps the 0.45 boundary exact. A double subtraction could
            // land just below an integer and floor one mass too low.
            for (i = spectrum.Count - 1; i >= 0; i--)
            {
                // X values from n + 0.45 up to below n + 1.45 map to n. For example, 57.2 gives
                // floor(56.75) = 56, and 57.5 gives floor(57.05) = 57. A new entry is added only
                // when the mass differs from the previous point's. Runs of points with the same
                // mass collapse to one entry, while a mass that comes back after a different one
                // is added again. currentMassUnit starts at 0, so leading points that map to 0 are
                // never added.
                if (currentMassUnit != (int)Math.Floor((decimal)spectrum.XYStore.GetX(i) - 0.45M))
                {
                    if (null == massUnits)
                    {
                        massUnits = new ArrayList();
                    }

                    currentMassUnit = (int)Math.Floor((decimal)spectrum.XYStore.GetX(i) - 0.45M);
                    massUnits.Add(currentMassUnit);
                }
            }
            return massUnits;
        }

        private int GetScanIndex(int mass, int tuneStep, int repetition)
        {
            int i;
            ArrayList nominalMasses = null;
            int scanIndex = 0;
            int j;
            int numOfScans = 0;
            int massUnitIndex = 0;
            // Walks tune steps in order and adds each earlier step's rows, nominal mass count
            // times its scan count, to get the offset of the requested step. The result is a row
            // index into the rejection flag table, which assumes rows run by tune step, then
            // repetition, then mass position. Example: step 1 has 3 masses and 10 scans, giving
            // 30. Step 2 has 4 masses. Repetition 3 at mass position 1 then gives 30 + 4 * 2 + 1 =
            // 39.
            for (j = 1; j <= MaxTuneStep; j++ )
            {
                numOfScans = this.DataAccess.GetTimeSegmentScans(j);
                // Scans and masses are read for every step up to the requested one, including that
                // step. Steps after it are never touched, because the loop returns or throws once
                // it reaches it.
                nominalMasses = this.GetNominalMasses(j);
                if (j == tuneStep)
                {
                    if (nominalMasses != null)
                    {
                        // Repetitions count from 1, so repetition 1 adds nothing. Mass position i
                        // is the position in the list GetNominalMasses builds, not the mass value.
                        scanIndex += nominalMasses.Count * (repetition - 1);
                        for (i = 0; i < nominalMasses.Count; i++)
                        {
                            massUnitIndex = (int)nominalMasses[i];
                            if (massUnitIndex == mass)
                            {
                                scanIndex += i;
                                return scanIndex;
                            }
                        }

                        // A step whose average spectrum has no matching nominal mass, or no masses
                        // at all, ends the search here. Later steps are not searched.
                        throw new ApplicationCommandException(String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.MassNotFound, mass, tuneStep, repetition));
                    }
                    else
                    {
                        throw new ApplicationCommandException(String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.MassNotFound, mass, tuneStep, repetition));
                    }
                }
                else
                {
                    if (nominalMasses != null)
                    {
                        scanIndex += nominalMasses.Count * numOfScans;
                    }
                }
            }

            // Reached only when tuneStep is outside 1 to MaxTuneStep.
            throw new ApplicationCommandException(String.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.MassNotFound, mass, tuneStep, repetition));
        }

        #endregion // Private Methods

        #region Constants

        private const string CatBase = "DataItemNavigator";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        /// <summary>
        /// Upper tune step searched by GetScanIndex. It must match the 6 used in
        /// GetExistingTuneSteps.
        /// </summary>
        private static int MaxTuneStep = 6;

        #endregion // Constants
    }
}
