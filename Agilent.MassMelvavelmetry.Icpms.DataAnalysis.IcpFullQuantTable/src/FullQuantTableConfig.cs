/*
 * Builds and applies the column layout for the full-quant grid. SetDefault creates five band
 * configurations from a temporary QuantitationDataSet: the batch table, the target-compound table,
 * and the calibration, qualifier and ISTD compound-ID relations. It then calls ReadVisibleColumns,
 * which picks each band's visible columns either from stored method-table settings or from
 * built-in lists chosen by analysis mode and view mode. When the layout is applied to an
 * UltraGrid, UpdateColumns branches on the grid's view mode and rebuilds header groups, column
 * visibility, captions and visible positions for the analyte, qualifier or batch band. Every step
 * reads its current state from the shared m_grid reference: view mode, analysis mode, lock flag,
 * data source and calibration display settings.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
 	/// FullQuantTableConfig class: retrieves, stores, and sets all the configuration data for
 	/// the FullQuantTable control
 	/// </summary>
 	internal class FullQuantTableConfig : GridConfigBase
    {
        #region Fields
        /// <summary>
        /// Caption key passed to GridConfiguration.GetColumnGroupCaption to retitle the analyte
        /// group when the grid is in the FQIstd view.
        /// </summary>
        internal const string FullQuantISTD = "FullQuantISTD";
        /// <summary>
        /// Caption key looked up by UpdateBatchTableColumns to retitle the batch group in the
        /// FQBatch view; the lookup uses this exact string value.
        /// </summary>
        internal const string BasicCalibrationParameters = "BasucCalibrationParameters";
        /// <summary>
        /// The owning grid control. Every layout decision below queries it at call time, so the
        /// same config can produce different layouts as the grid's view mode or analysis mode
        /// changes.
        /// </summary>
        private FullQuantTableGridControl m_grid;
        #endregion Fields

        /// <summary>
        /// The grid reference is stored as given, and Clone passes the same instance on, so a
        /// config and its clones all consult one grid.
        /// </summary>
        internal FullQuantTableConfig(FullQuantTableGridControl grid)
        {
            m_grid = grid;
        }

        /// <summary>
        /// Only defers to the base class; m_grid is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region public methods
        /// <summary>
        /// Rebuilds every band configuration from scratch. readConfigFile is forwarded both to each
        /// BandConfig.SetDefault and to ReadVisibleColumns, where true means stored settings
        /// replace the built-in default column lists.
        /// </summary>
        public override void SetDefault(bool readConfigFile)
        {
            // Clearing first leaves BandConfigs empty, so each Add below registers a fresh band
            // instead of adding to the previous set.
            base.Clear();
            // The dataset is used only as a schema source for table and relation child-table
            // definitions, and it is disposed when the block ends, after all five bands have been
            // set up from it.
            using (QuantitationDataSet dataSet = new QuantitationDataSet())
            {
                BandConfig bConfig = new BandConfig(SchemaConsts.BatchTableName);
                bConfig.SetDefault("MethodTablePane", this, dataSet.Tables[SchemaConsts.BatchTableName], readConfigFile);
                //set default caption and cap width for some batch table columns
                ColumnConfig cConfig = new ColumnConfig(FixIstdConcPropertyDescriptor.ColName);
                // These three columns are named by property descriptors' ColName values, so they
                // are added to the batch band explicitly, each with its caption looked up under
                // the batch table name. The same three steps repeat for the
                // WeightingPropertyDescriptor and VirtualISTDCorrectionPropertyDescriptor columns.
                cConfig.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, cConfig.Name);
                bConfig.AddColumn(cConfig.Name, cConfig);
                cConfig = new ColumnConfig(WeightingPropertyDescriptor.ColName);
                cConfig.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, cConfig.Name);
                bConfig.AddColumn(cConfig.Name, cConfig);
                cConfig = new ColumnConfig(VirtualISTDCorrectionPropertyDescriptor.ColName);
                cConfig.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, cConfig.Name);
                bConfig.AddColumn(cConfig.Name, cConfig);
                // Bands are registered under SchemaConsts keys, and ReadVisibleColumns and the
                // layout methods index BandConfigs with those same keys, so renaming one side
                // breaks the lookups.
                BandConfigs.Add(bConfig.Name, bConfig);

                bConfig = new BandConfig(SchemaConsts.TargetCompoundTableName);
                // The target-compound band is described by the child table of the
                // batch-to-target-compound relation. Its extra ISTDMZverNamePropertyDescriptor
                // column takes its caption from the TargetCompound table name.
                bConfig.SetDefault("MethodTablePane", this, dataSet.Relations[SchemaConsts.RelationFkBatchTargetCompound].ChildTable, readConfigFile);
                cConfig = new ColumnConfig(ISTDMZverNamePropertyDescriptor.ColName);
                cConfig.Caption = MethodTableConfiguration.GetColumnCaption(TargetCompound.TargetCompoundTableName, cConfig.Name);
                bConfig.AddColumn(cConfig.Name, cConfig);
                BandConfigs.Add(bConfig.Name, bConfig);

                bConfig = new BandConfig(SchemaConsts.RelationFkTargetCompoundCalibration);
                // The remaining bands are keyed by relation name, and the same name indexes
                // dataSet.Relations, so each key must be an existing relation in
                // QuantitationDataSet.
                bConfig.SetDefault("MethodTablePane", this, dataSet.Relations[bConfig.Name].ChildTable, readConfigFile);
                BandConfigs.Add(bConfig.Name, bConfig);

                bConfig = new BandConfig(SchemaConsts.RelationFkTargetCompoundTargetQualifier);
                bConfig.SetDefault("MethodTablePane", this, dataSet.Relations[bConfig.Name].ChildTable, readConfigFile);
                BandConfigs.Add(bConfig.Name, bConfig);

                bConfig = new BandConfig(SchemaConsts.RelationTargetCompoundISTDCompoundID);
                bConfig.SetDefault("MethodTablePane", this, dataSet.Relations[bConfig.Name].ChildTable, readConfigFile);
                BandConfigs.Add(bConfig.Name, bConfig);
            }
            // Runs only after all bands exist, because ReadVisibleColumns indexes four of them:
            // batch, target compound, calibration and qualifier.
            ReadVisibleColumns(readConfigFile);
        }

        /// <summary>
        /// Sets the visible column names of four bands in turn. For each band a default list is
        /// computed, but when readConfig is true the list from
        /// MethodTableConfiguration.GetVisibleColumns under FullQuantificationV1 is used instead.
        /// Example: view FQBatch, mode Chromatogram, readConfig false gives the batch band four
        /// columns: CalibrationTitle, FixIstdConc, Weighting and VISFit.
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig)
        {
            string analysisMode = m_grid.GetCurrentAnalysisMode;

            // With no analysis mode, no band's visible columns are set at all, and the bands keep
            // whatever SetDefault gave them.
            if (string.IsNullOrEmpty(analysisMode))
            {
                return;
            }

            BandConfig bConfig;
            string[] visibleCols;
            // Starting empty means the batch band gets no default columns in any view other than
            // FQBatch.
            string[] defaultCols = new string[0];

            bConfig = this.BandConfigs[SchemaConsts.BatchTableName];
            if (m_grid.GetTableViewMode == FQTableViewMode.FQBatch)
            {
                // The mode string is compared with enum names. Spectrum and Timechart share six
                // batch defaults, Chromatogram drops CalibrationMethod and the
                // VirtualISTDCorrection column, and any other mode gives none.
                if (analysisMode == AnalysisMode.Spectrum.ToString() || analysisMode == AnalysisMode.Timechart.ToString())
                {
                    defaultCols = new string[] {Batch.CalibrationTitle,
                                                Batch.CalibrationMethod,
                                                FixIstdConcPropertyDescriptor.ColName,
                                                WeightingPropertyDescriptor.ColName,
                                                VirtualISTDCorrectionPropertyDescriptor.ColName,
											    Batch.VISFit};
                }
                else if (analysisMode == AnalysisMode.Chromatogram.ToString())
                {
                    defaultCols = new string[]{Batch.CalibrationTitle,
                                               FixIstdConcPropertyDescriptor.ColName,
                                               WeightingPropertyDescriptor.ColName,
                                               Batch.VISFit};
                }
                else
                {
                    defaultCols = new string[0];
                }
            }
            // Stored settings take precedence whenever readConfig is true, even though the
            // defaults were computed above.
            visibleCols = readConfig ? MethodTableConfiguration.GetVisibleColumns(bConfig.Name, MethodEditTaskMode.FullQuantificationV1) : defaultCols;
            bConfig.SetVisibleColumnNames(visibleCols);

            bConfig = this.BandConfigs[SchemaConsts.TargetCompoundTableName];
            // In the FQTargetCompound view the band shows the full editing set: curve fit, ISTD,
            // reporting limit, units and QC/blank references.
            if (m_grid.GetTableViewMode == FQTableViewMode.FQTargetCompound)
            {
                // Spectrum adds TuneStep first. Chromatogram adds MethodRetentionTime and uses the
                // ISTDMZverNamePropertyDescriptor column where the others use
                // TargetCompound.ISTDMZ.
                if (analysisMode == AnalysisMode.Spectrum.ToString())
                {
                    defaultCols = new string[] {TargetCompound.TuneStep,
                                                TargetCompound.MZ,
                                                TargetCompound.CompoundName,
                                                TargetCompound.CurveFit,
                                                TargetCompound.CurveFitOrigin,
                                                TargetCompound.CurveFitWeight, 
                                                TargetCompound.ISTDMZ,
                                                TargetCompound.MinimumConcentrationToReport,
											    TargetCompound.ConcentrationUnits,
                                                TargetCompound.ReferenceQCLevel1,
                                                TargetCompound.ReferenceQCLevel2,
                                                TargetCompound.ReferenceQCLevel3,
                                                TargetCompound.ReferenceBlank,
                    };
                }
                else if (analysisMode == AnalysisMode.Timechart.ToString())
                {
                    defaultCols = new string[] {TargetCompound.MZ,
                                                TargetCompound.CompoundName,
                                                TargetCompound.CurveFit,
                                                TargetCompound.CurveFitOrigin,
                                                TargetCompound.CurveFitWeight, 
                                                TargetCompound.ISTDMZ,
                                                TargetCompound.MinimumConcentrationToReport,
											    TargetCompound.ConcentrationUnits,
                                                TargetCompound.ReferenceQCLevel1,
                                                TargetCompound.ReferenceQCLevel2,
                                                TargetCompound.ReferenceQCLevel3,
                                                TargetCompound.ReferenceBlank
                    };
                }
                else if (analysisMode == AnalysisMode.Chromatogram.ToString())
                {
                    defaultCols = new string[]{TargetCompound.MZ,
                                               TargetCompound.CompoundName,
                                               TargetCompound.MethodRetentionTime,
                                               TargetCompound.CurveFit,
                                               TargetCompound.CurveFitOrigin,
                                               TargetCompound.CurveFitWeight, 
                                               ISTDMZverNamePropertyDescriptor.ColName,
                                               TargetCompound.MinimumConcentrationToReport,
											    TargetCompound.ConcentrationUnits,
                                               TargetCompound.ReferenceQCLevel1,
                                               TargetCompound.ReferenceQCLevel2,
                                               TargetCompound.ReferenceQCLevel3,
                                               TargetCompound.ReferenceBlank,
                    };
                }
                else
                {
                    defaultCols = new string[0];
                }
            }
            else
            {
                // Every other view, such as FQBatch or FQIstd, gets a short identifying set ending
                // with VISFlag and ConcentrationUnits, again varied by analysis mode.
                if (analysisMode == AnalysisMode.Spectrum.ToString())
                {
                    defaultCols = new string[] {TargetCompound.TuneStep,
                                                TargetCompound.MZ,
                                                TargetCompound.CompoundName,
                                                TargetCompound.VISFlag,
											    TargetCompound.ConcentrationUnits
                    };
                }
                else if (analysisMode == AnalysisMode.Timechart.ToString())
                {
                    defaultCols = new string[] {TargetCompound.MZ,
                                                TargetCompound.CompoundName,
                                                TargetCompound.VISFlag,
                                                TargetCompound.ConcentrationUnits
                    };
                }
                else if (analysisMode == AnalysisMode.Chromatogram.ToString())
                {
                    defaultCols = new string[]{TargetCompound.MethodRetentionTime,
                                               TargetCompound.MZ,
                                               TargetCompound.CompoundName,
                                               TargetCompound.VISFlag,
                                               TargetCompound.ConcentrationUnits
                    };
                }
                else
                {
                    defaultCols = new string[0];
                }
            }
            visibleCols = readConfig ? MethodTableConfiguration.GetVisibleColumns(bConfig.Name, MethodEditTaskMode.FullQuantificationV1) : defaultCols;
            bConfig.SetVisibleColumnNames(visibleCols);

            bConfig = this.BandConfigs[SchemaConsts.RelationFkTargetCompoundCalibration];
            // The calibration band shows only LevelConcentration in the target-compound and ISTD
            // views, and nothing otherwise.
            if (m_grid.GetTableViewMode == FQTableViewMode.FQTargetCompound || m_grid.GetTableViewMode == FQTableViewMode.FQIstd)
            {
                defaultCols = new string[] { Calibration.LevelConcentration };
            }
            else
            {
                defaultCols = new string[0];
            }
            visibleCols = readConfig ? MethodTableConfiguration.GetVisibleColumns(bConfig.Name, MethodEditTaskMode.FullQuantificationV1) : defaultCols;
            bConfig.SetVisibleColumnNames(visibleCols);

            bConfig = this.BandConfigs[SchemaConsts.RelationFkTargetCompoundTargetQualifier];
            // Qualifier defaults are the same in every view and analysis mode.
            defaultCols = new string[] { SchemaConsts.TargetQualifierMZ,
										 TargetQualifier.MethodRelativeResponse, 
                                         TargetQualifier.AreaSum };

            visibleCols = readConfig ? MethodTableConfiguration.GetVisibleColumns(bConfig.Name, MethodEditTaskMode.FullQuantificationV1) : defaultCols;
            bConfig.SetVisibleColumnNames(visibleCols);
        }

        public override GridConfigBase Clone()
        {
            // The clone shares m_grid; all other settings come from CopyFrom.
            FullQuantTableConfig grid = new FullQuantTableConfig(m_grid);
            grid.CopyFrom(this);
            return grid;
        }

        /// <summary>
        /// Apply to FQTable grid
        /// </summary>
        public override void ApplyTo(Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            // The data source is notified only after the base layout pass returns. A data source
            // that is not an FQTableViewBase gets no notification.
            base.ApplyTo(grid);
            FQTableViewBase fqTableView = m_grid.DataSource as FQTableViewBase;
            if (fqTableView != null)
            {
                fqTableView.OnConfigApplied();
            }
        }

        /// <summary>
        /// In the target-compound and ISTD views, every band other than the analyte and qualifier
        /// bands is hidden, including the batch band. In the FQBatch view only the batch band is
        /// updated and the other bands are left as they are. InitializeDisplayColumns runs last in
        /// every view.
        /// </summary>
        protected override void UpdateColumns(Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            if (m_grid.GetTableViewMode == FQTableViewMode.FQTargetCompound || m_grid.GetTableViewMode == FQTableViewMode.FQIstd)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in grid.DisplayLayout.Bands)
                {
                    if (band.Key == SchemaConsts.TargetCompoundTableName)
                    {
                        // The band is fetched again by key; it is the same band as the loop
                        // variable.
                        UpdateAnalyteTableColumns(grid.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName]); 
                        band.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ExtendFirstColumn;
                    }
                    else if (band.Key == SchemaConsts.RelationFkTargetCompoundTargetQualifier)
                    {
                        UpdateQualifierColumns(grid.DisplayLayout.Bands[SchemaConsts.RelationFkTargetCompoundTargetQualifier]);
                    }
                    else
                    {
                        band.Hidden = true;
                    }
                }
            }
            else if (m_grid.GetTableViewMode == FQTableViewMode.FQBatch)
            {
                Infragistics.Win.UltraWinGrid.UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                UpdateBatchTableColumns(band);
                band.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ExtendFirstColumn;
            }

            m_grid.InitializeDisplayColumns();
        }

        /// <summary>
        /// Rebuilds the analyte band's header groups from nothing. Each descriptor-backed column
        /// gets attributes, visibility, caption and group through NestFlatDivergenceUtil. Groups
        /// with no visible column are then hidden, visible columns inside each non-Level group are
        /// ordered by the band config, and finally Level columns and the group order are set.
        /// </summary>
        private void UpdateAnalyteTableColumns(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;
            // Maps each group key to whether any of its columns is visible. Every group is added
            // together with a false entry, and groups were just cleared, so the lookup by
            // group.Key below always finds an entry.
            Dictionary<string, bool> visibleGroups = new Dictionary<string, bool>();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
            {
                //top level calibration qual table and dynamic properties are excluded by checkign  whether the column has descriptor or not
                System.ComponentModel.PropertyDescriptor pd = column.PropertyDescriptor;
                // Columns without a property descriptor are left ungrouped and untouched.
                if (pd != null)
                {
                    column.SortComparer = ColumnSortComparer.Instance;
                    UpdateColumnAttributes(column);
                    this.NestFlatDivergenceUtil(column, band, visibleGroups);
                }
            }
            foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
            {
                group.Hidden = !visibleGroups[group.Key];
                group.Header.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
                if (SchemaConsts.TargetCompoundTableName == group.Key)
                {
                    // Only the analyte group's fixed state follows the grid's LockAnalyteColumns
                    // setting; the other groups only get the pin button.
                    group.Header.Fixed = m_grid.LockAnalyteColumns;
                }
                // The Level group is skipped here because _SetLevelColumnsOrder orders its columns
                // by numeric key. QCLevel, BlankLevel and other groups are ordered here.
                if (group.Key != LevelGroupKeys[0])//level 
                {
                    // get order by caption
                    Dictionary<string, Infragistics.Win.UltraWinGrid.UltraGridColumn> colPair = new Dictionary<string, Infragistics.Win.UltraWinGrid.UltraGridColumn>();
                    List<string> orderedColNames = new List<string>();
                    string bandName = null;

                    foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in group.Columns)
                    {
                        if (col.Hidden == false)
                        {
                            if (col.PropertyDescriptor is FQTargetCompoundPropertyDescriptor)
                            {
                                FQTargetCompoundPropertyDescriptor pd = (FQTargetCompoundPropertyDescriptor)col.PropertyDescriptor;
                                string columnName = pd.ColumnName;
                                // bandName ends up as the band of the last visible column, and
                                // that one band config's order is used to sort every column in the
                                // group.
                                bandName = pd.BandName;

                                // Dictionary.Add throws if two visible columns in one group share
                                // a column name.
                                colPair.Add(columnName, col);
                                orderedColNames.Add(columnName);
                            }
                            else //static analyte
                            {
                                string columnName = col.PropertyDescriptor.Name;
                                bandName = SchemaConsts.TargetCompoundTableName;

                                colPair.Add(columnName, col);
                                orderedColNames.Add(columnName);
                            }
                        }
                    }
                    // Stays null when the group has no visible column, and then no positions are
                    // changed.
                    if (bandName != null)
                    {
                        // After sorting, positions are assigned by index from the last item down.
                        // Example: a sorted list [MZ, CompoundName, CurveFit] gives CurveFit 2,
                        // CompoundName 1 and MZ 0.
                        orderedColNames.Sort(base.BandConfigs[bandName].CompareColumnOrder);
                        for (int i = orderedColNames.Count - 1; i >= 0; i--)
                        {
                            colPair[orderedColNames[i]].Header.VisiblePosition = i;
                        }
    
                    }
                }
            }

            // set ISTD analyte col group
            if (m_grid.GetTableViewMode == FQTableViewMode.FQIstd && band.Groups.Exists(SchemaConsts.TargetCompoundTableName))
            {
                // The analyte group keeps its default caption in other views; only the ISTD view
                // gets the FullQuantISTD caption.
                band.Groups[SchemaConsts.TargetCompoundTableName].Header.Caption = GridConfiguration.GetColumnGroupCaption(FullQuantISTD);
            }

            // Level columns are ordered before _SetGroup runs, and in the ISTD view _SetGroup may
            // then hide the whole Level group.
            _SetLevelColumnsOrder(band);
            _SetGroup(band);
        }

        /// <summary>
        /// Specific for FQ only , used to sort columns (after grouping column) visible position correctly by there name orders.
        /// </summary>
        private void _SetLevelColumnsOrder(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            // Orders the visible Level group's columns by the number after the underscore in each
            // column key: Level_3 gets visible position 2. A key with no underscore or a
            // non-numeric suffix throws, and two keys with the same number throw on Add. A hidden
            // Level group is not reordered.
            string[] subStrs = null; //key like Level_3 quantitation target name
            Dictionary<int, Infragistics.Win.UltraWinGrid.UltraGridColumn> keyOrders = new Dictionary<int, Infragistics.Win.UltraWinGrid.UltraGridColumn>();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
            {
                if (group.Key == LevelGroupKeys[0])//level 
                {
                    if (group.Hidden == false)
                    {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in group.Columns)
                        {
                            subStrs = col.Key.Split('_');
                            keyOrders.Add(Convert.ToInt32((subStrs[1])), col);
                        }
                    }
                }
            }
            foreach (int order in keyOrders.Keys)
            {
                keyOrders[order].Header.VisiblePosition = order - 1;
            }
        }

        /// <summary>
        /// In the FQTargetCompound view SortGroupsVisiblePosition runs again for every visible
        /// group. In the FQIstd view the Level group is hidden unless the
        /// SeparateISCalibrationForEachAnalyte display setting is true.
        /// </summary>
        private void _SetGroup(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            //set order of 'static' filed groups and 'levels' level : if we need change group orders we could add config  
            foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
            {
                if (group.Hidden == false)
                {
                    if (m_grid.GetTableViewMode == FQTableViewMode.FQTargetCompound)
                    {
                        SortGroupsVisiblePosition(band);
                    }
                    else if (m_grid.GetTableViewMode == FQTableViewMode.FQIstd 
                        && m_grid.GetCalibDisplayConfigXMLData(CalibDisplayConfigXmlItems.SeparateISCalibrationForEachAnalyte) == false && group.Key == LevelGroupKeys[0])
                    {
                        group.Hidden = true;
                    }
                }
            }
        }

        /// <summary>
        /// Specific for FQ only
        /// </summary>
        private void SortGroupsVisiblePosition(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            // Walks LevelGroupKeys from last to first, BlankLevel, QCLevel, then Level, and moves
            // each matching group to position 1, so Level is the last to be placed there. The
            // analyte group is never moved by this method.
            for (int index = LevelGroupKeys.Length - 1; index >= 0; --index)
            {
                List<Infragistics.Win.UltraWinGrid.UltraGridGroup> matchGroups = new List<Infragistics.Win.UltraWinGrid.UltraGridGroup>();
                for (int i = 0; i < band.Groups.Count; ++i)
                {
                    Infragistics.Win.UltraWinGrid.UltraGridGroup curGroup = band.Groups[i];
                    if (curGroup.Key != SchemaConsts.TargetCompoundTableName && curGroup.Key == LevelGroupKeys[index]) 
                    {
                        matchGroups.Add(curGroup);
                    }
                }

                for (int j = matchGroups.Count - 1; j >= 0; --j)
                {
                    matchGroups[j].Header.VisiblePosition = 1;
                }
            }
        }

        /// <summary>
        /// Set qualifier columns, used only for target compound table
        /// </summary>
        private void UpdateQualifierColumns(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            //set up hidden levels of advanced mode for qual table as well
            band.Override.RowSelectorNumberStyle = Infragistics.Win.UltraWinGrid.RowSelectorNumberStyle.RowIndex;
            // The qualifier band puts every descriptor-backed column into one FQQualifier group.
            // Visibility and captions come from the qualifier band config, and row selectors show
            // the row index.
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;
            Dictionary<string, bool> visibleGroups = new Dictionary<string, bool>();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
            {
                PropertyDescriptor pd = column.PropertyDescriptor;
                if (pd != null)
                {
                    column.SortComparer = ColumnSortComparer.Instance;
                    UpdateColumnAttributes(column);

                    // case-60918
                    BandConfig qualConfig = BandConfigs[SchemaConsts.RelationFkTargetCompoundTargetQualifier];
                    // A column is shown only if the band config neither marks it hidden nor leaves
                    // it out of the visible list. The batch and analyte layouts apply the same
                    // two-part test.
                    if (qualConfig.IsColumnHidden(pd.Name) == true || qualConfig.IsColumnVisible(pd.Name) == false)
                    {
                        column.Hidden = true;
                    }
                    else
                    {
                        column.Hidden = false;
                    }
                    column.Header.Caption = qualConfig.GetColumnCaption(pd.Name);

                    // The group is created with the first descriptor-backed column, and its
                    // visibility entry stays false until a visible column joins it.
                    if (!band.Groups.Exists("FQQualifier"))
                    {
                        band.Groups.Add("FQQualifier", MethodTableConfiguration.GetMethodGroupcaption("FQQualifier"));
                        visibleGroups.Add("FQQualifier", false);
                    }
                    column.Group = band.Groups["FQQualifier"];
                    if (!column.Hidden)
                    {
                        visibleGroups["FQQualifier"] = true;
                    }
                }
            }
            foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
            {
                group.Hidden = !visibleGroups[group.Key];

                group.Header.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;
                // The qualifier group is always fixed, unlike the analyte group, whose fixed state
                // follows the lock setting.
                group.Header.Fixed = true;

                Dictionary<string, Infragistics.Win.UltraWinGrid.UltraGridColumn> colPair = new Dictionary<string, Infragistics.Win.UltraWinGrid.UltraGridColumn>();
                List<string> orderedColNames = new List<string>();
                string tableInDS = null;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in group.Columns)
                {
                    if (col.Hidden == false)
                    {
                        string columnName = col.PropertyDescriptor.Name;
                        // Always the qualifier relation key, so column order comes from the
                        // qualifier band config whenever the group has a visible column.
                        tableInDS = SchemaConsts.RelationFkTargetCompoundTargetQualifier;//base on current column info level names are differ.
                        colPair.Add(columnName, col);
                        orderedColNames.Add(columnName);
                    }
                }

                if (tableInDS != null)
                {
                    orderedColNames.Sort(base.BandConfigs[tableInDS].CompareColumnOrder); //sort by order in default config
                    for (int i = orderedColNames.Count - 1; i >= 0; i--)
                    {
                        colPair[orderedColNames[i]].Header.VisiblePosition = i;
                    }
                }
            }
        }

        /// <summary>
        /// Set batch table columns, used only for batch table
        /// </summary>
        private void UpdateBatchTableColumns(Infragistics.Win.UltraWinGrid.UltraGridBand band)
        {
            // Builds the batch band's groups from each column's FullQuantTablePropertyDescriptor:
            // group name, caption and owning band config all come from the descriptor. A
            // descriptor-backed column of any other descriptor type throws on the cast.
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;
            Dictionary<string, bool> visibleGroups = new Dictionary<string, bool>();

            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
            {
                PropertyDescriptor pd = column.PropertyDescriptor;
                if (pd != null)
                {
                    column.SortComparer = ColumnSortComparer.Instance;
                    UpdateColumnAttributes(column);

                    // case-60918
                    FullQuantTablePropertyDescriptor batchPd = (FullQuantTablePropertyDescriptor)pd;
                    // The band config is chosen per column by the descriptor's BandName, so batch
                    // columns can take their visibility and captions from different band configs.
                    BandConfig batchConfig = BandConfigs[batchPd.BandName];
                    if (batchConfig.IsColumnHidden(batchPd.ColumnName) == true || batchConfig.IsColumnVisible(batchPd.ColumnName) == false)
                    {
                        column.Hidden = true;
                    }
                    else
                    {
                        column.Hidden = false;
                    }
                    column.Header.Caption = batchConfig.GetColumnCaption(batchPd.ColumnName);

                    if (!band.Groups.Exists(batchPd.GroupName))
                    {
                        band.Groups.Add(batchPd.GroupName, batchPd.GroupCaption);
                        visibleGroups.Add(batchPd.GroupName, false);
                    }
                    column.Group = band.Groups[batchPd.GroupName];
                    if (!column.Hidden)
                    {
                        visibleGroups[batchPd.GroupName] = true;
                    }
                }
            }
            foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
            {
                group.Hidden = !visibleGroups[group.Key];
                group.Header.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.Button;

                Dictionary<string, Infragistics.Win.UltraWinGrid.UltraGridColumn> colPair = new Dictionary<string, Infragistics.Win.UltraWinGrid.UltraGridColumn>();
                List<string> orderedColNames = new List<string>();
                string configName = null;
                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in group.Columns)
                {
                    if (col.Hidden == false)
                    {
                        FullQuantTablePropertyDescriptor pd = (FullQuantTablePropertyDescriptor)col.PropertyDescriptor;
                        string columnName =  pd.ColumnName;
                        // As in the analyte layout, the last visible column's band decides the
                        // sort order for the whole group.
                        configName = pd.BandName;
                        colPair.Add(columnName, col);
                        orderedColNames.Add(columnName);
                    }
                }

                if (configName != null)
                {
                    orderedColNames.Sort(base.BandConfigs[configName].CompareColumnOrder); //sort by order in default config
                    for (int i = orderedColNames.Count - 1; i >= 0; i--)
                    {
                        colPair[orderedColNames[i]].Header.VisiblePosition = i;
                    }
                }
                // Retitles the batch group. Within this class the method is called only in the
                // FQBatch branch of UpdateColumns, so the view-mode test holds for that call.
                if (group.Key == SchemaConsts.BatchTableName && m_grid.GetTableViewMode == FQTableViewMode.FQBatch)
                {
                    group.Header.Caption = GridConfiguration.GetColumnGroupCaption(BasicCalibrationParameters);
                }
            }
        }

        //setup filter, format
        public override void UpdateColumnAttributes(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            // A per-column flag makes the base attribute setup run once per column, even though
            // layout passes repeat. The flag is set only after the base call returns.
            if (ColumnState.AttributesUpdated(column))
            {
                return;
            }
            base.UpdateColumnAttributes(column);
            ColumnState.SetAttributesUpdated(column, true);

            // Columns belonging to a calibration-level group are right-aligned.
            if (column.PropertyDescriptor is FQTargetCompoundPropertyDescriptor
                && ((FQTargetCompoundPropertyDescriptor)column.PropertyDescriptor).IsCalLevelGroup == true)
            {
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            }
        }

        /// <summary>
        /// Registers drop-down value lists per table and column. Enum-backed lists for
        /// concentration units and MinConc use the DropDown style, while CalibrationMethod and
        /// VISFit use DropDownList, which limits entries to list values.
        /// </summary>
        protected override void InitValueLists(ValueListSet valueLists)
        {
            base.InitValueLists(valueLists);
            SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
                               TargetCompound.ConcentrationUnits, typeof(ConcentrationUnits), Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown);
            SetupEnumValueList(valueLists, SchemaConsts.BatchTableName, SchemaConsts.BatchTableName, Batch.CalibrationMethod, typeof(CalibrationMethod), Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            SetupEnumValueList(valueLists, SchemaConsts.BatchTableName, SchemaConsts.BatchTableName, Batch.VISFit, typeof(VISFit), Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            // The two ISTD columns get an empty DropDownList only if no list is registered yet, so
            // an existing list is kept rather than replaced.
            if (!valueLists.Contains(SchemaConsts.TargetCompoundTableName, TargetCompound.ISTDMZ))
            {
                Infragistics.Win.ValueList empty = new Infragistics.Win.ValueList();
                valueLists.Add(SchemaConsts.TargetCompoundTableName, TargetCompound.ISTDMZ, empty, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            }
            if (!valueLists.Contains(SchemaConsts.TargetCompoundTableName, ISTDMZverNamePropertyDescriptor.ColName))
            {
                Infragistics.Win.ValueList empty = new Infragistics.Win.ValueList();
                valueLists.Add(SchemaConsts.TargetCompoundTableName, ISTDMZverNamePropertyDescriptor.ColName, empty, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            }

            SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, SchemaConsts.RelationFkBatchTargetCompound,
                               TargetCompound.MinimumConcentrationToReport, typeof(MinConc), Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown);
        }
        #endregion public methods

        #region private methods

        /// <summary>
        /// Index 0, "Level", is treated separately by the ordering and hiding code. The array order
        /// also sets the sequence in which SortGroupsVisiblePosition moves the groups.
        /// </summary>
        private static string[] LevelGroupKeys = new string[] { "Level", "QCLevel", "BlankLevel" };
        /// <summary>
        /// grouping column
        /// </summary>
        private void NestFlatDivergenceUtil(
            Infragistics.Win.UltraWinGrid.UltraGridColumn column,
            Infragistics.Win.UltraWinGrid.UltraGridBand band,
            Dictionary<string, bool> visibleGroups)
        {
            // Gives one analyte column its visibility, caption and group. FQTargetCompound
            // descriptors supply their own band config, group name and caption. Any other column
            // is treated as a target-compound table column: it is placed by GetGroupName, and all
            // three static groups are created on the first such column even if they end up empty
            // and hidden.
            System.ComponentModel.PropertyDescriptor pd = column.PropertyDescriptor;
            if (pd is FQTargetCompoundPropertyDescriptor) //descriptor is defined in fqdataset
            {
                FQTargetCompoundPropertyDescriptor propertyDescriptor = (FQTargetCompoundPropertyDescriptor)pd;

                // case-60918
                BandConfig fqConfig = BandConfigs[propertyDescriptor.BandName];
                // The column is visible only if its own band config neither marks it hidden nor
                // leaves it out of the visible list.
                if (fqConfig.IsColumnHidden(propertyDescriptor.ColumnName) == true || fqConfig.IsColumnVisible(propertyDescriptor.ColumnName) == false)
                {
                    column.Hidden = true;
                }
                else
                {
                    column.Hidden = false;
                }

                // Columns from the calibration band keep their existing header caption; all others
                // take the caption from their band config.
                if (propertyDescriptor.BandName != SchemaConsts.RelationFkTargetCompoundCalibration)
                {
                    column.Header.Caption = fqConfig.GetColumnCaption(propertyDescriptor.ColumnName);
                }

                if (!band.Groups.Exists(propertyDescriptor.GroupName))
                {
                    band.Groups.Add(propertyDescriptor.GroupName, propertyDescriptor.GroupCaption);
                    visibleGroups.Add(propertyDescriptor.GroupName, false);
                }
                column.Group = band.Groups[propertyDescriptor.GroupName];
                if (!column.Hidden)
                {
                    visibleGroups[propertyDescriptor.GroupName] = true;
                }
            }
            else //static compound
            {
                // case-60918
                BandConfig fqConfig = BandConfigs[SchemaConsts.TargetCompoundTableName];
                if (fqConfig.IsColumnHidden(pd.Name) == true || fqConfig.IsColumnVisible(pd.Name) == false)
                {
                    column.Hidden = true;
                }
                else
                {
                    column.Hidden = false;
                }
                column.Header.Caption = fqConfig.GetColumnCaption(pd.Name);

                //static analyte group
                if (!band.Groups.Exists(SchemaConsts.TargetCompoundTableName))
                {
                    // The analyte, QCLevel and BlankLevel groups are each created once per
                    // rebuild, with a false visibility entry that a visible column later flips to
                    // true.
                    band.Groups.Add(SchemaConsts.TargetCompoundTableName, GridConfiguration.GetColumnGroupCaption(SchemaConsts.TargetCompoundTableName));
                    visibleGroups.Add(SchemaConsts.TargetCompoundTableName, false);
                }

                //add FQ new group
                if (!band.Groups.Exists("QCLevel"))
                {
                    band.Groups.Add("QCLevel", global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.QCLevelGroupCaption);
                    visibleGroups.Add("QCLevel", false);
                }

                if (!band.Groups.Exists("BlankLevel"))
                {
                    band.Groups.Add("BlankLevel", global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.BlankLevelGroupCaption);
                    visibleGroups.Add("BlankLevel", false); 
                }
                
                // Reference columns are routed to the QC or blank groups, and every other static
                // column goes to the analyte group.
                string groupName = GetGroupName(column.PropertyDescriptor.Name);// column which is from tstables

                column.Group = band.Groups[groupName];
                if (!column.Hidden)
                {
                    visibleGroups[groupName] = true;
                }
            }
        }

        /// <summary>
        /// Example: ReferenceQCLevel2 returns "QCLevel", ReferenceBlank returns "BlankLevel", and
        /// MZ returns the target-compound table name, which is the analyte group key.
        /// </summary>
        private static string GetGroupName(string columnName)
        {
            if (columnName == Schema.TargetCompound.ReferenceQCLevel1
                || columnName == Schema.TargetCompound.ReferenceQCLevel2
                || columnName == Schema.TargetCompound.ReferenceQCLevel3)
            {
                return "QCLevel";
            }

            if (columnName == Schema.TargetCompound.ReferenceBlank)
            {
                return "BlankLevel";
            }
            return SchemaConsts.TargetCompoundTableName;
        }
        #endregion private methods

    }

}
