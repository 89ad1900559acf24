/*
 * A DataView over the grid's SampleInfo table that also gives the grid its column set through
 * ITypedList, using SampleInfoPropertyDescriptor instances built from the band configuration.
 * Initialize builds the descriptors, tells the grid its columns changed, applies the default
 * configuration, fills the table with its single row and sizes the columns. The row count reported
 * to the grid drops to zero while the grid suspends or after disposal. ListChangeView and
 * LargeDataSetChangeEnd later re-announce column or row changes.
 */
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using SchemaStorage = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CalCurveSchema.SampleInfo;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Win.UltraWinGrid;



namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	class SampleInfoView : DataView, ITypedList, System.Collections.ICollection
	{
		private const string CatBase = "SampleInfoView";
		private const string CatEnter = "[ENTER] " + CatBase;
		private const string CatFinish = "[FINISH] " + CatBase;
		private const string CatWarning = "[WARNING] " + CatBase;

		private SampleInfoGridControl m_grid;

		private PropertyDescriptorCollection m_properties;

		internal SampleInfoView(SampleInfoGridControl grid)
			: base(grid.CalCurveSmapleInfoDataSet.SampleInfo)
		{
			m_grid = grid;
			m_properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { });
		}

		~SampleInfoView()
		{
		}

		/// <summary>
		/// Clearing the grid reference makes the ICollection count report zero after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_grid = null;
			}
			base.Dispose(disposing);
		}

		#region ICollection implementation
		/// <summary>
		/// The grid sees an empty list while suspended or disposed; otherwise the DataView's own
		/// count is used.
		/// </summary>
		int System.Collections.ICollection.Count
		{
			get
			{
				if (m_grid == null)
				{
					return 0;
				}
				if (m_grid.IsSuspending)
				{
					return 0;
				}
				return this.Count;
			}
		}

		#endregion

		#region typelist implementation
		/// <summary>
		/// A non-null list asks for a child band's properties; returning an empty collection gives
		/// the sample info band no child columns.
		/// </summary>
		PropertyDescriptorCollection System.ComponentModel.ITypedList.GetItemProperties(PropertyDescriptor[] list)
		{
			if (null != list)
			{
				return new PropertyDescriptorCollection(new PropertyDescriptor[] { });
			}
			return m_properties;
		}
		#endregion typelist implementation

		#region initialization
		/// <summary>
		/// The descriptors must exist before the PropertyDescriptorAdded notice. The notice is
		/// wrapped in BeginUpdate and EndUpdate so the grid rebuilds its layout in one pass. Widths
		/// are set only when the grid is not reinitialized.
		/// </summary>
		internal void Initialize()
		{
			InitProperties();
			m_grid.BeginUpdate();
			OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
			m_grid.EndUpdate();

			m_grid.Config.SetDefault(false);
			m_grid.Config.ApplyTo(m_grid);

			CreateRows();

			if (false == m_grid.ReInitialized)
			{
				SetColumnsWidth(true);
			}
		}

		private bool InitProperties()
		{
			List<PropertyDescriptor> props = new List<PropertyDescriptor>();

			// Column visibility comes from the SampleInfo band configuration.
			BandConfig sampleinfoconfig = m_grid.Config[SchemaStorage.SampleInfoTableName];

			// SampleInfoID is always added first, visible or not; the name check below keeps it
			// from being added twice when it is also visible.
			props.Add(new SampleInfoPropertyDescriptor(Table.Columns[SchemaStorage.SampleInfoID], m_grid));

			int i;

            for (i = 0; i < Table.Columns.Count; i++)
            {
                DataColumn col = Table.Columns[i];
                if (sampleinfoconfig.IsColumnVisible(col.ColumnName))
                {
                    props.Add(new SampleInfoPropertyDescriptor(col, m_grid));
                }
            }

			bool dirty = false;

			foreach (PropertyDescriptor pd in props)
			{
				// Descriptors are matched by name, so repeated calls only add new columns and
				// never replace or remove existing ones. The return value reports whether any were
				// added.
				if (null == m_properties[pd.Name])
				{
					m_properties.Add(pd);
					dirty = true;

				}
			}
			return dirty;
		}

		private void CreateRows()
		{
			// After this the table holds exactly one row, keyed by SampleInfoID 0. Its displayed
			// values come from the current compound, not from the row.
			Table.Rows.Clear();
			DataRow row = Table.NewRow();

			row[SchemaStorage.SampleInfoID] = 0;

			Table.Rows.Add(row);
		}
		#endregion initialization

		#region column width
		internal void SetColumnsWidth(bool forceall)
		{

			Trace.WriteLineIf(ts.TraceInfo, "Enter - SetColumnsWidth", CatEnter);

			try
			{
                m_grid.BeginUpdate();
                foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
                {
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        // Hidden columns and columns already flagged as sized are skipped, so each
                        // column is sized once until its width-updated flag is cleared.
                        if (!(column.Hidden || ColumnState.WidthUpdated(column)))
                        {
                            int width = GetSampleInfoColumnWidth(column);
                            column.Width = width;
                            ColumnState.SetWidthUpdated(column, true);
                        }
                    }
                }
			}
			finally
			{
                // EndUpdate runs in finally, so the grid leaves update mode even if sizing throws.
                m_grid.EndUpdate();
                Trace.WriteLineIf(ts.TraceInfo, "Finish - SetColumnsWidth", CatFinish);
			}
		}

		/// <summary>
		/// Widths come from the calibration curve column configuration under the name of a
		/// calibration column. CurrentSample spans three of them: with level name 80, Rjct 30 and
		/// level concentration 90, its width is 200. Unmapped columns use their own name.
		/// </summary>
		internal static int GetSampleInfoColumnWidth(UltraGridColumn column)
		{
			string columnName = column.PropertyDescriptor.Name;
			
			int width = 0;

            switch (columnName)
            {
                case SchemaStorage.CurrentSample:
                    {
                        width += CalCurveConfiguration.GetColumnWidth("LevelNameWrapper");
                        width += CalCurveConfiguration.GetColumnWidth("Rjct");
                        width += CalCurveConfiguration.GetColumnWidth("LevelConcentrationWrapper");
                    } return width;
                case SchemaStorage.CalculatedConcentration:
                    {
                        width = CalCurveConfiguration.GetColumnWidth(Schema.Calibration.CalculatedConc);
                    } return width;
                case "AverageRawCountOrCPS":
                    {
                        width = CalCurveConfiguration.GetColumnWidth(SchemaConsts.CalibrationLevelResponse);
                    } return width;
                case SchemaStorage.Ratio:
                    {
                        width = CalCurveConfiguration.GetColumnWidth(Schema.Calibration.LevelResponseFactor);
                    } return width;
                case "DetectorMode":
                    {
                        width = CalCurveConfiguration.GetColumnWidth(CalibrationDetectorModePropertyDescriptor.ColName);
                    } return width;
                case SchemaStorage.ConcentrationRSD:
                    {
                        width = CalCurveConfiguration.GetColumnWidth(Schema.Calibration.LevelRSD);
                    } return width;
                default:
                    {
                        width = CalCurveConfiguration.GetColumnWidth(columnName);
                    } return width;
            }
		}
		#endregion column width

		#region List changing
		/// <summary>
		/// Re-raises PropertyDescriptorAdded so the grid re-reads the column set.
		/// </summary>
		internal void ListChangeView()
		{
            m_grid.BeginUpdate();
            OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));
            m_grid.EndUpdate();
		}

		/// <summary>
		/// Reset makes the grid reload the whole list after a bulk data change.
		/// </summary>
		internal void LargeDataSetChangeEnd()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - LargeDataSetChangeEnd", CatEnter);
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
			Trace.WriteLineIf(ts.TraceInfo, "Finish - LargeDataSetChangeEnd", CatFinish);
		}
		#endregion List changing
	}
}
