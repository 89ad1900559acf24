/*
 * Sets up the sample-info grid band. SetDefault builds a band configuration from the sample-info
 * table of a new CalCurveSampleInfo and picks its visible columns. UpdateColumns then applies that
 * configuration to the live band of the grid. Each column backed by a SampleInfoPropertyDescriptor
 * gets a sort comparer, attributes, visibility, a caption and a group named by its descriptor.
 * Groups with no visible column are hidden, and the visible columns of each group are ordered by
 * the band configuration. Last, the response column caption is set from the batch analysis mode
 * and copied back into the band configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class SampleInfoConfig : GridConfigBase
    {
        private const string CatBase = "SampleInfoConfig";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// The grid whose display layout is read and changed. Clones receive the same reference, so
        /// every copy configures this one grid.
        /// </summary>
        private SampleInfoGridControl m_grid;

        internal SampleInfoConfig(SampleInfoGridControl grid)
        {
            m_grid = grid;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override GridConfigBase Clone()
        {
            // The clone shares the grid and takes its configuration state through CopyFrom.
            SampleInfoConfig clone = new SampleInfoConfig(m_grid);
            clone.CopyFrom(this);
            return clone;
        }


        public override void SetDefault(bool readConfig)
        {
            // Clearing first means a repeated call starts from no band configurations, not from
            // ones left by an earlier call.
            Clear();
            // The sample-info object only supplies the table schema for the defaults and is
            // disposed right after.
            using (CalCurveSampleInfo sampleInfo = new CalCurveSampleInfo())
            {
                BandConfig bandconfig = new BandConfig(CalCurveSchema.SampleInfo.SampleInfoTableName);
                bandconfig.SetDefault("WorktablePane", this, sampleInfo.Tables[CalCurveSchema.SampleInfo.SampleInfoTableName], readConfig, null);
                BandConfigs.Add(bandconfig.Name, bandconfig);
            }
            ReadVisibleColumns(readConfig);
        }

        /// <summary>
        /// Expects a band configuration keyed by the sample-info table name, such as the one
        /// SetDefault adds. If readConfig is false, the six fixed names below are used directly. If
        /// it is true, CalCurveConfiguration.GetVisibleColumns chooses the names for this band and
        /// receives the fixed list.
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig)
        {
            BandConfig bandConfig = BandConfigs[CalCurveSchema.SampleInfo.SampleInfoTableName];

            string[] columnNames = new string[] { "CurrentSample", 
                "CalculatedConcentration", CalCurveSchema.SampleInfo.AverageRawCountOrCPS, 
                "Ratio", CalCurveSchema.SampleInfo.DetectorMode, "ConcentrationRSD" };

            string[] names = readConfig ? CalCurveConfiguration.GetVisibleColumns(
                bandConfig.Name, columnNames) : columnNames;
            bandConfig.SetVisibleColumnNames(names);
        }


        /// <summary>
        /// The grid argument is not used; the band comes from m_grid. The caption conversion runs
        /// after _UpDateColumns because that method sets every caption from the band configuration,
        /// and the response caption must override it.
        /// </summary>
        protected override void UpdateColumns(UltraGrid grid)
        {
            UltraGridBand band = m_grid.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName];
            _UpDateColumns(band);
            ResponseCaptionConverter();
        }

        private void _UpDateColumns(UltraGridBand band)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - _UpdateColumns", CatEnter);

            // Groups are rebuilt from the column descriptors on every call.
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;

            // Records, for each group created below, whether at least one of its columns ended up
            // visible.
            Dictionary<string, bool> groupHasVisibleColumns = new Dictionary<string, bool>();

            foreach (UltraGridColumn column in band.Columns)
            {
                SampleInfoPropertyDescriptor descriptor = column.PropertyDescriptor as SampleInfoPropertyDescriptor;
                // Columns without a SampleInfoPropertyDescriptor keep their current settings and
                // get no group.
                if (descriptor != null)
                {
                    column.SortComparer = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnSortComparer.Instance;

                    UpdateColumnAttributes(column);

                    BandConfig bandConfig = BandConfigs[descriptor.BandName];

                    // A column is shown only if its configuration neither hides it nor leaves it
                    // out of the visible list.
                    if (bandConfig.IsColumnHidden(descriptor.ColumnName) || !bandConfig.IsColumnVisible(descriptor.ColumnName))
                    {
                        column.Hidden = true;
                    }
                    else
                    {
                        column.Hidden = false;
                    }

                    column.Header.Caption = bandConfig.GetColumnCaption(descriptor.ColumnName);

                    // The first column that names a group creates it, with its flag set to false.
                    // For example, if both columns of group X are hidden, the flag stays false and
                    // X is hidden below.
                    if (!band.Groups.Exists(descriptor.GroupName))
                    {
                        band.Groups.Add(descriptor.GroupName, descriptor.GroupCaption);
                        groupHasVisibleColumns.Add(descriptor.GroupName, false);
                    }
                    column.Group = band.Groups[descriptor.GroupName];

                    if (!column.Hidden)
                    {
                        groupHasVisibleColumns[descriptor.GroupName] = true;
                    }
                }


            }

            // determine whether a group has columns to display; if not, hide the group
            foreach (UltraGridGroup group in band.Groups)
            {
                // Every group here was added in the loop above together with its dictionary entry,
                // because the groups were cleared at the start, so the lookup finds a key.
                group.Hidden = !groupHasVisibleColumns[group.Key];
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

                // sort the visible columns in a group by the column order of their band configuration.

                var groupColumns = new Dictionary<string, UltraGridColumn>();
                var columnNames = new List<string>();

                string bandName = null;
                // Only visible columns are collected. bandName stays null when none are visible,
                // so hidden groups skip the sorting.
                foreach (UltraGridColumn groupColumn in group.Columns)
                {
                    if (!groupColumn.Hidden)
                    {
                        SampleInfoPropertyDescriptor descriptor = (SampleInfoPropertyDescriptor)groupColumn.PropertyDescriptor;
                        string columnName = descriptor.ColumnName;
                        bandName = descriptor.BandName;
                        groupColumns.Add(columnName, groupColumn);
                        columnNames.Add(columnName);
                    }
                }

                if (bandName != null)
                {
                    // The columns are ordered by the band configuration's column order. For sorted
                    // names A, B, C, the loop gives them visible positions 0, 1 and 2.
                    columnNames.Sort(BandConfigs[bandName].CompareColumnOrder);

                    for (int i = columnNames.Count - 1; i >= 0; i--)
                    {
                        groupColumns[columnNames[i]].Header.VisiblePosition = i;
                    }
                }
            }


            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - _UpdateColumns", CatFinish);
        }


        /// <summary>
        /// The AttributesUpdated flag makes this work run once per column. UpdateColumnFormat below
        /// repeats the same steps without the check, so the attributes are applied again.
        /// </summary>
        public override void UpdateColumnAttributes(UltraGridColumn column)
        {
            // If the updates are already in place, do not redo it.
            if (Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnState.AttributesUpdated(column)) return;
            base.UpdateColumnAttributes(column);
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnState.SetAttributesUpdated(column, true);
            SetCalInfoAttributes(column);
        }
        public void UpdateColumnFormat(UltraGridColumn column)
        {
            base.UpdateColumnAttributes(column);
            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnState.SetAttributesUpdated(column, true);
            SetCalInfoAttributes(column);
        }
        private void SetCalInfoAttributes(UltraGridColumn column)
        {
            // Only the Ratio column is right-aligned; every other column keeps the alignment set
            // by the base attributes.
            if(column.PropertyDescriptor.Name == "Ratio")
                column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
        }

        internal void ResponseCaptionConverter()
        {
            // Does nothing if the band or the response column is absent.
            if (m_grid.DisplayLayout.Bands.Exists(CalCurveSchema.SampleInfo.SampleInfoTableName))
            {
                UltraGridBand band = m_grid.DisplayLayout.Bands[CalCurveSchema.SampleInfo.SampleInfoTableName];
                if (band.Columns.Exists(CalCurveSchema.SampleInfo.AverageRawCountOrCPS))
                {
                    UltraGridColumn RawCountoCPS_Column = 
                        band.Columns[CalCurveSchema.SampleInfo.AverageRawCountOrCPS];

                    // The caption depends on the batch analysis mode. It is written back to the
                    // band configuration so that later captions taken from the configuration match
                    // the grid.
                    RawCountoCPS_Column.Header.Caption = 
                        Agilent.MassMelvavelmetry.Icpms.DataAnalysis.GridConfiguration.GetResponseCaption(m_grid.DataNavigator.GetBatchAnalysisMode);
                    BandConfig bandConfig = BandConfigs[CalCurveSchema.SampleInfo.SampleInfoTableName];
                    bandConfig[CalCurveSchema.SampleInfo.AverageRawCountOrCPS].Caption = 
                        RawCountoCPS_Column.Header.Caption;
                }
            }
        }
   }
}
