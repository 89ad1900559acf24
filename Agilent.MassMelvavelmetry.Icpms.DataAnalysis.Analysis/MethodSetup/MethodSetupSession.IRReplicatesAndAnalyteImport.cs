/*
 * Fills the IRReplicate table for one batch sample and stores the averaged CPS, CPSRSD and
 * DetectorMode on the sample's IRDenominator rows. It finds the TargetCompound row that matches a
 * denominator's MZ and TuneStep and does not have IRUsedFlag set, then reads that compound's Peak
 * rows. Denominators with a real MZ take the peaks of one compound. Denominators whose MZ is -1
 * sum, per peak, the CPS of every isotope of the element named on their parent compound, and then
 * average those sums. CopyCPSToIRCompounRows gives each IRUsedFlag compound a copy of the matching
 * compound's peaks, and ImportAnalyte adds or updates TargetCompound rows from MassInfo entries
 * between creating and removing temporary rows. Element data and the symbol lookup are loaded into
 * static fields on first use and reused afterwards.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;



using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class MethodSetupSession
    {
        /// <summary>
        /// For each denominator of the sample whose MZ is set and is not -1, it finds the matching
        /// compound and writes one IRReplicate row per Peak row of that compound. It then stores
        /// the mean CPS, the RSD and the combined detector mode on the denominator. A denominator
        /// with no matching compound is skipped and keeps whatever CPS it already had.
        /// </summary>
        private static void CreateIRReplicateTableWithoutTotall(QuantitationDataSet DestinationDataSet, QuantitationDataSet.BatchRow DestinationSample)
        {

            string batchSampleFilter = string.Format("BatchID={0} AND SampleID={1}",
                DestinationSample.BatchID,
                DestinationSample.SampleID);

            // The cast works because a generated typed table builds its Select result array with
            // its own typed row type.
            QuantitationDataSet.IRDenominatorRow[] DenominatorRows
                = (QuantitationDataSet.IRDenominatorRow[])DestinationDataSet.IRDenominator.Select(batchSampleFilter);


            foreach (QuantitationDataSet.IRDenominatorRow denominatorRow in DenominatorRows)
            {
                // An MZ of -1 marks a denominator handled by CreateIRReplicateTableForTotall, and
                // a null MZ is skipped as well.
                if (!denominatorRow.IsMZNull() && denominatorRow.MZ != -1)
                {
                    // TuneStep comes from the denominator's parent compound. The IRUsedFlag clause
                    // accepts a null or false flag, so IR compounds are never chosen as the
                    // source.
                    batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND (ISNULL(IRUsedFlag,-1)=-1 OR IRUsedFlag=False)",
                        denominatorRow.BatchID,
                        denominatorRow.SampleID,
                        denominatorRow.MZ,
                        denominatorRow.TargetCompoundRowParent.TuneStep);

                    QuantitationDataSet.TargetCompoundRow[] TargetCompoundRows
                        = (QuantitationDataSet.TargetCompoundRow[])DestinationDataSet.TargetCompound.Select(batchSampleFilter);
                    // Without a source compound, nothing is written for this denominator and its
                    // CPS, CPSRSD and DetectorMode stay unchanged.
                    if (TargetCompoundRows.Length == 0)
                        continue;

                    // Trace output only. If several compounds share this MZ and TuneStep, only the
                    // first one returned by Select is used.
                    Debug.WriteLine("Set ["
                        + TargetCompoundRows[0].CompoundName
                        + "] (" + TargetCompoundRows[0].MZ
                        + ") as used for [" + denominatorRow.TargetCompoundRowParent.CompoundName
                        + "] (" + denominatorRow.TargetCompoundRowParent.MZ
                        + ") as IS element");

                    // Peaks are selected by the source compound's ID, while BatchID and SampleID
                    // come from the denominator.
                    batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        denominatorRow.BatchID,
                        denominatorRow.SampleID,
                        TargetCompoundRows[0].CompoundID);

                    QuantitationDataSet.PeakRow[] PeakRows
                        = (QuantitationDataSet.PeakRow[])DestinationDataSet.Peak.Select(batchSampleFilter);

                    // Running sum and sum of squares, used for the mean and the sample standard
                    // deviation.
                    double total = 0;
                    int count = 0;
                    double sum2 = 0, sd = 0;

                    List<string> detectorModeList = new List<string>();

                    foreach (QuantitationDataSet.PeakRow peakRow in PeakRows)
                    {
                        // ReplicateID holds the PeakID, so each peak maps to one replicate row per
                        // denominator. An existing row is reused, so calling this again updates
                        // rows in place instead of duplicating them.
                        batchSampleFilter = "BatchID={0} AND SampleID={1} AND CompoundID={2} AND DenominatorID={3} AND ReplicateID={4}";
                        batchSampleFilter = string.Format(batchSampleFilter,
                            denominatorRow.BatchID,
                            denominatorRow.SampleID,
                            denominatorRow.CompoundID,
                            denominatorRow.DenominatorID,
                            peakRow.PeakID
                            );

                        QuantitationDataSet.IRReplicateRow[] outputRows
                            = (QuantitationDataSet.IRReplicateRow[])DestinationDataSet.IRReplicate.Select(batchSampleFilter);
                        QuantitationDataSet.IRReplicateRow irReplicateOutputRows;
                        // NewRow only creates a detached row. It joins the table only through
                        // AddIRReplicateRow below.
                        if (outputRows.Length == 0)
                            irReplicateOutputRows = DestinationDataSet.IRReplicate.NewRow() as QuantitationDataSet.IRReplicateRow;
                        else
                            irReplicateOutputRows = outputRows[0];

                        // Key columns are written on reused rows too. For a reused row they
                        // already hold these values, because the row was found through the same
                        // filter.
                        irReplicateOutputRows.BatchID = denominatorRow.BatchID;
                        irReplicateOutputRows.SampleID = denominatorRow.SampleID;
                        irReplicateOutputRows.CompoundID = denominatorRow.CompoundID;
                        irReplicateOutputRows.DenominatorID = denominatorRow.DenominatorID;
                        irReplicateOutputRows.ReplicateID = peakRow.PeakID;
                        irReplicateOutputRows.CPS = peakRow.CPS;
                        irReplicateOutputRows.DetectorMode = peakRow.DetectorMode;
                        // Every peak's mode is collected here, with no null check, unlike the
                        // other averaging loops.
                        detectorModeList.Add(peakRow.DetectorMode);

                        if (outputRows.Length == 0)
                            DestinationDataSet.IRReplicate.AddIRReplicateRow(irReplicateOutputRows);

                        // Each CPS is rounded to two decimals before it is summed, so the mean and
                        // SD come from rounded values, while the replicate row keeps full
                        // precision. For example, 1234.567 contributes 1234.57.
                        total += Math.Round(irReplicateOutputRows.CPS, 2);
                        sum2 += Math.Round(irReplicateOutputRows.CPS, 2) * Math.Round(irReplicateOutputRows.CPS, 2);

                        count++;
                    }
                    if (count > 0)
                    {
                        // For a single peak, the mean is simply that peak's rounded CPS.
                        denominatorRow.CPS = total / count;

                        DetectorMode detectorMode = CalculateDetectorMode(detectorModeList.ToArray());
                        denominatorRow.DetectorMode = detectorMode.ToString();

                        // Sample SD from the sums: sqrt((sum2 - total²/n)/(n-1)). For CPS values
                        // 100 and 110: total 210, sum2 22100, 210²/2 = 22050, so the SD is
                        // sqrt(50/1) ≈ 7.07. The mean is 105, giving a CPSRSD of about 6.73.
                        if (count > 1)
                            sd = Math.Sqrt((sum2 - total * total / count) / (count - 1));
                        else
                            sd = 0;
                        // With a zero mean, CPSRSD is not assigned and keeps its previous value,
                        // which avoids dividing by zero.
                        if (denominatorRow.CPS != 0)
                            denominatorRow.CPSRSD = sd / denominatorRow.CPS * 100;
                    }
                    else
                    {
                        // With no peaks, CPS and RSD are cleared, while DetectorMode keeps its
                        // previous value.
                        denominatorRow.SetCPSNull();
                        denominatorRow.SetCPSRSDNull();
                    }
                }
            }
        }

        /// <summary>
        /// Handles denominators whose MZ is -1 in two passes. The first pass writes one IRReplicate
        /// row per peak of the matched compound. Its CPS is the sum, over all isotopes of the
        /// element named on the parent compound, of the CPS of the peak with the same PeakID. The
        /// second pass averages those replicate rows into the denominator. The passes are kept
        /// apart so that all replicate rows exist before any averaging starts.
        /// </summary>
        private static void CreateIRReplicateTableForTotall(QuantitationDataSet DestinationDataSet, QuantitationDataSet.BatchRow DestinationSample)
        {


            string batchSampleFilter =
                string.Format("BatchID={0} AND SampleID={1}",
                DestinationSample.BatchID,
                DestinationSample.SampleID);

            QuantitationDataSet.IRDenominatorRow[] DenominatorRows
                = (QuantitationDataSet.IRDenominatorRow[])DestinationDataSet.IRDenominator.Select(batchSampleFilter);
            QuantitationDataSet.IRReplicateRow[] replicateRows;

            foreach (QuantitationDataSet.IRDenominatorRow denominatorRow in DenominatorRows)
            {
                if (!denominatorRow.IsMZNull() && denominatorRow.MZ == -1)
                {

                    // The denominator's own MZ is -1, so the parent compound's MZ is used to find
                    // the source compound.
                    batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND (ISNULL(IRUsedFlag,-1)=-1 OR IRUsedFlag=False)",
                        denominatorRow.BatchID,
                        denominatorRow.SampleID,
                        denominatorRow.TargetCompoundRowParent.MZ,
                        denominatorRow.TargetCompoundRowParent.TuneStep);

                    QuantitationDataSet.TargetCompoundRow[] TargetCompoundRows
                        = (QuantitationDataSet.TargetCompoundRow[])DestinationDataSet.TargetCompound.Select(batchSampleFilter);
                    if (TargetCompoundRows.Length == 0)
                        continue;

                    Debug.WriteLine("Set ["
                        + TargetCompoundRows[0].CompoundName
                        + "] (" + TargetCompoundRows[0].MZ
                        + ") as used for [" + denominatorRow.TargetCompoundRowParent.CompoundName
                        + "] (" + denominatorRow.TargetCompoundRowParent.MZ
                        + ") as IS element");

                    // The source compound's peaks set which PeakIDs get a replicate row. Unlike
                    // the other method, BatchID and SampleID are taken from the matched compound.
                    batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                        TargetCompoundRows[0].BatchID,
                        TargetCompoundRows[0].SampleID,
                        TargetCompoundRows[0].CompoundID);

                    QuantitationDataSet.PeakRow[] PeakRows
                        = (QuantitationDataSet.PeakRow[])DestinationDataSet.Peak.Select(batchSampleFilter);

                    List<Isotope> isotope_list = new List<Isotope>();
                    // The element name is read from the parent row reached through the
                    // FK_TargetCompound_IRDenominator relation. It falls back to an empty string
                    // when the column is null.
                    DataRelation relation = DestinationDataSet.Relations["FK_TargetCompound_IRDenominator"];
                    QuantitationDataSet.TargetCompoundRow targetCompoundRowIRD = denominatorRow.GetParentRow(relation) as QuantitationDataSet.TargetCompoundRow;
                    string IrElem = string.Empty;
                    if (!targetCompoundRowIRD.IsIRElementNameNull())
                    {
                        IrElem = targetCompoundRowIRD.IRElementName;
                    }
                    // The element is looked up at index (atomic number - 1). An unknown or empty
                    // name gives -1 and so index -2, and that exception is swallowed along with
                    // any other. The isotope list then stays empty, and each replicate gets CPS 0
                    // with an Undefined mode.
                    try
                    {
                        foreach (Isotope irEleIsotpe in ElementData[GetAtomicNumber(IrElem) - 1].Isotopes)
                        {
                            isotope_list.Add(irEleIsotpe);
                        }
                    }
                    catch { }

                    // One pass per peak of the source compound. Each pass produces one replicate
                    // row keyed by that peak's PeakID.
                    foreach (QuantitationDataSet.PeakRow peakRow in PeakRows)
                    {
                        // total is a per-replicate sum over isotopes and is reset for every peak.
                        // It is not an average.
                        double total = 0;
                        List<string> detectorModeList = new List<string>();
                        foreach (Isotope cur_Isotope in isotope_list)
                        {
                            // For each isotope, the non-IR compound at that isotope's mass and at
                            // the peak's tune step is looked up.
                            batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND (ISNULL(IRUsedFlag,-1)=-1 OR IRUsedFlag=False)",
                                peakRow.BatchID,
                                peakRow.SampleID,
                                cur_Isotope.Mass,
                                peakRow.TargetCompoundRowParent.TuneStep);

                            TargetCompoundRows
                                = (QuantitationDataSet.TargetCompoundRow[])DestinationDataSet.TargetCompound.Select(batchSampleFilter);
                            // Exactly one match is required. A missing compound or an ambiguous
                            // one contributes nothing to the sum.
                            if (TargetCompoundRows.Length == 1)
                            {

                                batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND PeakID={3}",
                                    TargetCompoundRows[0].BatchID,
                                    TargetCompoundRows[0].SampleID,
                                    TargetCompoundRows[0].CompoundID,
                                    peakRow.PeakID
                                    );

                                // The peak data should be in the destination Peak Data set

                                QuantitationDataSet.PeakRow[] dstPeakRows
                                    = (QuantitationDataSet.PeakRow[])DestinationDataSet.Peak.Select(batchSampleFilter);
                                // For example, two isotopes whose peaks with this PeakID have CPS
                                // 900 and 400 give a replicate CPS of 1300. A null CPS or a null
                                // mode is left out.
                                if (dstPeakRows.Length == 1)
                                {
                                    if (!dstPeakRows[0].IsCPSNull())
                                    {
                                        total += dstPeakRows[0].CPS;
                                    }
                                    if (!dstPeakRows[0].IsDetectorModeNull())
                                    {
                                        detectorModeList.Add(dstPeakRows[0].DetectorMode);
                                    }
                                }
                            }
                        }

                        // The same key scheme as in the other method: PeakID becomes ReplicateID,
                        // and an existing row is reused rather than duplicated.
                        batchSampleFilter = "BatchID={0} AND SampleID={1} AND CompoundID={2} AND DenominatorID={3} AND ReplicateID={4}";
                        batchSampleFilter = string.Format(batchSampleFilter,
                            denominatorRow.BatchID,
                            denominatorRow.SampleID,
                            denominatorRow.CompoundID,
                            denominatorRow.DenominatorID,
                            peakRow.PeakID
                            );

                        replicateRows
                            = (QuantitationDataSet.IRReplicateRow[])DestinationDataSet.IRReplicate.Select(batchSampleFilter);
                        QuantitationDataSet.IRReplicateRow irReplicateRowNew;
                        if (replicateRows.Length == 0)
                            irReplicateRowNew = DestinationDataSet.IRReplicate.NewRow() as QuantitationDataSet.IRReplicateRow;
                        else
                            irReplicateRowNew = replicateRows[0];
                        irReplicateRowNew.BatchID = denominatorRow.BatchID;
                        irReplicateRowNew.SampleID = denominatorRow.SampleID;
                        irReplicateRowNew.CompoundID = denominatorRow.CompoundID;
                        irReplicateRowNew.DenominatorID = denominatorRow.DenominatorID;
                        irReplicateRowNew.ReplicateID = peakRow.PeakID;
                        // The CPS is zero when no isotope matched for this peak.
                        irReplicateRowNew.CPS = total;
                        // An empty mode list yields DetectorMode.Undefined.
                        DetectorMode detectorMode = CalculateDetectorMode(detectorModeList.ToArray());
                        irReplicateRowNew.DetectorMode = detectorMode.ToString();

                        if (replicateRows.Length == 0)
                            DestinationDataSet.IRReplicate.AddIRReplicateRow(irReplicateRowNew);

                    }

                }
            }

            // The second pass selects the denominators again and averages the replicate rows that
            // the first pass created or updated.
            batchSampleFilter =
                string.Format("BatchID={0} AND SampleID={1}",
                DestinationSample.BatchID,
                DestinationSample.SampleID);

            DenominatorRows = (QuantitationDataSet.IRDenominatorRow[])DestinationDataSet.IRDenominator.Select(batchSampleFilter);

            foreach (QuantitationDataSet.IRDenominatorRow denominatorRow in DenominatorRows)
            {
                if (!denominatorRow.IsMZNull() && denominatorRow.MZ == -1)
                {

                    batchSampleFilter = "BatchID={0} AND SampleID={1} AND CompoundID={2} AND DenominatorID={3}";
                    batchSampleFilter = string.Format(batchSampleFilter,
                        denominatorRow.BatchID,
                        denominatorRow.SampleID,
                        denominatorRow.CompoundID,
                        denominatorRow.DenominatorID
                        );

                    // This takes every replicate row of the denominator, whatever its ReplicateID,
                    // not only those touched in this call.
                    replicateRows = (QuantitationDataSet.IRReplicateRow[])DestinationDataSet.IRReplicate.Select(batchSampleFilter);

                    double total = 0;
                    int count = 0;
                    double sum2 = 0, sd = 0;

                    List<string> detectorModeList = new List<string>();

                    foreach (QuantitationDataSet.IRReplicateRow replicateRow in replicateRows)
                    {
                        // The same rounding and sum-of-squares SD as in
                        // CreateIRReplicateTableWithoutTotall, applied here to the summed
                        // replicate CPS values.
                        total += Math.Round(replicateRow.CPS, 2);
                        sum2 += Math.Round(replicateRow.CPS, 2) * Math.Round(replicateRow.CPS, 2);
                        if (!replicateRow.IsDetectorModeNull())
                        {
                            detectorModeList.Add(replicateRow.DetectorMode);
                        }

                        count++;
                    }
                    if (count > 0)
                    {
                        denominatorRow.CPS = total / count;
                        DetectorMode detectorMode = CalculateDetectorMode(detectorModeList.ToArray());
                        denominatorRow.DetectorMode = detectorMode.ToString();
                        if (count > 1)
                            sd = Math.Sqrt((sum2 - total * total / count) / (count - 1));
                        else
                            sd = 0;
                        // A zero mean leaves CPSRSD unassigned.
                        if (denominatorRow.CPS != 0)
                            denominatorRow.CPSRSD = sd / denominatorRow.CPS * 100;
                    }
                    else
                    {
                        // No replicate rows: CPS and RSD become null, while DetectorMode is left
                        // as it was.
                        denominatorRow.SetCPSNull();
                        denominatorRow.SetCPSRSDNull();
                    }
                }
            }
        }

        #region Some Helper methods

        /// <summary>
        /// Reads the element database on the first access and caches the array in a static field,
        /// so every later call returns the same array without reading again.
        /// </summary>
        private static ElementData[] ElementData
        {
            get
            {
                if (m_elmentDataList == null)
                {
                    IcpElemDatabase elemDb = new IcpElemDatabase();
                    elemDb.Read();
                    m_elmentDataList = elemDb.ElementArray;
                }
                return m_elmentDataList;
            }
        }

        /// <summary>
        /// Built once from ElementData, mapping SymbolName to AtomicNumber with the default
        /// case-sensitive comparer. Dictionary.Add throws if two elements share a symbol.
        /// </summary>
        private static Dictionary<string, int> SymbolAtomicData
        {
            get
            {
                if (m_symbolAtomicDict == null)
                {
                    m_symbolAtomicDict = new Dictionary<string, int>();
                    foreach (ElementData elt in ElementData)
                    {
                        m_symbolAtomicDict.Add(elt.SymbolName, elt.AtomicNumber);
                    }
                }
                return m_symbolAtomicDict;
            }
        }

        /// <summary>
        /// Returns -1 for any symbol that is not in the map, including the empty string. A null
        /// symbol makes ContainsKey throw ArgumentNullException.
        /// </summary>
        private static int GetAtomicNumber(string symbolName)
        {
            if (!SymbolAtomicData.ContainsKey(symbolName))
            {
                return -1;
            }

            return SymbolAtomicData[symbolName];
        }

        /// <summary>
        /// Folds detector mode strings into one value. An empty input or all-Undefined input gives
        /// Undefined. Text that is not a valid mode name counts as Either. Once the result is
        /// Either or MixedPulseAnalog it never changes. CountPerSecond meeting Analog, in either
        /// order, gives MixedPulseAnalog. Otherwise each defined mode replaces the previous one, so
        /// the last one wins. Examples: ["Analog","Undefined"] → Analog;
        /// ["CountPerSecond","Analog"] → MixedPulseAnalog; ["bad","Analog"] → Either.
        /// </summary>
        private static DetectorMode CalculateDetectorMode(string[] detectorModes)
        {
            if (detectorModes.Length == 0)
            {
                return DetectorMode.Undefined;
            }

            DetectorMode mode = DetectorMode.Undefined;
            foreach (string oneMode in detectorModes)
            {
                DetectorMode current;
                try
                {
                    // The parse ignores case, so "analog" and "Analog" both give the same value.
                    current = (DetectorMode)Enum.Parse(typeof(DetectorMode), oneMode, true);
                }
                catch
                {
                    current = DetectorMode.Either;
                }

                // Either and MixedPulseAnalog are terminal, so later entries are not examined
                // against them.
                if ((mode != DetectorMode.Either) && (mode != DetectorMode.MixedPulseAnalog))
                {
                    if (((mode == DetectorMode.CountPerSecond) || (mode == DetectorMode.Analog))
                        && ((current == DetectorMode.CountPerSecond) || (current == DetectorMode.Analog))
                        && (mode != current))
                    {
                        mode = DetectorMode.MixedPulseAnalog;
                        // continue skips the assignment below, so the mixed result is not
                        // overwritten by current.
                        continue;
                    }

                    // Undefined entries never overwrite a mode that has already been found.
                    if (current != DetectorMode.Undefined)
                    {
                        mode = current;
                    }
                }
            }

            return mode;

        }

        /// <summary>
        /// Appends a copy of each current row of irdTable to mds.IRDenominator, copying value by
        /// value for each column name of the destination table. Every destination column must also
        /// exist in the source table, or the DataRow indexer throws.
        /// </summary>
        private static void ResotoreIRDenominator(MethodDataSet mds, QuantitationDataSet.IRDenominatorDataTable irdTable)
        {
            DataRow[] drArray = irdTable.Select();
            foreach (DataRow drOld in drArray)
            {
                DataRow drNew = mds.IRDenominator.NewRow();
                foreach (DataColumn dc in mds.IRDenominator.Columns)
                {
                    string colName = dc.ColumnName;
                    drNew[colName] = drOld[colName];
                }
                mds.IRDenominator.Rows.Add(drNew);
            }
        }

        #endregion

        /// <summary>
        /// For each compound of the sample that has IRUsedFlag set, it finds the non-IR compound
        /// with the same MZ and TuneStep and deletes the IR compound's own Peak rows. It then adds
        /// copies of the other compound's peaks under the IR compound's ID and stores their mean,
        /// SD and combined mode on the IR compound.
        /// </summary>
        public static void CopyCPSToIRCompounRows(QuantitationDataSet DestinationDataSet, QuantitationDataSet.BatchRow DestinationSample)
        {
            // IRUsedFlag=True matches only rows whose flag is true. Rows with a null flag are
            // excluded.
            string batchSampleFilter =
                  string.Format("BatchID={0} AND SampleID={1} AND IRUsedFlag=True",
                  DestinationSample.BatchID,
                  DestinationSample.SampleID);

            QuantitationDataSet.TargetCompoundRow[] TargetCompoundIrRows
                = (QuantitationDataSet.TargetCompoundRow[])DestinationDataSet.TargetCompound.Select(batchSampleFilter);


            foreach (QuantitationDataSet.TargetCompoundRow irRow in TargetCompoundIrRows)
            {
                batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3} AND (ISNULL(IRUsedFlag,-1)=-1 OR IRUsedFlag=False)",
                    DestinationSample.BatchID,
                    DestinationSample.SampleID,
                    irRow.MZ,
                    irRow.TuneStep);

                QuantitationDataSet.TargetCompoundRow[] TargetCompoundRows
                    = (QuantitationDataSet.TargetCompoundRow[])DestinationDataSet.TargetCompound.Select(batchSampleFilter);
                // If there is no source compound, the IR compound keeps its existing peaks and
                // values.
                if (TargetCompoundRows.Length == 0)
                    continue;


                batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                    DestinationSample.BatchID,
                    DestinationSample.SampleID,
                    irRow.CompoundID);

                // Old peaks are removed before copying, so calling this again replaces the copies
                // instead of adding a second set.
                QuantitationDataSet.PeakRow[] PeakRowsToBeDel
                    = (QuantitationDataSet.PeakRow[])DestinationDataSet.Peak.Select(batchSampleFilter);
                foreach (QuantitationDataSet.PeakRow row in PeakRowsToBeDel)
                    DestinationDataSet.Peak.RemovePeakRow(row);

                double total = 0;
                int count = 0;
                double sum2 = 0, sd = 0;

                batchSampleFilter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2}",
                    DestinationSample.BatchID,
                    DestinationSample.SampleID,
                    TargetCompoundRows[0].CompoundID);

                // The source peaks are taken into an array before copying. The copies carry the IR
                // compound's ID, so they never show up in this selection.
                QuantitationDataSet.PeakRow[] PeakRows
                    = (QuantitationDataSet.PeakRow[])DestinationDataSet.Peak.Select(batchSampleFilter);

                List<string> detectorModeList = new List<string>();
                foreach (QuantitationDataSet.PeakRow peakRow in PeakRows)
                {
                    // Every column is copied, and then CompoundID is overwritten so that the copy
                    // belongs to the IR compound.
                    QuantitationDataSet.PeakRow peakRow1 = DestinationDataSet.Peak.NewPeakRow();
                    foreach (DataColumn col in peakRow.Table.Columns)
                    {
                        peakRow1[col.ColumnName] = peakRow[col.ColumnName];
                    }
                    peakRow1.CompoundID = irRow.CompoundID;
                    DestinationDataSet.Peak.AddPeakRow(peakRow1);
                    if (!peakRow1.IsDetectorModeNull())
                    {
                        detectorModeList.Add(peakRow1.DetectorMode);
                    }
                    // CPS is rounded to two decimals before summing, as in the denominator
                    // averaging.
                    total += Math.Round(peakRow1.CPS, 2);
                    sum2 += Math.Round(peakRow1.CPS, 2) * Math.Round(peakRow1.CPS, 2);
                    count++;
                }
                if (count > 0)
                {


                    DetectorMode detectorMode = CalculateDetectorMode(detectorModeList.ToArray());
                    irRow.DetectorMode = detectorMode.ToString();

                    irRow.AverageTargetResponse = total / count;
                    // AverageRawCountOrCPS is given the same mean as AverageTargetResponse.
                    irRow.AverageRawCountOrCPS = irRow.AverageTargetResponse;
                    if (count > 1)
                        sd = Math.Sqrt((sum2 - total * total / count) / (count - 1));
                    else
                        sd = 0;
                    // CPSSD stores the absolute sample SD, whereas the denominators store a
                    // relative value in CPSRSD.
                    irRow.CPSSD = sd;
                }
                else
                {
                    // With no source peaks, only AverageRawCountOrCPS is nulled.
                    // AverageTargetResponse, CPSSD and DetectorMode keep their earlier values.
                    irRow.SetAverageRawCountOrCPSNull();
                }

            }
        }
        /// <summary>
        /// Imports without a calibration reader and without the SemiQ path, so the calibration
        /// level count comes from the existing data.
        /// </summary>
        private void ImportAnalyte(short batchId, ArrayList MassInfoArray)
        {
            ImportAnalyte(batchId, MassInfoArray, false, 0, null, false);
        }

        /// <summary>
        /// Applies the method to the session sample, adds or updates compounds from MassInfoArray,
        /// and optionally imports calibration levels before pushing the sample into MethodDataSet.
        /// The batch must have at least one Batch row, because srcBatchRows[0] is used.
        /// </summary>
        private void ImportAnalyte(short batchId, System.Collections.ArrayList MassInfoArray,
            bool importFromCalib, int maxLevel, CalInfoReader cr, bool addingSemiQElement)
        {
            BatchFile stf = context.BatchFiles[batchId];

            string sessionPath = stf.DataPath;

            string filter = string.Format("BatchID={0}", batchId);

            QuantitationDataSet.BatchRow[] srcBatchRows
                = (QuantitationDataSet.BatchRow[])context.BatchDataSet.Batch.Select(filter);

            // The number of calibration levels passed to the compound helpers: maxLevel when
            // importing from calibration, otherwise the highest number already present in the
            // batch.
            int maxCalibrationNum;
            if (importFromCalib)
            {
                maxCalibrationNum = maxLevel;
            }
            else
            {
                maxCalibrationNum = GetMaximumExistingCalibNum(srcBatchRows[0]);
            }


            // Temporary rows are created before the try block and removed in the finally block, so
            // the removal runs even if a later step throws. A failure inside CreateTemporaryRows
            // itself skips the removal.
            CreateTemporaryRows(srcBatchRows[0]);
            try
            {
                context.BatchDataSet.ApplyMethodToSample(batchId, SampleID); // batchId, SampleId

                // SemiQ import first clears the SQ atomic number, SQ element name and SQUsedFlag
                // on every compound of the sample, then adds compounds through
                // SQAddCompoundsFromMassInfo.
                if (addingSemiQElement)
                {
                    filter = string.Format("BatchID={0} AND SampleID={1}", batchId, SampleID);
                    QuantitationDataSet.TargetCompoundRow[] TargetCompoundSQRows
                        = (QuantitationDataSet.TargetCompoundRow[])context.BatchDataSet.TargetCompound.Select(filter);
                    foreach (QuantitationDataSet.TargetCompoundRow tcRow in TargetCompoundSQRows)
                    {
                        tcRow.SetSQAtomicNumberNull();
                        tcRow.SetSQElementNameNull();
                        tcRow.SQUsedFlag = false;
                    }
                    SQAddCompoundsFromMassInfo(MassInfoArray, context.BatchDataSet, batchId, SampleID, maxCalibrationNum);
                }
                else
                {
                    // The normal path sets FQUsedFlag and updates QC analytes for each entry.
                    AddCompoundsFromMassInfo(MassInfoArray, context.BatchDataSet, batchId, SampleID, true, maxCalibrationNum, true, importFromCalib);
                }

                // cr is read only on this branch, so the null passed by the short overload is
                // never used.
                if (importFromCalib)
                {
                    ImportLevelsFromCalReader(cr, context.BatchDataSet, batchId, SampleID, maxCalibrationNum);
                    FillISTDCompoundId(context.BatchDataSet, batchId, SampleID);
                }
                // Runs last, after the compounds and any calibration levels are in place.
                MethodDataSet.ImportFromSample(batchId, SampleID);
            }
            finally
            {
                RemoveTemporaryRows(srcBatchRows[0]);
            }
        }

        /// <summary>
        /// For each MassInfo entry it fills the first placeholder compound with MZ -1 if there is
        /// one. Otherwise it either adds a new compound or updates the existing non-IR compounds
        /// with the same TuneStep and MZ. It returns only the IDs of newly added rows. Any
        /// exception ends the loop silently, and the IDs collected so far are still returned.
        /// </summary>
        private short[] AddCompoundsFromMassInfo(ArrayList MassInfoArray, BatchDataSet targetDataSet, short batchId, short sampleId, bool ImportFQUsedFlag,
            int maxCalLevel, bool UpdateQCAnalyte, bool importFromCalib)
        {
            List<Int16> CompoundIDs = new List<Int16>();

            try
            {
                try
                {
                    // QC event handlers are disconnected while rows are edited and reconnected in
                    // the finally block, even if the loop fails.
                    ConnectQCEventHandlers(false);

                    foreach (MassInfo myMassInfo in MassInfoArray)
                    {
                        ConnectQCEventHandlers(false);
                        // A row with MZ -1 serves as a placeholder. Each entry consumes at most
                        // one of them, and its ID is not added to the returned list.
                        string filter =
                            string.Format("BatchID={0} AND SampleID={1} AND MZ={2}", batchId, sampleId, -1);

                        QuantitationDataSet.TargetCompoundRow[] TargetCompoundRows
                            = (QuantitationDataSet.TargetCompoundRow[])targetDataSet.TargetCompound.Select(filter);
                        if (TargetCompoundRows.Length > 0)
                        {
                            // The placeholder is reset first, and then its identifying columns are
                            // overwritten from the MassInfo entry.
                            IcpInitTargetCompoundRow(TargetCompoundRows[0]);

                            TargetCompoundRows[0].MZ = myMassInfo.Mass;
                            TargetCompoundRows[0].TuneStep = myMassInfo.TuneStep;
                            TargetCompoundRows[0].CompoundName = myMassInfo.ElementName;
                            TargetCompoundRows[0].BatchID = batchId;
                            TargetCompoundRows[0].SampleID = sampleId;
                            if (ImportFQUsedFlag)
                            {
                                TargetCompoundRows[0].FQUsedFlag = true;
                            }

                            if (importFromCalib)
                            {
                                SetCalFromMassInfo(TargetCompoundRows[0], myMassInfo);
                            }

                            if (m_qcDataSetTool != null)
                            {
                                if (UpdateQCAnalyte)
                                {
                                    // The cast to int drops any fractional part of MZ before it is
                                    // passed to the QC tool.
                                    m_qcDataSetTool.AddQCAnalyte(TargetCompoundRows[0].CompoundID,
                                        (int)TargetCompoundRows[0].MZ,
                                        TargetCompoundRows[0].TuneStep,
                                        TargetCompoundRows[0].CompoundName,
                                        AddingMode.Unique);
                                }
                            }
                        }
                        else
                        {
                            // Find row with same AMU, also idle because not being deleted.

                            filter =
                                string.Format("BatchID={0} AND SampleID={1} AND TuneStep={2} AND MZ={3} AND (ISNULL(IRUsedFlag,-1)=-1 OR IRUsedFlag=False)",
                                batchId, sampleId, myMassInfo.TuneStep, myMassInfo.Mass);

                            // Finds existing compounds at the same tune step and mass that are not
                            // IR compounds.
                            TargetCompoundRows
                                = (QuantitationDataSet.TargetCompoundRow[])targetDataSet.TargetCompound.Select(filter);

                            if (TargetCompoundRows.Length == 0)
                            {
                                QuantitationDataSet.TargetCompoundRow newRow = targetDataSet.TargetCompound.NewTargetCompoundRow();
                                IcpInitTargetCompoundRow(newRow);
                                // The new row is assigned a CompoundID that is not yet used for
                                // this batch and sample.
                                newRow.CompoundID = targetDataSet.FindUnusedCompoundID(batchId, sampleId);
                                newRow.MZ = myMassInfo.Mass;
                                newRow.TuneStep = myMassInfo.TuneStep;
                                newRow.CompoundName = myMassInfo.ElementName;
                                newRow.BatchID = batchId;
                                newRow.SampleID = sampleId;
                                if (ImportFQUsedFlag)
                                {
                                    newRow.FQUsedFlag = true;
                                }
                                if (importFromCalib)
                                {
                                    SetCalFromMassInfo(newRow, myMassInfo);
                                }

                                targetDataSet.TargetCompound.AddTargetCompoundRow(newRow);
                                // Default calibration rows are added only after the compound row
                                // has been added to the table, using maxCalLevel levels.
                                AddDefaultCalibRows(newRow, targetDataSet, maxCalLevel); // Needed for importing

                                CompoundIDs.Add(newRow.CompoundID);
                                if (m_qcDataSetTool != null)
                                {
                                    if (UpdateQCAnalyte)
                                    {
                                        m_qcDataSetTool.AddQCAnalyte(newRow.CompoundID, (int)newRow.MZ,
                                            newRow.TuneStep, newRow.CompoundName, AddingMode.Unique);
                                    }
                                }
                            }
                            else if (ImportFQUsedFlag || importFromCalib)
                            {
                                // When matching compounds exist and neither flag is set, this
                                // entry changes nothing.
                                foreach (QuantitationDataSet.TargetCompoundRow newRow in TargetCompoundRows)
                                {
                                    if (newRow.IsSQDuplicatedRowNull() || !newRow.SQDuplicatedRow) // To avoid changing SemiQ duplicated row
                                    {
                                        if (importFromCalib)
                                        {
                                            SetCalFromMassInfo(newRow, myMassInfo);
                                        }
                                        if (ImportFQUsedFlag)
                                        {
                                            newRow.FQUsedFlag = true;
                                        }

                                        if (m_qcDataSetTool != null)
                                        {
                                            if (UpdateQCAnalyte)
                                            {
                                                m_qcDataSetTool.AddQCAnalyte(newRow.CompoundID, (int)newRow.MZ,
                                                    newRow.TuneStep, newRow.CompoundName, AddingMode.Unique);
                                            }
                                        }
                                        // With ImportFQUsedFlag, only the first matching row that
                                        // is not a SemiQ duplicate is updated and renamed before
                                        // the loop stops. With only importFromCalib, every such
                                        // row receives calibration data.
                                        if (ImportFQUsedFlag)
                                        {
                                            newRow.CompoundName = myMassInfo.ElementName;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                { }
            }
            finally
            {
                // Reconnects the QC handlers whether the loop finished or an exception was
                // swallowed.
                ConnectQCEventHandlers(true);
            }
            // The list holds only the IDs of rows created in this call. Reused placeholders and
            // updated rows are not included.
            return CompoundIDs.ToArray();
        }
    }

}
