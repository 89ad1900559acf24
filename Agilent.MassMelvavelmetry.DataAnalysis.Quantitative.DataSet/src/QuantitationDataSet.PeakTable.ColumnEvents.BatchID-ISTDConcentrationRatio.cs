/*
 * Declares the peak table's column references, row handlers and flag, plus custom event accessors
 * that keep each column's change handlers reachable by column name. Every ...Changing or
 * ...Changed accessor first adds or removes a handler on its private backing delegate, then writes
 * the resulting delegate into _changingDelegateTable or _changedDelegateTable under the column's
 * literal name. After any add or remove, the field and its dictionary entry therefore hold the
 * same invocation list. Both dictionaries are shared by all the accessors and must be assigned
 * before the first subscription. ColumnEventsDisabled is a plain flag whose accessors never touch
 * the handlers.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Xml.Serialization;
using System.Xml;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : DataSet
    {
    
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PeakDataTable : DataTable, System.Collections.IEnumerable
        {
            /// <summary>
            /// Maps a column name to the current combined Changing delegate for that column. Each
            /// Changing accessor writes through the indexer, which adds the key on first use and
            /// overwrites it afterwards, so one column never has two entries. Delegates are
            /// immutable, so an entry keeps matching its backing field only because every accessor
            /// rewrites the entry after changing the field.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler> _changingDelegateTable;
            /// <summary>
            /// Counterpart table for the ...Changed events, filled by the same update-then-store
            /// pattern. Having two tables lets a column's Changing and Changed lists share one key
            /// without overwriting each other; for example, AreaChanging and AreaChanged both use
            /// "Area", one in each table.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, System.Data.DataColumnChangeEventHandler> _changedDelegateTable;
            /// <summary>
            /// Backing store for ColumnEventsDisabled. A bool field reads false until something
            /// assigns it.
            /// </summary>
            private bool m_columnEventsDisabled;
            /// <summary>
            /// One DataColumn reference per column. For every column whose events are declared
            /// below, the field name minus the "column" prefix equals the string key its accessors
            /// use, as with columnBatchID and "BatchID". The keys are plain literals the compiler
            /// does not check, so a renamed column needs its field, backing delegates, events and
            /// keys changed together.
            /// </summary>
            private global::System.Data.DataColumn columnBatchID;
            private global::System.Data.DataColumn columnSampleID;
            private global::System.Data.DataColumn columnCompoundID;
            private global::System.Data.DataColumn columnPeakID;
            private global::System.Data.DataColumn columnAccuracy;
            private global::System.Data.DataColumn columnArea;
            private global::System.Data.DataColumn columnAreaCorrectionResponse;
            private global::System.Data.DataColumn columnBaselineDraw;
            private global::System.Data.DataColumn columnBaselineEnd;
            private global::System.Data.DataColumn columnBaselineStandardDeviation;
            private global::System.Data.DataColumn columnBaselineStart;
            private global::System.Data.DataColumn columnCalculatedConcentration;
            private global::System.Data.DataColumn columnFinalConcentration;
            private global::System.Data.DataColumn columnGroupNumber;
            private global::System.Data.DataColumn columnHeight;
            private global::System.Data.DataColumn columnIntegrationEndTime;
            private global::System.Data.DataColumn columnIntegrationMetricQualityFlags;
            private global::System.Data.DataColumn columnIntegrationQualityMetric;
            private global::System.Data.DataColumn columnIntegrationStartTime;
            private global::System.Data.DataColumn columnISTDConcentrationRatio;
            private global::System.Data.DataColumn columnISTDResponseRatio;
            private global::System.Data.DataColumn columnManuallyIntegrated;
            private global::System.Data.DataColumn columnMatrixSpikePercentRecovery;
            private global::System.Data.DataColumn columnMatrixSpikePercentDeviation;
            private global::System.Data.DataColumn columnOutlierAccuracy;
            private global::System.Data.DataColumn columnOutlierBelowLimitOfDetection;
            private global::System.Data.DataColumn columnOutlierBelowLimitOfQuantitation;
            private global::System.Data.DataColumn columnOutlierBlankConcentrationOutsideLimit;
            private global::System.Data.DataColumn columnOutlierOutOfCalibrationRange;
            private global::System.Data.DataColumn columnOutlierIntegrationQualityMetric;
            private global::System.Data.DataColumn columnOutlierISTDResponse;
            private global::System.Data.DataColumn columnOutlierMatrixSpikeOutOfLimits;
            private global::System.Data.DataColumn columnOutlierMatrixSpikeOutsidePercentDeviation;
            private global::System.Data.DataColumn columnOutlierMatrixSpikePercentRecovery;
            private global::System.Data.DataColumn columnOutlierQCOutOfLimits;
            private global::System.Data.DataColumn columnOutlierQCOutsideRSD;
            private global::System.Data.DataColumn columnOutlierRelativeRetentionTime;
            private global::System.Data.DataColumn columnOutlierRetentionTime;
            private global::System.Data.DataColumn columnOutlierSampleAmountOutOfLimits;
            private global::System.Data.DataColumn columnOutlierSignalToNoiseRatioBelowLimit;
            private global::System.Data.DataColumn columnOutlierSurrogateOutOfLimits;
            private global::System.Data.DataColumn columnOutlierSurrogatePercentRecovery;
            private global::System.Data.DataColumn columnQValueComputed;
            private global::System.Data.DataColumn columnQValueSort;
            private global::System.Data.DataColumn columnRelativeRetentionTime;
            private global::System.Data.DataColumn columnResponseRatio;
            private global::System.Data.DataColumn columnRetentionTime;
            private global::System.Data.DataColumn columnRetentionTimeDifference;
            private global::System.Data.DataColumn columnRetentionTimeDifferenceKey;
            private global::System.Data.DataColumn columnSelectedGroupRetentionTime;
            private global::System.Data.DataColumn columnSelectedTargetRetentionTime;
            private global::System.Data.DataColumn columnSignalToNoiseRatio;
            private global::System.Data.DataColumn columnSurrogatePercentRecovery;
            private global::System.Data.DataColumn columnTargetResponse;
            private global::System.Data.DataColumn columnUserCustomCalculation;
            private global::System.Data.DataColumn columnWidth;

            /// <summary>
            /// A second group of column references, kept apart from the first. Each has its own
            /// Changing/Changed pair of backing delegates at the end of the class, in the same
            /// order and with the same naming.
            /// </summary>
            private global::System.Data.DataColumn columnCPS;
            private global::System.Data.DataColumn columnDetectorMode;
            private global::System.Data.DataColumn columnIDResult;
            private global::System.Data.DataColumn columnMassBiasCorrectedCountOrCPS;
            private global::System.Data.DataColumn columnRawCountOrCPS;
            private global::System.Data.DataColumn columnReject;

            /// <summary>
            /// Row-level handlers typed with PeakRowChangeEventHandler, one for each of the
            /// changing, changed, deleting and deleted phases. They are separate from the
            /// per-column delegates, never enter either dictionary, and are null until assigned.
            /// </summary>
            private QuantitationDataSet.PeakRowChangeEventHandler _PeakRowChanging;
            private QuantitationDataSet.PeakRowChangeEventHandler _PeakRowChanged;
            private QuantitationDataSet.PeakRowChangeEventHandler _PeakRowDeleting;
            private QuantitationDataSet.PeakRowChangeEventHandler _PeakRowDeleted;

            /// <summary>
            /// A plain get/set over m_columnEventsDisabled. Setting it neither detaches handlers
            /// nor clears the dictionaries, so switching it off and back on leaves every
            /// subscription as it was.
            /// </summary>
            public bool ColumnEventsDisabled
            {
                get { return this.m_columnEventsDisabled; }
                set { this.m_columnEventsDisabled = value; }
            }

            /// <summary>
            /// Custom accessors replace the compiler's default event storage so that each
            /// subscription is also stored in _changingDelegateTable under "BatchID". Every column
            /// event below has the same shape: update the private field, then copy it into the
            /// table. Outside code can only subscribe or unsubscribe here; it cannot invoke or
            /// replace the list.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BatchIDChanging
            {
                add
                {
                    // The combine must come before the dictionary write. += builds a new delegate
                    // instance, and the next line stores that new instance; if the two lines were
                    // swapped, the table would hold the list as it was before this handler was
                    // added.
                    this._BatchIDChanging += value;
                    // Runs on every add because the previously stored value is a separate,
                    // immutable delegate; without this line the table would fall one handler
                    // behind the field. If _changingDelegateTable has not been assigned, this line
                    // throws NullReferenceException after the field has already been updated,
                    // leaving the two out of step.
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
                remove
                {
                    // Removal drops the last matching occurrence of the handler. Removing a
                    // handler that was never added leaves the field unchanged, and removing the
                    // only handler sets it to null.
                    this._BatchIDChanging -= value;
                    // Written even when the removal changed nothing, so a remove call on a column
                    // that never had handlers still creates the "BatchID" key. When the last
                    // handler goes, the entry is set to null rather than deleted, so a lookup can
                    // find the key with a null value.
                    this._changingDelegateTable["BatchID"] = this._BatchIDChanging;
                }
            }
            /// <summary>
            /// Backing delegate for BatchIDChanging. It is null until the first add and becomes
            /// null again after the last remove.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _BatchIDChanging;

            /// <summary>
            /// Same pattern against _changedDelegateTable. Worked example: adding handlers A then B
            /// makes both the field and the "BatchID" entry A+B, invoked in that order. Removing A
            /// leaves both as B. Removing B sets the field to null, and the entry holds null.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BatchIDChanged
            {
                add
                {
                    this._BatchIDChanged += value;
                    // Only the Changed table is touched here, so subscribing to BatchIDChanged
                    // never alters the "BatchID" entry in the Changing table, and the reverse also
                    // holds.
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
                remove
                {
                    this._BatchIDChanged -= value;
                    this._changedDelegateTable["BatchID"] = this._BatchIDChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BatchIDChanged;

            /// <summary>
            /// Duplicate subscriptions are kept. Adding handler H twice gives a two-entry list in
            /// both _SampleIDChanging and the "SampleID" entry, and a single removal leaves one H
            /// in place.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler SampleIDChanging
            {
                add
                {
                    this._SampleIDChanging += value;
                    // A misspelled key would not fail here. The indexer accepts any string, so it
                    // would store the delegate under a new key and leave "SampleID" unchanged.
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
                remove
                {
                    this._SampleIDChanging -= value;
                    this._changingDelegateTable["SampleID"] = this._SampleIDChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _SampleIDChanging;

            /// <summary>
            /// Follows the BatchIDChanged pattern with the key "SampleID" in the Changed table. A
            /// delegate read from the table earlier is a snapshot and does not gain handlers added
            /// later.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler SampleIDChanged
            {
                add
                {
                    this._SampleIDChanged += value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
                remove
                {
                    this._SampleIDChanged -= value;
                    this._changedDelegateTable["SampleID"] = this._SampleIDChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _SampleIDChanged;
            /// <summary>
            /// Adding a null handler is accepted by delegate combination and leaves the list
            /// unchanged. The "CompoundID" entry is still rewritten, and if no handler existed yet
            /// it is created holding null.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler CompoundIDChanging
            {
                add
                {
                    this._CompoundIDChanging += value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
                remove
                {
                    this._CompoundIDChanging -= value;
                    this._changingDelegateTable["CompoundID"] = this._CompoundIDChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _CompoundIDChanging;

            /// <summary>
            /// The same handler instance may be subscribed to several columns. Each column's field
            /// and entry keep their own list, so removing it from CompoundIDChanged leaves its
            /// subscriptions on other columns in place.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler CompoundIDChanged
            {
                add
                {
                    this._CompoundIDChanged += value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
                remove
                {
                    this._CompoundIDChanged -= value;
                    this._changedDelegateTable["CompoundID"] = this._CompoundIDChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _CompoundIDChanged;

            /// <summary>
            /// Removal matches handlers by method and target. A second, separately written lambda
            /// with the same body compiles to a different method and will not match, so a
            /// subscriber must keep the delegate it added in order to unsubscribe.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler PeakIDChanging
            {
                add
                {
                    this._PeakIDChanging += value;
                    // Stored under "PeakID", the name that columnPeakID's field name also carries.
                    this._changingDelegateTable["PeakID"] = this._PeakIDChanging;
                }
                remove
                {
                    this._PeakIDChanging -= value;
                    this._changingDelegateTable["PeakID"] = this._PeakIDChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _PeakIDChanging;

            /// <summary>
            /// Changed counterpart for PeakID, written into _changedDelegateTable. The add and
            /// remove accessors are the only writers of _PeakIDChanged shown, so the field and
            /// entry stay equal as long as the table exists.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler PeakIDChanged
            {
                add
                {
                    this._PeakIDChanged += value;
                    this._changedDelegateTable["PeakID"] = this._PeakIDChanged;
                }
                remove
                {
                    this._PeakIDChanged -= value;
                    this._changedDelegateTable["PeakID"] = this._PeakIDChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _PeakIDChanged;

            /// <summary>
            /// Same add-then-store shape, keyed "Accuracy". Unsubscribing a handler that belongs to
            /// AccuracyChanged has no effect here, because the two events keep separate backing
            /// fields.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler AccuracyChanging
            {
                add
                {
                    this._AccuracyChanging += value;
                    this._changingDelegateTable["Accuracy"] = this._AccuracyChanging;
                }
                remove
                {
                    this._AccuracyChanging -= value;
                    this._changingDelegateTable["Accuracy"] = this._AccuracyChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _AccuracyChanging;

            /// <summary>
            /// Changed event for Accuracy. Once any add or remove has run, the "Accuracy" entry
            /// stays in the Changed table even if the list becomes empty.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler AccuracyChanged
            {
                add
                {
                    this._AccuracyChanged += value;
                    this._changedDelegateTable["Accuracy"] = this._AccuracyChanged;
                }
                remove
                {
                    this._AccuracyChanged -= value;
                    this._changedDelegateTable["Accuracy"] = this._AccuracyChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _AccuracyChanged;

            /// <summary>
            /// Keyed "Area". Example: subscribe A twice and B once, giving A+A+B. Removing A drops
            /// the later A, leaving A+B in both the field and the table.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler AreaChanging
            {
                add
                {
                    this._AreaChanging += value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
                remove
                {
                    this._AreaChanging -= value;
                    this._changingDelegateTable["Area"] = this._AreaChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _AreaChanging;

            /// <summary>
            /// Changed event for Area; matches columnArea through the literal "Area".
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler AreaChanged
            {
                add
                {
                    this._AreaChanged += value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
                remove
                {
                    this._AreaChanged -= value;
                    this._changedDelegateTable["Area"] = this._AreaChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _AreaChanged;

            /// <summary>
            /// The key "AreaCorrectionResponse" repeats the column name in full. Every accessor for
            /// a column must use the identical literal, or its add and remove calls would land on
            /// different entries.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler AreaCorrectionResponseChanging
            {
                add
                {
                    this._AreaCorrectionResponseChanging += value;
                    this._changingDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanging;
                }
                remove
                {
                    this._AreaCorrectionResponseChanging -= value;
                    this._changingDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _AreaCorrectionResponseChanging;

            /// <summary>
            /// Changed counterpart for AreaCorrectionResponse. It follows the same
            /// combine-then-store order, for the same reason given for BatchIDChanging.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler AreaCorrectionResponseChanged
            {
                add
                {
                    this._AreaCorrectionResponseChanged += value;
                    this._changedDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanged;
                }
                remove
                {
                    this._AreaCorrectionResponseChanged -= value;
                    this._changedDelegateTable["AreaCorrectionResponse"] = this._AreaCorrectionResponseChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _AreaCorrectionResponseChanged;

            /// <summary>
            /// Keyed "BaselineDraw", matching columnBaselineDraw.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineDrawChanging
            {
                add
                {
                    this._BaselineDrawChanging += value;
                    this._changingDelegateTable["BaselineDraw"] = this._BaselineDrawChanging;
                }
                remove
                {
                    this._BaselineDrawChanging -= value;
                    this._changingDelegateTable["BaselineDraw"] = this._BaselineDrawChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineDrawChanging;

            /// <summary>
            /// Changed event for BaselineDraw. Removing the last handler leaves a null value under
            /// "BaselineDraw" in the Changed table.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineDrawChanged
            {
                add
                {
                    this._BaselineDrawChanged += value;
                    this._changedDelegateTable["BaselineDraw"] = this._BaselineDrawChanged;
                }
                remove
                {
                    this._BaselineDrawChanged -= value;
                    this._changedDelegateTable["BaselineDraw"] = this._BaselineDrawChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineDrawChanged;

            /// <summary>
            /// Keyed "BaselineEnd". The accessor body writes both the field and the dictionary, so
            /// an exception thrown by the dictionary write is the only way the two can diverge.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineEndChanging
            {
                add
                {
                    this._BaselineEndChanging += value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
                remove
                {
                    this._BaselineEndChanging -= value;
                    this._changingDelegateTable["BaselineEnd"] = this._BaselineEndChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineEndChanging;

            /// <summary>
            /// Changed event for BaselineEnd, following the same pattern.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineEndChanged
            {
                add
                {
                    this._BaselineEndChanged += value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
                remove
                {
                    this._BaselineEndChanged -= value;
                    this._changedDelegateTable["BaselineEnd"] = this._BaselineEndChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineEndChanged;

            /// <summary>
            /// Keyed "BaselineStandardDeviation", matching columnBaselineStandardDeviation.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanging
            {
                add
                {
                    this._BaselineStandardDeviationChanging += value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
                remove
                {
                    this._BaselineStandardDeviationChanging -= value;
                    this._changingDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanging;

            /// <summary>
            /// Changed counterpart for BaselineStandardDeviation.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineStandardDeviationChanged
            {
                add
                {
                    this._BaselineStandardDeviationChanged += value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
                remove
                {
                    this._BaselineStandardDeviationChanged -= value;
                    this._changedDelegateTable["BaselineStandardDeviation"] = this._BaselineStandardDeviationChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineStandardDeviationChanged;

            /// <summary>
            /// Keyed "BaselineStart". It has its own backing field, so handlers on BaselineStart
            /// and BaselineEnd never share a list.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineStartChanging
            {
                add
                {
                    this._BaselineStartChanging += value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
                remove
                {
                    this._BaselineStartChanging -= value;
                    this._changingDelegateTable["BaselineStart"] = this._BaselineStartChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineStartChanging;

            /// <summary>
            /// Changed event for BaselineStart.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler BaselineStartChanged
            {
                add
                {
                    this._BaselineStartChanged += value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
                remove
                {
                    this._BaselineStartChanged -= value;
                    this._changedDelegateTable["BaselineStart"] = this._BaselineStartChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _BaselineStartChanged;

            /// <summary>
            /// Keyed "CalculatedConcentration", matching columnCalculatedConcentration.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler CalculatedConcentrationChanging
            {
                add
                {
                    this._CalculatedConcentrationChanging += value;
                    this._changingDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanging;
                }
                remove
                {
                    this._CalculatedConcentrationChanging -= value;
                    this._changingDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _CalculatedConcentrationChanging;

            /// <summary>
            /// Changed counterpart for CalculatedConcentration; a snapshot taken from the table
            /// before a later add will not include that handler.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler CalculatedConcentrationChanged
            {
                add
                {
                    this._CalculatedConcentrationChanged += value;
                    this._changedDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanged;
                }
                remove
                {
                    this._CalculatedConcentrationChanged -= value;
                    this._changedDelegateTable["CalculatedConcentration"] = this._CalculatedConcentrationChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _CalculatedConcentrationChanged;

            /// <summary>
            /// Keyed "FinalConcentration". This list is independent of CalculatedConcentration's,
            /// even though the column names are similar.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler FinalConcentrationChanging
            {
                add
                {
                    this._FinalConcentrationChanging += value;
                    this._changingDelegateTable["FinalConcentration"] = this._FinalConcentrationChanging;
                }
                remove
                {
                    this._FinalConcentrationChanging -= value;
                    this._changingDelegateTable["FinalConcentration"] = this._FinalConcentrationChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _FinalConcentrationChanging;

            /// <summary>
            /// Changed event for FinalConcentration.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler FinalConcentrationChanged
            {
                add
                {
                    this._FinalConcentrationChanged += value;
                    this._changedDelegateTable["FinalConcentration"] = this._FinalConcentrationChanged;
                }
                remove
                {
                    this._FinalConcentrationChanged -= value;
                    this._changedDelegateTable["FinalConcentration"] = this._FinalConcentrationChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _FinalConcentrationChanged;

            /// <summary>
            /// Keyed "GroupNumber", matching columnGroupNumber.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler GroupNumberChanging
            {
                add
                {
                    this._GroupNumberChanging += value;
                    this._changingDelegateTable["GroupNumber"] = this._GroupNumberChanging;
                }
                remove
                {
                    this._GroupNumberChanging -= value;
                    this._changingDelegateTable["GroupNumber"] = this._GroupNumberChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _GroupNumberChanging;

            /// <summary>
            /// Changed counterpart for GroupNumber.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler GroupNumberChanged
            {
                add
                {
                    this._GroupNumberChanged += value;
                    this._changedDelegateTable["GroupNumber"] = this._GroupNumberChanged;
                }
                remove
                {
                    this._GroupNumberChanged -= value;
                    this._changedDelegateTable["GroupNumber"] = this._GroupNumberChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _GroupNumberChanged;

            /// <summary>
            /// Keyed "Height". It uses the same pattern as every other column event: update the
            /// field, then store it.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler HeightChanging
            {
                add
                {
                    this._HeightChanging += value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
                remove
                {
                    this._HeightChanging -= value;
                    this._changingDelegateTable["Height"] = this._HeightChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _HeightChanging;

            /// <summary>
            /// Changed event for Height.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler HeightChanged
            {
                add
                {
                    this._HeightChanged += value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
                remove
                {
                    this._HeightChanged -= value;
                    this._changedDelegateTable["Height"] = this._HeightChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _HeightChanged;

            /// <summary>
            /// Keyed "IntegrationEndTime", matching columnIntegrationEndTime.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanging
            {
                add
                {
                    this._IntegrationEndTimeChanging += value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
                remove
                {
                    this._IntegrationEndTimeChanging -= value;
                    this._changingDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanging;

            /// <summary>
            /// Changed counterpart for IntegrationEndTime.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationEndTimeChanged
            {
                add
                {
                    this._IntegrationEndTimeChanged += value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
                remove
                {
                    this._IntegrationEndTimeChanged -= value;
                    this._changedDelegateTable["IntegrationEndTime"] = this._IntegrationEndTimeChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationEndTimeChanged;

            /// <summary>
            /// Keyed "IntegrationMetricQualityFlags". The spelling differs from the neighbouring
            /// "IntegrationQualityMetric" key, and both literals must stay exactly as the column
            /// fields name them.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanging
            {
                add
                {
                    this._IntegrationMetricQualityFlagsChanging += value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
                remove
                {
                    this._IntegrationMetricQualityFlagsChanging -= value;
                    this._changingDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanging;

            /// <summary>
            /// Changed event for IntegrationMetricQualityFlags.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationMetricQualityFlagsChanged
            {
                add
                {
                    this._IntegrationMetricQualityFlagsChanged += value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
                remove
                {
                    this._IntegrationMetricQualityFlagsChanged -= value;
                    this._changedDelegateTable["IntegrationMetricQualityFlags"] = this._IntegrationMetricQualityFlagsChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationMetricQualityFlagsChanged;

            /// <summary>
            /// Keyed "IntegrationQualityMetric", matching columnIntegrationQualityMetric.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanging
            {
                add
                {
                    this._IntegrationQualityMetricChanging += value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
                remove
                {
                    this._IntegrationQualityMetricChanging -= value;
                    this._changingDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanging;

            /// <summary>
            /// Changed counterpart for IntegrationQualityMetric.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationQualityMetricChanged
            {
                add
                {
                    this._IntegrationQualityMetricChanged += value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
                remove
                {
                    this._IntegrationQualityMetricChanged -= value;
                    this._changedDelegateTable["IntegrationQualityMetric"] = this._IntegrationQualityMetricChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationQualityMetricChanged;

            /// <summary>
            /// Keyed "IntegrationStartTime". It keeps a separate list from IntegrationEndTime.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanging
            {
                add
                {
                    this._IntegrationStartTimeChanging += value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
                remove
                {
                    this._IntegrationStartTimeChanging -= value;
                    this._changingDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanging;

            /// <summary>
            /// Changed event for IntegrationStartTime.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler IntegrationStartTimeChanged
            {
                add
                {
                    this._IntegrationStartTimeChanged += value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
                remove
                {
                    this._IntegrationStartTimeChanged -= value;
                    this._changedDelegateTable["IntegrationStartTime"] = this._IntegrationStartTimeChanged;
                }
            }
            private System.Data.DataColumnChangeEventHandler _IntegrationStartTimeChanged;

            /// <summary>
            /// Keyed "ISTDConcentrationRatio", matching columnISTDConcentrationRatio. It is written
            /// into the Changing table like every other Changing accessor.
            /// </summary>
            public event System.Data.DataColumnChangeEventHandler ISTDConcentrationRatioChanging
            {
                add
                {
                    this._ISTDConcentrationRatioChanging += value;
                    this._changingDelegateTable["ISTDConcentrationRatio"] = this._ISTDConcentrationRatioChanging;
                }
                remove
                {
                    this._ISTDConcentrationRatioChanging -= value;
                    this._changingDelegateTable["ISTDConcentrationRatio"] = this._ISTDConcentrationRatioChanging;
                }
            }
            private System.Data.DataColumnChangeEventHandler _ISTDConcentrationRatioChanging;
            /// <summary>
            /// Backing delegates for the remaining columns, in Changing/Changed pairs that follow
            /// the order of the column fields above; for example, _ISTDResponseRatioChanging pairs
            /// with columnISTDResponseRatio. Like every delegate field, each starts null.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _ISTDConcentrationRatioChanged;
            private System.Data.DataColumnChangeEventHandler _ISTDResponseRatioChanging;
            private System.Data.DataColumnChangeEventHandler _ISTDResponseRatioChanged;
            /// <summary>
            /// The ManuallyIntegrated and MatrixSpike pairs mirror columnManuallyIntegrated,
            /// columnMatrixSpikePercentRecovery and columnMatrixSpikePercentDeviation, in that
            /// order.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanging;
            private System.Data.DataColumnChangeEventHandler _ManuallyIntegratedChanged;
            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryChanging;
            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentRecoveryChanged;
            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentDeviationChanging;
            private System.Data.DataColumnChangeEventHandler _MatrixSpikePercentDeviationChanged;
            /// <summary>
            /// The Outlier... pairs match the eighteen Outlier column fields one for one and in the
            /// same order, from OutlierAccuracy through OutlierSurrogatePercentRecovery.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _OutlierAccuracyChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierAccuracyChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfDetectionChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfDetectionChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfQuantitationChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierBelowLimitOfQuantitationChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierBlankConcentrationOutsideLimitChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierBlankConcentrationOutsideLimitChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierOutOfCalibrationRangeChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierOutOfCalibrationRangeChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierIntegrationQualityMetricChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierIntegrationQualityMetricChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierISTDResponseChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierISTDResponseChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutOfLimitsChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutOfLimitsChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutsidePercentDeviationChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikeOutsidePercentDeviationChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikePercentRecoveryChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierMatrixSpikePercentRecoveryChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierQCOutOfLimitsChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierQCOutOfLimitsChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierQCOutsideRSDChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierQCOutsideRSDChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierRelativeRetentionTimeChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierRelativeRetentionTimeChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierRetentionTimeChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierRetentionTimeChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierSampleAmountOutOfLimitsChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierSampleAmountOutOfLimitsChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierSignalToNoiseRatioBelowLimitChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierSignalToNoiseRatioBelowLimitChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierSurrogateOutOfLimitsChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierSurrogateOutOfLimitsChanged;
            private System.Data.DataColumnChangeEventHandler _OutlierSurrogatePercentRecoveryChanging;
            private System.Data.DataColumnChangeEventHandler _OutlierSurrogatePercentRecoveryChanged;
            /// <summary>
            /// The pairs from QValueComputed through Width follow the column fields
            /// columnQValueComputed through columnWidth, in the same order.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _QValueComputedChanging;
            private System.Data.DataColumnChangeEventHandler _QValueComputedChanged;
            private System.Data.DataColumnChangeEventHandler _QValueSortChanging;
            private System.Data.DataColumnChangeEventHandler _QValueSortChanged;
            private System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeChanging;
            private System.Data.DataColumnChangeEventHandler _RelativeRetentionTimeChanged;
            private System.Data.DataColumnChangeEventHandler _ResponseRatioChanging;
            private System.Data.DataColumnChangeEventHandler _ResponseRatioChanged;
            private System.Data.DataColumnChangeEventHandler _RetentionTimeChanging;
            private System.Data.DataColumnChangeEventHandler _RetentionTimeChanged;
            private System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceChanging;
            private System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceChanged;
            private System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceKeyChanging;
            private System.Data.DataColumnChangeEventHandler _RetentionTimeDifferenceKeyChanged;
            private System.Data.DataColumnChangeEventHandler _SelectedGroupRetentionTimeChanging;
            private System.Data.DataColumnChangeEventHandler _SelectedGroupRetentionTimeChanged;
            private System.Data.DataColumnChangeEventHandler _SelectedTargetRetentionTimeChanging;
            private System.Data.DataColumnChangeEventHandler _SelectedTargetRetentionTimeChanged;
            private System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanging;
            private System.Data.DataColumnChangeEventHandler _SignalToNoiseRatioChanged;
            private System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryChanging;
            private System.Data.DataColumnChangeEventHandler _SurrogatePercentRecoveryChanged;
            private System.Data.DataColumnChangeEventHandler _TargetResponseChanging;
            private System.Data.DataColumnChangeEventHandler _TargetResponseChanged;
            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanging;
            private System.Data.DataColumnChangeEventHandler _UserCustomCalculationChanged;
            private System.Data.DataColumnChangeEventHandler _WidthChanging;
            private System.Data.DataColumnChangeEventHandler _WidthChanged;
            /// <summary>
            /// The final pairs belong to the second group of column references (CPS, DetectorMode,
            /// IDResult, MassBiasCorrectedCountOrCPS, RawCountOrCPS and Reject), in the order those
            /// columns are declared.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _CPSChanging;
            private System.Data.DataColumnChangeEventHandler _CPSChanged;
            private System.Data.DataColumnChangeEventHandler _DetectorModeChanging;
            private System.Data.DataColumnChangeEventHandler _DetectorModeChanged;
            private System.Data.DataColumnChangeEventHandler _IDResultChanging;
            private System.Data.DataColumnChangeEventHandler _IDResultChanged;
            private System.Data.DataColumnChangeEventHandler _MassBiasCorrectedCountOrCPSChanging;
            private System.Data.DataColumnChangeEventHandler _MassBiasCorrectedCountOrCPSChanged;
            private System.Data.DataColumnChangeEventHandler _RawCountOrCPSChanging;
            private System.Data.DataColumnChangeEventHandler _RawCountOrCPSChanged;
            /// <summary>
            /// Last pair, for columnReject. A new column would need its own pair here, public
            /// accessors writing both tables, and a key spelled exactly as its column field.
            /// </summary>
            private System.Data.DataColumnChangeEventHandler _RejectChanging;
            private System.Data.DataColumnChangeEventHandler _RejectChanged;
        }
    }
}
