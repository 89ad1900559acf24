/*
 * A WinForms user control that hosts an FQOutlierTableGridControl and forwards a presentation
 * state and a toolbar manager to it. SetPresentationState stores the state, passes it to the grid
 * and subscribes to the edit-method state's task-change event. Dispose removes that subscription.
 * The handler records the latest task mode and turns off the wait cursor once the mode becomes
 * Done.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows.Forms;

    using Agilent.MassMelvavelmetry.Icpms;

    public class FQOutlierTable : UserControl
    {
        #region Private Data Attributes
        private const String CatBase = "FQOutlierTable";
        private const String CatEnter = "[ENTER] FQOutlierTable";
        private const String CatFinish = "[FINISH] FQOutlierTable";
        private PresentationState m_state = null;
        private EditMethodState m_methodState;
        private MethodEditTaskMode m_currentTask;
        private System.ComponentModel.IContainer components;
        private FQOutlierTableGridControl m_grid;
        #endregion

        #region Constructors and Destructors
        public FQOutlierTable()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
            this.InitializeComponent();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }

        ~FQOutlierTable()
        {
        }

        #endregion
        #region Public Methods
        /// <summary>
        /// The state must not be null, since its EditMethodState is read at once, and that method
        /// state must not be null either, because the event subscription below goes through it.
        /// </summary>
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_methodState = state.EditMethodState;
            m_grid.SetPresentationState(state);
            // The handler stays attached until Dispose removes it. Removing it with a new delegate
            // works because delegates compare equal by target and method.
            m_methodState.EditMethodTaskChangeInfo += new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(this.OnEditMethodTaskChangeInfo);
        }

        public GridControlBase GridControl
        {
            get
            { return m_grid; }
        }

        public void SetToolbarsManager(Agilent.MassMelvavelmetry.Icpms.ToolbarsManagerBase toolbarsMgr)
        {
            m_grid.ToolbarsManager = toolbarsMgr;
        }
        #endregion

        #region Public Methods- ClearSelection
        /// <summary>
        /// Empties the grid's selected cells, columns and rows. Each is skipped when the grid or
        /// its selection is null, or when that collection is already empty.
        /// </summary>
        public void ClearSelection()
        {
            if (null != m_grid)
            {
                if (null != m_grid.Selected)
                {
                    if (0 != m_grid.Selected.Cells.Count)
                        m_grid.Selected.Cells.Clear();
                    if (0 != m_grid.Selected.Columns.Count)
                        m_grid.Selected.Columns.Clear();
                    if (0 != m_grid.Selected.Rows.Count)
                        m_grid.Selected.Rows.Clear();
                }
            }
        }
        #endregion

        #region Private Methods
        private void OnEditMethodTaskChangeInfo(Object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnEditMethodTaskChangeInfo", CatEnter);

            // The wait cursor is only ever turned off here, and only for Done. Every other mode
            // leaves it as it is.
            if ((e.NewMethodEditTaskMode == MethodEditTaskMode.Done) && this.UseWaitCursor)
            {
                this.UseWaitCursor = false;
            }

            m_currentTask = e.NewMethodEditTaskMode;

            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnMethodTaskChangeInfo", CatFinish);
        }

        #endregion

        #region Dispose

        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                if (null != m_state)
                {
                    m_state = null;
                }

                // Unsubscribing releases the method state's reference to this control, so a
                // disposed control no longer receives task-change notifications.
                if (null != m_methodState)
                {
                    m_methodState.EditMethodTaskChangeInfo -= new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(this.OnEditMethodTaskChangeInfo);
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

        #region Component Designer generated code
        /// <summary>
        /// Builds the single hosted grid. Its layout values come from the control's resources, and
        /// the control is named after CatBase.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FQOutlierTable));
            this.m_grid = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQOutlierTableGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            resources.ApplyResources(this.m_grid, "m_grid");
            this.m_grid.Exporting = false;
            this.m_grid.Name = "m_grid";
            // 
            // FQOutlierTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grid);
            this.Name = CatBase;
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
