/*
 * Serves the batch table as a nested binding source for the SQ grid, filtered to the navigator's
 * current batch. GetItemProperties decides what the grid sees at each nesting level. At the top it
 * adds outlier-summary and dilution columns, and at the target-compound level it adds computed
 * final-result and background-CPS columns and swaps in a wrapping SQCPS descriptor. It strips
 * child relations other than batch-to-target-compound, and drops that one too when no batch is
 * loaded. Event handlers refresh filters, configuration, sorting and column widths, and raise
 * list-changed notifications, with suspension spanning batch closing to closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using DataView = System.Data.DataView;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using System.Diagnostics.CodeAnalysis;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
	/// <summary>
	/// The class NestedView.
	/// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	class NestedView : TableViewBase, ITypedList, ICollection
	{
		/// <summary>
		/// Category tags passed to Trace.WriteLineIf, so this view's enter and finish messages can
		/// be told apart in trace output.
		/// </summary>
		private const string CatBase = "NestView";
		private const string CatEnter = "[ENTER] " + NestedView.CatBase;
		private const string CatFinish = "[FINISH] " + NestedView.CatBase;
		private const string CatVerbose = "[VERBOSE] " + NestedView.CatBase;

		#region NestedView

		#region constructor/destructor/dispose - constructor dll of SQ's own batch type
		/// <summary>
		/// The explicit cast requires the navigator's batch data set to be a QuantitationDataSet,
		/// or an InvalidCastException is thrown; the base view is then built over its Batch table.
		/// </summary>
		internal NestedView(SQGridControl grid)
			: base(grid, ((QuantitationDataSet)grid.DataNavigator.PresentationState.Context.BatchDataSet).Batch)
		{
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#endregion
        #region ICollection Members

        /// <summary>
        /// Reports zero while there is no grid or the grid is suspending, so a binding that counts
        /// through ICollection sees an empty list then; otherwise it defers to the view's own
        /// Count.
        /// </summary>
        int ICollection.Count
        {
            get
            {
                if (m_grid == null){
                    return 0;
                }
                if (m_grid.IsSuspending ){
                    return 0;
                }

                return this.Count;
            }
        }
        #endregion

		#region OperationArea
		/// <summary>
		/// Re-filters to the current batch, applies the stored grid configuration and then sets
		/// column widths; the sort is reset only on request, as OnBatchFileOpened does.
		/// </summary>
		internal override void Initialize(bool resetSort)
		{
			this.UpdateFilters();
			m_grid.Config.ApplyTo(m_grid);
            this.SetColumnsWidth(true);
			if (resetSort)
			{
				m_grid.ResetSort();
			}
		}
		#endregion

		#region ITypedList
		/// <summary>
		/// NestedView
		/// </summary>
		/// <param name="list">ITypedList's internal method</param>
		/// <returns>PropertyDescriptorCollection</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] list)
		{
			// A temporary DataView over the same table supplies the standard descriptors for the
			// requested nesting level; they are copied into a new collection that this method adds
			// to and removes from, and the DataView is disposed on exit.
			using (DataView dv = new DataView(base.Table))
			{
				PropertyDescriptorCollection pdc = ((ITypedList)dv).GetItemProperties(list);
				PropertyDescriptor[] pds = new PropertyDescriptor[pdc.Count];
				pdc.CopyTo(pds, 0);
				PropertyDescriptorCollection parentPdc = new PropertyDescriptorCollection(pds);

				// Parent Properties : SQOutlierSummaryPropertyDescriptor is Custom descriptor

				if (list == null)
				{
					// A null list asks for top-level batch properties; each custom column is added
					// unless a property of that name is already present.
					if (parentPdc["_SQOutlier_Summary_"] == null)
					{
						parentPdc.Add(new SQOutlierSummaryPropertyDescriptor(m_grid));
					}

					// Dilution
					if (parentPdc[DilutionPropertyDescriptor.ColName] == null)
					{
						parentPdc.Add(new DilutionPropertyDescriptor(m_grid));
					}
				}

				// A one-element list naming the batch-to-target-compound relation asks for the
				// target compound band's properties.
				if (list != null && 1 == list.Length && SchemaConsts.RelationFkBatchTargetCompound == list[0].Name)
				{
					// Parentの TargetCompound に Wrap 付き Prop を追加
					if (parentPdc["SQFinalResultWrapper"] == null)
					{
						parentPdc.Add(new SQFinalResultPropertyDescriptor(m_grid));
					}
					// Parentの TargetCompound に SQBkgCPSWrapper を追加
					if (parentPdc["SQBkgCPSWrapper"] == null)
					{
						parentPdc.Add(new SQBkgCPSPropertyDescriptor(m_grid));
					}
					// Parentの TargetCompound に含まれる SQCPS を Wrap 付き Prop に差し替え
					if (parentPdc[TargetCompound.SQCPS] != null && parentPdc[TargetCompound.SQCPS] as SQCpsPropertyDescriptor == null)
					{
						parentPdc.Remove(parentPdc[TargetCompound.SQCPS]);
						parentPdc.Add(new SQCpsPropertyDescriptor(m_grid));
					}
				}

				#region Detail Properties  : BandName is FkTargetCompoundFlagX, FkTargetCompoundPeakX ...

				#region  Remove Band
				// 1. IBindingList Type
				//  1.1 case Target Compound(Parent band) -> Reomove FkTargetCompoundPeak
				if (list != null && 1 == list.Length && SchemaConsts.RelationFkBatchTargetCompound == list[0].Name)
				{
					foreach (PropertyDescriptor pd in parentPdc)
					{
						if (typeof(IBindingList) == pd.PropertyType && pd.Name == SchemaConsts.RelationFkTargetCompoundPeak)
						{
							parentPdc.Remove(pd);
							break;
						}
					}
				}
				// When the deepest requested relation is the ISTD compound relation, the same
				// relation is removed here, so the band reached through it does not offer that
				// relation again.
				if (list != null && 0 < list.Length && list[list.Length - 1].Name == SchemaConsts.RelationTargetCompoundISTDCompoundID)
				{
					foreach (PropertyDescriptor pd in parentPdc)
					{
						if (pd.Name == SchemaConsts.RelationTargetCompoundISTDCompoundID)
						{
							parentPdc.Remove(pd);
							break;
						}
					}
				}
				//  1.2 other case -> Reomove All
				foreach (PropertyDescriptor pd in parentPdc)
				{
					if (typeof(IBindingList) == pd.PropertyType && pd.Name != SchemaConsts.RelationFkBatchTargetCompound)
					{
						parentPdc.Remove(pd);
					}
				}
				// Without a loaded batch, even the batch-to-target-compound relation is dropped.
				if (!m_grid.DataNavigator.PresentationState.HasBatch)
				{
					PropertyDescriptor pdBatch = parentPdc[SchemaConsts.RelationFkBatchTargetCompound];
					if (pdBatch != null)
						parentPdc.Remove(pdBatch);
				}
				#endregion

				#endregion

				return parentPdc;
			}
		}
		#endregion
		#region GridColumnsInfo
		
        /// <summary>
        /// Tells callers of the base type that this view is nested rather than flat.
        /// </summary>
        internal override bool IsFlat
		{
			get
			{
				return false;
			}
		}
		#endregion
		#region Filters
		/// <summary>
		/// Example: with a BatchId of 3, the filter is SchemaConsts.BatchBatchID followed by "=3";
		/// the id is inserted as is, with no quoting.
		/// </summary>
		private void UpdateFilters()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0}={1}", SchemaConsts.BatchBatchID, m_grid.DataNavigator.BatchId);

			this.RowFilter = sb.ToString();
		}
		#endregion
        #region Event handlers

		/// <summary>
		/// PropertyDescriptorAdded goes out first, so bound controls learn that the property set
		/// changed; visible columns are then reloaded, and Initialize runs with a sort reset.
		/// </summary>
		internal override void OnBatchFileOpened()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileOpened", NestedView.CatEnter);

			base.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, 0));

			m_grid.Config.ReadVisibleColumns(true);
			Initialize(true);

			Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileOpened", NestedView.CatFinish);
		}

		/// <summary>
		/// Reset is raised before notifications are suspended; they stay suspended until
		/// OnBatchFileClosed resumes them, so the two calls have to come in pairs.
		/// </summary>
		internal override void OnBatchFileClosing()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileClosing", NestedView.CatEnter);

			base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));

			base.SuspendListChanged();

			Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileClosing", NestedView.CatFinish);
		}

		/// <summary>
		/// Resumes the notifications suspended in OnBatchFileClosing before raising
		/// PropertyDescriptorDeleted, then rebuilds the batch filter and the column widths.
		/// </summary>
		internal override void OnBatchFileClosed()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - OnBatchFileCloed", NestedView.CatEnter);

			base.ResumeListChanged();
			base.OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, 0));
			this.UpdateFilters();

			this.SetColumnsWidth(true);

			Trace.WriteLineIf(ts.TraceInfo, "Finish - OnBatchFileClosed", NestedView.CatFinish);
		}

		internal override void OnDisplayColumnChanged()
		{
		}

		/// <summary>
		/// Switching the single-compound view only needs the grid to re-run its filters.
		/// </summary>
		internal override void OnSingleCompoundViewChanged()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - OnSingleCompoundViewChanged", NestedView.CatEnter);

			m_grid.RefreshFilters();

			Trace.WriteLineIf(ts.TraceInfo, "Finish - OnSingleCompoundViewChanged", NestedView.CatFinish);
		}

		internal override void OnConfigApplied()
		{
		}

		internal override void OnMethodApplying()
		{

		}

		internal override void OnNavigateChange()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - OnNavigateChange", NestedView.CatEnter);
			// In power-save mode, navigation does not repaint the grid.
			if (!m_grid.DataNavigator.PresentationState.PowerSaveMode)
			{
				m_grid.Invalidate();
			}
			Trace.WriteLineIf(ts.TraceInfo, "Finish - OnNavigateChange", NestedView.CatFinish);
		}

		internal override void OnCompoundKeyChange()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - OnCompoundKeyChange", NestedView.CatEnter);
			m_grid.RefreshFilters();
			Trace.WriteLineIf(ts.TraceInfo, "Finish - OnCompoundKeyChange", NestedView.CatFinish);
		}

		/// <summary>
		/// The target compound band's sorted columns are cleared before the grid re-applies its
		/// compound sort, and filters are refreshed through OnCompoundKeyChange; if that band does
		/// not exist yet, only the filter refresh happens.
		/// </summary>
		internal override void OnCompoundKeySortTypeChange()
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCompoundKeySortTypeChange", NestedView.CatEnter);
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
            {
                UltraGridBand bandTC = m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound];

                if (bandTC.SortedColumns != null)
                {
                    bandTC.SortedColumns.Clear();
                }

                m_grid.DetailCompoundResetSort(bandTC);
            }
            OnCompoundKeyChange();
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCompoundKeySortTypeChange", NestedView.CatFinish);
		}

		internal override void OnTuneStepFilterChange()
        {
			Trace.WriteLineIf(ts.TraceInfo, "Enter - OnTuneStepFilterChange", NestedView.CatEnter);
			m_grid.RefreshFilters();
			Trace.WriteLineIf(ts.TraceInfo, "Finish - OnTuneFilterChange", NestedView.CatFinish);
        }

		internal override void OnSimpleViewChanged()
        {
        }

        internal override void OnApplyMethodStarted()
        {
        }

        /// <summary>
        /// After a method has been applied, column captions are converted again through the grid
        /// configuration.
        /// </summary>
        internal override void OnApplyMethodEnded()
        {
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnApplyMethodEnded", NestedView.CatEnter);
			m_grid.Config.ColumnCaptionConverter();
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnApplyMethodEnded", NestedView.CatFinish);
        }

        /// <summary>
        /// Runs the same three steps as Initialize but never resets the sort.
        /// </summary>
        internal override void OnTableViewChanged()
        {
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OntableViewChanged", NestedView.CatEnter);
			this.UpdateFilters();
			m_grid.Config.ApplyTo(m_grid);
			this.SetColumnsWidth(true);
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnTableViewChanged", NestedView.CatFinish);
        }

        /// <summary>
        /// After a large data change, one Reset asks bound controls to reload everything, and then
        /// the outlier column headers are set again.
        /// </summary>
        internal override void LargeDataSetChangeEnd()
        {
			Trace.WriteLineIf(ts.TraceInfo, "Enter - LargeDataSetChangeEnd", NestedView.CatEnter);
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
			m_grid.Config.SetOulierColumnHeader(m_grid);
			Trace.WriteLineIf(ts.TraceInfo, "Finish - LargeDataSetChangeEnd", NestedView.CatFinish);
        }

        /// <summary>
        /// Does nothing when the navigator has no current compound; the finally block writes the
        /// finish trace on both paths.
        /// </summary>
        internal override void ScrollToCurrentElement()
        {
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, "Enter - ScrollToCurrentElement", NestedView.CatEnter);

				QuantitationDataSet.TargetCompoundRow ctcr = m_grid.DataNavigator.CurrentCompoundRow;
				if (ctcr == null)
					return;

				m_grid.SetActiveRowTo(ctcr);
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceVerbose, "Finish - ScrollToCurrentElement");
			}
        }
		#endregion

		#endregion

    }
}
