/*
 * Builds and adjusts a method setup from an integration-standard batch. Compound chromatograms are
 * integrated into peak rows, and standard peaks are copied into the working batch data set as
 * method compounds, either by replacing compounds per m/z or by only updating retention times. The
 * same data set can also be reset for an analysis mode, and a qualifier's relative response can be
 * measured. The shared batchWideMethodRow.AnalysisMode chooses between Chromatogram and Timechart
 * paths. Edits follow one order: CreateTemporaryRows, ApplyMethodToSample, row edits,
 * ImportFromSample, then RemoveTemporaryRows in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;

using QT = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public partial class MethodSetupSession
	{

		/// <summary>
		/// Replaces one compound's peak rows with a fresh integration. The chromatogram is fetched
		/// in MassChromatographic units in Chromatogram mode and in Seconds otherwise. Old rows are
		/// removed first, so repeated calls do not pile up peaks. If the mode is neither
		/// Chromatogram nor Timechart, the old rows are still removed and nothing is added.
		/// </summary>
		private void IntegrateIntegrationStdFileImpl(BatchDataSet dataSet,
			short batchId, short sampleId, short compoundId)
		{
			short peakId;
			string filter;
			QT.PeakRow row;
			IChromatogram uv;
			QT.TargetCompoundRow elemRow = dataSet.GetCompoundRow(batchId, sampleId, compoundId);

			//integrate
			if (batchWideMethodRow.AnalysisMode == AnalysisMode.Chromatogram.ToString())
			{
				// The int cast truncates the m/z toward zero, so a value of 55.9 reads the
				// chromatogram for 55.
				uv = m_dataAccess.GetChromatogram((int)elemRow.MZ, DataUnit.MassChromatographic);
			}
			else
			{
				uv = m_dataAccess.GetChromatogram((int)elemRow.MZ, DataUnit.Seconds);
			}

			//delete the prev result
			filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
				batchId,
				sampleId,
				compoundId);
			// The matching rows are gathered into an array before removal, so the table is not
			// changed while it is being enumerated.
			QT.PeakRow[] rows = (QT.PeakRow[])dataSet.Peak.Select(filter);
			foreach (QT.PeakRow prevRow in rows)
			{
				dataSet.Peak.RemovePeakRow(prevRow);
			}

			IChromPeakList peaks;

			if (batchWideMethodRow.AnalysisMode == AnalysisMode.Chromatogram.ToString())
			{
				peaks = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.IntegratorFactory.GetIntegrator(elemRow).FindPeaks(uv);
				// Peak IDs run 0, 1, 2… in the order the integrator returns the peaks.
				peakId = 0;
				foreach (IChromPeak peak in peaks)
				{
					row = dataSet.Peak.NewPeakRow();
					row.BatchID = batchId;
					row.SampleID = sampleId;
					row.CompoundID = compoundId;
					row.PeakID = peakId;
					row.RetentionTime = peak.CenterX;
					row.Area = peak.Area;
					row.Height = peak.Height;
					row.Width = peak.Width;
					row.IntegrationStartTime = peak.StartX;
					row.IntegrationEndTime = peak.EndX;
					row.BaselineStart = peak.StartBaselineY;
					row.BaselineEnd = peak.EndBaselineY;
					dataSet.Peak.AddPeakRow(row);
					peakId++;
				}
			}
			else if (batchWideMethodRow.AnalysisMode == AnalysisMode.Timechart.ToString())
			{
				// Timechart integration writes its own peak rows into dataSet.
				TimeChartInteg.Integrate(elemRow, uv, dataSet);
			}

		}


		/// <summary>
		/// Rebuilds the method compounds of this batch and SampleID from the peaks found in the
		/// integration standard. With rtAndIntegOnly the existing compounds are kept and only
		/// retention times and integration settings are updated. Otherwise compounds are replaced
		/// per m/z, with one new compound for each standard peak. The compounds that were touched
		/// are integrated again at the end.
		/// </summary>
		public void ApplyIntegrationStdFileToMethod(short batchId, bool rtAndIntegOnly)
		{
			bool analysisModeIsTc = false;

			string filter;

			// Collects the compound IDs that are integrated again after the edits; if it stays
			// empty, no integration runs.
			List<short> addedCmpds = new List<short>();

			//Open IT Standard batch file and integrate
			BatchFile batchFile = context.BatchFiles[batchId];
			string filePath = batchFile.DataPath;

			// BatchWideMethodが取得できない問題対策
			filter = String.Format("BatchID={0}",
				batchId);
			// batches[0] assumes a Batch row exists for batchId; with none, indexing throws before
			// any temporary rows are created.
			QT.BatchRow[] batches = (QT.BatchRow[])
				context.BatchDataSet.Batch.Select(filter);

			//MODE TC Option
			if (batchWideMethodRow.AnalysisMode == AnalysisMode.Timechart.ToString())
			{
				analysisModeIsTc = true;
			}


			// In Timechart mode the RT-only option does nothing and returns before any rows are
			// touched.
			if (rtAndIntegOnly)
			{
				if (analysisModeIsTc)
				{
					return;
				}
			}


			// Created before the try so that the finally can always remove them, even when an edit
			// throws.
			CreateTemporaryRows(batches[0]);
			try
			{
				// QC handlers stay disconnected during the bulk edits and are reconnected in the
				// finally.
				this.ConnectQCEventHandlers(false);
				// Runs before the selects below, which read and edit the rows for this batch and
				// SampleID.
				context.BatchDataSet.ApplyMethodToSample(batchId, SampleID);

				//PKM - compare RTs of Standard and method
				bool rtSame;
				int ix;
				double mzNotFound;

				QT.TargetCompoundRow[] methodCompounds;
				QT.TargetCompoundRow[] stdCompounds;

				QT.PeakRow[] stdPeaks;

				QT.PeakRow peakRowAdded;

				QT.CalibrationRow[] calibrationRows;


				//PKM Option: this code block updates RTs while preserving the 'rest'(peak area/ngml etc) of the method
				if (rtAndIntegOnly)
				{
					List<double> mzAdded = new List<double>();
					rtSame = true;
					mzNotFound = 0.0;

					methodCompounds = (QT.TargetCompoundRow[])
						integStdContext.BatchDataSet.TargetCompound.Select();

					// A validation pass only, with no edits. For each standard compound, its peak
					// count must equal the number of active (FQUsedFlag) method compounds at the
					// same m/z. For example, two peaks at m/z 75 need two active m/z 75 rows; with
					// one row, the loop stops and records 75.
					foreach (QT.TargetCompoundRow methodrow in methodCompounds)
					//run over all elements with detected peaks
					{
						filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
							methodrow.BatchID,
							methodrow.SampleID,
							methodrow.CompoundID);
						stdPeaks = (QT.PeakRow[])integStdContext.BatchDataSet.Peak.Select(filter);

						filter = String.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND FQUsedFlag=true",
							batchId,
							SampleID,
							methodrow.MZ);		//Matching the Mz of std to that of method
						stdCompounds = (QT.TargetCompoundRow[])
							context.BatchDataSet.TargetCompound.Select(filter);


						//This condition may make it messy, if IT Std contains multiple peaks for some compounds
						if (stdPeaks.Length != stdCompounds.Length)
						{
							mzNotFound = methodrow.MZ;
							rtSame = false;
							break;
						}
					}

					if (rtSame)
					{
						// Pairs items by rank: the ix-th standard peak by ascending retention time
						// goes with the ix-th method compound by ascending MethodRetentionTime.
						// For peaks at 120 and 300 and method times of 118 and 310, the 118 row
						// becomes 120 and the 310 row becomes 300.
						foreach (QT.TargetCompoundRow methodrow in methodCompounds)
						{
							//Assuming Mz, Batch ID, Sample ID remains same, assigning values to current method from standard MH Chrom File
							filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
								methodrow.BatchID,
								methodrow.SampleID,
								methodrow.CompoundID);
							stdPeaks = (QT.PeakRow[])integStdContext.BatchDataSet.Peak.Select(filter,
								"RetentionTime ASC");

							filter = String.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND FQUsedFlag=true",
								batchId,
								SampleID,
								methodrow.MZ);

							stdCompounds = (QT.TargetCompoundRow[])
								context.BatchDataSet.TargetCompound.Select(filter,
								"MethodRetentionTime ASC");

							for (ix = 0; ix < stdPeaks.Length; ix++)
							{
								// The loop variable holds the standard's row and stdCompounds
								// holds the method's rows. Values therefore flow from standard to
								// method.
								if (!methodrow.IsIntegrationParametersNull())
								{
									// Integration parameters are only overwritten when the
									// standard has them. The three threshold fields below copy a
									// null as well.
									stdCompounds[ix].IntegrationParameters = methodrow.IntegrationParameters;
								}
								stdCompounds[ix].MethodRetentionTime = stdPeaks[ix].RetentionTime;

								if (!methodrow.IsPeakFilterThresholdNull())
								{
									stdCompounds[ix].PeakFilterThreshold = methodrow.PeakFilterThreshold;
								}
								else
								{
									stdCompounds[ix].SetPeakFilterThresholdNull();
								}
								if (!methodrow.IsPeakFilterThresholdValueNull())
								{
									stdCompounds[ix].PeakFilterThresholdValue = methodrow.PeakFilterThresholdValue;
								}
								else
								{
									stdCompounds[ix].SetPeakFilterThresholdValueNull();
								}
								if (!methodrow.IsThresholdNumberOfPeaksNull())
								{
									stdCompounds[ix].ThresholdNumberOfPeaks = methodrow.ThresholdNumberOfPeaks;
								}
								else
								{
									stdCompounds[ix].SetThresholdNumberOfPeaksNull();
								}

								addedCmpds.Add(stdCompounds[ix].CompoundID);

								// Each matched method compound receives copies of all of the
								// standard compound's peaks, not only the ix-th one, renumbered
								// from 0.
								short peakID_i = 0;
								foreach (QT.PeakRow stdpeakrow in stdPeaks)
								{
									peakRowAdded = context.BatchDataSet.Peak.NewPeakRow();
									// Copies every column by name, then overwrites the key columns
									// so that the copy belongs to this batch, SampleID and
									// compound.
									foreach (DataColumn peakCol in stdpeakrow.Table.Columns)
									{
										peakRowAdded[peakCol.ColumnName] = stdpeakrow[peakCol.ColumnName];
									}

									peakRowAdded.BatchID = batchId;
									peakRowAdded.SampleID = SampleID;
									peakRowAdded.CompoundID = stdCompounds[ix].CompoundID;
									peakRowAdded.PeakID = peakID_i;
									peakID_i++;
									context.BatchDataSet.Peak.AddPeakRow(peakRowAdded);
								}
							}
						}
					}
					else
					{
						// Thrown after the validation pass, before this branch edits any method
						// row; the finally still cleans up.
						throw new ApplicationCommandException(string.Format(Properties.Resources.Msg_CannotUpdateRT, mzNotFound));
					}
				}
				else
				// non-PKM block
				{

					// Clears FQUsedFlag on every current compound, so that only the compounds
					// recreated below end up active.
					filter = String.Format("BatchID={0} AND SampleID={1}",
						batchId,
						SampleID);
					QT.TargetCompoundRow[] rows_TC = (QT.TargetCompoundRow[])
						context.BatchDataSet.TargetCompound.Select(filter);
					foreach (QT.TargetCompoundRow row_TC in rows_TC)
					{
						row_TC.FQUsedFlag = false;
					}

					//remove Qualifier Info from setup ICPMethod
					calibrationRows = (QT.CalibrationRow[])
						context.BatchDataSet.Calibration.Select(filter);

					// Calibration rows at LevelID LevelCount and above are dropped, and lower
					// levels are kept. With a LevelCount of 5, levels 5 and up go.
					foreach (QT.CalibrationRow row_ca in calibrationRows)
					{
						//delete Qualifier and Custom columns
						if (row_ca.LevelID >= MethodSetupConfig.LevelCount)
						{
							context.BatchDataSet.Calibration.RemoveCalibrationRow(row_ca);
						}
					}

					//IT Standardから複数素含まれる素の抽出
					foreach (QT.TargetCompoundRow stdrow in integStdContext.BatchDataSet.TargetCompound)
					{
						filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
							stdrow.BatchID,
							stdrow.SampleID,
							stdrow.CompoundID);
						QT.PeakRow[] peakRows = (QT.PeakRow[])integStdContext.BatchDataSet.Peak.Select(filter);

						// Only standard compounds with at least one peak are carried over. Method
						// compounds at the m/z of a standard compound without peaks stay in place
						// but inactive.
						if (peakRows.Length > 0)
						{
							filter = String.Format("BatchID={0} AND SampleID={1} AND MZ={2}",
								batchId,
								SampleID,
								stdrow.MZ);
							QT.TargetCompoundRow[] methodrows = (QT.TargetCompoundRow[])
								context.BatchDataSet.TargetCompound.Select(filter);

							// Every method compound at this m/z is removed, active or not,
							// together with its child rows and QC analyte.
							foreach (QT.TargetCompoundRow methodrow in methodrows)
							{
								context.BatchDataSet.RemoveChildRows(
									new TargetCompoundRowId(methodrow.BatchID, methodrow.SampleID, methodrow.CompoundID));

								if (m_qcDataSetTool != null)
								{
									m_qcDataSetTool.RemoveQCAnalyte(methodrow.CompoundID);
								}

								context.BatchDataSet.TargetCompound.RemoveTargetCompoundRow(methodrow);
							}

							int qualifierIndex = 1;
							// One new compound is created per standard peak. With more than one
							// peak, the names get a suffix, such as Name(1) and Name(2); a single
							// peak keeps the plain name.
							foreach (QT.PeakRow peakRow in peakRows)
							{
								QT.TargetCompoundRow mcRow = context.BatchDataSet.TargetCompound.NewTargetCompoundRow();

								IcpInitTargetCompoundRow(mcRow);
								// The ID is taken before the row is added, and each earlier new
								// row is already in the table by then.
								mcRow.CompoundID = context.BatchDataSet.FindUnusedCompoundID(batchId, SampleID);
								addedCmpds.Add(mcRow.CompoundID);
								mcRow.MZ = stdrow.MZ;
								mcRow.TuneStep = stdrow.TuneStep;

								if (peakRows.Length > 1)
								{
									mcRow.CompoundName =
										String.Format("{0}({1})", stdrow.CompoundName, qualifierIndex);
								}
								else
								{
									mcRow.CompoundName = stdrow.CompoundName;
								}

								if (analysisModeIsTc)
								{
									// In Timechart mode the peak time is divided by 60, so 90
									// becomes 1.5, before it is stored as the method time.
									mcRow.MethodRetentionTime = peakRow.RetentionTime / 60.0;
								}
								else
								{
									mcRow.MethodRetentionTime = peakRow.RetentionTime;
								}

								// Integration and threshold settings are copied only when the
								// standard row has them; otherwise the values from
								// IcpInitTargetCompoundRow remain.
								if (!stdrow.IsIntegrationParametersNull())
								{
									mcRow.IntegrationParameters = stdrow.IntegrationParameters;
								}
								if (!stdrow.IsPeakFilterThresholdNull())
								{
									mcRow.PeakFilterThreshold = stdrow.PeakFilterThreshold;
								}
								if (!stdrow.IsPeakFilterThresholdValueNull())
								{
									mcRow.PeakFilterThresholdValue = stdrow.PeakFilterThresholdValue;
								}
								if (!stdrow.IsThresholdNumberOfPeaksNull())
								{
									mcRow.ThresholdNumberOfPeaks = stdrow.ThresholdNumberOfPeaks;
								}

								mcRow.BatchID = batchId;
								mcRow.SampleID = SampleID;
								mcRow.FQUsedFlag = true;
								mcRow.SQUsedFlag = true;

								// Only Chromatogram-style modes get the 10 percent minimum
								// reporting concentration; Timechart instead gets a retention-time
								// window built from the peak.
								if (!analysisModeIsTc)
								{
									mcRow.MinimumConcentrationToReport = MinConc.MinConc_10Percent.ToString();
								}

								if (analysisModeIsTc)
								{
									SetTimeChartRTWindow(mcRow, peakRow);
								}

								context.BatchDataSet.TargetCompound.AddTargetCompoundRow(mcRow);

								if (m_qcDataSetTool != null)
								{
									m_qcDataSetTool.AddQCAnalyte(mcRow.CompoundID, (int)mcRow.MZ, mcRow.TuneStep, mcRow.CompoundName, AddingMode.Replace);
								}


								//Adding Calib Rows / Level definitions
								AddDefaultCalibRows(mcRow, context.BatchDataSet, MethodSetupConfig.LevelCount);


								// Increments only after a compound is added, so the suffixes start
								// at 1.
								++qualifierIndex;

								// Each new compound gets copies of all of this standard compound's
								// peaks. Three peaks give three compounds with three peak rows
								// each.
								short peakID_i = 0;
								foreach (QT.PeakRow stdpeakrow in peakRows)
								{
									peakRowAdded = context.BatchDataSet.Peak.NewPeakRow();
									foreach (DataColumn peakCol in stdpeakrow.Table.Columns)
									{
										peakRowAdded[peakCol.ColumnName] = stdpeakrow[peakCol.ColumnName];
									}

									peakRowAdded.BatchID = batchId;
									peakRowAdded.SampleID = SampleID;
									peakRowAdded.CompoundID = mcRow.CompoundID;
									peakRowAdded.PeakID = peakID_i;
									peakID_i++;
									context.BatchDataSet.Peak.AddPeakRow(peakRowAdded);
								}
							}
						}
					}
				}

				// Runs while the temporary rows still exist, before the finally removes them.
				MethodDataSet.ImportFromSample(batchId, SampleID);
			}
			finally
			{
				// Cleanup runs in this order even after an exception: temporary rows are removed,
				// QC handlers are reconnected, and then the dummy qualifier is added.
				RemoveTemporaryRows(batches[0]);
				this.ConnectQCEventHandlers(true);
				AddDummyQualifier();
			}

			if (addedCmpds.Count > 0)
			{
				if (!rtAndIntegOnly)	// non-PKM
				{
					// Integration is done after the finally, so it sees the final compound set.
					IntegrateIntegrationStdFileForMethodDataSet(
						addedCmpds.ToArray(), batchId);
					//update also PrimaryView (External Calib of 'Time Chart(??)') graph, which otherwise retains old peaks from Time chart
					if (m_MethodChrom != null)
					{
						string fullPath = m_MethodChrom.DataFullPath;
						// The old navigator is disposed and rebuilt on the same path over
						// context.MethodDataSet, so the view drops the peaks it held before.
						m_MethodChrom.Dispose();
						m_MethodChrom = new MethodDataNavigator(fullPath, context.MethodDataSet, false);
					}
				}
				else
				{	//PKM Option
					if (rtAndIntegOnly) //PKM Option
					{
						IntegrateIntegrationStdFileForMethodDataSet(addedCmpds.ToArray(), batchId);
					}
				}
			}
		}


		public void UpdateRTByIntegrationStdFile(short batchId)
		{
		}


		/// <summary>
		/// Fix the method for the specified analysis mode.
		/// </summary>
		/// <param name="analysisMode">analysis mode to be fixed for</param>
		public void FixMethodForAnalysisMode(string analysisMode)
		{
			// The batch comes from the active batch, not from a parameter. batches[0] again
			// requires a matching Batch row. Unlike the integration-standard path, QC handlers
			// stay connected here.
			short givenBatchId = Analysis.BatchAnalysisContext.GetActiveBatch().BatchID;

			//set up Methods
			string filter = String.Format("BatchID={0}",
				givenBatchId);
			QT.BatchRow[] batches = (QT.BatchRow[])
				context.BatchDataSet.Batch.Select(filter);
			CreateTemporaryRows(batches[0]);

			try
			{
				context.BatchDataSet.ApplyMethodToSample(givenBatchId, SampleID);

				filter = String.Format("BatchID={0} AND SampleID={1}",
					givenBatchId,
					SampleID);
				QT.TargetCompoundRow[] rows_TC = (QT.TargetCompoundRow[])
					context.BatchDataSet.TargetCompound.Select(filter);
				// Each compound of the sample is reset for the mode, followed by its own
				// calibration rows.
				foreach (QT.TargetCompoundRow row_TC in rows_TC)
				{
					FixElemRowForAnalysisMode(row_TC, analysisMode);

					filter = String.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
						givenBatchId,
						SampleID,
						row_TC.CompoundID);
					QT.CalibrationRow[] calibrationRows = (QT.CalibrationRow[])
						context.BatchDataSet.Calibration.Select(filter);
					foreach (QT.CalibrationRow row_ca in calibrationRows)
					{
						FixCalibrationRowForAnalysisMode(row_ca, analysisMode);
					}
				}

				MethodDataSet.ImportFromSample(givenBatchId, SampleID);

			}
			finally
			{
				RemoveTemporaryRows(batches[0]);
			}

		}

		#region FixMethod

		/// <summary>
		/// The integration parameters are replaced by the mode default, or set to null when there
		/// is none. In Chromatogram mode the VIS flag is cleared, and an ISTD set to "VIS" is
		/// cleared together with its compound ID.
		/// </summary>
		private void FixElemRowForAnalysisMode(QT.TargetCompoundRow elemRow, string analysisMode)
		{
			string integstd = GetDefaultIntegParameters(analysisMode);
			if (integstd != null)
			{
				elemRow.IntegrationParameters = integstd;
			}
			else
			{
				elemRow.SetIntegrationParametersNull();
			}

			if (analysisMode == AnalysisMode.Chromatogram.ToString())
			{
				//reset VIS flag.
				if (!elemRow.IsVISFlagNull() && elemRow.VISFlag)
				{
					elemRow.VISFlag = false;
				}

				if (!elemRow.IsISTDMZNull() && elemRow.ISTDMZ == "VIS")
				{
					elemRow.SetISTDMZNull();
					elemRow.SetISTDCompoundIDNull();
				}
			}
		}

		/// <summary>
		/// Only Chromatogram mode changes calibration rows; other modes leave them as they are.
		/// </summary>
		private void FixCalibrationRowForAnalysisMode(QT.CalibrationRow calibRow, string analysisMode)
		{
			if (analysisMode == AnalysisMode.Chromatogram.ToString())
			{
				// A level concentration of -1.0 is reset to 0 in Chromatogram mode. Other
				// values are left unchanged.
				if (!calibRow.IsLevelConcentrationNull() && calibRow.LevelConcentration == -1.0)
				{
					calibRow.LevelConcentration = 0;
				}
			}
		}
		#endregion

		/// <summary>
		/// Stores the ratio on the target's qualifier attribute through an undoable command. Any
		/// result of 0 or less, including the -1 marker, is stored as null. default(short), which
		/// is 0, is passed as the qualifier index.
		/// </summary>
		public void CalculateQualifierRelativeResponse(short qualifierTargetCompoundId, short targetCompoundId)
		{
			double value = CalculateQualifierRelativeResponseImpl(qualifierTargetCompoundId, targetCompoundId);
			CommandBase cmd;

			if (value > 0)
			{
				cmd = new CmdSetMethodTargetQualifierAttribute(context,
					targetCompoundId, default(short), "RelativeResponse",
					value);
			}
			else
			{
				cmd = new CmdSetMethodTargetQualifierAttribute(context,
					targetCompoundId, default(short), "RelativeResponse",
					null);
			}

			cmd.Do();
		}


		/// <summary>
		/// Builds a retention-time window from the target's definition and takes the stored target
		/// peak closest to the method time within it. The qualifier's m/z chromatogram is then
		/// integrated and its closest in-window peak is picked. The ratio is qualifier over target,
		/// by height or by area.
		/// </summary>
		private double CalculateQualifierRelativeResponseImpl(short qualifierTargetCompoundId, short targetCompoundId)
		{
			IChromatogram uv;
			double left = 0;
			double right = 0;

			// -1 is the "no ratio" marker. It is returned when there is no chromatogram object,
			// when the mode is not Chromatogram, when no stored peak lies in the window,
			// or when the divisor is zero.
			double relativeResponse = -1;
			QT.TargetCompoundRow qualifierDef =
				FindCompoundById(qualifierTargetCompoundId);
			QT.TargetCompoundRow qualifiedDef =
				FindCompoundById(targetCompoundId);
			QT.PeakRow qualifiedPeakRow = null;
			IChromPeak qualifiedPeak = null;

			if (MethodDataSetChromObj == null)
			{
				return relativeResponse;
			}
			if (batchWideMethodRow.AnalysisMode != AnalysisMode.Chromatogram.ToString())
			{
				return relativeResponse;
			}


			//获取保留时间窗口
			if (qualifiedDef.RetentionTimeDeltaUnits == RTRecognitionWindowUnits.Percent.ToString())
			{
				// In Percent units, a method time of 10 with a left delta of 5 and a right delta
				// of 10 gives a window from 9.5 to 11. In absolute units, deltas of 0.2 and 0.3
				// give 9.8 to 10.3.
				left = qualifiedDef.MethodRetentionTime * ((100.0 - qualifiedDef.LeftRetentionTimeDelta) / 100.0);
				right = qualifiedDef.MethodRetentionTime * ((100.0 + qualifiedDef.RightRetentionTimeDelta) / 100.0);
			}
			else
			{
				left = qualifiedDef.MethodRetentionTime - qualifiedDef.LeftRetentionTimeDelta;
				right = qualifiedDef.MethodRetentionTime + qualifiedDef.RightRetentionTimeDelta;
			}


			//查找在窗口范围内最接近设定保留时间的峰面积或峰高
			QT.PeakRow[] peaks = qualifiedDef.GetPeakRowsByFK_TargetCompound_Peak();
			// The comparison is strict, so the first peak found wins a tie in distance.
			foreach (QT.PeakRow w in peaks)
			{
				if (w.RetentionTime >= left && w.RetentionTime <= right)
				{
					if (qualifiedPeakRow == null)
					{
						qualifiedPeakRow = w;
					}
					else
					{
						if (Math.Abs(w.RetentionTime - qualifiedDef.MethodRetentionTime)
							< Math.Abs(qualifiedPeakRow.RetentionTime - qualifiedDef.MethodRetentionTime))
						{
							qualifiedPeakRow = w;
						}
					}
				}

			}
			if (qualifiedPeakRow == null) return relativeResponse;

			// The chromatogram is the qualifier's m/z, but the integrator is built from the
			// target's definition, so both are integrated with the same settings.
			uv = m_dataAccess.GetChromatogram((int)qualifierDef.MZ, DataUnit.MassChromatographic);
			IChromPeakList peaks2 = IntegratorFactory.GetIntegrator(qualifiedDef).FindPeaks(uv);
			foreach (IChromPeak peakX in peaks2)
			{
				//查找在窗口范围内最接近目标物保留时间的峰
				if (peakX.CenterX >= left && peakX.CenterX <= right)
				{
					if (qualifiedPeak == null)
					{
						qualifiedPeak = peakX;
					}
					else
					{
						if (Math.Abs(peakX.CenterX - qualifiedDef.MethodRetentionTime)
							< Math.Abs(qualifiedPeak.CenterX - qualifiedDef.MethodRetentionTime))
						{
							qualifiedPeak = peakX;
						}
					}
				}
			}

			// A zero divisor leaves the value at -1, as does a missing qualifier peak.
			if (qualifiedDef.QuantitateByHeight)
			{
				if (qualifiedPeak != null && qualifiedPeakRow.Height != 0)
				{
					relativeResponse = qualifiedPeak.Height / qualifiedPeakRow.Height;
				}
			}
			else
			{
				if (qualifiedPeak != null && qualifiedPeakRow.Area != 0)
				{
					relativeResponse = qualifiedPeak.Area / qualifiedPeakRow.Area;
				}
			}
			return relativeResponse;
		}

		#region AddMethod


		public void IcpApplyMethodToAllSamples(short batchId, ref bool elemAdded)
		{
			// Passes no added rows and mode 0 to the shared implementation, which sets elemAdded
			// for the caller.
			IcpApplyMethodToAllSamplesImpl(batchId, ref elemAdded, null, 0);
		}


		public void IcpApplyMethodToAddedSamples(short batchId, QT.BatchRow[] addedSampleRow)
		{
			bool elemAdded = true;
			// Passes the added sample rows and mode 1. elemAdded starts as true, and whatever is
			// written back to it is discarded.
			IcpApplyMethodToAllSamplesImpl(batchId, ref elemAdded, addedSampleRow, 1);
		}


		#endregion AddMethod
	}
}
