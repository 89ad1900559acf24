/*
 * Builds and applies the layout of the quality-control parameters grid: which bands exist, which
 * columns they show, how columns are grouped and ordered, and which editors and value lists they
 * use. SetDefault creates one BandConfig per band and then calls ReadVisibleColumns, which fills
 * each band's visible columns either from saved configuration or from mode-specific defaults. When
 * the layout is applied, UpdateColumns routes each grid band by key to a per-band routine. Each
 * routine hides columns, places them in groups, hides empty groups and sets header positions from
 * the band's column order. The grid's QCTableViewMode, read through m_grid, drives the defaults,
 * grouping and row selectors, so the layout must be rebuilt after the mode changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Agilent.MassMelvavelmetry.Icpms;
using Action = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema.Action;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Implement the layout and editor setting of QCRowSet TablesView.
    /// </summary>
    class QCParametersTableConfig : GridConfigBase
    {
        /// <summary>
        /// Key shared by a configured column in the ISTD QC-type band and by a grid group created
        /// in the analyte band. SetBitMap uses the same key to find the group that gets the formula
        /// image.
        /// </summary>
        internal const string MainCriteriaGroupKey = "MainCriteria";
        /// <summary>
        /// Filter counterpart of MainCriteriaGroupKey, used as a column name, a grid group key and
        /// a SetBitMap lookup key.
        /// </summary>
        internal const string FilterCriteriagorupKey = "FilterCriteria";
        /// <summary>
        /// Group key used only in QCSampleFlag mode to gather the sample's main and filter flag
        /// columns under one header.
        /// </summary>
        internal const string QCSampleAnalyteGroupKey = "QCSampleAnalyteGroup";
        /// <summary>
        /// Group key used only in QCSampleFlag mode to gather the three ISTD flag columns under one
        /// header.
        /// </summary>
        internal const string QCSampleISTDGroupKey = "QCSampleISTDGroup";
        /// <summary>
        /// Owning grid control; its QCTableViewMode and LockSampleColumns are read on every layout
        /// pass rather than cached.
        /// </summary>
        private QCParametersTableGridControl m_grid;

        /// <summary>
        /// Lazily built two-level list of action titles and their allowed actions; see
        /// GetStatesValueList.
        /// </summary>
        private ValueList m_statesValueList;
        /// <summary>
        /// Header image for the criteria groups, owned and disposed by this instance.
        /// </summary>
        private Bitmap m_ciriteriaFormula;

        /// <summary>
        /// The grid is required because later calls read its view mode.
        /// </summary>
        internal QCParametersTableConfig(QCParametersTableGridControl grid)
        {
            m_grid = grid;
            // Works on a clone so MakeTransparent changes and Dispose apply to this instance's own
            // bitmap, not to the resource object. Magenta pixels become transparent.
            m_ciriteriaFormula = Properties.Resources.CriteriaFormula.Clone() as Bitmap;
            m_ciriteriaFormula.MakeTransparent(Color.Magenta);
        }
        protected override void Dispose(bool disposing)
        {
            // The bitmap is released only on explicit disposal and nulled, so a repeated Dispose
            // call does not dispose it twice.
            if (disposing && m_ciriteriaFormula != null)
            {
                m_ciriteriaFormula.Dispose();
                m_ciriteriaFormula = null;
            }
            base.Dispose(disposing);
        }

        public override GridConfigBase Clone()
        {
            // The new instance gets its own bitmap through the constructor, then CopyFrom copies
            // the band settings from this one.
            QCParametersTableConfig result = new QCParametersTableConfig(m_grid);
            result.CopyFrom(this);
            return result;
        }

        /// <summary>
        /// Shared instance; callers must not dispose it, because Dispose here releases it.
        /// </summary>
        internal Bitmap CriteriaFormula { get { return m_ciriteriaFormula; } }

        /// <summary>
        /// Rebuilds all five band configurations from the QC dataset schema, then applies visible
        /// columns. When readConfigFile is true, stored settings are read; otherwise built-in
        /// defaults are used.
        /// </summary>
        public override void SetDefault(bool readConfigFile)
        {
            // Clears existing band configurations first, so the bands below can be added under
            // their names again.
            Clear();
            // The dataset is needed only to supply table definitions while the bands are
            // configured, and is disposed once they are built.
            using (QCConfigDataSet qcSchema = new QCConfigDataSet())
            {
                //main table
                BandConfig sampleBand = new BandConfig(QCSchemaConsts.QCSampleTableName);
                // The schema table supplies the columns. The three ISTD flag columns added below
                // come from property descriptors, and their captions come from the shared column
                // captions.
                sampleBand.SetDefault("MethodTablePane", this, qcSchema.Tables[QCSchemaConsts.QCSampleTableName],readConfigFile);
                ColumnConfig columnConfig = new ColumnConfig(ISTDFilterErrorFlagPropertyDescriptor.ColName);
                columnConfig.Caption = MethodTableConfiguration.GetColumnCaption(ISTDFilterErrorFlagPropertyDescriptor.ColName, columnConfig.Name);
                sampleBand.AddColumn(columnConfig.Name, columnConfig);

                columnConfig = new ColumnConfig(ISTDMainError1FlagPropertyDescriptor.ColName);
                columnConfig.Caption = MethodTableConfiguration.GetColumnCaption(ISTDMainError1FlagPropertyDescriptor.ColName, columnConfig.Name);
                sampleBand.AddColumn(columnConfig.Name, columnConfig);

                columnConfig = new ColumnConfig(ISTDMainError2FlagPropertyDescriptor.ColName);
                columnConfig.Caption = MethodTableConfiguration.GetColumnCaption(ISTDMainError2FlagPropertyDescriptor.ColName, columnConfig.Name);
                sampleBand.AddColumn(columnConfig.Name, columnConfig);

                BandConfigs.Add(sampleBand.Name, sampleBand);


                //TableName mode
                //Analyte table
                BandConfig analyteBand = new BandConfig(QCSchemaConsts.AnalyteTableName);
                // Band for analytes in normal mode, built from the child table of the
                // sample-to-analyte relation.
                analyteBand.SetDefault("MethodTablePane", this, qcSchema.Relations[QCSchemaConsts.RelationFKQCSampleAnalyte].ChildTable, readConfigFile);
                columnConfig = new ColumnConfig(RTPropertyDescriptor.ColName);
                columnConfig.Caption = MethodTableConfiguration.GetColumnCaption(RTPropertyDescriptor.ColName, columnConfig.Name);
                analyteBand.AddColumn(columnConfig.Name, columnConfig);
                BandConfigs.Add(analyteBand.Name, analyteBand);
                // qctype of istd mode
                BandConfig istdQCTypeBand = new BandConfig(QCSchemaConsts.RelationISTDTypeQCType);
                // Band for the QC types of the ISTD mode, keyed by the relation name. The two
                // group keys are added to it as named columns so their captions and visibility can
                // be configured like real columns.
                istdQCTypeBand.SetDefault("MethodTablePane", this, qcSchema.Relations[QCSchemaConsts.RelationISTDTypeQCType].ChildTable, readConfigFile);

                columnConfig = new ColumnConfig(FilterCriteriagorupKey);
                columnConfig.Caption = MethodTableConfiguration.GetColumnCaption(FilterCriteriagorupKey, columnConfig.Name);
                istdQCTypeBand.AddColumn(columnConfig.Name, columnConfig);

                columnConfig = new ColumnConfig(MainCriteriaGroupKey);
                columnConfig.Caption = MethodTableConfiguration.GetColumnCaption(MainCriteriaGroupKey, columnConfig.Name);
                istdQCTypeBand.AddColumn(columnConfig.Name, columnConfig);

                BandConfigs.Add(istdQCTypeBand.Name, istdQCTypeBand);

                // action table
                BandConfig actionBand = new BandConfig(QCSchemaConsts.RelationFKQCSampleAction);
                // Action band keyed by the sample-to-action relation name.
                // UpdateQCActionTableColumns looks up its config by this key.
                actionBand.SetDefault("MethodTablePane", this, qcSchema.Relations[QCSchemaConsts.RelationFKQCSampleAction].ChildTable, readConfigFile);
                BandConfigs.Add(actionBand.Name, actionBand);

                // istd target analyte
                BandConfig istdAnalyteBand = new BandConfig(QCSchemaConsts.RelationISTDTypeQCTypeFKQCSampleAnalyte);
                // Second analyte band, built from the same analyte child table but keyed by the
                // ISTD relation name. In QCISTD mode, UpdateQCAnalyteTableColumns reads visibility
                // and order from this config instead of the normal analyte band.
                istdAnalyteBand.SetDefault("MethodTablePane", this, qcSchema.Relations[QCSchemaConsts.RelationFKQCSampleAnalyte].ChildTable, readConfigFile);
                columnConfig = new ColumnConfig(RTPropertyDescriptor.ColName);
                columnConfig.Caption = MethodTableConfiguration.GetColumnCaption(RTPropertyDescriptor.ColName, columnConfig.Name);
                istdAnalyteBand.AddColumn(columnConfig.Name, columnConfig);
                BandConfigs.Add(istdAnalyteBand.Name, istdAnalyteBand);

            }
            //Hide or show columns.
            ReadVisibleColumns(readConfigFile);
        }

        //read the visible column records from the configuration or use the defaults.
        internal void ReadVisibleColumns(bool readConfig)
        {
            BandConfig band;
            string[] columns;
            string[] defaultColumns = new string[0];

            //Main table
            band = BandConfigs[QCSchemaConsts.QCSampleTableName];
            // The sample band's defaults depend on the view mode. QCSmaple shows only the short
            // name, QCSampleFlag shows the sample and ISTD flag columns, and any other mode shows
            // no columns.
            if (m_grid.QCTableViewMode == QCTableViewMode.QCSmaple)
            {
                defaultColumns = new string[] { QCSample.ShortName };
            }
            else if (m_grid.QCTableViewMode == QCTableViewMode.QCSampleFlag)
            {
                defaultColumns = new string[] {QCSample.FilterErrorFlag,QCSample.MainError1Flag,QCSample.MainError2Flag,
                     ISTDFilterErrorFlagPropertyDescriptor.ColName,ISTDMainError1FlagPropertyDescriptor.ColName,ISTDMainError2FlagPropertyDescriptor.ColName};
            }
            else
            {
                defaultColumns = new string[0];
            }
            columns = readConfig ? 
                MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.QCParametersSampleMode) : defaultColumns;
            band.SetVisibleColumnNames(columns);

            //Analyte table
            band = BandConfigs[QCSchemaConsts.AnalyteTableName];
            // The normal analyte band's defaults include the spike amount and RSD minimum, which
            // the ISTD target-analyte defaults further down leave out.
            defaultColumns = new string[]
            { 
                Analyte.TuneStep,
                Analyte.MZ,
                Analyte.Name, 
                Analyte.QCCheck,
                Analyte.Report, 
                Analyte.SpikeAmount,
                Analyte.RSDCheckMinCPS,
                Analyte.FilterLowerExpectedValue,Analyte.FilterLowerErrorLimit,Analyte.FilterUpperExpectedValue,Analyte.FilterUpperErrorLimit,
                Analyte.MainLowerExpectedValue,Analyte.MainLowerError1Limit,Analyte.MainLowerError2Limit,
                Analyte.MainUpperExpectedValue,Analyte.MainUpperError1Limit,Analyte.MainUpperError2Limit
            };
            columns = readConfig ?
                MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.QCParametersSampleMode) : defaultColumns;
            band.SetVisibleColumnNames(columns);

            //QCType table
            band = BandConfigs[QCSchemaConsts.RelationISTDTypeQCType];

            // Lists the group-key columns between the flags so the filter and main criteria
            // headers can appear in this band.
            defaultColumns = new string[] { QCSample.ShortName, FilterCriteriagorupKey, QCSample.FilterErrorFlag, MainCriteriaGroupKey, QCSample.MainError1Flag, QCSample.MainError2Flag };
            columns = readConfig ?
                MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.QCParametersSampleMode) : defaultColumns;
            band.SetVisibleColumnNames(columns);

            //Action table
            band = BandConfigs[QCSchemaConsts.RelationFKQCSampleAction];
            defaultColumns = new string[]
            { 
               Action.Title, 
               Action.SelectedAction,
               Action.NumberAllowed
            };
            columns = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.QCParametersSampleMode) : defaultColumns;
            band.SetVisibleColumnNames(columns);

            //IStd TargetAnalyte table
            band = BandConfigs[QCSchemaConsts.RelationISTDTypeQCTypeFKQCSampleAnalyte];
            defaultColumns = new string[]
            { 
                Analyte.TuneStep,
                Analyte.MZ,
                Analyte.Name, 
                Analyte.QCCheck,
                Analyte.Report, 
                Analyte.FilterLowerExpectedValue,Analyte.FilterLowerErrorLimit,Analyte.FilterUpperExpectedValue,Analyte.FilterUpperErrorLimit,
                Analyte.MainLowerExpectedValue,Analyte.MainLowerError1Limit,Analyte.MainLowerError2Limit,
                Analyte.MainUpperExpectedValue,Analyte.MainUpperError1Limit,Analyte.MainUpperError2Limit
            };
            columns = readConfig ?
                MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.QCParametersSampleMode) : defaultColumns;
            band.SetVisibleColumnNames(columns);        
        }


        #region Apply Task Specification
        /// <summary>
        /// Adds nothing to the base behaviour. The per-band work happens in the UpdateColumns
        /// override below.
        /// </summary>
        public override void ApplyTo(UltraGrid grid)
        {
            base.ApplyTo(grid);
        }

        /// <summary>
        /// Dispatches each grid band by key. Bands with any other key keep whatever the base layout
        /// gave them.
        /// </summary>
        protected override void UpdateColumns(UltraGrid grid)
        {
            foreach (UltraGridBand band in grid.DisplayLayout.Bands)
            {
                if (band.Key == QCSchemaConsts.QCSampleTableName)
                {
                    UpdateQCSampleTableColumns(band);
                    // In flag mode the captions are given two header lines.
                    if (m_grid.QCTableViewMode == QCTableViewMode.QCSampleFlag)
                    {
                        band.ColHeaderLines = 2;
                    }
                }
                else if (band.Key == QCSchemaConsts.AnalyteTableName)
                {
                    // SetBitMap must run after UpdateQCAnalyteTableColumns, because that routine
                    // recreates the criteria groups that receive the image.
                    UpdateQCAnalyteTableColumns(band);
                    SetBitMap(band);
                    band.ColHeaderLines = 2;
                }
                else if (band.Key == QCSchemaConsts.ActionTableName)
                {
                    // The action band is fetched again by ActionTableName, the same key that
                    // matched this branch.
                    UpdateQCActionTableColumns(grid.DisplayLayout.Bands[QCSchemaConsts.ActionTableName]);
                }
            }
        }

        /// <summary>
        /// Puts the formula image on the left of each criteria group header that exists. Bands
        /// without those groups are left unchanged.
        /// </summary>
        void SetBitMap(UltraGridBand band)
        {
            UltraGridGroup group;
            if (band.Groups.Exists(MainCriteriaGroupKey))
            {
                group = band.Groups[MainCriteriaGroupKey];
                group.Header.Appearance.Image = m_ciriteriaFormula;
                group.Header.Appearance.ImageHAlign = HAlign.Left;
            }
            if (band.Groups.Exists(FilterCriteriagorupKey))
            {
                group = band.Groups[FilterCriteriagorupKey];
                group.Header.Appearance.Image = m_ciriteriaFormula;
                group.Header.Appearance.ImageHAlign = HAlign.Left;
            }

        }

        /// <summary>
        /// Rebuilds the sample band's groups from scratch for the current view mode. It then hides
        /// groups with no visible columns and orders the visible columns in each group by the band
        /// configuration's column order.
        /// </summary>
        private void UpdateQCSampleTableColumns(UltraGridBand band)
        {
            string bandKey = band.Key;

            // Groups are cleared so a mode switch does not leave groups or column assignments from
            // the previous layout.
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            // Group headers show in every mode except QCSmaple.
            band.GroupHeadersVisible = (m_grid.QCTableViewMode != QCTableViewMode.QCSmaple);
            if (m_grid.QCTableViewMode == QCTableViewMode.QCSmaple)
            {
                band.Layout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;
            }
            else if (m_grid.QCTableViewMode == QCTableViewMode.QCSampleFlag)
            {
                band.Layout.Override.RowSelectors = DefaultableBoolean.False;
            }

            // Maps each created group key to whether it has at least one visible column. Every key
            // starts false when its group is added.
            Dictionary<string, bool> presence = new Dictionary<string, bool>();
            foreach (UltraGridColumn column in band.Columns)
            {
                PropertyDescriptor propDes = column.PropertyDescriptor;
                if (propDes != null)
                {
                    QCParametersPropertyDescriptor descriptor = propDes as QCParametersPropertyDescriptor;
                    // Column setup runs only for columns backed by a property descriptor. Unbound
                    // columns keep their current state and stay outside any group.
                    column.SortComparer = ColumnSortComparer.Instance;
                    UpdateColumnAttributes(column);
                    BandConfig bandConfig = BandConfigs[bandKey];

                    // A column is shown only if the config both does not mark it hidden and lists
                    // it as visible.
                    if (bandConfig.IsColumnHidden(propDes.Name) || !bandConfig.IsColumnVisible(propDes.Name))
                        column.Hidden = true;
                    else
                        column.Hidden = false;

                    column.Header.Caption = bandConfig.GetColumnCaption(propDes.Name);

                    // In QCSmaple mode, columns are grouped by the group name their descriptor
                    // supplies, and a group is created the first time one of its columns is seen.
                    if (m_grid.QCTableViewMode == QCTableViewMode.QCSmaple)
                    {
                        if (!band.Groups.Exists(descriptor.GroupName))
                        {
                            band.Groups.Add(descriptor.GroupName, descriptor.GroupCaption);
                            presence.Add(descriptor.GroupName, false);
                        }

                        column.Group = band.Groups[descriptor.GroupName];

                        if (!column.Hidden)
                            presence[descriptor.GroupName] = true;
                    }
                    else if (m_grid.QCTableViewMode == QCTableViewMode.QCSampleFlag)
                    {
                        // In QCSampleFlag mode, the sample's main and filter flags join one
                        // analyte group, and the three ISTD flag descriptors join one ISTD group.
                        // For example, FilterErrorFlag goes to QCSampleAnalyteGroup, and an
                        // ISTDMainError2Flag descriptor goes to QCSampleISTDGroup.
                        bool isMainGroup = false, isFilterGroup = false;
                        bool isISTDFilterFlagGroup = false, isISTDMainFlagGroup = false;
                        if (column.PropertyDescriptor.Name == MainCriteriaGroupKey ||
                            column.PropertyDescriptor.Name == QCSample.MainError2Flag ||
                            column.PropertyDescriptor.Name == QCSample.MainError1Flag)
                            isMainGroup = true;
                        if (column.PropertyDescriptor.Name == FilterCriteriagorupKey || column.PropertyDescriptor.Name == QCSample.FilterErrorFlag)
                            isFilterGroup = true;

                        // ISTD columns are recognised by descriptor type, not by name.
                        if (column.PropertyDescriptor is ISTDFilterErrorFlagPropertyDescriptor)
                            isISTDFilterFlagGroup = true;
                        if (column.PropertyDescriptor is ISTDMainError1FlagPropertyDescriptor ||
                            column.PropertyDescriptor is ISTDMainError2FlagPropertyDescriptor)
                            isISTDMainFlagGroup = true;

                        if (isMainGroup || isFilterGroup)
                        {
                            if (!band.Groups.Exists(QCSampleAnalyteGroupKey))
                            {
                                band.Groups.Add(QCSampleAnalyteGroupKey, GridConfiguration.GetColumnGroupCaption(QCSampleAnalyteGroupKey));
                                presence.Add(QCSampleAnalyteGroupKey, false);
                            }
                            column.Group = band.Groups[QCSampleAnalyteGroupKey];

                            if (!column.Hidden)
                                presence[QCSampleAnalyteGroupKey] = true;
                        }

                        if (isISTDMainFlagGroup || isISTDFilterFlagGroup)
                        {
                            if (!band.Groups.Exists(QCSampleISTDGroupKey))
                            {
                                band.Groups.Add(QCSampleISTDGroupKey, GridConfiguration.GetColumnGroupCaption(QCSampleISTDGroupKey));
                                presence.Add(QCSampleISTDGroupKey, false);
                            }
                            column.Group = band.Groups[QCSampleISTDGroupKey];

                            if (!column.Hidden)
                                presence[QCSampleISTDGroupKey] = true;
                        }
                    }
                    
                }
            }

            // Every group in the band was added in the loop above together with its presence
            // entry, so the lookup below always finds its key.
            foreach (UltraGridGroup group in band.Groups)
            {
                // Hides a group when none of its columns is visible.
                group.Hidden = !presence[group.Key];

                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
                Dictionary<string, UltraGridColumn> colDictionary = new Dictionary<string, UltraGridColumn>();
                List<string> presentProps = new List<string>();
                // Stays null when the group has no visible column, which skips the ordering step.
                string orderBandKey = null;
                foreach (UltraGridColumn column in group.Columns)
                {
                    if (!column.Hidden)
                    {
                        string propName = column.PropertyDescriptor.Name;
                        orderBandKey = bandKey;
                        colDictionary.Add(propName, column);
                        presentProps.Add(propName);
                    }
                }
                if (orderBandKey != null)
                {
                    // Sorts visible column names by the band configuration's order, and each
                    // column's header position becomes its index. For example, a sorted list
                    // [Name, MZ, Report] gives positions 0, 1 and 2.
                    presentProps.Sort(BandConfigs[orderBandKey].CompareColumnOrder);
                    for (int i = presentProps.Count - 1; i >= 0; i--)
                    {
                        colDictionary[presentProps[i]].Header.VisiblePosition = i;
                    }
                }
            }            
        }

        /// <summary>
        /// Rebuilds the analyte band. It first puts every bound column into one group keyed by the
        /// band key and orders the visible ones. Then it moves visible main and filter limit
        /// columns into their own criteria groups and sets the group order: base group, then
        /// filter, then main.
        /// </summary>
        private void UpdateQCAnalyteTableColumns(UltraGridBand band)
        {
            string bandKey = band.Key;

            // In QCISTD mode the ISTD target-analyte configuration drives visibility, captions,
            // order, the group key and the band caption, even though the grid band key stays
            // AnalyteTableName.
            if (m_grid.QCTableViewMode == QCTableViewMode.QCISTD)
            {
                bandKey = QCSchemaConsts.RelationISTDTypeQCTypeFKQCSampleAnalyte;
            }

            band.Groups.Clear();
            band.Hidden = false;
            band.GroupHeadersVisible = true;

            Dictionary<string, bool> presence = new Dictionary<string, bool>();
            foreach (UltraGridColumn column in band.Columns)
            {
                PropertyDescriptor propDes = column.PropertyDescriptor;
                if (propDes != null)
                {
                    column.SortComparer = ColumnSortComparer.Instance;
                    UpdateColumnAttributes(column);
                    BandConfig bandConfig = BandConfigs[bandKey];

                    if (bandConfig.IsColumnHidden(propDes.Name) || !bandConfig.IsColumnVisible(propDes.Name))
                        column.Hidden = true;
                    else
                        column.Hidden = false;

                    column.Header.Caption = bandConfig.GetColumnCaption(propDes.Name);

                    if (!band.Groups.Exists(bandKey))
                    {
                        // The base group has an empty caption; only the criteria groups get
                        // captions.
                        band.Groups.Add(bandKey, string.Empty);
                        presence.Add(bandKey, false);
                    }

                    column.Group = band.Groups[bandKey];

                    if (!column.Hidden)
                        presence[bandKey] = true;
                }
            }

            // Hiding runs before the criteria groups exist, so only the base group can be hidden
            // here. Groups added below are never hidden by this loop.
            foreach (UltraGridGroup group in band.Groups)
            {
                group.Hidden = !presence[group.Key];
                Dictionary<string, UltraGridColumn> colDictionary = new Dictionary<string, UltraGridColumn>();
                List<string> presentProps = new List<string>();
                string orderBandKey = null;
                foreach (UltraGridColumn column in group.Columns)
                {
                    if (!column.Hidden)
                    {
                        string propName = column.PropertyDescriptor.Name;
                        orderBandKey = bandKey;
                        colDictionary.Add(propName, column);
                        presentProps.Add(propName);
                    }
                }
                if (orderBandKey != null)
                {
                    presentProps.Sort(BandConfigs[orderBandKey].CompareColumnOrder);
                    for (int i = presentProps.Count - 1; i >= 0; i--)
                    {
                        colDictionary[presentProps[i]].Header.VisiblePosition = i;
                    }
                }
            }

            // Rows show their index in the row selector.
            band.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;

            //move group MainCriteria and FilterCriteria behind tune step, Ms and IsotopeCompoundAbbreviation columns.
            foreach (UltraGridGroup group in band.Groups)
            {
                // Only the base group is scanned. Hidden limit columns stay in the base group and
                // are never moved.
                if (group.Key == QCSchemaConsts.AnalyteTableName || group.Key == QCSchemaConsts.RelationISTDTypeQCTypeFKQCSampleAnalyte)
                {
                    // group for main.
                    List<UltraGridColumn> mainColumns = new List<UltraGridColumn>();
                    List<UltraGridColumn> filterColumns = new List<UltraGridColumn>();
                    foreach (UltraGridColumn ugc in group.Columns)
                    {
                        if (!ugc.Hidden)
                        {
                            // Matches the six main limit and expected-value columns by property
                            // name.
                            if (ugc.PropertyDescriptor.Name == Analyte.MainLowerError1Limit || ugc.PropertyDescriptor.Name == Analyte.MainLowerError2Limit ||
                                ugc.PropertyDescriptor.Name == Analyte.MainUpperError1Limit || ugc.PropertyDescriptor.Name == Analyte.MainUpperError2Limit ||
                                ugc.PropertyDescriptor.Name == Analyte.MainLowerExpectedValue || ugc.PropertyDescriptor.Name == Analyte.MainUpperExpectedValue)
                            {
                                mainColumns.Add(ugc);
                            }
                            // Matches the four filter limit and expected-value columns by property
                            // name.
                            if (ugc.PropertyDescriptor.Name == Analyte.FilterLowerErrorLimit || ugc.PropertyDescriptor.Name == Analyte.FilterUpperErrorLimit ||
                                ugc.PropertyDescriptor.Name == Analyte.FilterLowerExpectedValue || ugc.PropertyDescriptor.Name == Analyte.FilterUpperExpectedValue)
                            {
                                filterColumns.Add(ugc);
                            }
                        }
                    }
                    foreach (UltraGridColumn ugc in mainColumns)
                    {
                        // Each criteria group is created only when at least one visible column
                        // moves into it, so SetBitMap can find it missing.
                        if (!band.Groups.Exists(MainCriteriaGroupKey))
                        {
                            band.Groups.Add(MainCriteriaGroupKey, GridConfiguration.GetColumnGroupCaption(MainCriteriaGroupKey));
                        }
                        // Moved columns keep the header positions set by the ordering pass, which
                        // can leave gaps inside the new group.
                        ugc.Group = band.Groups[MainCriteriaGroupKey];
                    }

                    foreach (UltraGridColumn ugc in filterColumns)
                    {
                        if (!band.Groups.Exists(FilterCriteriagorupKey))
                        {
                            band.Groups.Add(FilterCriteriagorupKey, GridConfiguration.GetColumnGroupCaption(FilterCriteriagorupKey));
                        }
                        ugc.Group = band.Groups[FilterCriteriagorupKey];
                    }
                }
            }
            foreach (UltraGridGroup group in band.Groups)
            {
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
                if (group.Key == QCSchemaConsts.AnalyteTableName || group.Key == QCSchemaConsts.RelationISTDTypeQCTypeFKQCSampleAnalyte)
                {
                    // The base group stays leftmost, followed by the filter group at 1 and the
                    // main group at 2. Only the base group can be frozen, following the grid's
                    // LockSampleColumns.
                    group.Header.VisiblePosition = 0;
                    // update locked columns option.
                    group.Header.Fixed = m_grid.LockSampleColumns;
                }
                else if (group.Key == FilterCriteriagorupKey)
                {
                    group.Header.VisiblePosition = 1;
                }
                else if (group.Key == MainCriteriaGroupKey)
                {
                    group.Header.VisiblePosition = 2;
                }
            }
            band.HeaderVisible = true;
            // The caption is looked up with bandKey, so ISTD mode shows the ISTD relation's
            // caption.
            band.Header.Caption = GridConfiguration.GetTableCaption("MethodTablePane", bandKey);
            band.Header.Appearance.TextHAlign = HAlign.Left;

        }


        /// <summary>
        /// Lays out the action band the same way as the other bands, using one group keyed by the
        /// sample-to-action relation. That key also selects the BandConfig created in SetDefault.
        /// </summary>
        private void UpdateQCActionTableColumns(UltraGridBand band)
        {
            string bandKey = QCSchemaConsts.RelationFKQCSampleAction;
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;

            Dictionary<string, bool> presence = new Dictionary<string, bool>();
            foreach (UltraGridColumn column in band.Columns)
            {
                PropertyDescriptor propDes = column.PropertyDescriptor;
                if (propDes != null)
                {
                    column.SortComparer = ColumnSortComparer.Instance;
                    UpdateColumnAttributes(column);
                    BandConfig bandConfig = BandConfigs[bandKey];

                    if (bandConfig.IsColumnHidden(propDes.Name) || !bandConfig.IsColumnVisible(propDes.Name))
                        column.Hidden = true;
                    else
                        column.Hidden = false;

                    column.Header.Caption = bandConfig.GetColumnCaption(propDes.Name);                   

                    if (!band.Groups.Exists(bandKey))
                    {
                        // Unlike the analyte base group, this group has a caption taken from the
                        // group caption table.
                        band.Groups.Add(bandKey, GridConfiguration.GetColumnGroupCaption(bandKey));
                        presence.Add(bandKey, false);
                    }

                    column.Group = band.Groups[bandKey];

                    if (!column.Hidden)
                        presence[bandKey] = true;
                }
            }

            foreach (UltraGridGroup group in band.Groups)
            {
                // Hides the group when none of its columns is visible.
                group.Hidden = !presence[group.Key];

                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
                Dictionary<string, UltraGridColumn> colDictionary = new Dictionary<string, UltraGridColumn>();
                List<string> presentProps = new List<string>();
                string orderBandKey = null;
                foreach (UltraGridColumn column in group.Columns)
                {
                    if (!column.Hidden)
                    {
                        string propName = column.PropertyDescriptor.Name;
                        orderBandKey = bandKey;
                        colDictionary.Add(propName, column);
                        presentProps.Add(propName);
                    }
                }
                if (orderBandKey != null)
                {
                    presentProps.Sort(BandConfigs[orderBandKey].CompareColumnOrder);
                    for (int i = presentProps.Count - 1; i >= 0; i--)
                    {
                        colDictionary[presentProps[i]].Header.VisiblePosition = i;
                    }
                }
            }

            // Row selectors are turned on for the action band.
            if (bandKey == QCSchemaConsts.RelationFKQCSampleAction)
            {
                band.Override.RowSelectors = DefaultableBoolean.True;
                // Cell merging for NumberAllowed is set only when the column exists. The evaluator
                // gets the grid control so it can decide which cells count as equal.
                if (band.Columns.Exists(Action.NumberAllowed))
                {
                    UltraGridColumn numberAllowedColumn = band.Columns[Action.NumberAllowed];
                    numberAllowedColumn.MergedCellStyle = MergedCellStyle.Never;
                    numberAllowedColumn.MergedCellEvaluator = new NumberAllowedMergedCellEvaluator(m_grid);
                }
            }
            
        }

        /// <summary>
        /// Applies the base attributes once per column and sets a flag through ColumnState, so
        /// repeated layout passes do not reset the editors or styles applied here.
        /// </summary>
        public override void UpdateColumnAttributes(UltraGridColumn column)
        {
            if (!ColumnState.AttributesUpdated(column))
            {
                base.UpdateColumnAttributes(column);

                ColumnState.SetAttributesUpdated(column, true);

                // The Title column is shown as display-only text, so it cannot be edited.
                if (column.PropertyDescriptor.Name == Action.Title)
                {
                    column.Style = ColumnStyle.DisplayText;
                }
            }
        }

        /// <summary>
        /// Adds an enum drop-down list for the action band's SelectedAction column, using the
        /// QCAction values.
        /// </summary>
        protected override void InitValueLists(ValueListSet valueLists)
        {
            base.InitValueLists(valueLists);
            SetupEnumValueList(valueLists, QCSchemaConsts.RelationFKQCSampleAction
                , QCSchemaConsts.ActionTableName, Action.SelectedAction, typeof(QCAction), ColumnStyle.DropDownList);
        }
        /// <summary>
        /// Builds the nested list on first use and then returns the cached one. Each action title
        /// item carries, in its Tag, the list of actions allowed for it.
        /// </summary>
        private ValueList GetStatesValueList()
        {
            if (m_statesValueList != null)
            {
                return m_statesValueList;
            }
            m_statesValueList = new ValueList();
            List<QCAction> allActions = new List<QCAction>();
            // The Contains check removes duplicates, because Enum.GetValues returns one entry per
            // named member and aliased members share a value.
            foreach (QCAction action in Enum.GetValues(typeof(QCAction)))
            {
                if (!allActions.Contains(action))
                {
                    allActions.Add(action);
                }
            }
            // WrongNumber offers only DontCheck and Fail. Every other title offers all QCAction
            // values.
            List<QCAction> onlyWrongNumberActions = new List<QCAction>();
            onlyWrongNumberActions.Add(QCAction.DontCheck);
            onlyWrongNumberActions.Add(QCAction.Fail);
            AddState(m_statesValueList, QCActionTitle.QCSampleTotal, allActions);
            AddState(m_statesValueList, QCActionTitle.IStdTotal, allActions);
            AddState(m_statesValueList, QCActionTitle.QCSampleFilter, allActions);
            AddState(m_statesValueList, QCActionTitle.IStdFilter, allActions);
            AddState(m_statesValueList, QCActionTitle.QCSampleMain, allActions);
            AddState(m_statesValueList, QCActionTitle.IStdMain, allActions);
            AddState(m_statesValueList, QCActionTitle.WrongNumber, onlyWrongNumberActions);
            return m_statesValueList;
        }

        private void AddState(ValueList statesValueList, QCActionTitle title, List<QCAction> action)
        {
            // The item's display text is the title's enum name, which GetActionValueListForState
            // later matches against.
            ValueListItem item = statesValueList.ValueListItems.Add(title, title.ToString());
            ValueList valuesList = new ValueList();
            item.Tag = valuesList;
            foreach (QCAction qcAction in action)
            {
                // Each action's display text is its localized enum string.
                valuesList.ValueListItems.Add(qcAction, EnumUtils.LocalizeEnumString(qcAction));
            }
        }

        /// <summary>
        /// Finds the title whose display text exactly matches state, for example the name of
        /// QCActionTitle.WrongNumber, and returns its nested list of actions. It returns null when
        /// no title matches.
        /// </summary>
        internal ValueList GetActionValueListForState(string state)
        {
            ValueList statesValueList = GetStatesValueList();
            int index = statesValueList.FindStringExact(state);
            if (index >= 0)
            {
                return statesValueList.ValueListItems[index].Tag as ValueList;
            }
            return null;
        }

        #endregion


   }

}
