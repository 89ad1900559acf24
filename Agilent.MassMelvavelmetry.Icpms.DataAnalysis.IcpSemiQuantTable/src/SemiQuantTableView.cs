/*
 * A user control that hosts the semi-quant method grids. A global grid of fixed height sits at the
 * top with the element grid below it. When the advanced flag is on, an internal standard grid
 * shares the lower area with the element grid in a horizontal SplitContainer. The constructor
 * builds and lays out the designer grids and sets the initial flag. SetPresentationState must then
 * pass state to the grids, show the internal standard table if the flag is on, and subscribe to
 * task-mode changes. Dispose removes that subscription. Editing the flag cell in the global grid
 * shows or hides the internal standard table, and size changes rerun the layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class SemiQuantTable : UserControl
    {
        /// <summary>
        /// These are trace categories used to mark where the constructor and the task-change
        /// handler start and finish.
        /// </summary>
        private const string CatBase = "SemiQuantTable";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        /// <summary>
        /// The global grid's height in pixels. The element grid or splitter is placed 2 pixels
        /// below it.
        /// </summary>
        private const int GlobalGridHight = 63;

        // state variabless
        private PresentationState m_state;
        private EditMethodState m_methodState;

        // ui variables
        private ToolbarsManagerBase m_toolbarsMgr;
        /// <summary>
        /// The splitter is non-null only while the internal standard table is shown;
        /// Show/HideISTDTable and GridControl test for it.
        /// </summary>
        private SplitContainer m_spliter;

        /// <summary>
        /// This holds the latest task mode reported by the method state.
        /// </summary>
        private MethodEditTaskMode m_currentTask;

        private System.ComponentModel.IContainer components;
        private SemiQuantTableGridControl m_elementGrid;
        private SemiQuantTableGridControl m_globalGrid;
        private SemiQuantTableGridControl m_istdGrid;

        /// <summary>
        /// InitializeComponent must run first because it creates the grids that SetUpControls
        /// positions. The internal standard grid is not created here, since m_state is still null
        /// until SetPresentationState.
        /// </summary>
        public SemiQuantTable()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
            this.InitializeComponent();

            this.SetUpControls();

            m_elementGrid.SetDefaultBehavior();
            m_globalGrid.SetDefaultBehavior();

            // The flag is set before any state arrives, so SetPresentationState can decide whether
            // to build the internal standard table.
            m_globalGrid.ShowAdvancedTask = MethodTableConfiguration.ShowSQAdvancedTask;

            System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }

        ~SemiQuantTable()
        {
        }

        public void SetPresentationState(PresentationState state)
        {
            this.m_state = state;
            // state must not be null; its EditMethodState is read immediately.
            m_methodState = state.EditMethodState;

            m_elementGrid.SetPresentationState(state);
            m_globalGrid.SetPresentationState(state);

            // The internal standard grid is built only now, after m_state is set, so ShowISTDTable
            // can pass it the state.
            if (m_globalGrid.ShowAdvancedTask)
            {
                ShowISTDTable();
            }

            // This subscription is removed in Dispose.
            m_methodState.EditMethodTaskChangeInfo += new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(OnEditMethodTaskChangeInfo);
        }

        /// <summary>
        /// Set toolbars manager
        /// </summary>
        public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
        {
            this.m_toolbarsMgr = toolbarsMgr;
        }
        /// <summary>
        /// Exposes the manager given to SetToolbarsManager, which may be null until that call.
        /// </summary>
        internal ToolbarsManagerBase ToolbarsManager
        {
            get { return m_toolbarsMgr; }
        }

        /// <summary>
        /// Clears the selected cells, columns and rows in each grid. The internal standard grid is
        /// skipped while it is hidden, because it is null then.
        /// </summary>
        public void ClearSelection()
        {
            if ((m_elementGrid != null) && (m_elementGrid.Selected != null))
            {
                if (m_elementGrid.Selected.Cells.Count != 0)
                {
                    m_elementGrid.Selected.Cells.Clear();
                }
                if (m_elementGrid.Selected.Columns.Count != 0)
                {
                    m_elementGrid.Selected.Columns.Clear();
                }
                if (m_elementGrid.Selected.Rows.Count != 0)
                {
                    m_elementGrid.Selected.Rows.Clear();
                }
            }

            if ((m_globalGrid != null) && (m_globalGrid.Selected != null))
            {
                if (m_globalGrid.Selected.Cells.Count != 0)
                {
                    m_globalGrid.Selected.Cells.Clear();
                }
                if (m_globalGrid.Selected.Columns.Count != 0)
                {
                    m_globalGrid.Selected.Columns.Clear();
                }
                if (m_globalGrid.Selected.Rows.Count != 0)
                {
                    m_globalGrid.Selected.Rows.Clear();
                }
            }

            if ((m_istdGrid != null) && (m_istdGrid.Selected != null))
            {
                if (m_istdGrid.Selected.Cells.Count != 0)
                {
                    m_istdGrid.Selected.Cells.Clear();
                }
                if (m_istdGrid.Selected.Columns.Count != 0)
                {
                    m_istdGrid.Selected.Columns.Clear();
                }
                if (m_istdGrid.Selected.Rows.Count != 0)
                {
                    m_istdGrid.Selected.Rows.Clear();
                }
            }
        }

        #region private members

        private void OnSetControlsChange(object sender, EventArgs e)
        {
            this.SetUpControls();
        }

        /// <summary>
        /// For example, a control 500 wide places the global grid at (0,0) with size 500×63. The
        /// element grid and splitter start at y = 65, and their height is the control height minus
        /// 63.
        /// </summary>
        private void SetUpControls()
        {
            // set up the size of controls
            this.m_globalGrid.Location = new System.Drawing.Point(0, 0);
            this.m_globalGrid.Size = new System.Drawing.Size(this.Size.Width, GlobalGridHight);

            this.m_elementGrid.Location = new System.Drawing.Point(0, this.m_globalGrid.Size.Height + 2);
            this.m_elementGrid.Size = new System.Drawing.Size(this.Size.Width, this.Height - this.m_globalGrid.Size.Height);
            
            // While the internal standard table is shown, only the splitter is sized. Its two
            // grids fill its panels by docking.
            if (m_spliter != null)
            {
                m_spliter.Location = new System.Drawing.Point(0, this.m_globalGrid.Size.Height + 2);
                m_spliter.Size = new System.Drawing.Size(this.Size.Width, this.Height - this.m_globalGrid.Size.Height);
            }
        }

        #region Dual View

        private void ShowISTDTable()
        {
            // Returns early when a splitter already exists; with no splitter it proceeds even
            // without state.
            if (m_spliter != null) return;

            // 1. create the istd part
            try
            {
                // Step 1 builds and configures the new grid before the layout is touched. If any
                // of these calls throws, the method returns and the element grid stays where it
                // was.
                this.m_istdGrid = new SemiQuantTableGridControl();
                this.m_istdGrid.Name = "m_istdGrid";
                this.m_istdGrid.SQViewMode = SQViewMode.SQIstd;
                this.m_istdGrid.Exporting = false;
                this.m_istdGrid.SetDefaultBehavior();
                this.m_istdGrid.SetPresentationState(m_state);
            }
            catch
            {
                return;
            }

            // 2. add them to a new spliter
            try
            {
                // Layout is suspended while controls move between parents. The finally block
                // resumes it even if a step throws.
                this.SuspendLayout();
                // remove element from container
                this.Controls.Remove(this.m_elementGrid);

                // re-add stuffs to spilter
                m_spliter = new SplitContainer();
                // GridControl recognizes this name to find which grid has focus inside the
                // splitter.
                m_spliter.Name = "m_spliter";

                m_spliter.Location = new System.Drawing.Point(0, this.m_globalGrid.Size.Height + 2);
                m_spliter.Size = new System.Drawing.Size(this.Size.Width, this.Height - this.m_globalGrid.Size.Height);

                // Horizontal orientation stacks the panels, with the element grid above and the
                // internal standard grid below.
                m_spliter.Orientation = Orientation.Horizontal;
                m_spliter.BorderStyle = BorderStyle.FixedSingle;
                m_spliter.Panel1.Controls.Add(m_elementGrid);
                m_spliter.Panel2.Controls.Add(m_istdGrid);

                this.m_elementGrid.Dock = DockStyle.Fill;
                this.m_istdGrid.Dock = DockStyle.Fill;

                this.Controls.Add(m_spliter);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        private void HideISTDTable()
        {
            if (m_spliter == null) return;

            // remove all the ui and garbage collect them
            try
            {
                this.SuspendLayout();
                this.Controls.Remove(m_spliter);
                // Adding the element grid back to this control takes it out of the splitter panel,
                // so disposing the splitter below does not dispose it.
                this.Controls.Add(m_elementGrid);

                this.m_elementGrid.Dock = DockStyle.Bottom;

                // After this, m_istdGrid is null until the grid is shown again (CanRemoveISTD,
                // which the tools' states read, is false meanwhile).
                this.m_istdGrid.Dispose();
                m_istdGrid = null;

                // The splitter is disposed only after both grids have left it: one was moved back
                // and the other disposed.
                this.m_spliter.Dispose();
                m_spliter = null;
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        #endregion
        #endregion

        #region events handling methods
        /// <summary>
        /// OnGlobalBeforeCellUpdate
        /// Shows the internal standard table when the advanced flag is switched on
        /// and hides it when the flag is switched off.
        /// </summary>
        private void OnGlobalBeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            // need to get the grid object
            SemiQuantTableGridControl grid = sender as SemiQuantTableGridControl;
            if (null == grid)
            {
                return;
            }

            // The handler reacts only to the advanced-flag column. BeforeCellUpdate fires before
            // the value is committed, so the table switches as soon as the edit is made.
            if (e.Cell.Column.PropertyDescriptor.Name == AdvancedTaskPropertyDescriptor.ColName)
            {
                bool newStatus = Convert.ToBoolean(e.NewValue);
                if (newStatus)
                {
                    // ShowISTDTable must run first because it creates m_istdGrid. If the table is
                    // already shown it returns early, and the grid below is initialized again.
                    this.ShowISTDTable();

                    this.m_istdGrid.InitializeISTDTable();

                    // add conc column to istd grid
                    m_istdGrid.SetISTDConcColumnsDisplay();
                    m_istdGrid.SetISTDConcUnitColumnsDisplay();
                }
                else
                {
                    this.HideISTDTable();
                }
            }
        }
        #endregion

        #region implement event handling
        private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);

            if (e.NewMethodEditTaskMode == MethodEditTaskMode.CompletedGeneratingMethodGrid && this.UseWaitCursor)
            {
                // The wait cursor is turned off only once the method grid has finished generating.
                this.UseWaitCursor = false;
            }

            m_currentTask = e.NewMethodEditTaskMode;

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodTaskChangeInfo", CatFinish);
        }
        #endregion

        #region disposing code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing the handler stops the method state's event from keeping this disposed
            // control reachable. The removal works with a new delegate because delegates with the
            // same target and method compare equal.
            if (disposing)
            {
                if (m_state != null)
                {
                    m_state = null;
                }

                if (m_methodState != null)
                {
                    m_methodState.EditMethodTaskChangeInfo -= new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(OnEditMethodTaskChangeInfo);
                    m_methodState = null;
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SemiQuantTable));
            this.m_elementGrid = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SemiQuantTableGridControl();
            this.m_globalGrid = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SemiQuantTableGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_elementGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_globalGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_elementGrid
            // 
            this.m_elementGrid.Exporting = false;
            resources.ApplyResources(this.m_elementGrid, "m_elementGrid");
            this.m_elementGrid.Name = "m_elementGrid";
            this.m_elementGrid.SQViewMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQViewMode.SQElement;
            // 
            // m_globalGrid
            // 
            this.m_globalGrid.Exporting = false;
            resources.ApplyResources(this.m_globalGrid, "m_globalGrid");
            this.m_globalGrid.Name = "m_globalGrid";
            this.m_globalGrid.SQViewMode = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQViewMode.SQGlobal;
            this.m_globalGrid.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.OnGlobalBeforeCellUpdate);
            // 
            // SemiQuantTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_globalGrid);
            this.Controls.Add(this.m_elementGrid);
            this.Name = "SemiQuantTable";
            this.SizeChanged += new System.EventHandler(this.OnSetControlsChange);
            ((System.ComponentModel.ISupportInitialize)(this.m_elementGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_globalGrid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
