/*
 * Runs a modal settings dialog for a stability graph, where the user picks compounds to plot, a
 * reference sample, a sample type or ISTD method, y-axis criteria, limits and the x-axis label.
 * The compounds are ISTD or non-ISTD depending on the PaneMode. The constructor loads IDs and the
 * QuantitationDataSet from the DataNavigator, then fills the compound checked list, lays out the
 * controls for the QC state and pane mode, fills the sample type combo and finally the reference
 * sample list. Two index alignments are shared across methods: list items exist only for compound
 * rows with m/z and tune step, and only for batch rows with a data file name. The Shown event
 * snapshots the controls, Cancel restores that snapshot, and OK validates the limits and rebuilds
 * the coloured compound selection that callers read through the internal properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class StabilityGraphSettingForm : Form
    {
        /// <summary>
        /// This caps the checked compounds. It is enforced both when filling the list and in the
        /// ItemCheck handler.
        /// </summary>
        private const int MaximumAnalyteNumber = 50;

        /// <summary>
        /// Pairs a compound with its colour slot and whether it is plotted. It is a struct, so
        /// changing IsPlot on a copy taken from a list does not change the list element.
        /// </summary>
        internal struct CompoundRowWithColorIndex
        {
            private QuantitationDataSet.TargetCompoundRow m_compoundRow;
            /// <summary>
            /// Index into the form's m_compoundRows array when the selection was built; callers can
            /// use it to pick a colour slot.
            /// </summary>
            private int m_colorIndex;
            private bool m_isPlot;

            /// <summary>
            /// Every value is set here; only IsPlot can change afterwards.
            /// </summary>
            public CompoundRowWithColorIndex(QuantitationDataSet.TargetCompoundRow compoundRow, int colorIndex, bool isPlot)
            {
                m_compoundRow = compoundRow;
                m_colorIndex = colorIndex;
                m_isPlot = isPlot;
            }

            /// <summary>
            /// Read-only; the underlying data row is shared, not copied, so edits to the row itself
            /// are visible through any copy of this struct.
            /// </summary>
            internal QuantitationDataSet.TargetCompoundRow compoundRow
            {
                get { return m_compoundRow; }
            }

            internal int ColorIndex
            {
                get { return m_colorIndex; }
            }

            internal bool IsPlot
            {
                get { return m_isPlot; }
                set { m_isPlot = value; }
            }

        }
        /// <summary>
        /// Item stored in compoundSelectBox. The CheckedListBox shows its ToString text, and its
        /// CompoundID lets fillCompoundsSelectBox carry check states across a refill.
        /// </summary>
        private struct CompoundListItem
        {
            private double m_MZ;
            private string m_compoundName;
            private short m_compoundID;
            private int m_tuneStep;

            public CompoundListItem(short compoundID, double mz, string compoundName, int tuneStep)
            {
                this.m_compoundID = compoundID;
                m_MZ = mz;
                m_compoundName = compoundName;
                m_tuneStep = tuneStep;
            }


            public override string ToString()
            {
                // m_MZ.ToString follows the current culture. For example, m/z 59, name "Co" and
                // tune step 2 gives "59 Co [2]", while 6.5 may show as "6,5".
                string result = m_MZ.ToString() + " " + m_compoundName + " [" + m_tuneStep.ToString() + "]";
                return result;
            }

            /// <summary>
            /// The only member read back from a list item; fillCompoundsSelectBox matches old and
            /// new rows by it.
            /// </summary>
            internal short CompoundID
            {
                get { return m_compoundID; }
            }
        }

        /// <summary>
        /// Item stored in comboSampleType. Its raw string is either a SampleType enum name or an
        /// ISTD method name from GetQCISTDMethods, depending on the pane mode.
        /// </summary>
        private struct SampleTypeItem
        {
            private string m_sampleType;

            public SampleTypeItem(string sampleType)
            {
                m_sampleType = sampleType;
            }

            /// <summary>
            /// The display text is localized only when the string parses as a SampleType member.
            /// Enum.Parse throws for any other string, such as an ISTD method name, and that string
            /// is then shown as it is.
            /// </summary>
            public override string ToString()
            {
                string result;
                try
                {
                    // Without an ignoreCase argument, Enum.Parse matches member names
                    // case-sensitively, so a differently cased name falls through to the catch.
                    SampleType st = (SampleType)Enum.Parse(typeof(SampleType), m_sampleType);
                    result = EnumUtils.LocalizeEnumString(st);
                }
                catch
                {
                    // Any exception from parsing or localizing ends here, and the raw string
                    // becomes the display text.
                    result = m_sampleType;
                }

                return result;
            }

            /// <summary>
            /// Use this raw string, not ToString, for data queries, because ToString may return
            /// localized text.
            /// </summary>
            internal string NotLocalizedSampleTypeString()
            {
                return m_sampleType;
            }
        }

        /// <summary>
        /// This is a snapshot of the control states for Cancel. The arrays are positional, so
        /// restoring assumes the compound list holds the same number of items as when the snapshot
        /// was taken. Reference sample items beyond the snapshot keep their current selection.
        /// </summary>
        private struct SettingParameters
        {
            private bool m_stateOfCboxFollowOutlierOrQC;
            private bool m_stateOfcboxDisplayLegends;
            /// <summary>
            /// It holds -1 when the combo had no selection at snapshot time; assigning -1 back to
            /// SelectedIndex clears the selection.
            /// </summary>
            private int m_selectedIndexOfcomboSampleType;
            /// <summary>
            /// One entry per compoundSelectBox item in list order, true when that item was checked.
            /// </summary>
            private bool[] m_stateOfcompoundSelectBox;
            private bool m_stateOfrbSampleName;
            private bool m_stateOfrbDataFileName;
            /// <summary>
            /// One entry per refSampleListView item in list order, true when that item was
            /// selected.
            /// </summary>
            private bool[] m_stateOfrefSampleListView;
            private decimal m_valueOfupperLimitNumControl;
            private decimal m_valueOflowerLimitNumControl;

            public bool[] StateOfcompoundSelectBox
            {
                get { return m_stateOfcompoundSelectBox; }
                set { m_stateOfcompoundSelectBox = value; }
            }

            public decimal ValueOfLowerLimitNumControl
            {
                get { return m_valueOflowerLimitNumControl; }
                set { m_valueOflowerLimitNumControl = value; }
            }

            public decimal ValueOfupperLimitNumControl
            {
                get { return m_valueOfupperLimitNumControl; }
                set { m_valueOfupperLimitNumControl = value; }
            }

            public bool[] StateOfrefSampleListView
            {
                get { return m_stateOfrefSampleListView; }
                set { m_stateOfrefSampleListView = value; }
            }

            public bool StateOfrbDataFileName
            {
                get { return m_stateOfrbDataFileName; }
                set { m_stateOfrbDataFileName = value; }
            }

            public bool StateOfrbSampleName
            {
                get { return m_stateOfrbSampleName; }
                set { m_stateOfrbSampleName = value; }
            }

            public bool StateOfcboxDisplayLegends
            {
                get { return m_stateOfcboxDisplayLegends; }
                set { m_stateOfcboxDisplayLegends = value; }
            }

            public bool StateOfCboxFollowOutlierOrQC
            {
                get { return m_stateOfCboxFollowOutlierOrQC; }
                set { m_stateOfCboxFollowOutlierOrQC = value; }
            }

            public int SelectedIndexOfcomboSampleType
            {
                get { return m_selectedIndexOfcomboSampleType; }
                set { m_selectedIndexOfcomboSampleType = value; }
            }
        }

        /// <summary>
        /// Returned by XLabelType, this chooses whether the x axis is labelled with sample names or
        /// data file names.
        /// </summary>
        internal enum XAxisType
        {
            SampleName,
            SampleDataFile
        }

        /// <summary>
        /// Returned by YLabelType. With QC check off the value is DoCalcuration or OutlierCriteria,
        /// and with it on the value is QCMainCriteria or QCMainCriteriaModified.
        /// </summary>
        internal enum YAXisType
        {
            DoCalcuration,
            OutlierCriteria,
            QCMainCriteria,
            QCMainCriteriaModified
        }

        /// <summary>
        /// It is null when the parameterless constructor is used; the fill methods then return
        /// early and leave the lists empty.
        /// </summary>
        private DataNavigator m_dataNavigator;
        /// <summary>
        /// setVariables copies this from the navigator. A sample ID of 0 makes
        /// fillCompoundsSelectBox search the batch for a sample that has one.
        /// </summary>
        private short m_batchID;
        private short m_sampleID;
        private short m_compundID;
        /// <summary>
        /// These are the TargetCompound rows behind compoundSelectBox. Rows lacking m/z or tune
        /// step get no item, so a row index can be larger than its item index;
        /// InitializeSelectedCompoundRows walks both in step.
        /// </summary>
        private QuantitationDataSet.TargetCompoundRow[] m_compoundRows;
        /// <summary>
        /// These are the batch rows behind refSampleListView. Rows without a data file name get no
        /// item, and ReferenceSampleRow depends on that same skipping to map items back to rows.
        /// </summary>
        private QuantitationDataSet.BatchRow[] m_SampleRows;
        private QuantitationDataSet m_currentDataSet;
        /// <summary>
        /// This caches the last value computed by XLabelType and is returned when neither radio
        /// button is checked.
        /// </summary>
        private XAxisType m_xAxisType;
        private YAXisType m_yAxisType;
        /// <summary>
        /// Read from the presentation state, it picks the dialog layout, the checkbox text, the
        /// sample type source and the YLabelType mapping.
        /// </summary>
        private bool m_qcCheckOn;
        /// <summary>
        /// Set only as a side effect of GetSampleRowForStabilityGraph, and exposed through
        /// ISTDMethodOrSampleTYpe.
        /// </summary>
        private string m_selectedSampleType;
        /// <summary>
        /// These are the raw strings behind comboSampleType, in display order. It is rebuilt on
        /// every FillSampleTypeComboBox call.
        /// </summary>
        private List<string> m_sampleTypeList;
        private ChromSpec m_chromSpec;
        /// <summary>
        /// This is the compound selection handed to callers through SelectedISTDRow. It is rebuilt
        /// by InitializeSelectedCompoundRows, which reads the old list to carry IsPlot over.
        /// </summary>
        private List<CompoundRowWithColorIndex> m_selectedCompoundRow;
        /// <summary>
        /// Trace category strings; the Enter and Finish variants are passed to Trace.WriteLineIf
        /// around fillCompoundsSelectBox and GetCompoundRows.
        /// </summary>
        private const string CatBase = "ChromSpec";
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;
        private const string CatError = "[Error]" + CatBase;

        /// <summary>
        /// It selects between the ISTD pane and the QC sample pane; any other PaneMode value skips
        /// every mode-specific branch.
        /// </summary>
        private PaneMode m_dialogueMode;
        /// <summary>
        /// This is the Cancel snapshot, written by StoreParameters and read by RestoreParameters.
        /// </summary>
        private SettingParameters m_settingParameters;

        /// <summary>
        /// This is the designer component container; Dispose releases it only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// The navigator stays null and SetTitle is not called, so the form keeps its resource
        /// title and empty lists.
        /// </summary>
        public StabilityGraphSettingForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The navigator and pane mode must be stored before SetTitle and the fill methods run,
        /// because both read them.
        /// </summary>
        public StabilityGraphSettingForm(DataNavigator dataNavigator, ChromSpec chromSpec, PaneMode paneMode)
        {
            this.InitializeComponent();
            m_dataNavigator = dataNavigator;
            m_chromSpec = chromSpec;
            m_dialogueMode = paneMode;

            SetTitle();

            // Without a navigator, the lists stay empty and only the title is set.
            if (m_dataNavigator != null)
            {
                InitializeStabilityGraphSelectionForm();
            }
        }

        /// <summary>
        /// The order matters. setVariables loads the data set that the fill methods read.
        /// FillSampleTypeComboBox, reached through SetSettingsDependingQCCheckAndPaneMode, sets the
        /// combo selection that fillReferenceSampleListView queries.
        /// </summary>
        public void InitializeStabilityGraphSelectionForm()
        {
            // Every later step reads m_currentDataSet, the IDs and m_qcCheckOn, which only this
            // call sets.
            setVariables();
            fillCompoundsSelectBox();
            SetSettingsDependingQCCheckAndPaneMode();
            fillReferenceSampleListView();
            // The designer sets cboxFollowOutlierOrQC to checked before its CheckedChanged handler
            // is attached, so no event fires. This call brings the dependent controls in line with
            // that checked state.
            SetCboxFollowOutlierStateRelatedStuff(true);
        }

        /// <summary>
        /// Setzt die für das Formular Standabilitätsgraph nötigen Variablen.
        /// </summary>
        private void setVariables()
        {
            // This replaces any earlier snapshot. The next StoreParameters fills it again.
            m_settingParameters = new SettingParameters();
            m_batchID = m_dataNavigator.BatchId;
            m_sampleID = m_dataNavigator.SampleId;
            m_compundID = m_dataNavigator.CompoundId;
            // The fill methods read the data set through this field, so a replaced data set is
            // seen only after setVariables runs again.
            m_currentDataSet = m_dataNavigator.PresentationState.Context.QuantitationDataSet;
            m_qcCheckOn = m_dataNavigator.PresentationState.QCCheckOn;
        }

        /// <summary>
        /// Füllt den InternStandard Selection Box 
        /// </summary>
        private void fillCompoundsSelectBox()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - fillCompoundsSelectBox()", CatEnter);

            // On an early return the list is not cleared and m_compoundRows keeps its earlier
            // value, which is null on the first call.
            if (m_dataNavigator == null || m_currentDataSet == null)
            {
                return;
            }

            if (m_sampleID != 0)
            {
                // With a known sample, only the compounds of that batch and sample are listed,
                // filtered by pane mode.
                m_compoundRows = GetCompoundRows(m_currentDataSet, m_batchID, m_sampleID);
            }
            else
            {
                // This is a DataTable.Select expression that matches rows of the current batch.
                string filter = string.Format("{0}={1}", Batch.BatchID, m_batchID);
                QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])m_currentDataSet.Batch.Select(filter);
                // This starts as an empty array so the loops below and
                // InitializeSelectedCompoundRows never see null on this path.
                m_compoundRows = new QuantitationDataSet.TargetCompoundRow[0];
                if (batchRows != null && batchRows.Length > 0)
                {
                    short sampleID = 0;
                    // The first batch row with a nonzero SampleID is used. If every row has
                    // SampleID 0, sampleID stays 0 and the compound list is left empty.
                    for (int i = 0; i < batchRows.Length; i++)
                    {
                        sampleID = batchRows[i].SampleID;
                        if (sampleID != 0)
                        {
                            break;
                        }
                    }
                    if (sampleID != 0)
                    {
                        // The same pane-mode filter as the nonzero path is applied, but for the
                        // sample found in the loop.
                        filter = GetFilterStringForTargetCompound(m_batchID, sampleID);
                        m_compoundRows = (QuantitationDataSet.TargetCompoundRow[])m_currentDataSet.TargetCompound.Select(filter);
                    }
                }
            }

            // Check state of compond, for material when the graph with the same compound already exists
            CheckState[] isChecked = null;
            CompoundListItem[] compoundListItemConeisedIdBefore = null;
            // Check states are captured before Clear so that a refill keeps the user's unchecks.
            // They are matched by CompoundID, not position. Compounds not seen before default to
            // checked.
            if (compoundSelectBox.Items.Count > 0)
            {
                // The two arrays are parallel: isChecked[i] belongs to the item stored at
                // compoundListItemConeisedIdBefore[i].
                isChecked = new CheckState[compoundSelectBox.Items.Count];
                compoundListItemConeisedIdBefore = new CompoundListItem[compoundSelectBox.Items.Count];
                for (int i = 0; i < compoundSelectBox.Items.Count; i++)
                {
                    isChecked[i] = this.compoundSelectBox.GetItemCheckState(i);
                    compoundListItemConeisedIdBefore[i] = (CompoundListItem)compoundSelectBox.Items[i];
                }
            }

            compoundSelectBox.Items.Clear();
            foreach (QuantitationDataSet.TargetCompoundRow row in m_compoundRows)
            {
                // Rows with no m/z or no tune step never get a list item.
                if (!row.IsMZNull() && !row.IsTuneStepNull())
                {
                    bool isItemChecked = true;

                    if (compoundListItemConeisedIdBefore != null)
                    {
                        for (int i = 0; i < compoundListItemConeisedIdBefore.Length; i++)
                        {
                            // The loop does not stop at the first match, so if a CompoundID
                            // appeared twice before, any unchecked copy makes the new item
                            // unchecked.
                            if (compoundListItemConeisedIdBefore[i].CompoundID == row.CompoundID && isChecked[i] == CheckState.Unchecked)
                            {
                                isItemChecked = false;
                            }
                        }
                    }

                    // A null compound name shows as nothing between the m/z and the tune step in
                    // the item text.
                    string compoundName = string.Empty;
                    if (!row.IsCompoundNameNull())
                    {
                        compoundName = row.CompoundName;
                    }

                    CompoundListItem compoundListItem =
                        new CompoundListItem(row.CompoundID, row.MZ, compoundName, row.TuneStep);
                    // Because max number of row to draw is set as MaximumAnalyteNumber
                    if (compoundSelectBox.CheckedItems.Count >= MaximumAnalyteNumber)
                    {
                        // CheckedItems counts items already added checked. With 50 checked, the
                        // 51st and later rows are added unchecked even if they were checked before
                        // the refill.
                        isItemChecked = false;
                    }
                    compoundSelectBox.Items.Add(compoundListItem, isItemChecked);
                }
            }

            // This trace call passes no category, unlike the Enter and Finish calls.
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "compoundSelectBox.Items.Count=" + compoundSelectBox.Items.Count);
            // This rebuilds the selection so that colour indices follow the refilled rows.
            InitializeSelectedCompoundRows();

            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finich - fillCompoundsSelectBox()", CatFinish);
        }

        /// <summary>
        /// Füllt die Sample ListView
        /// </summary>
        private void fillReferenceSampleListView()
        {
            // An empty name means nothing was selected; it can then match only a row whose data
            // file name is itself empty.
            string selectedDataFileName = string.Empty;
            if (refSampleListView.Items.Count > 0)
            {
                if (refSampleListView.SelectedItems.Count > 0)
                {
                    // The selection is remembered by data file name, the second column, because
                    // the rows are fetched again and their positions may change. If no item
                    // matches, the first item is selected below.
                    selectedDataFileName = refSampleListView.SelectedItems[0].SubItems[1].Text;
                }
                refSampleListView.Items.Clear();
            }
            // Only one reference sample may be chosen.
            refSampleListView.MultiSelect = false;
            refSampleListView.FullRowSelect = true;
            // HideSelection off keeps the chosen reference sample highlighted when focus moves to
            // another control.
            refSampleListView.HideSelection = false;
            // The items were already cleared above, so an early return leaves an empty list.
            if (m_dataNavigator == null || m_currentDataSet == null)
            {
                return;
            }

            // Besides the rows, this call updates m_selectedSampleType from the combo's current
            // item.
            m_SampleRows = GetSampleRowForStabilityGraph();

            // In QC mode with no sample type selected, the list stays empty.
            if (m_SampleRows == null) return;

            // This stays true until some new item matches the remembered data file name.
            bool firstItemSelected = true;
            foreach (QuantitationDataSet.BatchRow batchRow in m_SampleRows)
            {
                // Rows without a data file name are skipped here, and ReferenceSampleRow skips
                // them in the same way to keep indices aligned.
                if (!batchRow.IsDataFileNameNull())
                {
                    string sampleName = batchRow.IsSampleNameNull() ? string.Empty : batchRow.SampleName;

                    ListViewItem item = new ListViewItem();
                    item.Text = sampleName;
                    item.SubItems.Add(batchRow.DataFileName);
                    if (batchRow.DataFileName == selectedDataFileName)
                    {
                        item.Selected = true;
                        firstItemSelected = false;
                    }
                    refSampleListView.Items.Add(item);
                }
            }

            // The first item is the default reference when the earlier selection is gone or there
            // was none.
            if (refSampleListView.Items.Count > 0)
            {
                if (firstItemSelected)
                {
                    refSampleListView.Items[0].Selected = true;
                }
            }
            // Widths fit the longest cell text in each column after every refill.
            refSampleListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }


        /// <summary>
        /// This sets the labels, the captions and the visibility of the sample type and limit
        /// controls for the QC state and pane mode. It fills the combo only when the combo is
        /// shown.
        /// </summary>
        private void SetSettingsDependingQCCheckAndPaneMode()
        {
            // QC mode and the calibration pane both use the sample type or method combo. Only the
            // ISTD pane without QC hides it.
            if (m_qcCheckOn || m_dialogueMode == PaneMode.QCSampleStablity)
            {
                // The label panel of the reference sample area starts collapsed;
                // SetCboxFollowOutlierStateRelatedStuff later toggles it with the checkbox.
                this.refSampleSplitContainer.Panel1Collapsed = true;
                this.labelRefSample.Text = ResICPChromSpec.RefSampleLabelQC;
                this.labelCriteria.Text = ResICPChromSpec.CriteriaLabelQC;
                // These stay hidden only until cboxFollowOutlierOrQC is unchecked, when
                // SetCboxFollowOutlierStateRelatedStuff(false) shows them again.
                this.label2.Visible = false;
                this.label3.Visible = false;
                this.upperLimitNumControl.Visible = false;
                this.lowerLimitNumControl.Visible = false;

                // This is the ISTD pane with QC check on; the combo lists ISTD methods.
                if (m_dialogueMode == PaneMode.ISTDStability)
                {
                    this.labelYValue.Text = ResICPChromSpec.QCISTDCriteria;
                    this.labelSampleType.Text = ResICPChromSpec.ISTDMethod;
                }
                else if (m_dialogueMode == PaneMode.QCSampleStablity)
                {
                    this.labelYValue.Text = ResICPChromSpec.QCCriteriaMesuredValue;
                    this.labelSampleType.Text = ResICPChromSpec.SampleType;
                }
                // Filling the combo selects an item, which raises SelectedIndexChanged and refills
                // the reference sample list.
                FillSampleTypeComboBox();
            }
            else
            {
                // This is the ISTD pane with QC check off, or any other pane mode without QC
                // check, where the y value is ISTD recovery.
                this.labelYValue.Text = ResICPChromSpec.ISTDRecoveryPercent01;
                this.labelRefSample.Text = ResICPChromSpec.RefSampleLabelISTD;
                this.labelCriteria.Text = ResICPChromSpec.CriteriaLabelISTD;
                refSampleSplitContainer.Panel1Collapsed = true;
                criteriaSplitContainer.Panel1Collapsed = true;
                this.comboSampleType.Visible = false;
                this.labelSampleType.Visible = false;
            }

            // The checkbox caption depends only on the QC state, not on the pane mode.
            if (m_qcCheckOn)
            {
                this.cboxFollowOutlierOrQC.Text = ResICPChromSpec.ISTDYAxisOptionForQC;
            }
            else
            {
                this.cboxFollowOutlierOrQC.Text = ResICPChromSpec.ISTDYAxisOptionForISTD;
            }

            // Pane modes other than these two keep the designer's compound label text.
            if (m_dialogueMode == PaneMode.ISTDStability)
            {
                this.labelCompound.Text = ResICPChromSpec.ISTD;
            }
            else if (m_dialogueMode == PaneMode.QCSampleStablity)
            {
                this.labelCompound.Text = ResICPChromSpec.Analyte;
            }
        }

        /// <summary>
        /// This rebuilds comboSampleType from a list chosen by pane mode and QC state, then selects
        /// an initial item so the reference list has a sample type to query.
        /// </summary>
        private void FillSampleTypeComboBox()
        {

            if (m_dialogueMode == PaneMode.ISTDStability)
            {
                // In the ISTD pane the combo lists QC ISTD method names rather than SampleType
                // names.
                m_sampleTypeList = m_dataNavigator.GetQCISTDMethods();
            }
            else if (m_dialogueMode == PaneMode.QCSampleStablity)
            {
                if (m_qcCheckOn)
                {
                    // With QC check on, the sample types come from the navigator rather than the
                    // fixed list below.
                    m_sampleTypeList = m_dataNavigator.GetQCSampleTypes();
                }
                else
                {
                    // Without QC check, the calibration pane offers these three fixed sample
                    // types, in this order.
                    m_sampleTypeList = new List<string>();
                    m_sampleTypeList.Add(SampleType.Sample.ToString());
                    m_sampleTypeList.Add(SampleType.Blank.ToString());
                    m_sampleTypeList.Add(SampleType.QCStandard.ToString());
                }
            }

            bool isInitialSelectionDone = false;
            // Any earlier items are dropped so a repeated call does not duplicate entries.
            comboSampleType.Items.Clear();
            foreach (string sampleType in m_sampleTypeList)
            {
                // The raw string is wrapped so the combo shows localized text while queries still
                // use the raw value.
                SampleTypeItem sampleTypeItem = new SampleTypeItem(sampleType);

                comboSampleType.Items.Add(sampleTypeItem);
                if (!isInitialSelectionDone)
                {
                    // The initial selection is the first sample type or method that has batch
                    // rows. If none has rows, index 0 is used below.
                    if (m_dialogueMode == PaneMode.ISTDStability && m_dataNavigator.GetBatchRowsFrom(sampleType).Count > 0
                        || m_dialogueMode == PaneMode.QCSampleStablity && m_dataNavigator.GetBatchRows(sampleType).Count > 0)
                    {
                        // Setting SelectedIndex fires SelectedIndexChanged, which already refills
                        // the reference sample list.
                        comboSampleType.SelectedIndex = comboSampleType.Items.Count - 1;
                        isInitialSelectionDone = true;
                    }
                }
            }
            // No entry had rows, so the first entry is selected to keep the combo from being
            // empty-handed; an empty combo keeps no selection.
            if (comboSampleType.Items.Count > 0 && !isInitialSelectionDone)
            {
                comboSampleType.SelectedIndex = 0;
            }
            // These may have been hidden by an earlier non-QC layout, so they are made visible
            // again every time.
            comboSampleType.Visible = true;
            labelSampleType.Visible = true;
        }

        //Event handler
        private void okButton_Click(object sender, EventArgs e)
        {
            // The limits are compared only while the upper control is enabled. Equal limits are
            // accepted. On error the dialog stays open with the user's values.
            if (upperLimitNumControl.Enabled && upperLimitNumControl.Value < lowerLimitNumControl.Value)
            {
                // The message uses the dialog caption as its title; no owner window is passed.
                UiUtilities.ShowMessage(null, ResICPChromSpec.LimitError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The selection is rebuilt from the current check states so that SelectedISTDRow
            // reflects what was checked at OK.
            InitializeSelectedCompoundRows();

            // The assigned DialogResult is what ShowDialog returns to the caller once Close runs.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Restoring the combo index first fires SelectedIndexChanged, which refills the
            // reference list. The list selection is therefore restored afterwards, from the
            // snapshot, and overrides the selection that the refill chose.
            RestoreParameters();
            // Callers see Cancel, and the form's controls now hold the snapshot values again.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The checkbox drives the layout: checked shows the label panels, unchecked shows the
        /// reference list and limits.
        /// </summary>
        private void cboxFollowOutlier_CheckedChanged(object sender, EventArgs e)
        {
            if (cboxFollowOutlierOrQC.Checked)
            {
                SetCboxFollowOutlierStateRelatedStuff(true);

            }
            else
            {
                SetCboxFollowOutlierStateRelatedStuff(false);
            }
        }

        /// <summary>
        /// This also fires from FillSampleTypeComboBox and RestoreParameters whenever they change
        /// SelectedIndex.
        /// </summary>
        private void comboSampleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fillReferenceSampleListView();
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so CheckedItems.Count still excludes the item
        /// being checked. With 50 checked, checking a 51st item is turned back to unchecked.
        /// </summary>
        private void istdSelectBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Because max number of row to draw is set as MaximumAnalyteNumber
            if (e.NewValue == CheckState.Checked && compoundSelectBox.CheckedItems.Count >= MaximumAnalyteNumber)
            {
                // The warning text receives the limit, 50, as its format argument.
                string message = string.Format(ResICPChromSpec.StabilityGraph_MaximumAnalyteWorning, MaximumAnalyteNumber.ToString());
                UiUtilities.ShowMessage(this, message, null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                //cancel the event
                e.NewValue = CheckState.Unchecked;
            }
        }

        private void StabilityGraphSettingForm_Shown(object sender, EventArgs e)
        {
            // The snapshot is taken when the form is first shown, after all initial filling.
            // Cancel restores to this point.
            StoreParameters();
        }

        //Properties

        internal List<CompoundRowWithColorIndex> SelectedISTDRow
        {
            // This is null until InitializeSelectedCompoundRows first runs with non-null
            // m_compoundRows. A list assigned here becomes the source of IsPlot values at the next
            // rebuild.
            get { return m_selectedCompoundRow; }
            set { m_selectedCompoundRow = value; }
        }

        /// <summary>
        /// This maps the selected list item back to its batch row. It walks m_SampleRows, counting
        /// only rows that have an item.
        /// </summary>
        internal QuantitationDataSet.BatchRow ReferenceSampleRow
        {
            get
            {
                QuantitationDataSet.BatchRow result = null;
                if (m_SampleRows != null)
                {
                    // A lone sample row without a data file name got no list item, so it is
                    // skipped here rather than indexing an empty list.
                    if (m_SampleRows.Length != 1 || !m_SampleRows[0].IsDataFileNameNull())
                    {
                        int itemIndex = 0;
                        for (int i = 0; i < m_SampleRows.Length; i++)
                        {
                            if (m_SampleRows[i].IsDataFileNameNull())
                            {
                                continue;
                            }
                            // List items are matched, in order, to the m_SampleRows that have a
                            // data file name. The last
                            // selected item wins, and MultiSelect is off, so at most one is
                            // selected. The result is null when nothing is selected.
                            if (refSampleListView.Items[itemIndex++].Selected)
                            {
                                result = m_SampleRows[i];
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// If neither radio button is checked, the previous value is returned. Before any read,
        /// that value is SampleName, the enum's default.
        /// </summary>
        internal XAxisType XLabelType
        {
            // Reading this property also updates the cached m_xAxisType.
            get
            {
                if (rbSampleName.Checked)
                {
                    m_xAxisType = XAxisType.SampleName;
                }
                else if (rbDataFileName.Checked)
                {
                    m_xAxisType = XAxisType.SampleDataFile;
                }
                return m_xAxisType;
            }
        }

        /// <summary>
        /// QC on: checked maps to QCMainCriteria and unchecked to QCMainCriteriaModified. QC off:
        /// checked maps to OutlierCriteria and unchecked to DoCalcuration.
        /// </summary>
        internal YAXisType YLabelType
        {
            // Both the current QC state and the checkbox are read at each call, and the result is
            // cached in m_yAxisType.
            get
            {
                if (m_qcCheckOn)
                {
                    if (cboxFollowOutlierOrQC.Checked)
                    {
                        m_yAxisType = YAXisType.QCMainCriteria;
                    }
                    else
                    {
                        m_yAxisType = YAXisType.QCMainCriteriaModified;
                    }
                }
                else
                {
                    if (cboxFollowOutlierOrQC.Checked)
                    {
                        m_yAxisType = YAXisType.OutlierCriteria;
                    }
                    else
                    {
                        m_yAxisType = YAXisType.DoCalcuration;
                    }
                }
                return m_yAxisType;
            }
        }

        /// <summary>
        /// decimal to double conversion. The control allows one decimal place.
        /// </summary>
        internal double CriteriaUpperLimit
        {
            // NumericUpDown stores decimal values; for example, 120.0 in the control is returned
            // as the double 120.
            get { return (double)upperLimitNumControl.Value; }
        }

        internal double CriteriaLowerLimit
        {
            // Read as a double like the upper limit; okButton_Click has already ensured it is not
            // above the upper limit while the upper control is enabled.
            get { return (double)lowerLimitNumControl.Value; }
        }

        internal string ISTDMethodOrSampleTYpe
        {
            // This is null until GetSampleRowForStabilityGraph takes a value from the combo. The
            // ISTD pane without QC never updates it.
            get { return m_selectedSampleType; }
        }

        internal bool IsLegendsDisplayed
        {
            // This reads the checkbox directly, so the value reflects the control at the time of
            // the call.
            get { return cboxDisplayLegends.Checked; }
        }

        /// <summary>
        /// When checked, the reference list and limit inputs are hidden and the label panels are
        /// shown. When unchecked, the inputs are shown and the label panels collapse.
        /// </summary>
        private void SetCboxFollowOutlierStateRelatedStuff(bool state)
        {
            // The list and inputs get !state while the panel collapse flags also get !state.
            // Checking the box therefore hides the inputs and uncollapses the label panels.
            refSampleListView.Visible = !state;
            this.label2.Visible = !state;
            this.label3.Visible = !state;
            this.upperLimitNumControl.Visible = !state;
            this.lowerLimitNumControl.Visible = !state;
            refSampleSplitContainer.Panel1Collapsed = !state;
            criteriaSplitContainer.Panel1Collapsed = !state;
        }

        /// <summary>
        /// Set Current Selection
        /// </summary>
        private void InitializeSelectedCompoundRows()
        {
            // If fillCompoundsSelectBox returned early, m_compoundRows is null and the previous
            // selection is kept unchanged.
            if (m_compoundRows == null) return;

            // The previous selection is read before it is replaced, so IsPlot can be carried over
            // to the new list.
            List<CompoundRowWithColorIndex> compoundRows = m_selectedCompoundRow;

            List<CompoundRowWithColorIndex> showingRows = new List<CompoundRowWithColorIndex>();
            // This is the position in compoundSelectBox, advanced only for rows that have an item,
            // in the same way fillCompoundsSelectBox added them.
            int itemIndex = 0;
            for (int i = 0; i < m_compoundRows.Length; i++)
            {
                // Rows with no m/z or no tune step have no list item.
                if (m_compoundRows[i].IsMZNull() || m_compoundRows[i].IsTuneStepNull())
                {
                    continue;
                }
                if (compoundSelectBox.GetItemCheckState(itemIndex++) == CheckState.Checked)
                {
                    bool isPlot = true;
                    if (compoundRows != null)
                    {
                        // IsPlot is carried over from the previous selection by matching
                        // CompoundID. A compound that was not selected before starts with IsPlot
                        // true.
                        foreach (CompoundRowWithColorIndex row in compoundRows)
                        {
                            if (row.compoundRow.CompoundID == m_compoundRows[i].CompoundID)
                            {
                                // There is no break, so if the old list holds the same CompoundID
                                // twice, the last entry's IsPlot wins.
                                isPlot = row.IsPlot;
                            }
                        }
                    }

                    // The colour index is the row's position in m_compoundRows, not its position
                    // among checked items. A compound keeps its colour when others are checked or
                    // unchecked.
                    CompoundRowWithColorIndex colorRow = new CompoundRowWithColorIndex(m_compoundRows[i], i, isPlot);

                    showingRows.Add(colorRow);

                }
            }
            // The old list is replaced, not edited, so a list obtained earlier through
            // SelectedISTDRow is not changed.
            m_selectedCompoundRow = showingRows;
        }

        private void SetTitle()
        {
            // Other pane modes keep the title from the resource file.
            if (m_dialogueMode == PaneMode.ISTDStability)
            {
                this.Text = ResICPChromSpec.ISTDStabilityGraphSettingFormTitle;
            }
            else if (m_dialogueMode == PaneMode.QCSampleStablity)
            {
                this.Text = ResICPChromSpec.QCSampleStabilityGraphSettingFormTitle;
            }
        }

        /// <summary>
        /// This copies every user-editable control into m_settingParameters. It runs on Shown and
        /// after method editing, so Cancel returns to those points.
        /// </summary>
        private void StoreParameters()
        {
            m_settingParameters.StateOfCboxFollowOutlierOrQC = cboxFollowOutlierOrQC.Checked;
            m_settingParameters.StateOfcboxDisplayLegends = cboxDisplayLegends.Checked;
            m_settingParameters.SelectedIndexOfcomboSampleType = comboSampleType.SelectedIndex;
            // The array length equals the item count now. RestoreParameters indexes it by the item
            // count at restore time, which assumes the list has not grown.
            bool[] compoundSelectBoxChecksState = new bool[compoundSelectBox.Items.Count];
            int i;
            for (i = 0; i < compoundSelectBox.Items.Count; i++)
            {
                compoundSelectBoxChecksState[i] = compoundSelectBox.GetItemChecked(i);
            }
            m_settingParameters.StateOfcompoundSelectBox = compoundSelectBoxChecksState;

            bool[] refSampleListViewSelectState = new bool[refSampleListView.Items.Count];
            for (int itemIndex = 0; itemIndex < refSampleListView.Items.Count; itemIndex++)
            {
                // With MultiSelect off, at most one entry of this array ends up true.
                if (refSampleListView.SelectedIndices.Contains(itemIndex))
                {
                    refSampleListViewSelectState[itemIndex] = true;
                }
                else
                {
                    refSampleListViewSelectState[itemIndex] = false;
                }
            }

            m_settingParameters.StateOfrefSampleListView = refSampleListViewSelectState;
            m_settingParameters.StateOfrbDataFileName = rbDataFileName.Checked;
            m_settingParameters.StateOfrbSampleName = rbSampleName.Checked;
            m_settingParameters.ValueOfLowerLimitNumControl = lowerLimitNumControl.Value;
            m_settingParameters.ValueOfupperLimitNumControl = upperLimitNumControl.Value;
        }

        /// <summary>
        /// This writes the snapshot back into the controls. Setting values raises the controls'
        /// change events, so layout and lists update through the usual handlers.
        /// </summary>
        private void RestoreParameters()
        {
            // If the value differs, CheckedChanged fires and SetCboxFollowOutlierStateRelatedStuff
            // re-applies the matching layout.
            cboxFollowOutlierOrQC.Checked = m_settingParameters.StateOfCboxFollowOutlierOrQC;
            cboxDisplayLegends.Checked = m_settingParameters.StateOfcboxDisplayLegends;
            // This raises SelectedIndexChanged, which refills the reference list from the restored
            // sample type.
            comboSampleType.SelectedIndex = m_settingParameters.SelectedIndexOfcomboSampleType;
            // Radio buttons in the same group box uncheck each other, so restoring both flags from
            // one snapshot leaves a consistent pair.
            rbDataFileName.Checked = m_settingParameters.StateOfrbDataFileName;
            rbSampleName.Checked = m_settingParameters.StateOfrbSampleName;
            // The values were read from these same controls, so they lie within the Minimum and
            // Maximum that NumericUpDown enforces on assignment.
            lowerLimitNumControl.Value = m_settingParameters.ValueOfLowerLimitNumControl;
            upperLimitNumControl.Value = m_settingParameters.ValueOfupperLimitNumControl;
            // SetItemChecked raises ItemCheck, so the 50-item cap applies during restore as well.
            for (int i = 0; i < compoundSelectBox.Items.Count; i++)
            {
                compoundSelectBox.SetItemChecked(i, m_settingParameters.StateOfcompoundSelectBox[i]);
            }
            // The loop stops at the shorter of the list and the snapshot, so a list that grew or
            // shrank since the snapshot does not index past either end.
            for (int i = 0; i < refSampleListView.Items.Count && i < m_settingParameters.StateOfrefSampleListView.Length; i++)
            {
                if (m_settingParameters.StateOfrefSampleListView[i])
                {
                    refSampleListView.Items[i].Selected = true;
                }
                else
                {
                    refSampleListView.Items[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// Besides returning rows, this sets m_selectedSampleType from the combo's non-localized
        /// string. It returns null in QC mode when the combo has no selection.
        /// </summary>
        internal QuantitationDataSet.BatchRow[] GetSampleRowForStabilityGraph()
        {
            // It stays null when the navigator is missing, when the pane mode is neither value, or
            // when QC mode has no combo selection.
            QuantitationDataSet.BatchRow[] sampleRows = null;

            if (m_dataNavigator != null)
            {
                if (m_dialogueMode == PaneMode.ISTDStability)
                {
                    // With QC check on, the ISTD pane looks up rows with GetBatchRowsFrom for the
                    // chosen ISTD method. The calibration pane uses GetBatchRows for the chosen
                    // sample type.
                    if (m_dataNavigator.PresentationState.QCCheckOn)
                    {
                        if (comboSampleType.SelectedItem != null)
                        {
                            m_selectedSampleType =
                                ((SampleTypeItem)comboSampleType.SelectedItem).NotLocalizedSampleTypeString();
                            List<QuantitationDataSet.BatchRow> sampleRowsTmp =
                                new List<QuantitationDataSet.BatchRow>();

                            // The rows from GetBatchRowsFrom are copied into a new list, so the
                            // returned array is built from that copy.
                            sampleRowsTmp.AddRange(m_dataNavigator.GetBatchRowsFrom(m_selectedSampleType));
                            sampleRows = sampleRowsTmp.ToArray();
                        }
                    }
                    else
                    {
                        // Without QC check the ISTD pane lists every batch row the navigator
                        // returns, and m_selectedSampleType is left as it was.
                        sampleRows = m_dataNavigator.GetBatchRows().ToArray();
                    }
                }
                else if (m_dialogueMode == PaneMode.QCSampleStablity)
                {
                    if (m_dataNavigator.PresentationState.QCCheckOn)
                    {
                        if (comboSampleType.SelectedItem != null)
                        {
                            m_selectedSampleType =
                               ((SampleTypeItem)comboSampleType.SelectedItem).NotLocalizedSampleTypeString();
                            // The raw, non-localized string is passed so the query matches stored
                            // sample type values rather than display text.
                            sampleRows = m_dataNavigator.GetBatchRows(m_selectedSampleType).ToArray();
                        }
                    }
                    else
                    {
                        // Without QC check the combo holds the three fixed sample types from
                        // FillSampleTypeComboBox, and the chosen one filters the rows.
                        m_selectedSampleType =
                               ((SampleTypeItem)comboSampleType.SelectedItem).NotLocalizedSampleTypeString();
                        sampleRows = m_dataNavigator.GetBatchRows(m_selectedSampleType).ToArray();
                    }
                }
            }

            return sampleRows;
        }

        /// <summary>
        /// This returns the TargetCompound rows of one batch and sample that pass the pane-mode
        /// filter. With sample ID 0 and no match, it retries with the first batch row's sample.
        /// </summary>
        internal QuantitationDataSet.TargetCompoundRow[] GetCompoundRows(QuantitationDataSet currentDataSet, short batchID, short sampleID)
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Enter - GetCompoundRows", CatEnter);
            try
            {
                string filter = GetFilterStringForTargetCompound(batchID, sampleID);
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "filterString=" + filter);
                QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])currentDataSet.TargetCompound.Select(filter);

                // The fallback applies only when sampleID is 0 and nothing matched. It uses the
                // SampleID of the first batch row, even if that is 0. fillCompoundsSelectBox only
                // calls this with a nonzero sample ID.
                if (sampleID == 0 && (rows == null || rows.Length == 0))
                {
                    // For batch 3 this builds the Batch.BatchID column name followed by "=3", a
                    // DataTable.Select expression.
                    filter = string.Format("{0}={1}", Batch.BatchID, batchID);
                    QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])currentDataSet.Batch.Select(filter);
                    if (batchRows != null && batchRows.Length > 0)
                    {
                        sampleID = batchRows[0].SampleID;
                        filter = GetFilterStringForTargetCompound(batchID, sampleID);
                        rows = (QuantitationDataSet.TargetCompoundRow[])currentDataSet.TargetCompound.Select(filter);
                    }
                }
                // The result can be an empty array; callers treat that as a list with no
                // compounds.
                return rows;
            }
            finally
            {
                // The finally block writes the Finish trace on both normal return and exception.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Finsh - GetCompoundRows", CatFinish);
            }
        }

        /// <summary>
        /// The ISTD pane selects ISTD compounds and the calibration pane selects non-ISTD
        /// compounds. Both require FQUsedFlag to be true. Any other pane mode yields an empty
        /// filter, which DataTable.Select treats as no filter.
        /// </summary>
        private string GetFilterStringForTargetCompound(short batchID, short sampleID)
        {
            // This default is returned for pane modes other than the two handled below.
            string filterString = string.Empty;

            if (m_dialogueMode == PaneMode.ISTDStability)
            {
                // For batch 3 and sample 5 this yields the four column names joined by AND, with
                // values 3, 5, true and true. Only ISTD compounds that are FQ-used match.
                filterString = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}", Batch.BatchID, batchID, Batch.SampleID, sampleID, TargetCompound.ISTDFlag, "true", TargetCompound.FQUsedFlag, "true");
            }
            else if (m_dialogueMode == PaneMode.QCSampleStablity)
            {
                // Same as the ISTD filter except that ISTDFlag must be false, so only FQ-used
                // analytes match.
                filterString = string.Format("{0}={1} AND {2}={3} AND {4}={5} AND {6}={7}", Batch.BatchID, batchID, Batch.SampleID, sampleID, TargetCompound.ISTDFlag, "false", TargetCompound.FQUsedFlag, "true");
            }
            return filterString;
        }

        /// <summary>
        /// The QC state is re-read so that the pane layout and sample type list follow the edited
        /// method. The compound checks survive the refill by CompoundID.
        /// </summary>
        internal void UpdateAfterMethodEditing()
        {
            // The whole form is then rebuilt in the same order as
            // InitializeStabilityGraphSelectionForm, without re-running
            // SetCboxFollowOutlierStateRelatedStuff.
            m_qcCheckOn = m_dataNavigator.PresentationState.QCCheckOn;
            setVariables();
            fillCompoundsSelectBox();
            SetSettingsDependingQCCheckAndPaneMode();
            fillReferenceSampleListView();
            // A new snapshot is taken last, so Cancel afterwards returns to the post-edit state
            // instead of the state from when the form was shown.
            StoreParameters();
        }

        /// <summary>
        /// Only the reference sample list depends on imported samples. The compound list is left as
        /// it is.
        /// </summary>
        internal void UpdateAfterSampleImportedAndAnalyzed()
        {
            // No new snapshot is taken, so a later Cancel restores reference list selections by
            // position against the refilled list.
            fillReferenceSampleListView();
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds the designer layout of nested split containers, group boxes and controls,
        /// with sizes and texts mostly coming from the resource file through ApplyResources. It
        /// attaches the handlers for combo selection, follow-checkbox changes, compound ItemCheck,
        /// the OK and Cancel clicks, and Shown. The legends and follow checkboxes start checked,
        /// rbSampleName starts checked, and both limit controls take one decimal place, starting at
        /// 80 and 120.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StabilityGraphSettingForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBoxYAxisValue = new System.Windows.Forms.GroupBox();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.labelSampleType = new System.Windows.Forms.Label();
            this.cboxDisplayLegends = new System.Windows.Forms.CheckBox();
            this.comboSampleType = new System.Windows.Forms.ComboBox();
            this.cboxFollowOutlierOrQC = new System.Windows.Forms.CheckBox();
            this.labelYValue = new System.Windows.Forms.Label();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.labelCompound = new System.Windows.Forms.Label();
            this.compoundSelectBox = new System.Windows.Forms.CheckedListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbDataFileName = new System.Windows.Forms.RadioButton();
            this.rbSampleName = new System.Windows.Forms.RadioButton();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.referenceSample = new System.Windows.Forms.GroupBox();
            this.refSampleSplitContainer = new System.Windows.Forms.SplitContainer();
            this.labelRefSample = new System.Windows.Forms.Label();
            this.refSampleListView = new System.Windows.Forms.ListView();
            this.colSampleName = new System.Windows.Forms.ColumnHeader();
            this.colDataFile = new System.Windows.Forms.ColumnHeader();
            this.gbCriteria = new System.Windows.Forms.GroupBox();
            this.criteriaSplitContainer = new System.Windows.Forms.SplitContainer();
            this.labelCriteria = new System.Windows.Forms.Label();
            this.lowerLimitNumControl = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.upperLimitNumControl = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBoxYAxisValue.SuspendLayout();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            this.referenceSample.SuspendLayout();
            this.refSampleSplitContainer.Panel1.SuspendLayout();
            this.refSampleSplitContainer.Panel2.SuspendLayout();
            this.refSampleSplitContainer.SuspendLayout();
            this.gbCriteria.SuspendLayout();
            this.criteriaSplitContainer.Panel1.SuspendLayout();
            this.criteriaSplitContainer.Panel2.SuspendLayout();
            this.criteriaSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lowerLimitNumControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperLimitNumControl)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.okButton);
            this.splitContainer1.Panel2.Controls.Add(this.cancelButton);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer6);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBoxYAxisValue);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.groupBox1);
            // 
            // groupBoxYAxisValue
            // 
            this.groupBoxYAxisValue.Controls.Add(this.splitContainer5);
            resources.ApplyResources(this.groupBoxYAxisValue, "groupBoxYAxisValue");
            this.groupBoxYAxisValue.Name = "groupBoxYAxisValue";
            this.groupBoxYAxisValue.TabStop = false;
            // 
            // splitContainer5
            // 
            resources.ApplyResources(this.splitContainer5, "splitContainer5");
            this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer5.Name = "splitContainer5";
            // 
            // splitContainer5.Panel1
            // 
            this.splitContainer5.Panel1.Controls.Add(this.labelSampleType);
            this.splitContainer5.Panel1.Controls.Add(this.cboxDisplayLegends);
            this.splitContainer5.Panel1.Controls.Add(this.comboSampleType);
            this.splitContainer5.Panel1.Controls.Add(this.cboxFollowOutlierOrQC);
            this.splitContainer5.Panel1.Controls.Add(this.labelYValue);
            // 
            // splitContainer5.Panel2
            // 
            this.splitContainer5.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer5.TabStop = false;
            // 
            // labelSampleType
            // 
            resources.ApplyResources(this.labelSampleType, "labelSampleType");
            this.labelSampleType.Name = "labelSampleType";
            // 
            // cboxDisplayLegends
            // 
            resources.ApplyResources(this.cboxDisplayLegends, "cboxDisplayLegends");
            this.cboxDisplayLegends.Checked = true;
            this.cboxDisplayLegends.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxDisplayLegends.Name = "cboxDisplayLegends";
            this.cboxDisplayLegends.UseVisualStyleBackColor = true;
            // 
            // comboSampleType
            // 
            this.comboSampleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSampleType.FormattingEnabled = true;
            resources.ApplyResources(this.comboSampleType, "comboSampleType");
            this.comboSampleType.Name = "comboSampleType";
            this.comboSampleType.SelectedIndexChanged += new System.EventHandler(this.comboSampleType_SelectedIndexChanged);
            // 
            // cboxFollowOutlierOrQC
            // 
            resources.ApplyResources(this.cboxFollowOutlierOrQC, "cboxFollowOutlierOrQC");
            this.cboxFollowOutlierOrQC.Checked = true;
            this.cboxFollowOutlierOrQC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxFollowOutlierOrQC.Name = "cboxFollowOutlierOrQC";
            this.cboxFollowOutlierOrQC.UseVisualStyleBackColor = true;
            this.cboxFollowOutlierOrQC.CheckedChanged += new System.EventHandler(this.cboxFollowOutlier_CheckedChanged);
            // 
            // labelYValue
            // 
            resources.ApplyResources(this.labelYValue, "labelYValue");
            this.labelYValue.Name = "labelYValue";
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.labelCompound);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.compoundSelectBox);
            this.splitContainer4.TabStop = false;
            // 
            // labelCompound
            // 
            resources.ApplyResources(this.labelCompound, "labelCompound");
            this.labelCompound.Name = "labelCompound";
            // 
            // compoundSelectBox
            // 
            this.compoundSelectBox.CheckOnClick = true;
            resources.ApplyResources(this.compoundSelectBox, "compoundSelectBox");
            this.compoundSelectBox.FormattingEnabled = true;
            this.compoundSelectBox.Name = "compoundSelectBox";
            this.compoundSelectBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.istdSelectBox_ItemCheck);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbDataFileName);
            this.groupBox1.Controls.Add(this.rbSampleName);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbDataFileName
            // 
            resources.ApplyResources(this.rbDataFileName, "rbDataFileName");
            this.rbDataFileName.Name = "rbDataFileName";
            this.rbDataFileName.UseVisualStyleBackColor = true;
            // 
            // rbSampleName
            // 
            resources.ApplyResources(this.rbSampleName, "rbSampleName");
            this.rbSampleName.Checked = true;
            this.rbSampleName.Name = "rbSampleName";
            this.rbSampleName.TabStop = true;
            this.rbSampleName.UseVisualStyleBackColor = true;
            // 
            // splitContainer6
            // 
            resources.ApplyResources(this.splitContainer6, "splitContainer6");
            this.splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            this.splitContainer6.Panel1.Controls.Add(this.referenceSample);
            // 
            // splitContainer6.Panel2
            // 
            this.splitContainer6.Panel2.Controls.Add(this.gbCriteria);
            // 
            // referenceSample
            // 
            this.referenceSample.Controls.Add(this.refSampleSplitContainer);
            resources.ApplyResources(this.referenceSample, "referenceSample");
            this.referenceSample.Name = "referenceSample";
            this.referenceSample.TabStop = false;
            // 
            // refSampleSplitContainer
            // 
            resources.ApplyResources(this.refSampleSplitContainer, "refSampleSplitContainer");
            this.refSampleSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.refSampleSplitContainer.Name = "refSampleSplitContainer";
            // 
            // refSampleSplitContainer.Panel1
            // 
            this.refSampleSplitContainer.Panel1.Controls.Add(this.labelRefSample);
            // 
            // refSampleSplitContainer.Panel2
            // 
            this.refSampleSplitContainer.Panel2.Controls.Add(this.refSampleListView);
            this.refSampleSplitContainer.TabStop = false;
            // 
            // labelRefSample
            // 
            resources.ApplyResources(this.labelRefSample, "labelRefSample");
            this.labelRefSample.Name = "labelRefSample";
            // 
            // refSampleListView
            // 
            this.refSampleListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSampleName,
            this.colDataFile});
            resources.ApplyResources(this.refSampleListView, "refSampleListView");
            this.refSampleListView.Name = "refSampleListView";
            this.refSampleListView.UseCompatibleStateImageBehavior = false;
            this.refSampleListView.View = System.Windows.Forms.View.Details;
            // 
            // colSampleName
            // 
            resources.ApplyResources(this.colSampleName, "colSampleName");
            // 
            // colDataFile
            // 
            resources.ApplyResources(this.colDataFile, "colDataFile");
            // 
            // gbCriteria
            // 
            this.gbCriteria.Controls.Add(this.criteriaSplitContainer);
            resources.ApplyResources(this.gbCriteria, "gbCriteria");
            this.gbCriteria.Name = "gbCriteria";
            this.gbCriteria.TabStop = false;
            // 
            // criteriaSplitContainer
            // 
            resources.ApplyResources(this.criteriaSplitContainer, "criteriaSplitContainer");
            this.criteriaSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.criteriaSplitContainer.Name = "criteriaSplitContainer";
            // 
            // criteriaSplitContainer.Panel1
            // 
            this.criteriaSplitContainer.Panel1.Controls.Add(this.labelCriteria);
            // 
            // criteriaSplitContainer.Panel2
            // 
            this.criteriaSplitContainer.Panel2.Controls.Add(this.lowerLimitNumControl);
            this.criteriaSplitContainer.Panel2.Controls.Add(this.label2);
            this.criteriaSplitContainer.Panel2.Controls.Add(this.label3);
            this.criteriaSplitContainer.Panel2.Controls.Add(this.upperLimitNumControl);
            this.criteriaSplitContainer.TabStop = false;
            // 
            // labelCriteria
            // 
            resources.ApplyResources(this.labelCriteria, "labelCriteria");
            this.labelCriteria.Name = "labelCriteria";
            // 
            // lowerLimitNumControl
            // 
            this.lowerLimitNumControl.DecimalPlaces = 1;
            resources.ApplyResources(this.lowerLimitNumControl, "lowerLimitNumControl");
            this.lowerLimitNumControl.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.lowerLimitNumControl.Name = "lowerLimitNumControl";
            this.lowerLimitNumControl.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // upperLimitNumControl
            // 
            this.upperLimitNumControl.DecimalPlaces = 1;
            resources.ApplyResources(this.upperLimitNumControl, "upperLimitNumControl");
            this.upperLimitNumControl.Maximum = new decimal(new int[] {
            -1530494976,
            232830,
            0,
            0});
            this.upperLimitNumControl.Name = "upperLimitNumControl";
            this.upperLimitNumControl.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // StabilityGraphSettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StabilityGraphSettingForm";
            this.Shown += new System.EventHandler(this.StabilityGraphSettingForm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBoxYAxisValue.ResumeLayout(false);
            this.splitContainer5.Panel1.ResumeLayout(false);
            this.splitContainer5.Panel1.PerformLayout();
            this.splitContainer5.Panel2.ResumeLayout(false);
            this.splitContainer5.ResumeLayout(false);
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel1.PerformLayout();
            this.splitContainer4.Panel2.ResumeLayout(false);
            this.splitContainer4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer6.Panel1.ResumeLayout(false);
            this.splitContainer6.Panel2.ResumeLayout(false);
            this.splitContainer6.ResumeLayout(false);
            this.referenceSample.ResumeLayout(false);
            this.refSampleSplitContainer.Panel1.ResumeLayout(false);
            this.refSampleSplitContainer.Panel1.PerformLayout();
            this.refSampleSplitContainer.Panel2.ResumeLayout(false);
            this.refSampleSplitContainer.ResumeLayout(false);
            this.gbCriteria.ResumeLayout(false);
            this.criteriaSplitContainer.Panel1.ResumeLayout(false);
            this.criteriaSplitContainer.Panel1.PerformLayout();
            this.criteriaSplitContainer.Panel2.ResumeLayout(false);
            this.criteriaSplitContainer.Panel2.PerformLayout();
            this.criteriaSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lowerLimitNumControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperLimitNumControl)).EndInit();
            this.ResumeLayout(false);

        }

        System.Windows.Forms.SplitContainer splitContainer1;
        System.Windows.Forms.Button okButton;
        System.Windows.Forms.Button cancelButton;
        System.Windows.Forms.SplitContainer splitContainer2;
        System.Windows.Forms.GroupBox groupBoxYAxisValue;
        System.Windows.Forms.SplitContainer splitContainer4;
        System.Windows.Forms.Label labelCompound;
        System.Windows.Forms.SplitContainer splitContainer3;
        System.Windows.Forms.SplitContainer splitContainer5;
        System.Windows.Forms.GroupBox groupBox1;
        System.Windows.Forms.RadioButton rbSampleName;
        System.Windows.Forms.RadioButton rbDataFileName;
        System.Windows.Forms.SplitContainer splitContainer6;
        System.Windows.Forms.GroupBox referenceSample;
        System.Windows.Forms.GroupBox gbCriteria;
        System.Windows.Forms.Label label2;
        /// <summary>
        /// Its Enabled state decides whether okButton_Click compares the two limits;
        /// CriteriaUpperLimit reads its Value.
        /// </summary>
        System.Windows.Forms.NumericUpDown upperLimitNumControl;
        System.Windows.Forms.NumericUpDown lowerLimitNumControl;
        System.Windows.Forms.Label label3;
        /// <summary>
        /// Panel1 holds the reference sample label and Panel2 holds the list; the code collapses
        /// Panel1 depending on the mode and the follow checkbox.
        /// </summary>
        System.Windows.Forms.SplitContainer refSampleSplitContainer;
        System.Windows.Forms.Label labelRefSample;
        System.Windows.Forms.SplitContainer criteriaSplitContainer;
        System.Windows.Forms.Label labelCriteria;
        /// <summary>
        /// Its Checked state, combined with m_qcCheckOn, picks the YAXisType and switches between
        /// the label layout and the input layout.
        /// </summary>
        System.Windows.Forms.CheckBox cboxFollowOutlierOrQC;
        System.Windows.Forms.Label labelYValue;
        /// <summary>
        /// This holds one row per batch row with a data file name, showing sample name and data
        /// file name; selection is single-row.
        /// </summary>
        System.Windows.Forms.ListView refSampleListView;
        System.Windows.Forms.ColumnHeader colSampleName;
        System.Windows.Forms.ColumnHeader colDataFile;
        /// <summary>
        /// In DropDownList style the user can only pick listed SampleTypeItem entries, never type
        /// free text.
        /// </summary>
        System.Windows.Forms.ComboBox comboSampleType;
        /// <summary>
        /// This is internal, so other classes in the assembly can reach the compound list directly.
        /// Its items are CompoundListItem values in m_compoundRows order.
        /// </summary>
        internal System.Windows.Forms.CheckedListBox compoundSelectBox;
        System.Windows.Forms.CheckBox cboxDisplayLegends;
        System.Windows.Forms.Label labelSampleType;



    }
}
