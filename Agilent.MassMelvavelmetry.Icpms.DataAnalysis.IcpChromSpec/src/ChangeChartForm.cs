/*
 * Lets the user choose whether the chromatogram plots only the loaded data, several masses of it,
 * or several sample folders, and rewrites the ChromSpec data file list to match. The mass list is
 * filled from the TargetCompound rows of one batch and sample, each distinct m/z with its own plot
 * color. The sample list holds folders picked through a directory dialog. Showing the form
 * snapshots the radio buttons, mass checks and sample list so Cancel can put them back, while OK
 * rebuilds the file list from entry 0 onward. SetDataNavigator must be called before the form is
 * shown or any button is used, since those handlers read the navigator without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Security.Permissions;

using System.Windows.Forms;
using System.IO;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ChangeChartForm allows the user to change the chart settings
    /// in the ChemSpec DataAnalysis Chromatogram chart
    /// </summary>
    internal class ChangeChartForm : Form
    {
        /// <summary>
        /// Maps each distinct m/z to the same MultiMassItem object that sits in m_clMassSelection,
        /// so colors and check states can be looked up by mass when the list is rebuilt.
        /// </summary>
        private Dictionary<double, MultiMassItem> m_massSelectionDictionay;
        private DataNavigator m_dataNavigator;
        private ChromSpec m_chromSpec;
        private IcpChromSpecControl m_plot;
        /// <summary>
        /// These three flags are the radio-button snapshot written by StoreParameters and
        /// EnterMethodEditor and read back by RestoreParameters and ExitMethodEditor.
        /// </summary>
        private bool m_isRbCurrentSelected;
        private bool m_isRbMultiMassSelected;
        private bool m_isRbMultiSampleSelected;
        /// <summary>
        /// Parallel to m_clMassSelection.Items: entry i is the saved check state of item i. It is
        /// reallocated whenever the list is rebuilt and is null until then or after DefaultSetting.
        /// </summary>
        private bool[] m_massSelectionState;
        /// <summary>
        /// Copies of the sample list items taken when the form is shown, used by Cancel to rebuild
        /// m_clSampleSelection.
        /// </summary>
        private List<MultiSampleItem> m_multiSampleList;
        /// <summary>
        /// Next palette index for an added sample. Only DefaultSetting resets it, so deleting
        /// samples does not free their colors.
        /// </summary>
        private int m_colorIndexForMultiSample;
        private IcpmsTranslator m_translator;
        private IContainer components;
        internal RadioButton m_rbCurrent;
        internal RadioButton m_rbMultiMass;
        private CheckedListBox m_clMassSelection;
        internal RadioButton m_rbMultiSample;
        internal CheckedListBox m_clSampleSelection;
        private Button btnAdd;
        private Button btnCancel;
        private Button btnOK;
        private Button btnDelete;

        #region Constructor and Public Methods

        /// <summary>
        /// Initializes an instance of the ChangeChartForm class.
        /// </summary>
        /// <param name="chromSpec">[in] reference to ChromSpec object.</param>
        /// <param name="icpChromSpecControl">[in] reference to DataAnalysis Chromatogram plot.</param>
        public ChangeChartForm(ChromSpec chromSpec, IcpChromSpecControl icpChromSpecControl)
        {
            // Controls must exist before InitializeVariables, which checks m_rbCurrent and so also
            // runs its CheckedChanged handler that disables the lists and sample buttons.
            InitializeComponent();
            InitializeVariables( chromSpec, icpChromSpecControl );
        }

        /// <summary>
        /// Initializes the members in this class
        /// </summary>
        /// <param name="chromSpec"></param>
        /// <param name="icpChromSpecControl"></param>
        private void InitializeVariables( ChromSpec chromSpec, IcpChromSpecControl icpChromSpecControl)
        {
            m_chromSpec = chromSpec;
            m_plot = icpChromSpecControl;
            m_massSelectionDictionay = new Dictionary<double, MultiMassItem>();
            m_multiSampleList = new List<MultiSampleItem>();
            // Starts in current-sample mode.
            m_rbCurrent.Checked = true;
            m_colorIndexForMultiSample = 0;
            m_translator = new IcpmsTranslator();
        }

        /// <summary>
        /// Sets the DataNavigator reference from ChromSpec
        /// </summary>
        /// <param name="dataNavigator"></param>
        public void SetDataNavigator(DataNavigator dataNavigator)
        {
            // Required before the form is shown: the Shown handler, the Add button and the
            // multi-sample radio handler all read PresentationState through this reference.
            m_dataNavigator = dataNavigator;
        }

        /// <summary>
        /// Initializes the Mass selection CheckListBox using mass from TargetCompound table
        /// </summary>
        /// <param name="QuantDataSet"></param>
        /// <param name="batchID"></param>
        /// <param name="sampleID"></param>
        internal void InitializeMassSelectionListBox(QuantitationDataSet QuantDataSet, short batchID, short sampleID)
        {
            // Builds a DataTable.Select expression that keeps only the rows of the given batch and
            // sample, sorted by ascending m/z so the list shows masses in order.
            string filter = "{0}={1} AND {2}={3}";
            filter = string.Format(filter,
                                    TargetCompound.BatchID, batchID,
                                    TargetCompound.SampleID, sampleID);
            string sort = string.Format("{0} ASC", TargetCompound.MZ);
            QuantitationDataSet.TargetCompoundRow[] rows =
                (QuantitationDataSet.TargetCompoundRow[])QuantDataSet.TargetCompound.Select(filter, sort);

            double mass;
            // Any previous masses, colors and check states are discarded;
            // UpdateMassSelectionListBox is the variant that keeps them.
            m_massSelectionDictionay.Clear();
            m_clMassSelection.Items.Clear();
            // BeginUpdate suspends repainting while many items are added; EndUpdate below must
            // follow it.
            m_clMassSelection.BeginUpdate();

            int colorIndex = 0;
            MultiMassItem item;
            foreach (QuantitationDataSet.TargetCompoundRow row in rows)
            {
                mass = row.MZ;
                // Several rows can share one m/z; only the first creates an item, so the list
                // holds each mass once.
                if (!m_massSelectionDictionay.ContainsKey(mass))
                {
                    item = new MultiMassItem(mass,
                                             m_plot.SelectColorForPlot(colorIndex),
                                             false);
                    m_clMassSelection.Items.Add(item, false);
                    m_massSelectionDictionay.Add(mass, item);
                    // The color index advances only for distinct masses, so the first mass gets
                    // palette color 0, the second color 1, and so on.
                    colorIndex++;
                }
            }

            m_clMassSelection.EndUpdate();
            m_clMassSelection.Update();
            // Sized to the new item count so StoreParameters and RestoreParameters index it in
            // step with the list.
            m_massSelectionState = new bool[m_clMassSelection.Items.Count];
        }

        /// <summary>
        /// Updates the mass items in the mass checked list box with new samples
        /// </summary>
        /// <param name="QuantDataSet"></param>
        /// <param name="batchID"></param>
        /// <param name="sampleID"></param>
        internal void UpdateMassSelectionListBox(QuantitationDataSet QuantDataSet, short batchID, short sampleID)
        {
            string filter = "{0}={1} AND {2}={3}";
            filter = string.Format(filter,
                                    TargetCompound.BatchID, batchID,
                                    TargetCompound.SampleID, sampleID);
            string sort = string.Format("{0} ASC", TargetCompound.MZ);
            QuantitationDataSet.TargetCompoundRow[] rows =
                (QuantitationDataSet.TargetCompoundRow[])QuantDataSet.TargetCompound.Select(filter, sort);

            double mass;

            // The old items are copied aside first because the dictionary is cleared below before
            // the new rows are read.
            Dictionary<double, MultiMassItem> tempDict = new Dictionary<double, MultiMassItem>();
            foreach (KeyValuePair<double, MultiMassItem> kvp in m_massSelectionDictionay)
            {
                double oldMass = kvp.Key;
                MultiMassItem oldMultiMassItem = kvp.Value;

                if (!tempDict.ContainsKey(oldMass))
                {
                    tempDict.Add(oldMass, oldMultiMassItem);
                }
            }

            m_massSelectionDictionay.Clear();
            m_clMassSelection.Items.Clear();
            m_clMassSelection.BeginUpdate();

            int colorIndex = 0;
            Color newColor = Color.Transparent;

            foreach (QuantitationDataSet.TargetCompoundRow row in rows)
            {
                mass = row.MZ;

                // Duplicate m/z rows are skipped, as in InitializeMassSelectionListBox.
                if (!m_massSelectionDictionay.ContainsKey(mass))
                {
                    bool isSelected;
                    // A mass that was already listed keeps its color and its checked state.
                    if (tempDict.ContainsKey(mass))
                    {
                        MultiMassItem oldItem = tempDict[mass];
                        newColor = oldItem.Color;
                        isSelected = oldItem.IsSelected;
                    }
                    else
                    {
                        // Tries palette colors in index order and rejects one when it equals the
                        // color of an old mass that is still among the new rows. Example: old 7
                        // has color 0, old 59 has color 1, new rows are 7, 59 and 75. For 75,
                        // index 0 and then index 1 are rejected, index 2 is accepted, and
                        // colorIndex is left at 3. colorIndex is not reset between new masses, so
                        // each search starts after the last color taken.
                        bool findColor = false;
                        while (!findColor)
                        {
                            newColor = m_plot.SelectColorForPlot(colorIndex);
                            findColor = true;

                            foreach (KeyValuePair<double, MultiMassItem> kvp in tempDict)
                            {
                                MultiMassItem item = kvp.Value;
                                double oldMass = kvp.Key;

                                if (newColor == item.Color)
                                {
                                    foreach (QuantitationDataSet.TargetCompoundRow r in rows)
                                    {
                                        // An old mass missing from the new rows does not block its
                                        // color, so a dropped mass's color can be reused.
                                        if (!r.IsMZNull() && r.MZ == oldMass)
                                        {
                                            findColor = false;
                                        }
                                    }
                                }
                            }
                            colorIndex++;

                            // Stops searching once the palette returns the same color as index 0
                            // again past the first try, keeping that color even if it is taken, so
                            // the loop ends when every palette color is in use.
                            if (colorIndex != 1 && newColor == m_plot.SelectColorForPlot(0))
                            {
                                break;
                            }
                        }
                        // Masses that are new to the list start unchecked.
                        isSelected = false;
                    }

                    MultiMassItem newItem = new MultiMassItem(mass, newColor, isSelected);
                    m_clMassSelection.Items.Add(newItem, isSelected);
                    m_massSelectionDictionay.Add(mass, newItem);
                }
            }

            m_clMassSelection.EndUpdate();
            m_clMassSelection.Update();
            m_massSelectionState = new bool[m_clMassSelection.Items.Count];
        }

        /// <summary>
        /// Opens the AddData dialog box, where user can add multiple samples
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Demands unmanaged-code permission from the call stack before the dialog is opened; a
            // caller without it gets a SecurityException.
            SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
            permission.Demand();

            string sampleDir;
            // Starts the dialog in the batch directory when one is set, otherwise in the process
            // working directory. A path that does not exist leaves InitialDir null.
            if (m_dataNavigator.PresentationState.BatchDirectory != null)
            {
                sampleDir = Path.GetFullPath(m_dataNavigator.PresentationState.BatchDirectory);
            }
            else
            {
                sampleDir = Directory.GetCurrentDirectory();     
            }

            string fullPathNames = null;

            using (SampleDirectoriesDialog dirsDialog = new SampleDirectoriesDialog())
            {
                dirsDialog.AllowMultiSelect = true;
                dirsDialog.DirectoryMustExist = true;
                dirsDialog.Title = ResICPChromSpec.AddDataDialogTitle;
                dirsDialog.InitialDir = Directory.Exists(sampleDir) ? sampleDir : null;
                dirsDialog.HelpFile = UiUtilities.HelpFile;

                // A dismissed dialog adds nothing.
                if (!dirsDialog.ShowDialog(this))
                {
                    return;
                }

                fullPathNames = dirsDialog.Directories;
            }

            // The dialog returns the chosen folders as one string separated by semicolons.
            string[] folders = fullPathNames.Split(';');
            foreach (string folder in folders)
            {
                // translate the folder when it holds no acquisition data
                string aCqDataFolder = Path.Combine(folder, "AcqData");
                if (!Directory.Exists(aCqDataFolder))
                {
                    m_translator.DoTranslation(folder, folder);
                }

                // Only folders of measurement type All are added. Mrm folders get a type-mismatch
                // message and any other type gets a broken-data message; neither is added.
                OpenedMesurementType type = m_dataNavigator.GetOpenedMeasurementType(folder);
                if (type == OpenedMesurementType.All)
                {
                    // Each accepted folder is added already checked, with the next multi-sample
                    // palette color.
                    MultiSampleItem item = new MultiSampleItem(true, folder, m_plot.SelectColorForPlot(m_colorIndexForMultiSample));
                    m_colorIndexForMultiSample++;
                    m_clSampleSelection.BeginUpdate();
                    m_clSampleSelection.Items.Add(item, true);
                    m_clSampleSelection.EndUpdate();
                }
                else if (type == OpenedMesurementType.Mrm)
                {
                    string message = string.Format(ResICPChromSpec.DataTypeMismatch, folder);
                    string caption = ResICPChromSpec.DataSelection;
                    UiUtilities.ShowMessage(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                }
                else
                {
                    string message = string.Format(ResICPChromSpec.DataBroken, folder);
                    string caption = ResICPChromSpec.DataSelection;
                    UiUtilities.ShowMessage(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error); 
                }
            }
        }

        /// <summary>
        /// Deletes the sample selected in the CheckListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no selected sample the click does nothing. Removal changes only the list box;
            // the snapshot in m_multiSampleList is untouched, so Cancel brings the sample back.
            int selectedIndex = m_clSampleSelection.SelectedIndex;
            if (selectedIndex == -1)
            {
                return;
            }
            m_clSampleSelection.Items.RemoveAt(selectedIndex);
        }

        #endregion

        #region Private Events

        /// <summary>
        /// Disables the Mass CheckedListBox and the Sample CheckListBox
        /// when current sample is selected and disables the sample buttons. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_rbCurrent_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button losing its check as well as the one gaining it,
            // so each handler acts only when its own button becomes checked.
            if (m_rbCurrent.Checked)
            {
                m_clMassSelection.Enabled = false;
                m_clSampleSelection.Enabled = false;
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Enabled the Mass CheckeListBox and disables Sample CheckListBox
        /// when Multi Mass selection is made. Also disables the sample buttons. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_rbMultiMass_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbMultiMass.Checked)
            {
                m_clMassSelection.Enabled = true;
                m_clSampleSelection.Enabled = false;
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Disables the Mass CheckedListBox when Multi Sample is selected and enables
        /// the Sample CheckedListBox when Multi Sample is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_rbMultiSample_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbMultiSample.Checked)
            {
                m_clMassSelection.Enabled = false;
                m_clSampleSelection.Enabled = true;
                // Add and Delete stay disabled when no batch is loaded; the list itself is still
                // enabled.
                if (m_dataNavigator.PresentationState.HasBatch)
                {
                    btnAdd.Enabled = true;
                    btnDelete.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Saves the settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // update the selectionList filled based on the plotType (sample/mass/data)
            UpdateFileListOfChemSpec();

            // Setting DialogResult ends a modal ShowDialog. Hide keeps the instance and its lists
            // so the next showing starts from these choices.
            DialogResult = DialogResult.OK;
            this.Hide();
        }

        /// <summary>
        /// Restores the previous settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The snapshot taken in the Shown handler is restored before the result is set, so
            // controls read after the dialog returns reflect the old settings.
            RestoreParameters();
            DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// Gathers the the current settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeChartForm_Shown(object sender, EventArgs e)
        {
            // && binds tighter than ||. The form hides when there is no batch, or when the mode is
            // neither Chromatogram nor Timechart. StoreParameters still runs after the hide.
            if (!m_dataNavigator.PresentationState.HasBatch ||
                m_chromSpec.m_analysisMode != AnalysisMode.Chromatogram &&
                m_chromSpec.m_analysisMode != AnalysisMode.Timechart)
            {
                this.Hide();
            }

            // Snapshot used by Cancel; it is taken on every showing, so Cancel reverts only the
            // edits made during this showing.
            StoreParameters();

            // Repeats the multi-sample enabling here because CheckedChanged does not fire when the
            // form reopens with that button already checked.
            if (m_rbMultiSample.Checked &&
                m_dataNavigator.PresentationState.HasBatch)
            {
                btnAdd.Enabled = true;
                btnDelete.Enabled = true;
            }
        }

        /// <summary>
        /// Updates the item value ( IsSelected ) when the mass checkbox is checked/unchecked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_clMassSelection_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the check state changes, so the new state is read from
            // e.NewValue rather than from the list.
            MultiMassItem item = (MultiMassItem)m_clMassSelection.Items[e.Index];
            if (e.NewValue == CheckState.Checked)
            {
                item.IsSelected = true;
            }
            else
            {
                item.IsSelected = false;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stores the selection state - current,multimass,multisample
        /// Stores the selection items
        /// Stores the color for the items so that color doesn't change 
        /// everytime settings are done. 
        /// </summary>
        private void StoreParameters()
        {
            m_isRbCurrentSelected = m_rbCurrent.Checked;
            m_isRbMultiMassSelected = m_rbMultiMass.Checked;
            m_isRbMultiSampleSelected = m_rbMultiSample.Checked;

            // Skipped while no mass list has been built, since the array is then null.
            if (m_massSelectionState != null)
            {
                for (int i = 0; i < m_clMassSelection.Items.Count; i++)
                {
                    m_massSelectionState[i] = m_clMassSelection.GetItemChecked(i);
                }
            }

            // Stores new MultiSampleItem copies of path, color and check state, so later deletions
            // from the list box do not alter the snapshot.
            m_multiSampleList.Clear();
            for (int i = 0; i < m_clSampleSelection.Items.Count; i++)
            {
                MultiSampleItem item = new MultiSampleItem(
                        m_clSampleSelection.GetItemChecked(i),
                        ((MultiSampleItem)m_clSampleSelection.Items[i]).FullPath,
                        ((MultiSampleItem)m_clSampleSelection.Items[i]).Color);
                m_multiSampleList.Add(item);
            }
        }

        /// <summary>
        /// Restores the selection state - current,multimass,multisample
        /// Restores the selection items
        /// Restores the color for the items so that color doesn't change 
        /// everytime settings are done. 
        /// </summary>
        private void RestoreParameters()
        {
            // Each assignment raises the matching CheckedChanged handler, which reapplies the
            // enabled state of the lists and buttons.
            m_rbCurrent.Checked = m_isRbCurrentSelected;
            m_rbMultiMass.Checked = m_isRbMultiMassSelected;
            m_rbMultiSample.Checked = m_isRbMultiSampleSelected;

            if (m_massSelectionState != null)
            {
                for (int i = 0; i < m_clMassSelection.Items.Count; i++)
                {
                    // SetItemChecked raises ItemCheck, so each MultiMassItem's IsSelected follows
                    // the restored state.
                    m_clMassSelection.SetItemChecked(i, m_massSelectionState[i]);
                }
            }

            m_clSampleSelection.BeginUpdate();
            m_clSampleSelection.Items.Clear();
            for (int i = 0; i < m_multiSampleList.Count; i++)
            {
                // The saved copies become the list items again, checked as they were at the
                // snapshot.
                m_clSampleSelection.Items.Add(m_multiSampleList[i], m_multiSampleList[i].IsSelected);
            }
            m_clSampleSelection.EndUpdate();
        }

        /// <summary>
        /// Updates the File List of Chemspec based on the settings done by user - current,multimass,multisample
        /// </summary>
        internal void UpdateFileListOfChemSpec()
        {
            // Return without touching the file list when there is no batch, when the mode is
            // neither Chromatogram nor Timechart, or when the list is empty. Every later branch
            // reads entry 0.
            if (m_dataNavigator == null ||
                m_dataNavigator.PresentationState == null ||
                !m_dataNavigator.PresentationState.HasBatch ||
                (m_chromSpec.m_analysisMode != AnalysisMode.Chromatogram &&
                m_chromSpec.m_analysisMode != AnalysisMode.Timechart ||
                 m_chromSpec.m_dataFileList.Count < 1))
            {
                // Leaves the file list unchanged in every case the guard covers, including a null
                // navigator.
                return;
            }

            // Clears the combined-chromatogram pane entry in the plot before the file list is
            // rebuilt.
            m_plot.DeletePaneIDFromDictionary((int)PlotType.CombinedChromatogram);
            if (m_rbCurrent.Checked) // current sample
            {
                // Current-sample mode plots only entry 0, the loaded file.
                DeleteAllFilesButFirstOne();
                return;
            }
            else if (m_rbMultiMass.Checked)  // multi mass
            {
                if (m_chromSpec.m_dataFileList.Count > 0)
                {
                    // Path and mass of the loaded entry are read before the list is trimmed; every
                    // added entry reuses this path.
                    string filename = m_chromSpec.m_dataFileList[0].DataFullPathName;
                    int initialMass = m_chromSpec.m_dataFileList[0].Mass;
                    DeleteAllFilesButFirstOne();

                    string mass;
                    for (int j = 0; j < m_clMassSelection.Items.Count; j++)
                    {
                        MultiMassItem item = (MultiMassItem)m_clMassSelection.Items[j];
                        // The m/z is turned into text and parsed as an integer, e.g. 75.0 gives
                        // "75" and then 75, to match the integer Mass of the loaded entry.
                        mass = item.Mass.ToString();

                        if (m_clMassSelection.GetItemChecked(j))
                        {
                            int actuallMass = int.Parse(mass);
                            // The loaded mass is already entry 0, so checking it adds no second
                            // entry.
                            if (actuallMass != initialMass)
                            {
                                DataNecessaryToPlot dataItem = new DataNecessaryToPlot();
                                dataItem.Mass = actuallMass;
                                dataItem.DataFullPathName = filename;
                                dataItem.PlotColor = item.Color;
                                m_chromSpec.m_dataFileList.Add(dataItem);
                            }
                        }
                    }
                    return;
                }
            }
            else if (m_rbMultiSample.Checked)  // multi sample
            {
                DeleteAllFilesButFirstOne();

                // Each added sample is plotted at the mass of the loaded entry.
                int mass = m_chromSpec.m_dataFileList[0].Mass;
                for (int j = 0; j < m_clSampleSelection.Items.Count; j++)
                {
                    if (m_clSampleSelection.GetItemChecked(j))
                    {
                        MultiSampleItem item = (MultiSampleItem)m_clSampleSelection.Items[j];

                        DataNecessaryToPlot dataItem = new DataNecessaryToPlot();
                        // The path is taken from the item's string form and compared with entry
                        // 0's path, so the loaded sample is not added twice.
                        dataItem.DataFullPathName = m_clSampleSelection.Items[j].ToString();
                        dataItem.Mass = mass;
                        dataItem.PlotColor = item.Color;

                        if (m_chromSpec.m_dataFileList[0].DataFullPathName != dataItem.DataFullPathName)
                        {
                            m_chromSpec.m_dataFileList.Add(dataItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes all the files in the File List except the first one.
        /// The first one will be the loaded file in DataAnalysis.
        /// </summary>
        private void DeleteAllFilesButFirstOne()
        {
            if (m_chromSpec.m_dataFileList != null &&
                m_chromSpec.m_dataFileList.Count > 0)
            {
                // Copies entry 0 out before Clear and re-adds it, leaving a list of exactly one
                // element. A null or empty list is left as it is.
                DataNecessaryToPlot[] outputData = new DataNecessaryToPlot[1];
                m_chromSpec.m_dataFileList.CopyTo(0, outputData, 0, 1);
                m_chromSpec.m_dataFileList.Clear();
                m_chromSpec.m_dataFileList.Add(outputData[0]);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Allows the user to change chart settings prior to ChemSpec editor entry. Set private
        /// flags so that the user's original settings may be re-established when returning from
        /// ChemSpec Editor.
        /// </summary>
        internal void EnterMethodEditor()
        {
            // These fields are the same snapshot Cancel uses, so entering the editor replaces any
            // snapshot taken when the form was shown.
            m_isRbCurrentSelected = m_rbCurrent.Checked;
            m_isRbMultiMassSelected = m_rbMultiMass.Checked;
            m_isRbMultiSampleSelected = m_rbMultiSample.Checked;

            // Forces current-sample mode while the editor is open; the handler this raises
            // disables the lists and sample buttons.
            m_rbCurrent.Checked = true;
            m_rbMultiMass.Checked = false;
            m_rbMultiSample.Checked = false;
        }

        /// <summary>
        /// Restore values saved by entering the ChemSpec Editor, update the MassSelction listbox
        /// with the values from the ChemSpec Editor, and update the fileList in ChangeChart and
        /// ChromSpec.  
        /// </summary>
        internal void ExitMethodEditor()
        {
            // Restoring the flags raises the radio handlers again, which reapply the enabled state
            // of the controls.
            m_rbCurrent.Checked = m_isRbCurrentSelected;
            m_rbMultiMass.Checked = m_isRbMultiMassSelected;
            m_rbMultiSample.Checked = m_isRbMultiSampleSelected;

            // The mass list is rebuilt from the current data set first, keeping colors and checks
            // of masses that remain, because UpdateFileListOfChemSpec reads those checks next.
            UpdateMassSelectionListBox(
                m_chromSpec.m_currentDataSet, 
                m_chromSpec.m_currentBatchID, 
                m_chromSpec.m_currentSampleID);

            UpdateFileListOfChemSpec();
        }

        /// <summary>
        /// Resets the state of the 'Change Chart Setings' dialog to its default state.  This
        /// occurs on load of a file.  The masses in the mass selection listbox will be
        /// cleared. 
        /// </summary>
        internal void DefaultSetting()
        {
            // Called when a file is loaded: returns to current-sample mode and empties both lists
            // and their snapshots. The null state array makes Store and Restore skip masses until
            // the list is built again.
            m_colorIndexForMultiSample = 0;
            m_rbCurrent.Checked = true;
            m_massSelectionDictionay.Clear();
            m_multiSampleList.Clear();
            m_clMassSelection.Items.Clear();
            m_massSelectionState = null;
            m_clSampleSelection.Items.Clear();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on explicit disposal, then lets the
            // base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChangeChartForm));
            this.m_rbCurrent = new RadioButton();
            this.m_rbMultiMass = new RadioButton();
            this.m_clMassSelection = new CheckedListBox();
            this.m_rbMultiSample = new RadioButton();
            this.m_clSampleSelection = new CheckedListBox();
            this.btnAdd = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.btnDelete = new Button();
            this.SuspendLayout();
            // 
            // m_rbCurrent
            // 
            resources.ApplyResources(this.m_rbCurrent, "m_rbCurrent");
            this.m_rbCurrent.Name = "m_rbCurrent";
            this.m_rbCurrent.TabStop = true;
            this.m_rbCurrent.UseVisualStyleBackColor = true;
            this.m_rbCurrent.CheckedChanged += new EventHandler(this.m_rbCurrent_CheckedChanged);
            // 
            // m_rbMultiMass
            // 
            resources.ApplyResources(this.m_rbMultiMass, "m_rbMultiMass");
            this.m_rbMultiMass.Name = "m_rbMultiMass";
            this.m_rbMultiMass.TabStop = true;
            this.m_rbMultiMass.UseVisualStyleBackColor = true;
            this.m_rbMultiMass.CheckedChanged += new EventHandler(this.m_rbMultiMass_CheckedChanged);
            // 
            // m_clMassSelection
            // 
            this.m_clMassSelection.CheckOnClick = true;
            this.m_clMassSelection.FormattingEnabled = true;
            resources.ApplyResources(this.m_clMassSelection, "m_clMassSelection");
            this.m_clMassSelection.Name = "m_clMassSelection";
            this.m_clMassSelection.ItemCheck += new ItemCheckEventHandler(this.m_clMassSelection_ItemCheck);
            // 
            // m_rbMultiSample
            // 
            resources.ApplyResources(this.m_rbMultiSample, "m_rbMultiSample");
            this.m_rbMultiSample.Name = "m_rbMultiSample";
            this.m_rbMultiSample.TabStop = true;
            this.m_rbMultiSample.UseVisualStyleBackColor = true;
            this.m_rbMultiSample.CheckedChanged += new EventHandler(this.m_rbMultiSample_CheckedChanged);
            // 
            // m_clSampleSelection
            // 
            this.m_clSampleSelection.CheckOnClick = true;
            this.m_clSampleSelection.FormattingEnabled = true;
            resources.ApplyResources(this.m_clSampleSelection, "m_clSampleSelection");
            this.m_clSampleSelection.Name = "m_clSampleSelection";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // ChangeChartForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.m_clSampleSelection);
            this.Controls.Add(this.m_rbMultiSample);
            this.Controls.Add(this.m_clMassSelection);
            this.Controls.Add(this.m_rbMultiMass);
            this.Controls.Add(this.m_rbCurrent);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeChartForm";
            this.Shown += new EventHandler(this.ChangeChartForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
