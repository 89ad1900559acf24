/*
 * Ties a UI state and a string pane key to a pane docked in the main form's UltraDockManager.
 * Visibility and activation look up the DockableControlPane by that key on every call and quietly
 * do nothing when it is missing. The same key scopes the pane's toolbars. Subclasses supply copy,
 * paste, delete and printing. PlotControlPaneBase implements printing and plot export on top of a
 * PlotControl that each subclass supplies.
 */
using System;

using Infragistics.Win.UltraWinDock;
using Agilent.MassMelvavelmetry.GUI.Plot;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Base class for the panes.
	/// </summary>
	public abstract class PaneBase : MarshalByRefObject, IPane
	{
        #region Member Variables
        private UiStateImpl m_uiState;
        /// <summary>
        /// Key used both to find the docked pane and to scope toolbar lookups; it must match a key
        /// registered with the dock manager and toolbars manager.
        /// </summary>
        private string      m_paneKey;
        #endregion

        #region Constructor
        protected PaneBase( UiStateImpl uiState, string paneKey )
		{
            m_uiState = uiState;
            m_paneKey = paneKey;
		}
        #endregion

        #region Destructor
        /// <summary>
        /// Finalizer path: calls Dispose(false), so overrides can tell it apart from an explicit
        /// Dispose.
        /// </summary>
        ~PaneBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
           Dispose(true);
           GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false from the finalizer; the base
        /// implementation does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion

        #region Properties

        protected UiStateImpl UIState
        {
            get { return m_uiState; }
        }
        protected string PaneKey
        {
            get { return m_paneKey; }
        }
        /// <summary>DockableControlPane associated with this pane, null if not available</summary>
        protected DockableControlPane DockableControlPane
        {
            // Checks Exists before indexing ControlPanes. Null when the main form has no dock
            // manager or no pane is registered under this key.
            get {
                UltraDockManager dockManager = m_uiState.MainForm.DockManager;
                if ( dockManager != null && dockManager.ControlPanes.Exists( m_paneKey ) )
                {
                    return dockManager.ControlPanes[m_paneKey];
                }
                return null;
            }
        }

        // access to dataNavigator, typically for selected samples and selected calibration

        protected DataNavigator DataNavigator
        {
            get { return m_uiState.MainForm.DataNavigator; }
        }
        protected Icpms.ToolbarsManagerBase ToolbarsManager
        {
            get { return m_uiState.MainForm.ToolbarsManager; }
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// Toolbar ids are resolved within this pane's key, so the same id under another pane is a
        /// different toolbar.
        /// </summary>
        public Agilent.MassMelvavelmetry.Icpms.IToolbar GetToolbar(string id)
        {
            return ToolbarsManager.GetToolbar(m_paneKey, id);
        }
        public string[] GetToolbarIds()
        {
            return ToolbarsManager.GetToolbarIds(m_paneKey);
        }

        /// <summary>
        /// Maps onto the docked pane's Closed flag, inverted. With no docked pane the getter
        /// reports false and the setter ignores the value.
        /// </summary>
        public bool Visible
        {
            get
            {
                DockableControlPane dockableControlPane = this.DockableControlPane;
                if (dockableControlPane == null) return false;
                return !dockableControlPane.Closed; 
            }
            set
            {
                DockableControlPane dockableControlPane = this.DockableControlPane;
                if (dockableControlPane != null) dockableControlPane.Closed = !value; 
            }
        }

        public void Activate()
        {
            DockableControlPane dockableControlPane = this.DockableControlPane;
            if (dockableControlPane != null) dockableControlPane.Activate();
        }

        #endregion

        #region Copy and Delete

        public abstract bool CanCopy { get;}
        public abstract bool CanDelete { get;}
        public abstract bool CanPaste { get;}

        public abstract void Copy();
        public abstract void Delete();
        public abstract void Paste();

        #endregion

        #region  Printing

        public abstract bool CanPrint { get;}
        public abstract void PageSetup();
        public abstract void Print(bool displayDialog);
        public abstract void PrintPreview();
        #endregion
    }
    
    // base class for most (or all) plot control icpms panes

    internal abstract class PlotControlPaneBase : PaneBase, IPlotControlPane, IPane
    {
        internal PlotControlPaneBase( UiStateImpl uiState, string paneKey )
            : base( uiState, paneKey )
        { }

        #region Methods

        /// <summary>
        /// Always true here; each print action passes the subclass's PlotControl to PrintUtils.
        /// </summary>
        public override bool CanPrint { get { return true; } }
        public override void PageSetup()
        {
            PrintUtils.PageSetup(this.PlotControl);
        }

        public override void Print(bool displayDialog)
        {
            PrintUtils.PrintPlot(displayDialog, this.PlotControl);
        }

        public override void PrintPreview()
        {
            PrintUtils.PrintPreviewPlot(this.PlotControl);
        }

        /// <summary>
        /// A plot with no pane rows or no pane columns cannot be exported. For example, 1 row and 0
        /// columns gives false, and 2 rows and 3 columns gives true.
        /// </summary>
        public bool CanExport
        {
            get
            {
                PlotControl pc = this.PlotControl;
                if (pc == null) return false;
                if (pc.Panes.ColumnCount == 0 || pc.Panes.RowCount == 0)
                {
                    return false;
                }
                return true;
            }
        }

        public IExportPlotParameters CreateExportParameters()
        {
            return new ExportPlotParameters();
        }

        /// <summary>
        /// Builds a concrete ExportPlotParameters from the interface values, then exports the
        /// current PlotControl with it.
        /// </summary>
        public void Export(IExportPlotParameters parameters)
        {
            ExportPlotParameters p = new ExportPlotParameters(parameters);
            p.Export(this.PlotControl);
        }

        /// <summary>
        /// Maps the dialog's bool to a DialogResult: Cancel when there is no plot control or the
        /// dialog returns false, otherwise OK.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowExportDialog(IExportPlotParameters parameters)
        {
            if ( this.PlotControl == null )
                return System.Windows.Forms.DialogResult.Cancel;

            bool ok = ExportPlotDialog.ShowDialog(this.PlotControl, parameters);
            if ( ! ok )
            {
                return System.Windows.Forms.DialogResult.Cancel;
            }

            return System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Supplied by each subclass; printing, export and CanExport all act on whatever this
        /// returns at the time of the call.
        /// </summary>
        protected abstract PlotControl PlotControl { get;}
        public abstract bool CanAutoScale { get; }

        public abstract bool AutoScale { get; set; }
        public abstract void AutoScaleX();
        public abstract void AutoScaleY();
        #endregion
    }
}
