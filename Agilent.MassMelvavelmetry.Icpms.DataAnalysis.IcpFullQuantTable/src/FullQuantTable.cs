using System;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Full quant parameters of the method: the batch-wide settings above, the analytes with their
    /// calibration levels in the middle and the internal standards below, each in its own full
    /// quant grid. The analyte grid shows the tune step(s) of TuneStepFilterInfo.
    /// </summary>
    public class FullQuantTable : UserControl
    {
        private const string CatBase = "FullQuantTable";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        private FullQuantTableGridControl m_batchGrid;
        private FullQuantTableGridControl m_targetCompoundGrid;
        private FullQuantTableGridControl m_istdGrid;
        private TuneStepFilterInfo m_tuneStepFilterInfo = new TuneStepFilterInfo(TuneStepFilterType.All, -1);

        public FullQuantTable()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Constructor", CatEnter);
            InitializeComponent();
            m_batchGrid.SetDefaultBehavior();
            m_targetCompoundGrid.SetDefaultBehavior();
            m_istdGrid.SetDefaultBehavior();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - Constructor", CatFinish);
        }

        private void InitializeComponent()
        {
            m_batchGrid = new FullQuantTableGridControl(FQTableViewMode.FQBatch);
            m_targetCompoundGrid = new FullQuantTableGridControl(FQTableViewMode.FQTargetCompound);
            m_istdGrid = new FullQuantTableGridControl(FQTableViewMode.FQIstd);
            SuspendLayout();
            m_batchGrid.Name = "m_batchGrid";
            m_batchGrid.Dock = DockStyle.Top;
            m_batchGrid.Height = 60;
            m_istdGrid.Name = "m_istdGrid";
            m_istdGrid.Dock = DockStyle.Bottom;
            m_istdGrid.Height = 80;
            m_targetCompoundGrid.Name = "m_targetCompoundGrid";
            m_targetCompoundGrid.Dock = DockStyle.Fill;
            m_targetCompoundGrid.BeforeSelectChange += new BeforeSelectChangeEventHandler(m_targetCompoundGrid.OnInformMethodNavigateChange);
            Controls.Add(m_targetCompoundGrid);
            Controls.Add(m_istdGrid);
            Controls.Add(m_batchGrid);
            Name = CatBase;
            ResumeLayout(false);
        }

        public void SetPresentationState(PresentationState state)
        {
            m_batchGrid.SetPresentationState(state);
            m_targetCompoundGrid.SetPresentationState(state);
            m_istdGrid.SetPresentationState(state);
        }

        public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
        {
            m_batchGrid.ToolbarsManager = toolbarsMgr;
            m_targetCompoundGrid.ToolbarsManager = toolbarsMgr;
            m_istdGrid.ToolbarsManager = toolbarsMgr;
        }

        /// <summary>
        /// The grid that has the focus, or null when none of the three has it.
        /// </summary>
        public GridControlBase GridControl
        {
            get
            {
                Control control = ActiveControl;
                if (control == m_batchGrid || control == m_targetCompoundGrid || control == m_istdGrid)
                {
                    return (GridControlBase)control;
                }
                return null;
            }
        }

        /// <summary>
        /// The tune step(s) whose analytes the analyte grid shows; setting it filters the grid again.
        /// </summary>
        public TuneStepFilterInfo TuneStepFilterInfo
        {
            get { return m_tuneStepFilterInfo; }
            set
            {
                m_tuneStepFilterInfo = value ?? new TuneStepFilterInfo(TuneStepFilterType.All, -1);
                m_targetCompoundGrid.SetupFilters();
            }
        }

        public bool LockAnalyteColumns
        {
            get { return m_targetCompoundGrid.LockAnalyteColumns; }
            set { m_targetCompoundGrid.LockAnalyteColumns = value; }
        }

        public void FillDown()
        {
            FullQuantTableGridControl grid = GridControl as FullQuantTableGridControl;
            if (grid != null)
                grid.FillDown();
        }

        public bool CanFillDown
        {
            get
            {
                FullQuantTableGridControl grid = GridControl as FullQuantTableGridControl;
                return grid != null && grid.CanFillDown();
            }
        }

        public void FillAcross()
        {
            FullQuantTableGridControl grid = GridControl as FullQuantTableGridControl;
            if (grid != null)
                grid.FillAcross();
        }

        public bool CanFillAcross
        {
            get
            {
                FullQuantTableGridControl grid = GridControl as FullQuantTableGridControl;
                return grid != null && grid.CanFillAcross();
            }
        }

        public void AddCalibrationRow()
        {
            m_targetCompoundGrid.AddCalibrationRow();
        }

        public void DeleteCalibrationRow()
        {
            m_targetCompoundGrid.DeleteCalibrationRow();
        }

        public bool CanDeleteCalibrationRow
        {
            get { return m_targetCompoundGrid.CanDeleteCalibrationRow; }
        }

        public void ShowMultiplyConcDialog()
        {
            FullQuantTableGridControl grid = GridControl as FullQuantTableGridControl;
            if (grid != null)
                grid.ShowMutiplyConcDialog();
        }

        public bool CanMultiplyConcDialog
        {
            get
            {
                FullQuantTableGridControl grid = GridControl as FullQuantTableGridControl;
                return grid != null && grid.CanMultiplyConcDialog();
            }
        }

        public void ClearSelection()
        {
            foreach (FullQuantTableGridControl grid in new FullQuantTableGridControl[] { m_batchGrid, m_targetCompoundGrid, m_istdGrid })
            {
                if (grid.Selected == null)
                    continue;
                grid.Selected.Cells.Clear();
                grid.Selected.Columns.Clear();
                grid.Selected.Rows.Clear();
            }
        }
    }
}
