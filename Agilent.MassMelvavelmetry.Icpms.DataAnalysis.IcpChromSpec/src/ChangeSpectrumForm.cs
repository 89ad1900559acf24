using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region class ChangeSpectrumForm

    /// <summary>
    /// This is the dialog to change spectrum mode.
    /// </summary>
    internal partial class ChangeSpectrumForm : Form
    {
        #region Fields
        private DataNavigator m_dataNavigator;
        private ChromSpec m_chromSpec;
        private IcpChromSpecControl m_plot;
        private bool m_isRbDefaultSelected;
        private bool m_isRbMultiTuneSelected;
        private bool m_isRbMultiSampleSelected;
        private bool[] m_tuneSelectionState;
        private List<MultiSampleItem> m_multiSampleList;
        private int m_colorIndexForMultiSample;
        private IcpmsTranslator m_translator;
        #endregion 

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chromSpec">The ChromSpec.</param>
        public ChangeSpectrumForm(ChromSpec chromSpec, IcpChromSpecControl icpChromSpecControl)
        {
            InitializeComponent();
            // InitializeVariables sets control state, so the designer controls must exist first.
            InitializeVariables(chromSpec, icpChromSpecControl);
        }

        #endregion
        /// <summary>
        /// Initialize variables.
        /// </summary>
        /// <param name="chromSpec">ChromSpec form.</param>
        /// <param name="icpChromSpecControl"></param>
        private void InitializeVariables(ChromSpec chromSpec, IcpChromSpecControl icpChromSpecControl)
        {
            m_chromSpec = chromSpec;
            m_plot = icpChromSpecControl;
            m_multiSampleList = new List<MultiSampleItem>();
            // The size must match the six entries InitializeComponent adds to m_clMultiTune.
            // Store, Restore and DefaultSetting index this array by list position, so a seventh
            // list entry would throw.
            m_tuneSelectionState = new bool[6]; //maxTuneStep is definitely six here
            // Checking the button here raises m_rbDefault_CheckedChanged, so the dialog starts
            // with the tune list, sample list, Add and Delete disabled.
            m_rbDefault.Checked = true;
            m_colorIndexForMultiSample = 0;
            m_translator = new IcpmsTranslator();
        }// End InitializeVariables()

        /// <summary>
        /// Set DataNavigator.
        /// </summary>
        /// <param name="dataNavigator">DataNavigator.</param>
        public void SetDataNavigator(DataNavigator dataNavigator)
        {
            m_dataNavigator = dataNavigator;
        }// End SetDataNavigator()

        /// <summary>
        /// Event raised when user clicks btnOK.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The chosen mode is written into the ChromSpec file list before the dialog hides.
            // Hide keeps the form and its lists for the next showing.
            UpdateFileListOfChemSpec();
            DialogResult = DialogResult.OK;
            this.Hide();
        }// End btnOK_Click()

        /// <summary>
        /// Event raised when user clicks btnCancel.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This puts back the radio choice, tune checks and sample list captured by
            // StoreParameters when the form was shown.
            RestoreParameters();
            DialogResult = DialogResult.Cancel;
            this.Hide();
        }// End btnCancel_Click()

        /// <summary>
        /// Event raised when user clicks btnAdd.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Demand throws if a caller lacks unmanaged code permission, so the folder dialog is
            // never opened in that case.
            SecurityPermission SecurityPermissionObject = new SecurityPermission(
                      SecurityPermissionFlag.UnmanagedCode);
            SecurityPermissionObject.Demand();
            string batchFullName = Path.GetFullPath(m_dataNavigator.PresentationState.BatchDirectory);
            string selectedDirs = null;
            
            using (SampleDirectoriesDialog dlg = new SampleDirectoriesDialog())
            {
                dlg.AllowMultiSelect = true;
                dlg.DirectoryMustExist = true;
                dlg.Title = ResICPChromSpec.AddDataDialogTitle;
                // A null start folder is passed when the batch folder no longer exists.
                dlg.InitialDir = Directory.Exists(batchFullName) ? batchFullName : null;
                dlg.HelpFile = UiUtilities.HelpFile;

                // Cancelling the folder dialog adds nothing.
                if (dlg.ShowDialog(this) == false) return;
                selectedDirs = dlg.Directories;
            }

            // Directories holds the picked folders joined by semicolons. For example,
            // "C:\B\1.d;C:\B\2.d" gives two sample folders.
            string[] strTemps = selectedDirs.Split(';');
            foreach (string strTemp in strTemps)
            {
                // A folder without an AcqData subfolder is translated in place, with source and
                // target the same, before its type is read. The type check then sees the
                // translated data.
                string dataPath = Path.Combine(strTemp, "AcqData");
                if (!Directory.Exists(dataPath))
                {
                    m_translator.DoTranslation(strTemp, strTemp);
                }
                OpenedMesurementType measurementType = m_dataNavigator.GetOpenedMeasurementType(strTemp);

                // Only CompleteMassQuantData folders are added. QuantQual data is reported as a
                // type mismatch, and any other type is reported as broken.
                if (measurementType == OpenedMesurementType.All)
                {
                    // The color index only grows and is reset only by DefaultSetting, so deleting
                    // a sample does not free its color. For example, the third sample added gets
                    // SelectColorForPlot(2). New samples are added checked.
                    MultiSampleItem item = new MultiSampleItem(true, strTemp, m_plot.SelectColorForPlot(m_colorIndexForMultiSample));
                    m_colorIndexForMultiSample++;

                    m_clSampleSelection.BeginUpdate();
                    m_clSampleSelection.Items.Add(item, true);
                    m_clSampleSelection.EndUpdate();
                }
                else if (measurementType == OpenedMesurementType.Mrm)
                {
                    string msgDataType = string.Format(ResICPChromSpec.DataTypeMismatch, strTemp);
                    string captionDataType = ResICPChromSpec.DataSelection;
                    UiUtilities.ShowMessage(this, msgDataType, captionDataType, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    string msgDataType = string.Format(ResICPChromSpec.DataBroken, strTemp);
                    string captionDataType = ResICPChromSpec.DataSelection;
                    UiUtilities.ShowMessage(this, msgDataType, captionDataType, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }// End btnAdd_Click()

        /// <summary>
        /// Event raised when user clicks btnDelete.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            int selectedIndex = m_clSampleSelection.SelectedIndex;
            // -1 means no row is selected.
            if (selectedIndex == -1) return;

            m_clSampleSelection.Items.RemoveAt(selectedIndex);
        }// End btnDelete_Click()
       
        /// <summary>
        /// Event raised when rbDefault is changed to check/uncheck.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void m_rbDefault_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the radio selection raises CheckedChanged on both the old and new button.
            // Only the newly checked one acts.
            if (m_rbDefault.Checked == true)
            {
                m_clMultiTune.Enabled = false;
                m_clSampleSelection.Enabled = false;
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }
        }// End rbDefault_CheckedChanged()

        /// <summary>
        /// Event raised when rbMultiTune is changed to check/uncheck.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void m_rbMultiTune_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbMultiTune.Checked == true)
            {
                m_clMultiTune.Enabled = true;
                m_clSampleSelection.Enabled = false;
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
            }
        }// End rbMultiTune_CheckedChanged()

        /// <summary>
        /// Event raised when rbMultiSample is changed to check/uncheck.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void m_rbMultiSample_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbMultiSample.Checked == true)
            {
                m_clMultiTune.Enabled = false;
                m_clSampleSelection.Enabled = true;
                // Add and Delete stay disabled without a batch. SetDataNavigator must have been
                // called before this mode can be picked.
                if (m_dataNavigator.PresentationState.HasBatch)
                {
                    btnAdd.Enabled = true;
                    btnDelete.Enabled = true;
                }
            }
        }// End rbMultiSample_CheckedChanged()

        /// <summary>
        /// Event raised when user shows this form.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void ChangeSpectrumForm_Shown(object sender, EventArgs e)
        {
            //Close window if no batch opened
            if (!m_dataNavigator.PresentationState.HasBatch || (m_chromSpec.m_analysisMode != AnalysisMode.Spectrum))
            {
                // The navigator is read here, so SetDataNavigator must precede showing the form.
                this.Hide();
            }

            // The snapshot taken here is what Cancel restores.
            StoreParameters();
            if (m_rbMultiSample.Checked && m_dataNavigator != null && m_dataNavigator.PresentationState.HasBatch)
            {
                btnAdd.Enabled = true;
                btnDelete.Enabled = true;
            }
        }// End ChangeSpectrumForm_Shown()

        /// <summary>
        /// Restore parameters when user cancels.
        /// </summary>
        private void RestoreParameters()
        {
            // Each assignment raises that button's CheckedChanged, which sets the enabled state of
            // the lists and buttons to match.
            m_rbDefault.Checked = m_isRbDefaultSelected;
            m_rbMultiTune.Checked = m_isRbMultiTuneSelected;
            m_rbMultiSample.Checked = m_isRbMultiSampleSelected;

            if (m_tuneSelectionState != null)
            {
                for (int i = 0; i < m_clMultiTune.Items.Count; i++)
                {
                    m_clMultiTune.SetItemChecked(i, m_tuneSelectionState[i]);
                }
            }

            m_clSampleSelection.BeginUpdate();
            // The list is rebuilt from the snapshot copies, so samples added or deleted since
            // showing are undone.
            m_clSampleSelection.Items.Clear();
            for (int i = 0; i < m_multiSampleList.Count; i++)
            {
                m_clSampleSelection.Items.Add(m_multiSampleList[i], m_multiSampleList[i].IsSelected);
            }
            m_clSampleSelection.EndUpdate();
        }// End RestoreParameters()

        /// <summary>
        /// Store parameters.
        /// </summary>
        private void StoreParameters()
        {
            m_isRbDefaultSelected = m_rbDefault.Checked;
            m_isRbMultiTuneSelected = m_rbMultiTune.Checked;
            m_isRbMultiSampleSelected = m_rbMultiSample.Checked;

            if (m_tuneSelectionState != null)
            {
                for (int i = 0; i < m_clMultiTune.Items.Count; i++)
                {
                    m_tuneSelectionState[i] = m_clMultiTune.GetItemChecked(i);
                }
            }

            m_multiSampleList.Clear();
            for (int i = 0; i < m_clSampleSelection.Items.Count; i++)
            {
                // Fresh copies are stored so later checking in the list cannot alter the snapshot.
                // IsSelected records the check state at snapshot time.
                MultiSampleItem item = new MultiSampleItem(m_clSampleSelection.GetItemChecked(i),
                                                          ((MultiSampleItem)(m_clSampleSelection.Items[i])).FullPath,
                                                          ((MultiSampleItem)(m_clSampleSelection.Items[i])).Color);
                m_multiSampleList.Add(item);
            }
        }// End StoreParameters()

        /// <summary>
        /// Update files on the list when setup the chemStation.
        /// </summary>
        internal void UpdateFileListOfChemSpec()
        {
            //when user doesn't open a batch file.
            if (m_dataNavigator == null || m_dataNavigator.PresentationState == null || !m_dataNavigator.PresentationState.HasBatch
                || (m_chromSpec.m_analysisMode != AnalysisMode.Spectrum) || m_chromSpec.m_dataFileList.Count < 1)
            {
                // Nothing changes without a batch, outside Spectrum mode, or with an
                // empty list. Entry 0 is always read as the current sample.
                return;
            }
            if (m_rbDefault.Checked)
            {
                DeleteAllFilesButFirstOne();
            }
            else if (m_rbMultiTune.Checked)
            {
                //Get first sample file full path name.
                string strCurrentSample = m_chromSpec.m_dataFileList[0].DataFullPathName; 
                // The list is replaced by one entry per checked tune step, all for the same
                // sample. Color follows the step index, and TuneStep is one-based. For example,
                // checking the first and third steps gives TuneStep 1 and 3 with colors 0 and 2.
                // With nothing checked the list ends empty.
                m_chromSpec.m_dataFileList.Clear();
                for (int i = 0; i < m_clMultiTune.Items.Count; ++i)
                {
                    if (m_clMultiTune.GetItemChecked(i))
                    {
                        DataNecessaryToPlot item = new DataNecessaryToPlot();
                        item.DataFullPathName = strCurrentSample;
                        item.PlotColor = m_plot.SelectColorForPlot(i);
                        item.TuneStep = i + 1;
                        m_chromSpec.m_dataFileList.Add(item);
                    }
                }
            }
            else if (m_rbMultiSample.Checked)
            {
                // Entry 0 stays as the current sample. Checked samples follow with their own
                // colors and the current tune step.
                DeleteAllFilesButFirstOne();
                for (int i = 0; i < m_clSampleSelection.Items.Count; ++i)
                {
                    if (m_clSampleSelection.GetItemChecked(i))
                    {
                        MultiSampleItem multiDataItem = (MultiSampleItem)(m_clSampleSelection.Items[i]);
                        DataNecessaryToPlot item = new DataNecessaryToPlot();
                        item.DataFullPathName = m_clSampleSelection.Items[i].ToString();
                        item.PlotColor = multiDataItem.Color;
                        item.TuneStep = m_chromSpec.TuneStep;
                        //Skip item if it has the same path as m_chromSpec.m_dataFileList[0]
                        if (m_chromSpec.m_dataFileList[0].DataFullPathName != item.DataFullPathName)
                        {
                            m_chromSpec.m_dataFileList.Add(item);
                        }
                    }
                }
            }
        }// End UpdateFileListOfChemSpec()

        /// <summary>
        /// Delete all files from files on the list except the first one.
        /// </summary>
        private void DeleteAllFilesButFirstOne()
        {
            if (m_chromSpec.m_dataFileList != null && m_chromSpec.m_dataFileList.Count > 0)
            {
                // The first entry is copied out before Clear so it can be added back. A null or
                // empty list is left unchanged.
                DataNecessaryToPlot[] firstOne = new DataNecessaryToPlot[1];
                m_chromSpec.m_dataFileList.CopyTo(0, firstOne, 0, 1);
                m_chromSpec.m_dataFileList.Clear();
                m_chromSpec.m_dataFileList.Add(firstOne[0]);
            }
        }// End DeleteAllFilesButFirstOne()

        /// <summary>
        /// Setup to default setting when user loads a batch.
        /// </summary>
        internal void DefaultSetting()
        {
            // This is called when a batch loads. It drops both the snapshot and the visible
            // samples, so no folders from an earlier batch remain.
            m_multiSampleList.Clear();
            m_clSampleSelection.Items.Clear();

            for (int i = 0; i < m_tuneSelectionState.Length; i++)
            {
                m_tuneSelectionState[i] = false;
                // This relies on m_clMultiTune having at least as many entries as the array.
                m_clMultiTune.SetItemChecked(i, false);
            }

            // This raises m_rbDefault_CheckedChanged, which disables the other controls.
            m_rbDefault.Checked = true;
            // Colors for added samples restart from the first one.
            m_colorIndexForMultiSample = 0;
        }// End DefaultSetting()
    }
    #endregion class ChangeSpectrumForm

    #region struct PeakLabelItem

    /// <summary>
    /// Peak Label for Peaklabel check box items.
    /// </summary>
    internal struct PeakLabelItem
    {
        #region Fields
        /// <summary>
        /// This is a value type shown as an item in a CheckedListBox. PeakLabelType lets callers
        /// map a checked row back to its label kind.
        /// </summary>
        private PeakLabelType m_peakLabelType;
        private string m_label;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="peakLabelType">Peak label type.</param>
        /// <param name="label">Peak label.</param>
        public PeakLabelItem(PeakLabelType peakLabelType, string label)
        {
            m_peakLabelType = peakLabelType;
            m_label = label;
        }
        #endregion Constructor

        #region Methodes
        /// <summary>
        /// Data to display.
        /// </summary>
        /// <returns>Data to display.</returns>
        public override string ToString()
        {
            // The CheckedListBox shows this text for the row.
            return m_label;
        }// End ToString()
        #endregion Methodes

        #region Properties
        /// <summary>
        /// Peak Label type.
        /// </summary>
        public PeakLabelType PeakLabelType
        {
            get
            {
                return m_peakLabelType;
            }
        }

        #endregion Properties
    }
    #endregion
}
