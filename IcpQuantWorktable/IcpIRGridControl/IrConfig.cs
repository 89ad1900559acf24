/*
 * Holds the band and column layout for an UltraGrid that shows batch, target compound, peak, IR
 * denominator and IR replicate data, either as nested bands or as one flat band. SetDefault builds
 * one band configuration per table or relation from a throwaway QuantitationDataSet schema, then
 * ReadVisibleColumns picks each band's visible columns from the grid's view and display modes,
 * optionally replaced by lists stored in WorktableConfiguration. In flat mode UpdateColumns lays
 * out the single batch band itself: it hides columns by band settings and by compound or tune-step
 * filter, groups and orders them, then orders and shades compound groups; in nested mode the base
 * class does this. ReadFromGrid and SaveToConfigFile carry the user's on-screen column choices
 * back into the band configurations and into stored configuration, and SaveColumnWidth stores
 * widths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative; 
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
    class IrConfig:GridConfigBase
    {
        /// <summary>
        /// Trace categories; CatEnter and CatFinish tag the start and end messages written by
        /// SaveColumnWidth.
        /// </summary>
        private const string CatBase = "IrConfig";
        private const string CatEnter = "[ENTER]" + CatBase;
        private const string CatFinish = "[FINISH]" + CatBase;

        /// <summary>
        /// The grid this configuration serves; its TableViewMode, DisplayMode, DataNavigator and
        /// view flags decide which columns show and how they are laid out. Clones share the same
        /// grid.
        /// </summary>
        private IrGridControl m_grid;

        private bool m_openOnce = false;    

        #region Construction/Destruction

        internal IrConfig(IrGridControl grid)
            : base()
        {
            m_grid = grid;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #region Overrides

        public override void SetDefault(bool readConfig)
        {
            // Clearing first makes repeated calls rebuild the band set rather than add to it.
            Clear();
                                  
            // The dataset is used only for its table and relation schema, which each band reads
            // its columns from; it is disposed once the five bands are built.
            using ( QuantitationDataSet quantDs = new QuantitationDataSet() )
            {
                // bands
                BandConfig band = new BandConfig(SchemaConsts.BatchTableName);
                band.SetDefault("WorktablePane", 
                                this, quantDs.Tables[SchemaConsts.BatchTableName], readConfig);
                BandConfigs.Add(band.Name, band);
                // Child bands are keyed by relation name and take their columns from that
                // relation's child table, e.g. the batch-to-target-compound relation yields the
                // target compound columns.
                band = new BandConfig(SchemaConsts.RelationFkBatchTargetCompound);
                band.SetDefault("WorktablePane", 
                    this, quantDs.Relations[band.Name].ChildTable, readConfig);
                band.Caption = Properties.Resources.Table_Numerator_Caption;
                // CPSRSD is added on top of the columns SetDefault derived from the table, with
                // its caption looked up the same way as other target compound columns.
                ColumnConfig calc = new ColumnConfig("CPSRSD");
                calc.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, calc.Name);
                band.AddColumn(calc.Name, calc);
                BandConfigs.Add(band.Name, band);
                band = new BandConfig(SchemaConsts.RelationFkTargetCompoundPeak);
                band.SetDefault("WorktablePane",
                    this, quantDs.Relations[band.Name].ChildTable, readConfig);
                band.Caption = Properties.Resources.Table_NumeratorReplicate_Caption;
                BandConfigs.Add(band.Name, band);

                // The IR denominator and IR replicate bands keep whatever caption SetDefault gives
                // them.
                band = new BandConfig(IRDenominator.RelationFKTargetCompoundIRDenominator);
                band.SetDefault("WorktablePane",
                    this, quantDs.Relations[band.Name].ChildTable, readConfig);
                BandConfigs.Add(band.Name, band);

                band = new BandConfig(IRReplicate.RelationFKIRDenominatorIRReplicate);
                band.SetDefault("WorktablePane",
                    this, quantDs.Relations[band.Name].ChildTable, readConfig);
                BandConfigs.Add(band.Name, band);
            }
            // columns
            ReadVisibleColumns(readConfig);
        }
        /// <summary>
        /// For each of the five bands, picks a default visible-column list from the grid's modes;
        /// when readConfig is true it hands that list to WorktableConfiguration with the band name,
        /// flat flag and CPS flag and uses the list returned; the result becomes the band's visible
        /// columns.
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig)
        {
            // Batch
            bool flatMode = (IrTableViewMode.FlatTable == m_grid.TableViewMode);
            // Together with flatMode this selects which stored column list applies, so the same
            // band can keep different columns per view and display mode.
            bool cpsModel = (IrDisplayMode.CPS == m_grid.DisplayMode);
            BandConfig band = BandConfigs[SchemaConsts.BatchTableName];
            string[] names;
            if (!flatMode)
                names = new string[] {
                    Batch.Disabled,
                    Batch.DataFileName,Batch.AcqDateTime,
                    SchemaConsts.BatchSampleType,
                    Batch.SampleName };
            else
                names = new string[] {
                        Batch.Disabled,
                        Batch.DataFileName,Batch.AcqDateTime,
                        SchemaConsts.BatchSampleType,
                        Batch.SampleName };

            if (readConfig)
                names = WorktableConfiguration.GetIRVisibleColumns(band.Name,
                    flatMode, cpsModel, names);
            band.SetVisibleColumnNames(names);
            // TargetCompound
            band = BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
            // Only in flat CPS mode do the child bands get their own defaults: target compound
            // shows just the average raw count or CPS column, the denominator shows CPS, ratio and
            // ratio RSD, and both replicate bands show none.
            if ((flatMode) && (cpsModel))
                names = new string[] { TargetCompound.AverageRawCountOrCPS };
            if (readConfig)
                names = WorktableConfiguration.GetIRVisibleColumns(band.Name,
                    flatMode, cpsModel, names);
            band.SetVisibleColumnNames(names);
            // IRDenominator
            band = BandConfigs[IRDenominator.RelationFKTargetCompoundIRDenominator];
            if ((flatMode) && (cpsModel))
            {
                names = new string[] {
                        IRDenominator.CPS,
                        IRDenominator.Ratio,
                        IRDenominator.RatioRSD };
            }
            if (readConfig)
                names = WorktableConfiguration.GetIRVisibleColumns(band.Name,
                    flatMode, cpsModel, names);
            band.SetVisibleColumnNames(names);
            // Replicate
            band = BandConfigs[SchemaConsts.RelationFkTargetCompoundPeak];
            if ((flatMode) && (cpsModel))
                names = new string[] { };
            if (readConfig)
                names = WorktableConfiguration.GetIRVisibleColumns(band.Name,
                    flatMode, cpsModel, names);
            band.SetVisibleColumnNames(names);
            // IRReplicat
            band = BandConfigs[IRReplicate.RelationFKIRDenominatorIRReplicate];
            if ((flatMode) && (cpsModel))
                names = new string[] { };
            if (readConfig)
                names = WorktableConfiguration.GetIRVisibleColumns(band.Name,
                    flatMode, cpsModel, names);
            band.SetVisibleColumnNames(names);
        }

        /// <summary>
        /// Copies this configuration's state into a new instance bound to the same grid.
        /// </summary>
        public override GridConfigBase Clone()
        {
            IrConfig config = new IrConfig(m_grid);
            config.CopyFrom(this);

            return config;
        }

        public override string GetTableName(DataSet dataset, string name)
        {
            // Columns reached through the ISTD-compound-to-peak relation resolve to the peak
            // table; every other name uses the base resolution.
            if (Peak.RelationISTDCompoundPeak == name)
                return SchemaConsts.PeakTableName;

            return base.GetTableName(dataset, name);
        }

        public override void ReadFromGrid(UltraGrid grid)
        {
            // Nothing is read until the batch band is bound.
            if (!grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
                return;

            // In flat mode every column lives in the batch band, and each column's descriptor
            // BandName says which configured band it came from, so visible columns are sorted back
            // out per band.
            if (((IrGridControl)grid).TableViewMode == IrTableViewMode.FlatTable)
            {
                Dictionary<string, List<UltraGridColumn>> visibleColumns =
                    new Dictionary<string, List<UltraGridColumn>>();

                UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                foreach (UltraGridColumn column in band.Columns)
                {
                    // Hidden columns are skipped so they drop out of the stored visible list.
                    if (column.Hidden) continue;

                    // The cast assumes every batch-band column in flat mode carries a
                    // WorktablePropertyDescriptor.
                    WorktablePropertyDescriptor descriptor =
                        (WorktablePropertyDescriptor)column.PropertyDescriptor;

                    string bandName = descriptor.BandName;
                    if (!visibleColumns.ContainsKey(bandName))
                        visibleColumns.Add(bandName, new List<UltraGridColumn>());
                    visibleColumns[bandName].Add(column);
                }


                // Only bands with at least one visible column are updated; a band whose columns
                // are all hidden keeps its previous visible list.
                foreach (string bandName in visibleColumns.Keys)
                {
                    List<UltraGridColumn> columns = visibleColumns[bandName];

                    // Ordering by on-screen position makes the saved order follow columns the user
                    // has dragged.
                    columns.Sort(new Comparison<UltraGridColumn>(BandConfig.CompareColumnsWithVisiblePosition));
                    List<string> names = new List<string>();
                    for (int i = 0; i < columns.Count; i++)
                        names.Add(((WorktablePropertyDescriptor)columns[i].PropertyDescriptor).ColumnName);
                    BandConfigs[bandName].SetVisibleColumnNames(names.ToArray());
                }
            }
            else
            {
                base.ReadFromGrid(grid);
            }
        }

        public void SaveToConfigFile()
        {
            // Reading the grid first keeps the stored lists in step with what is on screen,
            // including reordering.
            ReadFromGrid(m_grid);
            bool flatMode = (IrTableViewMode.FlatTable == m_grid.TableViewMode);
            bool cpsModel = (IrDisplayMode.CPS == m_grid.DisplayMode);
            foreach (BandConfig band in BandConfigs.Values)
            {
                // Each band is saved under its name plus the flat and CPS flags, matching the key
                // ReadVisibleColumns reads back with.
                WorktableConfiguration.SetIRVisibleColumns(band.Name,
                    flatMode, cpsModel, band.GetVisibleColumnNames());
            }
        }

        internal void SaveColumnWidth()
        {
            // Stores the width of every visible column in every band, keyed by its property name.
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetColumnWidth", CatEnter);
    
            foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (column.Hidden)
                        continue;

                    // Flat layout sizes columns directly, while the nested view uses row layout,
                    // where the displayed width comes from RowLayoutColumnInfo's actual cell size.
                    int width = m_grid.TableViewMode == IrTableViewMode.FlatTable ?
                        column.Width : column.RowLayoutColumnInfo.ActualCellSize.Width;
                    // This calls the virtual GetPropertyName, so flat-table columns are stored
                    // under their descriptor's ColumnName.
                    WorktableConfiguration.SetColumnWidth(GetPropertyName(column.PropertyDescriptor), width);
                }
            }                

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SaveColumnWidth", CatFinish);
        }

        public override void UpdateColumnAttributes(UltraGridColumn column)
        {
            // ColumnState's flag makes this run once per column; later calls return immediately.
            if (ColumnState.AttributesUpdated(column))
                return;
            base.UpdateColumnAttributes(column);

            ColumnState.SetAttributesUpdated(column, true);

            SetIRTableAttributes(column);
        }

        public void UpdateColumnFormat(UltraGridColumn column)
        {
            // Unlike UpdateColumnAttributes, this ignores the once-only flag and always reapplies
            // the base attributes and the IR tweaks.
            base.UpdateColumnAttributes(column);

            ColumnState.SetAttributesUpdated(column, true);

            SetIRTableAttributes(column);
        }



       private void  SetIRTableAttributes(UltraGridColumn column)
        {
            // Read-only columns with a value list or DateTime type are drawn as plain text instead
            // of with their drop-down or date editor look.
            if (!IrGridControl.IsColumnEditable(column))
            {
                if (column.ValueList != null ||
                    typeof(System.DateTime) == column.PropertyDescriptor.PropertyType)
                {
                    column.CellDisplayStyle = CellDisplayStyle.PlainText;
                }
            }

            // Alignments for showing enum value in column "level"
            if (column.PropertyDescriptor.Name == Batch.LevelName)
            {
                column.CellAppearance.TextHAlign = HAlign.Right;
            }
        }

        protected override void UpdateColumns(UltraGrid grid)
        {
            // Flat mode lays out only the batch band, since it holds every column.
            if (((IrGridControl)grid).TableViewMode == IrTableViewMode.FlatTable)
            {
                UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                // rows will no longer stack
                band.UseRowLayout = false;
                // update column
                UpdateFlatTableColumns(band);

                // this command must be put at the end of updatecolumns
                band.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ExtendFirstColumn; 
            }
            else
            {
                base.UpdateColumns(grid);
            }
        }

        #endregion  /* overrides */
  
        protected override string GetBandKeyForValueListSearch(UltraGridColumn column)
        {
            // Value lists are looked up by the descriptor's BandName when there is one, else the
            // grid band key; the ISTD relation key is redirected to the batch-to-target-compound
            // key so those columns share target compound value lists.
            string  key = 
                (column.PropertyDescriptor is WorktablePropertyDescriptor) ?
                    ((WorktablePropertyDescriptor)column.PropertyDescriptor).BandName :
                    column.Band.Key;
            // custom modify for IsIS
            if (key ==  SchemaConsts.RelationTargetCompoundISTDCompoundID)
                key = SchemaConsts.RelationFkBatchTargetCompound;

            return key;
        }

        internal string GetPropertyName(UltraGridColumn column)
        {
            // Calls the base version directly, so unlike the override below a flat-table
            // descriptor does not yield its ColumnName here.
            return base.GetPropertyName(column.PropertyDescriptor);
        }
        protected override string GetPropertyName(PropertyDescriptor property)
        {
            // Flat-table columns are named by their ColumnName; other descriptors use the base
            // naming.
            if (property is FlatTablePropertyDescriptor)
                return ((FlatTablePropertyDescriptor)property).ColumnName;
            return base.GetPropertyName(property);
        }

         /// <summary>
        /// update FlatTable for only one column band
        /// </summary>
        /// <param name="band"></param>
        private void UpdateFlatTableColumns(UltraGridBand band)
        {
            // remove any groups that are set manually by editing
            band.Groups.Clear();

            // The band itself is shown with its header hidden, and the group headers above the
            // columns are shown instead.
            band.Hidden = false;

            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;
            
            // Records per group whether any of its columns ends up visible; groups with none are
            // hidden afterwards.
            Dictionary<string, bool> isGroupVisible = new Dictionary<string, bool>(); 
            foreach ( UltraGridColumn column in band.Columns )
            {
                PropertyDescriptor prop = column.PropertyDescriptor;
                // Columns without a descriptor are skipped entirely: not hidden, captioned or
                // grouped.
                if (null == prop)
                    continue;

                // Sort comparer and base attributes are set directly, bypassing the once-only flag
                // checked by the UpdateColumnAttributes override.
                column.SortComparer = ColumnSortComparer.Instance;
                base.UpdateColumnAttributes(column);

                // The cast assumes a WorktablePropertyDescriptor, and its BandName must be a key
                // in BandConfigs.
                WorktablePropertyDescriptor wtp = (WorktablePropertyDescriptor)prop;
                BandConfig config = BandConfigs[wtp.BandName];


                // A column hidden or not listed as visible in its band configuration is hidden
                // regardless of mode.
                if (config.IsColumnHidden(wtp.ColumnName) ||
                    !config.IsColumnVisible(wtp.ColumnName))
                {
                    column.Hidden = true;
                }
                else if ( SchemaConsts.BatchTableName != wtp.BandName && wtp is FlatTablePropertyDescriptor )
                {
                    // Non-batch flat columns are filtered further: single compound view keeps only
                    // columns for the navigator's current compound, otherwise only those matching
                    // the tune step filter.
                    if (m_grid.SingleCompoundView)
                    {
                        column.Hidden = !((FlatTablePropertyDescriptor)wtp).IsCompoundRelated(m_grid.DataNavigator.CompoundKey);
                    }
                    else
                    {
                        column.Hidden = !((FlatTablePropertyDescriptor)wtp).MatchesTuneStep(m_grid.DataNavigator.TuneStepFilter);
                    }
                }
                else
                {
                    column.Hidden = false;
                }

                // replace the name for dynamic columns.
                if (wtp is FlatTablePropertyDescriptor &&
                    ((FlatTablePropertyDescriptor)wtp).IsReplicateCategory)
                {
                    // Replicate columns share one ColumnName, so each takes its own per-replicate
                    // caption from the descriptor; other columns take the band configuration's
                    // caption.
                    column.Header.Caption = ((FlatTablePropertyDescriptor)wtp).RepColumnCaption;
                }
                else
                {
                    column.Header.Caption = config.GetColumnCaption(wtp.ColumnName);
                }

                if (!band.Groups.Exists(wtp.GroupName))
                {
                    // A group is created by the first column naming it and starts out invisible
                    // until a visible column joins it.
                    band.Groups.Add(wtp.GroupName, wtp.GroupCaption);
                    isGroupVisible.Add(wtp.GroupName, false);
                }

                column.Group = band.Groups[wtp.GroupName];

                if (!column.Hidden)
                    isGroupVisible[wtp.GroupName] = true;
            }

            foreach (UltraGridGroup group in band.Groups)
            {
                group.Hidden = !isGroupVisible[group.Key];
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
                // Only the batch group's header is fixed, following the grid's LockSampleColumns
                // setting; every group gets a fix button.
                if (SchemaConsts.BatchTableName == group.Key)
                    group.Header.Fixed = m_grid.LockSampleColumns;

                // columnMap holds one column per ColumnName, columnNames the order to sort, and
                // replicatesMap every replicate column sharing a name.
                Dictionary<string, UltraGridColumn> columnMap = new Dictionary<string, UltraGridColumn>();
                List<string> columnNames = new List<string>();
                string bandName = null;

                Dictionary<string, List<UltraGridColumn>> replicatesMap =
                    new Dictionary<string,List<UltraGridColumn>>();

                foreach (UltraGridColumn column in group.Columns)
                {
                    if (column.Hidden)
                        continue;

                    // The cast assumes every visible column in a group has a
                    // FlatTablePropertyDescriptor.
                    FlatTablePropertyDescriptor flatTablePropertyDescriptor =
                        (FlatTablePropertyDescriptor)column.PropertyDescriptor;

                    string name = flatTablePropertyDescriptor.ColumnName; 
                    bandName = flatTablePropertyDescriptor.BandName;


                    // deal with try replicate is for compound.
                    if (flatTablePropertyDescriptor.IsReplicateCategory)
                    {
                        if (!columnMap.ContainsKey(name))
                        {
                            columnMap.Add(name, column);
                            columnNames.Add(name);
                        }

                        if (!replicatesMap.ContainsKey(name))
                        {
                            replicatesMap.Add(name, new List<UltraGridColumn>());
                        }

                        replicatesMap[name].Add(column);                       

                    }
                    else
                    {
                         // Non-replicate names are expected to be unique within a group;
                         // Dictionary.Add throws on a duplicate.
                         columnMap.Add(name, column);
                         columnNames.Add(name);
                    }
                }

                // bandName stays null when the group has no visible columns, so its ordering is
                // skipped.
                if (bandName != null)
                {
                    // Names are put in the band configuration's column order.
                    columnNames.Sort(new Comparison<string>(BandConfigs[bandName].CompareColumnOrder));


                    if (replicatesMap.Count == 0)
                    {
                        // the column will by default be placed in reverse order
                        // so we place them in reverse of what we want here
                        for (int i = columnNames.Count - 1; i >= 0; i--)
                        {
                            // Example: sorted names A, B, C are assigned positions 2, 1, 0 in that
                            // sequence, ending up left to right as A, B, C.
                            if (columnMap[columnNames[i]].Header != null)
                            {
                                columnMap[columnNames[i]].Header.VisiblePosition = i;
                            }
                        }
                    }
                    else
                    {
                        // Replicate groups get consecutive positions name by name; e.g. names R
                        // and S with two replicates each give R1 0, R2 1, S1 2, S2 3.
                        int pos = 0;
                        foreach (string name in columnNames)
                        {
                            // we need sort at the begin .
                            replicatesMap[name].Sort(new Comparison<UltraGridColumn>(CompareUltraGridColumnOrder));
                            foreach (UltraGridColumn column in replicatesMap[name])
                            {
                                column.Header.VisiblePosition = pos;
                                pos++;
                            }
                        }

                    }
                }
            }

            // Group reordering by compound is needed only when several compounds are shown at
            // once.
            if (!m_grid.SingleCompoundView)
            {
                SortGroupsVisiblePosition(band);
            }
            GroupsColoring(band);
        }

        /// <summary>
        /// Orders replicate columns by Key using string.CompareTo, a culture-aware text comparison
        /// rather than a numeric one.
        /// </summary>
        private int CompareUltraGridColumnOrder(UltraGridColumn c1, UltraGridColumn c2)
        {
            return c1.Key.CompareTo(c2.Key);
        }

        private void SortGroupsVisiblePosition(UltraGridBand band)
        {
            // Compounds are processed last to first and each one's groups are moved to position 1,
            // so every earlier compound lands in front of the later ones; with compounds X then Y,
            // Y's groups move first and X's then push them right, giving X before Y after position
            // 0.
            CompoundKey[] compoundVec = m_grid.DataNavigator.GetFilteredCompounds();
            for (int i = compoundVec.Length - 1; i >= 0; i--)
            {
                List<UltraGridGroup> groups = new List<UltraGridGroup>();
                for (int j = 0; j < band.Groups.Count; j++)
                {
                    UltraGridGroup group = band.Groups[j];
                    // Groups without columns are skipped; the first column's descriptor decides
                    // which compound a group belongs to.
                    if (group.Columns.Count == 0)
                        continue;
                    UltraGridColumn column = group.Columns[0];
                    if (column.PropertyDescriptor is FlatTablePropertyDescriptor)
                    {
                        FlatTablePropertyDescriptor propDesTemp =
                            (FlatTablePropertyDescriptor)column.PropertyDescriptor;

                        if (propDesTemp.IsCompoundRelated(compoundVec[i]))
                        {
                            groups.Add(group);
                        }
                    }
                }
                // Walking a compound's groups in reverse while inserting each at position 1 keeps
                // them in their original relative order.
                for (int j = groups.Count - 1; j >= 0; j--)
                {
                    groups[j].Header.VisiblePosition = 1;
                }
            }
        }

        private void GroupsColoring(UltraGridBand band)
        {
            // One Appearance instance is shared by every shaded group.
            Appearance greyAppe = new Appearance();
            greyAppe.BackColor = GridConfiguration.flatCellColor;
            CompoundKey[] compoundVec = m_grid.DataNavigator.GetFilteredCompounds();
            // Compounds at even filter positions are shaded and odd ones left plain, giving
            // alternating bands; e.g. with compounds X, Y, Z the groups of X and Z turn grey.
            for (int i = 0; i < compoundVec.Length; i++)
            {
                // blue color of intial
                if (1 == (i % 2)) { continue; }

                foreach (UltraGridGroup group in band.Groups)
                {
                    if (group.Columns.Count == 0)
                        continue;

                    UltraGridColumn column = group.Columns[0];

                    FlatTablePropertyDescriptor propDesTemp =
                        column.PropertyDescriptor as FlatTablePropertyDescriptor;
                    // Sample-path groups and groups whose first column is not a flat-table column
                    // are never shaded.
                    if (propDesTemp == null || RowPathType.Sample == propDesTemp.RowPathType)
                    {
                        continue;
                    }
                    if (propDesTemp.IsCompoundRelated(compoundVec[i]))
                    {
                        group.CellAppearance = greyAppe;
                        continue;
                    }
                }
            }
        }

        internal bool OpenOnce
        {
            set { m_openOnce = value; }
        }
  

        public override void ApplyTo(UltraGrid grid)
        {
            base.ApplyTo(grid);

            // After the base applies the layout, the grid's data source is notified through
            // OnConfigApplied when it is a TableViewBase.
            TableViewBase viewBase = m_grid.DataSource as TableViewBase;
            if (viewBase != null)
                viewBase.OnConfigApplied();
        }

        protected override void InitValueLists(ValueListSet valueLists)
        {
            // Adds a drop-down list built from the ConcentrationUnits enum for the target compound
            // concentration units column, after the base lists.
            base.InitValueLists(valueLists);

            SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName,
                    SchemaConsts.RelationFkBatchTargetCompound,
                    TargetCompound.ConcentrationUnits,
                    typeof(ConcentrationUnits),
                    ColumnStyle.DropDown);
        }
    }
}
