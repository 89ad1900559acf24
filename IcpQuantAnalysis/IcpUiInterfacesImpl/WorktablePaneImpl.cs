/*
 * Exposes the main form's worktable through the IWorktablePane and IGrid interfaces so that
 * commands reach it through a pane object. Most members fetch the worktable again through
 * UIState.MainForm on each call and forward to it, so no reference is kept between calls. The
 * display-mode flags turn one bool into the mode enum of whichever tab is current: Full Quant,
 * Semi Quant or Isotope Ratio. Copy support goes through the grid control reached via the
 * worktable, while delete and print go to the worktable itself. Compound sort order and the
 * calibration group count come from a data navigator instead of the worktable.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal sealed class WorktablePaneImpl : GridPaneBase, IWorktablePane, IPane, IGrid
	{
		#region Private Routines

		/// <summary>
		/// Only stores the shared UI state through the base constructor, so the worktable does not
		/// have to exist yet when this object is built.
		/// </summary>
		internal WorktablePaneImpl(UiStateImpl state)
			: base(state, "WorktablePane")
		{
		}

		/// <summary>
		/// The worktable is looked up on every call rather than stored, so each member acts on
		/// whatever worktable the main form holds at that moment.
		/// </summary>
		internal Worktable GetWorktablePane()
		{
			return UIState.MainForm.WorktablePane;
		}

		#endregion

		/// <summary>
		/// Resolved through the worktable each time; CanCopy, Copy and ClearSelectedCells in this
		/// class all act on this control.
		/// </summary>
		protected override GridControlBase GridControl
		{
			get
			{
				return GetWorktablePane().GridControl;
			}
		}

		public override bool CanCopy
		{
			get
			{
				GridControlBase gridControl = GridControl;
				// With no grid control there is nothing to copy, so availability is reported as
				// false instead of dereferencing null.
				if (gridControl == null)
					return false;

				return gridControl.CanCopy;
			}
		}

		public override void Copy()
		{
			GridControlBase gridControl = GridControl;
			// Does nothing when there is no grid control, which matches CanCopy reporting false in
			// that case.
			if (gridControl != null)
				gridControl.Copy();
		}

		/// <summary>
		/// Delete availability and Delete go to the worktable, not to the grid control that Copy
		/// uses.
		/// </summary>
		public override bool CanDelete
		{
			get { return GetWorktablePane().CanDelete; }
		}

		public override void Delete()
		{
			GetWorktablePane().Delete();
		}

		public override bool CanPrint
		{
			get { return GetWorktablePane().CanPrint; }
		}

		public override void PageSetup()
		{
			GetWorktablePane().PageSetup();
		}

		/// <summary>
		/// The displayDialog flag is passed to the worktable unchanged.
		/// </summary>
		public override void Print(bool displayDialog)
		{
			GetWorktablePane().Print(displayDialog);
		}

		public override void PrintPreview()
		{
			GetWorktablePane().PrintPreview();
		}

		#region IWorktablePane Members

		/// <summary>
		/// Each tab keeps its own mode enum (DisplayMode, SQDisplayMode, IrDisplayMode), and the
		/// getter checks only the one for the current tab. For example, on the Semi Quant tab it is
		/// true only when SQDisplayMode is MultiCompound, whatever DisplayMode holds.
		/// </summary>
		bool IWorktablePane.MultiCompound
		{
			get
			{
				switch (GetWorktablePane().CurrentWorktableTabKey)
				{
					case WorktableTabKey.FullQuant:
						return (GetWorktablePane().DisplayMode == DisplayMode.MultiCompound);
					case WorktableTabKey.SemiQuant:
						return (GetWorktablePane().SQDisplayMode == SQDisplayMode.MultiCompound);
					case WorktableTabKey.IsotopeRatio:
						return (GetWorktablePane().IrDisplayMode == IrDisplayMode.MultiCompound);
					default:
						// Any other tab key throws, so this flag can only be read while one of the
						// three handled tabs is current.
						throw new NotImplementedException("NOT implement MultiCompound");
				}
			}
			// The assigned value is not read: any assignment selects multi-compound mode on the
			// current tab, so leaving this mode means setting another mode flag. The wait cursor
			// object is disposed when the using block ends, including when the default case
			// throws.
			set
			{
				using (new ShowWaitCursor())
				{
					switch (GetWorktablePane().CurrentWorktableTabKey)
					{
						case WorktableTabKey.FullQuant:
							GetWorktablePane().DisplayMode = DisplayMode.MultiCompound;
							break;
						case WorktableTabKey.SemiQuant:
							GetWorktablePane().SQDisplayMode = SQDisplayMode.MultiCompound;
							break;
						// On the Isotope Ratio tab an assignment leaves IrDisplayMode as it is.
						case WorktableTabKey.IsotopeRatio:
							break;
						default:
							throw new NotImplementedException("NOT implement MultiCompound");
					}
				}
			}
		}

		/// <summary>
		/// Isotope Ratio has no detail value here, so the getter returns false on that tab; other
		/// unhandled tabs throw with the same message as MultiCompound.
		/// </summary>
		bool IWorktablePane.DetailMode
		{
			get
			{
				switch (GetWorktablePane().CurrentWorktableTabKey)
				{
					case WorktableTabKey.FullQuant:
						return (GetWorktablePane().DisplayMode == DisplayMode.Detail);
					case WorktableTabKey.SemiQuant:
						return (GetWorktablePane().SQDisplayMode == SQDisplayMode.Detail);
					case WorktableTabKey.IsotopeRatio:
						return false;
					default:
						throw new NotImplementedException("NOT implement MultiCompound");
				}
			}
			// Same pattern as the MultiCompound setter: the value is ignored, detail mode is
			// chosen on Full Quant or Semi Quant, and nothing changes on Isotope Ratio.
			set
			{
				using (new ShowWaitCursor())
				{
					switch (GetWorktablePane().CurrentWorktableTabKey)
					{
						case WorktableTabKey.FullQuant:
							GetWorktablePane().DisplayMode = DisplayMode.Detail;
							break;
						case WorktableTabKey.SemiQuant:
							GetWorktablePane().SQDisplayMode = SQDisplayMode.Detail;
							break;
						case WorktableTabKey.IsotopeRatio:
							break;
						default:
							throw new NotImplementedException("NOT implement MultiCompound");
					}
				}
			}
		}

		/// <summary>
		/// Because each tab's flags read a single enum, at most one of MultiCompound, DetailMode,
		/// SimpleCountMode and SimpleConcMode reads true at once; on Isotope Ratio only
		/// MultiCompound can.
		/// </summary>
		bool IWorktablePane.SimpleCountMode
		{
			get
			{
				switch (GetWorktablePane().CurrentWorktableTabKey)
				{
					case WorktableTabKey.FullQuant:
						return (GetWorktablePane().DisplayMode == DisplayMode.SimpleCount);
					case WorktableTabKey.SemiQuant:
						return (GetWorktablePane().SQDisplayMode == SQDisplayMode.SimpleCount);
					case WorktableTabKey.IsotopeRatio:
						return false;
					default:
						throw new NotImplementedException("NOT implement MultiCompound");
				}
			}
			set
			{
				using (new ShowWaitCursor())
				{
					switch (GetWorktablePane().CurrentWorktableTabKey)
					{
						case WorktableTabKey.FullQuant:
							GetWorktablePane().DisplayMode = DisplayMode.SimpleCount;
							break;
						case WorktableTabKey.SemiQuant:
							GetWorktablePane().SQDisplayMode = SQDisplayMode.SimpleCount;
							break;
						case WorktableTabKey.IsotopeRatio:
							break;
						default:
							throw new NotImplementedException("NOT implement MultiCompound");
					}
				}
			}
		}
		
		/// <summary>
		/// Mirrors SimpleCountMode, using the SimpleConc member of each tab's enum.
		/// </summary>
		bool IWorktablePane.SimpleConcMode
		{
			get
			{
				switch (GetWorktablePane().CurrentWorktableTabKey)
				{
					case WorktableTabKey.FullQuant:
						return (GetWorktablePane().DisplayMode == DisplayMode.SimpleConc);
					case WorktableTabKey.SemiQuant:
						return (GetWorktablePane().SQDisplayMode == SQDisplayMode.SimpleConc);
					case WorktableTabKey.IsotopeRatio:
						return false;
					default:
						throw new NotImplementedException("NOT implement MultiCompound");
				}
			}
			set
			{
				using (new ShowWaitCursor())
				{
					switch (GetWorktablePane().CurrentWorktableTabKey)
					{
						case WorktableTabKey.FullQuant:
							GetWorktablePane().DisplayMode = DisplayMode.SimpleConc;
							break;
						case WorktableTabKey.SemiQuant:
							GetWorktablePane().SQDisplayMode = SQDisplayMode.SimpleConc;
							break;
						case WorktableTabKey.IsotopeRatio:
							break;
						default:
							throw new NotImplementedException("NOT implement MultiCompound");
					}
				}
			}
		}

		bool IWorktablePane.LockSampleColumns
		{
			get
			{
				return GetWorktablePane().LockSampleColumns;
			}
			set
			{
				GetWorktablePane().LockSampleColumns = value;
			}
		}

		/// <summary>
		/// The filter flag and the filter type are separate worktable properties; this adapter sets
		/// each on its own and does not change one when the other is set.
		/// </summary>
		bool IWorktablePane.FilterOutliers
		{
			get
			{
				return GetWorktablePane().FilterOutliers;
			}
			set
			{
				GetWorktablePane().FilterOutliers = value;
			}
		}

		OutlierFilterType IWorktablePane.OutlierFilterType
		{
			get
			{
				return GetWorktablePane().OutlierFilterType;
			}
			set
			{
				GetWorktablePane().OutlierFilterType = value;
			}
		}

		/// <summary>
		/// The interface's ShowOutliersDialog maps to ShowSelectOutliersDialog on the worktable.
		/// </summary>
		void IWorktablePane.ShowOutliersDialog()
		{
			GetWorktablePane().ShowSelectOutliersDialog();
		}

		bool IWorktablePane.FilterSQOutliers
		{
			get
			{
				return GetWorktablePane().FilterSQOutliers;
			}
			set
			{
				GetWorktablePane().FilterSQOutliers = value;
			}
		}

		SQOutlierFilterType IWorktablePane.SQOutlierFilterType
		{
			get
			{
				return GetWorktablePane().SQOutlierFilterType;
			}
			set
			{
				GetWorktablePane().SQOutlierFilterType = value;
			}
		}

		void IWorktablePane.ShowSQOutliersDialog()
		{
			GetWorktablePane().ShowSelectSQOutliersDialog();
		}

		/// <summary>
		/// The outlierType string is passed through unchanged and is interpreted only by the
		/// worktable.
		/// </summary>
		void IWorktablePane.DisplaySQSamplesOnly(string outlierType)
		{
			GetWorktablePane().DisplaySQSamplesOnly(outlierType);
		}

		bool IWorktablePane.GetStateDiaplySQSamplesOnly(string outlierType)
		{
			return GetWorktablePane().GetStateDiaplySQSamplesOnly(outlierType);
		}

		void IWorktablePane.DisplayFQSamplesOnly(string outlierType)
		{
			GetWorktablePane().DisplayFQSamplesOnly(outlierType);
		}

		bool IWorktablePane.GetStateDiaplyFQSamplesOnly(string outlierType)
		{
			return GetWorktablePane().GetStateDiaplyFQSamplesOnly(outlierType);
		}

		bool IWorktablePane.DisplayAllSampleTypes
		{
			get
			{
				return GetWorktablePane().DisplayAllSampleTypes;
			}
			set
			{
				var worktable = GetWorktablePane();
				worktable.DisplayAllSampleTypes = value;
			}
		}

		bool IWorktablePane.GetDisplaySampleType(string type)
		{
			return GetWorktablePane().GetDisplaySampleType(type);
		}
		
		/// <summary>
		/// Per-type visibility: both the type string and the display flag go straight to the
		/// worktable.
		/// </summary>
		void IWorktablePane.SetDisplaySampleType(string type, bool display)
		{
			GetWorktablePane().SetDisplaySampleType(type, display);
		}

		void IWorktablePane.ShowOutlierColumns()
		{
			GetWorktablePane().ShowOutlierColumns();
		}

		void IWorktablePane.ShowIstdStabilityGraph()
		{
			GetWorktablePane().ShowIstdStabilityGraph();
		}

		bool IWorktablePane.HasRow
		{
			get { return GetWorktablePane().HasRow; }
		}

		bool IWorktablePane.HasISTD
		{
			 get { return GetWorktablePane().HasISTD; }
		}

		bool IWorktablePane.HasIstdStabilityGraph
		{
			get { return GetWorktablePane().HasIstdStabilityGraph; }
		}

		bool IWorktablePane.CanStartAutoReview
		{
			get { return GetWorktablePane().CanStartAutoReview; }
		}

		void IWorktablePane.StartAutoReview(bool reviewCompounds)
		{
			GetWorktablePane().StartAutoReview(reviewCompounds);
		}

		bool IWorktablePane.CanFillDown
		{
			get { return GetWorktablePane().CanFillDown; }
		}

		void IWorktablePane.FillDown()
		{
			GetWorktablePane().FillDown();
		}

		bool IWorktablePane.CanGroupByStyle
		{
			get { return GetWorktablePane().CanGroupByStyle; }
		}

		bool IWorktablePane.GroupByStyle
		{
			get 
			{
				return GetWorktablePane().GroupByStyle;
			}
			set
			{
				GetWorktablePane().GroupByStyle = value;
			}
		}

		/// <summary>
		/// The interface member ISTDReferenceFile calls ISTDReferenceValue on the worktable.
		/// </summary>
		void IWorktablePane.ISTDReferenceFile()
		{
			GetWorktablePane().ISTDReferenceValue();
		}

		bool IWorktablePane.CanResetISTDReferenceValue
		{
			get { return GetWorktablePane().CanResetISTDReferenceValue; }
		}

		void IWorktablePane.AllAnalysisExcelExport(string filePath)
		{
			// The only member here that checks the worktable for null before forwarding; the
			// lookup runs twice, once for the check and once for the call.
			if (GetWorktablePane() == null) return;
			GetWorktablePane().AllAnalysisExcelExport(filePath);
		}

		void IWorktablePane.ClearSelectedCells()
		{
			// Clears the selection on the grid control directly instead of calling a worktable
			// method.
			GridControl.Selected.Cells.Clear();
		}

		bool IWorktablePane.SpecifyProcessOrder
		{
			get 
			{
				return GetWorktablePane().SpecifyProcessOrder;
			}
			set
			{
				GetWorktablePane().SpecifyProcessOrder = value;
			}
		}

		DialogResult IWorktablePane.ShowSpecifyProcessOrderDialog()
		{
			return GetWorktablePane().ShowSpecifyProcessOrderDialog();
		}

		void IWorktablePane.ShowUserColumnSettingsDialog()
		{
			GetWorktablePane().ShowEditUserColumnSettingsDialog();
		}

		/// <summary>
		/// Sort order is read from and written to DataNavigator, not the worktable.
		/// </summary>
		CompoundKeySortType IWorktablePane.CompoundKeySortType
		{
			get
			{
				return DataNavigator.CompoundKeySortType;
			}
			set
			{
				DataNavigator.CompoundKeySortType = value;
			}
		}

		void IWorktablePane.ExpandRowAfterProcess(short sampleId)
		{
			// If the worktable has no control base, the expand request is dropped without effect.
			WorktableControlBase worktableGridControl = GetWorktablePane().WorktableControlBase;
			if (worktableGridControl == null) return;

			worktableGridControl.ExpandRow(sampleId);
		}

		void IWorktablePane.ScrollToCurrentElement()
		{
			GetWorktablePane().ScrollToCurrentElement();
		}

		void IWorktablePane.ResetSamplesOrder()
		{
			GetWorktablePane().ResetSamplesOrder();
		}

		void IWorktablePane.BeginAddSamples()
		{
			GetWorktablePane().BeginAddSamples();
		}

		void IWorktablePane.EndAddSamples()
		{
			GetWorktablePane().EndAddSamples();
		}

		void IWorktablePane.VerifyNavigateWorktableRow()
		{
			GetWorktablePane().VerifyNavigateWorktableRow();
		}

		bool IWorktablePane.RejectColumnForRepData
		{
			// The interface name RejectColumnForRepData maps to the worktable's ShowIRRejectColumn
			// property.
			get { return GetWorktablePane().ShowIRRejectColumn; }
			set { GetWorktablePane().ShowIRRejectColumn = value; }
		}

		void IWorktablePane.DoConcMode()
		{
			GetWorktablePane().DoConcMode();
		}

		void IWorktablePane.DoCountMode()
		{
			GetWorktablePane().DoCountMode();
		}

		void IWorktablePane.ChangeWorktableTabTo(WorktableTabKey tabKey)
		{
			GetWorktablePane().ChangeWorktableTabTo(tabKey);
		}

		/// <summary>
		/// Answered by the main form's data navigator rather than by the worktable.
		/// </summary>
		int IWorktablePane.GetCalibrationGropCount()
		{
			return UIState.MainForm.DataNavigator.GetCalibrationGroupCount();
		}

		#endregion
		/// <summary>
		/// IGrid's ResetSort maps to WorktableResetSort on the worktable.
		/// </summary>
		void IGrid.ResetSort()
		{
			GetWorktablePane().WorktableResetSort();
		}
		void IGrid.ShowColumnsDialog()
		{
			// The columns dialog is shown by the worktable's control base, not by the worktable
			// itself.
			GetWorktablePane().WorktableControlBase.ShowColumnsDialog();	
		}
	}
}
