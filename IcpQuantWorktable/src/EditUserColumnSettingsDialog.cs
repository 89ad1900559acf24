/*
 * A modal Windows Forms dialog that lets the user pick, for each band of a worktable grid, which
 * columns are shown and in what order, and stores that choice in one of four numbered per-user
 * column-setting XML files for a worktable tab. The constructor clones the caller's grid
 * configuration twice: m_configMaster holds the state last loaded from disk or defaulted, and
 * m_configLocal holds the working copy that every edit changes. Picking a band in the combo box
 * rebuilds the two list boxes from m_configLocal. Add, remove and move handlers rewrite that
 * band's visible-column list and set m_dirty. OK writes m_configLocal to the file, Reset copies
 * m_configMaster back, and switching the user slot reloads both copies from that slot's file.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    public class EditUserColumnSettingsDialog : Form {
        /// <summary>
        /// Pairs a band or column key with its display caption so list and combo items can show
        /// text while the code keeps working on keys.
        /// </summary>
        protected class KeyCaption {
            private string m_key;
            private string m_caption;

            /// <summary>
            /// A null caption is stored as an empty string, so lookup items can be built from the
            /// key alone, as in KeyCaption(bandName, null).
            /// </summary>
            public KeyCaption(string key, string caption) {
                m_key = key;
                m_caption = (null != caption) ? caption : string.Empty;
            }

            public string Key {
                get { return m_key; }
            }

            public string Caption {
                get { return m_caption; }
            }

            /// <summary>
            /// ListBox and ComboBox show items through ToString, so an empty caption falls back to
            /// the key. For example, ("Batch", "") shows "Batch".
            /// </summary>
            public override string ToString() {
                if(null == m_caption || 0 >= m_caption.Length) {
                    return m_key;
                }

                return m_caption;
            }

            /// <summary>
            /// Equality and hashing use the key only, so Items.Contains and IndexOf find an entry
            /// even when the probe was built with a different or null caption.
            /// </summary>
            public override bool Equals(object obj) {
                return (obj is KeyCaption && ((KeyCaption)obj).m_key == m_key);
            }

            public override int GetHashCode() {
                return m_key.GetHashCode();
            }
        }

        /// <summary>
        /// Either the analysis mode name passed to the constructor or string.Empty while "All" is
        /// selected. IsAnalysisMatch hands it to the grid to filter the source list.
        /// </summary>
        private string m_analysisMode = string.Empty;
        /// <summary>
        /// The slot from 1 to 4 that picks which user column-setting file LoadFile and Save use. It
        /// starts at 1 to match m_radioUser1 being checked in the designer.
        /// </summary>
        private int m_userNumber = 1;
        private WorktableControlBase m_grid;
        private QuantitationDataSet m_dataset;
        /// <summary>
        /// The baseline that Reset restores. LoadFile refills it from the file or from defaults,
        /// and then copies it into m_configLocal.
        /// </summary>
        private GridConfigBase m_configMaster;
        /// <summary>
        /// The working copy that every add, remove, move and default action edits. Save writes it,
        /// and the list boxes are always rebuilt from it.
        /// </summary>
        private GridConfigBase m_configLocal;
        /// <summary>
        /// Set by any edit, and also when no file exists yet so defaults can be saved. Only
        /// SetButtons reads it, to enable OK and Reset. Save, Reset and a successful file load
        /// clear it.
        /// </summary>
        private bool m_dirty;
        private WeakReference m_addColumnsDocumentRef;
        private AnalysisMode m_enumAnalysisMode;
        private WorktableTabKey m_tabKey;
        /// <summary>
        /// Path of the current slot's settings file. LoadFile recomputes it on every load, and Save
        /// writes to it.
        /// </summary>
        private string m_file;
        /// <summary>
        /// Column names taken from the grid once at construction. The move handlers take these out
        /// of the reorder list and put them back at the front in this same order.
        /// </summary>
        private List<string> m_fixedBatchColumns;
        /// <summary>
        /// True only for a WorktableGridControl in ReplicateCompound display mode. In that mode the
        /// move handlers leave the peak Reject column out of the reorder list.
        /// </summary>
        private bool m_showRepRejectMode = false;
        private ControlHelpMap m_helpMap;

        private delegate void UpdateTitleCallBack();

        /// <summary>
        /// Builds the controls only. None of the grid, dataset or configuration fields are set, so
        /// the handlers can't run on an instance made this way.
        /// </summary>
        private EditUserColumnSettingsDialog() {
            InitializeComponent();
        }

        /// <summary>
        /// The steps run in a fixed order. The configuration copies must exist before LoadFile
        /// fills them. LoadFile must copy into m_configLocal before InitComboBox reads band
        /// captions from it. The combo box must be filled before a band can be selected.
        /// </summary>
        public EditUserColumnSettingsDialog(WorktableControlBase grid, GridConfigBase orgConfig,
            string bandName, string analysisMode, WorktableTabKey tabKey) {
            m_grid = grid;
            if(grid is WorktableGridControl && ((WorktableGridControl)grid).DisplayMode == DisplayMode.ReplicateCompound) {
                m_showRepRejectMode = true;
            }
            m_dataset = new QuantitationDataSet();
            // Two separate clones keep the caller's orgConfig untouched. Edits change only
            // m_configLocal until Reset pulls m_configMaster back over it.
            m_configMaster = orgConfig.Clone();
            m_configLocal = orgConfig.Clone();
            m_analysisMode = analysisMode;
            m_tabKey = tabKey;

            m_helpMap = new ControlHelpMap(this, 25114);

            InitializeComponent();

            RegistFixedColumns();

            LoadFile();

            InitComboBox();
            bool select = false;
            // The requested band is matched first as a band key in the combo box. If that fails
            // and bandName is a dataset relation, the relation's child table name is tried
            // instead, which mirrors how AddBand maps relation keys.
            if(null != bandName) {
                KeyCaption keyCaption = new KeyCaption(bandName, null);
                if(m_comboBoxTable.Items.Contains(keyCaption)) {
                    m_comboBoxTable.SelectedItem = keyCaption;
                    select = true;
                }
                else if(m_dataset.Relations.Contains(bandName)) {
                    keyCaption = new KeyCaption(m_dataset.Relations[bandName].ChildTable.TableName, null);
                    if(m_comboBoxTable.Items.Contains(keyCaption)) {
                        m_comboBoxTable.SelectedItem = keyCaption;
                        select = true;
                    }
                }
            }
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the list boxes
            // through InitListBoxes. This assumes InitComboBox added at least one band.
            if(!select) {
                m_comboBoxTable.SelectedIndex = 0;
            }
            SetButtons();
        }

        ~EditUserColumnSettingsDialog() {
        }

        /// <summary>
        /// Returns null when nothing is selected, or when the selected key is not a band in
        /// m_configLocal. Each edit handler returns early in that case and changes nothing.
        /// </summary>
        private BandConfig GetCurrentBandConfig() {
            KeyCaption keyCaption = m_comboBoxTable.SelectedItem as KeyCaption;
            if(null == keyCaption) {
                return null;
            }
            if(!m_configLocal.Contains(keyCaption.Key)) {
                return null;
            }

            return m_configLocal[keyCaption.Key];
        }

        #region Initialize.
        /// <summary>
        /// The batch band and the batch-to-target-compound band are always listed. Which further
        /// bands appear depends on the concrete grid type, and an unknown grid type gets only the
        /// first two. Keys are added in order and duplicates are dropped by AddBand.
        /// </summary>
        private void InitComboBox() {
            m_comboBoxTable.BeginUpdate();
            m_comboBoxTable.Items.Clear();
            Dictionary<string, string> added = new Dictionary<string, string>();
            List<KeyCaption> keyCaptions = new List<KeyCaption>();

            AddBand(SchemaConsts.BatchTableName, keyCaptions, added);
            AddBand(SchemaConsts.RelationFkBatchTargetCompound, keyCaptions, added);

            if(m_grid is WorktableGridControl) {
                AddBand(SchemaConsts.RelationTargetCompoundISTDCompoundID, keyCaptions, added);
                AddBand(SchemaConsts.RelationFkTargetCompoundPeak, keyCaptions, added);
            }
            else if(m_grid is SQGridControl) {
                AddBand(SchemaConsts.RelationTargetCompoundISTDCompoundID, keyCaptions, added);
            }
            else if(m_grid is IrGridControl) {
                AddBand(Schema.IRDenominator.RelationFKTargetCompoundIRDenominator, keyCaptions, added);
                AddBand(SchemaConsts.RelationFkTargetCompoundPeak, keyCaptions, added);
                AddBand(Schema.IRReplicate.RelationFKIRDenominatorIRReplicate,keyCaptions, added);
            }
            m_comboBoxTable.Items.AddRange(keyCaptions.ToArray());
            m_comboBoxTable.EndUpdate();
        }

        /// <summary>
        /// Relation names that have no band of their own in m_configLocal are replaced by the
        /// relation's child table name. The added dictionary then drops a key already listed. For
        /// example, two relations that share a child table produce one entry. The peak-qualifier
        /// relation is never listed.
        /// </summary>
        private void AddBand(string key, List<KeyCaption> list, Dictionary<string, string> added) {
            if(SchemaConsts.RelationFkPeakPeakQualifier == key) {
                return;
            }

            if(!m_configLocal.Contains(key) && m_dataset.Relations.Contains(key)) {
                key = m_dataset.Relations[key].ChildTable.TableName;
            }
            if(added.ContainsKey(key)) {
                return;
            }

            string caption;
            // The caption comes from the band's configuration when there is one. Otherwise the raw
            // key is shown.
            if(m_configLocal.Contains(key)) {
                caption = m_configLocal[key].Caption;
            }
            else {
                caption = key;
            }
            KeyCaption keyCaption = new KeyCaption(key, caption);
            list.Add(keyCaption);
            added.Add(keyCaption.Key, keyCaption.Caption);
        }

        /// <summary>
        /// SelectedIndices comes back in ascending order. That lets the move buttons test only the
        /// first and last selected entries: Up is off when the topmost selection is at 0, and Down
        /// is off when the bottom one is already the last item.
        /// </summary>
        private void SetButtons() {
            m_buttonAdd.Enabled = (0 < m_listBoxFrom.SelectedItems.Count);
            m_buttonAddAll.Enabled = (0 < m_listBoxFrom.Items.Count);
            m_buttonRemove.Enabled = (0 < m_listBoxTo.SelectedItems.Count);
            m_buttonRemoveAll.Enabled = (0 < m_listBoxTo.Items.Count);
            m_buttonOk.Enabled = m_dirty;
            m_buttonReset.Enabled = m_dirty;
            m_buttonCancel.Enabled = true;
            ListBox.SelectedIndexCollection collection = m_listBoxTo.SelectedIndices;
            m_buttonMoveUp.Enabled = (0 < collection.Count) && (0 < collection[0]);
            m_buttonMoveDown.Enabled = (0 < collection.Count) && (collection[collection.Count - 1] < m_listBoxTo.Items.Count - 1);
        }

        /// <summary>
        /// Maps the mode string to the AnalysisMode value kept for later toggling, and sets the
        /// radio text from a format string with one placeholder. The format string is read from the
        /// ColumnsDialog resources.
        /// </summary>
        private void SetAnalysisRadioButton() {
            string analysisMode = string.Empty;
            StringBuilder buf = new StringBuilder();

            if(m_analysisMode == AnalysisMode.Low.ToString()) {
                analysisMode = EnumUtils.LocalizeEnumString(AnalysisMode.Low);
                m_enumAnalysisMode = AnalysisMode.Low;
            }
            else if(m_analysisMode == AnalysisMode.Medium.ToString()) {
                analysisMode = EnumUtils.LocalizeEnumString(AnalysisMode.Medium);
                m_enumAnalysisMode = AnalysisMode.Medium;
            }
            else if(m_analysisMode == AnalysisMode.High.ToString()) {
                analysisMode = EnumUtils.LocalizeEnumString(AnalysisMode.High);
                m_enumAnalysisMode = AnalysisMode.High;
            }
            else {
                // For an unknown mode the analysis filter is turned off. Checking m_radioAll
                // unchecks m_radioAnalysis in the same panel, and its CheckedChanged handler then
                // sets m_analysisMode to empty and refreshes the lists.
                analysisMode = "Not defined Analysis Mode";
                m_radioAnalysis.Text = analysisMode;
                m_radioAll.Checked = true;
                m_radioAnalysis.Enabled = false;
                m_enumAnalysisMode = AnalysisMode.Low;
                return;
            }

            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager(typeof(ColumnsDialog));
            buf.AppendFormat(res.GetString("m_radioAnalysis.Text"), analysisMode);
            m_radioAnalysis.Text = buf.ToString();
        }
        #endregion

        /// <summary>
        /// Sorts by display text, falling back to the key, using string.CompareTo, which is a
        /// culture-sensitive comparison under the current culture.
        /// </summary>
        private static int CompareKeyCaptionByCaption(KeyCaption k1, KeyCaption k2) {
            return k1.ToString().CompareTo(k2.ToString());
        }

        /// <summary>
        /// Builds the set of candidate column names: first the dataset table's columns, found by
        /// table name or else as a relation's child table, then any extra names that only the band
        /// configuration knows. The dictionary works as a set so each name appears once.
        /// </summary>
        private IEnumerable<string> GetColumnNames(string bandKey) {
            Dictionary<string, bool> columnNames = new Dictionary<string, bool>();
            DataTable table = null;
            if(m_dataset.Tables.Contains(bandKey)) {
                table = m_dataset.Tables[bandKey];
            }
            else if(m_dataset.Relations.Contains(bandKey)) {
                table = m_dataset.Relations[bandKey].ChildTable;
            }
            if(null != table) {
                foreach(DataColumn column in table.Columns) {
                    columnNames.Add(column.ColumnName, true);
                }
            }
            if(m_configLocal.Contains(bandKey)) {
                foreach(ColumnConfig column in m_configLocal[bandKey].ColumnConfigs) {
                    if(!columnNames.ContainsKey(column.Name)) {
                        columnNames.Add(column.Name, true);
                    }
                }
            }
            return columnNames.Keys;
        }

        /// <summary>
        /// Needs a selected band that exists in m_configLocal, because the indexer is used without
        /// a check. The right list follows the band's visible order. The left list holds columns
        /// that are allowed, not visible and match the analysis mode, sorted by caption.
        /// </summary>
        private void InitListBoxes() {
            List<KeyCaption> from = new List<KeyCaption>();
            List<KeyCaption> to = new List<KeyCaption>();

            KeyCaption keyCaption = m_comboBoxTable.SelectedItem as KeyCaption;
            BandConfig bandConfig = m_configLocal[keyCaption.Key];
            for(int i = 0, Count = bandConfig.VisibleColumnCount; i < Count; i++) {
                string column = bandConfig.GetVisibleColumnName(i);
                if(IsAddedColumnListTo(keyCaption.Key, column)) {
                    to.Add(new KeyCaption(column, bandConfig.GetColumnCaption(column)));
                }
            }

            foreach(string column in GetColumnNames(keyCaption.Key)) {
                if(IsAddedColumnListFrom(keyCaption.Key, column) && false == bandConfig.IsColumnVisible(column) && IsAnalysisMatch(keyCaption.Key, column)) {
                    from.Add(new KeyCaption(column, bandConfig.GetColumnCaption(column)));
                }
            }
            from.Sort(CompareKeyCaptionByCaption);

            // Both lists are rebuilt from scratch. The item at the top of each view is remembered
            // so the scroll position can be restored afterwards.
            int topIndexFrom = m_listBoxFrom.TopIndex;
            int topIndexTo = m_listBoxTo.TopIndex;
            object objFrom = (0 <= topIndexFrom && topIndexFrom < m_listBoxFrom.Items.Count) ? m_listBoxFrom.Items[topIndexFrom] : null;
            object objTo = (0 <= topIndexTo && topIndexTo < m_listBoxTo.Items.Count) ? m_listBoxTo.Items[topIndexTo] : null;

            try {
                m_listBoxFrom.BeginUpdate();
                m_listBoxTo.BeginUpdate();
                // refresh contents of both lists
                m_listBoxFrom.Items.Clear();
                m_listBoxTo.Items.Clear();
                m_listBoxFrom.Items.AddRange(from.ToArray());
                m_listBoxTo.Items.AddRange(to.ToArray());
                // The remembered item is found again by key through KeyCaption.Equals. If it has
                // moved to the other list, the old top index is reused when it is still in range.
                if(null != objFrom && m_listBoxFrom.Items.Contains(objFrom)) {
                    m_listBoxFrom.TopIndex = m_listBoxFrom.Items.IndexOf(objFrom);
                }
                else if(0 <= topIndexFrom && topIndexFrom < m_listBoxFrom.Items.Count) {
                    m_listBoxFrom.TopIndex = topIndexFrom;
                }
                if(null != objTo && m_listBoxTo.Items.Contains(objTo)) {
                    m_listBoxTo.TopIndex = m_listBoxTo.Items.IndexOf(objTo);
                }
                else if(0 <= topIndexTo && topIndexTo < m_listBoxTo.Items.Count) {
                    m_listBoxTo.TopIndex = topIndexTo;
                }
            }
            finally {
                m_listBoxFrom.EndUpdate();
                m_listBoxTo.EndUpdate();
            }
        }

        /// <summary>
        /// Never offers the batch outlier summary columns or the Disabled column. Every other
        /// column is decided by the grid, using a display mode chosen by grid type, and an empty
        /// mode string for any other grid type.
        /// </summary>
        protected virtual bool IsAddedColumnListFrom(string relationName, string column) {
            if(relationName == SchemaConsts.BatchTableName) {
                if(column == "_Outlier_Summary_" || column == "_SQOutlier_Summary_" || column == Batch.Disabled) {
                    return false;
                }
            }

            string mode = string.Empty;
            if(m_grid is WorktableGridControl) {
                mode = DisplayMode.ReplicateCompound.ToString();
            }
            else if(m_grid is SQGridControl) {
                mode = SQDisplayMode.StandardsDiagnostics.ToString();
            }
            else if(m_grid is IrGridControl) {
                mode = IrDisplayMode.IrDenominator.ToString();
            }
            return m_grid.IsAddedColumn(relationName, column, mode);
        }

        /// <summary>
        /// Hides the same three batch columns from the visible list even when the configuration
        /// marks them visible. Such columns are then missing from the list box but still present in
        /// the band's visible list.
        /// </summary>
        private bool IsAddedColumnListTo(string table, string column) {
            if(table == SchemaConsts.BatchTableName) {
                if(column == "_Outlier_Summary_" || column == "_SQOutlier_Summary_" || column == Batch.Disabled) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the ISTD-compound band and the batch-to-target-compound band are filtered by
        /// analysis mode. All other bands match every column.
        /// </summary>
        private bool IsAnalysisMatch(string table, string column) {
            if(table != SchemaConsts.RelationTargetCompoundISTDCompoundID && table != SchemaConsts.RelationFkBatchTargetCompound) {
                return true;
            }

            return m_grid.IsAnalysisMatchedColumn(table, column, m_analysisMode);
        }

        /// <summary>
        /// Copied so that later changes to the grid's collection don't change the order the move
        /// handlers use.
        /// </summary>
        private void RegistFixedColumns() {
            m_fixedBatchColumns = new List<string>(m_grid.FixedBatchColumns);
        }

        /// <summary>
        /// Makes sure the user configuration directory exists, then overwrites m_file as indented
        /// UTF-8 XML from m_configLocal. m_configMaster is not updated, so Reset after a save still
        /// goes back to the state loaded when the dialog opened or the slot was last switched.
        /// </summary>
        private void Save() {
            StringBuilder directory = new StringBuilder(AppConfiguration.GetUserConfiguration().Location);
            if(!Directory.Exists(directory.ToString())) {
                Directory.CreateDirectory(directory.ToString());
            }
            using(XmlTextWriter writer = new XmlTextWriter(m_file, Encoding.UTF8)) {
                writer.Formatting = System.Xml.Formatting.Indented;
                m_configLocal.WriteColumnSettings(writer);
            }
            m_dirty = false;
        }

        #region Event Handler
        /// <summary>
        /// Changing band rebuilds both lists for the new band. The edits already made to other
        /// bands stay in m_configLocal.
        /// </summary>
        private void OnComboBoxSelectedIndexChanged(object sender, EventArgs e) {
            InitListBoxes();
            SetButtons();
        }

        private void OnListBoxFromSelectedIndexChanged(object sender, EventArgs e) {
            SetButtons();
        }

        private void OnListBoxToSelectedIndexChanged(object sender, EventArgs e) {
            SetButtons();
        }

        /// <summary>
        /// The selected source columns are appended after the current visible columns, in list
        /// order. The list boxes are then rebuilt from the new configuration, which clears the
        /// selection.
        /// </summary>
        private void OnButtonAddClick(object sender, EventArgs e) {
            BandConfig bandConfig = GetCurrentBandConfig();
            if(null == bandConfig) {
                return;
            }

            List<string> list = new List<string>();
            list.AddRange(bandConfig.GetVisibleColumnNames());
            bool add = false;
            foreach(int index in m_listBoxFrom.SelectedIndices) {
                KeyCaption keyCaption = m_listBoxFrom.Items[index] as KeyCaption;
                if(null == keyCaption) {
                    continue;
                }
                list.Add(keyCaption.Key);
                add = true;
            }
            if(add) {
                bandConfig.SetVisibleColumnNames(list);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        /// <summary>
        /// Appends every column in the source list, in its sorted caption order, after the current
        /// visible columns.
        /// </summary>
        private void OnButtonAddAllClick(object sender, EventArgs e) {
            BandConfig bandConfig = GetCurrentBandConfig();
            if(null == bandConfig) {
                return;
            }

            List<string> list = new List<string>();
            list.AddRange(bandConfig.GetVisibleColumnNames());
            bool add = false;
            for(int index = 0; index < m_listBoxFrom.Items.Count; index++) {
                KeyCaption keyCaption = m_listBoxFrom.Items[index] as KeyCaption;
                if(null == keyCaption) {
                    continue;
                }
                list.Add(keyCaption.Key);
                add = true;
            }
            if(add) {
                bandConfig.SetVisibleColumnNames(list);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        private void OnButtonRemoveClick(object sender, EventArgs e) {
            BandConfig bandConfig = GetCurrentBandConfig();
            if(null == bandConfig) {
                return;
            }

            List<string> list = new List<string>();
            list.AddRange(bandConfig.GetVisibleColumnNames());
            bool remove = false;
            foreach(int index in m_listBoxTo.SelectedIndices) {
                KeyCaption keyCaption = m_listBoxTo.Items[index] as KeyCaption;
                if(null == keyCaption) {
                    continue;
                }
                // Each selected entry is removed from the visible list by key. Only the first
                // match of a key is removed.
                int removeIndex = list.IndexOf(keyCaption.Key);
                if(0 <= removeIndex) {
                    list.RemoveAt(removeIndex);
                    remove = true;
                }
            }
            if(remove) {
                bandConfig.SetVisibleColumnNames(list);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        /// <summary>
        /// Only runs when the band has visible columns. The band's visible list ends up as exactly
        /// the fixed batch columns, whichever band is selected.
        /// </summary>
        private void OnButtonRemoveAllClick(object sender, EventArgs e) {
            BandConfig bandConfig = GetCurrentBandConfig();
            if(null == bandConfig) {
                return;
            }
            if(0 < bandConfig.GetVisibleColumnNames().Length) {
                bandConfig.SetVisibleColumnNames(new string[0]);
                bandConfig.SetVisibleColumnNames(m_fixedBatchColumns);
                m_dirty = true;
                InitListBoxes();
                SetButtons();
            }
        }

        /// <summary>
        /// Saves and then closes with OK. Cancel closes through the button's DialogResult, set in
        /// the designer, without writing anything.
        /// </summary>
        private void OnButtonOkClick(object sender, EventArgs e) {
            Save();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Discards every edit to every band since the last load by copying the baseline back into
        /// the working copy.
        /// </summary>
        private void OnButtonResetClick(object sender, EventArgs e) {
            m_configLocal.CopyFrom(m_configMaster);
            m_dirty = false;
            InitListBoxes();
            SetButtons();
        }

        private void OnListBoxFromDoubleClick(object sender, EventArgs e) {
            OnButtonAddClick(sender, e);
        }

        private void OnListBoxToDoubleClick(object sender, EventArgs e) {
            OnButtonRemoveClick(sender, e);
        }

        /// <summary>
        /// Applies the grid defaults to all bands and strips detail-category columns the same way
        /// LoadFile does for a missing file. It marks the dialog dirty because the result is not
        /// yet saved.
        /// </summary>
        private void OnButtonDefaultClick(object sender, EventArgs e) {
            m_configLocal.SetDefault(false);
            ExcludeDetailCategory(m_configLocal);
            m_dirty = true;
            InitListBoxes();
            SetButtons();
        }

        /// <summary>
        /// Works on the visible list without the fixed columns, and without Reject in replicate
        /// mode. It swaps each selected entry with the one above it. The fixed columns then go back
        /// in at the front, and the moved entries are selected again after the rebuild.
        /// </summary>
        private void OnButtonMoveUpClick(object sender, EventArgs e) {
            BandConfig config = GetCurrentBandConfig();

            if(null == config) {
                return;
            }
            List<string> list = new List<string>();
            List<int> selected = new List<int>();
            bool containFixed = false;
            foreach(string column in config.GetVisibleColumnNames()) {
                if(m_fixedBatchColumns.Contains(column)) {
                    containFixed = true;
                }
                else {
                    if(!(m_showRepRejectMode && column == Schema.Peak.Reject)) {
                        list.Add(column);
                    }
                }
            }

            ListBox.SelectedIndexCollection collection = m_listBoxTo.SelectedIndices;
            // Going in ascending order lets a block of adjacent selections move up together. For
            // example, with [A,B,C] and selections 1 and 2, the first swap gives [B,A,C] and the
            // second gives [B,C,A], and indices 0 and 1 are selected again.
            for(int i = 0; i < collection.Count; ++i) {
                if(collection[i] > 0) {
                    selected.Add(collection[i] - 1);
                    string tmp = list[collection[i] - 1];
                    list[collection[i] - 1] = list[collection[i]];
                    list[collection[i]] = tmp;
                    m_dirty = true;
                }
            }

            if(containFixed) {
                for(int i = 0; i < m_fixedBatchColumns.Count; ++i) {
                    list.Insert(i, m_fixedBatchColumns[i]);
                }
            }

            config.SetVisibleColumnNames(list);
            InitListBoxes();

            // InitListBoxes clears the items, which also clears the selection, so the new
            // positions recorded in selected are selected again inside a single update.
            try {
                m_listBoxTo.BeginUpdate();
                for(int i = 0; i < selected.Count; ++i) {
                    m_listBoxTo.SelectedIndices.Add(selected[i]);
                }
            }
            finally {
                m_listBoxTo.EndUpdate();
            }
            SetButtons();
        }

        /// <summary>
        /// Mirrors the move-up handler. Each selected entry is swapped with the one below it, and
        /// entries already at the last list-box position stay where they are.
        /// </summary>
        private void OnButtonMoveDownClick(object sender, EventArgs e) {
            BandConfig config = GetCurrentBandConfig();

            if(null == config) {
                return;
            }
            List<string> list = new List<string>();
            List<int> selected = new List<int>();
            bool containFixed = false;
            foreach(string column in config.GetVisibleColumnNames()) {
                if(m_fixedBatchColumns.Contains(column)) {
                    containFixed = true;
                }
                else {
                    if(!(m_showRepRejectMode && column == Schema.Peak.Reject)) {
                        list.Add(column);
                    }
                }
            }

            ListBox.SelectedIndexCollection collection = m_listBoxTo.SelectedIndices;
            // Going from the bottom selection upward keeps a block of adjacent selections
            // together. For example, with [A,B,C] and selections 0 and 1, index 1 moves first to
            // give [A,C,B], then index 0 gives [C,A,B], and indices 2 and 1 are selected.
            for(int i = collection.Count - 1; 0 <= i; --i) {
                if((collection[i] + 1) < m_listBoxTo.Items.Count) {
                    selected.Add(collection[i] + 1);
                    string tmp = list[collection[i] + 1];
                    list[collection[i] + 1] = list[collection[i]];
                    list[collection[i]] = tmp;
                    m_dirty = true;
                }
            }

            if(containFixed) {
                for(int i = 0; i < m_fixedBatchColumns.Count; ++i) {
                    list.Insert(i, m_fixedBatchColumns[i]);
                }
            }

            config.SetVisibleColumnNames(list);
            InitListBoxes();

            try {
                m_listBoxTo.BeginUpdate();
                for(int i = 0; i < selected.Count; ++i) {
                    m_listBoxTo.SelectedIndices.Add(selected[i]);
                }
            }
            finally {
                m_listBoxTo.EndUpdate();
            }
            SetButtons();
        }

        /// <summary>
        /// Fires for both checking and unchecking m_radioAnalysis, since m_radioAll has no handler
        /// of its own. While unchecked, the empty mode stops IsAnalysisMatch from filtering.
        /// </summary>
        private void OnAnalysisCheckedChanged(object sender, EventArgs e) {
            m_analysisMode = m_radioAnalysis.Checked ? m_enumAnalysisMode.ToString() : string.Empty;
            InitListBoxes();
            SetButtons();
        }

        /// <summary>
        /// Each radio in the group raises CheckedChanged when it loses its check too. Returning on
        /// an unchecked sender means only the newly chosen slot loads.
        /// </summary>
        private void OnUserCheckedChanged(object sender, EventArgs e) {
            RadioButton check = (RadioButton)sender;
            if(!check.Checked) { return; }

            char[] name = check.Name.ToCharArray();
            try {
                // The slot number is the last character of the control name, so m_radioUser3 gives
                // 3. A name that doesn't end in a digit makes the conversion throw, and the
                // handler returns with no change.
                m_userNumber = Convert.ToInt32(name[name.Length - 1].ToString());
            }
            catch(Exception) {
                return;
            }

            // Loading another slot overwrites both m_configMaster and m_configLocal, so any
            // unsaved edits to the previous slot are lost.
            if(LoadFile()) {
                InitListBoxes();
                SetButtons();
            }
        }
        #endregion

        /// <summary>
        /// The title is set after base.OnLoad. UpdateTitle posts it through BeginInvoke, so it runs
        /// once the message loop processes it.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            m_groupDisplay.Visible = true;

            SetAnalysisRadioButton();
            base.OnLoad(e);
            UpdateTitle();
        }

        #region File IO
        /// <summary>
        /// With no file for the slot, the grid defaults without detail-category columns become the
        /// baseline, and the dialog is marked dirty so OK can write them. Otherwise every band's
        /// visible columns are cleared and then filled from the file. The baseline is always copied
        /// into the working copy, and the method always returns true.
        /// </summary>
        private bool LoadFile() {
            m_file = UiFileUtilities.UserColumnSettingFile(m_userNumber, m_tabKey);
            if(!File.Exists(m_file)) {
                m_configMaster.SetDefault(false);
                ExcludeDetailCategory(m_configMaster);
                m_dirty = true;
            }
            else {
                // Clearing first means a band missing from the file, or written as an empty
                // element, ends up with no visible columns rather than keeping its defaults.
                m_configMaster.ClaerVisibleColumns();
                using(XmlTextReader reader = new XmlTextReader(m_file)) {
                    // With no resolver, no external DTD or entity is fetched while the file is
                    // parsed.
                    reader.XmlResolver = null;
                    LoadColumnSettings(reader);
                }
                m_dirty = false;
            }

            m_configLocal.CopyFrom(m_configMaster);
            return true;
        }

        /// <summary>
        /// Reads a ColumnSettings root that contains a VisibleColumns element. Whitespace is
        /// skipped, a VisibleColumns element is parsed, and the root's end tag or any other node
        /// ends the loop.
        /// </summary>
        private void LoadColumnSettings(XmlReader reader) {
            if(reader.IsEmptyElement) {
                reader.ReadStartElement("ColumnSettings");
                return;
            }

            string version = reader.GetAttribute("Version");
            reader.ReadStartElement("ColumnSettings");
            bool doloop = true;
            while(doloop) {
                switch(reader.NodeType) {
                    case XmlNodeType.Whitespace:
                        doloop = reader.Read();
                        break;
                    case XmlNodeType.Element:
                        if("VisibleColumns" == reader.LocalName) {
                            _LoadColumnSettings(reader);
                        }
                        else {
                            doloop = false;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        reader.ReadEndElement();
                        doloop = false;
                        break;
                    default:
                        doloop = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Each child element of VisibleColumns is treated as a band, and its element name is the
        /// band key.
        /// </summary>
        private void _LoadColumnSettings(XmlReader reader) {
            if(reader.IsEmptyElement) {
                reader.ReadStartElement("VisibleColumns");
                return;
            }

            reader.ReadStartElement("VisibleColumns");
            bool doloop = true;
            while(doloop) {
                switch(reader.NodeType) {
                    case XmlNodeType.Whitespace:
                        doloop = reader.Read();
                        break;
                    case XmlNodeType.Element:
                        string bandName = reader.LocalName;
                        _LoadColumnSettings(reader, bandName);
                        break;
                    case XmlNodeType.EndElement:
                        reader.ReadEndElement();
                        doloop = false;
                        break;
                    default:
                        doloop = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Collects the local names of the band's child elements, in document order, as that band's
        /// visible columns. For example, &lt;Batch&gt;&lt;A/&gt;&lt;B/&gt;&lt;/Batch&gt; makes A
        /// then B visible in Batch. The band name must already exist in m_configMaster, because it
        /// is used as an indexer key.
        /// </summary>
        private void _LoadColumnSettings(XmlReader reader, string bandName) {
            List<string> columns = new List<string>();
            if(reader.IsEmptyElement) {
                reader.ReadStartElement(bandName);
                return;
            }
            reader.ReadStartElement(bandName);
            bool doloop = true;
            while(doloop) {
                switch(reader.NodeType) {
                    case XmlNodeType.Whitespace:
                        doloop = reader.Read();
                        break;
                    case XmlNodeType.Element:
                        columns.Add(reader.LocalName);
                        if(reader.IsEmptyElement) {
                            reader.ReadStartElement();
                        }
                        else {
                            reader.ReadEndElement();
                        }
                        break;
                    case XmlNodeType.EndElement:
                        reader.ReadEndElement();
                        doloop = false;
                        break;
                    default:
                        doloop = false;
                        break;
                }
            }

            m_configMaster[bandName].SetVisibleColumnNames(columns);
        }

        /// <summary>
        /// Works on a clone with cleared visible lists. For each band it keeps the visible order
        /// but drops detail-category columns and repeats, then copies the result back into config.
        /// For example, [A,B,A,D] with D a detail column becomes [A,B].
        /// </summary>
        private void ExcludeDetailCategory(GridConfigBase config) {
            GridConfigBase ret = config.Clone();

            ret.ClaerVisibleColumns();

            foreach(string band in config.BandNames) {
                List<string> vColumns = new List<string>();
                foreach(string column in config[band].GetVisibleColumnNames()) {
                    if(!IsDetailCategory(band, column) && !vColumns.Contains(column)) {
                        vColumns.Add(column);
                    }
                }
                ret[band].SetVisibleColumnNames(vColumns);
            }

            config.CopyFrom(ret);
        }

        private bool IsDetailCategory(string relation, string column) {
            return m_grid.IsDetailCategory(relation, column);
        }
        #endregion

        #region Update
        /// <summary>
        /// Deferred through BeginInvoke so that the title is set from a queued message on the
        /// form's thread, after OnLoad returns.
        /// </summary>
        private void UpdateTitle() {
            UpdateTitleCallBack callback = new UpdateTitleCallBack(_UpdateTitle);
            this.BeginInvoke(callback);
        }
        /// <summary>
        /// The title is the form's resource title followed by " ( tab name )", with the tab key
        /// localized through EnumUtils.
        /// </summary>
        private void _UpdateTitle() {
            System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(EditUserColumnSettingsDialog));
            String sBaseText = rm.GetString("$this.Text",CultureInfo.CurrentUICulture);
            StringBuilder buff = new StringBuilder(sBaseText);
            buff.AppendFormat(" ( {0} )", EnumUtils.LocalizeEnumString(m_tabKey));
            this.Text = buff.ToString();
        }
        #endregion

        /// <summary>
        /// Releases the help map, the dataset and the working configuration, then lets the designer
        /// components and the base Form clean up.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(null != m_helpMap) {
                    m_helpMap.Dispose();
                    m_helpMap = null;
                }
                if(null != m_dataset) {
                    m_dataset.Dispose();
                    m_dataset = null;
                }
                if(null != m_configLocal) {
                    m_configLocal.Dispose();
                    m_configLocal = null;
                }
                if(null != m_addColumnsDocumentRef) {
                    m_addColumnsDocumentRef = null;
                }
            }
            
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        /// <summary>
        /// Designer layout and event wiring. m_radioUser1 and m_radioAnalysis are checked before
        /// their CheckedChanged handlers are attached, so setting these defaults does not trigger a
        /// file load or a list refresh.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUserColumnSettingsDialog));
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
            this.m_groupUserSettings = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_radioUser1 = new System.Windows.Forms.RadioButton();
            this.m_radioUser2 = new System.Windows.Forms.RadioButton();
            this.m_radioUser3 = new System.Windows.Forms.RadioButton();
            this.m_radioUser4 = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.m_groupDisplay.SuspendLayout();
            this.panel4.SuspendLayout();
            this.m_groupUserSettings.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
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
            this.tableLayoutPanel1.Controls.Add(this.m_groupUserSettings, 2, 0);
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
            this.m_radioAnalysis.CheckedChanged += new System.EventHandler(this.OnAnalysisCheckedChanged);
            // 
            // m_groupUserSettings
            // 
            this.m_groupUserSettings.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.m_groupUserSettings, "m_groupUserSettings");
            this.m_groupUserSettings.Name = "m_groupUserSettings";
            this.tableLayoutPanel1.SetRowSpan(this.m_groupUserSettings, 2);
            this.m_groupUserSettings.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_radioUser1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_radioUser2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_radioUser3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_radioUser4, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // m_radioUser1
            // 
            resources.ApplyResources(this.m_radioUser1, "m_radioUser1");
            this.m_radioUser1.Checked = true;
            this.m_radioUser1.Name = "m_radioUser1";
            this.m_radioUser1.TabStop = true;
            this.m_radioUser1.UseVisualStyleBackColor = true;
            this.m_radioUser1.CheckedChanged += new System.EventHandler(this.OnUserCheckedChanged);
            // 
            // m_radioUser2
            // 
            resources.ApplyResources(this.m_radioUser2, "m_radioUser2");
            this.m_radioUser2.Name = "m_radioUser2";
            this.m_radioUser2.UseVisualStyleBackColor = true;
            this.m_radioUser2.CheckedChanged += new System.EventHandler(this.OnUserCheckedChanged);
            // 
            // m_radioUser3
            // 
            resources.ApplyResources(this.m_radioUser3, "m_radioUser3");
            this.m_radioUser3.Name = "m_radioUser3";
            this.m_radioUser3.UseVisualStyleBackColor = true;
            this.m_radioUser3.CheckedChanged += new System.EventHandler(this.OnUserCheckedChanged);
            // 
            // m_radioUser4
            // 
            resources.ApplyResources(this.m_radioUser4, "m_radioUser4");
            this.m_radioUser4.Name = "m_radioUser4";
            this.m_radioUser4.UseVisualStyleBackColor = true;
            this.m_radioUser4.CheckedChanged += new System.EventHandler(this.OnUserCheckedChanged);
            // 
            // EditUserColumnSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUserColumnSettingsDialog";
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
            this.m_groupUserSettings.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container for designer-created components. Dispose disposes it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button m_buttonReset;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.ListBox m_listBoxFrom;
        private System.Windows.Forms.ListBox m_listBoxTo;
        private System.Windows.Forms.ComboBox m_comboBoxTable;
        private System.Windows.Forms.Label m_labelSelectFrom;
        private System.Windows.Forms.Button m_buttonAddAll;
        private System.Windows.Forms.Button m_buttonAdd;
        private System.Windows.Forms.Button m_buttonRemoveAll;
        private System.Windows.Forms.Button m_buttonRemove;
        private System.Windows.Forms.Button m_buttonMoveUp;
        private System.Windows.Forms.Button m_buttonMoveDown;
        private System.Windows.Forms.Label m_labelTo;
        private System.Windows.Forms.Label m_labelFrom;
        private System.Windows.Forms.Button m_buttonDefault;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox m_groupDisplay;
        private System.Windows.Forms.TableLayoutPanel panel4;
        private System.Windows.Forms.RadioButton m_radioAll;
        private System.Windows.Forms.RadioButton m_radioAnalysis;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox m_groupUserSettings;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// The four slot radios have names ending in 1 to 4. OnUserCheckedChanged reads that final
        /// digit to choose the settings file.
        /// </summary>
        private System.Windows.Forms.RadioButton m_radioUser1;
        private System.Windows.Forms.RadioButton m_radioUser2;
        private System.Windows.Forms.RadioButton m_radioUser3;
        private System.Windows.Forms.RadioButton m_radioUser4;
        #endregion
    }
}
