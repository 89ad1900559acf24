/*
 * A column chooser for the IR grid that customizes the shared ColumnsDialog. In row-per-sample
 * display it fills the table combo box from five fixed bands. It also adds IR-grid rules for which
 * columns count as already added, which match the batch's analysis mode, and which stay fixed.
 * After the form loads, the title becomes the base dialog's title followed by the localized Target
 * tab name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
	internal class IrWorktableColumnsDialog : ColumnsDialog
	{
		private delegate void UpdateTitleCallBack();

		private IrGridControl m_grid;

		internal IrWorktableColumnsDialog(IrGridControl grid, string bandName, string columnName)
			: base(grid, grid.Config, bandName, columnName)
		{
			this.m_grid = grid;
		}

		protected override void InitComboBox()
		{
			IrGridControl grid = Grid as IrGridControl;

			// Other display modes keep the base class's combo box contents.
			if (grid.DisplayMode == IrDisplayMode.RowPerSample)
			{

				ComboBoxTable.BeginUpdate();
				ComboBoxTable.Items.Clear();

				// The same dictionary and list go to every AddBand call, so entries build up in
				// band order: batch, target compound, IR denominator, peak, then IR replicate. All
				// items are then added in a single AddRange between BeginUpdate and EndUpdate.
				Dictionary<string, string> addedColumnList = new Dictionary<string, string>();
				List<KeyCaption> cbiList = new List<KeyCaption>();

				this.AddBand(SchemaConsts.BatchTableName, cbiList, addedColumnList);
				this.AddBand(SchemaConsts.RelationFkBatchTargetCompound, cbiList, addedColumnList);
				this.AddBand(IRDenominator.RelationFKTargetCompoundIRDenominator, cbiList, addedColumnList);
				this.AddBand(SchemaConsts.RelationFkTargetCompoundPeak, cbiList, addedColumnList);
				this.AddBand(IRReplicate.RelationFKIRDenominatorIRReplicate, cbiList, addedColumnList);

				ComboBoxTable.Items.AddRange(cbiList.ToArray());

				ComboBoxTable.EndUpdate();
			}
			else
			{
				base.InitComboBox();
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IrWorktableColumnsDialog));

			this.SuspendLayout();
			// 
			// IrWorktableColumnsDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "IrWorktableColumnsDialog";
			this.ResumeLayout(false);

		}

		protected override bool IsAddedColumnListFrom(string relationName, string column)
		{
			if ( base.IsAddedColumnListFrom(relationName, column) )
			{
				return true;
			}

			// A column counts as added if the base class says so, or if the grid reports it as
			// added for this relation under the name of the current display mode.
			return ((IrGridControl)(Grid)).IsAddedColumn(relationName, column, ((IrGridControl)Grid).DisplayMode.ToString());
		}

		protected override bool IsAnalysisMatch(string table, string column)
		{
			// Only these two relations are filtered by analysis mode; columns of every other table
			// always match.
			if (table != SchemaConsts.RelationTargetCompoundISTDCompoundID &&
				table != SchemaConsts.RelationFkBatchTargetCompound)
			{
				return true;
			}

			return ((IrGridControl)Grid).IsAnalysisMatchedColumn(table, column, CurrentAnalysisMode);
		}

		protected override bool ShowDisplayGroup()
		{
			// Stores the batch analysis mode in CurrentAnalysisMode, which IsAnalysisMatch then
			// passes to the grid.
			CurrentAnalysisMode = ((IrGridControl)Grid).DataNavigator.GetBatchAnalysisMode;
			return true;
		}

		protected override void RegistFixedColumns()
		{
			FixedColumns.AddRange(((IrGridControl)Grid).FixedBatchColumns);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.UpdateTitle();
		}

		private void UpdateTitle()
		{
			UpdateTitleCallBack d = new UpdateTitleCallBack(this._UpdateTitle);
			// BeginInvoke queues the title update on the form's message loop, so it runs after the
			// current load handling returns rather than inside OnLoad.
			this.BeginInvoke(d, new object[0]);
		}

		private void _UpdateTitle()
		{
            // The title is read from ColumnsDialog's resources, not this class's, in the current
            // UI culture. Example: a base title "Columns" becomes "Columns ( Target )", with the
            // enum text localized.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnsDialog));
            string title = resources.GetString("$this.Text", CultureInfo.CurrentUICulture);
			StringBuilder sb = new StringBuilder(title);
			sb.AppendFormat(" ( {0} )", EnumUtils.LocalizeEnumString(WorktableTabKey.Target));
			this.Text = sb.ToString();
		}

	}
}
