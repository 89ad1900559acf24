/*
 * Adapts the shared column-chooser dialog to the SQ grid. In FinalResult mode the table combo box
 * lists the batch, target-compound and ISTD-compound bands. In SQResults and ISTD-normalized
 * peak-signal modes it lists only the batch band, and in other modes it falls back to the base
 * list. A column counts as added if the base says so or if the grid reports it for the current
 * display mode. Compound-band columns are also filtered by the analysis mode that ShowDisplayGroup
 * copies from the grid's navigator. After load, the title is rewritten asynchronously to the base
 * dialog's localized title plus the localized FinalResult tab name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    internal class SQWorktableColumnsDialog : ColumnsDialog
    {
        private SQGridControl m_grid;

        internal SQWorktableColumnsDialog( SQGridControl grid, string bandName, string columnName )
            : base( grid, grid.Config, bandName, columnName )
        {
            m_grid = grid;
        }

        protected override void InitComboBox()
        {
            SQGridControl grid = base.Grid as SQGridControl;
            if (grid.DisplayMode == SQDisplayMode.FinalResult)
            {
                // BeginUpdate and EndUpdate suppress repainting while the items are replaced.
                this.ComboBoxTable.BeginUpdate();
                this.ComboBoxTable.Items.Clear();
                // The same items list and elements dictionary are passed to every AddBand call, so
                // the bands build one list that is added in a single AddRange.
                Dictionary<string, string> elements = new Dictionary<string, string>();
                List<KeyCaption> items = new List<KeyCaption>();

                base.AddBand(SchemaConsts.BatchTableName, items, elements);
                base.AddBand(SchemaConsts.RelationFkBatchTargetCompound, items, elements);
                base.AddBand(SchemaConsts.RelationTargetCompoundISTDCompoundID, items, elements);
                this.ComboBoxTable.Items.AddRange(items.ToArray());
                this.ComboBoxTable.EndUpdate();
            }
            else if (SQDisplayMode.SQResults == grid.DisplayMode || SQDisplayMode.InternalStdNormalizedPeakSignal == grid.DisplayMode)
            {
                this.ComboBoxTable.BeginUpdate();
                this.ComboBoxTable.Items.Clear();
                Dictionary<string, string> elements = new Dictionary<string, string>();
                List<KeyCaption> items = new List<KeyCaption>();

                // In these modes only batch columns can be chosen.
                base.AddBand(SchemaConsts.BatchTableName, items, elements);
                this.ComboBoxTable.Items.AddRange(items.ToArray());
                this.ComboBoxTable.EndUpdate();
            }
            else
            {
                base.InitComboBox();
            }
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQWorktableColumnsDialog));
            this.SuspendLayout();
            // 
            // SQWorktableColumnsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "SQWorktableColumnsDialog";
            this.ResumeLayout(false);

        }

        protected override bool IsAddedColumnListFrom(string relationName, string column)
        {
            // The base check comes first; the grid is asked only when the base returns false, with
            // the display mode's enum name passed as the key.
            if (base.IsAddedColumnListFrom(relationName, column) != false)
            {
                return true;
            }
            return ((SQGridControl)base.Grid).IsAddedColumn(relationName, column, ((SQGridControl)base.Grid).DisplayMode.ToString());
        }

        protected override bool IsAnalysisMatch(string table, string column)
        {
            // Tables outside the two compound relations always pass; only compound-band columns
            // are filtered by analysis mode.
            if (table != SchemaConsts.RelationTargetCompoundISTDCompoundID &&
                table != SchemaConsts.RelationFkBatchTargetCompound)
            {
                return true;
            }

            return ((SQGridControl)base.Grid).IsAnalysisMatchedColumn(table, column, base.CurrentAnalysisMode);
        }

        protected override bool ShowDisplayGroup()
        {
            // As a side effect, this sets CurrentAnalysisMode, which IsAnalysisMatch reads, so
            // filtering follows the batch's mode. The method always returns true.
            base.CurrentAnalysisMode = ((SQGridControl)Grid).DataNavigator.GetBatchAnalysisMode;
            return true;
        }

        /// <summary>
        /// Regists the columns that users cannot uncheck from "CalBatchTable".
        /// </summary>
        /// <remarks>
        /// Regists the columns that users cannot uncheck from "CalBatchTable".
        /// </remarks>
        protected override void RegistFixedColumns()
        {
            // The grid supplies the fixed batch columns, and they are appended to any already in
            // FixedColumns.
            FixedColumns.AddRange(((SQGridControl)Grid).FixedBatchColumns);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // UpdateTitle posts its work with BeginInvoke, so the title is set after OnLoad
            // returns and replaces any title set while loading.
            UpdateTitle();
        }

        /// <summary>
        /// Update title
        /// </summary>
        private void UpdateTitle()
        {
            UpdateTitleCallBack del = new UpdateTitleCallBack(_UpdateTitle);
            BeginInvoke(del);
        }

        /// <summary>
        /// Imp of UpdateTitle
        /// </summary>
        private void _UpdateTitle()
        {
            // Resources come from the base ColumnsDialog type, not from this class, so the base's
            // localized "$this.Text" is read in the current UI culture.
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ColumnsDialog));
            string title = resources.GetString("$this.Text", CultureInfo.CurrentUICulture);

            // Description format
            StringBuilder desc = new StringBuilder(title);
            // A title T becomes "T ( F )", where F is the localized FinalResult name; the suffix
            // names FinalResult whatever the grid's display mode.
            desc.AppendFormat(" ( {0} )", Agilent.MassMelvavelmetry.Icpms.EnumUtils.LocalizeEnumString(WorktableTabKey.FinalResult));

            this.Text = desc.ToString();
        }

        /// <summary>
        /// UpdateTitleCallBack
        /// </summary>
        private delegate void UpdateTitleCallBack();
    }
}
