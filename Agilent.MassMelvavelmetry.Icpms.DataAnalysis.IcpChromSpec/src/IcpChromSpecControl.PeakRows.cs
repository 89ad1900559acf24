/*
 * Selects the peak and qualifier-peak rows that a chromatogram and spectrum control shows for the
 * current batch, sample and compound, and draws the control's panes. GetPeakRowsOfCompound reads
 * the current batch, sample and compound IDs from m_chromSpec and dispatches by pane type. The
 * target pane gets a single-compound Peak query. The full-time-range EIC pane gets a query over
 * every target compound picked by a mode-dependent filter, and those compounds' peaks are then
 * gathered one at a time. Filters are DataTable filter expressions built from Schema column names
 * and sorted by ascending retention time. DrawPanes draws each existing pane in a fixed order, and
 * some failed lookups return from the whole method, leaving later panes undrawn.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Windows.Forms;

	using Agilent.MassMelvavelmetry;
	using Agilent.MassMelvavelmetry.GUI;
    using Agilent.MassMelvavelmetry.DataAnalysis;
	using Agilent.MassMelvavelmetry.GUI.Plot;

	using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
	using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
	using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
    



    /// <summary>
    /// Summary description for IcpChromSpecControl.
    /// </summary>
	internal partial class IcpChromSpecControl : PlotControl
    {
        #region BinarySearch Method

        /// <summary>
        /// Recursive binary search for the index whose X value is closest to x within the inclusive
        /// range s..e, which requires X to ascend with index. An exact hit returns at once;
        /// otherwise the range halves until s and e are adjacent or equal, and the nearer of the
        /// two wins, with a tie going to e. Example: X = 1,3,5,7, x = 4, s = 0, e = 3: pick 1 (3
        /// &lt; 4) gives 1..3, pick 2 (5 &gt; 4) gives 1..2, both distances are 1, so 2 is
        /// returned. An x beyond either end yields that end's index.
        /// </summary>
        internal int FindIndex(IXYStore data, double x, int s, int e)
        {
            double findData, findDataEnd;
            if ((e - s) <= 1)
            {
                findData = data.GetX(s);
                findDataEnd = data.GetX(e);
                return ((Math.Abs(findData - x) < Math.Abs(findDataEnd - x)) ? s : e);
            }

            // The midpoint stays inside s..e and is kept as a bound in the next call, so the range
            // shrinks on each call until e - s is at most 1.
            int pick = (s + e) / 2;

            double pickData = data.GetX(pick);
            // Exact equality on doubles; values that differ only by rounding fall through to the
            // adjacent-pair comparison instead.
            if (pickData == x)
                return pick;
            else if (pickData > x)
                return FindIndex(data, x, s, pick);
            else // pickData < x
                return FindIndex(data, x, pick, e);
        }

        #endregion

        /// <summary>
        /// Returns the m/z of the first qualifier of the current compound that is marked AreaSum.
        /// It returns NaN when there is no current compound, the compound ID is negative, the
        /// control is in method editor mode, the compound row is not found or that qualifier has no
        /// m/z.
        /// </summary>
        private double GetAreaSumQualiferMZ()
        {
            if (m_chromSpec.m_currentCompundNull || m_chromSpec.m_currentCompundID < 0 || m_chromSpec.m_methodEditorMode)
                return double.NaN;

            QuantitationDataSet.TargetCompoundRow targetRow =
                m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID, m_chromSpec.m_currentSampleID, m_chromSpec.m_currentCompundID);

            double qualifierMZ = double.NaN;
            if (targetRow != null)
            {
                QuantitationDataSet.TargetQualifierRow[] rows = (QuantitationDataSet.TargetQualifierRow[])targetRow.GetChildRows("FK_TargetCompound_TargetQualifier");
                foreach (QuantitationDataSet.TargetQualifierRow qRow in rows)
                {
                    // Only the first AreaSum qualifier counts: if its m/z is null the loop stops
                    // and NaN is returned, even when a later AreaSum qualifier has an m/z.
                    if (!qRow.IsAreaSumNull() && qRow.AreaSum)
                    {
                        if (qRow.IsMZNull())
                            break;

                        qualifierMZ = qRow.MZ;
                        break;
                    }
                }
            }
            return qualifierMZ;
        }

        /// <summary>
        /// Returns peak rows for the current batch, sample and compound, sorted by ascending
        /// retention time, for the Target and FullTimeRangeEIC panes; any other pane type yields
        /// null. The compound row is looked up once and passed on, and the called builders read its
        /// IDs, so a null row is not handled here.
        /// </summary>
        internal QuantitationDataSet.PeakRow[] GetPeakRowsOfCompound(PaneType paneType)
        {
            QuantitationDataSet quantDataSet = m_chromSpec.m_currentDataSet;
            QuantitationDataSet.TargetCompoundRow targetRow = null;

            if (paneType == PaneType.Target
				|| paneType == PaneType.FullTimeRangeEIC)
            {
                targetRow = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID,
                                                m_chromSpec.m_currentSampleID,
                                                m_chromSpec.m_currentCompundID);
            }
            else
            {
                return null;
            }

            string filterString = String.Empty;
            string sortString = String.Format("{0} ASC", Schema.Peak.RetentionTime);

            if (paneType == PaneType.Target)
            {
                return GetPeakRowsForPeakPane(targetRow);
            }
			else if(paneType == PaneType.FullTimeRangeEIC)
            {
                return GetPeakRowsForFullRangeEIC(targetRow);
            }

            return null;
        }

        /// <summary>
        /// Gathers the peaks of every target compound matching the EIC pane filter, for example all
        /// compounds at the same m/z in the same batch and sample, skipping compounds that sum area
        /// with a qualifier. It makes two passes over the same compounds with the same filters: the
        /// first only counts peaks to size the array, and the second copies each compound's peaks
        /// in after the previous ones. Each compound's block is sorted by retention time, but the
        /// joined array is not re-sorted.
        /// </summary>
        private QuantitationDataSet.PeakRow[] GetPeakRowsForFullRangeEIC(QuantitationDataSet.TargetCompoundRow row)
        {
            string filterString = String.Empty;
            string sortString = String.Format("{0} ASC", Schema.Peak.RetentionTime);
            QuantitationDataSet quantDataSet = m_chromSpec.m_currentDataSet;
            // The compound set depends on editor mode, editor task and worktable tab, as chosen by
            // GetTargetCompoundFilterStringOfEICPane.
            filterString = GetTargetCompoundFilterStringOfEICPane(row);

            QuantitationDataSet.TargetCompoundRow[] TargetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])quantDataSet.TargetCompound.Select(filterString, sortString);

            // s accumulates the peak count of every included compound and becomes the result
            // length.
            int s = 0;
            foreach (QuantitationDataSet.TargetCompoundRow targetRow in TargetCompoundRows)
            {
                if (!IsAreaSumOfTargetAndQual(targetRow))
                {
                    // Outside the method editor the EIC peak-ID rules of GetFilterString apply;
                    // inside it, only batch, sample and compound ID are matched.
                    if (!m_chromSpec.m_methodEditorMode)
                        filterString = GetFilterString(PaneType.FullTimeRangeEIC, targetRow);
                    else
                        filterString = GetFilterStringInMethodEditor(targetRow, m_chromSpec.m_currentMethodEditTaskMode);
                    // A compound whose query throws IndexOutOfRangeException adds no peaks to the
                    // count.
                    try
                    {
                        QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])quantDataSet.Peak.Select(filterString, sortString);
                        s = s + peakRows.Length;
                    }
                    catch (System.IndexOutOfRangeException)
                    {
                    }
                }
            }

            // Sized from the first pass; the second pass must select the same rows, or CopyTo
            // could run past the end or leave null slots.
            QuantitationDataSet.PeakRow[] metch = new QuantitationDataSet.PeakRow[s];

            int noOfMetC = 0 ;
            // Same loop, same filters and same compound order as the counting pass, so each block
            // lands where the count expects it.
            foreach (QuantitationDataSet.TargetCompoundRow targetRow in TargetCompoundRows)
            {
                if (!IsAreaSumOfTargetAndQual(targetRow))
                {
                    if (!m_chromSpec.m_methodEditorMode)
                        filterString = GetFilterString(PaneType.FullTimeRangeEIC, targetRow);
                    else
                        filterString = GetFilterStringInMethodEditor(targetRow, m_chromSpec.m_currentMethodEditTaskMode);
                    try
                    {
                        QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])quantDataSet.Peak.Select(filterString, sortString);
                        // noOfMetC is the next free slot: for blocks of 3 and 2 peaks, the second
                        // block starts at index 3 and the total reaches 5, equal to s.
                        peakRows.CopyTo(metch, noOfMetC);
                        noOfMetC += peakRows.Length;
                        
                    }
                    catch (System.IndexOutOfRangeException)
                    {
                    }
                }
            }

            return metch;
        }

        /// <summary>
        /// True when baseline start, baseline end, integration start and integration end are all
        /// exactly zero; any nonzero value among the four makes it false.
        /// </summary>
        private bool IsSpecialPeakOfSumPeaksSetting(QuantitationDataSet.PeakRow peakRow)
        {
            if (peakRow.BaselineStart == 0
                && peakRow.BaselineEnd == 0
                && peakRow.IntegrationStartTime == 0
                && peakRow.IntegrationEndTime == 0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// True when any qualifier child row of the compound has AreaSum set and true. Qualifiers
        /// with a null AreaSum are skipped, and a compound with no qualifiers gives false. Unlike
        /// GetAreaSumQualiferMZ, the qualifier's m/z plays no part.
        /// </summary>
        private bool IsAreaSumOfTargetAndQual(QuantitationDataSet.TargetCompoundRow targetRow)
        {
            QuantitationDataSet.TargetQualifierRow[] rows = (QuantitationDataSet.TargetQualifierRow[])(targetRow).GetChildRows("FK_TargetCompound_TargetQualifier");
            bool isAreaSumOfTargetAndQual = false;
            foreach (QuantitationDataSet.TargetQualifierRow qRow in rows)
            {
                if (qRow.IsAreaSumNull())
                {
                    continue;
                }
                else
                {
                    if (qRow.AreaSum)
                    {
                        isAreaSumOfTargetAndQual = true;
                        break;
                    }
                }
            }
            return isAreaSumOfTargetAndQual;
        }

        /// <summary>
        /// Builds the TargetCompound filter choosing which compounds the full-time-range EIC pane
        /// gathers peaks for. Branches are tried in order, the first match wins, and when none
        /// matches an empty string is returned. Most branches match by m/z, so compounds sharing
        /// the row's m/z are grouped.
        /// </summary>
        private string GetTargetCompoundFilterStringOfEICPane(QuantitationDataSet.TargetCompoundRow row)
        {
            string filterString = String.Empty;
            // Method editor in the sum peak editor task selects every compound with the row's m/z
            // in the same batch and sample, whether or not it is flagged as used. Example: batch
            // 2, sample 5 and m/z 75 give the three equality terms with those values joined by
            // AND.
            if (m_chromSpec.m_methodEditorMode == true && m_chromSpec.m_currentMethodEditTaskMode == MethodEditTaskMode.SumPeakEditor)
            {
                filterString = String.Format(
                       "{0}={1} AND {2}={3} AND {4}={5}",
                       Schema.Batch.BatchID, row.BatchID,
                       Schema.Batch.SampleID, row.SampleID,
                       Schema.TargetCompound.MZ, row.MZ);
            }
            else if (m_chromSpec.m_methodEditorMode == false && m_dataNavigator.CurrentTab == WorktableTabKey.FullQuant)
            {
                // Outside the method editor on the full quant tab, the same m/z grouping applies,
                // limited to compounds whose full-quant used flag is true.
                filterString = String.Format(
                                    "{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                    Schema.Batch.BatchID, row.BatchID,
                                    Schema.Batch.SampleID, row.SampleID,
                                    Schema.TargetCompound.MZ, row.MZ,
                                    Schema.TargetCompound.FQUsedFlag, "true");
            }
            else if (m_chromSpec.m_methodEditorMode == true && m_chromSpec.m_currentMethodEditTaskMode == MethodEditTaskMode.SumPeakEditor)
            {
                filterString = String.Format(
                                    "{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                                    Schema.Batch.BatchID, row.BatchID,
                                    Schema.Batch.SampleID, row.SampleID,
                                    Schema.TargetCompound.MZ, row.MZ,
                                    Schema.TargetCompound.FQUsedFlag, "true");
            }
            else if (m_chromSpec.m_methodEditorMode == true && m_chromSpec.m_currentMethodEditTaskMode!=MethodEditTaskMode.SumPeakEditor && m_chromSpec.m_currentMethodEditTaskMode != MethodEditTaskMode.PeakChromatogramWindow)
            {
                // Any other method editor task except the peak chromatogram window selects only
                // the row's own compound, matched by compound ID.
                filterString = String.Format(
                    "{0}={1} AND {2}={3} AND {4}={5}",
                    Schema.Batch.BatchID, row.BatchID,
                    Schema.Batch.SampleID, row.SampleID,
                    Schema.TargetCompound.CompoundID, row.CompoundID);
            }
            else if (m_chromSpec.m_methodEditorMode == false && m_dataNavigator.CurrentTab == WorktableTabKey.SemiQuant || m_chromSpec.m_methodEditorMode == true && m_chromSpec.m_currentMethodEditTaskMode == MethodEditTaskMode.PeakChromatogramWindow)
            {
                // && binds tighter than ||, so this branch reads as (not in editor and on the
                // semi-quant tab) or (in editor and in the peak chromatogram window). Both cases
                // use m/z grouping with the semi-quant used flag.
                filterString = String.Format(
                       "{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                       Schema.Batch.BatchID, row.BatchID,
                       Schema.Batch.SampleID, row.SampleID,
                       Schema.TargetCompound.MZ, row.MZ,
                       Schema.TargetCompound.SQUsedFlag, "true");
            }
            return filterString;
        }

        /// <summary>
        /// Returns the current compound's peaks for the target pane, matched by batch, sample and
        /// compound ID with no peak-ID condition and sorted by ascending retention time. An
        /// IndexOutOfRangeException from the query yields null instead of an array, so callers see
        /// either null or a possibly empty array.
        /// </summary>
        private QuantitationDataSet.PeakRow[] GetPeakRowsForPeakPane(QuantitationDataSet.TargetCompoundRow row)
        {
            string filterString = String.Empty;
            string sortString = String.Format("{0} ASC", Schema.Peak.RetentionTime);
            QuantitationDataSet quantDataSet = m_chromSpec.m_currentDataSet;
            filterString = String.Format(
                            "{0}={1} AND {2}={3} AND {4}={5}",
                            Schema.Batch.BatchID, row.BatchID,
                            Schema.Batch.SampleID, row.SampleID,
                            Schema.TargetCompound.CompoundID, row.CompoundID);

            try
            {
                QuantitationDataSet.PeakRow[] peakRows = (QuantitationDataSet.PeakRow[])quantDataSet.Peak.Select(filterString, sortString);
                return peakRows;
            }
            catch (System.IndexOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the Peak filter for one compound. For the full-time-range EIC pane, a
        /// non-calibration sample whose compound has SumPeaksIntegWindow true selects every peak
        /// with a nonzero peak ID. Otherwise, including all calibration samples, only the peak with
        /// ID 0 is selected. Other pane types get no peak-ID term.
        /// </summary>
        private string GetFilterString(PaneType paneType, QuantitationDataSet.TargetCompoundRow targetRow)
        {
            if (targetRow == null)
                return string.Empty;

            bool isCalibSample = false;
            // The sample type comes from the parent batch row; a missing parent or a null type
            // leaves the sample treated as non-calibration.
            if ((targetRow.BatchRowParent != null) && !targetRow.BatchRowParent.IsSampleTypeNull())
            {
                isCalibSample = m_dataNavigator.IsCalibCaregorySample(targetRow.BatchRowParent.SampleType);
            }

            string filterString;
			if (paneType == PaneType.FullTimeRangeEIC)
            {
                // A null SumPeaksIntegWindow counts as false and falls through to the peak ID 0
                // filter.
                if (!isCalibSample && !targetRow.IsSumPeaksIntegWindowNull() && targetRow.SumPeaksIntegWindow)
                {
                    filterString = String.Format(
                    "{0}={1} AND {2}={3} AND {4}={5} AND {6} <> 0",
                    Schema.Batch.BatchID, targetRow.BatchID,
                    Schema.Batch.SampleID, targetRow.SampleID,
                    Schema.Peak.PeakCompoundID, targetRow.CompoundID,
                    Schema.Peak.PeakPeakID);
                }
                else
                {
                    filterString = String.Format(
                        "{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}",
                        Schema.Batch.BatchID, targetRow.BatchID,
                        Schema.Batch.SampleID, targetRow.SampleID,
                        Schema.Peak.PeakCompoundID, targetRow.CompoundID,
                        Schema.Peak.PeakPeakID, 0);
                }
            }
            else
            {
                filterString = String.Format(
                    "{0}={1} AND {2}={3} AND {4}={5}",
                    Schema.Batch.BatchID, targetRow.BatchID,
                    Schema.Batch.SampleID, targetRow.SampleID,
                    Schema.Peak.PeakCompoundID, targetRow.CompoundID);
            }

            return filterString;
        }

        /// <summary>
        /// Both branches build the same batch, sample and compound ID filter, so the task mode does
        /// not change the result and no peak-ID term is added.
        /// </summary>
        private string GetFilterStringInMethodEditor(QuantitationDataSet.TargetCompoundRow targetRow, MethodEditTaskMode metm)
        {
            string filterString = String.Empty;
            if (metm == MethodEditTaskMode.SumPeakEditor)
            {
                filterString = String.Format(
                    "{0}={1} AND {2}={3} AND {4}={5}",
                    Schema.Batch.BatchID, targetRow.BatchID,
                    Schema.Batch.SampleID, targetRow.SampleID,
                    Schema.Peak.PeakCompoundID, targetRow.CompoundID);
            }
            else
            {
                filterString = String.Format(
                    "{0}={1} AND {2}={3} AND {4}={5}",
                    Schema.Batch.BatchID, targetRow.BatchID,
                    Schema.Batch.SampleID, targetRow.SampleID,
                   Schema.Peak.PeakCompoundID, targetRow.CompoundID);
            }

            return filterString;
        }

        /// <summary>
        /// Get proper Qualifier Rows.
        /// </summary>
        internal QuantitationDataSet.PeakQualifierRow[] GetPeakQualifierRowsOftCompound(PaneType paneType)
        {
            // The Qualifier pane uses the current compound and the ISTDQualifier pane uses the
            // current ISTD compound; other pane types return null. The looked-up row is read
            // without a null check, so it must exist for these two panes.
            QuantitationDataSet quantDataSet = m_chromSpec.m_currentDataSet;
            QuantitationDataSet.TargetCompoundRow row = null;

            if (paneType == PaneType.Qualifier)
            {
                row = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID,
                                                                  m_chromSpec.m_currentSampleID,
                                                                  m_chromSpec.m_currentCompundID);
            }
            else if (paneType == PaneType.ISTDQualifier)
            {
                row = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID,
                                                                  m_chromSpec.m_currentSampleID,
                                                                  m_chromSpec.m_currentISTDCompoundID);
            }
            else
            {
                return null;
            }

            // Qualifier peaks are matched by batch, sample and compound ID and sorted by ascending
            // retention time; an IndexOutOfRangeException from the query yields null.
            string filterString = String.Format(
                                        "{0}={1} AND {2}={3} AND {4}={5}",
                                        Schema.Batch.BatchID, row.BatchID,
                                        Schema.Batch.SampleID, row.SampleID,
                                        Schema.TargetCompound.CompoundID, row.CompoundID);
            string sortString = String.Format("{0} ASC", Schema.Peak.RetentionTime);
            try
            {
                QuantitationDataSet.PeakQualifierRow[] peakQualifierRows = (QuantitationDataSet.PeakQualifierRow[])quantDataSet.PeakQualifier.Select(filterString, sortString);
                return peakQualifierRows;
            }
            catch (System.IndexOutOfRangeException)
            {
                return null;
            }
        }

        #region Draw Panes
        /// <summary>
        /// Draws every non-null pane field in a fixed order, each with its own number, data list,
        /// m/z and pane type, and most panes also get a comment drawn after the plot.
        /// Compound-bound chromatogram panes are skipped without a current compound, while the
        /// spectrum, TIC and full-time-range EIC panes are drawn regardless. Several lookups return
        /// from the whole method on failure, which leaves every pane after them undrawn.
        /// </summary>
        public void DrawPanes(List<DataNecessaryToPlot> dataFileList)
        {
            //
            // If drawanes when no batch, i will lead to the problem of draw all panes when select only ISTD in the Icpd View
            //
            if (!m_dataNavigator.PresentationState.HasBatch)
                return;

            if (m_targetPane != null && !m_chromSpec.m_currentCompundNull)
            {
                m_targetPane.Title.Text = ResICPChromSpec.TargetPaneTitleChromatogram;
                // The compound row is read without a null check here, unlike in the EIC branch
                // further down.
                QuantitationDataSet.TargetCompoundRow row = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID,
                                                                                                        m_chromSpec.m_currentSampleID,
                                                                                                        m_chromSpec.m_currentCompundID);
                // The m/z is truncated to an integer, so 75.9 becomes 75.
                int mz = (int)row.MZ;
                DrawChromatogram(m_targetPane, 1, dataFileList, mz, PaneType.Target);
                DrawComment(m_targetPane);
            }

            if (m_qualifierPane != null && !m_chromSpec.m_currentCompundNull)
            {
                m_qualifierPane.Title.Text = ResICPChromSpec.QualifierPaneTitle;
                DrawChromatogram(m_qualifierPane, 2, dataFileList, 0, PaneType.Qualifier);
                DrawComment(m_qualifierPane);
            }

            if (m_spectrumPane != null)
            {
                // Counts display and envelope mode come from the m_chromSpec settings at draw
                // time, so changing them takes effect on the next DrawPanes call.
                bool ReportAsCounts = m_chromSpec.ShowSpectrumInCount;
                bool EnvelopMode = m_chromSpec.SpectrumEnvelope;

                m_spectrumPane.Title.Text = ResICPChromSpec.SpectumPaneTitle;

                bool XunitAutoSet = true;

                // The spectrum x range is passed as 0 to 260 with automatic x-range set on, and
                // the ISTD spectrum pane below passes the same values.
                double XunitBegin = 0;
                double XunitEnd = 260;

                DrawSpectrumBase(m_spectrumPane,
                                3,
                                dataFileList,
                                1,
                                XunitBegin, //lock at 0 - 260 for now
                                XunitEnd, //lock at 0 - 260 for now
                                XunitAutoSet,
                                new List<string>(), 
                                EnvelopMode, 
                                ReportAsCounts, 
                                0, 
                                0,
								PaneType.TargetSpectrum);
                DrawComment(m_spectrumPane);
            }

            if (m_istdTargetPane != null && !m_chromSpec.m_currentCompundNull)
            {
                m_istdTargetPane.Title.Text = ResICPChromSpec.IstdTargetPaneTitleChromatogram;
                DrawChromatogram(m_istdTargetPane, 4, dataFileList, 0, PaneType.ISTD);
                DrawComment(m_istdTargetPane);
            }

            if (m_istdQualifierPane != null && !m_chromSpec.m_currentCompundNull)
            {
                m_istdQualifierPane.Title.Text = ResICPChromSpec.IstdQualifierPaneTitle;
                DrawChromatogram(m_istdQualifierPane, 5, dataFileList, 0, PaneType.ISTDQualifier);
                DrawComment(m_istdQualifierPane);
            }

            if (m_istdSpectrumPane != null)
            {
                bool ReportAsCounts = m_chromSpec.ShowSpectrumInCount;
                bool EnvelopMode = m_chromSpec.SpectrumEnvelope;
                m_istdSpectrumPane.Title.Text = ResICPChromSpec.IstdSpectumPaneTitle;
                // Same arguments as the target spectrum pane apart from the pane, its number and
                // the ISTDSpectrum pane type.
                DrawSpectrumBase(m_istdSpectrumPane, 6, dataFileList, 1, 0, 260, true, new List<string>(), EnvelopMode, ReportAsCounts, 0, 0, PaneType.ISTDSpectrum);
                DrawComment(m_istdSpectrumPane);
            }

			if (m_ticPane != null)
			{
			    m_ticPane.Title.Text = ResICPChromSpec.TicPaneTitle;
			    DrawChromatogram(m_ticPane, 7, dataFileList, 0, PaneType.TIC);
				DrawComment(m_ticPane);
			}

            if (m_methodEditorTicPane != null)
            {
                // The method editor TIC pane ignores dataFileList and plots one black,
                // target-flagged entry built from sample row 0 (schedule ID -1) of the method
                // setup session's integration standard data set.
                MethodSetupSession methodsetupSession = MethodSetupSession.GetInstance(m_dataNavigator.PresentationState.Context);
                BatchDataSet methodEditorBatch = methodsetupSession.IntegStdDataSet;
                m_methodEditorTicPane.Title.Text = ResICPChromSpec.TicPaneTitle;
                List<DataNecessaryToPlot> DataFileList = new List<DataNecessaryToPlot>();
                QuantitationDataSet.BatchRow BatchRow = methodEditorBatch.GetSampleRow(0, -1/*ScheduleID*/);

                // Returning here, rather than skipping only this pane, also leaves the
                // full-time-range EIC pane and every pane after it undrawn.
                if (BatchRow == null)
                    return;

                if (BatchRow.IsDataFileNameNull() || BatchRow.IsDataPathNameNull())
                    return;

                // Path and file name are joined with a backslash, so path Data and file S1 give
                // Data\S1.
                string dataFullPathName = BatchRow.DataPathName + "\\" + BatchRow.DataFileName;
                DataNecessaryToPlot dataFileName = new DataNecessaryToPlot();
                dataFileName.DataFullPathName = dataFullPathName;
                dataFileName.PlotColor = Color.Black;
                dataFileName.TargetCompound = true;
                DataFileList.Add(dataFileName);
                DrawChromatogram(m_methodEditorTicPane, 8, DataFileList, 0, PaneType.TIC);
            }

            if (m_fullTimeRangeEicPane != null)
            {
                int mz;
                // Without a current compound the EIC pane is still drawn, with m/z 0. A failed or
                // empty compound lookup instead returns from the method and skips the remaining
                // panes.
                if (!m_chromSpec.m_currentCompundNull)
                {
                    QuantitationDataSet.TargetCompoundRow row;
                    try
                    {
                        row = m_chromSpec.m_currentDataSet.GetCompoundRow(m_chromSpec.m_currentBatchID,
                                                                                                       m_chromSpec.m_currentSampleID,
                                                                                                       m_chromSpec.m_currentCompundID);
                    }
                    catch
                    {
                        return;
                    }
                    if (row == null)
                    {
                        return;
                    }     

                    mz = (int)row.MZ;
                }
                else
                {
                    mz = 0;
                }

				//Full Time Range
                DrawChromatogram(m_fullTimeRangeEicPane, 10, dataFileList, mz, PaneType.FullTimeRangeEIC);
                DrawComment(m_fullTimeRangeEicPane);
            }

            if (m_targetAndQualifierPane != null && !m_chromSpec.m_currentCompundNull)
            {
                // Combined target-and-qualifier panes pass m/z -1, while the single panes pass the
                // target's m/z or 0.
                DrawChromatogram(m_targetAndQualifierPane, 11, dataFileList, -1, PaneType.TargetAndQualifier);
                DrawComment(m_targetAndQualifierPane);
            }
            if (m_IstdAndQualifierPane != null && !m_chromSpec.m_currentCompundNull)
            {

                m_IstdAndQualifierPane.Title.Text = ResICPChromSpec.IstdAndQualifierPaneTitle;
                DrawChromatogram(m_IstdAndQualifierPane, 12, dataFileList, -1, PaneType.IstdAndQualifier);
                DrawComment(m_IstdAndQualifierPane);
            }

            if (m_methodEditorTargetAndQualifierPane != null && !m_chromSpec.m_currentCompundNull)
            {
                // Built the same way as the method editor TIC entry, from the integration standard
                // data set rather than dataFileList and with the same early returns, and no
                // comment is drawn for this pane.
                MethodSetupSession methodsetupSession = MethodSetupSession.GetInstance(m_dataNavigator.PresentationState.Context);
                BatchDataSet methodEditorBatch = methodsetupSession.IntegStdDataSet;
                QuantitationDataSet.BatchRow BatchRow = methodEditorBatch.GetSampleRow(0, -1/*ScheduleID*/);

                if (BatchRow == null)
                    return;

                if (BatchRow.IsDataFileNameNull() || BatchRow.IsDataPathNameNull())
                    return;

                string dataFullPathName = BatchRow.DataPathName + "\\" + BatchRow.DataFileName;
                DataNecessaryToPlot dataFileName = new DataNecessaryToPlot();
                dataFileName.DataFullPathName = dataFullPathName;
                dataFileName.PlotColor = Color.Black;
                dataFileName.TargetCompound = true;
                List<DataNecessaryToPlot> DataFileList = new List<DataNecessaryToPlot>();
                DataFileList.Add(dataFileName);

                
                m_methodEditorTargetAndQualifierPane.Title.Text = ResICPChromSpec.TargetAndQualifierPaneTitle;
                DrawChromatogram(m_methodEditorTargetAndQualifierPane, 13, DataFileList, -1, PaneType.TargetAndQualifier);
            }
 
        }



          #endregion //Draw Pane

    }
}
