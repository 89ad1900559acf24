/*
 * Columns dialog for the worktable grid. It limits which bands the user can pick columns from,
 * depending on the grid's display mode. It also adds worktable rules for whether a column is
 * already added, whether it may be added, and whether it fits the current batch analysis mode.
 * ShowDisplayGroup stores that analysis mode, and IsAnalysisMatch then reads it. After loading,
 * the title gets the localized full-quant tab name added.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class WorktableColumnsDialog : ColumnsDialog
	{
        private WorktableGridControl m_grid;

        internal WorktableColumnsDialog(WorktableGridControl grid, string bandName, string columnName)
			: base(grid, grid.Config, bandName, columnName)
		{
            m_grid = grid;
            // Compound report mode turns on the base dialog's replicate reject flag.
            if (grid.DisplayMode == DisplayMode.CompoundReport)
            {
                m_showRepRejectMode = true;
            }
        }

        #region private methods(FlatTableViewColumn)

        /// <summary>
        /// Populates the combobox with TableName entries.
        /// </summary>
        protected override void InitComboBox()
        {
            WorktableGridControl control = Grid as WorktableGridControl;
            // Compound reports offer the batch, target compound, internal standard compound and
            // peak bands, in that order. Both internal standard report modes offer only the batch
            // band. Other modes keep the base list.
            if (DisplayMode.CompoundReport == control.DisplayMode)
            {
                // BeginUpdate and EndUpdate stop redrawing while the list is cleared and refilled.
                this.ComboBoxTable.BeginUpdate();
                this.ComboBoxTable.Items.Clear();

                Dictionary<string, string> ExistinRelations = new Dictionary<string, string>();
                List<KeyCaption> BandNames = new List<KeyCaption>();

                AddBand(SchemaConsts.BatchTableName, BandNames, ExistinRelations);
                AddBand(SchemaConsts.RelationFkBatchTargetCompound, BandNames, ExistinRelations);
                AddBand(SchemaConsts.RelationTargetCompoundISTDCompoundID, BandNames, ExistinRelations);
                AddBand(SchemaConsts.RelationFkTargetCompoundPeak, BandNames, ExistinRelations);

                this.ComboBoxTable.Items.AddRange(BandNames.ToArray());
                this.ComboBoxTable.EndUpdate();
            }
            else if (DisplayMode.ISTDCompoundReport == control.DisplayMode ||
                DisplayMode.DefaultISTDCompoundReport == control.DisplayMode)
            {
                this.ComboBoxTable.BeginUpdate();
                this.ComboBoxTable.Items.Clear();

                Dictionary<string, string> ExistinRelations = new Dictionary<string, string>();
                List<KeyCaption> BandNames = new List<KeyCaption>();

                AddBand(SchemaConsts.BatchTableName, BandNames, ExistinRelations);

                this.ComboBoxTable.Items.AddRange(BandNames.ToArray());
                this.ComboBoxTable.EndUpdate();
            }
            else
            {
                base.InitComboBox();
            }
        }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(WorktableColumnsDialog));
            this.SuspendLayout();
            // 
            // WorktableColumnsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WorktableColumnsDialog";
            this.ResumeLayout(false);
        }

        protected override bool IsAddedColumnListFrom(string relationName, string column)
        {
            // A column counts as added if the base list has it or the grid reports it for the
            // current display mode's name.
            if (base.IsAddedColumnListFrom(relationName, column))
            {
                return true;
            }
            return (Grid as WorktableGridControl).IsAddedColumn(relationName, column,
                (Grid as WorktableGridControl).DisplayMode.ToString());
        }

        protected override bool IsAddedColumnListTo(string table, string column)
        {
            if (SchemaConsts.RelationFkTargetCompoundPeak == table)
            {
                // The peak Reject column is never offered as a column to add.
                if (Peak.Reject == column)
                {
                    return false;
                }
            }
            return base.IsAddedColumnListTo(table, column);
        }

        protected override bool IsAnalysisMatch(string table, string column)
        {
            // Only the target compound and internal standard bands are checked against the
            // analysis mode. Every other band passes.
            if (SchemaConsts.RelationTargetCompoundISTDCompoundID == table ||
                SchemaConsts.RelationFkBatchTargetCompound == table)
            {
                return (Grid as WorktableGridControl).IsAnalysisMatchedColumn(table, column, CurrentAnalysisMode);
            }
            return true;
        }

        protected override bool ShowDisplayGroup()
        {
            WorktableGridControl grid = Grid as WorktableGridControl;
            // The batch analysis mode is recorded here as a side effect. The method always returns
            // true.
            CurrentAnalysisMode = grid.DataNavigator.GetBatchAnalysisMode;
            return true;
        }

        protected override void RegistFixedColumns()
        {
            WorktableGridControl grid = Grid as WorktableGridControl;
            // The grid's fixed batch columns are added to the base dialog's fixed column list.
            FixedColumns.AddRange(grid.FixedBatchColumns);
        }

        protected override void Apply()
        {
            base.Apply();
        }
        protected override void InitListBoxes()
        {
            base.InitListBoxes();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateTitle();
        }
        #endregion

        #region private methods
        private delegate void UpdateTitleCallBack();

        private void UpdateTitle()
        {
            UpdateTitleCallBack d = new UpdateTitleCallBack(_UpdateTitle);
            // BeginInvoke queues the title update on the dialog's thread, so it runs after OnLoad
            // returns instead of inside it.
            this.BeginInvoke(d, new object[0]);
        }

        private void _UpdateTitle()
        {
            // The base text comes from the resources of ColumnsDialog in the current UI culture,
            // and " ( <tab name> )" is added after it.
            ComponentResourceManager res = new ComponentResourceManager(typeof(ColumnsDialog));
            string baseCaption = res.GetString("$this.Text", System.Threading.Thread.CurrentThread.CurrentUICulture);
            StringBuilder builder = new StringBuilder(baseCaption);
            builder.AppendFormat(" ( {0} )", EnumUtils.LocalizeEnumString(WorktableTabKey.FullQuant));
            this.Text = builder.ToString();
        }
        #endregion
    }
}
