/*
 * Sets up and persists the column layout of the SQ results grid. SetDefault builds band
 * configurations for the batch table and the two target compound relations, then sets captions and
 * calls ReadVisibleColumns. ReadVisibleColumns picks each band's visible columns from the grid's
 * table view mode, display mode and single compound flag, optionally overridden by values stored
 * in WorktableConfiguration. In Table mode the batch band holds columns that belong to other bands
 * (found through WorktablePropertyDescriptor.BandName), and those columns are arranged into
 * per-band groups. Otherwise the base row layout is used, with the ISTD and peak child bands
 * hidden. Visible columns and widths are written back through WorktableConfiguration.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Xml.Serialization;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
    using Infragistics.Win.UltraWinGrid;

    /// <summary>
    /// Keeps the grid it configures plus four bitmaps that this instance owns and releases in
    /// Dispose.
    /// </summary>
    internal class SQConfig : GridConfigBase {
        /// <summary>
        /// Trace categories used as the category argument of the Enter and Finish trace messages
        /// below.
        /// </summary>
        private const string CatBase = "SQConfig";
        private const string CatEnter = "[ENTER]" + CatBase;
        private const string CatFinish = "[FINISH]" + CatBase;

        /// <summary>
        /// Every visibility decision reads this grid's TableViewMode, DisplayMode and
        /// SingleCompoundView. Clone hands the same grid to the copy, so copies share it.
        /// </summary>
        private SQGridControl m_grid;
        private bool m_openOnce;
        /// <summary>
        /// Each bitmap is a Clone of a resource image, so MakeTransparent and Dispose act on this
        /// instance's own copy.
        /// </summary>
        private Bitmap m_bmpOutliers;
        private Bitmap m_bmpErrors;
        private Bitmap m_bmpFlagBW;
        private Bitmap m_bmpErrorsBW;

        internal SQConfig(SQGridControl grid) {
            m_grid = grid;
            // Magenta is the transparent key colour in all four images.
            m_bmpOutliers = Properties.Resources.FLAG_RED.Clone() as Bitmap;
            m_bmpOutliers.MakeTransparent(Color.Magenta);
            m_bmpErrors = Properties.Resources.ERROR.Clone() as Bitmap;
            m_bmpErrors.MakeTransparent(Color.Magenta);

            m_bmpFlagBW = Properties.Resources.FLAG_BW.Clone() as Bitmap;
            m_bmpFlagBW.MakeTransparent(Color.Magenta);
            m_bmpErrorsBW = Properties.Resources.ERROR_BW.Clone() as Bitmap;
            m_bmpErrorsBW.MakeTransparent(Color.Magenta);
        }

        /// <summary>
        /// The four bitmaps are released only when disposing is true. Each field is set to null so
        /// a repeated call skips it. Base disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (m_bmpOutliers != null) {
                    m_bmpOutliers.Dispose();
                    m_bmpOutliers = null;
                }

                if (m_bmpErrors != null) {
                    m_bmpErrors.Dispose();
                    m_bmpErrors = null;
                }

                if (m_bmpFlagBW != null) {
                    m_bmpFlagBW.Dispose();
                    m_bmpFlagBW = null;
                }

                if (m_bmpErrorsBW != null) {
                    m_bmpErrorsBW.Dispose();
                    m_bmpErrorsBW = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Set default columns and caption.
        /// </summary>
        public override void SetDefault(bool readConfig) {
            // Clears existing band configs so the three BandConfigs.Add calls below start from an
            // empty collection.
            Clear();

            // The temporary QuantitationDataSet only supplies table and relation schemas. It is
            // disposed when the block ends, so all band defaults are taken from it inside the
            // block.
            using (QuantitationDataSet dataset = new QuantitationDataSet()) {
                BandConfig bandConfig;
                ColumnConfig colConfig;

                bandConfig = new BandConfig(SchemaConsts.BatchTableName);
                // Takes the batch table's own columns. The next two blocks add computed columns
                // that are not in the table, with captions looked up under the batch table name.
                bandConfig.SetDefault("WorktablePane", this, dataset.Tables[SchemaConsts.BatchTableName], readConfig, null);

                colConfig = new ColumnConfig("_SQOutlier_Summary_");
                colConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, colConfig.Name);
                bandConfig.AddColumn(colConfig.Name, colConfig);

                colConfig = new ColumnConfig(DilutionPropertyDescriptor.ColName);
                colConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, colConfig.Name);
                bandConfig.AddColumn(colConfig.Name, colConfig);

                this.BandConfigs.Add(bandConfig.Name, bandConfig);

                //----------------------------------------------------------------------------
                bandConfig = new BandConfig(SchemaConsts.RelationFkBatchTargetCompound);
                // This band is keyed by the relation name, and its default columns come from that
                // relation's child table.
                bandConfig.SetDefault("WorktablePane", this, dataset.Relations[bandConfig.Name].ChildTable, readConfig, null);

                // The wrapper column's caption is looked up under TargetCompound.SQFinalResult, so
                // the wrapper shows the same caption as the value it wraps. SQBkgCPSWrapper below
                // works the same way.
                colConfig = new ColumnConfig("SQFinalResultWrapper");
                colConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, TargetCompound.SQFinalResult);
                bandConfig.AddColumn(colConfig.Name, colConfig);

                colConfig = new ColumnConfig("SQBkgCPSWrapper");
                colConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, TargetCompound.SQBkgCPS);
                bandConfig.AddColumn(colConfig.Name, colConfig);

                this.BandConfigs.Add(bandConfig.Name, bandConfig);

                //----------------------------------------------------------------------------
                bandConfig = new BandConfig(SchemaConsts.RelationTargetCompoundISTDCompoundID);
                // The ISTD band gets the same two wrapper columns. Their captions are still looked
                // up under RelationFkBatchTargetCompound, so both compound bands show identical
                // captions.
                bandConfig.SetDefault("WorktablePane", this, dataset.Relations[bandConfig.Name].ChildTable, readConfig, null);

                colConfig = new ColumnConfig("SQFinalResultWrapper");
                colConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, TargetCompound.SQFinalResult);
                bandConfig.AddColumn(colConfig.Name, colConfig);

                colConfig = new ColumnConfig("SQBkgCPSWrapper");
                colConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, TargetCompound.SQBkgCPS);
                bandConfig.AddColumn(colConfig.Name, colConfig);

                this.BandConfigs.Add(bandConfig.Name, bandConfig);
            }

            // Captions are set before visible columns are resolved. SetCaptionToConfig indexes
            // SQCPS in both compound bands, so those configs must already be in BandConfigs.
            this.SetCaptionToConfig();
            this.ReadVisibleColumns(readConfig);
        }

        /// <summary>
        /// Set visible columns of each band as default
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig) {
            // Resolves visible columns for the batch band, then the target compound band, then the
            // ISTD band. Each band gets a default list chosen from the view flags. When readConfig
            // is true, that default is passed to WorktableConfiguration.GetSQVisibleColumns and
            // the returned list is used instead. All three bands must already exist in
            // BandConfigs, because the indexer lookups use their keys.
            string batchAnalysisMode = m_grid.DataNavigator.GetBatchAnalysisMode;
            bool table = SQTableViewMode.Table == m_grid.TableViewMode;
            bool single = m_grid.SingleCompoundView;
            bool isNormalResultView = SQDisplayMode.Normal == m_grid.DisplayMode;
            bool isSimpleResultView = SQDisplayMode.Simple == m_grid.DisplayMode;
            bool isExtendedResultView = SQDisplayMode.Extended == m_grid.DisplayMode;

            string[] columnNames;
            string[] defaultColumnNames;
            // The batch band's default column list is the same in both view modes.
            BandConfig batchBandConfig = base.BandConfigs[SchemaConsts.BatchTableName];

            if (!table) {
                columnNames = new string[] { "_SQOutlier_Summary_", Batch.Disabled, Batch.DataFileName
                    , Batch.AcqDateTime, SchemaConsts.BatchSampleType, Batch.SampleName };

            } else {
                columnNames = new string[] { "_SQOutlier_Summary_", Batch.Disabled, Batch.DataFileName
                    , Batch.AcqDateTime, SchemaConsts.BatchSampleType, Batch.SampleName };
            }

            defaultColumnNames = columnNames;

            // The batch band's stored setting is looked up by table mode and single compound view.
            // The two compound bands below are looked up by the three display-mode flags instead.
            if (readConfig)
                columnNames = WorktableConfiguration.GetSQVisibleColumns(batchBandConfig.Name, table, single, defaultColumnNames);

            batchBandConfig.SetVisibleColumnNames(columnNames);

            BandConfig batchtcBandConfig = base.BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];

            // In Table mode the display-mode checks come first, so single is consulted only when
            // DisplayMode is none of Normal, Simple or Extended. Example: Extended gives just
            // SQCPS. Outside Table mode the ten-column list applies whatever the display mode.
            if (table) {
                if (isNormalResultView) {
                    defaultColumnNames = new string[] { "SQFinalResultWrapper", TargetCompound.SQResultUnit };
                } else if (isSimpleResultView) {
                    defaultColumnNames = new string[] { "SQFinalResultWrapper", TargetCompound.SQResultUnit };
                } else if (isExtendedResultView) {
                    defaultColumnNames = new string[] { TargetCompound.SQCPS };
                } else if (single) {
                    defaultColumnNames = new string[] { "SQFinalResultWrapper", TargetCompound.SQResultUnit };
                } else {
                    defaultColumnNames = new string[] { "SQFinalResultWrapper", TargetCompound.SQResultUnit };
                }
            } else {
                defaultColumnNames = new string[] { TargetCompound.SQElementName, SchemaConsts.TargetCompoundMZ
                    , TargetCompound.TuneStep, "SQFinalResultWrapper", TargetCompound.SQResultUnit
                    , TargetCompound.SQCPS, "SQBkgCPSWrapper", TargetCompound.SQFactor
                    , TargetCompound.SQIntegrationTime, TargetCompound.SQISTDFlag };
            }


            // With readConfig false the defaults are applied directly, so SetDefault(false) resets
            // the layout without reading stored values.
            columnNames = readConfig
                ? WorktableConfiguration.GetSQVisibleColumns(batchtcBandConfig.Name, table, isNormalResultView, isSimpleResultView, isExtendedResultView, defaultColumnNames)
                : defaultColumnNames;

            batchtcBandConfig.SetVisibleColumnNames(columnNames);

            BandConfig ticBandConfig = base.BandConfigs[SchemaConsts.RelationTargetCompoundISTDCompoundID];
            // The ISTD band defaults differ from the band above. For example, in Table mode Simple
            // shows only the final result wrapper, while Normal shows SQCPS and the unit.
            if (table) {
                if (isNormalResultView) {
                    defaultColumnNames = new string[] { TargetCompound.SQCPS, TargetCompound.SQResultUnit };
                } else if (isSimpleResultView) {
                    defaultColumnNames = new string[] { "SQFinalResultWrapper" };
                } else if (isExtendedResultView) {
                    defaultColumnNames = new string[] { TargetCompound.SQCPS };
                } else if (single) {
                    defaultColumnNames = new string[] { "SQFinalResultWrapper", TargetCompound.SQResultUnit };
                } else {
                    defaultColumnNames = new string[] { TargetCompound.SQCPS, TargetCompound.SQResultUnit };
                }
            } else {
                defaultColumnNames = new string[] { TargetCompound.SQElementName, SchemaConsts.TargetCompoundMZ
                    , "SQFinalResultWrapper", TargetCompound.SQResultUnit
                    , TargetCompound.SQFactor, TargetCompound.SQCPS
                    , "SQBkgCPSWrapper", TargetCompound.SQIntegrationTime };
            }

            columnNames = readConfig
                ? WorktableConfiguration.GetSQVisibleColumns(ticBandConfig.Name, table, isNormalResultView, isSimpleResultView, isExtendedResultView, defaultColumnNames)
                : defaultColumnNames;

            ticBandConfig.SetVisibleColumnNames(columnNames);
        }

        /// <summary>
        /// Returns this instance's own clone, which is null after Dispose.
        /// </summary>
        internal Bitmap OutliersBitmap {
            get { return m_bmpOutliers; }
        }

        internal Bitmap ErrorsBitmap {
            get { return m_bmpErrors; }
        }

        /// <summary>
        /// The new config gets fresh bitmap clones from the constructor and the same grid. CopyFrom
        /// then copies the base configuration state.
        /// </summary>
        public override GridConfigBase Clone() {
            SQConfig newConfig = new SQConfig(m_grid);
            newConfig.CopyFrom(this);
            return newConfig;
        }

        /// <summary>
        /// Maps the ISTD compound to peak relation name to the peak table. Every other name is
        /// resolved by the base.
        /// </summary>
        public override string GetTableName(System.Data.DataSet dataset, string name) {
            if (Peak.RelationISTDCompoundPeak == name)
                return SchemaConsts.PeakTableName;

            return base.GetTableName(dataset, name);
        }

        /// <summary>
        /// Does nothing until the grid has a batch band. In Table mode every column sits in the
        /// batch band, so visible columns are regrouped by the band named in each descriptor. Each
        /// band's visible list is then rewritten in on-screen order. Hidden columns are dropped
        /// from the lists.
        /// </summary>
        public override void ReadFromGrid(UltraGrid grid) {
            if (!grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
                return;

            // The cast requires the grid to be an SQGridControl; any other UltraGrid throws
            // InvalidCastException here.
            if (((SQGridControl)grid).TableViewMode == SQTableViewMode.Table) {
                Dictionary<string, List<UltraGridColumn>> columnGroups = new Dictionary<string, List<UltraGridColumn>>();

                UltraGridBand batchBand = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];

                foreach (UltraGridColumn column in batchBand.Columns) {
                    if (column.Hidden)
                        continue;

                    // Direct cast: in Table mode each visible batch band column must carry a
                    // WorktablePropertyDescriptor, otherwise an InvalidCastException is thrown.
                    WorktablePropertyDescriptor descr = (WorktablePropertyDescriptor)column.PropertyDescriptor;
                    string bandName = descr.BandName;

                    if (!columnGroups.ContainsKey(bandName))
                        columnGroups.Add(bandName, new List<UltraGridColumn>());

                    columnGroups[bandName].Add(column);
                }

                foreach (string name in columnGroups.Keys) {
                    List<UltraGridColumn> columns = columnGroups[name];

                    // Sorted with BandConfig.CompareColumnsWithVisiblePosition so the stored list
                    // follows the order the user arranged.
                    columns.Sort(BandConfig.CompareColumnsWithVisiblePosition);

                    List<string> visibleColumnNames = new List<string>();
                    for (int i = 0; i < columns.Count; i++) {
                        visibleColumnNames.Add(((WorktablePropertyDescriptor)columns[i].PropertyDescriptor).ColumnName);
                    }


                    // A band with no visible column never gets a key in columnGroups, so its
                    // visible list is left unchanged. Example: if every ISTD column is hidden, the
                    // ISTD config keeps its previous list.
                    base.BandConfigs[name].SetVisibleColumnNames(visibleColumnNames.ToArray());
                }

            } else {
                base.ReadFromGrid(grid);
            }
        }

        /// <summary>
        /// Captures the grid's current layout first. It then stores every band's visible list under
        /// the current table mode and the three display-mode flags.
        /// </summary>
        public void SaveToConfigFile() {
            this.ReadFromGrid(m_grid);

            bool table = SQTableViewMode.Table == m_grid.TableViewMode;
            bool isNormalResultView = SQDisplayMode.Normal == m_grid.DisplayMode;
            bool isSimpleResultView = SQDisplayMode.Simple == m_grid.DisplayMode;
            bool isExtendedResultView = SQDisplayMode.Extended == m_grid.DisplayMode;

            foreach (BandConfig bandConfig in this.BandConfigs.Values) {
                WorktableConfiguration.SetSQVisibleColumns(bandConfig.Name, table, isNormalResultView, isSimpleResultView, isExtendedResultView, bandConfig.GetVisibleColumnNames());
            }
        }

        /// <summary>
        /// Captures the layout, then writes only the batch band's visible list, twice, both times
        /// with table set to true. The first write passes Normal true with Simple and Extended
        /// false. The second passes Normal false with the current Simple and Extended flags. The
        /// other bands are not written.
        /// </summary>
        public void SaveToConfigFileSimpleXxx() {
            this.ReadFromGrid(m_grid);

            bool isSimpleResultView = SQDisplayMode.Simple == m_grid.DisplayMode;
            bool isExtendedResultView = SQDisplayMode.Extended == m_grid.DisplayMode;

            foreach (BandConfig bandConfig in this.BandConfigs.Values) {
                if (bandConfig.Name == SchemaConsts.BatchTableName) {
                    // for Table View
                    WorktableConfiguration.SetSQVisibleColumns(bandConfig.Name, true, true, false, false, bandConfig.GetVisibleColumnNames());

                    // for Flat table view
                    WorktableConfiguration.SetSQVisibleColumns(bandConfig.Name, true, false, isSimpleResultView, isExtendedResultView, bandConfig.GetVisibleColumnNames());
                }
            }
        }

        /// <summary>
        /// for set ColumnWidths
        /// </summary>
        internal void SaveColumnWidth() {
            // Stores a width for each visible column in every band. Hidden columns are skipped, so
            // their stored widths stay as they were.
            if (ts.TraceVerbose)
                Trace.WriteLine("Enter - SetColumnWidth", CatEnter);

            foreach (UltraGridBand band in m_grid.DisplayLayout.Bands) {
                foreach (UltraGridColumn column in band.Columns) {
                    if (!column.Hidden) {
                        // Table mode reads column.Width. Row layout mode reads the width of the
                        // cell actually laid out, from RowLayoutColumnInfo.ActualCellSize.
                        var width = m_grid.TableViewMode == SQTableViewMode.Table
                            ? column.Width
                            : column.RowLayoutColumnInfo.ActualCellSize.Width;

                        // Widths are keyed only by property name. For flat table columns that name
                        // is the descriptor's ColumnName, so the same name in two bands shares one
                        // stored width.
                        WorktableConfiguration.SetColumnWidth(GetPropertyName(column.PropertyDescriptor), width);
                    }
                }
            }

            if (ts.TraceVerbose) {
                Trace.WriteLine("Finish - SaveColumnWidth", CatFinish);
            }
        }


        /// <summary>
        /// Attributes are applied once per column, guarded by the Grid.ColumnState flag.
        /// UpdateColumnFormat below skips this guard to force the same steps again.
        /// </summary>
        public override void UpdateColumnAttributes(UltraGridColumn column) {
            if (Grid.ColumnState.AttributesUpdated(column))
                return;

            base.UpdateColumnAttributes(column);
            Grid.ColumnState.SetAttributesUpdated(column, true);
            SetSQtableAttributes(column);
        }

        public void UpdateColumnFormat(UltraGridColumn column) {
            base.UpdateColumnAttributes(column);
            Grid.ColumnState.SetAttributesUpdated(column, true);
            SetSQtableAttributes(column);
        }

        /// <summary>
        /// Read-only columns that have a value list or a DateTime type are drawn as plain text.
        /// Dilution, level name and the two wrapper columns are right-aligned. The wrapper checks
        /// go through GetPropertyName, which returns ColumnName for FlatTablePropertyDescriptor
        /// columns.
        /// </summary>
        private void SetSQtableAttributes(UltraGridColumn column) {
            if (!(SQGridControl.IsColumnEditable(column))) {
                if (null != column.ValueList ||
                    typeof(DateTime) == column.PropertyDescriptor.PropertyType) {
                    column.CellDisplayStyle = CellDisplayStyle.PlainText;
                }
            }

            if (column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName) {
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            }

            if (column.PropertyDescriptor.Name == Batch.LevelName) {
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            }

            if (GetPropertyName(column) == "SQFinalResultWrapper") {
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            }

            if (GetPropertyName(column) == "SQBkgCPSWrapper") {
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            }
        }

        /// <summary>
        /// In Table mode only the batch band is touched: row layout is turned off and the grouped
        /// flat layout is built. In row layout mode the base runs first. Then comparers are set on
        /// the target compound columns, the ISTD and peak child bands are hidden, and every band
        /// switches to row layout.
        /// </summary>
        protected override void UpdateColumns(UltraGrid grid) {
            if (((SQGridControl)grid).TableViewMode == SQTableViewMode.Table) {
                UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                band.UseRowLayout = false;

                UpdateFlatTableColumns(band);
                band.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;

            } else {
                base.UpdateColumns(grid);

                foreach (UltraGridBand band in grid.DisplayLayout.Bands) {
                    if (band.Key == SchemaConsts.BatchTableName) {
                        band.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;
                    }

                    if (band.Key == SchemaConsts.RelationFkBatchTargetCompound) {
                        if (band.Columns.Exists(TargetCompound.SQCPS)) {
                            // SQCPS and the two wrapper columns share ColumnSortComparer.Instance;
                            // columns missing from the band are skipped.
                            band.Columns[TargetCompound.SQCPS].SortComparer = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnSortComparer.Instance;
                        }
                        if (band.Columns.Exists("SQFinalResultWrapper")) {
                            band.Columns["SQFinalResultWrapper"].SortComparer = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnSortComparer.Instance;
                        }

                        if (band.Columns.Exists("SQBkgCPSWrapper")) {
                            band.Columns["SQBkgCPSWrapper"].SortComparer = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnSortComparer.Instance;
                        }
                    }

                    if (band.Key == SchemaConsts.RelationTargetCompoundISTDCompoundID) {
                        band.Hidden = true;
                    }

                    if (band.Key == SchemaConsts.RelationFkTargetCompoundPeak) {
                        band.Hidden = true;
                    }

                    band.UseRowLayout = true;
                }
            }

            // Runs in both modes, after captions have been assigned. UpdateFlatTableColumns sets
            // every caption from the band config, so the empty caption and image must be applied
            // afterwards or they would be overwritten.
            this.SetOulierColumnHeader(grid);
        }

        /// <summary>
        /// Turns the outlier summary column into a check box column whose header shows the black
        /// and white flag image instead of text. MinWidth 28 leaves room for the image. Does
        /// nothing if the batch band or the column is missing.
        /// </summary>
        internal void SetOulierColumnHeader(UltraGrid grid) {
            if (ts.TraceVerbose)
                Trace.WriteLine("Enter -SetOutlierColumnHeader", CatEnter);

            if (grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName)) {
                UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                if (band.Columns.Exists("_SQOutlier_Summary_")) {
                    UltraGridColumn column = band.Columns["_SQOutlier_Summary_"];
                    column.MinWidth = 28;
                    column.Header.Caption = string.Empty;
                    column.Header.Appearance.Image = m_bmpFlagBW;
                    column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    column.CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                    column.Style = ColumnStyle.CheckBox;
                }
            }

            if (ts.TraceVerbose) {
                Trace.WriteLine("Finish - SetOutlierColumnHeader", CatFinish);
            }
        }

        /// <summary>
        /// Prefers the descriptor's band name, because flat columns live in the batch band but
        /// belong to other bands. The ISTD band reuses the target compound band's value lists,
        /// including the SQResultUnit list set up in InitValueLists.
        /// </summary>
        protected override string GetBandKeyForValueListSearch(UltraGridColumn column) {
            WorktablePropertyDescriptor pd = column.PropertyDescriptor as WorktablePropertyDescriptor;
            string bandName = pd != null ? pd.BandName : column.Band.Key;
            if (bandName == SchemaConsts.RelationTargetCompoundISTDCompoundID) {
                bandName = SchemaConsts.RelationFkBatchTargetCompound;
            }
            return bandName;
        }

        /// <summary>
        /// Gets the name of the property.
        /// <para>This is PropertyDescriptor's name if it is not FlatTablePropertyDescriptor "XXwrapper"</para>
        /// </summary>
        /// <param name="column"></param>
        internal string GetPropertyName(UltraGridColumn column) {
            return this.GetPropertyName(column.PropertyDescriptor);
        }

        /// <summary>
        /// Flat table columns report their ColumnName. Every other descriptor falls back to the
        /// base name.
        /// </summary>
        protected override string GetPropertyName(System.ComponentModel.PropertyDescriptor property) {
            if (property is FlatTablePropertyDescriptor) {
                return ((FlatTablePropertyDescriptor)property).ColumnName;
            }

            return base.GetPropertyName(property);
        }

        /// <summary>
        /// Rebuilds the band's groups from scratch. Each column gets the shared comparer, its
        /// attributes, a hidden state, a caption and a group; a group is created the first time one
        /// of its columns appears. After that, groups without visible columns are hidden, their
        /// columns are ordered, and groups are positioned and coloured.
        /// </summary>
        private void UpdateFlatTableColumns(UltraGridBand band) {
            band.Groups.Clear();
            band.Hidden = false;
            // hide bands' header
            band.HeaderVisible = false;
            // show groups' header
            band.GroupHeadersVisible = true;

            Dictionary<string, bool> groupHasColumns = new Dictionary<string, bool>();

            foreach (UltraGridColumn column in band.Columns) {
                System.ComponentModel.PropertyDescriptor property = column.PropertyDescriptor;

                if (property == null)
                    continue;

                column.SortComparer = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnSortComparer.Instance;
                UpdateColumnAttributes(column);

                WorktablePropertyDescriptor descriptor = (WorktablePropertyDescriptor)property;
                BandConfig bandConfig = base.BandConfigs[descriptor.BandName];
                // Band config visibility wins. Only columns it allows are then filtered by
                // compound key in single compound view, or by the tune step filter otherwise.
                // Batch columns and non-flat columns stay visible.
                if (bandConfig.IsColumnHidden(descriptor.ColumnName) || !bandConfig.IsColumnVisible(descriptor.ColumnName)) {
                    // the column is a non-display column
                    column.Hidden = true;

                } else if ((SchemaConsts.BatchTableName != descriptor.BandName)
                    && descriptor is FlatTablePropertyDescriptor) {
                    if (m_grid.SingleCompoundView) {
                        column.Hidden = !((FlatTablePropertyDescriptor)descriptor).IsCompoundRelated(m_grid.DataNavigator.CompoundKey);
                    } else {
                        column.Hidden = !((FlatTablePropertyDescriptor)descriptor).MatchesTuneStep(m_grid.DataNavigator.TuneStepFilter);
                    }
                } else {
                    column.Hidden = false;
                }

                column.Header.Caption = bandConfig.GetColumnCaption(descriptor.ColumnName);

                if (!band.Groups.Exists(descriptor.GroupName)) {
                    // Groups were cleared at the start, so every group is created here along with
                    // a groupHasColumns entry. The lookup in the group loop below relies on that
                    // entry existing.
                    band.Groups.Add(descriptor.GroupName, descriptor.GroupCaption);
                    groupHasColumns.Add(descriptor.GroupName, false);
                }

                column.Group = band.Groups[descriptor.GroupName];

                if (!column.Hidden)
                    groupHasColumns[descriptor.GroupName] = true;
            }

            foreach (UltraGridGroup group in band.Groups) {
                group.Hidden = !groupHasColumns[group.Key];
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.None;

                if (SchemaConsts.BatchTableName == group.Key) {
                    // Only the batch group can be frozen, following the grid's LockSampleColumns
                    // setting.
                    group.Header.Fixed = m_grid.LockSampleColumns;
                }

                #region sort visible position - [By column name]
                // Columns are keyed by ColumnName; two visible columns with the same name in one
                // group would make Add throw ArgumentException.
                Dictionary<string, UltraGridColumn> columns = new Dictionary<string, UltraGridColumn>();
                List<string> order = new List<string>();
                string bandName = null;

                foreach (UltraGridColumn column in group.Columns) {
                    if (!column.Hidden) {
                        WorktablePropertyDescriptor wpd = (WorktablePropertyDescriptor)column.PropertyDescriptor;
                        string columnName = wpd.ColumnName;
                        bandName = wpd.BandName;
                        columns.Add(columnName, column);
                        order.Add(columnName);
                    }
                }

                // bandName holds the band of the last visible column seen, and the whole group is
                // ordered by that band's CompareColumnOrder. A group with no visible column leaves
                // bandName null and is skipped.
                if (null != bandName) {
                    order.Sort(base.BandConfigs[bandName].CompareColumnOrder);

                    for (int i = order.Count - 1; i >= 0; i--) {
                        // Positions are assigned from last to first. Example: order [A, B, C] sets
                        // C to 2, then B to 1, then A to 0.
                        columns[order[i]].Header.VisiblePosition = i;
                    }
                }
                #endregion
            }

            // sort groups by compound order
            if (!m_grid.SingleCompoundView) {
                // Groups are reordered only when several compounds can show, not in single
                // compound view.
                SortGroupsVisiblePosition(band);
            }

            //set groups color by compound
            GroupsColoring(band);
        }

        /// <summary>
        /// Walks the filtered compounds from last to first. For each, it sets VisiblePosition to 1
        /// on every group whose first column's flat descriptor relates to that compound, going from
        /// the last such group to the first. Example: with compounds [X, Y], Y's groups are
        /// assigned first and X's last. Groups without columns, or whose first column is not flat
        /// such as the batch group, are never moved.
        /// </summary>
        private void SortGroupsVisiblePosition(UltraGridBand band) {
            CompoundKey[] compounds = m_grid.DataNavigator.GetFilteredCompounds();
            for (int i = compounds.Length - 1; i >= 0; i--) {
                List<UltraGridGroup> groups2 = new List<UltraGridGroup>();
                for (int groupIndex = 0; groupIndex < band.Groups.Count; groupIndex++) {
                    UltraGridGroup group = band.Groups[groupIndex];

                    if (group.Columns.Count == 0)
                        continue; // 尚未建立群組

                    UltraGridColumn column0 = group.Columns[0];
                    if (column0.PropertyDescriptor is FlatTablePropertyDescriptor) {
                        var pd = (FlatTablePropertyDescriptor) column0.PropertyDescriptor;
                        if (pd.IsCompoundRelated(compounds[i])) {
                            groups2.Add(group);
                        }
                    }
                }

                for (int groupIndex = groups2.Count - 1; groupIndex >= 0; groupIndex--) {
                    groups2[groupIndex].Header.VisiblePosition = 1;
                }
            }
        }

        /// <summary>
        /// Gives compound groups whose header VisiblePosition is odd the shared gray appearance.
        /// Example: groups at positions 1 and 3 turn gray, while the group at 2 keeps its default.
        /// A group related to several compounds is checked once per compound and gets the same
        /// appearance each time.
        /// </summary>
        private void GroupsColoring(UltraGridBand band) {
            Infragistics.Win.Appearance grayAppearance = new Infragistics.Win.Appearance();
            grayAppearance.BackColor = GridConfiguration.flatCellColor;

            CompoundKey[] compounds = m_grid.DataNavigator.GetFilteredCompounds();
            List<UltraGridGroup> evenGroups = new List<UltraGridGroup>();
            for (int i = compounds.Length - 1; i >= 0; i--) {
                for (int j = 0; j < band.Groups.Count; j++) {
                    UltraGridGroup group = band.Groups[j];

                    if (group.Columns.Count == 0)
                        continue; // 尚未建立群組

                    UltraGridColumn c0 = group.Columns[0];
                    if (c0.PropertyDescriptor is FlatTablePropertyDescriptor) {
                        FlatTablePropertyDescriptor pd = (FlatTablePropertyDescriptor)c0.PropertyDescriptor;
                        if (pd.IsCompoundRelated(compounds[i])) {
                            if (group.Header.VisiblePosition % 2 == 1)
                                group.CellAppearance = grayAppearance;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Show Outliers and Error columns
        /// </summary>
        internal void ShowOutlierColumns() {
            // Makes the column of each flag filter visible in its relation's band, appending it at
            // the end when missing. A filter is used only if it is available for the current batch
            // and enabled. Relations without a band config are skipped. Target compound filters
            // are mirrored into the ISTD band so both compound bands show the flag.
            SQFlagAndFilter.FlagFilterManager flagFilterManager = m_grid.FlagFilterManager;

            PresentationState ps = m_grid.DataNavigator.PresentationState;

            for (int index = 0, count = flagFilterManager.Count; index < count; index++) {
                SQFlagAndFilter.IFlagFilter flagFilter = flagFilterManager[index];

                // Availability is checked against the presentation state's batch dataset and batch
                // id before the Enabled flag.
                if (!flagFilter.Available(ps.Context.BatchDataSet, ps.BatchId)) {
                    // not available, so don't continue
                    continue;

                } else if (!flagFilter.Enabled) {
                    // not enabled, so don't continue
                    continue;
                }

                string relationName = flagFilter.RelationName;
                string ColumnName = flagFilter.ColumnName;

                if (base.Contains(relationName)) {
                    BandConfig bandConfig = base[relationName];
                    if (!bandConfig.IsColumnVisible(ColumnName)) {
                        List<string> visibleColumns = new List<string>(bandConfig.GetVisibleColumnNames());
                        visibleColumns.Add(ColumnName);
                        bandConfig.SetVisibleColumnNames(visibleColumns);
                    }

                    if (SchemaConsts.RelationFkBatchTargetCompound == flagFilter.RelationName) {
                        bandConfig = base[SchemaConsts.RelationTargetCompoundISTDCompoundID];
                        if (!bandConfig.IsColumnVisible(ColumnName)) {
                            List<string> visibleColumns = new List<string>(bandConfig.GetVisibleColumnNames());
                            visibleColumns.Add(ColumnName);
                            bandConfig.SetVisibleColumnNames(visibleColumns);
                        }
                    }
                }
            }
        }

        internal bool OpenOnce {
            set { m_openOnce = value; }
        }

        /// <summary>
        /// After the base applies the layout, the grid's data source is notified only if it is a
        /// TableViewBase.
        /// </summary>
        public override void ApplyTo(UltraGrid grid) {
            base.ApplyTo(grid);

            TableViewBase tableView = m_grid.DataSource as TableViewBase;
            if (tableView != null)
                tableView.OnConfigApplied();
        }


        #region private

        /// <summary>
        /// After the base lists, the SQResultUnit column of the target compound band gets a
        /// drop-down list built from the SQConcentrationUnits enum.
        /// </summary>
        protected override void InitValueLists(ValueListSet valueLists) {
            base.InitValueLists(valueLists);

            GridConfigBase.SetupEnumValueList(valueLists,
                SchemaConsts.TargetCompoundTableName,
                SchemaConsts.RelationFkBatchTargetCompound,
                TargetCompound.SQResultUnit,
                typeof(SQConcentrationUnits),
                ColumnStyle.DropDownList);
        }

        /// <summary>
        /// Copies the SQCPS caption from the target compound band config onto the live grid header.
        /// Does nothing if that band or column is not in the grid. SetCaptionToConfig is what
        /// writes that caption into the config.
        /// </summary>
        internal void ColumnCaptionConverter() {
            UltraGridBand band = null;
            UltraGridColumn column = null;
            BandConfig bandConfig = null;
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkBatchTargetCompound)) {
                band = m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound];
                if (band.Columns.Exists(TargetCompound.SQCPS)) {
                    column = band.Columns[TargetCompound.SQCPS];
                    bandConfig = base.BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
                    column.Header.Caption = bandConfig[TargetCompound.SQCPS].Caption;
                }
            }
        }


        internal void SetCaptionToConfig() {
            this._SetResponseCaption();
        }

        private void _SetResponseCaption() {
            // The response caption depends on the batch analysis mode. It is written to SQCPS in
            // both compound bands so they stay the same, which requires both band configs to exist
            // already.
            string responseCaption = GridConfiguration.GetResponseCaption(m_grid.DataNavigator.GetBatchAnalysisMode);

            BandConfig bandConfig = base.BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
            bandConfig[TargetCompound.SQCPS].Caption = responseCaption;

            bandConfig = base.BandConfigs[SchemaConsts.RelationTargetCompoundISTDCompoundID];
            bandConfig[TargetCompound.SQCPS].Caption = responseCaption;
        }


        #endregion private
    }
}
