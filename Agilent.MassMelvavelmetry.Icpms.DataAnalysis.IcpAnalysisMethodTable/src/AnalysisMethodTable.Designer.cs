using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;


using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Contains AnalysisMethodGrid, ReportTemplateGrid and BatchReportTemplateGrid.
    /// </summary>
    public class AnalysisMethodTable : UserControl
    {
        #region Private members
        private const string CatBase = "AnalysisMethodTable";
        /// <summary>
        /// Logging constants.
        /// </summary>
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        private const int AnalysisMethodTableWidth = 370;
        private const int TemplateTableWidth = 320;
        private const int TableMargin = 3;
        internal const int ReportCardSettingsWidth = 317;

        /// <summary>
        /// Presentation state.
        /// </summary>    
        private PresentationState m_state;
        /// <summary>
        /// Represents current state of cell activating.
        /// Used to avoid deadlock.
        /// </summary>
        private bool m_reportTemplateActivating = false;
        private bool m_analysisActivating = false;
        private bool m_batchReportTemplateActivating = false;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AnalysisMethodTable()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
            InitializeComponent();
            SetUpControls();
            // Disable selection highlighting for mouse down on this control.
            m_analysisMethodGrid.SetDefaultBehavior();
            m_reportTemplateGrid.SetDefaultBehavior();
            m_batchReportTemplateGrid.SetDefaultBehavior();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }

        #endregion Constructor

        #region Disposable

        /// <summary>
        /// Destructor.
        /// </summary>
        ~AnalysisMethodTable()
        {
        }
        #endregion Disposable

        #region Public method

        /// <summary>
        /// Makes state available to all table controls.
        /// </summary>
        /// <param name="state">Presentation state.</param>
        public void SetPresentationState( PresentationState state )
        {
            m_state = state;
            m_analysisMethodGrid.SetPresentationState(state);
            m_reportTemplateGrid.SetPresentationState(state);
            m_batchReportTemplateGrid.SetPresentationState(state);
        }

        /// <summary>
        /// Sets focus to interference equation cell.
        /// </summary>
        public void EditInterferenceEquation()
        {
            if (m_analysisMethodGrid == null)
                return;
            
            m_analysisMethodGrid.EditInterferenceEquation();
        }
        /// <summary>
        /// Getters for Grid controls.
        /// </summary>
        public GridControlBase GridControl
        {
            get
            {
                Control control = ActiveControl;
                if( control == null )
                    return null;

                if( control.Name == null )
                    return null;

                GridControlBase gridBase = null;
                switch( control.Name )
                {
                    case "m_analysisMethodGrid":
                        gridBase = m_analysisMethodGrid;
                        break;

                    case "m_reportTemplateGrid":
                        gridBase = m_reportTemplateGrid;
                        break;

                    case "m_batchReportTemplateGrid":
                        gridBase = m_batchReportTemplateGrid;
                        break;
                }
                return gridBase;
            }
        }

        /// <summary>
        /// Advised ToolbarManager into AnalysisMethodGridControl.
        /// </summary>
        /// <param name="toolbarsMgr">A implined ToolbarManager class.</param>
        public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
        {
            m_analysisMethodGrid.ToolbarsManager = toolbarsMgr;
            m_reportTemplateGrid.ToolbarsManager = toolbarsMgr;
            m_batchReportTemplateGrid.ToolbarsManager = toolbarsMgr;
        }

        /// <summary>
        /// Check whether specific analysis mode is checked or not.
        /// Return false if Analysis Mehtod table doesn't have selected
        /// analysis mode.
        /// </summary>
        /// <param name="analysisMode"></param>
        /// <returns></returns>
        public bool CheckedAnalysisMode(EnabledAnalysisMethodsXmlItems analysisMode)
        {
            if (m_analysisMethodGrid == null)
                return false;

            return m_analysisMethodGrid.CheckedAnalysisMode(analysisMode);
        }

        #endregion

        #region Private method

        /// <summary>
        /// UI event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSetControlsChange(object sender, System.EventArgs e)
        {
            SetUpControls();
        }

        /// <summary>
        /// Setup three control.
        /// </summary>
        private void SetUpControls()
        {
            m_analysisMethodGrid.Location = new Point(0, 0);
            m_analysisMethodGrid.Size = new Size(AnalysisMethodTableWidth, this.Size.Height);

            int newPosition = AnalysisMethodTableWidth+TableMargin;
            m_reportTemplateGrid.Location = new Point(newPosition, 0);
            m_reportTemplateGrid.Size = new Size(TemplateTableWidth, this.Size.Height);
            newPosition += TemplateTableWidth + TableMargin;

            m_batchReportTemplateGrid.Location = new Point( newPosition, 0 );
            m_batchReportTemplateGrid.Size = new Size(TemplateTableWidth, this.Size.Height);
        }

        /// <summary>
        /// Clear selection of all 3 GridControls.
        /// </summary>
        public void ClearSelection()
        {
            if ((m_analysisMethodGrid != null) && (m_analysisMethodGrid.Selected != null))
            {
                if (m_analysisMethodGrid.Selected.Cells.Count != 0)
                    m_analysisMethodGrid.Selected.Cells.Clear();

                if (m_analysisMethodGrid.Selected.Columns.Count != 0)
                    m_analysisMethodGrid.Selected.Columns.Clear();

                if (m_analysisMethodGrid.Selected.Rows.Count != 0)
                    m_analysisMethodGrid.Selected.Rows.Clear();
            }

            if ((m_reportTemplateGrid != null) && (m_reportTemplateGrid.Selected != null))
            {
                if (m_reportTemplateGrid.Selected.Cells.Count != 0)
                    m_reportTemplateGrid.Selected.Cells.Clear();

                if (m_reportTemplateGrid.Selected.Columns.Count != 0)
                    m_reportTemplateGrid.Selected.Columns.Clear();

                if (m_reportTemplateGrid.Selected.Rows.Count != 0)
                    m_reportTemplateGrid.Selected.Rows.Clear();
            }

            if ((m_batchReportTemplateGrid != null) && (m_batchReportTemplateGrid.Selected != null))
            {
                if (m_batchReportTemplateGrid.Selected.Cells.Count != 0)
                    m_batchReportTemplateGrid.Selected.Cells.Clear();

                if (m_batchReportTemplateGrid.Selected.Columns.Count != 0)
                    m_batchReportTemplateGrid.Selected.Columns.Clear();

                if (m_batchReportTemplateGrid.Selected.Rows.Count != 0)
                    m_batchReportTemplateGrid.Selected.Rows.Clear();
            }
        }

        /// <summary>
        /// Catch event whenever user clicks report template.  Sync
        /// active cells in the other two GridControls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportTemplateGridAfterSelectChange( object sender, AfterSelectChangeEventArgs e )
        {
            if (e.Type == typeof(UltraGridCell))
            {
                OnReportTemplateGridAfterCellActivate(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Catch event whenever user clicks batch report template.  Sync
        /// active cells in the other two GridControls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchReportTemplateGridAfterSelectChange( object sender, AfterSelectChangeEventArgs e )
        {
            if (e.Type == typeof(UltraGridCell))
            {
                OnBatchReportTemplateGridAfterCellActivate(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Catch event whenever user clicks Analysis Method grid.  Sync
        /// active cells in the other two GridControls.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAnalysisMethodGridAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (e.Type == typeof(UltraGridCell))
            {
                OnAnalysisMethodGridAfterCellActivate(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Catched active cell change from report template.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportTemplateGridAfterCellActivate(object sender, EventArgs e)
        {
            // Avoid deadlock when two UI events are generating.
            if (m_analysisActivating || m_batchReportTemplateActivating )
            {
                return;
            }

            try
            {
                m_reportTemplateActivating = true;

                if ((m_analysisMethodGrid.DisplayLayout == null) ||
                    (m_batchReportTemplateGrid.DisplayLayout == null))
                {
                    return;
                }

                if ((m_analysisMethodGrid.DisplayLayout.Rows.Count != 1) ||
                     (m_batchReportTemplateGrid.DisplayLayout.Rows.Count != 1))
                {
                    throw new UIException();
                }                

                UltraGridRow analysisMethodRow = m_analysisMethodGrid.DisplayLayout.Rows[0];
                UltraGridCell analysisMethodCell = null;
                m_analysisMethodGrid.Selected.Cells.Clear();
                m_analysisMethodGrid.Selected.Columns.Clear();
                m_analysisMethodGrid.Selected.Rows.Clear();

                UltraGridRow outputFileRow = m_batchReportTemplateGrid.DisplayLayout.Rows[0];
                UltraGridCell ouputFileCell = null;
                m_batchReportTemplateGrid.Selected.Cells.Clear();
                m_batchReportTemplateGrid.Selected.Columns.Clear();
                m_batchReportTemplateGrid.Selected.Rows.Clear();

                AnalysisKey key = ((AnalysisMethodGridControl)sender).CurerntAnalysisKey;
                switch (key)
                {
                    case AnalysisKey.FQ:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.FullQuantAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString()];
                        break;
                    case AnalysisKey.QC:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString()];
                        ouputFileCell = outputFileRow.Cells[BatchReportTemplateXmlItems.BatchQCReportTemplate.ToString()];
                        break;
                    case AnalysisKey.SQ:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[BatchReportTemplateXmlItems.BatchSQReportTemplate.ToString()];
                        break;
                    case AnalysisKey.IR:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[BatchReportTemplateXmlItems.BatchIRReportTemplate.ToString()];
                        break;
                    case AnalysisKey.ID:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[BatchReportTemplateXmlItems.BatchIDReportTemplate.ToString()];
                        break;
                }
                
                if (analysisMethodCell != null)
                {
                    analysisMethodCell.Selected = true;
                    analysisMethodCell.Activated = true;
                }
                if (ouputFileCell != null)
                {
                    ouputFileCell.Selected = true;
                    ouputFileCell.Activated = true;
                }

                m_analysisMethodGrid.Invalidate();
                m_batchReportTemplateGrid.Invalidate();
            }
            catch (System.Exception ex)
            {
                Debug.Fail("AnalisMethodTable.OnReportTemplateGridAfterCellActivate: caught exception = " + ex.ToString());
            }
            finally
            {
                m_reportTemplateActivating = false;
            }
        }


        /// <summary>
        /// Catched active cell change from batch report template.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchReportTemplateGridAfterCellActivate(object sender, EventArgs e)
        {
            // Avoid deadlock when two UI events are generating.
            if (m_analysisActivating || m_reportTemplateActivating)
            {
                return;
            }

            try
            {
                m_batchReportTemplateActivating = true;

                if ((m_analysisMethodGrid.DisplayLayout == null) ||
                    (m_reportTemplateGrid.DisplayLayout == null))
                {
                    return;
                }

                if ((m_analysisMethodGrid.DisplayLayout.Rows.Count != 1) ||
                    (m_reportTemplateGrid.DisplayLayout.Rows.Count != 1))
                {
                    throw new UIException();
                }

                UltraGridRow analysisMethodRow = m_analysisMethodGrid.DisplayLayout.Rows[0];
                UltraGridCell analysisMethodCell = null;
                m_analysisMethodGrid.Selected.Cells.Clear();
                m_analysisMethodGrid.Selected.Columns.Clear();
                m_analysisMethodGrid.Selected.Rows.Clear();

                UltraGridRow outputFileRow = m_reportTemplateGrid.DisplayLayout.Rows[0];
                UltraGridCell ouputFileCell = null;
                m_reportTemplateGrid.Selected.Cells.Clear();
                m_reportTemplateGrid.Selected.Columns.Clear();
                m_reportTemplateGrid.Selected.Rows.Clear();

                AnalysisKey key = ((AnalysisMethodGridControl)sender).CurerntAnalysisKey;
                switch (key)
                {
                    case AnalysisKey.FQ:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.FullQuantAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.FQReportTemplate.ToString()];
                        break;
                    case AnalysisKey.QC:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.QcCheckOnFullQuant.ToString()];
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.QCReportTemplate.ToString()];
                        break;
                    case AnalysisKey.SQ:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.SemiQuantAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.SQReportTemplate.ToString()];
                        break;
                    case AnalysisKey.IR:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.IsotopeRatioAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.IRReportTemplate.ToString()];
                        break;
                    case AnalysisKey.ID:
                        analysisMethodCell = analysisMethodRow.Cells[EnabledAnalysisMethodsXmlItems.IsotopeDilutionAnalysis.ToString()];
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.IDReportTemplate.ToString()];
                        break;
                }

                if (analysisMethodCell != null)
                {
                    analysisMethodCell.Selected = true;
                    analysisMethodCell.Activated = true;
                }
                if (ouputFileCell != null)
                {
                    ouputFileCell.Selected = true;
                    ouputFileCell.Activated = true;
                }

                m_analysisMethodGrid.Invalidate();
                m_reportTemplateGrid.Invalidate();
            }
            catch (System.Exception ex)
            {
                Debug.Fail("AnalisMethodTable.OnBatchReportTemplateGridAfterCellActivate: caught exception = " + ex.ToString());
            }
            finally
            {
                m_batchReportTemplateActivating = false;
            }
        }

        /// <summary>
        /// Catched active cell change from Analysis Method Grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAnalysisMethodGridAfterCellActivate(object sender, EventArgs e)
        {
            // Avoid deadlock
            if (m_reportTemplateActivating || m_batchReportTemplateActivating)
            {
                return;
            }

            try
            {
                m_analysisActivating = true;

                if ((m_reportTemplateGrid.DisplayLayout == null) ||
                    (m_batchReportTemplateGrid.DisplayLayout == null))
                {
                    return;
                }
                
                if ((m_reportTemplateGrid.DisplayLayout.Rows.Count != 1) ||
                    (m_batchReportTemplateGrid.DisplayLayout.Rows.Count != 1))
                {
                    throw new UIException();
                }

                UltraGridRow outputFileRow = m_reportTemplateGrid.DisplayLayout.Rows[0];
                UltraGridCell ouputFileCell = null;
                m_reportTemplateGrid.Selected.Cells.Clear();
                m_reportTemplateGrid.Selected.Columns.Clear();
                m_reportTemplateGrid.Selected.Rows.Clear();

                UltraGridRow batchRow = m_batchReportTemplateGrid.DisplayLayout.Rows[0];
                UltraGridCell batchCell = null;
                m_batchReportTemplateGrid.Selected.Cells.Clear();
                m_batchReportTemplateGrid.Selected.Columns.Clear();
                m_batchReportTemplateGrid.Selected.Rows.Clear();

                switch (m_analysisMethodGrid.CurerntAnalysisKey)
                {
                    case AnalysisKey.FQ:
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.FQReportTemplate.ToString()];
                        batchCell = batchRow.Cells[BatchReportTemplateXmlItems.BatchFQReportTemplate.ToString()];
                        break;
                    case AnalysisKey.QC:
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.QCReportTemplate.ToString()];
                        batchCell = batchRow.Cells[BatchReportTemplateXmlItems.BatchQCReportTemplate.ToString()];
                        break;
                    case AnalysisKey.SQ:
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.SQReportTemplate.ToString()];
                        batchCell = batchRow.Cells[BatchReportTemplateXmlItems.BatchSQReportTemplate.ToString()];
                        break;
                    case AnalysisKey.IR:
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.IRReportTemplate.ToString()];
                        batchCell = batchRow.Cells[BatchReportTemplateXmlItems.BatchIRReportTemplate.ToString()];
                        break;
                    case AnalysisKey.ID:
                        ouputFileCell = outputFileRow.Cells[ReportTemplateXmlItems.IDReportTemplate.ToString()];
                        batchCell = batchRow.Cells[BatchReportTemplateXmlItems.BatchIDReportTemplate.ToString()];
                        break;
                }
                
                if (ouputFileCell != null)
                {
                    ouputFileCell.Selected = true;
                    ouputFileCell.Activated = true;
                }
                if (batchCell != null)
                {
                    batchCell.Selected = true;
                    batchCell.Activated = true;
                }

                m_reportTemplateGrid.Invalidate();
                m_batchReportTemplateGrid.Invalidate();
            }
            catch (System.Exception ex)
            {
                Debug.Fail("AnalisMethodTable.OnAnalysisMethodGridAfterCellActivate: caught exception = " + ex.ToString());
            }
            finally
            {
                m_analysisActivating = false;
            }
        }
        #endregion Private method

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisMethodTable));
            this.m_analysisMethodGrid = new AnalysisMethodGridControl(AnalysisMethodTableViewMode.AnalysisMethod);
            this.m_reportTemplateGrid = new AnalysisMethodGridControl(AnalysisMethodTableViewMode.ReportTemplate);
            this.m_batchReportTemplateGrid = new AnalysisMethodGridControl(AnalysisMethodTableViewMode.BatchReportTemplate);
            ((System.ComponentModel.ISupportInitialize)(this.m_analysisMethodGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_reportTemplateGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_batchReportTemplateGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_analysisMethodGrid
            // 
            this.m_analysisMethodGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.m_analysisMethodGrid.Exporting = false;
            resources.ApplyResources(this.m_analysisMethodGrid, "m_analysisMethodGrid");
            this.m_analysisMethodGrid.Name = "m_analysisMethodGrid";
            this.m_analysisMethodGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.OnAnalysisMethodGridAfterSelectChange);
            // 
            // m_reportTemplateGrid
            // 
            this.m_reportTemplateGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.m_reportTemplateGrid.Exporting = false;
            resources.ApplyResources(this.m_reportTemplateGrid, "m_reportTemplateGrid");
            this.m_reportTemplateGrid.Name = "m_reportTemplateGrid";
            this.m_reportTemplateGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.OnReportTemplateGridAfterSelectChange);
            // 
            // m_batchReportTemplateGrid
            // 
            this.m_batchReportTemplateGrid.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.m_batchReportTemplateGrid.Exporting = false;
            resources.ApplyResources(this.m_batchReportTemplateGrid, "m_batchReportTemplateGrid");
            this.m_batchReportTemplateGrid.Name = "m_batchReportTemplateGrid";
            this.m_batchReportTemplateGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.OnBatchReportTemplateGridAfterSelectChange);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_analysisMethodGrid);
            this.Controls.Add(this.m_reportTemplateGrid);
            this.Controls.Add(this.m_batchReportTemplateGrid);
            this.Name = CatBase;
            this.SizeChanged += new System.EventHandler(this.OnSetControlsChange);
            ((System.ComponentModel.ISupportInitialize)(this.m_analysisMethodGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_reportTemplateGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_batchReportTemplateGrid)).EndInit();
            this.ResumeLayout(false);
        }

        private IContainer components;
        private AnalysisMethodGridControl m_analysisMethodGrid;
        private AnalysisMethodGridControl m_reportTemplateGrid;
        private AnalysisMethodGridControl m_batchReportTemplateGrid;
        #endregion

    }
}
