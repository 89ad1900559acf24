/*
 * Common base for outlier checks that store a flag for each quantitated compound of the active
 * batch. A subclass supplies its compound list, its enable test, how one row is updated or reset
 * and how the result is described; the base keeps the data set, the flag, value, limit and
 * prerequisite column names, and the category and table bits taken from the outlier type.
 * UpdateAll runs the update over the compound list once. EnableAutoUpdates instead subscribes to
 * compound quantitation and batch events, so rows are recomputed or reset as those events fire,
 * until DisableAutoUpdates or Dispose detaches them. A static table maps each outlier type name to
 * a scripted IScriptableOutlier, which can replace the compound list with its own target rows.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Data;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base class for the outlier checks
    /// </summary>
    abstract partial class OutlierBase : IOutlier, IDisposable, IScriptableOutlier
    {
        #region ModuleBase subclass
        
        // tracing constants
        const string CatBase = "OutlierBase";
        /// <summary>
        /// Trace category strings, e.g. "[Enter]OutlierBase" and "[Finish]OutlierBase".
        /// </summary>
        const string CatEnter = "[Enter]" + OutlierBase.CatBase;
        const string CatFinish = "[Finish]" + OutlierBase.CatBase;
        #endregion;

        /// <summary>
        /// Data set shared with subclasses, which query its Batch and Peak tables directly.
        /// </summary>
        protected QuantitationDataSet quantDS;
        private OutlierColumns outlierType;
        /// <summary>
        /// Category and table are derived once in the constructor from bits of the outlier type.
        /// </summary>
        private OutlierCategories category;
        private OutlierTables outlierTable;
        /// <summary>
        /// Column names are kept as the strings QuantitationDataSet.GetUniqueColumnName returns for
        /// the given columns, not as DataColumn objects.
        /// </summary>
        private string outlierColumn;
        private string valueColumn;
        private string[] limitColumns;
        private string[] prerequisiteColumns;
        /// <summary>
        /// Guards subscription so that repeated Enable or Disable calls act only once and handlers
        /// are never attached twice.
        /// </summary>
        private bool autoUpdatesEnabled;

        /// <summary>
        /// Fixed-point format with four decimals, e.g. 25 formats as "25.0000".
        /// </summary>
        protected static readonly String sFormat = "F4";
        /// <summary>
        /// Filled once by the static constructor and shared by every instance; the constructor
        /// treats a null value like a missing key.
        /// </summary>
        static Dictionary<string, IScriptableOutlier> scriptTable = new Dictionary<string, IScriptableOutlier>();
        /// <summary>
        /// Either the scripted outlier for this type or this instance itself, whose
        /// _GetCompoundList returns null.
        /// </summary>
        IScriptableOutlier scriptableOutlier;

        /// <summary>
        /// Methods that need to be implemented by the subclasses.
        /// </summary>
        protected abstract List<Compound> CompoundList { get; }   
        /// <summary>
        /// Must recompute and store the flag for one compound row; called for each compound by
        /// UpdateAll and on every quantitation event.
        /// </summary>
        protected abstract void UpdateOutlier(QuantitationDataSet.TargetCompoundRow compoundRow);

        /// <summary>
        /// Decides which compounds get event handlers and, in subclasses, gates the update; a
        /// compound disabled at connect time gets no handler.
        /// </summary>
        protected abstract bool IsOutlierEnabled(QuantitationDataSet.TargetCompoundRow compoundRow);

        /// <summary>
        /// Returns the outlier information of the row for the given outlier column.
        /// </summary>
        /// <param name="row"> one row of QuantitationDataSet, target </param>
        /// <param name="columnName"> outlier flag column</param>
        public abstract OutlierInfo GetOutlierInfo(System.Data.DataRow row, string columnName);

        /// <summary>
        /// Clears the flag for one row without recomputing it; used when a sample's compound list
        /// changes, when a sample is skipped and by ResetOutlierGivenRows.
        /// </summary>
        protected abstract void ResetOutlier(QuantitationDataSet.TargetCompoundRow compoundRow);

        /// <summary>
        /// Overload with no prerequisite columns.
        /// </summary>
        protected OutlierBase(QuantitationDataSet quantDS, OutlierColumns outlierType, 
            DataColumn outlierColumn, DataColumn valueColumn, DataColumn[] limitColumns)
            : this(quantDS, outlierType, outlierColumn, valueColumn, limitColumns, new DataColumn[0])
        {
        }

        /// <summary>
        /// Runs the private constructor first, so the scripted outlier is chosen before the fields
        /// here are set.
        /// </summary>
        protected OutlierBase(QuantitationDataSet quantDS, OutlierColumns outlierType, 
            DataColumn outlierColumn, DataColumn valueColumn, DataColumn[] limitColumns, DataColumn[] prerequisiteColumns)
            : this(outlierType)
        {

            this.quantDS = quantDS;
            this.outlierType = outlierType;
            // Category = (OutlierColumns & 0x00ff0000)
            this.category = (OutlierCategories)((uint)outlierType & 0x00FF0000u);
            // Table = (OutlierColumns & 0xff000000)
            this.outlierTable = (OutlierTables)((uint)outlierType & 0xFF000000u);

            this.outlierColumn = QuantitationDataSet.GetUniqueColumnName(outlierColumn);
            this.valueColumn = QuantitationDataSet.GetUniqueColumnName(valueColumn);
            this.limitColumns = new string[limitColumns.Length];
            for (int i = 0; i < limitColumns.Length; ++i)
            {
                this.limitColumns[i] = QuantitationDataSet.GetUniqueColumnName(limitColumns[i]);
            }

            this.prerequisiteColumns = new string[prerequisiteColumns.Length];
            for (int i = 0; i < prerequisiteColumns.Length; ++i)
            {
                this.prerequisiteColumns[i] = QuantitationDataSet.GetUniqueColumnName(prerequisiteColumns[i]);
            }

            // Construction never subscribes to events; EnableAutoUpdates must be called for
            // automatic updates.
            autoUpdatesEnabled = false;


        }

        /// <summary>
        /// Detaches all event handlers when auto updates are on, so the batch and compounds stop
        /// holding this instance through their delegates.
        /// </summary>
        public void Dispose()
        {
            if (autoUpdatesEnabled)
            {
                DisableAutoUpdates();
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Uses the scripted compound list when one is provided, otherwise the subclass's
        /// CompoundList.
        /// </summary>
        public virtual void UpdateAll()
        {
            foreach (Compound compound in GetCompoundList_(DataSet))
            {
                UpdateOutlier(compound.CompoundRow);
            }
        }

        /// <summary>
        /// Subscribes the enabled compounds first, then the batch's compound-list and
        /// skipped-sample events; a second call has no further effect.
        /// </summary>
        public void EnableAutoUpdates()
        {
            if (!autoUpdatesEnabled)
            {
                ConnectEventHandlers(true, GetCompoundList_(DataSet));
                ConnectCompoundListChangedEvent(true);
                autoUpdatesEnabled = true;
            }
        }

        /// <summary>
        /// Detaches in the reverse order of EnableAutoUpdates; the compound list is rebuilt here,
        /// so handlers are removed only from compounds that are in it now and enabled.
        /// </summary>
        public void DisableAutoUpdates()
        {
            if (autoUpdatesEnabled)
            {
                ConnectCompoundListChangedEvent(false);
                ConnectEventHandlers(false, GetCompoundList_(DataSet));
                autoUpdatesEnabled = false;
            }
        }

        /// <summary>
        /// Returns the internal array itself.
        /// </summary>
        public String[] GetLimitColumns()
        {
            return this.limitColumns;
        }

        public String[] GetPrerequisiteColumns()
        {
            return prerequisiteColumns;
        }
        public QuantitationDataSet DataSet
        {
            get { return quantDS; }
        }
        public bool IsAutoUpdateEnabled
        {
            get { return autoUpdatesEnabled; }
        }

        public OutlierCategories Category
        {
            get { return category; }
        }

        public OutlierColumns OutlierType
        {
            get { return outlierType; }
        }

        public OutlierTables Table
        {
            get { return outlierTable; }
        }

        public string OutlierColumn
        {
            get { return outlierColumn; }
        }

        public string OutlierValueColumn
        {
            get { return valueColumn; }
        }

        /// <summary>
        /// The active batch is looked up on every access, not captured at construction.
        /// </summary>
        protected Batch Batch
        {
            get
            {
                
                return Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch();
            }
        }

        /// <summary>
        /// Uses BatchAnalysisContext.CurrentBatch; when there is none, nothing is attached or
        /// detached.
        /// </summary>
        private void ConnectCompoundListChangedEvent(bool connect)
        {
            

            Batch curBatch = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.CurrentBatch;
            if (curBatch != null)
            {
                if (connect)
                {
                    curBatch.CompoundListChanged += new CompoundListChangedEventHandler(CompoundListChangedEventHandler);
                    curBatch.SampleRowSkipped += new SampleRowSkippedEventHandler(SampleRowSkippedEventHandler);
                }
                else
                {
                    curBatch.CompoundListChanged -= new CompoundListChangedEventHandler(CompoundListChangedEventHandler);
                    curBatch.SampleRowSkipped -= new SampleRowSkippedEventHandler(SampleRowSkippedEventHandler);
                }
            }
        }

        /// <summary>
        /// Quantitated and quantitation-failed events both lead to the same handler, so a failed
        /// quantitation also recomputes the flag. Removing a newly created delegate works because
        /// delegates for the same method and target compare equal.
        /// </summary>
        protected virtual void ConnectEventHandlers(bool connect, List<Compound> compoundList)
        {
            

            foreach (Compound compound in compoundList)
            {
                if (IsOutlierEnabled(compound.CompoundRow))
                {
                    if (connect)
                    {
                        compound.CompoundQuantitated += new CompoundQuantitationEventHandler(CompoundQuantitatedEventHandler);
                        compound.CompoundQuantitationFailed += new CompoundQuantitationEventHandler(CompoundQuantitatedEventHandler);
                    }
                    else
                    {
                        compound.CompoundQuantitated -= new CompoundQuantitationEventHandler(CompoundQuantitatedEventHandler);
                        compound.CompoundQuantitationFailed -= new CompoundQuantitationEventHandler(CompoundQuantitatedEventHandler);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes only the compound that raised the event.
        /// </summary>
        protected virtual void CompoundQuantitatedEventHandler(object sender, EventArgs args)
        {
            Compound compound = sender as Compound;
            if (compound != null)
            {
                UpdateOutlier(compound.CompoundRow);
            }
        }

        /// <summary>
        /// Any analysis-level event recomputes every compound in the list.
        /// </summary>
        protected virtual void AnalysisCompleteEventHandler(object sender, EventArgs args)
        {
            UpdateAll();
        }

        /// <summary>
        /// On a change to a sample's compound list in the active batch, detaches from all of the
        /// batch's compounds, resets that sample's target rows, recomputes the whole list and
        /// reattaches to it. Compounds dropped from the list therefore lose their handlers, and new
        /// ones gain them.
        /// </summary>
        protected virtual void CompoundListChangedEventHandler(object sender, EventArgs args)
        {
            Sample sample = sender as Sample;

            if (sample != null && Batch == sample.Batch)
            {
                // Built before detaching so that the same list is both recomputed and reattached.
                List<Compound> compoundList = GetCompoundList_(DataSet);
                ConnectEventHandlers(false, sample.Batch.GetAllCompounds());

                
                // reset outlier flags
                foreach (QuantitationDataSet.TargetCompoundRow outlierCompoundRow in
                    sample.SampleRow.GetTargetCompoundRows())
                {
                    ResetOutlier(outlierCompoundRow);
                }
                
                // compute outlier flags
                foreach (Compound compound in compoundList)
                {
                    UpdateOutlier(compound.CompoundRow);
                }

                ConnectEventHandlers(true, compoundList);
            }
        }

        protected virtual void SampleRowSkippedEventHandler(object sender, EventArgs args)
        {
            QuantitationDataSet.BatchRow sampleRow = sender as QuantitationDataSet.BatchRow;

            // Only samples of the active batch are handled; their flags are cleared, not
            // recomputed.
            if (sampleRow != null && Batch.BatchID == sampleRow.BatchID)
            {
                foreach (QuantitationDataSet.TargetCompoundRow outlierCompoundRow in
                    sampleRow.GetTargetCompoundRows())
                {
                    ResetOutlier(outlierCompoundRow);
                }
            }
        }

        // Common method to the connect the event of sample type changed and compound quantitated
        protected void ConnectCompoundAndSampleTypeEventHandlers(bool connect, DataColumnChangeEventHandler sampleTypeChangedEventHandler, List<Compound> compoundList)
        {
            // With an empty list nothing is connected or disconnected, including the batch table's
            // sample type handler, so disconnecting needs a non-empty list like the one used to
            // connect.
            if (compoundList.Count > 0)
            {
                if (connect)
                {
                    // connect to compound events
                    foreach (Compound compound in compoundList)
                    {
                        if (IsOutlierEnabled(compound.CompoundRow))
                        {
                            compound.CompoundQuantitated += new CompoundQuantitationEventHandler(CompoundQuantitatedEventHandler);
                        }
                    }

                    // connect to batch event
                    quantDS.Batch.SampleTypeChanged += sampleTypeChangedEventHandler;
                }
                else
                {
                    // disconnect from compound events
                    foreach (Compound compound in compoundList)
                    {
                        if (IsOutlierEnabled(compound.CompoundRow))
                        {
                            compound.CompoundQuantitated -= new CompoundQuantitationEventHandler(CompoundQuantitatedEventHandler);
                        }
                    }

                    // Disconnect from batch event
                    quantDS.Batch.SampleTypeChanged -= sampleTypeChangedEventHandler;
                }
            }
        }

        // Common method to the connect the event of sample type changed and analysis completed
        protected virtual void ConnectSampleTypeAndCompletionEventHandler(bool connect, DataColumnChangeEventHandler sampleTypeEventHandler, List<Compound> compoundList)
        {
            if (compoundList.Count > 0)
            {
                // This uses GetActiveBatch; the batch's BatchAnalyzed event and each enabled
                // compound's QuantitationChanged event both run UpdateAll.
                Batch batch = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.GetActiveBatch();

                if (connect)
                {
                    // connect to compound events
                    quantDS.Batch.SampleTypeChanged += sampleTypeEventHandler;
                    batch.BatchAnalyzed += new BatchAnalyzedEventHandler(AnalysisCompleteEventHandler);

                    // connect to analysis events
                    foreach (Compound compound in compoundList)
                    {
                        if (IsOutlierEnabled(compound.CompoundRow))
                        {
                            compound.QuantitationChanged += new CompoundQuantitationEventHandler(AnalysisCompleteEventHandler);
                        }
                    }
                }
                else
                {
                    // disconnect from compound events
                    quantDS.Batch.SampleTypeChanged -= sampleTypeEventHandler;
                    batch.BatchAnalyzed -= new BatchAnalyzedEventHandler(AnalysisCompleteEventHandler);

                    // disconnect from analysis events
                    foreach (Compound compound in compoundList)
                    {
                        if (IsOutlierEnabled(compound.CompoundRow))
                        {
                            compound.QuantitationChanged -= new CompoundQuantitationEventHandler(AnalysisCompleteEventHandler);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds "name[tuneStep]: message"; e.g. compound name "X" at tune step 1 gives "X[1]:
        /// message". Checks derived from SQOutlierBase use SQElementName instead of CompoundName,
        /// and a null name becomes empty.
        /// </summary>
        protected string PrefixCompoundName(QuantitationDataSet.TargetCompoundRow compoundRow, string outlierMessage)
        {
            string compoundName;

            if (this is SQOutlierBase)
            {
                if (compoundRow.IsSQElementNameNull())
                    compoundName = string.Empty;
                else
                    compoundName = compoundRow.SQElementName;
            }
            else
            {
                if (compoundRow.IsCompoundNameNull())
                    compoundName = string.Empty;
                else
                    compoundName = compoundRow.CompoundName;
            }

            return string.Format("{0}[{1}]: {2}", compoundName, compoundRow.TuneStep.ToString(), outlierMessage);
        }

         /// <summary>
         /// Resets the flags of a batch's rows. A null dictionary resets every target compound row
         /// of the batch; otherwise only the compounds listed under each sample ID are reset, e.g.
         /// {3: [7]} resets compound 7 of sample 3 only.
         /// </summary>
         internal void ResetOutlierGivenRows(short batchID, Dictionary<short, List<short>> sampleCompounds)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Enter - ResetOutlierGivenRows", CatFinish);
                QuantitationDataSet.BatchRow[] batchRows =
                    (QuantitationDataSet.BatchRow[])quantDS.Batch.Select(string.Format("BatchID={0}", batchID));
                if (null == batchRows)
                    return;
                bool ignoreSampleCompound = (null == sampleCompounds);
                foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
                {
                    if (ignoreSampleCompound || sampleCompounds.ContainsKey(batchRow.SampleID))
                    {
                        foreach (QuantitationDataSet.TargetCompoundRow compoundRow in batchRow.GetTargetCompoundRows())
                        {
                            // The key check above ensures the indexer finds a list for this
                            // sample.
                            if (ignoreSampleCompound || sampleCompounds[batchRow.SampleID].Contains(compoundRow.CompoundID))
                            {
                                ResetOutlier(compoundRow);
                            }
                        }
                    }
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceVerbose, "Finish - ResetOutlierGivenRows", CatFinish);
            }

        }
         /// <summary>
         /// Runs once before the class is first used and asks ComponentManager for a scripted
         /// outlier under every OutlierColumns name.
         /// </summary>
         static OutlierBase()
         {
             // create scriptTable of all available IScriptableOutliers using names of OulierColumns as keys
             foreach (string outlierName in Enum.GetNames(typeof(OutlierColumns)))
             {
                 scriptTable[outlierName] = (IScriptableOutlier)ComponentManager.GetInterface(typeof(IScriptableOutlier), outlierName);
             }
         }
         /// <summary>
         /// Chooses the scripted outlier for this type when the table holds a non-null one, and
         /// falls back to this instance.
         /// </summary>
         OutlierBase(OutlierColumns outlierType)
         {
             IScriptableOutlier scriptOutlier = null;
             string name = Enum.GetName(typeof(OutlierColumns), outlierType);
             if (scriptTable.ContainsKey(name))
                 scriptOutlier = scriptTable[name];

             scriptableOutlier = scriptOutlier != null ? scriptOutlier : this;
         }

         #region IScriptableOutlier Members

         /// <summary>
         /// Default for the base's own IScriptableOutlier role; null tells GetCompoundList_ to use
         /// the subclass's CompoundList.
         /// </summary>
         public List<QuantitationDataSet.TargetCompoundRow> _GetCompoundList(QuantitationDataSet dataSet)
         {
             return null;    // all target compounds are used
         }

         #endregion

         /// <summary>
         /// With a scripted list, compounds are looked up in the current batch; with no current
         /// batch the result is an empty list, so updates and subscriptions do nothing.
         /// </summary>
         private List<Compound> GetCompoundList_(QuantitationDataSet dataSet)
        {
            List<Compound> compoundList = null;
            List<QuantitationDataSet.TargetCompoundRow> targetRowsList = scriptableOutlier._GetCompoundList(dataSet);
            if (targetRowsList == null)
            {
                compoundList = CompoundList;
            }
            else
            {
                Batch batch = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis.BatchAnalysisContext.CurrentBatch;
                if (batch != null)
                {
                    compoundList = batch.GetCompounds(targetRowsList);
                }
                else
                {
                    compoundList = new List<Compound>();
                }
            }
            return compoundList;
        }
    }
}
