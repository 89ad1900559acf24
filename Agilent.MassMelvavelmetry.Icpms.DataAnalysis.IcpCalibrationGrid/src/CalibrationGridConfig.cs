/*
 * Builds, applies and saves the layout of a calibration grid. SetDefault clears the configuration
 * and defines one band for the calibration table with three explicit columns. ReadVisibleColumns
 * then chooses the visible columns, either from a built-in list or from the saved calibration
 * curve configuration. When the configuration is applied to an UltraGrid, UpdateColumns sets the
 * response column caption from the batch analysis mode and attaches a shared sort comparer to
 * several columns. ApplyTo then notifies the grid's data source view. SaveToConfigFile and
 * SaveColumnWidth write visible column names and column widths back to the calibration curve
 * configuration.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Serve as the configuration provider for the CalibrationGridControl.
	/// </summary>
	internal class CalibrationGridConfig : GridConfigBase
	{
		// trace category
		private const string CatBase = "CalibrationGridConfig";
		/// <summary>
		/// Enter and finish categories passed to the trace calls in SaveColumnWidth.
		/// </summary>
		private const string CatEnter = "[ENTER]" + CatBase;
		private const string CatFinish = "[FINISH]" + CatBase;

		// grid
		private CalibrationGridControl m_grid;

		private bool m_openOnce;

		/// <summary>
		/// The grid is kept so that SaveColumnWidth, ResponseCaptionConverter and ApplyTo can read
		/// its live bands and data source, and Clone passes the same grid on.
		/// </summary>
		internal CalibrationGridConfig(CalibrationGridControl grid)
		{
			m_grid = grid;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public override void SetDefault(bool readConfig)
		{
			// Starts from an empty configuration so that the calibration band is rebuilt from
			// scratch each time.
			base.Clear();

			// This will populate the metadata only, but not the data.
			using (QuantitationDataSet dataset = new QuantitationDataSet())
			{
				// MSDChem Worktable
				BandConfig config = new BandConfig(Schema.Calibration.CalibrationTableName);
				// The new dataset holds only schema, with no rows, so the band takes its columns
				// from the child table of the target compound to calibration relation; the dataset
				// is disposed when the using block ends.
				config.SetDefault("CalibrationCurvePane", this,
					dataset.Relations[SchemaConsts.RelationFkTargetCompoundCalibration].ChildTable, readConfig, null);
				config.Caption = GridConfiguration.GetTableCaption("WorktablePane",
					SchemaConsts.RelationFkTargetCompoundCalibration);

				// column: "Rjct"
				ColumnConfig columnRjct = new ColumnConfig("Rjct");
				columnRjct.Caption = WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName, columnRjct.Name);
				config.AddColumn(columnRjct.Name, columnRjct);
				// column: "LevelName"
				columnRjct = new ColumnConfig("LevelNameWrapper");
				// The wrapper column name differs from the schema column, so the caption is looked
				// up under the schema's LevelName.
				columnRjct.Caption = WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName,
					Schema.Calibration.LevelName);
				config.AddColumn(columnRjct.Name, columnRjct);
				// column: "LevelConcentration"
				columnRjct = new ColumnConfig("LevelConcentrationWrapper");
				columnRjct.Caption = WorktableConfiguration.GetColumnCaption(Schema.Calibration.CalibrationTableName,
					Schema.Calibration.LevelConcentration);
				config.AddColumn(columnRjct.Name, columnRjct);

				// finally
				BandConfigs.Add(config.Name, config);
			}

			// Must run after the band is added, because ReadVisibleColumns looks the band up by
			// the calibration table name.
			ReadVisibleColumns(readConfig);
		}

		internal void ReadVisibleColumns(bool readConfig)
		{
			BandConfig config = BandConfigs[Schema.Calibration.CalibrationTableName];
			string[] visibleCols =
				new[]
				{
					"LevelNameWrapper", "Rjct", "LevelConcentrationWrapper", Schema.Calibration.CalculatedConc, SchemaConsts.CalibrationLevelResponse,
					ResponseFactorPropertyDescriptor.ColName, CalibrationDetectorModePropertyDescriptor.ColName, 
					Schema.Calibration.LevelRSD
				};
			if (readConfig)
				visibleCols = CalCurveConfiguration.GetVisibleColumns(config.Name, visibleCols);
			config.SetVisibleColumnNames(visibleCols);
		}

		public override GridConfigBase Clone()
		{
			CalibrationGridConfig config = new CalibrationGridConfig(m_grid);
			// The clone shares the same grid reference, and CopyFrom supplies the configuration
			// state.
			config.CopyFrom(this);
			return config;
		}

		public override string GetTableName(DataSet dataset, string name)
		{
			// The ISTD compound peak relation name resolves to the peak table; every other name is
			// resolved by the base class.
			if (Schema.Peak.RelationISTDCompoundPeak == name)
				return SchemaConsts.PeakTableName;
			return base.GetTableName(dataset, name);
		}

		/// <summary>
		/// Add this function to handle the worktable grid when report is closed.
		/// </summary>
		/// <param name="grid"></param>
		public override void ReadFromGrid(UltraGrid grid)
		{
			// Worktable Pane - Group By
			if (!grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkTargetCompoundCalibration))
				return;
			// Returns without reading when the grid no longer has the worktable relation band, so
			// nothing is read from a grid whose report is closed.
			base.ReadFromGrid(grid);
		}

		public void SaveToConfigFile()
		{
			// write the visible columns of every band
			foreach (BandConfig config in BandConfigs.Values)
			{
				// Saved visible columns are keyed by band name, matching the lookup in
				// ReadVisibleColumns.
				CalCurveConfiguration.SetVisibleColumns(config.Name, config.GetVisibleColumnNames());
			}
		}

		/// <summary>
		/// Set column width of calibration grid
		/// </summary>
		internal void SaveColumnWidth()
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetColumnWidth", CatEnter);

			foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
			{
				foreach (UltraGridColumn column in band.Columns)
				{
					// Hidden columns are skipped, so their previously saved widths stay unchanged.
					if (column.Hidden)
						continue;

					int width = column.Width;
					// Widths are keyed by property name only, so if two bands contain the same
					// property, the width from the last band visited is the one kept.
					CalCurveConfiguration.SetColumnWidth(GetPropertyName(column.PropertyDescriptor), width);
				}
			}
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - SaveColumnWidth", CatFinish);
		}

		public override void UpdateColumnAttributes(UltraGridColumn column)
		{
			// add this to make a flag that make sure this column
			// has been updated.
			if (ColumnState.AttributesUpdated(column))
				return;

			// The base attributes are applied first, so the calibration-specific display style and
			// alignment set afterwards take precedence.
			base.UpdateColumnAttributes(column);
			ColumnState.SetAttributesUpdated(column, true);
			SetCalGridAttribute(column);
		}

		public void UpdateColumnFormat(UltraGridColumn column)
		{
			// Unlike UpdateColumnAttributes, this has no flag check, so the formatting is
			// reapplied even to a column that was already updated.
			base.UpdateColumnAttributes(column);
			ColumnState.SetAttributesUpdated(column, true);
			SetCalGridAttribute(column);
		}

		private void SetCalGridAttribute(UltraGridColumn column)
		{
			// align all non-editing columns that will responsible for displaying dropdown lists.
			if (!CalibrationGridControl.IsColumnEditable(column))
			{
				// A read-only column is shown as plain text when it has a value list or holds
				// DateTime values.
				if (column.ValueList != null ||
					typeof(DateTime) == column.PropertyDescriptor.PropertyType)
				{
					column.CellDisplayStyle = CellDisplayStyle.PlainText;
				}
			}
			// align level concentration and Rrf values to center
			if (column.PropertyDescriptor.Name == "LevelConcentrationWrapper")
			{
				column.CellAppearance.TextHAlign = HAlign.Center;
			}
			if (column.PropertyDescriptor.Name == ResponseFactorPropertyDescriptor.ColName)
			{
				column.CellAppearance.TextHAlign = HAlign.Center;
			}
		}

		/// <summary>
		/// Update columns including updating calibration pane columns.
		/// </summary>
		protected override void UpdateColumns(UltraGrid grid)
		{
			base.UpdateColumns(grid);
			// Runs on every column update because the caption depends on the current batch
			// analysis mode.
			ResponseCaptionConverter();
			if(grid.DisplayLayout.Bands.Exists(Schema.Calibration.CalibrationTableName))
			{
				UltraGridBand bandCalCurve =grid.DisplayLayout.Bands[Schema.Calibration.CalibrationTableName];
				if (bandCalCurve.Columns.Exists(CalculatedConcPropertyDescriptor.ColName))
				{
					// Every sortable column here gets the same shared comparer instance.
					bandCalCurve.Columns[CalculatedConcPropertyDescriptor.ColName].SortComparer = ColumnSortComparer.Instance;
				}
				if (bandCalCurve.Columns.Exists(LevelResponsePropertyDescriptor.ColName))
				{
					bandCalCurve.Columns[LevelResponsePropertyDescriptor.ColName].SortComparer = ColumnSortComparer.Instance;
				}
				if (bandCalCurve.Columns.Exists(ResponseFactorPropertyDescriptor.ColName))
				{
					bandCalCurve.Columns[ResponseFactorPropertyDescriptor.ColName].SortComparer = ColumnSortComparer.Instance;
				}
				if (bandCalCurve.Columns.Exists(LevelResponsePropertyDescriptor.ColName))
				{
					bandCalCurve.Columns["LevelConcentrationWrapper"].SortComparer = ColumnSortComparer.Instance;
				}
			}
		}

		internal void ResponseCaptionConverter()
		{
			// The Response column caption depends on the batch analysis mode
			if (m_grid.DisplayLayout.Bands.Exists(Schema.Calibration.CalibrationTableName))
			{
				UltraGridBand bandCalPane = m_grid.DisplayLayout.Bands[Schema.Calibration.CalibrationTableName];
				if (bandCalPane.Columns.Exists(Schema.Calibration.LevelResponse))
				{
					UltraGridColumn cRespLevel = bandCalPane.Columns[Schema.Calibration.LevelResponse];
					cRespLevel.Header.Caption = GridConfiguration.GetResponseCaption(m_grid.DataNavigator.GetBatchAnalysisMode);
					// The stored band configuration caption is kept in step with the grid header,
					// so a later read or save keeps the mode-specific caption.
					BandConfig configCalCurve = BandConfigs[SchemaConsts.CalibrationTableName];
					configCalCurve[Schema.Calibration.LevelResponse].Caption = cRespLevel.Header.Caption;
				}
			}
		}

		protected override string GetBandKeyForValueListSearch(UltraGridColumn column)
		{
			// Value lists are looked up by the key of the column's own band.
			return column.Band.Key;
		}

		protected override string GetPropertyName(PropertyDescriptor property)
		{
			return base.GetPropertyName(property);
		}

		internal bool OpenOnce
		{
			set { m_openOnce = value; }
		}

		/// <summary>
		/// Update column data after worktable is active, in case column SortComparer lost
		/// </summary>
		public override void ApplyTo(UltraGrid grid)
		{
			base.ApplyTo(grid);
			// The as-cast gives null for any other kind of data source, and in that case no
			// notification is sent.
			var view = m_grid.DataSource as CalibrationTableViewBase;
			if (view != null)
				view.OnConfigApplied();
		}
	}
}
