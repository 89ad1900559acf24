namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WASchema;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WASchema;
    using Infragistics.Win.UltraWinGrid;

    internal class WATableConfig : GridConfigBase
    {
        private const string CatBase = "WATableConfig";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        #region Instance Variables

        private WATableGridControl m_grid;
        #endregion

        #region Constructor
        /// <summary> Create a new WATableConfig.  Use the SetDefault or Load
        /// methods to elicit this object's BandConfig collection. </summary>
        
        internal WATableConfig(WATableGridControl grid)
        {
            m_grid = grid;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override GridConfigBase Clone()
        {
            // The clone shares the same grid control and copies only the configuration state.
            WATableConfig that = new WATableConfig(m_grid);
            that.CopyFrom(this);
            return that;
        }

        /// <summary> Sets the default values for this configuration. </summary>
        /// <param name="readConfigFile">Used to determine if the user defined 
        /// visible column configuration should be loaded.</param>
        public override void SetDefault(bool readConfigFile)
        {
            // Existing band configs are cleared first, so the Add below does not meet an entry
            // already keyed by the worklist table name.
            base.Clear();

            using (WADataSet dataSet = new WADataSet())
            {
                // Setup the table
                BandConfig table = new BandConfig(WADataSet.Consts.WorklistTableName);
                table.SetDefault("MethodTablePane", this, dataSet.Tables[WADataSet.Consts.WorklistTableName], readConfigFile, null);
                base.BandConfigs.Add(table.Name, table);   
            }
            
            // This must run after the band is added, because ReadVisibleColumns looks the band up
            // by the worklist table name.
            ReadVisibleColumns(readConfigFile);
        }

        internal void ReadVisibleColumns(bool readConfig)
        {
            BandConfig band = base.BandConfigs[WADataSet.Consts.WorklistTableName];
            string[] visibleColumnNames;
            string[] defaultVisibleColumnNames = new string[]
            {WADataSet.Worklist.Category, // Category
                WADataSet.Worklist.Enabled, // Enabled
                WADataSet.Worklist.Path}; // Name

            // With readConfig false, the saved user settings are skipped and the three default
            // columns are used.
            visibleColumnNames = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name,
                MethodEditTaskMode.ImportWorklist) : defaultVisibleColumnNames;

            band.SetVisibleColumnNames(visibleColumnNames);
        }

        #region UpdateColumns

        /// <summary> Update the grid columns. </summary>
        /// <param name="grid">Grid to update.  It has to have the same layout 
        /// as the one used to generate the configuration.</param>
        protected override void UpdateColumns(UltraGrid grid)
        {
            // A grid without the worklist band is left unchanged, so no lookup of a missing band
            // is made.
            if (grid.DisplayLayout.Bands.Exists(WADataSet.Consts.WorklistTableName))
            {
                _UpDateColumns(grid.DisplayLayout.Bands[WADataSet.Consts.WorklistTableName]);
            }
        }
        /// <summary> This function updates the column captions and visibility
        /// for the given band. </summary>
        /// <param name="band"></param>
        private void _UpDateColumns(UltraGridBand band)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _UpdateColumns", CatEnter);

            // Groups are rebuilt from scratch on each update, so groups left from an earlier
            // layout do not linger.
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = false;

            Dictionary<string, bool> groupVisible = new Dictionary<string, bool>();

            foreach (UltraGridColumn column in band.Columns)
            {
                WorklistPropertyDescriptor prop = column.PropertyDescriptor as WorklistPropertyDescriptor;
                // Columns without a worklist property descriptor are left untouched: no sorting,
                // caption, group or visibility change.
                if (prop == null) continue;

                column.SortComparer = ColumnSortComparer.Instance;

                UpdateColumnAttributes(column);

                BandConfig bandConfig = this.BandConfigs[prop.BandName];

                // A column shows only if it is not marked hidden and is also in the band's visible
                // column list. Failing either test hides it.
                if (bandConfig.IsColumnHidden(prop.ColumnName) || !bandConfig.IsColumnVisible(prop.ColumnName))
                {
                    column.Hidden = true;
                }
                else
                {
                    column.Hidden = false;
                }

                column.Header.Caption = bandConfig.GetColumnCaption(prop.ColumnName);
                // The category column never shows a header caption, whatever caption the band
                // config gives it.
                if (prop.ColumnName == WADataSet.Worklist.Category)
                {
                    column.Header.Caption = string.Empty;
                }

                // Groups are created lazily from the descriptors' group names, one per distinct
                // name. The dictionary entry starts false and is set true by the first visible
                // column.
                if (!band.Groups.Exists(prop.GroupName))
                {
                    band.Groups.Add(prop.GroupName, prop.GroupName);
                    groupVisible.Add(prop.GroupName, false);
                }

                column.Group = band.Groups[prop.GroupName];

                if (!column.Hidden)
                {
                    groupVisible[prop.GroupName] = true;
                }
            }

            // A group is shown only if at least one of its columns is visible, so groups with only
            // hidden columns do not leave empty space.
            foreach (UltraGridGroup group in band.Groups)
            {
                group.Hidden = !groupVisible[group.Key];
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
                Dictionary<string, UltraGridColumn> visibleColumns = new Dictionary<string, UltraGridColumn>();
                List<string> orderedColumns = new List<string>();
                string bandName = null;
                foreach (UltraGridColumn column in group.Columns)
                {
                    if (!column.Hidden)
                    {
                        WorklistPropertyDescriptor prop = (WorklistPropertyDescriptor)column.PropertyDescriptor;
                        // We need access to the bandName to get the column order
                        // but we don't know the band name until here so we will
                        // capture it once and cache it.  It is assumed here that
                        // all bands should be the same because all the columns
                        // with a given group should be in the same band.
                        bandName = prop.BandName;
                        string columnName = prop.ColumnName;
                        visibleColumns.Add(columnName, column);
                        orderedColumns.Add(columnName);
                    }
                }
                // A group whose columns are all hidden leaves bandName null, so its columns are
                // not reordered.
                if (bandName != null)
                {
                    // Only visible columns are sorted and placed. Hidden columns keep whatever
                    // visible position they already had.
                    orderedColumns.Sort(BandConfigs[bandName].CompareColumnOrder);
                    
                    // Each visible column gets its index in the sorted order, so the grid shows
                    // columns in config order whatever order the band holds them in. For example,
                    // sorted names A, B, C get visible positions 0, 1 and 2 within their group.
                    for (int orderedColumnsIndex = orderedColumns.Count - 1; orderedColumnsIndex >= 0; orderedColumnsIndex--)
                    {
                        visibleColumns[orderedColumns[orderedColumnsIndex]].Header.VisiblePosition = orderedColumnsIndex;
                    }
                }
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _UpdateColumns", CatFinish);
        }
        #endregion

        /// <summary>
        /// Updates the column header caption to use the current culture. 
        /// </summary>
        /// <param name="column"></param>
        public override void UpdateColumnAttributes(UltraGridColumn column)
        {
            // The attribute setup runs once per column. Without this check every layout update
            // would reapply the base attributes and the styles below.
            if (ColumnState.AttributesUpdated(column)) return;

            base.UpdateColumnAttributes(column);

            ColumnState.SetAttributesUpdated(column, true);

            // Special config is required because this grid's layouts are created dynamically.
            // So special settings in the designer, such as custom editors or button displaystyles,
            // will get lost when the column is generated.
            if (column.PropertyDescriptor.Name == WADataSet.Worklist.Category)
            {
                column.CellDisplayStyle = CellDisplayStyle.FormattedText;
            }

            if (column.PropertyDescriptor.Name == WADataSet.Worklist.Path)
            {
                // The path column always shows its edit button, not only while the cell is being
                // edited.
                column.Style = ColumnStyle.EditButton;
                column.ButtonDisplayStyle = ButtonDisplayStyle.Always;
            }
        }

    }
}
