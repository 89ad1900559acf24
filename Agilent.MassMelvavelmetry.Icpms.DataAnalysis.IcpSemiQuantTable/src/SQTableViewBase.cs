/*
 * Serves as the abstract base for the semi-quant grid's views: a DataView over one table that also
 * implements ITypedList and holds the grid. Subclasses supply Initialize, the OnCommandStart and
 * OnCommandEnd hooks, and GetItemProperties. The base adds two passes over every column of every
 * band in the grid layout. One sets widths from the stored configuration and the other auto-sizes
 * to visible rows. Both mark each sized column through Grid.ColumnState. The base also keeps a
 * flag that, when set, drops ListChanged notifications.
 */
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Base class of semiquant table view classes
	/// </summary>
	abstract class SQTableViewBase : System.Data.DataView, ITypedList
	{	
		#region members
		private const string CatBase = "SQTableViewBase";
		/// <summary>
		/// Trace categories that mark entry to and exit from the width passes.
		/// </summary>
		private const string CatEnter = "[ENTER] SQTableViewBase";
		private const string CatFinish = "[FINISH] SQTableViewBase";
		/// <summary>
		/// Quantitation table grid
		/// </summary>
		protected SemiQuantTableGridControl m_grid;

		/// <summary>
		/// While true, OnListChanged swallows every notification. SuspendListChanged sets it and
		/// ResumeListChanged clears it.
		/// </summary>
		private bool m_suspendListChanged;
		
		#endregion //members

		#region constructor
		/// <summary>
		/// The grid is stored before any subclass work, and Initialize and the width passes depend
		/// on it.
		/// </summary>
		public SQTableViewBase(SemiQuantTableGridControl grid, DataTable table) : base(table) 
		{
			m_grid = grid;
		}

		~SQTableViewBase()
		{
		}
		#endregion //constructors

		#region IDispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// After disposal m_grid is null, so the width passes and Initialize must not run
				// on a disposed view.
				m_grid = null;
			}

			base.Dispose(disposing);
		}
		#endregion //IDispose

		#region methods

		/// <summary>
		/// Initialize builds columns and data. OnCommandStart and OnCommandEnd bracket a command,
		/// and the subclasses shown rerun Initialize when a command ends.
		/// </summary>
		internal abstract void Initialize();
		internal abstract void OnCommandStart();
		internal abstract void OnCommandEnd();
		/// <summary>
		/// Supplies the ITypedList columns the grid binds to.
		/// </summary>
		public abstract PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors);
		#endregion //methods

		#region grid column width

		/// <summary>
		/// Set grid column width according to custom layout
		/// </summary>
		internal void SetColumnsWidth(bool forceall)
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);

			try
			{
				// BeginUpdate is paired with EndUpdate in finally, so grid painting resumes even
				// if a width lookup throws.
				this.m_grid.BeginUpdate();

				foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in this.m_grid.DisplayLayout.Bands)
				{
			
					foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
					{
						if (!column.Hidden)
						{
							// Only visible columns not yet marked are sized. For example, the
							// first Initialize sets a column's stored width and marks it, and a
							// second Initialize leaves that column's width alone.
							if (!Grid.ColumnState.WidthUpdated(column))
							{
								// The stored width is found by the descriptor name, which for the
								// column descriptors shown is the DataTable column name.
								int width = MethodTableConfiguration.GetColumnWidth(column.PropertyDescriptor.Name);
								column.Width = width;
								Grid.ColumnState.SetWidthUpdated(column, true);
							}
						}
					}
				}
			}
			finally
			{
				this.m_grid.EndUpdate();

				Trace.WriteLineIf(ts.TraceInfo, "Finish - AutoFitColumns", CatFinish);
			}
		}

		/// <summary>
        /// Apply auto-sizing to each grid column
        /// </summary>
        internal void AutoFitColumns(bool forceall)
        {
			Trace.WriteLineIf(ts.TraceInfo, "Enter - AutoFitColumns", CatEnter);

			try
			{
				// BeginUpdate is paired with EndUpdate in finally, so painting resumes even if a
				// resize throws.
				this.m_grid.BeginUpdate();

				foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in this.m_grid.DisplayLayout.Bands)
				{
			
					foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
					{
						if (!column.Hidden)
						{
							// With forceall true, every visible column is resized even if already
							// marked. With false, only unmarked columns are resized.
							if (forceall || !Grid.ColumnState.WidthUpdated(column))
							{
								// Fits each column to the content of the rows currently visible,
								// then marks it so later unforced passes skip it.
								column.PerformAutoResize(Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
								Grid.ColumnState.SetWidthUpdated(column, true);
							}
						}
					}
				}
			}
			finally
			{
				this.m_grid.EndUpdate();

				Trace.WriteLineIf(ts.TraceInfo, "Finish - AutoFitColumns", CatFinish);
			}
		}
		#endregion //grid column width

		#region interface
		
		/// <summary>
		/// Gets whether ListChanged event should suspend
		/// </summary>
		internal bool SuspendListChangedEvent
		{
			get { return m_suspendListChanged; }
		}

		/// <summary>
		/// Suspend the ListChanged view event
		/// </summary>
		protected virtual void SuspendListChanged()
		{
			m_suspendListChanged = true;
		}

		/// <summary>
		/// Resume the ListChanged view event
		/// </summary>
		protected virtual void ResumeListChanged()
		{
			m_suspendListChanged = false;
		}

        /// <summary>
        /// Triggers the ListChanged event
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
			// While suspended, the event is dropped, not queued, so nothing is replayed on resume.
			if (!m_suspendListChanged)
			{
				base.OnListChanged(e);
			}
        }

		#endregion //interface
	}
}
