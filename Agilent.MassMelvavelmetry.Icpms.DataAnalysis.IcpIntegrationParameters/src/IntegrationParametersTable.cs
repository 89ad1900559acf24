/*
 * Hosts two integration grids side by side in a user control and keeps their layout in step with
 * the method's analysis mode, and configures the columns and groups those grids show.
 * IntegrationParametersTable creates both grids, wires the parameter grid's selection and
 * cell-activation events to the peak-list grid, and re-splits its width on resize or after method
 * import and attribute commands. SetPresentationState must be called before the control reacts to
 * commands or task changes, because only it subscribes to those events, and Dispose removes those
 * subscriptions. IntegrationTableConfig builds band and column settings for one grid, reading the
 * analysis mode and view mode from that grid whenever columns are updated.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{    
    /// <summary>
    /// A class that displays the Table dialog.
    /// </summary>
    public class IntegrationParametersTable : UserControl
    {
        #region const
        // Category string constants

        private const string CatBase = "IntegrationParametersTable";
        /// <summary>
        /// Enter and finish trace messages use these categories, so a trace listener can pair the
        /// start and end of each method by the shared base name.
        /// </summary>
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        #endregion

        #region Private fields

        /// <summary>
        /// Set by SetPresentationState and cleared in Dispose; OnCommandEnd reads the analysis mode
        /// through it.
        /// </summary>
        private PresentationState m_state;
        private EditMethodState m_methodState;
        private MethodEditTaskMode m_currentTask;
        /// <summary>
        /// Null until the first import or attribute command ends, so the constructor's first layout
        /// uses the non-Icp half-and-half split.
        /// </summary>
        private string analysisMode;

        private System.ComponentModel.IContainer components;
        private IntegrationTableGridControl m_integGrid;
        private IntegrationTableGridControl m_peakListGrid;

        #endregion


        #region Constructor


        /// <summary>
        /// Initializes a new instance of the IntegrationParametersTable.
        /// </summary>
        public IntegrationParametersTable()
        {
            Trace.WriteLineIf(IcpTraceSwitches.Details.TraceInfo, "Enter - Constructor", CatEnter);

            // InitializeComponent must run first because it creates both grids that SetUpControls
            // sizes and SetDefaultBehavior configures.
            InitializeComponent();
            SetUpControls();

            m_integGrid.SetDefaultBehavior();
            m_peakListGrid.SetDefaultBehavior();

            Trace.WriteLineIf(IcpTraceSwitches.Details.TraceInfo, "Finish - Constructor", CatFinish);
        }

        ~IntegrationParametersTable()
        {

        }

        #endregion

        /// <summary>
        /// Requires a non-null state whose EditMethodState is also non-null. Each call adds another
        /// handler to both events, and Dispose removes one handler from each.
        /// </summary>
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
            m_methodState = state.EditMethodState;

            m_integGrid.SetPresentationState(state);
            m_peakListGrid.SetPresentationState(state);

            // Lets the layout follow the analysis mode once an import or attribute command
            // finishes.
            m_state.Context.CommandEnd += OnCommandEnd;          

            // handle method state change
            m_methodState.EditMethodTaskChangeInfo += OnEditMethodTaskChangeInfo;
        }

        #region IC3GridControlBase
        /// <summary>
        /// Gets the GridControlBase that is displayd in the tabbedControl.
        /// </summary>
        public GridControlBase GridControl
        {
            get
            {
                // Picks the grid by the focused child's Name, which InitializeComponent sets to
                // the field names matched below. Returns null when nothing has focus or when focus
                // is on another child.
                Control current = this.ActiveControl; //test for focus
                //no control on focus
                if (null == current) return null;
                if (null == current.Name) return null;
                GridControlBase grid = null;
                switch (current.Name)
                {
                    case "m_integGrid":
                        grid = m_integGrid;
                        break;

                    case "m_peakListGrid":
                        grid = m_peakListGrid;
                        break;
                }

                return grid;
            }
        }
        #endregion

        public void SetToolbarsManager(ToolbarsManagerBase toolbarsMgr)
        {
            m_integGrid.ToolbarsManager = toolbarsMgr;
            m_peakListGrid.ToolbarsManager = toolbarsMgr;
        }

        /// <summary>
        /// Only the parameter grid receives this request; the peak-list grid is not involved.
        /// </summary>
        public void IntegrationWithTimechartParam(bool toAll)
        {
            if (m_integGrid == null) return;
            m_integGrid.IntegrationWithTimechartParam(toAll);
        }

        /// <summary>
        /// Attached to SizeChanged in InitializeComponent, so every resize re-splits the two grids.
        /// </summary>
        private void OnSetControlsChange(object sender, EventArgs e)
        {
            SetUpControls();
        }

        /// <summary>
        /// Lays out both grids by the cached analysis mode. For a width of 800 in Icp mode, the
        /// parameter grid takes all 800 and the peak list sits at x 800 with width 0, which hides
        /// it. In any other mode the parameter grid gets 400 and the peak list gets the rest. For a
        /// width of 801, integer division gives 400, and the peak list takes 401, so the two always
        /// fill the width.
        /// </summary>
        private void SetUpControls()
        {
            if (analysisMode == AnalysisMode.Icp.ToString())
            {
                m_integGrid.Location = new System.Drawing.Point(0, 0);
                m_integGrid.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height);

                m_peakListGrid.Location = new System.Drawing.Point(m_integGrid.Size.Width, 0);
                m_peakListGrid.Size = new System.Drawing.Size(0, this.Size.Height);

            }
            else
            {
                m_integGrid.Location = new System.Drawing.Point(0, 0);
                m_integGrid.Size = new System.Drawing.Size(this.Size.Width / 2, this.Size.Height);

                m_peakListGrid.Location = new System.Drawing.Point(m_integGrid.Size.Width, 0);
                m_peakListGrid.Size = new System.Drawing.Size(this.Size.Width - m_integGrid.Size.Width, this.Size.Height);
            }

        }

        /// <summary>
        /// Event handler for finished import method and sample attribute commands
        /// </summary>
        void OnCommandEnd(Object sender, CommandEventArgs e)
        {
            // Other commands leave the layout alone; only these three can change the analysis mode
            // the split depends on.
            if ((e.Command is CmdIcpImportMethodFromSample) || (e.Command is CmdIcpImportMethodFromFile) ||
                 (e.Command is CmdSetMethodSampleAttributes))
            {
                // Falls back to an empty string when no state has been set, and an empty string
                // selects the split layout.
                analysisMode = (m_state != null) ? m_state.EditMethodState.GetAnalysisMode.ToString() : string.Empty;
                SetUpControls();
            }
        }

        /// <summary>
        /// clear the current selection in data grid
        /// </summary>
        public void ClearSelection()
        {
            //clear the current selection
            if ((m_integGrid != null) && (m_integGrid.Selected != null))
            {
                // Cells, columns and rows are cleared independently, because a grid can hold a
                // selection of more than one kind at once.
                if (m_integGrid.Selected.Cells.Count > 0)
                {
                    m_integGrid.Selected.Cells.Clear();
                }

                if (m_integGrid.Selected.Columns.Count > 0)
                {
                    m_integGrid.Selected.Columns.Clear();
                }

                if (m_integGrid.Selected.Rows.Count > 0)
                {
                    m_integGrid.Selected.Rows.Clear();
                }
            }
            // The peak-list grid is cleared by the same steps, so neither grid keeps a selection.
            if ((m_peakListGrid != null) && (m_peakListGrid.Selected != null))
            {
                if (m_peakListGrid.Selected.Cells.Count > 0)
                {
                    m_peakListGrid.Selected.Cells.Clear();
                }

                if (m_peakListGrid.Selected.Columns.Count > 0)
                {
                    m_peakListGrid.Selected.Columns.Clear();
                }

                if (m_peakListGrid.Selected.Rows.Count > 0)
                {
                    m_peakListGrid.Selected.Rows.Clear();
                }
            }
        }

        /// <summary>
        /// Turns off the wait cursor when the edit task returns to Idle, and records the new task.
        /// </summary>
        private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            Trace.WriteLineIf((IcpTraceSwitches.ProcessSteps.TraceVerbose), "Enter - OnEditMethodTaskChangeInfo",
                CatEnter);

            if (e.NewMethodEditTaskMode == MethodEditTaskMode.Idle)
            {
                // The flag is only reset, never set, here; the wait cursor is turned on elsewhere.
                if (this.UseWaitCursor)
                {
                    this.UseWaitCursor = false;
                }
            }

            m_currentTask = e.NewMethodEditTaskMode;

            Trace.WriteLineIf((IcpTraceSwitches.ProcessSteps.TraceVerbose), "Finish - OnMethodTaskChangeInfo",
                CatFinish);
        }

        #region Disposible
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are removed before the references are nulled, so the long-lived state
                // objects no longer hold this control after disposal.
                if (m_state != null)
                {
                    m_state.Context.CommandEnd -= OnCommandEnd;
                    m_state = null;
                }

                if (m_methodState != null)
                {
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

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Both grids are created before any event is wired, so the handler targets below are
        /// non-null when the delegates are built.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegrationParametersTable));
            this.m_integGrid = new IntegrationTableGridControl(IntegTableViewMode.IntegParam);
            this.m_peakListGrid = new IntegrationTableGridControl(IntegTableViewMode.IntegPeakList);
            ((System.ComponentModel.ISupportInitialize)(this.m_integGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_peakListGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_integGrid
            // 
            this.m_integGrid.Exporting = false;
            resources.ApplyResources(this.m_integGrid, "m_integGrid");
            this.m_integGrid.Name = "m_integGrid";
            this.m_integGrid.BeforeSelectChange += new BeforeSelectChangeEventHandler(this.m_peakListGrid.OnNavigateCompound);
            this.m_integGrid.BeforeSelectChange += new BeforeSelectChangeEventHandler(this.m_integGrid.OnInformNavigateChange);
            this.m_integGrid.BeforeCellActivate += new CancelableCellEventHandler(this.m_peakListGrid.OnIntegParamCellActivate);
            // 
            // m_peakListGrid
            // 
            this.m_peakListGrid.Exporting = false;
            resources.ApplyResources(this.m_peakListGrid, "m_peakListGrid");
            this.m_peakListGrid.Name = "m_peakListGrid";
            // 
            // IntegrationParametersTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_integGrid);
            this.Controls.Add(this.m_peakListGrid);
            this.Name = "IntegrationParametersTable";
            this.SizeChanged += new System.EventHandler(this.OnSetControlsChange);
            ((System.ComponentModel.ISupportInitialize)(this.m_integGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_peakListGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }


    /// <summary>
    /// Configuration class for Integration Params Table.
    /// </summary>
    class IntegrationTableConfig : GridConfigBase
    {
        #region Constants

        /// <summary>
        /// Key name for the timechart group caption.
        /// </summary>
        internal const string TimechartGroupCaptionKey = "TimechartGroupCaptionKey";

        #endregion

        #region Fields

        /// <summary>
        /// The grid this configuration serves; its view mode and current analysis mode decide which
        /// band and captions are set up.
        /// </summary>
        IntegrationTableGridControl m_grid;
        /// <summary>
        /// Two separate clones of the same resource bitmap. IntegBitmap exposes one of them, and
        /// the header of the applied-integration column shows the other. Dispose releases both.
        /// </summary>
        private System.Drawing.Bitmap m_integFlag;
        private System.Drawing.Bitmap m_integFlagBW;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the IntegrationTableConfig class.
        /// </summary>
        internal IntegrationTableConfig( IntegrationTableGridControl grid )
        {
            m_grid = grid;
            m_integFlag = Properties.Resources.IntegFlag.Clone() as System.Drawing.Bitmap;
            // Magenta pixels become transparent, so the flag is drawn without its background.
            m_integFlag.MakeTransparent(System.Drawing.Color.Magenta);
            m_integFlagBW = Properties.Resources.IntegFlag.Clone() as System.Drawing.Bitmap;
            m_integFlagBW.MakeTransparent(System.Drawing.Color.Magenta);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_integFlag != null)
                {
                    m_integFlag.Dispose();
                    m_integFlag = null;
                }
                if (m_integFlagBW != null)
                {
                    m_integFlagBW.Dispose();
                    m_integFlagBW = null;
                }
            }

            base.Dispose(disposing);
        }

        #region Methods

        /// <summary>
        /// Creates a new instance of GridConfigBase that is a copy of the current instance
        /// </summary>
        public override GridConfigBase Clone()
        {
            // The clone shares the same grid, and CopyFrom copies the configuration state. Each
            // clone loads its own bitmaps in the constructor.
            IntegrationTableConfig configClone = new IntegrationTableConfig(m_grid);
            configClone.CopyFrom(this);
            return configClone;
        }

        /// <summary>
        /// Sets up default configuration for this table.
        /// </summary>
        public override void SetDefault(bool readConfigFile)
        {
            // Existing band settings are cleared first so that adding the two bands by name below
            // does not collide with earlier entries.
            this.Clear();

            // A throwaway dataset supplies the table schemas through its relations and is disposed
            // once both bands are configured.
            using (QuantitationDataSet dataSet = new QuantitationDataSet())
            {
                // Set up target compound related columns.
                BandConfig bandConfig = new BandConfig(SchemaConsts.TargetCompoundTableName);
                bandConfig.SetDefault(
                    "MethodTablePane",
                    this,
                    dataSet.Relations[SchemaConsts.RelationFkBatchTargetCompound].ChildTable,
                    readConfigFile,
                    null);

                // The target compound band must be added under this name because
                // ReadVisibleColumns and UpdateIntegrationTableColumns look it up by table name.
                this.BandConfigs.Add(bandConfig.Name, bandConfig);

                // Set up peak related columns.
                bandConfig = new BandConfig(SchemaConsts.PeakTableName);
                bandConfig.SetDefault(
                    "MethodTablePane",
                    this,
                    dataSet.Relations[SchemaConsts.RelationFkTargetCompoundPeak].ChildTable,
                    readConfigFile,
                    null);

                this.BandConfigs.Add(bandConfig.Name, bandConfig);

            }

            // Visible columns are applied last because they need both bands to exist in
            // BandConfigs.
            ReadVisibleColumns( readConfigFile );
        }

        //This function was added since the analysis mode is unknown at the constructor
        internal void ReadVisibleColumns( bool readConfig )
        {
            // Reads the mode from the grid at call time, so calling this again after the mode
            // changes refreshes the defaults.
            string currentAnalysisMode = m_grid.GetCurrentAnalysisMode;

            // Set visible columns for target compound.
            BandConfig bandConfig = BandConfigs[SchemaConsts.TargetCompoundTableName];

            // In LCMS mode, m/z and integration parameters are shown by default; in every other
            // mode the default target compound list is empty.
            string[] defaultColumns = (currentAnalysisMode == AnalysisMode.LCMS.ToString())
                ? new string[] { TargetCompound.MZ, TargetCompound.IntegrationParameters }
                : new string[] {};

            // When a configuration file is used, the stored Idle-task column list replaces the
            // defaults entirely.
            string[] targetCompoundColumns = readConfig
                ? MethodTableConfiguration.GetVisibleColumns(bandConfig.Name,MethodEditTaskMode.Idle)
                : defaultColumns;

            bandConfig.SetVisibleColumnNames(targetCompoundColumns);

            // Set visible columns for peak table.
            bandConfig = BandConfigs[SchemaConsts.PeakTableName];

            // The peak band's default columns are the same in every analysis mode.
            defaultColumns = new string[] 
            {
                Peak.RetentionTime,
                Peak.Area,
                Peak.Height 
            };

            string[] peakColumns = readConfig 
                ? MethodTableConfiguration.GetVisibleColumns(bandConfig.Name,MethodEditTaskMode.Idle) 
                : defaultColumns;
           
            bandConfig.SetVisibleColumnNames( peakColumns );
        }

        #endregion

        #region Properties

        /// <summary>
        /// image bitmap for integration param data grid
        /// </summary>
        internal System.Drawing.Bitmap IntegBitmap
        {
            get { return m_integFlag; }
        }

        #endregion

        #region Callbacks
        /// <summary>
        /// Applies the configuration to the specified data grid.
        /// </summary>
        /// <param name="grid">Grid to which the current configuration is applied.</param>
        public override void ApplyTo(UltraGrid grid)
        {
            // The base configuration is applied first; only then is the data source told, so it
            // sees the final columns.
            base.ApplyTo(grid);

            // Data sources that are not an IntegTableViewBase are not notified.
            IntegTableViewBase gridDataSource = m_grid.DataSource as IntegTableViewBase;
            if (gridDataSource != null)
            {
                gridDataSource.OnConfigApplied();
            }
        }

        #endregion Callbacks

        /// <summary>
        /// update columns of data grid
        /// </summary>
        /// <param name="grid">data grid</param>
        protected override void UpdateColumns(UltraGrid grid)
        {
            // Each grid rebuilds only the band that matches its view mode: target compounds for
            // the parameter grid, peaks for the peak list.
            if (m_grid.GetTableViewMode == IntegTableViewMode.IntegParam)
            {
                UpdateIntegrationTableColumns(grid.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName]);
            }
            else if (m_grid.GetTableViewMode == IntegTableViewMode.IntegPeakList)
            {
                UpdateIntegrationTableColumns(grid.DisplayLayout.Bands[SchemaConsts.PeakTableName]);
            }

            // The image header below needs the target compound band; without it, there is nothing
            // more to do.
            if (!grid.DisplayLayout.Bands.Exists(SchemaConsts.TargetCompoundTableName))
            {
                return;
            }

            //Row selector header, Applied integration properties column, align picture to centered, less margins
            if ((m_grid.GetTableViewMode == IntegTableViewMode.IntegParam)
                && (m_grid.GetCurrentAnalysisMode == AnalysisMode.Icp.ToString()))
            {
                UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];

                if (band.Columns.Exists(AppliedIntegralPropertyDescriptor.ColName))
                {
                    UltraGridColumn headerCol = band.Columns[AppliedIntegralPropertyDescriptor.ColName];
                    // With an empty caption, the flag image is the only header content, and the
                    // 28-pixel minimum width keeps it visible.
                    headerCol.MinWidth = 28;
                    headerCol.Header.Caption = string.Empty;
                    headerCol.Header.Appearance.Image = m_integFlagBW;
                    headerCol.Header.Appearance.ImageHAlign = HAlign.Center;
                    headerCol.Header.Appearance.TextHAlign = HAlign.Center;
                    headerCol.CellAppearance.ImageHAlign = HAlign.Center;
                    headerCol.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Image;
                }
            }
        }

        /// <summary>
        /// update columns for intregation table(including two sub table)
        /// </summary>
        /// <param name="band">ultra grid band</param>
        private void UpdateIntegrationTableColumns(UltraGridBand band)
        {
            // Rebuilds the band's groups from scratch. Each column joins a group named by its
            // descriptor, and a group is hidden unless at least one of its columns is shown.
            // Visible columns are then ordered within each group by the band config.
            string analysisMode = m_grid.GetCurrentAnalysisMode;

            if (band.Key == SchemaConsts.PeakTableName)
                band.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;

            // Clearing the groups first ensures that every group in the band is added by the loop
            // below, so each has an entry in groupVisible.
            band.Groups.Clear();
            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;

            Dictionary<string, bool> groupVisible = new Dictionary<string, bool>();

            foreach (UltraGridColumn column in band.Columns)
            {
                PropertyDescriptor descr = column.PropertyDescriptor;

                // Columns without a descriptor are skipped and keep their current group and
                // visibility.
                if (descr == null) continue;
              
                column.SortComparer = ColumnSortComparer.Instance;

                this.UpdateColumnAttributes(column);

                // Every column that has a descriptor must be an
                // IntegrationTablePropertyDescriptor; any other descriptor type makes this cast
                // throw InvalidCastException.
                IntegrationTablePropertyDescriptor colDescr = (IntegrationTablePropertyDescriptor)descr;

                BandConfig config = BandConfigs[colDescr.BandName];

                // A column is shown only when the config neither hides it nor leaves it out of the
                // visible list.
                if (config.IsColumnHidden(colDescr.ColumnName) ||
                    !config.IsColumnVisible(colDescr.ColumnName))
                    column.Hidden = true;
                else
                    column.Hidden = false;

                column.Header.Caption = config.GetColumnCaption(colDescr.ColumnName);

                if (!band.Groups.Exists(colDescr.GroupName))
                {
                    string groupCaption;
                    if (m_grid.GetTableViewMode == IntegTableViewMode.IntegPeakList)
                    {
                        StringBuilder captionBuilder = new StringBuilder(
                            MethodTableConfiguration.GetMethodGroupcaption(IntegTableViewMode.IntegPeakList.ToString()));
                        // An m/z of -1 means no m/z, so the placeholder is replaced with nothing.
                        // With an m/z of 56, each "$(MZ)" in the caption becomes "56".
                        string mzText = (m_grid.DataNavigator.MZ == -1)
                            ? string.Empty
                            : m_grid.DataNavigator.MZ.ToString();
                        captionBuilder.Replace("$(MZ)", mzText);
                        groupCaption = captionBuilder.ToString();
                    }
                    else if (analysisMode == AnalysisMode.LCMS.ToString()
                        || colDescr.GroupName == "IntegrationGroup"
                        || colDescr.GroupName == PeakCountPropertyDescriptor.GroupKey)
                    {
                        groupCaption = colDescr.GroupCaption;
                    }
                    else
                    {
                        groupCaption = string.Empty;
                    }

                    band.Groups.Add(colDescr.GroupName, groupCaption);

                    // Starts hidden; the first visible column in the group marks it visible.
                    groupVisible.Add(colDescr.GroupName, false);
                }

                column.Group = band.Groups[colDescr.GroupName];      

                if (!column.Hidden)
                    groupVisible[colDescr.GroupName] = true;
            }

            foreach (UltraGridGroup group in band.Groups)
            {
                group.Hidden = !groupVisible[group.Key];
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

                // Maps each visible column name to its column, so the sorted names can be turned
                // back into columns.
                Dictionary<string, UltraGridColumn> colDict = new Dictionary<string, UltraGridColumn>();

                List<string> columnNames = new List<string>();

                string bandName = null;
                foreach (UltraGridColumn column in group.Columns)
                {
                    if (column.Hidden)
                        continue;

                    IntegrationTablePropertyDescriptor colDescr = (IntegrationTablePropertyDescriptor)column.PropertyDescriptor;

                    string colName = colDescr.ColumnName;

                    // All columns in a group come from the same band, so the last name seen is
                    // enough to find the band config.
                    bandName = colDescr.BandName;

                    colDict.Add(colName, column);
                    columnNames.Add(colName);
                }

                // A group with no visible columns leaves bandName null and is not reordered.
                if (bandName != null)
                {
                    BandConfig bandConfig = BandConfigs[bandName];

                    // Sorts by the band config's column order. For example, visible names sorted
                    // to A, B, C get visible positions 0, 1 and 2.
                    columnNames.Sort(new Comparison<string>(bandConfig.CompareColumnOrder));

                    for (int i = columnNames.Count - 1; i >= 0; i--)
                        colDict[columnNames[i]].Header.VisiblePosition = i;
                }
            }

            // In Icp parameter view, the target compound, integration and peak-count groups are
            // fixed as the first three. Any other group keeps its position.
            if (analysisMode == AnalysisMode.Icp.ToString()
                && (m_grid.GetTableViewMode == IntegTableViewMode.IntegParam))
            {
                foreach (UltraGridGroup group in band.Groups)
                {
                    if (group.Key == SchemaConsts.TargetCompoundTableName)
                        group.Header.VisiblePosition = 0;
                    else if (group.Key == "IntegrationGroup")
                        group.Header.VisiblePosition = 1;
                    else if (group.Key == PeakCountPropertyDescriptor.GroupKey)
                        group.Header.VisiblePosition = 2;
                }
            }
        }
        /// <summary>
        /// update attributes for current column
        /// </summary>
        /// <param name="column">target column</param>
        public override void UpdateColumnAttributes(UltraGridColumn column)
        {
            base.UpdateColumnAttributes(column);
            
            // The integration parameters column shows an edit button in its cells in place of
            // plain text editing.
            if (column.PropertyDescriptor.Name == TargetCompound.IntegrationParameters)
            {
                column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
            }
        }
    }
}
