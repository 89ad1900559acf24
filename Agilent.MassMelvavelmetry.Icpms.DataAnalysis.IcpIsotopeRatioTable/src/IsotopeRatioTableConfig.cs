/*
 * Builds and applies the layout settings for an isotope ratio grid. SetDefault creates one band
 * configuration for the target compound table: an atomic-number column, plus an MZ and an
 * Abundance column for each denominator, then picks the visible columns. When the grid layout is
 * refreshed, _UpDateColumns sets each column's sort comparer, format, visibility, caption and
 * group. It then orders the visible columns inside each group and tints alternate denominator
 * pairs. Value lists give tune step a fixed dropdown and leave the MZ lists empty. The grid
 * control passed in at construction is read by every method, and its DenominatorCount decides how
 * many denominator columns, visible names, colors and value lists exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
    {
    /// <summary>
    /// Configuration class used to configure the isotope ratio table grid
    /// </summary>
    internal class IsotopeRatioTableConfig : GridConfigBase
        {
        #region Diagnostics
        /// <summary>
        /// Category labels passed with trace messages so that entries from this class can be told
        /// apart.
        /// </summary>
        private const string CatBase = "IsotopeRatioTableConfig";
        private const string CatEnter = "[ENTER] IsotopeRatioTableConfig";
        private const string CatFinish = "[FINISH] IsotopeRatioTableConfig";
        private const string CatError = "[ERROR] IsotopeRatioTableConfig";
        private const string CatVerbose = "[VERBOSE] IsotopeRatioTableConfig";
        #endregion Diagnostics

        /// <summary>
        /// target compound grid control
        /// </summary>
        private IsotopeRatioTableGridControl m_grid;

        /// <summary>
        /// The grid is kept for the object's life and supplies DenominatorCount, its display layout
        /// and LockNumeratorColumns to the later calls.
        /// </summary>
        internal IsotopeRatioTableConfig(IsotopeRatioTableGridControl grid)
            {
            m_grid = grid;
            }

        #region DISPOSE

        /// <summary>
        /// Disposes any disposable resources used by this object
        /// </summary>
        /// <param name="disposing">
        /// If true, broadcast dispose message; otherwise do not.
        /// </param>
        protected override void Dispose(bool disposing)
            {
            // always call base dispose
            base.Dispose(disposing);
            }
        #endregion DISPOSE

        #region CLONE
        /// <summary>
        /// Returns a clone of this object
        /// </summary>
        /// <returns>
        /// A clone of this object of type System.Object
        /// </returns>
        public override GridConfigBase Clone()
            {
            // The copy is bound to the same grid control, and CopyFrom then brings over the
            // configuration state of this object.
            IsotopeRatioTableConfig objectCopy = new IsotopeRatioTableConfig(m_grid);
            objectCopy.CopyFrom(this);
            return objectCopy;
            }

        #endregion CLONE

        /// <summary>
        /// Rebuilds the single target compound band on top of a cleared base configuration, then
        /// sets its visible columns.
        /// </summary>
        public override void SetDefault(bool readConfigFile)
            {
            base.Clear();

            // The data set is created only to hand its target compound table schema to SetDefault,
            // and it is disposed when the block ends.
            using (QuantitationDataSet quantDataSet = new QuantitationDataSet())
                {
                BandConfig bandConfig = new BandConfig(SchemaConsts.TargetCompoundTableName);
                bandConfig.SetDefault("MethodTablePane", this, quantDataSet.Tables[SchemaConsts.TargetCompoundTableName], readConfigFile, null);
                ColumnConfig column;
                column = new ColumnConfig("IRAtomicNumber");
                column.Caption = "Atom";
                bandConfig.AddColumn(column.Name, column);

                // Adds one MZ and Abundance pair per denominator index; with DenominatorCount 2
                // the order is MZ 0, Abundance 0, MZ 1, Abundance 1, using keys built by
                // DenomKeyFactory.
                for (short i = 0; i < m_grid.DenominatorCount; i++)
                    {
                    string denomKey = DenominatorPropertyDescriptor.DenomKeyFactory("MZ", i);
                    column = new ColumnConfig(denomKey);
                    bandConfig.AddColumn(column.Name, column);

                    denomKey = DenominatorPropertyDescriptor.DenomKeyFactory("Abundance", i);
                    column = new ColumnConfig(denomKey);
                    bandConfig.AddColumn(column.Name, column);
                    }
                // ReadVisibleColumns and _UpDateColumns later fetch this entry by the table name
                // given to the BandConfig constructor.
                BandConfigs.Add(bandConfig.Name, bandConfig);
                }
            // Set Visiable Columns in the GRID
            ReadVisibleColumns(readConfigFile);
            }

        /// <summary>
        /// Set visible columns according to the grid layout
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig)
            {
            // Requires SetDefault to have registered this band beforehand.
            BandConfig bandConfig = BandConfigs[SchemaConsts.TargetCompoundTableName];

            // The default visible set is these four fixed columns followed by the denominator
            // pairs, so two denominators give eight names.
            String[] fixedColumns = { TargetCompound.TuneStep, TargetCompound.IRElementName, TargetCompound.MZ, TargetCompound.IRAbundance };
            List<string> visibleColsList = new List<string>(fixedColumns);
            for (short i = 0; i < m_grid.DenominatorCount; i++)
                {
                string key = DenominatorPropertyDescriptor.DenomKeyFactory("MZ", i);
                visibleColsList.Add(key);
                key = DenominatorPropertyDescriptor.DenomKeyFactory("Abundance", i);
                visibleColsList.Add(key);
                }

            // Get Column Info from Configuration Database
            String[] visibleColumns = readConfig ? MethodTableConfiguration.GetVisibleColumns(bandConfig.Name, MethodEditTaskMode.Quant) : visibleColsList.ToArray();

            bandConfig.SetVisibleColumnNames(visibleColumns);
            }

        /// <summary>
        /// Set Column properties of IsotopeRatioTableConfig
        /// </summary>
        /// <param name="grid"></param>
        protected override void UpdateColumns(UltraGrid grid)
            {
            // If the layout has no target compound band yet, no column settings are applied.
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
                {
                _UpDateColumns(m_grid.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName]);
                }
            }

        private void _UpDateColumns(UltraGridBand band)
            {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _UpdateColumns", CatEnter);

            //remove all existing groups and reapply visibile columns
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;

            // Maps each group key to true once any column in that group is visible; groups left
            // false are hidden in the loop below.
            Dictionary<string, bool> groupCountMap = new Dictionary<string, bool>();

            // enumerate through the set of columns for the band
            foreach (UltraGridColumn column in band.Columns)
                {

                // Only columns backed by this descriptor type are configured and grouped; other
                // columns keep their current settings.
                var propDesc = column.PropertyDescriptor as IsotopeRatioTablePropertyDescriptor;
                if (propDesc != null)
                    {

                    // The main MZ column sorts with the mass comparer, and every other configured
                    // column sorts with the general comparer.
                    if (column.PropertyDescriptor.Name == TargetCompound.MZ)
                        {
                        column.SortComparer = MassColumnSortComparer.Instance;
                        }
                    else
                        {
                        column.SortComparer = ColumnSortComparer.Instance;
                        }


                    //  target column formats based on column type and visiblity flag
                    UpdateColumnAttributes(column);


                    // get the bandconfg 
                    BandConfig bandConfig = BandConfigs[propDesc.BandName];


                    // A column is shown only when the band configuration neither marks it hidden
                    // nor leaves it out of the visible names.
                    if (bandConfig.IsColumnHidden(propDesc.ColumnName) || !bandConfig.IsColumnVisible(propDesc.ColumnName))
                        {
                        column.Hidden = true;
                        }
                    else
                        {
                        column.Hidden = false;
                        }

                    // set header caption
                    column.Header.Caption = bandConfig.GetColumnCaption(propDesc.ColumnName);

                    // if the group is not in the band's groups collection, add it
                    if (!band.Groups.Exists(propDesc.GroupName))
                        {
                        // The group is created together with its map entry, and groups were
                        // cleared at the start, so the group loop below finds a key for every
                        // group.
                        band.Groups.Add(propDesc.GroupName, propDesc.GroupCaption);
                        groupCountMap.Add(propDesc.GroupName, false);
                        }

                    // set the column's group to this group
                    column.Group = band.Groups[propDesc.GroupName];

                    // if the column is hidden, assume the group is also hidden, otherwise,
                    // ensure the group is visible
                    if (!column.Hidden)
                        {
                        // One visible column is enough to keep its group shown.
                        groupCountMap[propDesc.GroupName] = true;
                        }
                    }
                }
            // Set Group Column Display Order. Note: the property descriptors are not sorted.
            foreach (UltraGridGroup group in band.Groups)
                {
                // A group whose columns are all hidden is hidden itself.
                group.Hidden = !groupCountMap[group.Key];

                // Fix summary group columns
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;


                // Only the group keyed by the table name is pinned, and only while the grid's
                // LockNumeratorColumns is set.
                if (SchemaConsts.TargetCompoundTableName == group.Key)
                    {
                    // Set Fixed summary statistics if the lock numerator column checkbox is checked
                    group.Header.Fixed = m_grid.LockNumeratorColumns;
                    }

                // Visible columns are collected by ColumnName; two visible columns with the same
                // ColumnName in one group would make Dictionary.Add throw.
                Dictionary<string, UltraGridColumn> colByNames = new Dictionary<string, UltraGridColumn>();
                List<string> columnOrderList = new List<string>();
                string bandNameForComp = null;
                foreach (UltraGridColumn column in group.Columns)
                    {
                    if (!column.Hidden)
                        {
                        // The direct cast relies on columns reaching a group only through the loop
                        // above, which requires this descriptor type.
                        var ird = (IsotopeRatioTablePropertyDescriptor)column.PropertyDescriptor;

                        string colName = ird.ColumnName;
                        bandNameForComp = ird.BandName;
                        colByNames.Add(colName, column);
                        columnOrderList.Add(colName);
                        }
                    }
                // Null means the group has no visible column, so there is nothing to order.
                if (bandNameForComp != null)
                    {
                    // After sorting by the band's column order, each column's VisiblePosition is
                    // its sorted index, so a sorted list A, B, C gives A 0, B 1 and C 2.
                    columnOrderList.Sort(BandConfigs[bandNameForComp].CompareColumnOrder);
                    for (int i = columnOrderList.Count - 1; i >= 0; --i)
                        {
                        colByNames[columnOrderList[i]].Header.VisiblePosition = i;
                        }
                    }
                }
            // Coloring runs after grouping and ordering, once per layout update.
            ColumnsColoring(band);
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _UpdateColumns", CatFinish);
            }

        private void ColumnsColoring(UltraGridBand band)
            {
            int denomCount = m_grid.DenominatorCount;
            if (denomCount > 0)
                {
                string denomKey;
                // Steps by two, so only every other denominator is tinted; with DenominatorCount
                // 5, indexes 0, 2 and 4 are colored.
                for (short i = 0; i < m_grid.DenominatorCount; i += 2)
                    {
                    denomKey = DenominatorPropertyDescriptor.DenomKeyFactory("MZ", i);
                    _Coloring(band, denomKey);
                    denomKey = DenominatorPropertyDescriptor.DenomKeyFactory("Abundance", i);
                    _Coloring(band, denomKey);
                    }
                }
            }

        private static void _Coloring(UltraGridBand band, String key)
            {
            // The indexer needs a column with this key to already exist in the band.
            var column = band.Columns[key];
            column.CellAppearance.BackColor = GridConfiguration.flatCellColor;
            }

        /// <summary>
        /// Each list is added only when the set lacks it, so repeated calls keep lists that are
        /// already filled.
        /// </summary>
        protected override void InitValueLists(ValueListSet valueLists)
            {
            // create a value list for tunestep (numbers 1 to 6)
            if (!valueLists.Contains(SchemaConsts.TargetCompoundTableName, TargetCompound.TuneStep))
                {
                // add IR tune step
                ValueList valueList = new ValueList();
                // Tune step offers the values 1 to 6, and each one is shown as its own number.
                for (int i = 1; i <= 6; i++)
                    {
                    valueList.ValueListItems.Add(i, i.ToString());
                    }

                valueLists.Add(SchemaConsts.TargetCompoundTableName,
                            TargetCompound.TuneStep,
                            valueList,
                            Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
                }

            if (!valueLists.Contains(SchemaConsts.TargetCompoundTableName, TargetCompound.MZ))
                {
                // create an empty one here, we will populate the rows for this value list
                // when we get the data
                ValueList emptyValueList = new ValueList();
                valueLists.Add(
                    SchemaConsts.TargetCompoundTableName,
                    TargetCompound.MZ,
                    emptyValueList,
                    Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList
                );
                }
            // Adds a list for each denominator MZ column as well.
            _InitMassValueList(valueLists);
            }

        /// <summary>
        /// Works on this configuration's own value lists; after DenominatorCount grows, only the
        /// new indexes get lists, because existing keys are skipped.
        /// </summary>
        internal void InitMassValueList()
            {
            _InitMassValueList(ValueLists);
            }
        private void _InitMassValueList(ValueListSet valueLists)
            {
            // Create dynamic mass value lists for numerator MZ
            for (short i = 0; i < m_grid.DenominatorCount; i++)
                {
                string denomKey = DenominatorPropertyDescriptor.DenomKeyFactory("MZ", i);
                if (!valueLists.Contains(SchemaConsts.TargetCompoundTableName, denomKey))
                    {
                    // create an empty one here, we will populate the rows for this value list
                    // when we get the data
                    var emptyValueList = new ValueList();
                    valueLists.Add(SchemaConsts.TargetCompoundTableName,
                                                denomKey,
                                                emptyValueList,
                                                ColumnStyle.DropDownList);
                    }
                }
            }

        /// <summary>
        /// Save widths of visible columns to the configuration
        /// </summary>
        internal void SaveColumnWidth()
            {
            // Widths are stored by property descriptor name across all bands of the grid, and
            // hidden columns are not written.
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetColumnWidth", CatEnter);


            foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                foreach (UltraGridColumn column in band.Columns)
                    {
                    if (column.Hidden == false)
                        {
                        int length = column.Width;
                        MethodTableConfiguration.SetColumnWidth(column.PropertyDescriptor.Name, length);
                        }
                    }
                }
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SaveColumnWidth", CatFinish);
            }

        /// <summary>
        /// The per-column flag makes the base and table attributes apply only once per column;
        /// UpdateColumnFormat skips this check to apply them again.
        /// </summary>
        public override void UpdateColumnAttributes(UltraGridColumn column)
            {
            if (ColumnState.AttributesUpdated(column))
                return;
            base.UpdateColumnAttributes(column);
            ColumnState.SetAttributesUpdated(column, true);

            SetTableAttributes(column);
            }

        /// <summary>
        /// Forces formatting again even when the column is already flagged as updated, then keeps
        /// the flag set.
        /// </summary>
        public void UpdateColumnFormat(UltraGridColumn column)
            {
            base.UpdateColumnAttributes(column);
            ColumnState.SetAttributesUpdated(column, true);
            SetTableAttributes(column);
            }

        private void SetTableAttributes(UltraGridColumn column)
            {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetTableAttributes", CatEnter);

            // set attributes on whether the column is enabled for the editor
            if (!IsotopeRatioTableGridControl.IsColumnEditable(column))
                {
                // Read-only columns that have a value list or a DateTime type display formatted
                // text.
                if ((column.ValueList != null) || (typeof(DateTime) == column.PropertyDescriptor.PropertyType))
                    {
                    column.CellDisplayStyle = CellDisplayStyle.FormattedText;
                    }
                }

            if (column.PropertyDescriptor is DenominatorPropertyDescriptor)
                {
                // DenominatorPropertyDescriptor dscp from DataSetSchema
                var des = (DenominatorPropertyDescriptor)column.PropertyDescriptor;
                // Denominator MZ columns are right-aligned, and denominator Abundance columns use
                // the shared abundance number format.
                if (des.DatasetColumnName == "MZ")
                    {
                    column.CellAppearance.TextHAlign = HAlign.Right;
                    }
                else if (des.DatasetColumnName == "Abundance")
                    {
                    column.Format = NumberFormats.GetAbundanceFormat();
                    }
                }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetTableAttributes", CatFinish);
            }
        }
    }
