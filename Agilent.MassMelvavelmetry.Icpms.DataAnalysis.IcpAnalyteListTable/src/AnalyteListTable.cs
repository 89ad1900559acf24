/*
 * A user control that holds three analyte grids (global, target compound and peak list) and
 * arranges them according to the current analysis mode. Most public members forward to the target
 * compound grid and return false or do nothing when that grid is null. After construction,
 * SetPresentationState must be called to hand the state to every grid and to subscribe to the
 * state's events; Dispose removes those subscriptions. The mode-change and method-open handlers
 * store the analysis mode as a string and rerun SetUpControls, which also runs on every resize.
 * After an analyte list update, the default row of the target grid is highlighted through a queued
 * BeginInvoke call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Hosts the global, target compound and peak list analyte grids.
	/// </summary>
	public class AnalyteListTable : UserControl
	{
		//
		// constant strings for debugging.
		//
		private const string CatBase = "AnalyteTable";
		/// <summary>
		/// Each prefix is joined to CatBase to form a trace category, so log lines from this
		/// control can be filtered by outcome; the enter and finish tags bracket each traced
		/// method.
		/// </summary>
		private const string CatError = "[ERROR] " + CatBase;
		private const string CatEnter = "[ENTER] " + CatBase;
		private const string CatFinish = "[FINISH] " + CatBase;

		#region Constructor  / Destructor
		/// <summary>
		/// The grids are created in InitializeComponent before SetUpControls lays them out and
		/// before SetDefaultBehavior runs on each. No presentation state exists yet, so event
		/// wiring waits for SetPresentationState.
		/// </summary>
		public AnalyteListTable()
		{
			Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs before SetPresentationState, so analysisMode is still null here and the
			// non-Chromatogram layout is applied first.
			SetUpControls();

			(this.m_analyteGlobalGrid ).SetDefaultBehavior();
			(this.m_analyteTargetCompoundGrid).SetDefaultBehavior();
			(this.m_analytePeakListGrid).SetDefaultBehavior();

			Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
		}
		~AnalyteListTable()
		{

		}

		#endregion

        /// <summary>
        /// Stores the state, passes it to all three grids, then subscribes to four state events and
        /// to the edit method state's task-change event. Each call adds the handlers again, so a
        /// second call makes every handler run twice per event.
        /// </summary>
        public void SetPresentationState(PresentationState state)
		{
			m_state = state;
            // The edit method state is kept in its own field so Dispose can still unsubscribe from
            // EditMethodTaskChangeInfo after m_state has been cleared.
            m_methodState = m_state.EditMethodState;			
			//
			// hook onto the command context.command start/command end events
			//
			this.m_analyteGlobalGrid.SetPresentationState(state);
			this.m_analyteTargetCompoundGrid.SetPresentationState(state);
			this.m_analytePeakListGrid.SetPresentationState(state);

			this.m_state.Context.CommandEnd += new CommandEventHandler(OnCommandEnd);

			this.m_state.AnalysisModeChanged +=
					new EventHandler<AnalysisModeChangeEventArgs>(OnAnalysisModeChanged);

			this.m_state.MethodDataOpened +=
					new EventHandler(OnMethodDataOpened);

			this.m_state.UpdateAnalyteListEnd += this.OnUpdateAnalyteListEnd;            
            m_methodState.EditMethodTaskChangeInfo += new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(OnEditMethodTaskChangeInfo); 
		} 
		/// <summary>
		/// The grid adds the row first. If its data source is an AnalyteListTableViewBase, the view
		/// is then re-initialized and the filters rebuilt and refreshed so they cover the new row;
		/// with any other data source, only the row is added.
		/// </summary>
		public void AddTargetCompoundRow()
		{
			this.m_analyteTargetCompoundGrid.AddTargetCompoundRow();

			AnalyteListTableViewBase analyteListView = this.m_analyteTargetCompoundGrid.DataSource as AnalyteListTableViewBase;
			if (analyteListView != null)
			{
				analyteListView.Initialize();

				this.m_analyteTargetCompoundGrid.SetupFilters();
				this.m_analyteTargetCompoundGrid.RefreshFilters();
			}
		}

		/// <summary>
		/// Loads the analyte list of the target compound grid from the acquisition method.
		/// </summary>
		public void LoadListFromAcqMethod()
		{
            if (m_analyteTargetCompoundGrid == null) { return; }

			this.m_analyteTargetCompoundGrid.LoadListFromAcqMethod();
		}
		/// <summary>
		/// Like the other forwarding members below, this does nothing when the target compound grid
		/// is null.
		/// </summary>
		public void LoadListFromAcqData()
		{
			if (m_analyteTargetCompoundGrid == null)
				return;

			this.m_analyteTargetCompoundGrid.LoadListFromAcqData();
		}
		/// <summary>
		/// Returns false instead of throwing when the target compound grid is null; the same
		/// pattern holds for the other Can properties.
		/// </summary>
		public bool CanRemoveElement
		{
			get
			{
				if (m_analyteTargetCompoundGrid == null)
					return false;

				return this.m_analyteTargetCompoundGrid.CanRemoveElement;
			}
		}

		public void RemoveElement()
		{
            if (m_analyteTargetCompoundGrid == null) { return; }
			this.m_analyteTargetCompoundGrid.RemoveElement();
		}

		public void FillDown()
		{
            if (m_analyteTargetCompoundGrid == null) { return; }
			this.m_analyteTargetCompoundGrid.FillDown();
		}

		public bool CanFillDown
		{
			get
			{
				if (m_analyteTargetCompoundGrid == null)
					return false;

				return this.m_analyteTargetCompoundGrid.CanFillDown();
			}
		}

		/// <summary>
		/// Forwards to the grid's IntegrationApply and passes toAll through unchanged.
		/// </summary>
		public void TimechartApply(bool toAll)
		{
            if (m_analyteTargetCompoundGrid == null) { return; }
			m_analyteTargetCompoundGrid.IntegrationApply(toAll);
		}

		public bool CanTimechartApply
		{
			get
			{
				if (m_analyteTargetCompoundGrid == null)
					return false;

				return this.m_analyteTargetCompoundGrid.CanTimechartApply;
			}
		}
		
		public bool CanUpdateRTandIP
		{
			get
			{
				if (m_analyteTargetCompoundGrid == null)
					return false;

				return this.m_analyteTargetCompoundGrid.CanUpdateRTandIP;
			}
		}

		public bool CanShiftGlobalRT
		{
			get
			{
				if (m_analyteTargetCompoundGrid == null)
					return false;

				return this.m_analyteTargetCompoundGrid.CanShiftGlobalRT;
			}
		}

		public void ShiftGlobalRT()
		{
            if (m_analyteTargetCompoundGrid == null) { return; }
			this.m_analyteTargetCompoundGrid.ShiftGlobalRT();
		}		

		/// <summary>
		/// Matches the active child control by its Name string, so each case must equal a Name
		/// assigned in InitializeComponent. Renaming a grid there without updating this switch
		/// makes the property return null for that grid.
		/// </summary>
		public GridControlBase GridControl
		{
			//
			// we don't know which GridControl is active inside this control, so
			// determine here.  If the active control isn't a Grid, return null.
			//
			get
			{
				GridControlBase gridCtrl = null;
				if (ActiveControl == null)
				{
					return gridCtrl;
				}
				if (ActiveControl.Name == null)
				{
					return gridCtrl;
				}
				switch (ActiveControl.Name)
				{
					case "m_analyteGlobalGrid":
						gridCtrl = this.m_analyteGlobalGrid;
						break;

					case "m_analyteTargetCompoundGrid":
						gridCtrl = this.m_analyteTargetCompoundGrid;
						break;
					
					case "m_analytePeakListGrid":
						gridCtrl = this.m_analytePeakListGrid;
						break;
					
					default:
						break;
				}

				return gridCtrl;
			}
		}
		/// <summary>
		/// Sets the toolbars manager.
		/// </summary>
		/// <param name="toolbarsMgr">The toolbars MGR.</param>
		public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
		{
			//
			// Set Context Menus
			//
			this.m_analyteGlobalGrid.ToolbarsManager = toolbarsMgr;
			this.m_analyteTargetCompoundGrid.ToolbarsManager = toolbarsMgr;
			this.m_analytePeakListGrid.ToolbarsManager = toolbarsMgr;
		}
		/// <summary>
		/// Called when [set controls change].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnSetControlsChange(object sender, EventArgs e)
		{
			SetUpControls();
		}
		/// <summary>
		/// Sets up controls.
		/// </summary>
		private void SetUpControls()
		{
			// Layout is suspended so the moves and resizes below take effect in one pass. The
			// finally block resumes layout even if reading the grid layout throws.
			try
			{
				SuspendLayout();
                // analysisMode is a string compared with the Chromatogram enum name. A null value,
                // which holds until a mode or method-open event arrives, or any other value takes
                // the else branch.
                if (analysisMode == AnalysisMode.Chromatogram.ToString())
                {
                    // nbScans receives the group header height of a column, and globalHeaderHeight
                    // receives that column's own header height.
                    int nbScans = 0;
                    int globalHeaderHeight = 0;
                    int globalHeaderRowHeight = m_analyteGlobalGrid.DisplayLayout.Override.DefaultRowHeight;

                    if (m_analyteGlobalGrid.DisplayLayout.Bands.Count > 0)
                    {
                        // The loop stops at the first column whose column header and group header
                        // heights are both nonzero. If no column qualifies, the values from the
                        // last column remain, and the fallback height below is used if either is
                        // zero.
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn columnIn in m_analyteGlobalGrid.DisplayLayout.Bands[0].Columns)
                        {
                            globalHeaderHeight = columnIn.Header.Height;
                            nbScans = columnIn.Group.Header.Height;
                            if (globalHeaderHeight != 0 && nbScans != 0)
                                break;
                        }
                    }

                    // For example, a group header of 20, a column header of 22 and a default row
                    // height of 18 give 20 + 22 + 36 = 78. When either header height is zero, the
                    // fixed height 98 is used instead.
                    int globalHeight = (globalHeaderHeight != 0 && nbScans != 0) ? nbScans + globalHeaderHeight + (2 * globalHeaderRowHeight) : 98;

                    m_analyteGlobalGrid.Location = new Point(0, 0);
                    m_analyteGlobalGrid.Size = new Size(Size.Width, globalHeight);

                    // The target grid starts directly below the global grid, so the two never
                    // overlap.
                    m_analyteTargetCompoundGrid.Location = new Point(0, m_analyteGlobalGrid.Size.Height);

                    // In Chromatogram mode the target grid gets three quarters of the width. Integer
                    // division puts any remainder in the peak list: a width of 1001 gives 750 and
                    // 251.
                    m_analyteTargetCompoundGrid.Size = new Size(Size.Width * 3 / 4, Size.Height - m_analyteGlobalGrid.Size.Height);

                    // The peak list sits to the right of the target grid at the same top edge.
                    m_analytePeakListGrid.Location = new Point(m_analyteTargetCompoundGrid.Size.Width, m_analyteGlobalGrid.Size.Height);

                    // The peak list takes the rest of the width and the same height as the target
                    // grid, so together they fill the area below the global grid.
                    m_analytePeakListGrid.Size = new Size(Size.Width - m_analyteTargetCompoundGrid.Size.Width, Size.Height - m_analyteGlobalGrid.Size.Height);
                }
                else // any other or unknown mode
                {
                    m_analyteGlobalGrid.Location = new Point(0, 0);

                    // Outside Chromatogram mode the global grid has zero height, so the target grid
                    // fills the whole control. The peak list grid is not moved or resized in this
                    // branch.
                    m_analyteGlobalGrid.Size = new Size(Size.Width, 0);

                    m_analyteTargetCompoundGrid.Location = new Point(0, m_analyteGlobalGrid.Size.Height);

                    m_analyteTargetCompoundGrid.Size = new Size(Size.Width, Size.Height - m_analyteGlobalGrid.Size.Height);
                }
			}
			finally
			{
				ResumeLayout();
			}
		}
		private delegate void OnCommandEndCallBack(object sender, CommandEventArgs e);
		/// <summary>
		/// called after executing a command executed onto the command context.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventArgs"/> instance containing the event data.</param>
		private void OnCommandEnd(object sender, CommandEventArgs e)
		{
			// This handler only writes the enter and finish trace lines; it does no other work
			// when a command ends.
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnCommandEnd", CatEnter);

			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnCommandEnd", CatFinish);
		}
		
		/// <summary>
		/// Called when [analysis mode changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisModeChangeEventArgs"/> instance containing the event data.</param>
		private void OnAnalysisModeChanged(object sender, AnalysisModeChangeEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnalysisModeChanged", CatEnter);

			// The mode must be stored before SetUpControls runs, because that method reads
			// analysisMode to choose the layout.
			analysisMode = e.NewAnalysisMode;
			SetUpControls();

			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnalysisModeChanged", CatFinish);
		}

		/// <summary>
		/// Method called when MethodDataOpened event is fired.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OnMethodDataOpened(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnMethodDataOpened", CatEnter);

            // When method data opens, the mode is read from the edit method state, so the layout
            // matches the opened method even if no mode-change event fires.
            analysisMode = m_state.EditMethodState.GetAnalysisMode.ToString();
            SetUpControls();

			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodDataOpened", CatFinish);
		}
		private void OnUpdateAnalyteListEnd(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnUpdateAnalyteList", CatEnter);
			
			// The highlight is skipped when the target compound grid is null, because
			// HighlightDefaultRow calls BeginInvoke on that grid.
			if (this.m_analyteTargetCompoundGrid != null)
			{
				HighlightDefaultRow();
			}
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnUpdateAnalyteList", CatFinish);
		}

        /// <summary>
        /// Highlights the default row.
        /// </summary>
        private void HighlightDefaultRow()
        {
            // BeginInvoke queues the call on the grid's UI thread and returns at once, so the
            // highlight runs after the current event handling finishes. The two-element array
            // supplies null for both sender and e.
            EventHandler method = this._HighlightDefaultRow;

            Object[] parameters = new Object[2];
            this.m_analyteTargetCompoundGrid.BeginInvoke(method, parameters);
        }
		/// <summary>
		/// asynchronous delegate method setting the highlightrow on the AnalyteListGrid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _HighlightDefaultRow(object sender, EventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - _HilightDefaultRow", CatEnter);
			
			this.m_analyteTargetCompoundGrid.HighlightDefaultRow(false);
			
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - _HighlightDefaultRow", CatFinish);
		}
		public void ClearSelection()
		{
			// For each non-null grid, the selected cells, columns and rows are cleared, and each
			// collection is cleared only when it holds items.
			if (this.m_analyteGlobalGrid != null && this.m_analyteGlobalGrid.Selected != null)
			{
				if (this.m_analyteGlobalGrid.Selected.Cells.Count > 0)
				{
					this.m_analyteGlobalGrid.Selected.Cells.Clear();
				}
				if (this.m_analyteGlobalGrid.Selected.Columns.Count > 0)
				{
					this.m_analyteGlobalGrid.Selected.Columns.Clear();
				}
				if (this.m_analyteGlobalGrid.Selected.Rows.Count > 0)
				{
					this.m_analyteGlobalGrid.Selected.Rows.Clear();
				}
			}
			if (this.m_analyteTargetCompoundGrid != null && this.m_analyteTargetCompoundGrid.Selected != null)
			{
				if (this.m_analyteTargetCompoundGrid.Selected.Cells.Count > 0)
				{
					this.m_analyteTargetCompoundGrid.Selected.Cells.Clear();
				}
				if (this.m_analyteTargetCompoundGrid.Selected.Columns.Count > 0)
				{
					this.m_analyteTargetCompoundGrid.Selected.Columns.Clear();
				}
				if (this.m_analyteTargetCompoundGrid.Selected.Rows.Count > 0)
				{
					this.m_analyteTargetCompoundGrid.Selected.Rows.Clear();
				}
			}
			if (this.m_analytePeakListGrid != null && this.m_analytePeakListGrid != null)
			{
				if (this.m_analytePeakListGrid.Selected.Cells.Count > 0)
				{
					this.m_analytePeakListGrid.Selected.Cells.Clear();
				}
				if (this.m_analytePeakListGrid.Selected.Columns.Count > 0)
				{
					this.m_analytePeakListGrid.Selected.Columns.Clear();
				}
				if (this.m_analytePeakListGrid.Selected.Rows.Count > 0)
				{
					this.m_analytePeakListGrid.Selected.Rows.Clear();
				}
			}
		}
		
		private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
		{
			Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);

            // When an acquisition method opens, any wait cursor on this control is switched off;
            // other task modes leave the cursor as it is.
            if (e.NewMethodEditTaskMode == MethodEditTaskMode.acqMethodOpen)
			{
				if (this.UseWaitCursor)
				{
					this.UseWaitCursor = false;
				}
			}
            // The new task mode is stored whether or not the cursor changed.
            m_currentTask = e.NewMethodEditTaskMode;
			Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodTaskChangeInfo", CatFinish);
		}
		
		protected override void Dispose(bool disposing)
		{
			// Each handler is removed with a new delegate instance; removal matches delegates by
			// target and method, so the original subscription is taken off. Without this step, the
			// state's events keep references to this control and keep calling its handlers.
			if( disposing )
			{
				if (m_state != null)
				{
					this.m_state.Context.CommandEnd -= new CommandEventHandler(OnCommandEnd);

					this.m_state.AnalysisModeChanged -=
							new EventHandler<AnalysisModeChangeEventArgs>(OnAnalysisModeChanged);

					this.m_state.MethodDataOpened -= new EventHandler(OnMethodDataOpened);

					this.m_state.UpdateAnalyteListEnd -= this.OnUpdateAnalyteListEnd;
					
					m_state = null;
				}
                if (m_methodState != null)
				{
                    m_methodState.EditMethodTaskChangeInfo -= OnEditMethodTaskChangeInfo;            
					m_methodState = null;
				}
			}
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Each grid is built with its view mode, and its Name is set to the string GridControl
		/// switches on. SizeChanged is wired to OnSetControlsChange so the layout is redone on
		/// every resize. The target grid's BeforeSelectChange is handled by that grid's own
		/// OnInformMethodNavigateChange.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyteListTable));
			this.m_analyteGlobalGrid = new AnalyteListTableGridControl(AnalyteTableViewMode.AnalyteGlobal);
			this.m_analyteTargetCompoundGrid = new AnalyteListTableGridControl(AnalyteTableViewMode.AnalyteTargetCompound);
			this.m_analytePeakListGrid = new AnalyteListTableGridControl(AnalyteTableViewMode.AnalytePeakList);
			((System.ComponentModel.ISupportInitialize)(this.m_analyteGlobalGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_analyteTargetCompoundGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_analytePeakListGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// m_analyteGlobalGrid
			//
			this.m_analyteGlobalGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
			this.m_analyteGlobalGrid.Exporting = false;
            resources.ApplyResources(this.m_analyteGlobalGrid, "m_analyteGlobalGrid");
			this.m_analyteGlobalGrid.Name = "m_analyteGlobalGrid";
			// 
			// m_analyteTargetCompoundGrid
			//
			this.m_analyteTargetCompoundGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
			this.m_analyteTargetCompoundGrid.Exporting = false;
            resources.ApplyResources(this.m_analyteTargetCompoundGrid, "m_analyteTargetCompoundGrid");
			this.m_analyteTargetCompoundGrid.Name = "m_analyteTargetCompoundGrid";
			this.m_analyteTargetCompoundGrid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.m_analyteTargetCompoundGrid.OnInformMethodNavigateChange);
			// 
			// m_analytePeakListGrid
			//
			this.m_analytePeakListGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
			this.m_analytePeakListGrid.Exporting = false;
            resources.ApplyResources(this.m_analytePeakListGrid, "m_analytePeakListGrid");
			this.m_analytePeakListGrid.Name = "m_analytePeakListGrid";
			// 
			// AnalyteListTable
			//
            resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_analyteGlobalGrid);
			this.Controls.Add(this.m_analyteTargetCompoundGrid);
			this.Controls.Add(this.m_analytePeakListGrid);
			this.Name = "AnalyteListTable";
			this.SizeChanged += new System.EventHandler(this.OnSetControlsChange);
			((System.ComponentModel.ISupportInitialize)(this.m_analyteGlobalGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_analyteTargetCompoundGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_analytePeakListGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private AnalyteListTableGridControl m_analyteGlobalGrid;
		private AnalyteListTableGridControl m_analyteTargetCompoundGrid;
        private AnalyteListTableGridControl m_analytePeakListGrid;
        private PresentationState m_state;
        private EditMethodState m_methodState;
		/// <summary>
		/// Holds the most recent task mode received by OnEditMethodTaskChangeInfo.
		/// </summary>
		private MethodEditTaskMode m_currentTask;
		/// <summary>
		/// Name of the current analysis mode, null until the first mode-change or method-open
		/// event. SetUpControls compares it with the Chromatogram name.
		/// </summary>
		private string analysisMode;
	}
}
