/*
 * Raises per-column change notifications on the batch table through custom events, a Changing and
 * a Changed event for each column. Each accessor first combines or removes the handler on a
 * private delegate field. It then stores the resulting delegate in one of two tables keyed by
 * column name: the changing table for Changing events and the changed table for Changed events.
 * Delegates are immutable, so each table entry is a snapshot that matches its field only while
 * every subscription goes through these accessors. Anything that assigns a backing field directly
 * must also rewrite the matching table entry, or the two drift apart.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class BatchDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// Handlers use the DataColumnChangeEventHandler signature, so they receive the sender
            /// and a DataColumnChangeEventArgs. This event stores its delegate in the changed table
            /// under the key "BatchReportTemplateFiles".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BatchReportTemplateFilesChanged {
                add {
                    // The += operator calls Delegate.Combine. If value is null the field keeps its
                    // current delegate, yet the table write below still runs and stores that same
                    // delegate again.
                    this._BatchReportTemplateFilesChanged += value;
                    // This write must come after the combine, or the table would lag one handler
                    // behind the field. For example, after subscribing A and then B, the entry
                    // holds the combined A+B and not just A.
                    this._changedDelegateTable["BatchReportTemplateFiles"] = this._BatchReportTemplateFilesChanged;
                }
                remove {
                    // The -= operator removes the last occurrence of value from the invocation
                    // list. Removing a handler that was never added leaves the list unchanged.
                    this._BatchReportTemplateFilesChanged -= value;
                    // When the last handler is removed the field becomes null and this line stores
                    // null under the key. A later lookup then finds a null entry rather than a
                    // delegate that no longer has subscribers.
                    this._changedDelegateTable["BatchReportTemplateFiles"] = this._BatchReportTemplateFilesChanged; 
                }
            } 
            /// <summary>
            /// Changing events write to _changingDelegateTable and Changed events to
            /// _changedDelegateTable. That is why the two events of one column can share the key
            /// string "BkgndFileName" without overwriting each other.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BkgndFileNameChanging {
                add {
                    // Adding the same handler twice puts it in the invocation list twice, so it
                    // runs twice per notification and needs two removals to be gone.
                    this._BkgndFileNameChanging += value;
                    // The key here must be spelled exactly as in the remove accessor below,
                    // because both accessors are meant to overwrite one entry. A mismatch would
                    // leave a stale delegate under one of the keys.
                    this._changingDelegateTable["BkgndFileName"] = this._BkgndFileNameChanging;
                }
                remove {
                    this._BkgndFileNameChanging -= value;
                    // Each removal overwrites the whole entry instead of editing it, so the entry
                    // always equals whatever the field holds after the -=.
                    this._changingDelegateTable["BkgndFileName"] = this._BkgndFileNameChanging; 
                }
            } 
            /// <summary>
            /// This is the Changed partner of BkgndFileNameChanging and has its own backing field.
            /// Subscribing to one of the pair never adds the handler to the other.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BkgndFileNameChanged {
                add {
                    this._BkgndFileNameChanged += value;
                    // Worked trace: the first subscription turns a null field into handler A and
                    // stores A under "BkgndFileName". A second subscription, B, stores A+B.
                    this._changedDelegateTable["BkgndFileName"] = this._BkgndFileNameChanged;
                }
                remove {
                    this._BkgndFileNameChanged -= value;
                    // Continuing that trace, removing A leaves B in both the field and the entry,
                    // and removing B leaves null in both.
                    this._changedDelegateTable["BkgndFileName"] = this._BkgndFileNameChanged; 
                }
            } 
            /// <summary>
            /// The BkgndSubtractionMode pair follows the same two-step pattern as the events above:
            /// update the field, then mirror it into the name-keyed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BkgndSubtractionModeChanging {
                add {
                    // A null value passed here is ignored by Delegate.Combine, so the subscriber
                    // list is unchanged.
                    this._BkgndSubtractionModeChanging += value;
                    // Keeping the table assignment inside the add accessor ties every subscription
                    // to a table refresh. No separate call is needed to bring the table in line.
                    this._changingDelegateTable["BkgndSubtractionMode"] = this._BkgndSubtractionModeChanging;
                }
                remove {
                    this._BkgndSubtractionModeChanging -= value;
                    // Removing a null value is also a no-op on the list, and the entry is simply
                    // rewritten with the current delegate.
                    this._changingDelegateTable["BkgndSubtractionMode"] = this._BkgndSubtractionModeChanging; 
                }
            } 
            /// <summary>
            /// The changed table, keyed by "BkgndSubtractionMode", holds the combined list of
            /// Changed handlers for this column.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler BkgndSubtractionModeChanged {
                add {
                    this._BkgndSubtractionModeChanged += value;
                    // Because a combined delegate is a new object, the entry written here is not
                    // affected by any later += on the field. Only the next accessor call refreshes
                    // it.
                    this._changedDelegateTable["BkgndSubtractionMode"] = this._BkgndSubtractionModeChanged;
                }
                remove {
                    this._BkgndSubtractionModeChanged -= value;
                    this._changedDelegateTable["BkgndSubtractionMode"] = this._BkgndSubtractionModeChanged; 
                }
            } 
            /// <summary>
            /// CalibDisplayConfigChanging stores its delegate in the changing table, separate from
            /// the Changed handlers stored under the same column name.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibDisplayConfigChanging {
                add {
                    this._CalibDisplayConfigChanging += value;
                    // Store order matters: the combine on the previous line produces the new
                    // delegate that this line records.
                    this._changingDelegateTable["CalibDisplayConfig"] = this._CalibDisplayConfigChanging;
                }
                remove {
                    this._CalibDisplayConfigChanging -= value;
                    // After the last handler is removed this entry is set to null rather than
                    // deleted, so the key itself stays present with a null value.
                    this._changingDelegateTable["CalibDisplayConfig"] = this._CalibDisplayConfigChanging; 
                }
            } 
            /// <summary>
            /// CalibDisplayConfigChanged has its own field and table slot. Subscriptions to it do
            /// not change the Changing list above.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibDisplayConfigChanged {
                add {
                    this._CalibDisplayConfigChanged += value;
                    // Worked example: subscribing handler A twice stores A+A under
                    // "CalibDisplayConfig", and a single removal afterwards leaves A.
                    this._changedDelegateTable["CalibDisplayConfig"] = this._CalibDisplayConfigChanged;
                }
                remove {
                    this._CalibDisplayConfigChanged -= value;
                    this._changedDelegateTable["CalibDisplayConfig"] = this._CalibDisplayConfigChanged; 
                }
            } 
            /// <summary>
            /// The CalibrationExecutionOrder pair registers under the "CalibrationExecutionOrder"
            /// key in each of the two tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationExecutionOrderChanging {
                add {
                    this._CalibrationExecutionOrderChanging += value;
                    // The table assignment runs even when the combine did not change the field, so
                    // it is harmless to subscribe a null handler.
                    this._changingDelegateTable["CalibrationExecutionOrder"] = this._CalibrationExecutionOrderChanging;
                }
                remove {
                    this._CalibrationExecutionOrderChanging -= value;
                    // Removing a handler from an empty field keeps the field null and stores null
                    // in the entry.
                    this._changingDelegateTable["CalibrationExecutionOrder"] = this._CalibrationExecutionOrderChanging; 
                }
            } 
            /// <summary>
            /// CalibrationExecutionOrderChanged is the after-change counterpart; its entry lives in
            /// the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationExecutionOrderChanged {
                add {
                    this._CalibrationExecutionOrderChanged += value;
                    // If this line were dropped, the field would gain the handler but the table
                    // entry would keep the previous list, so the two would drift apart.
                    this._changedDelegateTable["CalibrationExecutionOrder"] = this._CalibrationExecutionOrderChanged;
                }
                remove {
                    this._CalibrationExecutionOrderChanged -= value;
                    this._changedDelegateTable["CalibrationExecutionOrder"] = this._CalibrationExecutionOrderChanged; 
                }
            } 
            /// <summary>
            /// The CalibrationMethod Changing and Changed events are independent; a handler added
            /// to one stays off the other's list.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationMethodChanging {
                add {
                    this._CalibrationMethodChanging += value;
                    // Key "CalibrationMethod" must match the string in the remove accessor below
                    // so that add and remove address the same entry.
                    this._changingDelegateTable["CalibrationMethod"] = this._CalibrationMethodChanging;
                }
                remove {
                    this._CalibrationMethodChanging -= value;
                    // The removal result, possibly null, overwrites the entry in full.
                    this._changingDelegateTable["CalibrationMethod"] = this._CalibrationMethodChanging; 
                }
            } 
            /// <summary>
            /// CalibrationMethodChanged records its combined handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationMethodChanged {
                add {
                    this._CalibrationMethodChanged += value;
                    this._changedDelegateTable["CalibrationMethod"] = this._CalibrationMethodChanged;
                }
                remove {
                    this._CalibrationMethodChanged -= value;
                    // Removal looks for an equal delegate, meaning the same method on the same
                    // target. A new delegate built from the same method and target also matches.
                    this._changedDelegateTable["CalibrationMethod"] = this._CalibrationMethodChanged; 
                }
            } 
            /// <summary>
            /// CalibrationTitle follows the same field-then-table pattern; only the column key and
            /// backing fields differ.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationTitleChanging {
                add {
                    this._CalibrationTitleChanging += value;
                    // Handlers accumulate in subscription order, and the entry holds the whole
                    // ordered list.
                    this._changingDelegateTable["CalibrationTitle"] = this._CalibrationTitleChanging;
                }
                remove {
                    this._CalibrationTitleChanging -= value;
                    this._changingDelegateTable["CalibrationTitle"] = this._CalibrationTitleChanging; 
                }
            } 
            /// <summary>
            /// CalibrationTitleChanged writes to the changed table under "CalibrationTitle".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CalibrationTitleChanged {
                add {
                    this._CalibrationTitleChanged += value;
                    this._changedDelegateTable["CalibrationTitle"] = this._CalibrationTitleChanged;
                }
                remove {
                    this._CalibrationTitleChanged -= value;
                    // If the removed handler appears several times, only its last occurrence is
                    // taken out and the rest stay in the stored list.
                    this._changedDelegateTable["CalibrationTitle"] = this._CalibrationTitleChanged; 
                }
            } 
            /// <summary>
            /// The ChromQualifierRatioUpdate pair mirrors its subscribers into both tables under
            /// "ChromQualifierRatioUpdate".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ChromQualifierRatioUpdateChanging {
                add {
                    this._ChromQualifierRatioUpdateChanging += value;
                    // The entry is written on every add, including repeated adds of the same
                    // handler, which leave duplicates in the stored list.
                    this._changingDelegateTable["ChromQualifierRatioUpdate"] = this._ChromQualifierRatioUpdateChanging;
                }
                remove {
                    this._ChromQualifierRatioUpdateChanging -= value;
                    this._changingDelegateTable["ChromQualifierRatioUpdate"] = this._ChromQualifierRatioUpdateChanging; 
                }
            } 
            /// <summary>
            /// ChromQualifierRatioUpdateChanged keeps its own field, so its list is unaffected by
            /// the Changing event of the same column.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ChromQualifierRatioUpdateChanged {
                add {
                    this._ChromQualifierRatioUpdateChanged += value;
                    this._changedDelegateTable["ChromQualifierRatioUpdate"] = this._ChromQualifierRatioUpdateChanged;
                }
                remove {
                    this._ChromQualifierRatioUpdateChanged -= value;
                    this._changedDelegateTable["ChromQualifierRatioUpdate"] = this._ChromQualifierRatioUpdateChanged; 
                }
            } 
            /// <summary>
            /// ChromRecalibLevel handlers are kept under "ChromRecalibLevel" in both tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ChromRecalibLevelChanging {
                add {
                    this._ChromRecalibLevelChanging += value;
                    // Worked trace: with handlers A and B subscribed, this entry holds A+B; adding
                    // C replaces it with A+B+C.
                    this._changingDelegateTable["ChromRecalibLevel"] = this._ChromRecalibLevelChanging;
                }
                remove {
                    this._ChromRecalibLevelChanging -= value;
                    // Continuing the trace, removing B stores A+C and keeps the remaining order.
                    this._changingDelegateTable["ChromRecalibLevel"] = this._ChromRecalibLevelChanging; 
                }
            } 
            /// <summary>
            /// ChromRecalibLevelChanged is the Changed counterpart, stored in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ChromRecalibLevelChanged {
                add {
                    this._ChromRecalibLevelChanged += value;
                    this._changedDelegateTable["ChromRecalibLevel"] = this._ChromRecalibLevelChanged;
                }
                remove {
                    this._ChromRecalibLevelChanged -= value;
                    this._changedDelegateTable["ChromRecalibLevel"] = this._ChromRecalibLevelChanged; 
                }
            } 
            /// <summary>
            /// The ChromRetentionTimeUpdate pair uses the key "ChromRetentionTimeUpdate" in both
            /// tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ChromRetentionTimeUpdateChanging {
                add {
                    this._ChromRetentionTimeUpdateChanging += value;
                    // Any code that reads this entry sees the list as of the last accessor call
                    // for this event.
                    this._changingDelegateTable["ChromRetentionTimeUpdate"] = this._ChromRetentionTimeUpdateChanging;
                }
                remove {
                    this._ChromRetentionTimeUpdateChanging -= value;
                    this._changingDelegateTable["ChromRetentionTimeUpdate"] = this._ChromRetentionTimeUpdateChanging; 
                }
            } 
            /// <summary>
            /// ChromRetentionTimeUpdateChanged stores its handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ChromRetentionTimeUpdateChanged {
                add {
                    this._ChromRetentionTimeUpdateChanged += value;
                    this._changedDelegateTable["ChromRetentionTimeUpdate"] = this._ChromRetentionTimeUpdateChanged;
                }
                remove {
                    this._ChromRetentionTimeUpdateChanged -= value;
                    this._changedDelegateTable["ChromRetentionTimeUpdate"] = this._ChromRetentionTimeUpdateChanged; 
                }
            } 
            /// <summary>
            /// The CustomLevelConc pair follows the same pattern, with "CustomLevelConc" as the
            /// key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CustomLevelConcChanging {
                add {
                    this._CustomLevelConcChanging += value;
                    // The key is a literal rather than a shared constant, so renaming the column
                    // means updating the string in every accessor of both events.
                    this._changingDelegateTable["CustomLevelConc"] = this._CustomLevelConcChanging;
                }
                remove {
                    this._CustomLevelConcChanging -= value;
                    this._changingDelegateTable["CustomLevelConc"] = this._CustomLevelConcChanging; 
                }
            } 
            /// <summary>
            /// CustomLevelConcChanged keeps a separate list from CustomLevelConcChanging.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler CustomLevelConcChanged {
                add {
                    this._CustomLevelConcChanged += value;
                    this._changedDelegateTable["CustomLevelConc"] = this._CustomLevelConcChanged;
                }
                remove {
                    this._CustomLevelConcChanged -= value;
                    this._changedDelegateTable["CustomLevelConc"] = this._CustomLevelConcChanged; 
                }
            } 
            /// <summary>
            /// DataModeOfSample handlers are kept under "DataModeOfSample" in both tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DataModeOfSampleChanging {
                add {
                    this._DataModeOfSampleChanging += value;
                    this._changingDelegateTable["DataModeOfSample"] = this._DataModeOfSampleChanging;
                }
                remove {
                    this._DataModeOfSampleChanging -= value;
                    // Removing a handler added only to the Changed event leaves this Changing list
                    // unchanged.
                    this._changingDelegateTable["DataModeOfSample"] = this._DataModeOfSampleChanging; 
                }
            } 
            /// <summary>
            /// DataModeOfSampleChanged records its list in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DataModeOfSampleChanged {
                add {
                    this._DataModeOfSampleChanged += value;
                    this._changedDelegateTable["DataModeOfSample"] = this._DataModeOfSampleChanged;
                }
                remove {
                    this._DataModeOfSampleChanged -= value;
                    this._changedDelegateTable["DataModeOfSample"] = this._DataModeOfSampleChanged; 
                }
            } 
            /// <summary>
            /// The Disabled pair is keyed by "Disabled" in both tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DisabledChanging {
                add {
                    this._DisabledChanging += value;
                    // Worked trace: subscribe A, and the entry is A; unsubscribe A, and the entry
                    // becomes null.
                    this._changingDelegateTable["Disabled"] = this._DisabledChanging;
                }
                remove {
                    this._DisabledChanging -= value;
                    this._changingDelegateTable["Disabled"] = this._DisabledChanging; 
                }
            } 
            /// <summary>
            /// DisabledChanged stores its delegate in the changed table, apart from
            /// DisabledChanging.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler DisabledChanged {
                add {
                    this._DisabledChanged += value;
                    this._changedDelegateTable["Disabled"] = this._DisabledChanged;
                }
                remove {
                    this._DisabledChanged -= value;
                    this._changedDelegateTable["Disabled"] = this._DisabledChanged; 
                }
            } 
            /// <summary>
            /// EnabledAnalysisMethods handlers are kept under "EnabledAnalysisMethods".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler EnabledAnalysisMethodsChanging {
                add {
                    this._EnabledAnalysisMethodsChanging += value;
                    this._changingDelegateTable["EnabledAnalysisMethods"] = this._EnabledAnalysisMethodsChanging;
                }
                remove {
                    this._EnabledAnalysisMethodsChanging -= value;
                    this._changingDelegateTable["EnabledAnalysisMethods"] = this._EnabledAnalysisMethodsChanging; 
                }
            } 
            /// <summary>
            /// EnabledAnalysisMethodsChanged records its combined handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler EnabledAnalysisMethodsChanged {
                add {
                    this._EnabledAnalysisMethodsChanged += value;
                    this._changedDelegateTable["EnabledAnalysisMethods"] = this._EnabledAnalysisMethodsChanged;
                }
                remove {
                    this._EnabledAnalysisMethodsChanged -= value;
                    this._changedDelegateTable["EnabledAnalysisMethods"] = this._EnabledAnalysisMethodsChanged; 
                }
            } 
            /// <summary>
            /// The ExecuteAnalysisFlag pair follows the same add-then-mirror steps.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ExecuteAnalysisFlagChanging {
                add {
                    this._ExecuteAnalysisFlagChanging += value;
                    this._changingDelegateTable["ExecuteAnalysisFlag"] = this._ExecuteAnalysisFlagChanging;
                }
                remove {
                    this._ExecuteAnalysisFlagChanging -= value;
                    this._changingDelegateTable["ExecuteAnalysisFlag"] = this._ExecuteAnalysisFlagChanging; 
                }
            } 
            /// <summary>
            /// ExecuteAnalysisFlagChanged is stored under "ExecuteAnalysisFlag" in the changed
            /// table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ExecuteAnalysisFlagChanged {
                add {
                    this._ExecuteAnalysisFlagChanged += value;
                    this._changedDelegateTable["ExecuteAnalysisFlag"] = this._ExecuteAnalysisFlagChanged;
                }
                remove {
                    this._ExecuteAnalysisFlagChanged -= value;
                    this._changedDelegateTable["ExecuteAnalysisFlag"] = this._ExecuteAnalysisFlagChanged; 
                }
            } 
            /// <summary>
            /// FailedQCCriteriaName handlers are stored under the "FailedQCCriteriaName" key.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FailedQCCriteriaNameChanging {
                add {
                    this._FailedQCCriteriaNameChanging += value;
                    this._changingDelegateTable["FailedQCCriteriaName"] = this._FailedQCCriteriaNameChanging;
                }
                remove {
                    this._FailedQCCriteriaNameChanging -= value;
                    this._changingDelegateTable["FailedQCCriteriaName"] = this._FailedQCCriteriaNameChanging; 
                }
            } 
            /// <summary>
            /// FailedQCCriteriaNameChanged keeps its own field and table slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FailedQCCriteriaNameChanged {
                add {
                    this._FailedQCCriteriaNameChanged += value;
                    this._changedDelegateTable["FailedQCCriteriaName"] = this._FailedQCCriteriaNameChanged;
                }
                remove {
                    this._FailedQCCriteriaNameChanged -= value;
                    this._changedDelegateTable["FailedQCCriteriaName"] = this._FailedQCCriteriaNameChanged; 
                }
            } 
            /// <summary>
            /// The FixISTDRefDataFile pair uses the key "FixISTDRefDataFile".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FixISTDRefDataFileChanging {
                add {
                    this._FixISTDRefDataFileChanging += value;
                    this._changingDelegateTable["FixISTDRefDataFile"] = this._FixISTDRefDataFileChanging;
                }
                remove {
                    this._FixISTDRefDataFileChanging -= value;
                    this._changingDelegateTable["FixISTDRefDataFile"] = this._FixISTDRefDataFileChanging; 
                }
            } 
            /// <summary>
            /// FixISTDRefDataFileChanged records its handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FixISTDRefDataFileChanged {
                add {
                    this._FixISTDRefDataFileChanged += value;
                    this._changedDelegateTable["FixISTDRefDataFile"] = this._FixISTDRefDataFileChanged;
                }
                remove {
                    this._FixISTDRefDataFileChanged -= value;
                    this._changedDelegateTable["FixISTDRefDataFile"] = this._FixISTDRefDataFileChanged; 
                }
            } 
            /// <summary>
            /// FQBlankDataFileName handlers are kept under "FQBlankDataFileName" in both tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FQBlankDataFileNameChanging {
                add {
                    this._FQBlankDataFileNameChanging += value;
                    this._changingDelegateTable["FQBlankDataFileName"] = this._FQBlankDataFileNameChanging;
                }
                remove {
                    this._FQBlankDataFileNameChanging -= value;
                    this._changingDelegateTable["FQBlankDataFileName"] = this._FQBlankDataFileNameChanging; 
                }
            } 
            /// <summary>
            /// FQBlankDataFileNameChanged is the Changed counterpart in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler FQBlankDataFileNameChanged {
                add {
                    this._FQBlankDataFileNameChanged += value;
                    this._changedDelegateTable["FQBlankDataFileName"] = this._FQBlankDataFileNameChanged;
                }
                remove {
                    this._FQBlankDataFileNameChanged -= value;
                    this._changedDelegateTable["FQBlankDataFileName"] = this._FQBlankDataFileNameChanged; 
                }
            } 
            /// <summary>
            /// The GraphicsDisplayFormat pair follows the same pattern, keyed by
            /// "GraphicsDisplayFormat".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler GraphicsDisplayFormatChanging {
                add {
                    this._GraphicsDisplayFormatChanging += value;
                    this._changingDelegateTable["GraphicsDisplayFormat"] = this._GraphicsDisplayFormatChanging;
                }
                remove {
                    this._GraphicsDisplayFormatChanging -= value;
                    this._changingDelegateTable["GraphicsDisplayFormat"] = this._GraphicsDisplayFormatChanging; 
                }
            } 
            /// <summary>
            /// GraphicsDisplayFormatChanged stores its list in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler GraphicsDisplayFormatChanged {
                add {
                    this._GraphicsDisplayFormatChanged += value;
                    this._changedDelegateTable["GraphicsDisplayFormat"] = this._GraphicsDisplayFormatChanged;
                }
                remove {
                    this._GraphicsDisplayFormatChanged -= value;
                    this._changedDelegateTable["GraphicsDisplayFormat"] = this._GraphicsDisplayFormatChanged; 
                }
            } 
            /// <summary>
            /// InstrumentSerialNumber handlers are stored under "InstrumentSerialNumber".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler InstrumentSerialNumberChanging {
                add {
                    this._InstrumentSerialNumberChanging += value;
                    this._changingDelegateTable["InstrumentSerialNumber"] = this._InstrumentSerialNumberChanging;
                }
                remove {
                    this._InstrumentSerialNumberChanging -= value;
                    this._changingDelegateTable["InstrumentSerialNumber"] = this._InstrumentSerialNumberChanging; 
                }
            } 
            /// <summary>
            /// InstrumentSerialNumberChanged has a list separate from the Changing event of the
            /// same column.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler InstrumentSerialNumberChanged {
                add {
                    this._InstrumentSerialNumberChanged += value;
                    this._changedDelegateTable["InstrumentSerialNumber"] = this._InstrumentSerialNumberChanged;
                }
                remove {
                    this._InstrumentSerialNumberChanged -= value;
                    this._changedDelegateTable["InstrumentSerialNumber"] = this._InstrumentSerialNumberChanged; 
                }
            } 
            /// <summary>
            /// The IntegrationParamApplyToAllFlag pair uses the key
            /// "IntegrationParamApplyToAllFlag".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationParamApplyToAllFlagChanging {
                add {
                    this._IntegrationParamApplyToAllFlagChanging += value;
                    this._changingDelegateTable["IntegrationParamApplyToAllFlag"] = this._IntegrationParamApplyToAllFlagChanging;
                }
                remove {
                    this._IntegrationParamApplyToAllFlagChanging -= value;
                    this._changingDelegateTable["IntegrationParamApplyToAllFlag"] = this._IntegrationParamApplyToAllFlagChanging; 
                }
            } 
            /// <summary>
            /// IntegrationParamApplyToAllFlagChanged records its handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IntegrationParamApplyToAllFlagChanged {
                add {
                    this._IntegrationParamApplyToAllFlagChanged += value;
                    this._changedDelegateTable["IntegrationParamApplyToAllFlag"] = this._IntegrationParamApplyToAllFlagChanged;
                }
                remove {
                    this._IntegrationParamApplyToAllFlagChanged -= value;
                    this._changedDelegateTable["IntegrationParamApplyToAllFlag"] = this._IntegrationParamApplyToAllFlagChanged; 
                }
            } 
            /// <summary>
            /// InterferenceCorFileName handlers are kept under "InterferenceCorFileName".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler InterferenceCorFileNameChanging {
                add {
                    this._InterferenceCorFileNameChanging += value;
                    this._changingDelegateTable["InterferenceCorFileName"] = this._InterferenceCorFileNameChanging;
                }
                remove {
                    this._InterferenceCorFileNameChanging -= value;
                    this._changingDelegateTable["InterferenceCorFileName"] = this._InterferenceCorFileNameChanging; 
                }
            } 
            /// <summary>
            /// InterferenceCorFileNameChanged stores its list in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler InterferenceCorFileNameChanged {
                add {
                    this._InterferenceCorFileNameChanged += value;
                    this._changedDelegateTable["InterferenceCorFileName"] = this._InterferenceCorFileNameChanged;
                }
                remove {
                    this._InterferenceCorFileNameChanged -= value;
                    this._changedDelegateTable["InterferenceCorFileName"] = this._InterferenceCorFileNameChanged; 
                }
            } 
            /// <summary>
            /// The IsoStdDataFileName pair is keyed by "IsoStdDataFileName".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IsoStdDataFileNameChanging {
                add {
                    this._IsoStdDataFileNameChanging += value;
                    this._changingDelegateTable["IsoStdDataFileName"] = this._IsoStdDataFileNameChanging;
                }
                remove {
                    this._IsoStdDataFileNameChanging -= value;
                    this._changingDelegateTable["IsoStdDataFileName"] = this._IsoStdDataFileNameChanging; 
                }
            } 
            /// <summary>
            /// IsoStdDataFileNameChanged is the Changed counterpart.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler IsoStdDataFileNameChanged {
                add {
                    this._IsoStdDataFileNameChanged += value;
                    this._changedDelegateTable["IsoStdDataFileName"] = this._IsoStdDataFileNameChanged;
                }
                remove {
                    this._IsoStdDataFileNameChanged -= value;
                    this._changedDelegateTable["IsoStdDataFileName"] = this._IsoStdDataFileNameChanged; 
                }
            } 
            /// <summary>
            /// ISTDCheckPassFail handlers are stored under "ISTDCheckPassFail" in both tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDCheckPassFailChanging {
                add {
                    this._ISTDCheckPassFailChanging += value;
                    this._changingDelegateTable["ISTDCheckPassFail"] = this._ISTDCheckPassFailChanging;
                }
                remove {
                    this._ISTDCheckPassFailChanging -= value;
                    this._changingDelegateTable["ISTDCheckPassFail"] = this._ISTDCheckPassFailChanging; 
                }
            } 
            /// <summary>
            /// ISTDCheckPassFailChanged records its list in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDCheckPassFailChanged {
                add {
                    this._ISTDCheckPassFailChanged += value;
                    this._changedDelegateTable["ISTDCheckPassFail"] = this._ISTDCheckPassFailChanged;
                }
                remove {
                    this._ISTDCheckPassFailChanged -= value;
                    this._changedDelegateTable["ISTDCheckPassFail"] = this._ISTDCheckPassFailChanged; 
                }
            } 
            /// <summary>
            /// The ISTDConcLevel pair is keyed by "ISTDConcLevel".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDConcLevelChanging {
                add {
                    this._ISTDConcLevelChanging += value;
                    this._changingDelegateTable["ISTDConcLevel"] = this._ISTDConcLevelChanging;
                }
                remove {
                    this._ISTDConcLevelChanging -= value;
                    this._changingDelegateTable["ISTDConcLevel"] = this._ISTDConcLevelChanging; 
                }
            } 
            /// <summary>
            /// ISTDConcLevelChanged keeps its own field and table slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDConcLevelChanged {
                add {
                    this._ISTDConcLevelChanged += value;
                    this._changedDelegateTable["ISTDConcLevel"] = this._ISTDConcLevelChanged;
                }
                remove {
                    this._ISTDConcLevelChanged -= value;
                    this._changedDelegateTable["ISTDConcLevel"] = this._ISTDConcLevelChanged; 
                }
            } 
            /// <summary>
            /// ISTDRefDataFileName handlers are kept under "ISTDRefDataFileName".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDRefDataFileNameChanging {
                add {
                    this._ISTDRefDataFileNameChanging += value;
                    this._changingDelegateTable["ISTDRefDataFileName"] = this._ISTDRefDataFileNameChanging;
                }
                remove {
                    this._ISTDRefDataFileNameChanging -= value;
                    this._changingDelegateTable["ISTDRefDataFileName"] = this._ISTDRefDataFileNameChanging; 
                }
            } 
            /// <summary>
            /// ISTDRefDataFileNameChanged stores its list in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ISTDRefDataFileNameChanged {
                add {
                    this._ISTDRefDataFileNameChanged += value;
                    this._changedDelegateTable["ISTDRefDataFileName"] = this._ISTDRefDataFileNameChanged;
                }
                remove {
                    this._ISTDRefDataFileNameChanged -= value;
                    this._changedDelegateTable["ISTDRefDataFileName"] = this._ISTDRefDataFileNameChanged; 
                }
            } 
            /// <summary>
            /// The NumAllowedISTDFailure pair uses the key "NumAllowedISTDFailure".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumAllowedISTDFailureChanging {
                add {
                    this._NumAllowedISTDFailureChanging += value;
                    this._changingDelegateTable["NumAllowedISTDFailure"] = this._NumAllowedISTDFailureChanging;
                }
                remove {
                    this._NumAllowedISTDFailureChanging -= value;
                    this._changingDelegateTable["NumAllowedISTDFailure"] = this._NumAllowedISTDFailureChanging; 
                }
            } 
            /// <summary>
            /// NumAllowedISTDFailureChanged is the Changed counterpart.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumAllowedISTDFailureChanged {
                add {
                    this._NumAllowedISTDFailureChanged += value;
                    this._changedDelegateTable["NumAllowedISTDFailure"] = this._NumAllowedISTDFailureChanged;
                }
                remove {
                    this._NumAllowedISTDFailureChanged -= value;
                    this._changedDelegateTable["NumAllowedISTDFailure"] = this._NumAllowedISTDFailureChanged; 
                }
            } 
            /// <summary>
            /// NumAllowedQCFailure handlers are kept under "NumAllowedQCFailure".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumAllowedQCFailureChanging {
                add {
                    this._NumAllowedQCFailureChanging += value;
                    this._changingDelegateTable["NumAllowedQCFailure"] = this._NumAllowedQCFailureChanging;
                }
                remove {
                    this._NumAllowedQCFailureChanging -= value;
                    this._changingDelegateTable["NumAllowedQCFailure"] = this._NumAllowedQCFailureChanging; 
                }
            } 
            /// <summary>
            /// NumAllowedQCFailureChanged records its handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumAllowedQCFailureChanged {
                add {
                    this._NumAllowedQCFailureChanged += value;
                    this._changedDelegateTable["NumAllowedQCFailure"] = this._NumAllowedQCFailureChanged;
                }
                remove {
                    this._NumAllowedQCFailureChanged -= value;
                    this._changedDelegateTable["NumAllowedQCFailure"] = this._NumAllowedQCFailureChanged; 
                }
            } 
            /// <summary>
            /// The NumISTDFailure pair is keyed by "NumISTDFailure".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumISTDFailureChanging {
                add {
                    this._NumISTDFailureChanging += value;
                    this._changingDelegateTable["NumISTDFailure"] = this._NumISTDFailureChanging;
                }
                remove {
                    this._NumISTDFailureChanging -= value;
                    this._changingDelegateTable["NumISTDFailure"] = this._NumISTDFailureChanging; 
                }
            } 
            /// <summary>
            /// NumISTDFailureChanged stores its list apart from NumISTDFailureChanging.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumISTDFailureChanged {
                add {
                    this._NumISTDFailureChanged += value;
                    this._changedDelegateTable["NumISTDFailure"] = this._NumISTDFailureChanged;
                }
                remove {
                    this._NumISTDFailureChanged -= value;
                    this._changedDelegateTable["NumISTDFailure"] = this._NumISTDFailureChanged; 
                }
            } 
            /// <summary>
            /// NumQCFailure handlers are stored under "NumQCFailure" in both tables.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumQCFailureChanging {
                add {
                    this._NumQCFailureChanging += value;
                    this._changingDelegateTable["NumQCFailure"] = this._NumQCFailureChanging;
                }
                remove {
                    this._NumQCFailureChanging -= value;
                    this._changingDelegateTable["NumQCFailure"] = this._NumQCFailureChanging; 
                }
            } 
            /// <summary>
            /// NumQCFailureChanged is the Changed counterpart in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler NumQCFailureChanged {
                add {
                    this._NumQCFailureChanged += value;
                    this._changedDelegateTable["NumQCFailure"] = this._NumQCFailureChanged;
                }
                remove {
                    this._NumQCFailureChanged -= value;
                    this._changedDelegateTable["NumQCFailure"] = this._NumQCFailureChanged; 
                }
            } 
            /// <summary>
            /// The OperatorName pair is keyed by "OperatorName".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler OperatorNameChanging {
                add {
                    this._OperatorNameChanging += value;
                    this._changingDelegateTable["OperatorName"] = this._OperatorNameChanging;
                }
                remove {
                    this._OperatorNameChanging -= value;
                    this._changingDelegateTable["OperatorName"] = this._OperatorNameChanging; 
                }
            } 
            /// <summary>
            /// OperatorNameChanged records its handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler OperatorNameChanged {
                add {
                    this._OperatorNameChanged += value;
                    this._changedDelegateTable["OperatorName"] = this._OperatorNameChanged;
                }
                remove {
                    this._OperatorNameChanged -= value;
                    this._changedDelegateTable["OperatorName"] = this._OperatorNameChanged; 
                }
            } 
            /// <summary>
            /// ProcessOrder handlers are kept under "ProcessOrder".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ProcessOrderChanging {
                add {
                    this._ProcessOrderChanging += value;
                    this._changingDelegateTable["ProcessOrder"] = this._ProcessOrderChanging;
                }
                remove {
                    this._ProcessOrderChanging -= value;
                    this._changingDelegateTable["ProcessOrder"] = this._ProcessOrderChanging; 
                }
            } 
            /// <summary>
            /// ProcessOrderChanged keeps its own field and table slot.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ProcessOrderChanged {
                add {
                    this._ProcessOrderChanged += value;
                    this._changedDelegateTable["ProcessOrder"] = this._ProcessOrderChanged;
                }
                remove {
                    this._ProcessOrderChanged -= value;
                    this._changedDelegateTable["ProcessOrder"] = this._ProcessOrderChanged; 
                }
            } 
            /// <summary>
            /// The QCCheckPassFail pair uses the key "QCCheckPassFail".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler QCCheckPassFailChanging {
                add {
                    this._QCCheckPassFailChanging += value;
                    this._changingDelegateTable["QCCheckPassFail"] = this._QCCheckPassFailChanging;
                }
                remove {
                    this._QCCheckPassFailChanging -= value;
                    this._changingDelegateTable["QCCheckPassFail"] = this._QCCheckPassFailChanging; 
                }
            } 
            /// <summary>
            /// QCCheckPassFailChanged stores its list in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler QCCheckPassFailChanged {
                add {
                    this._QCCheckPassFailChanged += value;
                    this._changedDelegateTable["QCCheckPassFail"] = this._QCCheckPassFailChanged;
                }
                remove {
                    this._QCCheckPassFailChanged -= value;
                    this._changedDelegateTable["QCCheckPassFail"] = this._QCCheckPassFailChanged; 
                }
            } 
            /// <summary>
            /// QCRefDataFileName handlers are stored under "QCRefDataFileName".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler QCRefDataFileNameChanging {
                add {
                    this._QCRefDataFileNameChanging += value;
                    this._changingDelegateTable["QCRefDataFileName"] = this._QCRefDataFileNameChanging;
                }
                remove {
                    this._QCRefDataFileNameChanging -= value;
                    this._changingDelegateTable["QCRefDataFileName"] = this._QCRefDataFileNameChanging; 
                }
            } 
            /// <summary>
            /// QCRefDataFileNameChanged is the Changed counterpart.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler QCRefDataFileNameChanged {
                add {
                    this._QCRefDataFileNameChanged += value;
                    this._changedDelegateTable["QCRefDataFileName"] = this._QCRefDataFileNameChanged;
                }
                remove {
                    this._QCRefDataFileNameChanged -= value;
                    this._changedDelegateTable["QCRefDataFileName"] = this._QCRefDataFileNameChanged; 
                }
            } 
            /// <summary>
            /// The QuickFQBatchReport pair is keyed by "QuickFQBatchReport".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler QuickFQBatchReportChanging {
                add {
                    this._QuickFQBatchReportChanging += value;
                    this._changingDelegateTable["QuickFQBatchReport"] = this._QuickFQBatchReportChanging;
                }
                remove {
                    this._QuickFQBatchReportChanging -= value;
                    this._changingDelegateTable["QuickFQBatchReport"] = this._QuickFQBatchReportChanging; 
                }
            } 
            /// <summary>
            /// QuickFQBatchReportChanged records its handlers in the changed table.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler QuickFQBatchReportChanged {
                add {
                    this._QuickFQBatchReportChanged += value;
                    this._changedDelegateTable["QuickFQBatchReport"] = this._QuickFQBatchReportChanged;
                }
                remove {
                    this._QuickFQBatchReportChanged -= value;
                    this._changedDelegateTable["QuickFQBatchReport"] = this._QuickFQBatchReportChanged; 
                }
            } 
            /// <summary>
            /// ReportTemplateFiles has its own key, distinct from "BatchReportTemplateFiles", so
            /// the two columns' handlers are stored separately even though the names overlap.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ReportTemplateFilesChanging {
                add {
                    this._ReportTemplateFilesChanging += value;
                    // The full string "ReportTemplateFiles" is the key; a key that merely shares
                    // some characters is a different entry in the table.
                    this._changingDelegateTable["ReportTemplateFiles"] = this._ReportTemplateFilesChanging;
                }
                remove {
                    this._ReportTemplateFilesChanging -= value;
                    this._changingDelegateTable["ReportTemplateFiles"] = this._ReportTemplateFilesChanging; 
                }
            } 
            /// <summary>
            /// ReportTemplateFilesChanged stores its list in the changed table under
            /// "ReportTemplateFiles".
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ReportTemplateFilesChanged {
                add {
                    this._ReportTemplateFilesChanged += value;
                    this._changedDelegateTable["ReportTemplateFiles"] = this._ReportTemplateFilesChanged;
                }
                remove {
                    this._ReportTemplateFilesChanged -= value;
                    this._changedDelegateTable["ReportTemplateFiles"] = this._ReportTemplateFilesChanged; 
                }
            } 
            /// <summary>
            /// ReportedElementsChanging writes to the changing table under "ReportedElements",
            /// using the same field-then-table steps as every event above.
            /// </summary>
            public event global::System.Data.DataColumnChangeEventHandler ReportedElementsChanging {
                add {
                    this._ReportedElementsChanging += value;
                    // As elsewhere, the entry is refreshed right after the combine, so it holds
                    // the complete current list of ReportedElements Changing handlers.
                    this._changingDelegateTable["ReportedElements"] = this._ReportedElementsChanging;
                }
                remove {
                    this._ReportedElementsChanging -= value;
                    // Removing the final ReportedElements handler leaves null in both the field
                    // and this entry.
                    this._changingDelegateTable["ReportedElements"] = this._ReportedElementsChanging; 
                }
            } 
        }
    }
}
