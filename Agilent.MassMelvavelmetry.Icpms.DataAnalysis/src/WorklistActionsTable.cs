using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Defines the table view for the worklist window.
    /// Its type is Infragistics.Win.UltraWinGrid.UltraGrid.
    /// </summary>
    public class WorklistActionsTable : UserControl
    {
        const string CatBase = "WorklistActionsTable";
        const string CatEnter = "[ENTER] WorklistActionsTable";
        const string CatFinish = "[FINISH] WorklistActionsTable";

        PresentationState m_state;
        EditMethodState m_methodState;
        MethodEditTaskMode m_currentTask;

        Icpms.ToolbarsManagerBase m_toolbarsMgr;

        /// <summary>
        /// Constructor
        /// </summary>
        public WorklistActionsTable()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
            InitializeComponent();


            //Valid on main thread
            m_worklistGrid.SetDefaultBehavior();

            Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~WorklistActionsTable()
        {
        }

        /// <summary>
        /// Set PresentationState for table control management.
        /// </summary>
        /// <param name="state"></param>
        public void SetPresentationState(PresentationState state)
        {
            //Now we only accept UI events from PresentationState object.
            m_state = state;
            // Throws NullReferenceException when state is null, before anything is subscribed.
            m_methodState = state.EditMethodState;
            m_worklistGrid.SetPresentationState(state);

            // Calling this twice without disposing subscribes the handler twice; Dispose removes
            // only one subscription.
            m_methodState.EditMethodTaskChangeInfo += OnEditMethodTaskChangeInfo;
        }

        /// <summary>
        /// Gets the datagrid view object that is created by using the columns embed into 
        /// the data table schema and has a default class in it.
        /// </summary>
        public GridControlBase GridControl
        {
            get { return m_worklistGrid; }
        }

        /// <summary>
        /// Set toolbar manager
        /// </summary>
        /// <param name="toolbarsMgr"></param>
        public void SetToolbarsManager(Icpms.ToolbarsManagerBase toolbarsMgr)
        {
            m_toolbarsMgr = toolbarsMgr;
        }

        internal Icpms.ToolbarsManagerBase ToolbarsManager
        {
            get { return m_toolbarsMgr; }
        }

        /// <summary>
        /// Clear selected state of the grid
        /// </summary>
        public void ClearSelection()
        {
            // Each selection collection is cleared only when non-empty, so an empty selection does
            // nothing.
            if (null != m_worklistGrid && null != m_worklistGrid.Selected)
            {
                if (m_worklistGrid.Selected.Cells.Count != 0)
                {
                    m_worklistGrid.Selected.Cells.Clear();
                }
                if (m_worklistGrid.Selected.Columns.Count != 0)
                {
                    m_worklistGrid.Selected.Columns.Clear();
                }
                if (m_worklistGrid.Selected.Rows.Count != 0)
                {
                    m_worklistGrid.Selected.Rows.Clear();
                }
            }
        }

        void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);

            // Once a result data file task begins, the wait cursor is cleared; any other task
            // change leaves it as is.
            if (e.NewMethodEditTaskMode == MethodEditTaskMode.OpenResDataFile &&
                this.UseWaitCursor == true)
            {
                this.UseWaitCursor = false;
            }

            m_currentTask = e.NewMethodEditTaskMode;

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodTaskChangeInfo", CatFinish);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_state != null)
                {
                    m_state = null;
                }
                if (m_methodState != null)
                {
                    // Unsubscribing releases this control from the method state so it can be
                    // collected after disposal.
                    m_methodState.EditMethodTaskChangeInfo -= OnEditMethodTaskChangeInfo;
                    m_methodState = null;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorklistActionsTable));
            this.m_worklistGrid = new WATableGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_worklistGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_worklistGrid
            // 
            this.m_worklistGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            resources.ApplyResources(this.m_worklistGrid, "m_worklistGrid");
            this.m_worklistGrid.Exporting = false;
            this.m_worklistGrid.Name = "m_worklistGrid";
            // 
            // WorklistActionsTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_worklistGrid);
            this.Name = CatBase;
            ((System.ComponentModel.ISupportInitialize)(this.m_worklistGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        WATableGridControl m_worklistGrid;
    }
    
}
