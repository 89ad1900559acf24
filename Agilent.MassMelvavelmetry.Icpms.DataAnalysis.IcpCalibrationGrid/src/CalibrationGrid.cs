/*
 * Hosts the calibration grid as a user control and can place a sample information grid above it in
 * a fixed horizontal split. SetDataNavigator binds the grids to the navigator and subscribes to
 * batch open and close, which show the table (when configured) and hide it; Shift+S and Shift+H do
 * the same from the keyboard. While the table is shown, column swaps and horizontal scrolling in
 * either grid are forwarded to the other, guarded by flags that stop the forwarded event from
 * bouncing back. The info grid's paint handler sizes the top pane to the height its size filter
 * reports. Print preview uses whichever grid has focus, while bitmap drawing and the reject option
 * go to the calibration grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class CalibrationGrid : UserControl
    {
        #region Low level methods
        /// <summary>
        /// SetDefaultBehavior runs after InitializeComponent because InitializeComponent is what
        /// creates m_grid.
        /// </summary>
        public CalibrationGrid()
        {
            InitializeComponent();
            m_grid.SetDefaultBehavior();
        }
        ~CalibrationGrid()
        {
        }
        #endregion

        #region Follow situation of the data navigator
        /// <summary>
        /// Must be called before the sample info table is shown, since ShowSampleInformationTable
        /// hands the stored navigator to the new grid. It also seeds m_isShowInfoTable from the
        /// configured sample info table setting.
        /// </summary>
        public void SetDataNavigator(DataNavigator navigator)
        {
            m_dataNavigator = navigator;
            this.m_grid.SetDataNavigator(navigator);
            m_dataNavigator.PresentationState.BatchOpenAccomplished += new EventHandler(OnBatchOpenAccomplished);
            m_dataNavigator.PresentationState.BatchFileClosed += new EventHandler(OnBatchFileClosed);
            this.m_isShowInfoTable = CalCurveConfiguration.SampleInfoTable;
        }
        #endregion
        #region Set ToolbarsManager
        internal ToolbarsManagerBase ToolbarsManager
        {
            get { return m_toolbarsManager; }
        }
        public void SetToolbarsManager(ToolbarsManagerBase manager)
        {
            m_toolbarsManager = manager;
        }
        #endregion
        #region Exposed properties
        /// <summary>
        /// Returns the grid that holds focus, for printing. With no active control it returns
        /// m_grid. When the splitter is active, it checks whether the info grid inside the top
        /// panel is focused and otherwise falls back to m_grid. An active control with any other
        /// name gives null.
        /// </summary>
        public GridControlBase GridControl
        {
            get
            {
                System.Windows.Forms.Control active = this.ActiveControl;
                if (active == null)
                {
                    if (null != m_grid)
                        return m_grid;
                    else
                        return null;
                }
                if (active.Name == null)
                    return null;
                switch (active.Name)
                {
                    case "m_grid":
                        return m_grid;
                    case "m_sampleInfoGrid":
                        return m_sampleInfoGrid;
                    case "m_splitter":
                        if (m_splitter.Panel1.Controls["m_sampleInfoGrid"].Focused)
                            return m_sampleInfoGrid;
                        else
                            return m_grid;
                }
                return null;
            }
        }
        #endregion
        #region Helpful method for printing
        public void PrintPreview()
        {
            CalibPrintUtils.PrintPreviewGrid(GridControl);
        }
        public bool ApplyRjctToAllSamples
        {
            get { return m_grid.ApplyRjctToAllSamples; }
            set { m_grid.ApplyRjctToAllSamples = value; }
        }
        #endregion
        #region SampleInfoTable
        /// <summary>
        /// A non-null m_splitter marks the table as already shown, so repeated calls do nothing.
        /// The calibration grid is taken out of this control and has column moving and swapping
        /// disabled. The two grids are cross-wired for column swaps, scrolling and paint, then
        /// docked into the two panels of a new splitter. The info grid shows no scrollbars; its
        /// horizontal position follows the calibration grid through the scroll handlers.
        /// </summary>
        public void ShowSampleInformationTable()
        {
            //do not initialize twice...
            if (null != m_splitter) return;
            
            try
            {
                this.SuspendLayout();

                m_sampleInfoGrid = new SampleInfoGridControl();
                ((System.ComponentModel.ISupportInitialize)(m_sampleInfoGrid)).BeginInit();
                m_sampleInfoGrid.Name = "m_sampleInfoGrid";
                m_sampleInfoGrid.Exporting = false;
                m_sampleInfoGrid.SetDefaultBehavior();
                m_sampleInfoGrid.SetDataNavigator(m_dataNavigator); ;
                // ColumnWidthSuitableFor runs only when m_isShowInfoTable is false: once with
                // m_grid before docking and once with null after the splitter is added.
                if(false == this.m_isShowInfoTable)
                    m_sampleInfoGrid.ColumnWidthSuitableFor(this.m_grid);

                this.Controls.Remove(this.m_grid);
                m_grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
                m_grid.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
                m_sampleInfoGrid.AfterColPosChanged += OnSampleInfoGridAfterColPosChanged;
                m_grid.AfterColPosChanged += OnCalibrationGridAfterColPosChanged;
                m_sampleInfoGrid.BeforeColRegionScroll += OnSampleInfoGridBeforeColRegionScroll;
                m_grid.BeforeColRegionScroll += OnCalibrationGridBeforeColRegionScroll;

                m_sampleInfoGrid.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.None;

                m_sampleInfoGrid.Paint += OnSampleInfoGridPaint;

                this.m_splitter = new System.Windows.Forms.SplitContainer();
                this.m_splitter.SuspendLayout();
                this.m_splitter.Name = "m_splitter";
                this.m_splitter.Dock = DockStyle.Fill;
                this.m_splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
                this.m_splitter.BorderStyle = BorderStyle.FixedSingle;
                this.m_splitter.IsSplitterFixed = true;
                this.m_splitter.Panel1.Controls.Add(this.m_sampleInfoGrid);
                this.m_splitter.Panel2.Controls.Add(this.m_grid);
                this.m_sampleInfoGrid.Dock = DockStyle.Fill;
                m_grid.Dock = DockStyle.Fill;
                this.Controls.Add(this.m_splitter);

                if (false == this.m_isShowInfoTable)
                    m_sampleInfoGrid.ColumnWidthSuitableFor(null);
                ((System.ComponentModel.ISupportInitialize)(m_sampleInfoGrid)).EndInit();
                this.m_splitter.ResumeLayout(false);
            }
            finally
            {
                this.ResumeLayout();
                // Set in finally, so the flag is true after any attempt to show the table, even
                // one that threw.
                m_isShowInfoTable = true;
            }
        }
        /// <summary>
        /// Reverses ShowSampleInformationTable. Handlers are removed, and m_grid is added back to
        /// this control before the splitter is disposed. Adding it here removes it from the
        /// splitter panel, which keeps it out of the splitter's disposal.
        /// </summary>
        public void HideSampleInfoTable()
        {
            if (null == m_splitter) return;

            try
            {
                this.SuspendLayout();
                m_sampleInfoGrid.AfterColPosChanged -= OnSampleInfoGridAfterColPosChanged;
                m_grid.AfterColPosChanged -= OnCalibrationGridAfterColPosChanged;
                m_sampleInfoGrid.BeforeColRegionScroll -= OnSampleInfoGridBeforeColRegionScroll;
                m_grid.BeforeColRegionScroll -= OnCalibrationGridBeforeColRegionScroll;
                m_sampleInfoGrid.Paint -= OnSampleInfoGridPaint;
                this.Controls.Remove(this.m_splitter);
                this.Controls.Add(this.m_grid);
                m_grid.Dock = DockStyle.Fill;
                m_sampleInfoGrid.Dispose();
                m_sampleInfoGrid = null;
                this.m_splitter.Dispose();
                this.m_splitter = null;
            }
            finally
            {
                this.ResumeLayout();
                m_isShowInfoTable = false;
            }
        }
        /// <summary>
        /// True exactly while the splitter exists.
        /// </summary>
        public bool SampleInfoTableVisible { get { return (null != m_splitter); } }
        #region switch columns and scrolling method
        /// <summary>
        /// Only swaps are forwarded. m_colPosChanging is set while the other grid applies the swap,
        /// so the event that grid raises in turn returns at once instead of forwarding back. The
        /// finally block clears the flag even if forwarding throws.
        /// </summary>
        private void OnCalibrationGridAfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            if (this.m_colPosChanging)
                return;
            if (e.PosChanged == PosChanged.Swapped)
            {
                try
                {
                    this.m_colPosChanging = true;
                    this.m_sampleInfoGrid.OnAfterColPosChanged(sender, e);
                }
                finally
                {
                    this.m_colPosChanging = false;
                }
            }
        }
        /// <summary>
        /// Same as the calibration grid handler but in the other direction, and also ignored while
        /// the info grid reports IsSmapleInfoTableInit.
        /// </summary>
        private void OnSampleInfoGridAfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            if (null != this.m_sampleInfoGrid && this.m_sampleInfoGrid.IsSmapleInfoTableInit)
                return;
            if (this.m_colPosChanging)
                return;
            if (e.PosChanged == PosChanged.Swapped)
            {
                try
                {
                    this.m_colPosChanging = true;
                    this.m_grid.OnAfterColPosChanged(sender, e);
                }
                finally
                {
                    this.m_colPosChanging = false;
                }
            }
        }

        /// <summary>
        /// Mirrors a horizontal scroll of the calibration grid onto the info grid;
        /// m_colRegionScrollChanging blocks the echo coming back from the info grid.
        /// </summary>
        private void OnCalibrationGridBeforeColRegionScroll(object sender, BeforeColRegionScrollEventArgs e)
        {
            if (this.m_colRegionScrollChanging)
                return;
            try
            {
                this.m_colRegionScrollChanging = true;
                this.m_sampleInfoGrid.OnBeforeColRegionScroll(sender, e);
            }
            finally
            {
                this.m_colRegionScrollChanging = false;
            }
        }
        private void OnSampleInfoGridBeforeColRegionScroll(object sender, BeforeColRegionScrollEventArgs e)
        {
            if (null != this.m_sampleInfoGrid && this.m_sampleInfoGrid.IsSmapleInfoTableInit)
                return;

            if (this.m_colRegionScrollChanging)
                return;
            try
            {
                this.m_colRegionScrollChanging = true;
                this.m_grid.OnBeforeColRegionScroll(sender, e);
            }
            finally
            {
                this.m_colRegionScrollChanging = false;
            }
        }
        /// <summary>
        /// Shift+H hides the table and Shift+S shows it; each acts only when the table is in the
        /// opposite state.
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift && e.KeyCode == Keys.H && this.SampleInfoTableVisible)
            {
                this.HideSampleInfoTable();
            }
            if (e.Shift && e.KeyCode == Keys.S && !this.SampleInfoTableVisible)
            {
                this.ShowSampleInformationTable();
            }
        }
        #endregion
        /// <summary>
        /// Resizes the top pane to the height reported by the info grid's SizeCalcFilter, but only
        /// when that height differs from the splitter distance and fits above the bottom panel's
        /// minimum. Example: a splitter height of 400, Panel2MinSize 25 and SplitterWidth 4 leave
        /// 371. A filter height of 120 then sets Panel1MinSize and SplitterDistance to 120, while a
        /// height of 380 is skipped.
        /// </summary>
        private void OnSampleInfoGridPaint(object sender, PaintEventArgs e)
        {
            try
            {
                this.SuspendLayout();
                SizeCalcFilter sizeCalcFilter = m_sampleInfoGrid.CreationFilter as SizeCalcFilter;
                if (null != sizeCalcFilter && m_splitter.SplitterDistance != sizeCalcFilter.Height && m_splitter.Height - m_splitter.Panel2MinSize - m_splitter.SplitterWidth >= sizeCalcFilter.Height)
                {
                    this.m_splitter.Panel1MinSize = sizeCalcFilter.Height;
                    this.m_splitter.SplitterDistance = sizeCalcFilter.Height;
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        #endregion
        #region For sample info table
        /// <summary>
        /// Shows the table after a batch opens only when configuration asks for it and it is not
        /// already visible.
        /// </summary>
        private void OnBatchOpenAccomplished(object sender, EventArgs e)
        {
            if (CalCurveConfiguration.SampleInfoTable && false == this.SampleInfoTableVisible)
                this.ShowSampleInformationTable();
        }
        private void OnBatchFileClosed(object sender, EventArgs e)
        {
            if (this.SampleInfoTableVisible)
                this.HideSampleInfoTable();
        }
        #endregion
        #region drawGrid
        /// <summary>
        /// Passes drawWidth on to the calibration grid between the navigator's begin and end calls.
        /// The end call is in finally, so it runs even when drawing throws.
        /// </summary>
        public Bitmap DrawGrid(DataNavigator dataNavigator, int drawWidth)
        {
            try
            {
                dataNavigator.BeginPrinCalInfoBitmapCreation();
                return m_grid.DrawGrid(dataNavigator, drawWidth);
            }
            finally
            {
                dataNavigator.EndPrintCalInfoBitmapCreation();
            }
        }
        #endregion

        #region Dispose method and member variables
        /// <summary>
        /// Detaches from the navigator's presentation state events so the navigator's handler lists
        /// no longer reference this control, then lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != m_toolbarsManager)
                    m_toolbarsManager = null;

                if (null != m_dataNavigator)
                {
                    m_dataNavigator.PresentationState.BatchOpenAccomplished -= OnBatchOpenAccomplished;
                    m_dataNavigator.PresentationState.BatchFileClosed -= OnBatchFileClosed;
                    m_dataNavigator = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Besides layout, wires m_grid's BeforeSelectChange to its own
        /// OnInformNavigateCalLevelChange and its KeyDown to OnGridKeyDown for the show and hide
        /// shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationGrid));
            this.m_grid = new CalibrationGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grid
            // 
            this.m_grid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            resources.ApplyResources(this.m_grid, "m_grid");
            this.m_grid.Exporting = false;
            this.m_grid.Name = "m_grid";
            this.m_grid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.m_grid.OnInformNavigateCalLevelChange);
            this.m_grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            // 
            // CalibrationGrid
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_grid);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CalibrationGrid";
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private CalibrationGridControl m_grid;
        private DataNavigator m_dataNavigator;
        private ToolbarsManagerBase m_toolbarsManager;
        private SampleInfoGridControl m_sampleInfoGrid;
        private System.Windows.Forms.SplitContainer m_splitter;
        /// <summary>
        /// Reentrancy guard for forwarding column swaps between the two grids.
        /// </summary>
        private bool m_colPosChanging;
        /// <summary>
        /// True while the table is treated as shown: seeded from configuration, set after showing
        /// and cleared after hiding. When it is false, showing the table also runs
        /// ColumnWidthSuitableFor.
        /// </summary>
        private bool m_isShowInfoTable;
        /// <summary>
        /// Reentrancy guard for forwarding column region scrolls between the two grids.
        /// </summary>
        private bool m_colRegionScrollChanging;

        internal const int RowSelectorWidth = 20;
    }
}
