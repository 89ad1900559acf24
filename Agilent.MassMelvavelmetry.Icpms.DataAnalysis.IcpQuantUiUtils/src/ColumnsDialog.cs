using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Dialog to customize the set of columns displayed in the grid.
    /// </summary>
    public partial class ColumnsDialog : Form
    {
        public static string[] AllFixedBatchColumn =
                {"_Outlier_Summary_",
                 "_SQOutlier_Summary_",
                 Schema.Batch.Disabled
                };

        private WeakReference m_extColumnsDocumentRef;

        private AnalysisMode m_enumAnalysisMode = AnalysisMode.PrecursorIon;
        private string m_analysisMode = String.Empty;
        private List<string> m_fixedBatchColumns;
        private bool m_showGroup;

        /// <summary> Dialog result button </summary>
        private Button m_buttonReset;
        /// <summary> Dialog result button </summary>
        private Button m_buttonCancel;
        /// <summary> Dialog result button </summary>
        private Button m_buttonOk;
        /// <summary> List of columns available to display. </summary>
        private ListBox m_listBoxFrom;
        /// <summary> List of columns to display. </summary>
        private ListBox m_listBoxTo;
        /// <summary> Grid band selector. </summary>
        private ComboBox m_comboBoxTable;
        /// <summary> Label for <see cref="m_listBoxFrom"/>. </summary>
        private Label m_labelSelectFrom;
        /// <summary> Button to add all columns to <see cref="m_listBoxTo"/>. </summary>
        private Button m_buttonAddAll;
        /// <summary> Button to add columns to <see cref="m_listBoxTo"/>. </summary>
        private Button m_buttonAdd;
        /// <summary> Button to remove all columns from <see cref="m_listBoxTo"/>. </summary>
        private Button m_buttonRemoveAll;
        /// <summary> Button to remove columns from <see cref="m_listBoxTo"/>. </summary>
        private Button m_buttonRemove;
        /// <summary> Button to move up columns in the <see cref="m_listBoxTo"/>. </summary>
        private Button m_buttonMoveUp;
        /// <summary> Button to move down columns in the <see cref="m_listBoxTo"/>. </summary>
        private Button m_buttonMoveDown;
        /// <summary> Labelg for <see cref="m_listBoxTo"/>. </summary>
        private Label m_labelTo;
        /// <summary> Labelg for <see cref="m_listBoxFrom"/>. </summary>
        private Label m_labelFrom;

        /// <summary> Grid to be customized. </summary>
        private GridControlBase m_grid;
        /// <summary> Iceni Data set of the grid. </summary>
        private Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet m_dataset;
        /// <summary> Configuration of the grid. </summary>
        private GridConfigBase m_configMaster;
        /// <summary> Local configuration of the dialog on WinForms customization. </summary>
        private GridConfigBase m_configLocal;
        private Button m_buttonDefault;

        /// <summary> True if the display state has changed by the user and it has not been applied yet. </summary>
        private bool m_dirty = false;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel panel2;
        private GroupBox m_groupDisplay;
        private TableLayoutPanel panel4;
        private RadioButton m_radioAll;
        private RadioButton m_radioAnalysis;
        private Panel panel3;
        private ControlHelpMap m_helpMap;
        protected bool m_showRepRejectMode = false;

        #region Constructor & destructor

        private ColumnsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor with setting the dialog and the grid. The bank to be displayed first is specified.
        /// </summary>
        /// <param name="grid">Grid control specified for configuration</param>
        /// <param name="masterConfig">Grid configuration specified for configuration</param>
        /// <param name="bandName">Band name to be displayed first</param>
        /// <param name="columnName">It is not used to be specified in this version.</param>
        public ColumnsDialog(GridControlBase grid, GridConfigBase masterConfig, string bandName, string columnName)
        {

            m_grid = grid;
            m_dataset = new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet();
            m_configMaster = masterConfig;
            // The local copy receives the edits; the master is only written on Apply and the grid
            // only then changes.
            m_configLocal = masterConfig.Clone();
            m_fixedBatchColumns = new List<string>();

            m_helpMap = new ControlHelpMap(this, HelpIds.HIDD_ADDREMOVE_COLUMNS);
            // The master is refreshed from the grid and copied to the local config, so edits start
            // from what the grid shows now.
            m_configMaster.ReadFromGrid(m_grid);
            m_configLocal.CopyFrom(m_configMaster);

            InitializeComponent();

            // Fixed columns are registered before the selector is filled, as selecting a band
            // builds the lists from them.
            RegistFixedColumns();
            m_showGroup = ShowDisplayGroup();
            InitComboBox();


            bool selectDone = false;
            // The requested band is matched by key only, as KeyCaption equality ignores the
            // caption; a relation name falls back to its child table.
            if (bandName != null)
            {
                KeyCaption keyCaption = new KeyCaption(bandName, null);
                if (m_comboBoxTable.Items.Contains(keyCaption))
                {
                    m_comboBoxTable.SelectedItem = keyCaption;
                    selectDone = true;
                }
                else if (m_dataset.Relations.Contains(bandName))
                {
                    keyCaption = new KeyCaption(m_dataset.Relations[bandName].ChildTable.TableName, null);
                    if (m_comboBoxTable.Items.Contains(keyCaption))
                    {
                        m_comboBoxTable.SelectedItem = keyCaption;
                        selectDone = true;
                    }
                }
            }

            // With no match the first band is selected; setting the index raises the selection
            // event, which fills the list boxes.
            if (!selectDone)
            {
                m_comboBoxTable.SelectedIndex = 0;
            }
            SetButtons();
            InitializeOptionControl();
        }

        ~ColumnsDialog()
        {
            ObjectTrack.Finalized(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_helpMap != null)
                {
                    m_helpMap.Dispose();
                    m_helpMap = null;
                }
                // NOTE: Do not dispose of grid, configuration.
                if (m_dataset != null)
                {
                    m_dataset.Dispose();
                    m_dataset = null;
                }
                if (m_configLocal != null)
                {
                    m_configLocal.Dispose();
                    m_configLocal = null;
                }
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Initialization of the layout of the control

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnsDialog));
            this.m_buttonDefault = new System.Windows.Forms.Button();
            this.m_buttonReset = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_listBoxFrom = new System.Windows.Forms.ListBox();
            this.m_listBoxTo = new System.Windows.Forms.ListBox();
            this.m_comboBoxTable = new System.Windows.Forms.ComboBox();
            this.m_labelSelectFrom = new System.Windows.Forms.Label();
            this.m_buttonAddAll = new System.Windows.Forms.Button();
            this.m_buttonAdd = new System.Windows.Forms.Button();
            this.m_buttonRemoveAll = new System.Windows.Forms.Button();
            this.m_buttonRemove = new System.Windows.Forms.Button();
            this.m_buttonMoveUp = new System.Windows.Forms.Button();
            this.m_buttonMoveDown = new System.Windows.Forms.Button();
            this.m_labelTo = new System.Windows.Forms.Label();
            this.m_labelFrom = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_groupDisplay = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioAll = new System.Windows.Forms.RadioButton();
            this.m_radioAnalysis = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.m_groupDisplay.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_buttonDefault
            // 
            resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
            this.m_buttonDefault.Name = "m_buttonDefault";
            this.m_buttonDefault.Click += new System.EventHandler(this.OnButtonDefaultClick);
            // 
            // m_buttonReset
            // 
            resources.ApplyResources(this.m_buttonReset, "m_buttonReset");
            this.m_buttonReset.Name = "m_buttonReset";
            this.m_buttonReset.Click += new System.EventHandler(this.OnButtonResetClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_listBoxFrom
            // 
            resources.ApplyResources(this.m_listBoxFrom, "m_listBoxFrom");
            this.m_listBoxFrom.FormattingEnabled = true;
            this.m_listBoxFrom.Name = "m_listBoxFrom";
            this.m_listBoxFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBoxFrom.DoubleClick += new System.EventHandler(this.OnListBoxFromDoubleClick);
            this.m_listBoxFrom.SelectedIndexChanged += new System.EventHandler(this.OnListBoxFromSelectedIndexChanged);
            // 
            // m_listBoxTo
            // 
            resources.ApplyResources(this.m_listBoxTo, "m_listBoxTo");
            this.m_listBoxTo.FormattingEnabled = true;
            this.m_listBoxTo.Name = "m_listBoxTo";
            this.m_listBoxTo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_listBoxTo.DoubleClick += new System.EventHandler(this.OnListBoxToDoubleClick);
            this.m_listBoxTo.SelectedIndexChanged += new System.EventHandler(this.OnListBoxToSelectedIndexChanged);
            // 
            // m_comboBoxTable
            // 
            resources.ApplyResources(this.m_comboBoxTable, "m_comboBoxTable");
            this.m_comboBoxTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxTable.FormattingEnabled = true;
            this.m_comboBoxTable.Name = "m_comboBoxTable";
            this.m_comboBoxTable.SelectedIndexChanged += new System.EventHandler(this.OnComboBoxSelectedIndexChanged);
            // 
            // m_labelSelectFrom
            // 
            resources.ApplyResources(this.m_labelSelectFrom, "m_labelSelectFrom");
            this.m_labelSelectFrom.Name = "m_labelSelectFrom";
            // 
            // m_buttonAddAll
            // 
            resources.ApplyResources(this.m_buttonAddAll, "m_buttonAddAll");
            this.m_buttonAddAll.Name = "m_buttonAddAll";
            this.m_buttonAddAll.Click += new System.EventHandler(this.OnButtonAddAllClick);
            // 
            // m_buttonAdd
            // 
            resources.ApplyResources(this.m_buttonAdd, "m_buttonAdd");
            this.m_buttonAdd.Name = "m_buttonAdd";
            this.m_buttonAdd.Click += new System.EventHandler(this.OnButtonAddClick);
            // 
            // m_buttonRemoveAll
            // 
            resources.ApplyResources(this.m_buttonRemoveAll, "m_buttonRemoveAll");
            this.m_buttonRemoveAll.Name = "m_buttonRemoveAll";
            this.m_buttonRemoveAll.Click += new System.EventHandler(this.OnButtonRemoveAllClick);
            // 
            // m_buttonRemove
            // 
            resources.ApplyResources(this.m_buttonRemove, "m_buttonRemove");
            this.m_buttonRemove.Name = "m_buttonRemove";
            this.m_buttonRemove.Click += new System.EventHandler(this.OnButtonRemoveClick);
            // 
            // m_buttonMoveUp
            // 
            resources.ApplyResources(this.m_buttonMoveUp, "m_buttonMoveUp");
            this.m_buttonMoveUp.Name = "m_buttonMoveUp";
            this.m_buttonMoveUp.Click += new System.EventHandler(this.OnButtonMoveUpClick);
            // 
            // m_buttonMoveDown
            // 
            resources.ApplyResources(this.m_buttonMoveDown, "m_buttonMoveDown");
            this.m_buttonMoveDown.Name = "m_buttonMoveDown";
            this.m_buttonMoveDown.Click += new System.EventHandler(this.OnButtonMoveDownClick);
            // 
            // m_labelTo
            // 
            resources.ApplyResources(this.m_labelTo, "m_labelTo");
            this.m_labelTo.Name = "m_labelTo";
            // 
            // m_labelFrom
            // 
            resources.ApplyResources(this.m_labelFrom, "m_labelFrom");
            this.m_labelFrom.Name = "m_labelFrom";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_labelSelectFrom, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_labelFrom, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_comboBoxTable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_listBoxFrom, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_labelTo, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_listBoxTo, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.m_groupDisplay, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_buttonRemoveAll);
            this.panel1.Controls.Add(this.m_buttonAddAll);
            this.panel1.Controls.Add(this.m_buttonAdd);
            this.panel1.Controls.Add(this.m_buttonRemove);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.m_buttonMoveUp);
            this.panel2.Controls.Add(this.m_buttonMoveDown);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel3, 2);
            this.panel3.Controls.Add(this.m_buttonOk);
            this.panel3.Controls.Add(this.m_buttonDefault);
            this.panel3.Controls.Add(this.m_buttonCancel);
            this.panel3.Controls.Add(this.m_buttonReset);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // m_groupDisplay
            // 
            this.m_groupDisplay.Controls.Add(this.panel4);
            resources.ApplyResources(this.m_groupDisplay, "m_groupDisplay");
            this.m_groupDisplay.Name = "m_groupDisplay";
            this.tableLayoutPanel1.SetRowSpan(this.m_groupDisplay, 2);
            this.m_groupDisplay.TabStop = false;
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.m_radioAll, 0, 0);
            this.panel4.Controls.Add(this.m_radioAnalysis, 0, 1);
            this.panel4.Name = "panel4";
            // 
            // m_radioAll
            // 
            resources.ApplyResources(this.m_radioAll, "m_radioAll");
            this.m_radioAll.Name = "m_radioAll";
            this.m_radioAll.UseVisualStyleBackColor = true;
            // 
            // m_radioAnalysis
            // 
            resources.ApplyResources(this.m_radioAnalysis, "m_radioAnalysis");
            this.m_radioAnalysis.Checked = true;
            this.m_radioAnalysis.Name = "m_radioAnalysis";
            this.m_radioAnalysis.TabStop = true;
            this.m_radioAnalysis.UseVisualStyleBackColor = true;
            this.m_radioAnalysis.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // ColumnsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.m_groupDisplay.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        #region Protaected fields

        /// <summary>
        /// Getter for the grid.
        /// </summary>
        protected GridControlBase Grid
        {
            get { return m_grid; }
        }

        /// <summary>
        /// Getter for grid band selector
        /// </summary>
        protected ComboBox ComboBoxTable
        {
            get { return m_comboBoxTable; }
        }

        /// <summary>
        /// Getter for master configuration of the grid.
        /// </summary>
        protected GridConfigBase ConfigMaster
        {
            get { return m_configMaster; }
        }

        /// <summary>
        /// Getter for local configuration of the grid.
        /// </summary>
        protected GridConfigBase ConfigLocal
        {
            get { return m_configLocal; }
        }

        /// <summary>
        /// Getter for Iceni data set of the grid.
        /// </summary>
        protected Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet DataSet
        {
            get { return m_dataset; }
        }

        /// <summary>
        /// Getter for the list of columns to be displayed.
        /// </summary>
        protected ListBox ListBoxTo
        {
            get { return m_listBoxTo; }
        }

        /// <summary>
        /// Getter for the list of columns fixed to be displayed.
        /// </summary>
        protected List<string> FixedColumns
        {
            get { return m_fixedBatchColumns; }
        }

        #endregion

        #region Following Section are Virtual mothod.
        /// <summary>
        /// Getter for the band to the one selected by the grow band selector or the command pane.
        /// Null is returned if not found.
        /// </summary>
        /// <returns>Band configuration that can be empty</returns>
        private BandConfig GetCurrentBandConfig()
        {
            KeyCaption table = m_comboBoxTable.SelectedItem as KeyCaption;
            if (table == null)
            {
                return null;
            }
            if (!m_configLocal.Contains(table.Key))
            {
                return null;
            }
            return m_configLocal[table.Key];
        }

        /// <summary>
        /// Adds information on the band added to the output parameter.
        /// </summary>
        /// <remarks>
        /// If the band is not found in the configuration, the information of the related table is added instead.
        /// Information already added is not added again.
        /// </remarks>
        /// <param name="band">Band</param>
        /// <param name="list">List of the band information added</param>
        /// <param name="added">List of the band information already added</param>
        protected void AddBand(UltraGridBand band, List<KeyCaption> list, Dictionary<string, string> added)
        {
            AddBand(band.Key, list, added);
        }

        /// <summary>
        /// Adds information on the band specified by the key added to the output parameter.
        /// </summary>
        /// <remarks>
        /// If the band corresponding to the key is not found in the configuration, the information used in its
        /// related table is added instead. The information already added is not added again.
        /// </remarks>
        /// <param name="key">Key of the band</param>
        /// <param name="list">List of the band information added</param>
        /// <param name="added">List of the band information already added</param>
        protected void AddBand(string key, List<KeyCaption> list, Dictionary<string, string> added)
        {
            // This relation is never offered as a band in the selector.
            if (SchemaConsts.RelationFkPeakPeakQualifier == key)
            {
                return;
            }

            // A relation key with no config of its own is mapped to its child table name, so a
            // band and its table are listed once.
            if (!m_configLocal.Contains(key) && m_dataset.Relations.Contains(key))
            {
                key = m_dataset.Relations[key].ChildTable.TableName;
            }
            // Keys already listed are skipped, which keeps the order in which InitComboBox adds
            // bands.
            if (added.ContainsKey(key))
            {
                return;
            }
            string caption;
            if (m_configLocal.Contains(key))
            {
                caption = m_configLocal[key].Caption;
            }
            else
            {
                caption = key;
            }

            KeyCaption kc = new KeyCaption(key, caption);
            list.Add(kc);
            added.Add(kc.Key, kc.Caption);
        }

        /// <summary>
        /// Initializes the grid band selector <see cref="m_comboBoxTable"/>.
        /// </summary>
        protected virtual void InitComboBox()
        {
            m_comboBoxTable.BeginUpdate();
            m_comboBoxTable.Items.Clear();

            Dictionary<string, string> added = new Dictionary<string, string>();
            List<KeyCaption> list = new List<KeyCaption>();
            // The batch band is listed first, then the named bands in a fixed order, and any
            // remaining grid bands last in grid order.
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                string captionB = m_configLocal.Contains(SchemaConsts.BatchTableName)
                    ? m_configLocal[SchemaConsts.BatchTableName].Caption
                    : SchemaConsts.BatchTableName;
                KeyCaption kc = new KeyCaption(m_dataset.Batch.TableName, captionB);
                list.Add(kc);
                added.Add(kc.Key, kc.Caption);
            }

            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
            {
                AddBand(m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound], list, added);
            }
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkTargetCompoundPeak))
            {
                AddBand(m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkTargetCompoundPeak], list, added);
            }
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkTargetCompoundTargetQualifier))
            {
                AddBand(m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkTargetCompoundTargetQualifier], list, added);
            }
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkTargetQualifierPeakQualifier))
            {
                AddBand(m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkTargetQualifierPeakQualifier], list, added);
            }
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationTargetCompoundISTDCompoundID))
            {
                AddBand(m_grid.DisplayLayout.Bands[SchemaConsts.RelationTargetCompoundISTDCompoundID], list, added);
            }
            if (m_grid.DisplayLayout.Bands.Exists(Schema.Peak.RelationISTDCompoundPeak))
            {
                AddBand(m_grid.DisplayLayout.Bands[Schema.Peak.RelationISTDCompoundPeak], list, added);
            }
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkTargetCompoundCalibration))
            {
                AddBand(m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkTargetCompoundCalibration], list, added);
            }

            foreach (UltraGridBand band in m_grid.DisplayLayout.Bands)
            {
                AddBand(band, list, added);
            }

            m_comboBoxTable.Items.AddRange(list.ToArray());
            m_comboBoxTable.EndUpdate();
        }

        /// <summary>
        /// Setter for the buttons
        /// </summary>
        private void SetButtons()
        {
            m_buttonAdd.Enabled = (0 < m_listBoxFrom.SelectedItems.Count);
            m_buttonAddAll.Enabled = (0 < m_listBoxFrom.Items.Count);
            m_buttonRemove.Enabled = (0 < m_listBoxTo.SelectedItems.Count);
            m_buttonRemoveAll.Enabled = (0 < m_listBoxTo.Items.Count);

            // OK and Reset are available only when there are edits not yet applied.
            m_buttonOk.Enabled = m_dirty;
            m_buttonReset.Enabled = m_dirty;
            m_buttonCancel.Enabled = true;

            ListBox.SelectedIndexCollection selected = m_listBoxTo.SelectedIndices;
            // Move up needs the first selected row below the top; move down needs the last
            // selected row above the bottom.
            m_buttonMoveUp.Enabled = (0 < selected.Count) && (0 < selected[0]);
            m_buttonMoveDown.Enabled = (0 < selected.Count) && (selected[selected.Count - 1] < m_listBoxTo.Items.Count - 1);
        }

        /// <summary>
        /// Setter for the radiobutton related to the analysis
        /// </summary>
        private void SetAnalysisRadioButton()
        {
            string modestr = String.Empty;
            StringBuilder tmp = new StringBuilder();

            // The mode string is compared with enum names; any other value, the empty string
            // included, disables the analysis option and selects All.
            if (m_analysisMode == AnalysisMode.PrecursorIon.ToString())
            {
                modestr = EnumUtils.LocalizeEnumString(AnalysisMode.PrecursorIon);
                m_enumAnalysisMode = AnalysisMode.PrecursorIon;
            }
            else if (m_analysisMode == AnalysisMode.DaughterIon.ToString())
            {
                modestr = EnumUtils.LocalizeEnumString(AnalysisMode.DaughterIon);
                m_enumAnalysisMode = AnalysisMode.DaughterIon;
            }
            else if (m_analysisMode == AnalysisMode.NeutralLoss.ToString())
            {
                modestr = EnumUtils.LocalizeEnumString(AnalysisMode.NeutralLoss);
                m_enumAnalysisMode = AnalysisMode.NeutralLoss;
            }
            else
            {
                modestr = Properties.Resources.Text_NotDifinedAnalysisMode;
                m_radioAnalysis.Text = modestr;
                m_radioAll.Checked = true;
                m_radioAnalysis.Enabled = false;

                //default
                m_enumAnalysisMode = AnalysisMode.PrecursorIon;
                return;
            }

            // The resource text is a format string taking the localized mode name as its only
            // argument.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColumnsDialog));
            tmp.AppendFormat(resources.GetString("m_radioAnalysis.Text"), modestr);

            m_radioAnalysis.Text = tmp.ToString();
        }

        /// <summary>
        /// Comparer
        /// </summary>
        /// <param name="k1"></param>
        /// <param name="k2"></param>
        /// <returns></returns>
        static private int CompareKeyCaptionByCaption(KeyCaption k1, KeyCaption k2)
        {
            // Items are compared by displayed text, which is the caption or the key when the
            // caption is empty.
            return k1.ToString().CompareTo(k2.ToString());
        }

        /// <summary>
        /// Getter for all configurable columns.
        /// </summary>
        /// <param name="bandKey">Key to the band</param>
        /// <returns>Names of the columns</returns>
        /// <remarks>
        /// NOTE: The key supposed to be a band, however a relation name can also be specified instead.
        /// </remarks>
        protected virtual IEnumerable<string> GetColumnNames(string bandKey)
        {
            // Table columns come first, then config-only columns; the dictionary drops names
            // present in both.
            Dictionary<string, bool> tmp = new Dictionary<string, bool>();
            DataTable table = null;
            // A table name is tried before a relation name, so a key that is both resolves to the
            // table.
            if (m_dataset.Tables.Contains(bandKey))
            {
                table = m_dataset.Tables[bandKey];
            }
            else if (m_dataset.Relations.Contains(bandKey))
            {
                table = m_dataset.Relations[bandKey].ChildTable;
            }
            if (table != null)
            {
                foreach (DataColumn column in table.Columns)
                {
                    tmp.Add(column.ColumnName, true);
                }
            }
            if (m_configLocal.Contains(bandKey))
            {
                foreach (ColumnConfig column in m_configLocal[bandKey].ColumnConfigs)
                {
                    if (!tmp.ContainsKey(column.Name))
                    {
                        tmp.Add(column.Name, true);
                    }
                }
            }
            return tmp.Keys;
        }

        /// <summary>
        /// Current analysis mode (getter/setter)
        /// </summary>
        protected string CurrentAnalysisMode
        {
            get { return m_analysisMode; }
            set { m_analysisMode = value; }
        }

        /// <summary>
        /// Initializes the list boxes.
        /// </summary>
        protected virtual void InitListBoxes()
        {
            List<KeyCaption> lA = new List<KeyCaption>();
            List<KeyCaption> lB = new List<KeyCaption>();

            KeyCaption table = m_comboBoxTable.SelectedItem as KeyCaption;
            // A band must be selected and configured here; these are only checked in debug builds,
            // and a missing band then fails on the indexer.
            System.Diagnostics.Debug.Assert(null != table);
            System.Diagnostics.Debug.Assert(m_configLocal.Contains(table.Key));
            BandConfig bandConfig = m_configLocal[table.Key];

            // Setup list B
            int i;
            int count = bandConfig.VisibleColumnCount;
            for (i = 0; i < count; i++)
            {
                string column = bandConfig.GetVisibleColumnName(i);
                // Fixed column not display
                if (IsAddedColumnListTo(table.Key, column))
                {
                    lB.Add(new KeyCaption(column, bandConfig.GetColumnCaption(column)));
                }
            }

            // Setup list A
            foreach (string column in GetColumnNames(table.Key))
            {
                // A column is offered only if it is allowed, neither visible nor hidden in the
                // band, and matches the analysis mode.
                if (IsAddedColumnListFrom(table.Key, column)
                    && !bandConfig.IsColumnVisible(column) && !bandConfig.IsColumnHidden(column)
                    && IsAnalysisMatch(table.Key, column)
                    )
                {
                    lA.Add(new KeyCaption(column, bandConfig.GetColumnCaption(column)));
                }
            }
            // The offered columns are sorted by displayed text, while list B keeps the configured
            // display order.
            lA.Sort(CompareKeyCaptionByCaption);

            // Update list boxes
            int topA = m_listBoxFrom.TopIndex;
            int topB = m_listBoxTo.TopIndex;
            object selA = 0 <= topA && topA < m_listBoxFrom.Items.Count ? m_listBoxFrom.Items[topA] : null;
            object selB = 0 <= topB && topB < m_listBoxTo.Items.Count ? m_listBoxTo.Items[topB] : null;
            try
            {
                m_listBoxFrom.BeginUpdate();
                m_listBoxTo.BeginUpdate();
                m_listBoxFrom.Items.Clear();
                m_listBoxTo.Items.Clear();
                m_listBoxFrom.Items.AddRange(lA.ToArray());
                m_listBoxTo.Items.AddRange(lB.ToArray());
                if (null != selA && m_listBoxFrom.Items.Contains(selA))
                {
                    m_listBoxFrom.TopIndex = m_listBoxFrom.Items.IndexOf(selA);
                }
                else if (0 <= topA && topA < m_listBoxFrom.Items.Count)
                {
                    m_listBoxFrom.TopIndex = topA;
                }
                if (null != selB && m_listBoxTo.Items.Contains(selB))
                {
                    m_listBoxTo.TopIndex = m_listBoxTo.Items.IndexOf(selB);
                }
                else if (0 <= topB && topB < m_listBoxTo.Items.Count)
                {
                    m_listBoxTo.TopIndex = topB;
                }
            }
            finally
            {
                m_listBoxFrom.EndUpdate();
                m_listBoxTo.EndUpdate();
            }
        }

        /// <summary>
        /// Decides whether the column specified by the table key and the column name can be added to the list A.
        /// </summary>
        /// <param name="table">Table to which the column belongs</param>
        /// <param name="column">Column to be determined</param>
        /// <returns>True if it can be, otherwise false</returns>
        protected virtual bool IsAddedColumnListFrom(string table, string column)
        {
            // Fixed batch columns are never offered for adding; they are kept visible by the
            // remove-all handler instead.
            if(table == SchemaConsts.BatchTableName)
            {
                 foreach(string fixedBatch in AllFixedBatchColumn)
                 {
                    if(fixedBatch == column)
                    {
                        return false;
                    }
                 }
            }
            string path = GridConfiguration.ExtAddColumnsFile;
            // With no extension file configured, no column can be added from list A.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            XmlDocument xmlDoc = null;

            // The parsed extension document is held by a weak reference, so it is reloaded from
            // disk whenever it has been collected between calls.
            if (m_extColumnsDocumentRef != null && m_extColumnsDocumentRef.IsAlive)
            {
                xmlDoc = m_extColumnsDocumentRef.Target as XmlDocument;
            }

            if (null == xmlDoc)
            {
                xmlDoc = new XmlDocument();
                // The resolver is cleared so loading the file fetches no external DTDs or
                // entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(path);
                m_extColumnsDocumentRef = new WeakReference(xmlDoc);
            }

            XPathNavigator xpNav = xmlDoc.CreateNavigator();
            // A column listed with a relation matches only that table; the second query matches a
            // column listed with no relation for any table.
            string xpath = String.Format(CultureInfo.InvariantCulture,
                    "/ExtAddColumns/column[@name='{0}' and @relation='{1}']", column, table);
            if (null != xpNav.SelectSingleNode(xpath))
            {
                return true;
            }
            xpath = String.Format(CultureInfo.InvariantCulture,
                    "/ExtAddColumns/column[@name='{0}' and not(@relation)]", column);
            if (null != xpNav.SelectSingleNode(xpath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Decides whether the column specified by the table key and the column name can be added to the list B.
        /// </summary>
        /// <param name="table">Table to which the column belongs</param>
        /// <param name="column">Column to be determined</param>
        /// <returns>True if it can be, otherwise false</returns>
        protected virtual bool IsAddedColumnListTo(string table, string column)
        {
            // Fixed batch columns are kept out of list B so they can be neither removed nor
            // reordered.
            if (table == SchemaConsts.BatchTableName)
            {
                foreach (string fixedBatch in AllFixedBatchColumn)
                {
                    if (fixedBatch == column)
                    {
                        return false;
                    }
                }
            }
            
             return true;
        }

        /// <summary>
        /// Decides whether the column specified by the table key and the 
        /// column name is matched certein analysis mode. Analysis mode depends 
        /// on Grid entry. Usually Current analysis mode.
        /// </summary>
        /// <param name="table">Table to which the column belongs</param>
        /// <param name="column">Column to be determined</param>
        /// <returns>True if it can be, otherwise false</returns>
        protected virtual bool IsAnalysisMatch(string table, string column)
        {
            // Override ColumnDialog
            return true;
        }


        /// <summary>
        /// Applies changes made in this dialog to the grid if appropriate.
        /// </summary>
        protected virtual void Apply()
        {
            // Master is copied from local before the grid is notified and the config is applied,
            // so the grid reads the new settings.
            using (new UiUtilities.UseWaitCursor(m_grid))
            {
                m_configMaster.CopyFrom(m_configLocal);
                m_grid.DisplayColumnChanged();
                m_configMaster.ApplyTo(m_grid);
                m_dirty = false;
            }
        }

        /// <summary>
        /// Return value decides whether use the Analysis Mode
        /// </summary>
        /// <returns>True is use</returns>
        protected virtual bool ShowDisplayGroup()
        {
            // Override and retrun false.
            return false;
        }
        /// <summary>
        /// Setter for the list of the fixed columns.
        /// </summary>
        protected virtual void RegistFixedColumns()
        {
            // Nothing is done by default
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Initializes the group of the control for the analysis.
        /// </summary>
        private void InitializeOptionControl()
        {
            if (m_showGroup)
            {
                m_groupDisplay.Visible = true;
                SetAnalysisRadioButton();
            }
            else
            {
                m_groupDisplay.Visible = false;
            }
        }

        #endregion

        #region Event handlers

        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            InitListBoxes();
            SetButtons();
        }

        private void OnListBoxFromSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void OnListBoxToSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void OnButtonAddClick(object sender, EventArgs e)
        {
            BandConfig bandConfig = GetCurrentBandConfig();
            if (null == bandConfig)
            {
                return;
            }
            List<string> list = new List<string>();
            list.AddRange(bandConfig.GetVisibleColumnNames());
            bool changed = false;

            foreach (int index in m_listBoxFrom.SelectedIndices)
            {
                KeyCaption selected = m_listBoxFrom.Items[index] as KeyCaption;
                if (null != selected)
                {
                    // Selected keys are appended after the current visible columns, so added
                    // columns always go to the end in list box order.
                    list.Add(selected.Key);
                    changed = true;
                }
            }
            if (changed)
            {
                bandConfig.SetVisibleColumnNames(list);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonAddAllClick(object sender, EventArgs e)
        {
            BandConfig bandConfig = GetCurrentBandConfig();
            if (null == bandConfig)
            {
                return;
            }
            List<string> list = new List<string>();
            list.AddRange(bandConfig.GetVisibleColumnNames());
            bool changed = false;
            
            for (int i = 0; i < m_listBoxFrom.Items.Count; i++)
            {
                KeyCaption selected = m_listBoxFrom.Items[i] as KeyCaption;
                if (null != selected)
                {
                    list.Add(selected.Key);
                    changed = true;
                }
            }
            if (changed)
            {
                bandConfig.SetVisibleColumnNames(list);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonRemoveClick(object sender, EventArgs e)
        {
            BandConfig bandConfig = GetCurrentBandConfig();
            if (null == bandConfig)
            {
                return;
            }

            List<string> list = new List<string>();
            list.AddRange(bandConfig.GetVisibleColumnNames());
            bool changed = false;

            foreach (int index in m_listBoxTo.SelectedIndices)
            {
                KeyCaption selected = m_listBoxTo.Items[index] as KeyCaption;
                if (null != selected)
                {
                    // A selected item missing from the visible list is skipped without marking the
                    // dialog dirty.
                    int i = list.IndexOf(selected.Key);
                    if (0 <= i)
                    {
                        list.RemoveAt(i);
                        changed = true;
                    }
                }
            }
            if (changed)
            {
                bandConfig.SetVisibleColumnNames(list);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonRemoveAllClick(object sender, EventArgs e)
        {
            BandConfig bandConfig = GetCurrentBandConfig();
            if (null == bandConfig)
            {
                return;
            }

            // Nothing is done and the dialog stays clean when no column is visible.
            if (0 < bandConfig.GetVisibleColumnNames().Length)
            {
                // All columns are cleared first; on the batch band the fixed columns are then
                // restored, so they survive a remove-all.
                bandConfig.SetVisibleColumnNames(new string[] { });
                KeyCaption band = m_comboBoxTable.SelectedItem as KeyCaption;
                if ((null != band) && band.Key == SchemaConsts.BatchTableName)
                {
                    bandConfig.SetVisibleColumnNames(m_fixedBatchColumns);
                }
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonApplyClick(object sender, EventArgs e)
        {
            Apply();
            SetButtons();
        }

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            Apply();
            // The result is set before auto-fit and close, so the caller sees OK once the grid has
            // been updated.
            DialogResult = DialogResult.OK;
            if (Grid.CanAutoFitColumns)
                Grid.AutoFitColumns(true);
            Close();
        }

        private void OnButtonResetClick(object sender, EventArgs e)
        {
            // Reset discards the local edits of every band by copying the master again, not only
            // the band shown.
            m_configLocal.CopyFrom(m_configMaster);
            m_dirty = false;
            InitListBoxes();
            SetButtons();
        }

        private void OnListBoxFromDoubleClick(object sender, EventArgs e)
        {
            OnButtonAddClick(sender, e);
        }

        private void OnListBoxToDoubleClick(object sender, EventArgs e)
        {
            OnButtonRemoveClick(sender, e);
        }

        private void OnButtonDefaultClick(object sender, EventArgs e)
        {
            // Defaults are applied to the local config only and count as an edit, so OK stays
            // enabled until applied or reset.
            m_configLocal.SetDefault(false);
            m_dirty = true;
            InitListBoxes();
            SetButtons();
        }

        private void OnButtonMoveUpClick(object sender, EventArgs e)
        {
            BandConfig bandConfig = GetCurrentBandConfig();
            if (null == bandConfig)
            {
                return;
            }

            List<string> list = new List<string>();
            List<int> selected = new List<int>();
            bool isFixed = false;
            foreach (string name in bandConfig.GetVisibleColumnNames())
            {
                // Fixed columns are kept out of the reorder list because they are not in the list
                // box, so list indices line up with list box indices.
                if (m_fixedBatchColumns.Contains(name))
                {
                    isFixed = true;
                }
                // unhide RepReject when reject changed to hidden or moved position.
                else if (!m_showRepRejectMode || name != Schema.Peak.Reject)
                {
                    list.Add(name);
                }
            }
            foreach (int index in m_listBoxTo.SelectedIndices)
            {
                // The top row cannot move up, so index 0 is skipped and stays selected in place
                // only if it was not selected.
                if (0 < index)
                {
                    selected.Add(index - 1);
                    // The swap indexes the visible list filtered of fixed columns, which matches
                    // the list box only because the same columns are left out of both; a change to
                    // either filter misaligns them.
                    string tmp = list[index - 1];
                    list[index - 1] = list[index];
                    list[index] = tmp;
                    m_dirty = true;
                }
            }
            // Fixed batch columns are put back at the front in their registered order, so they
            // always lead the visible list whatever the user moved.
            if (isFixed)
            {
                for (int index = 0; index < m_fixedBatchColumns.Count; index++)
                {
                    list.Insert(index, m_fixedBatchColumns[index]);
                }
            }
            bandConfig.SetVisibleColumnNames(list);
            // The list boxes are rebuilt from the config, which clears the selection, so the moved
            // rows are selected again afterwards.
            InitListBoxes();
            try
            {
                m_listBoxTo.BeginUpdate();
                for (int i = 0; i < selected.Count; i++)
                {
                    m_listBoxTo.SelectedIndices.Add(selected[i]);
                }
            }
            finally
            {
                m_listBoxTo.EndUpdate();
            }
            SetButtons();
        }

        private void OnButtonMoveDownClick(object sender, EventArgs e)
        {
            BandConfig bandConfig = GetCurrentBandConfig();
            if (null == bandConfig)
            {
                return;
            }

            List<string> list = new List<string>();
            List<int> selected = new List<int>();
            bool isFixed = false;
            foreach (string name in bandConfig.GetVisibleColumnNames())
            {
                if (m_fixedBatchColumns.Contains(name))
                {
                    isFixed = true;
                }
                // unhide RepReject when reject changed to hidden or moved position.
                else if (!m_showRepRejectMode || name != Schema.Peak.Reject)
                {
                    list.Add(name);
                }
            }
            // Selections are walked from the bottom so a moved row is not swapped again by the row
            // below it; for rows 2 and 3 selected, row 3 moves to 4 first, then row 2 to 3.
            for (int i = m_listBoxTo.SelectedIndices.Count - 1; 0 <= i; i--)
            {
                int index = m_listBoxTo.SelectedIndices[i];
                // The last row cannot move down and is skipped.
                if (index + 1 < m_listBoxTo.Items.Count)
                {
                    selected.Add(index + 1);
                    string tmp = list[index + 1];
                    list[index + 1] = list[index];
                    list[index] = tmp;
                    m_dirty = true;
                }
            }
            if (isFixed)
            {
                for (int index = 0; index < m_fixedBatchColumns.Count; index++)
                {
                    list.Insert(index, m_fixedBatchColumns[index]);
                }
            }
            bandConfig.SetVisibleColumnNames(list);
            InitListBoxes();
            try
            {
                m_listBoxTo.BeginUpdate();
                for (int i = 0; i < selected.Count; i++)
                {
                    m_listBoxTo.SelectedIndices.Add(selected[i]);
                }
            }
            finally
            {
                m_listBoxTo.EndUpdate();
            }
            SetButtons();
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // Choosing All clears the mode to the empty string; choosing the analysis option
            // restores the mode kept by SetAnalysisRadioButton.
            m_analysisMode = m_radioAnalysis.Checked ? m_enumAnalysisMode.ToString(): String.Empty;
            InitListBoxes();
            SetButtons();
        }

        #endregion

        #region Overridden mothod.
        /// <summary>
        /// Raises the <see cref="Form.Load"/> event.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        #region Class KeyCaption

        /// <summary>
        /// Defines particular information to be stored in the column name list box.
        /// </summary>
        protected class KeyCaption
        {
            /// <summary> Column name </summary>
            private string m_key;
            /// <summary> The string to display in the list box </summary>
            private string m_caption;

            /// <summary>
            /// Constructor with setting the column name and the display string.
            /// </summary>
            /// <param name="key">Column name</param>
            /// <param name="caption">The string to display in the list box</param>
            public KeyCaption(string key, string caption)
            {
                m_key = key;
                // A null caption is stored as empty so ToString falls back to the key.
                m_caption = (null != caption) ? caption : string.Empty;
                System.Diagnostics.Debug.Assert(null != m_key);
            }

            /// <summary>
            /// Getter for the column name.
            /// </summary>
            public string Key
            {
                get { return m_key; }
            }

            /// <summary>
            /// Getter for the string to display in the list box.
            /// </summary>
            public string Caption
            {
                get { return m_caption; }
            }

            /// <summary>
            /// Converts to the string.
            /// </summary>
            /// <returns>The string corresponding to the instance</returns>
            public override string ToString()
            {
                if (null == m_caption || 0 >= m_caption.Length)
                {
                    return m_key;
                }
                else
                {
                    return m_caption;
                }
            }

            /// <summary>
            /// Return whether the object is equal to this instance.
            /// </summary>
            /// <param name="obj">Object to determine</param>
            /// <returns>True if the object id equal to this instance, otherwise false.</returns>
            public override bool Equals(object obj)
            {
                KeyCaption kc = obj as KeyCaption;
                // Equality and hash use the key only, so list box and combo box lookups match
                // whatever the caption is.
                return ((null != kc) && (kc.m_key == m_key));
            }

            /// <summary>
            /// Returns the hash code.
            /// </summary>
            /// <returns>The hash code</returns>
            public override int GetHashCode()
            {
                return m_key.GetHashCode();
            }
        }

        #endregion Class KeyCaption
    }
}
