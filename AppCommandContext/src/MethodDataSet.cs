/*
 * Holds one quantitation method as rows of a typed dataset in which every method row carries the
 * batch and sample keys -1, with exactly one Batch row acting as the method's sample. The
 * constructor wires table and column-change handlers and then calls InitNew. InitNew clears all
 * data and adds that sample row; ImportFromFile, ImportFromSample and ClearMethod all rebuild
 * through it before loading anything. Most edits take LockObject and set SelfChanging for their
 * duration. The column handlers keep derived columns (transition strings, qualifier range limits,
 * curve-fit defaults, dilution fields) in step with the edited values. SaveAs copies only the
 * compound, qualifier and calibration tables into a fresh dataset and writes it out, and the dirty
 * flag tracks unsaved changes.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	// The QQQQuant Method Data Set.
	public sealed class MethodDataSet : DataSetBase
	{
		// Use -1 as "magic" batch and sample numbers. (Those are short integers, hence 0xFFFF.)
		public const short                              BatchID = -1;
		/// <summary>
		/// Equal to BatchID, which is why ImportFromSample can write BatchID into both key columns
		/// and still produce (-1, -1) rows.
		/// </summary>
		public const short							  SampleID = -1;

		// For debug only:
		private const string CatBase = "AppCommand.MethodDataSet";
		/// <summary>
		/// Severity-prefixed trace categories, passed only as the category argument of
		/// Trace.WriteLineIf.
		/// </summary>
		private const string CatError = "[ERROR] " + CatBase;
		private const string CatWarning = "[WARNING] " + CatBase;
		private const string CatVerbose = "[VERBOSE] " + CatBase;

		// data members
		private string                                  methodFilePath;
		/// <summary>
		/// Replaced by a new instance on every InitNew. After a file is read, ImportFromFile
		/// compares its SchemaVersion with AppSchemaVersion, and SaveAs hands it to MethodWriter.
		/// </summary>
		private BatchAttributes					        batchAttributes;
		/// <summary>
		/// The single Batch row keyed (-1, -1). It is the parent through which NormalizeMethod,
		/// UpdateAllQualifierLimits and the Update methods find target compounds.
		/// </summary>
		private QuantitationDataSet.BatchRow            sampleRow;
		/// <summary>
		/// Set true by BeginChange, StartLargeDataSetChange, SetDirty and every transition update.
		/// Cleared by InitNew, a successful file import and a successful SaveAs.
		/// </summary>
		private bool								    dirty			= false;
		/// <summary>
		/// Static, so all instances share it and the most recent InitNew decides the format. Every
		/// transition string is formatted with it.
		/// </summary>
		private static string							mzFormat;

		// delegates for async methods
		private delegate void	ImportFromFileMethod(string fileName);
		/// <summary>
		/// The signatures match ImportFromFile, ImportFromSample and SaveAs, so those methods can
		/// be bound to these types for the BeginInvoke/EndInvoke use described in their remarks.
		/// </summary>
		private delegate void	ImportFromSampleMethod(short batchId, short sampleId);
		private delegate void	SaveAsMethod(string pathName);

		// Ctor
        internal MethodDataSet(AppCommandContext context)
            : base(context)
		{
			// Tables and column handlers are connected before InitNew adds the sample row. Dispose
			// disconnects the same two groups.
			ConnectTables(true);
			ConnectColumns(true);
			InitNew();
		}

		// Dtor (internal Dispose method)
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
				// Disconnecting under LockObject keeps handler removal from interleaving with an
				// edit that holds the lock.
				lock (LockObject)
				{
					ConnectTables(false);
					ConnectColumns(false);
				}
            }

            // The base class is disposed whether or not managed cleanup ran.
            base.Dispose(disposing);
        }

		// properties:
		public bool IsDirty
		{
			get { return dirty; }
		}

		public BatchAttributes BatchAttributes
		{
			get { return batchAttributes; }
		}

		/// <summary>
		/// Hides the base property with the typed method sample row.
		/// </summary>
		public new QuantitationDataSet.BatchRow SampleRow
		{
			get { return sampleRow; }
		}

		// private methods:

        private void ConnectTables(bool connect)
        {
			// Only these three tables are editable, and they are the only row types
			// CreateDeleteRowCommand and CreateSetColumnCommand turn into commands.
			ConnectEditableTable(TargetCompound, connect);
			ConnectEditableTable(TargetQualifier, connect);
            ConnectEditableTable(Calibration, connect);

			// Batch, Peak and PeakQualifier are connected as non-editable.
			ConnectNonEditableTable(Batch, connect);
			ConnectNonEditableTable(Peak, connect);
			ConnectNonEditableTable(PeakQualifier, connect);
        }

		private void InitNew()
		{
			lock (LockObject)
			{
				// The previous value is restored rather than reset to false, so callers that
				// already set SelfChanging (imports, ClearMethod) keep their scope after this
				// nested call.
				bool oldSelfChanging = SelfChanging;
				try
				{
					SelfChanging = true;

					dirty = false;
					methodFilePath = null;
					// The m/z format is re-read from the number format settings on every
					// re-initialization.
					mzFormat = CommandContext.NumberFormat.GetFormat(NumericColumnCategory.MZ);
					// Every table is emptied before the fresh sample row is added, so nothing from
					// the previous method survives.
					Clear();

					// create method sample row
					sampleRow = Batch.NewBatchRow();
					// The new row gets BatchID -1 and SampleID -1, the key that ImportFromFile and
					// CombineCalibrationReplicates later look up with FindByBatchIDSampleID.
					sampleRow[SchemaConsts.BatchBatchID] = BatchID;
					sampleRow[SchemaConsts.BatchSampleID] = SampleID;
					Batch.AddBatchRow(sampleRow);

					// create method attributes
					InitBatchAttributes();
				}
				finally
				{
					SelfChanging = oldSelfChanging;
				}
			}
		}

		/// <summary>
		/// The rowId is ignored; the flag covers the whole method and is set to whatever value is
		/// passed.
		/// </summary>
		internal override void SetDirty(RowIdBase rowId, bool dirty)
		{
			this.dirty = dirty;
		}

	    /// <summary>
	    /// Builds the removal command from the row's own key values: the compound id alone,
	    /// compound plus level, or compound plus qualifier. Any other row type, Batch rows
	    /// included, throws ApplicationException.
	    /// </summary>
	    internal override AppCommandBase CreateDeleteRowCommand(DataRow row)
	    {
			if (row is QuantitationDataSet.TargetCompoundRow)
			{
				return new CmdRemoveMethodTargetCompound(
					CommandContext,
					(short)row[SchemaConsts.TargetCompoundCompoundID]);
			}
			if (row is QuantitationDataSet.CalibrationRow)
			{
				return new CmdRemoveMethodCalibration(
					CommandContext,
					(short)row[SchemaConsts.CalibrationCompoundID],
					(short)row[SchemaConsts.CalibrationLevelID]);
			}
			if (row is QuantitationDataSet.TargetQualifierRow)
			{
				return new CmdRemoveMethodTargetQualifier(
					CommandContext,
					(short)row[SchemaConsts.TargetQualifierCompoundID],
					(short)row[SchemaConsts.TargetQualifierQualifierID]);
			}
		    throw new ApplicationException();
		}

		/// <summary>
		/// Same dispatch as CreateDeleteRowCommand, forwarding the column name and proposed value
		/// to a set-attribute command. Unsupported row types throw.
		/// </summary>
		internal override AppCommandBase CreateSetColumnCommand(DataRow row, DataColumn column, object proposedValue)
		{
			if (row is QuantitationDataSet.TargetCompoundRow)
			{
				return new CmdSetMethodTargetCompoundAttribute(
					CommandContext,
					(short)row[SchemaConsts.TargetCompoundCompoundID],
					column.ColumnName,
					proposedValue);
			}
			if (row is QuantitationDataSet.CalibrationRow)
			{
				return new CmdSetMethodCalibrationAttribute(
					CommandContext,
					(short)row[SchemaConsts.CalibrationCompoundID],
					(short)row[SchemaConsts.CalibrationLevelID],
					column.ColumnName,
					proposedValue);
			}
			if (row is QuantitationDataSet.TargetQualifierRow)
			{
				return new CmdSetMethodTargetQualifierAttribute(
					CommandContext,
					(short)row[SchemaConsts.TargetQualifierCompoundID],
					(short)row[SchemaConsts.TargetQualifierQualifierID],
					column.ColumnName,
					proposedValue);
			}

			throw new ApplicationException();
		}

		/// <summary>
		/// Returns the smallest compound id not yet used among method rows, scanning upward from 0;
		/// with ids 0, 1 and 3 present it returns 2. The loop stops below short.MaxValue, so 32767
		/// is never returned, and if 0 through 32766 are all taken it throws.
		/// </summary>
		internal short GetUniqueTargetCompoundId()
		{
			for (short id = 0; id < short.MaxValue; ++id)
			{
				if (TargetCompound.FindByBatchIDSampleIDCompoundID(
					MethodDataSet.BatchID, MethodDataSet.SampleID, id) == null)
				{
					return id;
				}
			}

			throw new ApplicationException();
		}

		/// <summary>
		/// Level ids are unique only within one compound, so each compound numbers its levels from
		/// 0 independently. Uses the same smallest-free-id scan and throws when none is left.
		/// </summary>
		internal short GetUniqueLevelId(short compoundId)
		{
			for (short id = 0; id < short.MaxValue; ++id)
			{
				if (Calibration.
					FindByBatchIDSampleIDCompoundIDLevelID(
					MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, id) == null)
				{
					return id;
				}
			}

			throw new ApplicationException();
		}

		/// <summary>
		/// Qualifier ids are per compound. Uses the same smallest-free-id scan as the other two
		/// helpers.
		/// </summary>
		internal short GetUniqueTargetQualifierId(short compoundId)
		{
			for (short id = 0; id < short.MaxValue; ++id)
			{
				if (TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
					MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, id) == null)
				{
					return id;
				}
			}

			throw new ApplicationException();
		}

		// public methods:

		/// <summary>
		/// imports QQQQuant method from specified file
		/// </summary>
		/// <param name="fileName">full path to XML file</param>
		/// <remarks>
		/// Use 'BeginInvoke' and 'EndInvoke' to invoke ImportFromFile asynchronously.
		///	This will allow the "enforce constraints" operation to proceed in another thread
		/// while the main thread shows a progress dialog.
		/// </remarks>
		public void ImportFromFile(string fileName)
		{
			// Emitted only when the trace switch allows verbose output.
			Trace.WriteLineIf(ts.TraceVerbose, "ImportFromFile", CatVerbose);

			lock (LockObject)
			{
				// Both flags are set for the whole load and reset to false, not to their prior
				// values, in the outer finally.
				SelfChanging = true;
				ColumnEventsDisabled = true;

				try
				{
					// InitNew runs inside the outer try, so a failure while clearing still reaches
					// the outer catch, which re-initializes and rethrows.
					this.InitNew();

					try
					{
						// Turn off expensive column constraint checking in the appCommand schema.
						// We will re-enable constraint checking after data load is complete.
						this.EnforceConstraints = false;
						// The file holds the method sample row: it takes the place of the one InitNew
						// made. A file written by SaveAs holds none: the row is made again.
						Batch.RemoveBatchRow(sampleRow);

						// Opened read-only. A missing or unreadable file lands in the inner catch
						// and is reported as a failure to open the method file.
						using (FileStream s = new FileStream(fileName, FileMode.Open, FileAccess.Read))
						{
							// The reader is given this dataset and the method keys; ReadXml pulls
							// the file's rows through it.
							using (MethodReader r = new MethodReader(s, this, BatchID, SampleID))
							{
								base.ReadXml(r);
							}
						}
						// The sample row field must be re-pointed after the read, because the row
						// InitNew made was removed before reading.
						sampleRow = Batch.FindByBatchIDSampleID(BatchID, SampleID);
						if (sampleRow == null)
						{
							sampleRow = Batch.NewBatchRow();
							sampleRow[SchemaConsts.BatchBatchID] = BatchID;
							sampleRow[SchemaConsts.BatchSampleID] = SampleID;
							Batch.AddBatchRow(sampleRow);
						}

						// Path and clean state are recorded before any schema upgrade, so a legacy
						// method that was just converted still reports as not dirty.
						methodFilePath = fileName;
						dirty = false;

						// convert legacy method to current schema version
						if (batchAttributes.SchemaVersion != batchAttributes.AppSchemaVersion)
						{
							// The upgrade runs while constraints are still off. If the converted
							// rows break a constraint, re-enabling constraints in the finally
							// raises ConstraintException, which the outer catch handles by
							// re-initializing and rethrowing.
							BatchSchemaUpgrade.ConvertDataSet(
								this, batchAttributes.SchemaVersion, batchAttributes.AppSchemaVersion);
						}
					}
					catch (Exception e)
					{
						// Any failure while reading, looking up or upgrading leaves an empty
						// method rather than a partly loaded one. The cause's message is appended
						// to the standard open-failure text.
						InitNew();
						throw new ApplicationCommandException(
							ExceptionMessages.FailedToOpenMethodFile + " " + e.Message);
					}
					finally
					{
						// Always re-enable constraint checking.
						this.EnforceConstraints = true;
					}
				}
				catch(Exception) // from Clear
				{
					// Reached when InitNew itself fails or when re-enabling constraints throws.
					// The dataset is re-initialized and the original exception rethrown unchanged.
					InitNew();
					throw;
				}
				finally
				{
					SelfChanging = false;
					ColumnEventsDisabled = false;
					// This runs after success and failure alike; after a failure the origin is
					// recorded on the fresh attributes that InitNew created.
					BatchAttributes.DAMethodPathFileNameOrigin = fileName;
				}
			}
		}

		/// <summary>
		/// imports QQQQuant method from specified sample in the batch DataSet
		/// </summary>
		/// <param name="batchId">unique zero-based batch number within the session</param>
		/// <param name="sampleId">unique zero-based sample number within the batch</param>
		/// <remarks>
		/// Use 'BeginInvoke' and 'EndInvoke' to invoke ImportFromSample asynchronously.
		/// </remarks>
		public void ImportFromSample(short batchId, short sampleId)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "ImportFromSample", CatVerbose);

			lock (LockObject)
			{
				SelfChanging = true;
				ColumnEventsDisabled = true;

				try
				{
					// Starts from an empty method, so only the selected sample's rows end up here
					// next to the new sample row.
					InitNew();

					BatchDataSet sourceDataSet = CommandContext.BatchDataSet;

					// Batch-level attributes are taken from the batch dataset's extended
					// properties before any rows are copied.
					batchAttributes.LoadFromExtendedProperties(sourceDataSet);

					try
					{
						// Turn off expensive column constraint checking in the appCommand schema.
						// We will re-enable constraint checking after data load is complete.
						this.EnforceConstraints = false;

						// Each non-Batch table is copied to the table of the same name in this
						// dataset; the method's sample row stays the one InitNew made.
						foreach (DataTable srcTable in sourceDataSet.Tables)
						{
							if (SchemaConsts.BatchTableName == srcTable.TableName)
							{
								continue; // batch DataTable is skipped
							}

							// Every source table is filtered on the two key columns joined with
							// AND; for batch 0, sample 3 it matches only rows whose batch column
							// is 0 and whose sample column is 3.
							DataRow[] srcRows = srcTable.Select(
								SchemaConsts.BatchBatchID + "=" + batchId + " AND " +
								SchemaConsts.BatchSampleID + "=" + sampleId);

							foreach (DataRow srcRow in srcRows)
							{
								// The destination row comes from this dataset's table of the same
								// name, so each copied source table must exist here.
								DataRow destRow = Tables[srcTable.TableName].NewRow();

								// make sure the Batch and Sample identifiers are set to magic numbers for method tables
								foreach (DataColumn col in srcTable.Columns)
								{
									string columnName = col.ColumnName;

									// Both key columns receive -1, turning the sample's rows into
									// method rows.
									if (SchemaConsts.BatchBatchID == columnName || SchemaConsts.BatchSampleID == columnName)
									{
										destRow[columnName] = BatchID;
									}
									else
									{
										// Other columns are copied by name, so every source column
										// name must also exist in the method table.
										destRow[columnName] = srcRow[columnName];
									}
								}

								// add row to its DataTable
								this.Tables[srcTable.TableName].Rows.Add(destRow);
							}
						}
					}
					finally
					{
						// Always re-enable constraint checking.
						this.EnforceConstraints = true;

						// This is in the finally, so the origin path is copied from the batch file
						// at index batchId even if the row copy failed.
						this.BatchAttributes.DAMethodPathFileNameOrigin =
							sourceDataSet.BatchFiles[batchId].BatchAttributes.DAMethodPathFileNameOrigin;
					}
				}
				finally
				{
					// Resets both flags to false, not to their previous values.
					SelfChanging = false;
					ColumnEventsDisabled = false;
				}
			}
		}

		/// <summary>
		/// gets path name of current method file
		/// </summary>
		/// <returns>path name of current method file, or null if batch just initialized</returns>
		public string GetMethodFilePath()
		{
			// Null after InitNew, ClearMethod or ClearMethodFilePath until the next successful
			// file import or SaveAs.
			return methodFilePath;
		}

		/// <summary>
		/// clears method file path of current method file
		/// </summary>
		public void ClearMethodFilePath()
		{
			methodFilePath = null;
		}

		/// <summary>
		/// saves method using 'SaveAs' path name
		/// </summary>
		/// <param name="pathName">full path to XML file</param>
		/// <remarks>
		/// Use 'BeginInvoke' and 'EndInvoke' to invoke SaveAs asynchronously.
		///	This will allow the "enforce constraints" operation to proceed in another thread
		/// while the main thread shows a progress dialog.
		/// </remarks>
		public void SaveAs(string pathName)
		{
			// Unlike the import methods, SaveAs does not take LockObject.
			Trace.WriteLineIf(ts.TraceVerbose, "SaveAs", CatVerbose);

			// A temporary dataset with the method file's schema receives only the tables that are
			// saved, and it is disposed on exit.
			using (QuantitationDataSet methodDataSet = new QuantitationDataSet())
			{
				try
				{
					// accept changes before saving
					AcceptChanges();

					// Only three tables are merged and no Batch rows are copied, so constraints on
					// the copy are turned off before the merges.
					methodDataSet.EnforceConstraints = false;

					// merge this "full" DataSet into a DataSet with the same schema as the Method File
					methodDataSet.TargetCompound.Merge(this.TargetCompound);
					methodDataSet.TargetQualifier.Merge(this.TargetQualifier);
					methodDataSet.Calibration.Merge(this.Calibration);

					// FileMode.Create overwrites an existing file of the same name.
					using (FileStream fs = new FileStream(pathName, FileMode.Create, FileAccess.Write))
					{
						using (MethodWriter writer = new MethodWriter(fs, methodDataSet, batchAttributes))
						{
							writer.WriteStartDocument();
							methodDataSet.WriteXml(writer);
							writer.WriteEndDocument();
						}
					}

					// set new method file path
					methodFilePath = pathName;
					dirty = false;
				}
				catch (IOException ex)
				{
					throw new ApplicationCommandException(ex.Message, ex);
				}
				catch (UnauthorizedAccessException ex)
				{
					throw new ApplicationCommandException(ex.Message, ex);
				}
			}
		}

		/// <summary>
		/// Hides the base method so that each change marks the method dirty after the base
		/// bookkeeping.
		/// </summary>
		public new void BeginChange()
		{
			// set dirty bit
			base.BeginChange();
			dirty = true;
		}

		public new void EndChange()
		{
			base.EndChange();
		}

		/// <summary>
		/// Detaches all column handlers, so transitions, qualifier limits and the other derived
		/// columns are not recomputed during a bulk edit.
		/// </summary>
		public void StartLargeDataSetChange()
		{
			ConnectColumns(false);
			dirty = true;
		}

		/// <summary>
		/// Only reattaches the handlers; values changed while they were off are not recomputed
		/// here.
		/// </summary>
		public void EndLargeDataSetChange()
		{
			ConnectColumns(true);
		}

		/// <summary>
		/// The last path segment becomes both SampleName and DataFileName, and the parent directory
		/// becomes DataPathName; for C:\data\run1.d that gives run1.d, run1.d and C:\data.
		/// </summary>
		public void SetSampleAttributes(string sampleDirPath)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.BatchRow sampleRow = this.sampleRow;
					sampleRow.SampleName = Path.GetFileName(sampleDirPath);
					sampleRow.DataFileName = sampleRow.SampleName;
					sampleRow.DataPathName = Path.GetDirectoryName(sampleDirPath);
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Copies every non-null column of the given row onto the method sample row. The two key
		/// columns, named here by literal strings, are skipped so the row keeps its -1 keys; null
		/// source cells leave existing values untouched.
		/// </summary>
		public void SetSampleAttributes(QuantitationDataSet.BatchRow batchSampleRow)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					foreach (DataColumn col in Batch.Columns)
					{
						string columnName = col.ColumnName;
						if ("BatchID" != columnName &&
						    "SampleID" != columnName &&
						    false == batchSampleRow.IsNull(columnName))
						{
							sampleRow[columnName] = batchSampleRow[columnName];
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		// add target compound that was chosen from linked acquisition method
		public QuantitationDataSet.TargetCompoundRow AddCompoundFromAcquisition(
			TargetCompoundRowId rowId, ITimeSegment timeSegment, IAcquisitionCompound compound,
			double mz, double rt)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetCompoundRow row = (QuantitationDataSet.TargetCompoundRow)TargetCompound.NewRow();
					row.BatchID = rowId.BatchId;
					row.SampleID = rowId.SampleId;
					row.CompoundID = rowId.CompoundId;
					row.CompoundName = compound.Name;
					row.ISTDFlag = compound.IsISTD;
					// The compound type string follows the acquisition's ISTD flag: ISTD or
					// Target.
					row.CompoundType = compound.IsISTD ? CompoundType.ISTD.ToString() : CompoundType.Target.ToString();
					row.TimeSegment = timeSegment.Index;
					// A compound with any product ions is taken as MRM, otherwise as a plain MS1
					// scan.
					row.ScanType = compound.ProductIonMZs.Count > 0
						? ScanType.MRM.ToString()
						: ScanType.Ms1Scan.ToString();
					// SelectedMZ holds the precursor, while MZ holds the caller's chosen m/z,
					// which is also what the scan lookup uses.
					row.SelectedMZ = compound.PrecursorIonMZ;
					row.MZ = mz;
					row.RetentionTime = rt;
					// Defaults are applied after the acquisition fields. InitTargetCompoundRow fills
					// ScanType and SelectedMZ only when they are still null.
					InitTargetCompoundRow(row);
					// This runs after InitTargetCompoundRow, so when a scan element matches, its
					// ion polarity replaces the Positive default set there.
					FillInAcquisitionMethodData(row, compound);
					// The row is added to the table only after every field is filled.
					TargetCompound.AddTargetCompoundRow(row);
					return row;

				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Looks up the scan element by the row's MZ, so MZ must be set first. When no element
		/// matches, the row keeps its current values.
		/// </summary>
		internal static void FillInAcquisitionMethodData(
			QuantitationDataSet.TargetCompoundRow compoundRow,
			IAcquisitionCompound compound)
		{
			IScanElement scan = compound.GetScanElement(compoundRow.MZ);
			if (scan != null)
			{
				compoundRow.CollisionEnergy = scan.CollisionEnergy;
				compoundRow.FragmentorVoltage = scan.FragmentorVoltage;
				compoundRow.IonPolarity = scan.IonPolarity.ToString();
				compoundRow.IonSource = scan.IonSource;
			}
		}

		/// <summary>
		/// The qualifier variant copies only collision energy and fragmentor voltage.
		/// </summary>
		internal static void FillInAcquisitionMethodData(
			QuantitationDataSet.TargetQualifierRow qualifierRow,
			IAcquisitionCompound compound)
		{
			IScanElement scan = compound.GetScanElement(qualifierRow.MZ);
			if (scan != null)
			{
				qualifierRow.CollisionEnergy = scan.CollisionEnergy;
				qualifierRow.FragmentorVoltage = scan.FragmentorVoltage;
			}
		}

		/// <summary>
		/// Fills a target compound row with defaults from the configuration classes. It does not
		/// lock and does not add the row to a table.
		/// </summary>
		public static void InitTargetCompoundRow(QuantitationDataSet.TargetCompoundRow row)
		{
			// An ISTD row gets no ISTD concentration and no curve fit; an analyte gets the default
			// curve fit, origin and weight.
			if (row.ISTDFlag)
			{
				row["ISTDConcentration"] = System.DBNull.Value;
                row.CurveFit = null;
                row.CurveFitOrigin = null;
                row.CurveFitWeight = null;
			}
			else // init as analyte
			{
                row.CurveFit = CurveFit.GetDefaultCurveFitType().ToString();
                row.CurveFitOrigin = CurveFit.GetDefaultFitOriginType().ToString();
                row.CurveFitWeight = CurveFit.GetDefaultFitWeightType().ToString();
			}

			row.Multiplier = QuantitationConfig.Multiplier;
			row.QuantitateByHeight = QuantitationConfig.QuantitateByHeight;
			row.ConcentrationUnits = QuantitationConfig.UnitOfConcentration;

			row.Integrator = Integrator.GetDefaultIntegratorType().ToString();
			// The CommsRoutine integrator gets empty integration parameters, matching what
			// IntegrationParametersChangeEventHandler enforces on later edits.
			row.IntegrationParameters = (IntegratorType.CommsRoutine.ToString() == row.Integrator ? string.Empty
				: QuantitationConfig.IntegratorParameters);

			row.PeakFilterThreshold = QuantitationConfig.PeakFilterThreshold;
			row.PeakFilterThresholdValue = QuantitationConfig.PeakFilterThresholdValue;
			row.ThresholdNumberOfPeaks = QuantitationConfig.PeakFilterMaxPeakCount;
			row.PeakSelectionCriterion = (Enums.ParsePeakSelectionCriterion(
				QuantitationConfig.PeakSelectionCriterion)).ToString();

			// A scan type set by the caller, such as the acquisition-derived one, is kept.
			if (row.IsScanTypeNull())
			{
				row.ScanType = MethodSetupConfig.ScanMode;
			}

			// The configured window is split evenly around the retention time; a 1.0 window gives
			// 0.5 on each side, in minutes.
			double rrtWindow = QuantitationConfig.RetentionTimeWindow / 2.0;
			row.LeftRetentionTimeDelta = rrtWindow;
			row.RightRetentionTimeDelta = rrtWindow;
			row.RetentionTimeDeltaUnits = RTRecognitionWindowUnits.Minutes.ToString();

			// SelectedMZ falls back to MZ only when it is still empty and MZ is set.
			if (row.IsSelectedMZNull() && !row.IsMZNull())
			{
				row.SelectedMZ = row.MZ;
			}

			// The flag picks the high-accuracy window settings or the standard ones; both branches
			// set the left edge, right edge and units.
			if (AppLogicConfiguration.HighMassAccuracy)
			{
				// use mass spec settings for high accuracy TOF/QTOF
				row.MZExtractionWindowFilterLeft = MethodSetupConfig.TofMzExtractionWindowLeft;
				row.MZExtractionWindowFilterRight = MethodSetupConfig.TofMzExtractionWindowRight;
				row.MZExtractionWindowUnits = MethodSetupConfig.TofMzExtractionWindowUnits;
			}
			else
			{
				// use mass spec settings
				row.MZExtractionWindowFilterLeft = MethodSetupConfig.MzExtractionWindowLeft;
				row.MZExtractionWindowFilterRight = MethodSetupConfig.MzExtractionWindowRight;
				row.MZExtractionWindowUnits = MethodSetupConfig.MzExtractionWindowUnits;
			}

			row.TimeReferenceFlag = MethodSetupConfig.TimeReferenceFlag;

			row.NoiseAlgorithmType = Enums.ParseNoiseType(MethodSetupConfig.NoiseAlgorithmType).ToString();
			row.NoiseStandardDeviationMultiplier = MethodSetupConfig.NoiseStandardDeviationMultiplier;

			// Smoothing is off, but the width values are still stored.
			row.Smoothing = SmoothingType.None.ToString();
			row.SmoothingFunctionWidth = 15;
			row.SmoothingGaussianWidth = 5.0;

			row.SignalType = "MS";	// only MS signal type is supported at present

			row.UncertaintyRelativeOrAbsolute = Enums.ParseUncertaintyMode(OutlierConfig.UncertaintyMode).ToString();
			row.AccuracyMaximumPercentDeviation = OutlierConfig.AccuracyMaxPercentDeviation;
            row.RetentionTimeWindow = OutlierConfig.RetentionTimeWindow;
            // Units stay Minutes only when the configured string equals Minutes exactly; any other
            // configured value is stored as Percent.
            row.RetentionTimeWindowUnits = (OutlierConfig.RetentionTimeWindowUnits == RTRecognitionWindowUnits.Minutes.ToString() 
                ? OutlierConfig.RetentionTimeWindowUnits 
                : RTRecognitionWindowUnits.Percent.ToString());

			// Polarity always starts Positive here; FillInAcquisitionMethodData can overwrite it
			// later.
			row.IonPolarity = Agilent.MassMelvavelmetry.DataAnalysis.IonPolarity.Positive.ToString();
		}

		// add compound qualifier that was chosen from linked acquisition method
		public QuantitationDataSet.TargetQualifierRow AddQualifierFromAcquisition(
			TargetQualifierRowId rowId, IAcquisitionCompound compound, double mz, double responseRatio)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetQualifierRow row = (QuantitationDataSet.TargetQualifierRow)TargetQualifier.NewRow();
					row.BatchID = rowId.BatchId;
					row.SampleID = rowId.SampleId;
					row.CompoundID = rowId.CompoundId;
					row.QualifierID = rowId.QualifierId;
					row.MZ = mz;
					row.RelativeResponse = responseRatio;
					// Acquisition data goes in first; InitTargetQualifierRow does not touch
					// collision energy or fragmentor voltage, so both survive.
					FillInAcquisitionMethodData(row, compound);
					// Reads the parent compound's SelectedMZ, so the target compound with the same
					// keys must already exist.
					InitTargetQualifierRow(row);
					TargetQualifier.AddTargetQualifierRow(row);
					return row;
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Sets window and uncertainty defaults, then copies SelectedMZ from the parent compound
		/// or, failing that, from the qualifier's own MZ. With parent 300.2 and qualifier MZ 150.1
		/// it gets 300.2.
		/// </summary>
		public static void InitTargetQualifierRow(QuantitationDataSet.TargetQualifierRow qrow)
		{
			if (AppLogicConfiguration.HighMassAccuracy)
			{
				// use mass spec settings for high accuracy TOF/QTOF
				qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.TofMzExtractionWindowLeft;
				qrow.MZExtractionWindowFilterRight = MethodSetupConfig.TofMzExtractionWindowRight;
				qrow.MZExtractionWindowUnits = MethodSetupConfig.TofMzExtractionWindowUnits;
			}
			else
			{
				// use mass spec settings
				qrow.MZExtractionWindowFilterLeft = MethodSetupConfig.MzExtractionWindowLeft;
				qrow.MZExtractionWindowFilterRight = MethodSetupConfig.MzExtractionWindowRight;
				qrow.MZExtractionWindowUnits = MethodSetupConfig.MzExtractionWindowUnits;
			}

			qrow.Uncertainty = OutlierConfig.QualifierRatioUncertainty;

			if (!qrow.TargetCompoundRowParent.IsSelectedMZNull())
			{
				qrow.SelectedMZ = qrow.TargetCompoundRowParent.SelectedMZ;
			}
			else if (!qrow.IsMZNull())
			{
				qrow.SelectedMZ = qrow.MZ;
			}
		}

		// add a new calibration level to the target compound
		public QuantitationDataSet.CalibrationRow AddCalibrationLevel(
			CalibrationRowId rowId, CalibrationType calibrationType, string levelName, double concentration)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// The Impl variant is shared with CopyCalibrationRow, which already holds the
					// lock.
					return AddCalibrationLevelImpl(rowId, calibrationType, levelName, concentration);
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

        /// <summary>
        /// Does not lock. New levels start enabled with an average counter of 1, which
        /// CombineCalibrationReplicatesImpl uses as the level's weight.
        /// </summary>
        private QuantitationDataSet.CalibrationRow AddCalibrationLevelImpl(
            CalibrationRowId rowId, CalibrationType calibrationType, string levelName, double concentration)
        {
			QuantitationDataSet.CalibrationRow row = Calibration.NewCalibrationRow();
            row.BatchID = rowId.BatchId;
            row.SampleID = rowId.SampleId;
            row.CompoundID = rowId.CompoundId;
            row.LevelID = rowId.LevelId;
            row.CalibrationType = calibrationType.ToString();
            row.LevelName = levelName;
			row.LevelConcentration = concentration;
			row.LevelAverageCounter = 1;
			row.LevelEnable = true;
            Calibration.AddCalibrationRow(row);
            return row;
        }

		/// <summary>
		/// Replaces dest's calibration levels with copies of src's, keeping each source LevelID.
		/// Any levels of dest's related ISTD are deleted here and not replaced.
		/// </summary>
		public void CopyCalibrationLevels(
			QuantitationDataSet.TargetCompoundRow src,
			QuantitationDataSet.TargetCompoundRow dest)
		{
			lock (LockObject)
			{
				try
				{
					// delete existing target compound cal levels
					DeleteAllCalibrationRows(dest);

					// delete existing related ISTD cal levels
					QuantitationDataSet.TargetCompoundRow relatedISTD = FindRelatedISTDCompoundRow(dest);
					if (relatedISTD != null)
					{
						DeleteAllCalibrationRows(relatedISTD);
					}

					// copy cal levels to target compound
					QuantitationDataSet.CalibrationRow[] srcRows = src.GetCalibrationRows();
					foreach (QuantitationDataSet.CalibrationRow row in srcRows)
					{
						// The copy takes dest's compound id but the source row's batch, sample and
						// level ids.
						CalibrationRowId id = new CalibrationRowId(
							row.BatchID, row.SampleID, dest.CompoundID, row.LevelID);
						CopyCalibrationRow(id, row);
					}

					// Each CopyCalibrationRow call resets SelfChanging to false in its finally, so
					// it has to be set again for the dilution updates.
					SelfChanging = true;

					// Dilution fields are copied last: every level concentration written above
					// fires CalibrationLevelChangeEventHandler, which clears dest's dilution
					// pattern and highest concentration.
					dest.DilutionPattern = (
						src.IsDilutionPatternNull() ? null : src.DilutionPattern);

					if (src.IsDilutionHighestConcentrationNull())
					{
						// The typed double property cannot hold null, so DBNull goes through the
						// indexer.
						dest["DilutionHighestConcentration"] = System.DBNull.Value;
					}
					else
					{
						dest.DilutionHighestConcentration = src.DilutionHighestConcentration;
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Works from a snapshot array and removes each row through its row-id object. It takes no
		/// lock of its own.
		/// </summary>
		public void DeleteAllCalibrationRows(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			QuantitationDataSet.CalibrationRow[] calRows = compoundRow.GetCalibrationRows();
			foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
			{
				CalibrationRowId calRowId = new CalibrationRowId(calRow.BatchID, calRow.SampleID, calRow.CompoundID, calRow.LevelID);
				calRowId.RemoveRowFrom(this);
			}
		}

		/// <summary>
		/// The calibration type defaults to StandardCurve; any stored string other than
		/// RatioToIntStd or Range also maps to StandardCurve.
		/// </summary>
		public QuantitationDataSet.CalibrationRow CopyCalibrationRow(CalibrationRowId rowId, QuantitationDataSet.CalibrationRow sourceCalRow)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// copy calibration type
					CalibrationType calibrationType = CalibrationType.StandardCurve;
					if (false == sourceCalRow.IsCalibrationTypeNull())
					{
						if (sourceCalRow.CalibrationType == CalibrationType.RatioToIntStd.ToString())
						{
							calibrationType = CalibrationType.RatioToIntStd;
						}
						else if (sourceCalRow.CalibrationType == CalibrationType.Range.ToString())
						{
							calibrationType = CalibrationType.Range;
						}
					}

					// copy level name
					string levelName = (sourceCalRow.IsLevelNameNull() ? null : sourceCalRow.LevelName);

					// copy level concentration, defaulting to zero
					QuantitationDataSet.CalibrationRow destCalRow = AddCalibrationLevelImpl(
						rowId, calibrationType, levelName, 0);
					if (sourceCalRow.IsLevelConcentrationNull())
					{
						destCalRow["LevelConcentration"] = System.DBNull.Value;
					}
					else
					{
						destCalRow.LevelConcentration = sourceCalRow.LevelConcentration;
					}

					return destCalRow;
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		// combine a replicated set of calibration levels
		public void CombineCalibrationReplicates(short compoundId)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// Passing -1 (the BatchID value) as compoundId combines every compound under
					// the method sample row.
					if (MethodDataSet.BatchID == compoundId) // special case to combine all calibration levels
					{
						// get the method sample row
						QuantitationDataSet.BatchRow methodBatchRow =
							Batch.FindByBatchIDSampleID(MethodDataSet.BatchID, MethodDataSet.SampleID);
						if (methodBatchRow == null)
						{
							// If the sample row is missing, the method only traces and returns
							// without throwing.
							Trace.WriteLineIf(ts.TraceError, "CombineCalibrationReplicates cannot find method sample", CatError);
							return;
						}

						// for each target compound...
						foreach (QuantitationDataSet.TargetCompoundRow compoundRow in methodBatchRow.GetTargetCompoundRows())
						{
							// combine target compound's calibration replicates
							CombineCalibrationReplicatesImpl(compoundRow);

							// combine the related ISTD compound's calibration replicates
							QuantitationDataSet.TargetCompoundRow istdCompoundRow = FindRelatedISTDCompoundRow(compoundRow);
							// An ISTD shared by several analytes is combined more than once; after
							// the first pass each level name has one row left, so later passes
							// change nothing.
							if (istdCompoundRow != null)
							{
								CombineCalibrationReplicatesImpl(istdCompoundRow);
							}
						}
					}
					else
					{
						QuantitationDataSet.TargetCompoundRow compoundRow = TargetCompound.FindByBatchIDSampleIDCompoundID(
							MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
						if (compoundRow == null)
						{
							// An unknown compound id is traced as a warning and ignored.
							Trace.WriteLineIf(ts.TraceWarning, "CombineCalibrationReplicates cannot find compoundId = " + compoundId, CatWarning);
							return;
						}

						// combine the target compound's calibration replicates
						CombineCalibrationReplicatesImpl(compoundRow);

						// combine the related ISTD compound's calibration replicates
						QuantitationDataSet.TargetCompoundRow istdCompoundRow = FindRelatedISTDCompoundRow(compoundRow);
						if (istdCompoundRow != null)
						{
							CombineCalibrationReplicatesImpl(istdCompoundRow);
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Groups one compound's enabled, named standard-curve levels by level name. Each group of
		/// two or more is collapsed into its first row, holding a weighted average of response and
		/// response factor.
		/// </summary>
		private void CombineCalibrationReplicatesImpl(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			// Build lists of calibration levels keyed by level name.
			// Replicates, if any, belong to the same level in the correct order.
			Dictionary<string, List<QuantitationDataSet.CalibrationRow>> levelDict = new Dictionary<string, List<QuantitationDataSet.CalibrationRow>>();
			QuantitationDataSet.CalibrationRow[] calRows = compoundRow.GetCalibrationRows();
			foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
			{
				// Ratio-to-ISTD and range calibrations are never combined.
				if (calRow.CalibrationType == CalibrationType.RatioToIntStd.ToString() || calRow.CalibrationType == CalibrationType.Range.ToString())
				{
					continue; // ignore for these reduced type of calibrations
				}

				// levels marked disabled mask other replicates and get in the way, just ignore them;
				// a level without a name has no replicates to combine with
				if (calRow.LevelEnable == false || calRow.IsLevelNameNull())
				{
					continue;
				}

				if (false == levelDict.ContainsKey(calRow.LevelName))
				{
					levelDict[calRow.LevelName] = new List<QuantitationDataSet.CalibrationRow>();
				}
				levelDict[calRow.LevelName].Add(calRow);
			}
			// Rows are removed from the table, not from the dictionary or its lists, so
			// enumerating the keys stays valid.
			foreach (string key in levelDict.Keys)
			{
				// average replicates
				List<QuantitationDataSet.CalibrationRow> list = levelDict[key];
				if (list.Count > 1) // if there is more than one row per calibration level...
				{
					// The survivor is the first row of the group in GetCalibrationRows order.
					QuantitationDataSet.CalibrationRow rootRow = list[0];
					double sumResult = 0;
					double sumFactor = 0;
					double sumWt = 0;

					foreach (QuantitationDataSet.CalibrationRow calRow in list)
					{
						// Each row weighs as many replicates as its counter records; a counter of
						// 0 counts as 1.
						double wt = calRow.LevelAverageCounter;
						if (0 == wt) // treat a zero weight as 1
						{
							wt = 1;
						}
						// Responses 100 (counter 2) and 130 (counter 1) give (200 + 130) / 3 =
						// 110.
						sumResult += (calRow.LevelResponse * wt);
						sumFactor += (calRow.LevelResponseFactor * wt);
						sumWt += wt;

						if (calRow != rootRow) // remove unused row
						{
							Calibration.RemoveCalibrationRow(calRow);
						}
					}
					rootRow.LevelResponse = sumResult / sumWt;
					rootRow.LevelResponseFactor = sumFactor / sumWt;
					// The survivor's counter goes back to 1, so a later combine weighs it as a
					// single replicate rather than the total already merged.
					rootRow.LevelAverageCounter = 1;
				}
			}
		}

		// update the compound's retention time
		public void UpdateRetentionTime(short compoundId, double retentionTime)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// Only compounds under the method sample row are searched; a missing compound
					// throws.
					QuantitationDataSet.TargetCompoundRow row = FindCompoundRow(sampleRow, compoundId);
					if (row != null)
					{
						row.RetentionTime = retentionTime;
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		// update the compound's mz
		public void UpdateMZ(short compoundId, double mz)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetCompoundRow row = FindCompoundRow(sampleRow, compoundId);
					if (row != null)
					{
						// Setting MZ fires MZChanged, which rebuilds the transition string when
						// handlers are connected.
						row.MZ = mz;

						// For MS-level scan types, SelectedMZ follows MZ; for other types it is
						// left as is.
						if (false == row.IsScanTypeNull())
						{
							ScanType scanType = Enums.ParseScanType(row.ScanType);
							MSLevel msLevel = Enums.ToMSLevel(scanType);
							if (MSLevel.MS == msLevel)
							{
								row.SelectedMZ = mz;
							}
						}
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		// update the compound's qualifier mz
		public void UpdateQualifierMZ(short compoundId, short qualifierId, double mz)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// The MS-level check below uses the parent compound's scan type, because
					// qualifiers have none of their own.
					QuantitationDataSet.TargetQualifierRow row = GetTargetQualifierRow(
						MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
					if (row != null)
					{
						row.MZ = mz;

						if (false == row.TargetCompoundRowParent.IsScanTypeNull())
						{
							ScanType scanType = Enums.ParseScanType(row.TargetCompoundRowParent.ScanType);
							MSLevel msLevel = Enums.ToMSLevel(scanType);
							if (MSLevel.MS == msLevel)
							{
								row.SelectedMZ = mz;
							}
						}
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		// update the compound's qualifier ratio
		public void UpdateQualifierRatio(short compoundId, short qualifierId, double qualifierRatio)
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetQualifierRow row = TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
						MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId, qualifierId);
					if (row != null)
					{
						// The RelativeResponse change fires QualifierLimitsChangeEventHandler,
						// which recomputes the range minimum and maximum.
						row.RelativeResponse = qualifierRatio;
					}
					else
					{
						throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// normalizes results method after "legacy" method import
		/// </summary>
		public void NormalizeMethod()
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// Applies to each compound under the method sample row: level names are
					// trimmed and qualifier ids renumbered when they have gaps.
					if (sampleRow != null)
					{
						QuantitationDataSet.TargetCompoundRow[] compoundRows = sampleRow.GetTargetCompoundRows();
						foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
						{
							TrimWhiteSpaceFromLevelNames(compoundRow.GetCalibrationRows());
							CloseGapsInQualifierIDList(compoundRow);
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		// TrimWhiteSpaceFromLevelNames
		private static void TrimWhiteSpaceFromLevelNames(QuantitationDataSet.CalibrationRow[] calRows)
		{
			foreach(QuantitationDataSet.CalibrationRow calRow in calRows)
			{
				if (false == calRow.IsLevelNameNull())
				{
					// Only surrounding whitespace is removed; null names are skipped.
					calRow.LevelName = calRow.LevelName.Trim();
				}
			}
		}

		// CloseGapsInQualifierIDList
		private static void CloseGapsInQualifierIDList(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			// find largest value in QualifierID column
			short largestId = -1;
			QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
			foreach (QuantitationDataSet.TargetQualifierRow qualRow in qualifierRows)
			{
				short id = qualRow.QualifierID;
				if (id > largestId)
				{
					largestId = id;
				}
			}

			// close the gaps
			if (largestId >= qualifierRows.Length)
			{
				short curId = 0;
				foreach (QuantitationDataSet.TargetQualifierRow qualRow in qualifierRows)
				{
					// New ids follow GetTargetQualifierRows order, not the old ids' order.
					qualRow.QualifierID = (short)(curId++);
				}
			}
		}

		// clear current method and re-initialize with method setup settings
		public void ClearMethod()
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// InitNew is nested inside this method's own SelfChanging scope and restores
					// it on return.
					InitNew();
					// The fresh attributes are written into this dataset's extended properties.
					batchAttributes.ApplyToExtendedProperties(this);
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// determines method state from final row values
		/// </summary>
		/// <returns>method state</returns>
		public MethodState GetMethodState()
		{
			// Each table contributes a "defined" flag when it has rows; any row missing a required
			// value then clears the matching "complete" flag. An empty method returns None.
			MethodState state = MethodState.None;

			if (TargetCompound.Rows.Count > 0) // compounds defined
			{
				// The compound pass assigns the state, while the qualifier and calibration passes
				// OR their flags into it.
				state = MethodState.CompoundsDefined;

				foreach (QuantitationDataSet.TargetCompoundRow row in TargetCompound.Rows)
				{
					if (row.IsCompoundNameNull() ||
						row.IsMZNull() ||
						row.IsSelectedMZNull() ||
						row.IsRetentionTimeNull())
					{
						state &= ~MethodState.CompoundsComplete;
					}

					// A row whose ISTD flag is null or false counts as an analyte, and every
					// analyte needs an ISTD compound id; ISTD rows are not checked.
					if (row.IsISTDFlagNull() || !row.ISTDFlag) // analyte has related ISTD defined?
					{
						if (row.IsISTDCompoundIDNull())
						{
							state &= ~MethodState.CompoundsHaveISTD;
						}
					}
				}
			}

			if (TargetQualifier.Rows.Count > 0) // qualifiers defined
			{
				state |= MethodState.QualifiersDefined;

				foreach (QuantitationDataSet.TargetQualifierRow row in TargetQualifier.Rows)
				{
					if (row.IsMZNull() || row.IsRelativeResponseNull() || row.IsUncertaintyNull())
					{
						state &= ~MethodState.QualifiersComplete;
					}
				}
			}

			if (Calibration.Rows.Count > 0) // cal curves defined
			{
				state |= MethodState.CalibrationDefined;

				foreach (QuantitationDataSet.CalibrationRow row in Calibration.Rows)
				{
					if (row.IsLevelResponseNull() || row.IsLevelConcentrationNull() || row.IsLevelAverageCounterNull())
					{
						state &= ~MethodState.CalibrationComplete;
					}
				}
			}

			return state;
		}

		/// <summary>
		/// updates the range limits of all qualifiers of the method
		/// </summary>
		public void UpdateAllQualifierLimits()
		{
			lock (LockObject)
			{
				SelfChanging = true;
				try
				{
					// Recomputes the range limits of every qualifier of every compound under the
					// method sample row.
					if (sampleRow != null)
					{
						QuantitationDataSet.TargetCompoundRow[] compoundRows = sampleRow.GetTargetCompoundRows();
						foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
						{
							QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
							foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
							{
								UpdateQualifierLimits(qualifierRow);
							}
						}
					}
				}
				finally
				{
					SelfChanging = false;
				}
			}
		}

		private static void UpdateQualifierLimits(QuantitationDataSet.TargetQualifierRow qualifierRow)
		{
			// A null row is skipped without error.
			if (null != qualifierRow) // this might be null if the compound has no qualifiers
			{
				// Limits are cleared first, so they stay null whenever ratio, uncertainty or the
				// parent's mode is missing.
				qualifierRow["QualifierRangeMinimum"] = System.DBNull.Value;
				qualifierRow["QualifierRangeMaximum"] = System.DBNull.Value;

				if (!qualifierRow.IsRelativeResponseNull() &&
					!qualifierRow.IsUncertaintyNull() &&
					false == qualifierRow.TargetCompoundRowParent.IsUncertaintyRelativeOrAbsoluteNull())
				{
					double ratio = qualifierRow.RelativeResponse;
					double uncert = qualifierRow.Uncertainty;

					// Absolute mode: ratio 50 with uncertainty 20 gives 30 to 70, and ratio 10
					// with 20 gives 0 to 30 because the minimum is clamped at 0.
					if (UncertaintyMode.Absolute.ToString() == qualifierRow.TargetCompoundRowParent.UncertaintyRelativeOrAbsolute)
					{
						qualifierRow.QualifierRangeMinimum = Math.Max(0, ratio - uncert);
						qualifierRow.QualifierRangeMaximum = ratio + uncert;
					}
					else // UncertaintyMode.Relative...
					{
						// Any mode string other than Absolute is treated as relative percent:
						// ratio 50 with 20 gives a factor of 0.2 and a range of 40 to 60.
						double rangeFactor = (uncert / 100.0);
						qualifierRow.QualifierRangeMinimum = Math.Max(0, ratio * (1 - rangeFactor));
						qualifierRow.QualifierRangeMaximum = ratio * (1 + rangeFactor);
					}
				}
			}
		}

		// private methods:

		private void InitBatchAttributes()
		{
			// Each re-initialization gets new attributes with the configured library path.
			batchAttributes = new BatchAttributes();
            batchAttributes.LibraryPathFileName = MethodSetupConfig.LibraryPath;

			BatchDataSet batchDataSet = CommandContext.BatchDataSet;
            // The audit trail is shared from the batch dataset only when one exists.
            if (null != batchDataSet)
            {
				batchAttributes.AuditTrail = batchDataSet.AuditTrail;
            }
		}

        /// <summary>
        /// Subscribes or unsubscribes the same handler set. Removal with new delegate instances
        /// works because delegates compare equal by target and method. Two connects without a
        /// disconnect in between would attach every handler twice.
        /// </summary>
        private void ConnectColumns(bool connect)
        {
            if (connect)
            {
                // The Changing event fires before the value is stored, which lets the handler
                // replace the proposed value.
                TargetCompound.IntegrationParametersChanging += new DataColumnChangeEventHandler(IntegrationParametersChangeEventHandler);
                TargetCompound.MZChanged += new DataColumnChangeEventHandler(TransitionChangeEventHandler);
                TargetCompound.SelectedMZChanged += new DataColumnChangeEventHandler(TransitionChangeEventHandler);
                TargetCompound.NeutralLossGainChanged += new DataColumnChangeEventHandler(TransitionChangeEventHandler);
                TargetCompound.ScanTypeChanged += new DataColumnChangeEventHandler(ScanTypeChangeEventHandler);
                TargetCompound.ISTDFlagChanged += new DataColumnChangeEventHandler(ISTDFlagChangeEventHandler);
                TargetCompound.CompoundTypeChanged += new DataColumnChangeEventHandler(CompoundTypeChangeEventHandler);
                TargetCompound.ISTDConcentrationChanged += new DataColumnChangeEventHandler(ISTDConcChangeEventHandler);
                TargetCompound.UncertaintyRelativeOrAbsoluteChanged += new DataColumnChangeEventHandler(UncertantyModeChangeEventHandler);
                TargetCompound.ISTDCompoundIDChanged += new DataColumnChangeEventHandler(ISTDCompoundIDChangeEventHandler);

                TargetQualifier.MZChanged += new DataColumnChangeEventHandler(QualifierTransitionChangeEventHandler);
                TargetQualifier.SelectedMZChanged += new DataColumnChangeEventHandler(QualifierTransitionChangeEventHandler);
                TargetQualifier.UncertaintyChanged += new DataColumnChangeEventHandler(QualifierLimitsChangeEventHandler);
                TargetQualifier.RelativeResponseChanged += new DataColumnChangeEventHandler(QualifierLimitsChangeEventHandler);
                TargetQualifier.AreaSumChanged += new DataColumnChangeEventHandler(AreaSumChangeEventHandler);

                // Fires before a level concentration is stored, whether it is edited directly or
                // written by ISTDConcChangeEventHandler or CopyCalibrationRow.
                Calibration.LevelConcentrationChanging += new DataColumnChangeEventHandler(CalibrationLevelChangeEventHandler);
            }
            else
            {
                TargetCompound.IntegrationParametersChanging -= new DataColumnChangeEventHandler(IntegrationParametersChangeEventHandler);
                TargetCompound.MZChanged -= new DataColumnChangeEventHandler(TransitionChangeEventHandler);
                TargetCompound.SelectedMZChanged -= new DataColumnChangeEventHandler(TransitionChangeEventHandler);
                TargetCompound.NeutralLossGainChanged -= new DataColumnChangeEventHandler(TransitionChangeEventHandler);
                TargetCompound.ScanTypeChanged -= new DataColumnChangeEventHandler(ScanTypeChangeEventHandler);
				TargetCompound.ISTDFlagChanged -= new DataColumnChangeEventHandler(ISTDFlagChangeEventHandler);
				TargetCompound.CompoundTypeChanged -= new DataColumnChangeEventHandler(CompoundTypeChangeEventHandler);
                TargetCompound.ISTDConcentrationChanged -= new DataColumnChangeEventHandler(ISTDConcChangeEventHandler);
                TargetCompound.UncertaintyRelativeOrAbsoluteChanged -= new DataColumnChangeEventHandler(UncertantyModeChangeEventHandler);
                TargetCompound.ISTDCompoundIDChanged -= new DataColumnChangeEventHandler(ISTDCompoundIDChangeEventHandler);

                TargetQualifier.MZChanged -= new DataColumnChangeEventHandler(QualifierTransitionChangeEventHandler);
                TargetQualifier.SelectedMZChanged -= new DataColumnChangeEventHandler(QualifierTransitionChangeEventHandler);
                TargetQualifier.UncertaintyChanged -= new DataColumnChangeEventHandler(QualifierLimitsChangeEventHandler);
                TargetQualifier.RelativeResponseChanged -= new DataColumnChangeEventHandler(QualifierLimitsChangeEventHandler);
                TargetQualifier.AreaSumChanged -= new DataColumnChangeEventHandler(AreaSumChangeEventHandler);

                Calibration.LevelConcentrationChanging -= new DataColumnChangeEventHandler(CalibrationLevelChangeEventHandler);
            }
        }

		// event handlers:

        // updates transition
		private void ScanTypeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			// A scan type change rebuilds the compound's transition and every qualifier's, since
			// the qualifier format depends on the parent's scan type.
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;

			if (null != compoundRow)
			{
				// update compound's transition
				UpdateTransition(compoundRow);

				// update qualifier transitions
				QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
				foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
				{
					UpdateTransition(qualifierRow);
				}
			}
		}

        // updates transition
		private void TransitionChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;

			if (null != compoundRow)
			{
				// update compound's transition
				UpdateTransition(compoundRow);
			}
		}

        // updates transition
		private void QualifierTransitionChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetQualifierRow qualifierRow = e.Row as QuantitationDataSet.TargetQualifierRow;

			if (null != qualifierRow)
			{
				// update qualifier transitions
				UpdateTransition(qualifierRow);
			}
		}

		/// <summary>
		/// A qualifier's AreaSum flag decides whether its m/z is appended to the parent's
		/// transition, so the parent is rebuilt.
		/// </summary>
		private void AreaSumChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetQualifierRow qualifierRow = e.Row as QuantitationDataSet.TargetQualifierRow;

			if (null != qualifierRow)
			{
				// update parent target compound's transition
				UpdateTransition(qualifierRow.TargetCompoundRowParent);
			}
		}

        // updates target compound's transition, and appends qualifier m/z values where AreaSum is true
		public void UpdateTransition(QuantitationDataSet.TargetCompoundRow compound)
		{
			// Without a scan type the existing transition is kept.
			if (compound.IsScanTypeNull())
			{
				return;
			}

			try
			{
				// Enum.Parse is case-sensitive; an unknown name throws and is only traced below,
				// leaving the transition unchanged.
				ScanType scanType = (ScanType)(Enum.Parse(typeof(ScanType), compound.ScanType));

				switch (scanType)
				{
					case ScanType.MRM:
                    case ScanType.DAD_SIM:
                    case ScanType.DAD_MRM:
						UpdateMRMTransition(compound);
						break;

					case ScanType.NeutralGain:
					case ScanType.NeutralLoss:
						UpdateNeutralGainLossTransition(compound);
						break;

					default:
						// Other scan types show the plain m/z, or null when MZ is empty.
						compound.Transition = (compound.IsMZNull() ? null : compound.MZ.ToString(mzFormat));
						break;
				}
				// The method is marked dirty even when the chosen builder left the transition
				// unchanged because a value was missing.
				dirty = true;
			}
			catch (Exception ex)
			{
				string compoundName = compound.GetCompoundName();
				Trace.WriteLineIf(ts.TraceWarning,
					"UpdateTransition failed for compound " + compoundName + ", scanType = '" + compound.ScanType + "': "
					+ ex.Message, CatWarning);
			}
		}

        // updates qualifier transition
		public void UpdateTransition(QuantitationDataSet.TargetQualifierRow qualifier)
		{
			// look up parent compound row
			QuantitationDataSet.TargetCompoundRow compound = qualifier.TargetCompoundRowParent;

			// Qualifiers follow the parent compound's scan type; without one, nothing is updated.
			if (compound.IsScanTypeNull())
			{
				return;
			}

			try
			{
				ScanType scanType = (ScanType)(Enum.Parse(typeof(ScanType), compound.ScanType));

				switch (scanType)
				{
					case ScanType.MRM:
					case ScanType.NeutralGain:
					case ScanType.NeutralLoss:
					case ScanType.DAD_SIM:
					case ScanType.DAD_MRM:
						// Neutral gain and loss compounds still give their qualifiers the plain
						// "selected -> mz" form, without the neutral part.
						UpdateQualifierTransition(qualifier);
						break;

					default:
						qualifier.Transition = (qualifier.IsMZNull() ? null : qualifier.MZ.ToString(mzFormat));
						break;
				}
				dirty = true;
			}
			catch (Exception ex)
			{
				string compoundName = compound.GetCompoundName();
				Trace.WriteLineIf(ts.TraceWarning,
					"UpdateTransition failed for qualifier of compound " + compoundName + ", scanType = '" + compound.ScanType + "': "
					+ ex.Message, CatWarning);
			}
		}

		/// <summary>
		/// With a one-decimal format, SelectedMZ 300.2, MZ 150.1 and an AreaSum qualifier at 120.0
		/// give "300.2 -&gt; 150.1, 120.0". If either m/z is missing, the old transition is kept.
		/// </summary>
		private static void UpdateMRMTransition(QuantitationDataSet.TargetCompoundRow compound)
		{
			if (false == compound.IsMZNull() && false == compound.IsSelectedMZNull())
			{
				compound.Transition = String.Format("{0} -> {1}{2}",
					compound.SelectedMZ.ToString(mzFormat), compound.MZ.ToString(mzFormat),
					MakeQualifierString(compound));
			}
		}

		/// <summary>
		/// Produces "selected -&gt; mz" only when both values are present.
		/// </summary>
		internal static void UpdateQualifierTransition(QuantitationDataSet.TargetQualifierRow qualifier)
		{
			if (!qualifier.IsMZNull() && !qualifier.IsSelectedMZNull())
			{
				qualifier.Transition = String.Format("{0} -> {1}", qualifier.SelectedMZ.ToString(mzFormat), qualifier.MZ.ToString(mzFormat));
			}
		}

		private static void UpdateNeutralGainLossTransition(QuantitationDataSet.TargetCompoundRow compound)
		{
			if (false == compound.IsMZNull() &&
			    false == compound.IsSelectedMZNull() &&
			    false == compound.IsNeutralLossGainNull())
			{
				// A loss of -18.0 from 300.2 to 282.2 gives "300.2 -[18.0] -> 282.2"; a gain of
				// 18.0 gives "300.2 [18.0] -> 318.2". The sign chooses the prefix, and the bracket
				// shows the absolute value.
				compound.Transition = String.Format("{0}{1}[{2}] -> {3}{4}",
					compound.SelectedMZ.ToString(mzFormat),
					compound.NeutralLossGain < 0.0 ? " -" : " ",
					Math.Abs(compound.NeutralLossGain).ToString(mzFormat),
					compound.MZ.ToString(mzFormat),
					MakeQualifierString(compound));
			}
		}

		// appends ", <mz>" for each qualifier with AreaSum set
		private static string MakeQualifierString(QuantitationDataSet.TargetCompoundRow compound)
		{
			StringBuilder sb = new StringBuilder(32);
			QuantitationDataSet.TargetQualifierRow[] qualifierRows = compound.GetTargetQualifierRows();
			foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
			{
				// Only qualifiers whose AreaSum is set and true and that have an m/z are appended,
				// in GetTargetQualifierRows order.
				if ((!qualifierRow.IsAreaSumNull()) && qualifierRow.AreaSum && (!qualifierRow.IsMZNull()))
				{
					sb.Append(", ");
					sb.Append(qualifierRow.MZ.ToString(mzFormat));
				}
			}
			return sb.ToString();
		}

		// Clears the value that is passed in if the integrator type is CommsRoutine
		private void IntegrationParametersChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (null != compoundRow)
			{
				if (false == compoundRow.IsIntegratorNull())
				{
					// The check uses the integrator already stored on the row when the parameters
					// change.
					if (IntegratorType.CommsRoutine.ToString() == compoundRow.Integrator)
					{
						e.ProposedValue = string.Empty;
					}
				}
			}
		}

        // if setting CompoundType to a value other than ISTD, set ISTD_concentration to null, etc.
		private void CompoundTypeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (null != compoundRow)
			{
				// Any type other than ISTD clears the ISTD concentration. Curve-fit defaults are
				// filled only when CurveFit is empty, so existing choices stay; a null type
				// changes nothing.
				if (!compoundRow.IsCompoundTypeNull() &&
				   	compoundRow.CompoundType != CompoundType.ISTD.ToString())
				{
			        compoundRow["ISTDConcentration"] = System.DBNull.Value;

                    if (compoundRow.IsCurveFitNull())
					{
                        compoundRow.CurveFit = CurveFit.GetDefaultCurveFitType().ToString();
                        compoundRow.CurveFitOrigin = CurveFit.GetDefaultFitOriginType().ToString();
                        compoundRow.CurveFitWeight = CurveFit.GetDefaultFitWeightType().ToString();
					}
				}
            }
		}

		// copies ISTD concentration to all ISTD calibration levels
		private void ISTDConcChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (null != compoundRow)
			{
				// The value is pushed only when the row is an ISTD by both type and flag. Each
				// write to a level concentration also triggers CalibrationLevelChangeEventHandler,
				// which clears the compound's dilution fields.
				if (!compoundRow.IsISTDConcentrationNull() &&
					!compoundRow.IsCompoundTypeNull() &&
					compoundRow.CompoundType == CompoundType.ISTD.ToString() &&
					!compoundRow.IsISTDFlagNull() &&
					compoundRow.ISTDFlag)
				{
					double istdConc = compoundRow.ISTDConcentration;
					QuantitationDataSet.CalibrationRow[] calRows = compoundRow.GetCalibrationRows();
					foreach (QuantitationDataSet.CalibrationRow calRow in calRows)
					{
						// An ISTD concentration of 5.0 sets every calibration level of that
						// compound to 5.0.
						calRow.LevelConcentration = istdConc;
					}
				}
			}
		}

        // if setting ISTDFlag to true, set CompoundType to ISTD
		private void ISTDFlagChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (null != compoundRow)
			{
				// Setting the flag true forces type ISTD and drops the curve fit; setting it false
				// leaves the type and curve fit as they are.
				if (!compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag)
				{
					// This fires CompoundTypeChanged, whose handler acts only on non-ISTD types,
					// so it makes no further change here.
					compoundRow.CompoundType = CompoundType.ISTD.ToString();
                    compoundRow.CurveFit = null;
                    compoundRow.CurveFitOrigin = null;
                    compoundRow.CurveFitWeight = null;
                }
			}
		}

        // sets default value for RelativeRetentionTimeMaximumPercentDeviation if non-null, else sets it to null
		private void ISTDCompoundIDChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (null != compoundRow)
			{
				// A default deviation is filled in only when none is set; removing the ISTD link
				// clears the deviation.
				if (false == compoundRow.IsISTDCompoundIDNull())
				{
					if (compoundRow.IsRelativeRetentionTimeMaximumPercentDeviationNull())
					{
						compoundRow.RelativeRetentionTimeMaximumPercentDeviation = OutlierConfig.RelativeRetentionTimeWindow;
					}
				}
				else
				{
					compoundRow["RelativeRetentionTimeMaximumPercentDeviation"] = System.DBNull.Value;
				}
			}
		}

        // updates qualifier limits
		private void QualifierLimitsChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetQualifierRow qualifierRow = e.Row as QuantitationDataSet.TargetQualifierRow;
			if (null != qualifierRow)
			{
				UpdateQualifierLimits(qualifierRow);
			}
		}

        // updates qualifier limits
		private void UncertantyModeChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = e.Row as QuantitationDataSet.TargetCompoundRow;
			if (null != compoundRow)
			{
				// A null mode leaves the qualifier limits as they were.
				if (false == compoundRow.IsUncertaintyRelativeOrAbsoluteNull())
				{
					QuantitationDataSet.TargetQualifierRow[] qualifierRows = compoundRow.GetTargetQualifierRows();
					foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in qualifierRows)
					{
						UpdateQualifierLimits(qualifierRow);
					}
				}
			}
		}

        // when changing a calibration level, clear Dilutions
		private void CalibrationLevelChangeEventHandler(object sender, DataColumnChangeEventArgs e)
		{
			QuantitationDataSet.CalibrationRow calRow = e.Row as QuantitationDataSet.CalibrationRow;
			if (null != calRow)
			{
				// Because this handles the Changing event, it runs before the new concentration is
				// stored and clears the parent compound's dilution pattern and highest
				// concentration on every concentration change.
				QuantitationDataSet.TargetCompoundRow compoundRow = calRow.TargetCompoundRowParent;
				if (null != compoundRow)
				{
					compoundRow.DilutionPattern = null;
					compoundRow["DilutionHighestConcentration"] = System.DBNull.Value;
				}
			}
		}
	} // end of class MethodDataSet
} // end of namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
