/*
 * Builds and applies the grid layout for a semi-quantitative method table made of four bands: the
 * batch table, the element info table, the ISTD global table and the ISTD info rows reached
 * through a relation. SetDefault rebuilds the band configurations from the schemas of freshly
 * created data sets, adds extra columns, and then sets visible columns either from stored
 * configuration or from built-in lists. UpdateColumns reads the grid's SQViewMode and picks a
 * path. The ISTD view uses the base layout with row layout turned on; any other view groups the
 * element and batch columns by their descriptors' groups. InitValueLists fills the dropdown lists,
 * and SaveColumnWidth writes the shown widths back to MethodTableConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Grid configuration for the semi-quantitative method table.
    /// </summary>
    internal class SemiQuantTableConfig : GridConfigBase
    {
        #region Constants

        /// <summary>
        /// Trace category labels; the enter and finish forms tag the verbose messages written when
        /// traced methods start and end.
        /// </summary>
        private const string CatBase = "SemiQuantTableConfig";

        private const string CatEnter = "[ENTER] SemiQuantTableConfig";

        private const string CatFinish = "[FINISH] SemiQuantTableConfig";

        private const string CatError = "[ERROR] SemiQuantTableConfig";

        private const string CatVerbose = "[VERBOSE] SemiQuantTableConfig";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Grid control whose SQViewMode picks the layout path and whose bands, title and widths
        /// are read or changed here; clones share the same grid.
        /// </summary>
        private SemiQuantTableGridControl m_grid;

        #endregion Fields

        #region Constructors

        internal SemiQuantTableConfig(SemiQuantTableGridControl grid)
        {
            m_grid = grid;
        }

        #endregion Constructors

        #region Public Methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The clone is bound to the same grid control, and CopyFrom then brings over the band and
        /// column settings of this instance.
        /// </summary>
        public override GridConfigBase Clone()
        {
            SemiQuantTableConfig config = new SemiQuantTableConfig(m_grid);
            config.CopyFrom(this);
            return config;
        }

        /// <summary>
        /// Clear runs first so the four bands are built from nothing instead of being added on top
        /// of bands from an earlier call.
        /// </summary>
        public override void SetDefault(bool readConfigFile)
        {
            Clear();

            // The data set only supplies the table schema for the band and is disposed as soon as
            // the band has been built.
            using (QuantitationDataSet ds = new QuantitationDataSet())
            {
                BandConfig band = new BandConfig(SchemaConsts.BatchTableName);
                band.SetDefault("MethodTablePane", this, ds.Tables[SchemaConsts.BatchTableName],
                    readConfigFile, null);

                // A column is added to the band beyond those that SetDefault takes from the table
                // schema, with its caption looked up by table and column name.
                ColumnConfig column = new ColumnConfig(AdvancedTaskPropertyDescriptor.ColName);
                column.Caption = MethodTableConfiguration.
                    GetColumnCaption(SchemaConsts.BatchTableName, column.Name);
                band.AddColumn(column.Name, column);

                BandConfigs.Add(band.Name, band);
            }

            using (SQMethodDataSet dataset = new SQMethodDataSet())
            {
                BandConfig band = new BandConfig(Consts.SQElementInfoTable);

                band.SetDefault("MethodTablePane", this, dataset.Tables[Consts.SQElementInfoTable],
                    readConfigFile, null);

                BandConfigs.Add(band.Name, band);

                // The band variable is reused for each following band, and each band is added to
                // BandConfigs under its own name before the next one is built.
                band = new BandConfig(Consts.SQISTDGlobalTable);

                band.SetDefault("MethodTablePane", this, dataset.Tables[Consts.SQISTDGlobalTable],
                    readConfigFile, null);

                ColumnConfig column = new ColumnConfig(SQISTDModePropertyDescriptor.ColName);
                column.Caption = MethodTableConfiguration.
                    GetColumnCaption(Consts.SQISTDGlobalTable, column.Name);
                band.AddColumn(column.Name, column);

                BandConfigs.Add(band.Name, band);

                // This band is keyed by the relation name, and its columns come from the
                // relation's child table.
                band = new BandConfig(Consts.RelationFkSQISTDGlobalSQISTDInfo);

                band.SetDefault("MethodTablePane", this, dataset.Relations[band.Name].ChildTable,
                    readConfigFile, null);

                column = new ColumnConfig(SQISTDConcPropertyDescriptor.ColName);
                column.Caption = MethodTableConfiguration.
                    GetColumnCaption(Consts.RelationFkSQISTDGlobalSQISTDInfo, column.Name);
                band.AddColumn(column.Name, column);

                column = new ColumnConfig(SQISTDInfo.SQISTDUnit);
                column.Caption = MethodTableConfiguration.
                    GetColumnCaption(Consts.RelationFkSQISTDGlobalSQISTDInfo, column.Name);
                band.AddColumn(column.Name, column);

                BandConfigs.Add(band.Name, band);
            }

            // This must run after all four bands have been added, because ReadVisibleColumns looks
            // up each of them in BandConfigs by name.
            ReadVisibleColumns(readConfigFile);
        }

        /// <summary>
        /// For each band, takes the visible column names from stored configuration for the
        /// SemiQuantTable mode when readConfig is true, or otherwise from a fixed default list. For
        /// example, with readConfig false the element band shows atomic number, element name,
        /// factor concentration and factor unit.
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig)
        {
            BandConfig band = BandConfigs[Consts.SQElementInfoTable];
            string[] columns = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, Icpms.DataAnalysis.MethodEditTaskMode.SemiQuantTable) : new string[] {
                SQElementInfo.SQAtomicNumber, SQElementInfo.SQElementName, SQElementInfo.SQFactorConcentration, SQElementInfo.SQFactorUnit};
            band.SetVisibleColumnNames(columns);

            band = BandConfigs[SchemaConsts.BatchTableName];
            columns = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, Icpms.DataAnalysis.MethodEditTaskMode.SemiQuantTable) : new string[] {
                AdvancedTaskPropertyDescriptor.ColName, SQMethodGlobal.SQTuneStep};
            band.SetVisibleColumnNames(columns);

            band = BandConfigs[Consts.SQISTDGlobalTable];
            columns = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, Icpms.DataAnalysis.MethodEditTaskMode.SemiQuantTable) : new string[] {
                SQISTDModePropertyDescriptor.ColName};
            band.SetVisibleColumnNames(columns);

            band = BandConfigs[Consts.RelationFkSQISTDGlobalSQISTDInfo];
            columns = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, Icpms.DataAnalysis.MethodEditTaskMode.SemiQuantTable) : new string[] {
                SQISTDInfo.SQISTDAtomicNumber, SQISTDInfo.SQISTDName, SQISTDConcPropertyDescriptor.ColName, SQISTDInfo.SQISTDUnit};
            band.SetVisibleColumnNames(columns);
        }

        protected override void UpdateColumns(UltraGrid grid)
        {
            // In the ISTD view the base class lays out the columns, and then every band is
            // switched to row layout.
            if (m_grid.SQViewMode == SQViewMode.SQIstd)
            {
                base.UpdateColumns(grid);

                foreach (UltraGridBand band in grid.DisplayLayout.Bands)
                {
                    // Only the ISTD info child band has its header hidden.
                    if (band.Key == Consts.RelationFkSQISTDGlobalSQISTDInfo)
                    {
                        band.HeaderVisible = false;
                    }

                    band.UseRowLayout = true;
                }

                m_grid.Text = Resources.Title_ISTDGrid;
            }
            else
            {
                // Outside the ISTD view only the element and batch bands are laid out again, and
                // the base layout is not run.
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    if (band.Key == Consts.SQElementInfoTable
                        || band.Key == SchemaConsts.BatchTableName)
                    {
                        _UpDateColumns(band);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the column groups of one band in two passes. The first pass sets each column's
        /// hidden state, caption and group. The second pass hides empty groups and orders the
        /// visible columns inside each group.
        /// </summary>
        private void _UpDateColumns(UltraGridBand band)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - _UpdateColumns", CatEnter);

            // Groups are cleared so that none from an earlier layout remain. Columns then get a
            // fresh group in the loop below.
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            // Group headers are shown only on the element band.
            band.GroupHeadersVisible = (band.Key == Consts.SQElementInfoTable);

            // Records, for each group name, whether at least one of its columns is shown.
            Dictionary<string, bool> groupVisible = new Dictionary<string, bool>();

            foreach (UltraGridColumn col in band.Columns)
            {
                SemiQuantTablePropertyDescriptor descriptor =
                    col.PropertyDescriptor as SemiQuantTablePropertyDescriptor;

                // Columns without a semi-quant descriptor are left as they are, with no group,
                // caption or sort comparer set here.
                if (descriptor != null)
                {
                    col.SortComparer = ColumnSortComparer.Instance;
                    UpdateColumnAttributes(col);

                    SemiQuantTablePropertyDescriptor sqDescriptor =
                        (SemiQuantTablePropertyDescriptor)descriptor;

                    // An explicit hidden setting wins over an explicit visible one. If the band
                    // config names the column as neither, col.Hidden keeps its current value.
                    if (BandConfigs[sqDescriptor.BandName].IsColumnHidden(
                        sqDescriptor.ColumnName))
                    {
                        col.Hidden = true;
                    }
                    else if (BandConfigs[sqDescriptor.BandName].IsColumnVisible(
                        sqDescriptor.ColumnName))
                    {
                        col.Hidden = false;
                    }

                    col.Header.Caption = BandConfigs[sqDescriptor.BandName].GetColumnCaption(
                        sqDescriptor.ColumnName);

                    // A group is created by the first column that names it, and it starts out
                    // counted as having no visible column.
                    if (!band.Groups.Exists(sqDescriptor.GroupName))
                    {
                        band.Groups.Add(sqDescriptor.GroupName, sqDescriptor.GroupCaption);
                        groupVisible.Add(sqDescriptor.GroupName, false);
                    }
                    col.Group = band.Groups[sqDescriptor.GroupName];

                    // A single shown column is enough to make its whole group visible.
                    if (!col.Hidden)
                    {
                        groupVisible[sqDescriptor.GroupName] = true;
                    }
                }
            }

            foreach (UltraGridGroup group in band.Groups)
            {
                // Groups with no shown columns are hidden.
                group.Hidden = !groupVisible[group.Key];
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

                Dictionary<string, UltraGridColumn> cols = new Dictionary<string, UltraGridColumn>();
                List<string> colNames = new List<string>();

                string bandName = null;

                // Only shown columns are collected, keyed by their column name, along with the
                // band name that the ordering below needs.
                foreach (UltraGridColumn col in group.Columns)
                {
                    if (!col.Hidden)
                    {
                        SemiQuantTablePropertyDescriptor descriptor =
                        col.PropertyDescriptor as SemiQuantTablePropertyDescriptor;

                        string colName = descriptor.ColumnName;
                        bandName = descriptor.BandName;
                        cols.Add(colName, col);
                        colNames.Add(colName);
                    }
                }

                // bandName stays null when a group has no shown column, and then there is nothing
                // to order.
                if (bandName != null)
                {
                    // The names are sorted by the band configuration's column order, so each
                    // position below follows that order.
                    colNames.Sort(new Comparison<string>(BandConfigs[bandName].CompareColumnOrder));

                    // Each column's visible position is its index in the sorted list. For example,
                    // for sorted names [A, B, C], C gets 2, B gets 1 and A gets 0.
                    for (int i = colNames.Count - 1; i >= 0; i--)
                    {
                        cols[colNames[i]].Header.VisiblePosition = i;
                    }
                }
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _UpdateColumns", CatFinish);
        }

        /// <summary>
        /// Unit dropdowns are set on the element and ISTD info bands, and the ISTD mode dropdown on
        /// the ISTD global band. A tune step list is added to the batch band unless one already
        /// exists.
        /// </summary>
        protected override void InitValueLists(ValueListSet valueLists)
        {
            base.InitValueLists(valueLists);

            SetupSQConcValueList(valueLists, Consts.SQElementInfoTable, SQElementInfo.SQFactorUnit);

            SetupSQConcValueList(valueLists, Consts.RelationFkSQISTDGlobalSQISTDInfo, SQISTDInfo.SQISTDUnit);

            SetupEnumValueList(valueLists, Consts.SQISTDGlobalTable,
                Consts.SQISTDGlobalTable, SQISTDModePropertyDescriptor.ColName,
                typeof(SQISTDModes), ColumnStyle.DropDownList);

            if (!valueLists.Contains(SchemaConsts.BatchTableName, SQMethodGlobal.SQTuneStep))
            {
                ValueList conList = new ValueList();
                // The tune step list offers the values 1 to 6, each shown as its own number.
                for (int i = 1; i <= 6; i++)
                {
                    conList.ValueListItems.Add(i, i.ToString());
                }
                valueLists.Add(SchemaConsts.BatchTableName, SQMethodGlobal.SQTuneStep, conList, ColumnStyle.DropDownList);
            }
        }

        /// <summary>
        /// Creates the list as a dropdown only if the table and column have none yet. It always
        /// clears and refills the list, so repeated calls do not duplicate items.
        /// </summary>
        private void SetupSQConcValueList(ValueListSet valueLists, string table, string column)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetupSQConcValueList", CatEnter);

            if (!valueLists.Contains(table, column))
            {
                valueLists.Add(table, column, new ValueList());
                valueLists.SetColumnStyle(table, column, ColumnStyle.DropDownList);
            }
            ValueList con = valueLists.GetValueList(table, column);
            con.ValueListItems.Clear();
            foreach (SQConcentrationUnits value in Enum.GetValues(typeof(SQConcentrationUnits)))
            {
                // AUTO is left out of the choices; every other concentration unit becomes an item
                // whose data value is the enum value itself.
                if (value != SQConcentrationUnits.AUTO)
                {
                    ValueListItem item = new ValueListItem();
                    item.DataValue = value;
                    // If localization throws, the item shows the enum name instead, so one failed
                    // lookup does not stop the list from being filled.
                    try
                    {
                        item.DisplayText = EnumUtils.LocalizeEnumString(value);
                    }
                    catch
                    {
                        item.DisplayText = value.ToString();
                    }
                    con.ValueListItems.Add(item);
                }
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetupSQConcValueList", CatFinish);
        }

        /// <summary>
        /// save columns width.
        /// </summary>
        internal void SaveColumnWidth()
        {
            // Stores the width of each shown column in every band under the name of its property
            // descriptor. Hidden columns keep whatever width was stored before.
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetColumnWidth", CatEnter);

            foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn column in band.Columns)
                {
                    if (!column.Hidden)
                    {
                        // In the ISTD view the columns sit in a row layout, so the width is read
                        // from the layout cell size instead of the column width.
                        int width = (m_grid.SQViewMode != SQViewMode.SQIstd) ?
                            column.Width : column.RowLayoutColumnInfo.ActualCellSize.Width;
                        MethodTableConfiguration.SetColumnWidth(
                            column.PropertyDescriptor.Name, width);
                    }
                }
            }

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - SaveColumnWidth", CatFinish);
        }

        #endregion Public Methods
    }
}
