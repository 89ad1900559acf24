/*
 * Edits one report print parameter set through a Windows Forms panel: the printer name, print or
 * print preview, which results to include, and an optional limit on spectral peaks. Assigning
 * ParameterSets stores an original and a current IPSetReportCommand, then fills the controls from
 * the current set, marks changed controls and validates. Each user edit writes straight into the
 * current set and calls OnValueChange, which compares it with the original and sets a change icon
 * and tooltip naming the original value. PopulateUIControl picks a dialog flavor from the selected
 * report contents and uses it to show, hide, relabel and resize the contents group. Most handlers
 * dereference m_CurrentParamSet without a check, so ParameterSets must be assigned before the user
 * interacts with the control.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class PrintOptionsControl : BasePrintExportControl, IParamControl
    {
        #region Fields
        /// <summary>
        /// Gates the Trace.WriteLineIf calls in the interface methods at info level.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("PrintOptionsControl",
            "PrintOptionsControl debugging");
        private System.ComponentModel.IContainer components;
        #region UI elements
        private GroupBox m_destinationGroupBox;
        private Label label1;
        private ComboBox m_ReportDestPathCombo;
        private Label label2;
        private Panel m_SpectralPeaksLimitPanel;
        private TextBox m_SpectralPeakLimit;
        private RadioButton m_RadioButtonAllResults;
        private RadioButton m_RadioButtonHighlightedResults;
        private GroupBox m_contentsGroupBox;
        private RadioButton m_spectraLimitRadioBtn;
        #endregion

        /// <summary>
        /// Snapshot of the parameters as they were on entry; OnValueChange and
        /// GetOriginalValueString read it, and only the spectral-limit handler copies a value from
        /// it.
        /// </summary>
        private IPSetReportCommand m_OriginalParamSet;
        /// <summary>
        /// Working copy that every handler writes into; the UI is filled from it.
        /// </summary>
        private IPSetReportCommand m_CurrentParamSet;
        /// <summary>
        /// Set by PickDialogFlavor and read by PopulateUIControl to choose the layout.
        /// </summary>
        private PrintDialogFlavor m_dialogFlavor;
        /// <summary>
        /// Text of the results option that was checked when the UI was last filled. Both result
        /// radios share one parameter key, so OnValueChange compares radio text against this value
        /// instead of comparing parameters.
        /// </summary>
        private string m_lastResultOption;

        private CheckBox m_spectraLimitCheckBox;
        private Label m_perSpectrumLable;
        /// <summary>
        /// Lets PartialDataChangeEvent fire only once for keystrokes into a peak-limit box that
        /// shows no icon; it is cleared only when new parameter sets are assigned.
        /// </summary>
        private bool m_EventRaised=false;
        /// <summary>
        /// When false, OnValueChange returns at once, so no change icons or tooltips are set.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        private CheckBox m_PrintPreviewChkBox;
        /// <summary>
        /// Height of the contents box as laid out by the designer.
        /// </summary>
        private int m_contentsFullHeight;
        #endregion

        #region Constructors
        /// <summary>
        /// The order matters: the controls must exist before they are tagged and wired, and the
        /// full height must be read before PopulateUIControl resizes the contents box. m_PSets has
        /// a single slot, which the ParameterSets setter fills.
        /// </summary>
        public PrintOptionsControl()
        {
            InitializeComponent();
            AssociateControlsWithParameters();
            m_contentsFullHeight = m_contentsGroupBox.Height;

            this.m_PSets = new PSetReferences[1];
            // Mouse-downs on the destination box are passed to the base OnMouseDown handling.
            m_destinationGroupBox.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
        }
        #endregion Constructors
        
        #region Interface Implementation
        #region Methods
        /// <summary>
        /// Delegates to DoForcedValidation in the base class.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            this.DoForcedValidation();
        }

        /// <summary>
        /// The getter returns the one-slot array. The setter uses the first entry whose original
        /// and current sets are both IPSetReportCommand and ignores the rest. For example, with [A
        /// (not a report set), B (report sets)], B is used. A null value, or no matching entry,
        /// leaves the earlier sets and UI as they were.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        { 
            get 
            { 
                return m_PSets; 
            }
            set
            {
                if (value != null)
                {
                    IPSetReportCommand original = null;
                    IPSetReportCommand current = null;
                    foreach (PSetReferences pset in value)
                    {
                        original = pset.OriginalPSet as IPSetReportCommand;
                        if (original != null)
                        {
                            current = pset.CurrentPSet as IPSetReportCommand;
                            if (current != null)
                            {
                                m_OriginalParamSet = original;
                                m_CurrentParamSet = current;
                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                                // Cleared so the first keystroke after new sets arrive raises
                                // PartialDataChangeEvent again.
                                m_EventRaised = false;

                                InitUIControl();
                                break;
                            }
                        }
                    }
                }
            }
        }

        bool IParamControl.AreParameterSetsEqual() 
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreAllParameterSetsEqual(); 
        }

        /// <summary>
        /// The UI is refreshed only if the base class reports that it restored the defaults. It
        /// then runs the same populate, check and validate sequence as InitUIControl.
        /// </summary>
        void IParamControl.Default()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            if (this.SetParameterSetsToDefault())
            {
                this.PopulateUIControl();
                checkForChanges();
                this.ValidateCurrentParameterSet();
            }
        }

        /// <summary>
        /// m_ErrorInfo lives in the base class; ValidateCurrentParameterSet clears it when
        /// validation passes.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get
            {
                return m_ErrorInfo;
            }
        }

        bool IParamControl.IsCurrentSetValid() 
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            return this.AreCurrentSetsValid(); 
        }

        /// <summary>
        /// Follows the same pattern as Default, but uses ResetUIControl from the base class.
        /// </summary>
        void IParamControl.Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            if (this.ResetUIControl())
            {
                this.PopulateUIControl();
                checkForChanges();
                this.ValidateCurrentParameterSet();
            }
        }
        #endregion Methods

        #region Properties
        /// <summary>
        /// The single-set properties always throw NotSupportedException; callers must go through
        /// ParameterSets.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get{throw new System.NotSupportedException();}
            set{throw new System.NotSupportedException();}
        }

        IParameterSet IParamControl.OriginalParameterSet
        {
            get{throw new System.NotSupportedException();}
            set{throw new System.NotSupportedException();}
        }
        bool IParamControl.ShowErrorProviderIcons
        {
            get
            {
                return m_ShowErrorProviderIcons;
            }
            set
            {
                m_ShowErrorProviderIcons = value;
            }
        }
        #endregion Properties

        #region Events
        /// <summary>
        /// Raised asynchronously through EventHelper while the user types in the spectral peak
        /// limit box.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
        #endregion

        #endregion Interface Implementation
        #region privates
        /// <summary>
        /// Populating comes first so that checkForChanges reads controls that show the current set
        /// and a freshly set m_lastResultOption.
        /// </summary>
        private void InitUIControl()
        {
            this.PopulateUIControl();
            checkForChanges();
            this.ValidateCurrentParameterSet();
        }

        /// <summary>
        /// Each Tag holds a parameter key, and OnValueChange, GetOriginalValueString and
        /// PopulateUIControl index the parameter sets by Tag.ToString(). The two result radios
        /// share one key. The limit checkbox and the limit radio also share a key, and each flavor
        /// shows at most one of them.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // Put the key for the corresponding parameter in the control's Tag field.

            m_ReportDestPathCombo.Tag = Agilent.MassMelvavelmetry.DataAnalysis.PSetReportCommandBase.KeyDestinationPath;
            m_PrintPreviewChkBox.Tag = Agilent.MassMelvavelmetry.DataAnalysis.PSetReportCommandBase.KeyReportDestination;
            m_RadioButtonHighlightedResults.Tag = PSetReportCommandBase.KeyResultsToInclude;
            m_RadioButtonAllResults.Tag = PSetReportCommandBase.KeyResultsToInclude;
            m_SpectralPeakLimit.Tag = PSetReportCommandBase.KeySpectralPeakLimit;
            m_spectraLimitCheckBox.Tag = PSetReportCommandBase.KeyEnableSpectralPeakLimit;
            m_spectraLimitRadioBtn.Tag = PSetReportCommandBase.KeyEnableSpectralPeakLimit;


            m_ReportDestPathCombo.SelectedIndexChanged += new EventHandler(m_ReportDestPathCombo_SelectedIndexChanged);
            m_PrintPreviewChkBox.CheckedChanged += new EventHandler(m_PrintPreviewChkBox_CheckedChanged);
            m_RadioButtonHighlightedResults.CheckedChanged += new EventHandler(OnContentRadioButtonTypeChange);
            m_RadioButtonAllResults.CheckedChanged += new EventHandler(OnContentRadioButtonTypeChange);
            m_spectraLimitRadioBtn.CheckedChanged += new EventHandler(OnEnableSpectralLimitChanged);
            m_spectraLimitCheckBox.CheckedChanged += new EventHandler(OnEnableSpectralLimitChanged);
            // KeyPress fires only for typing, so the programmatic Text assignment in
            // PopulateUIControl does not raise the partial-data event.
            m_SpectralPeakLimit.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            // The typed limit is committed to the current set only when the box validates.
            m_SpectralPeakLimit.Validating += new System.ComponentModel.CancelEventHandler(m_SpectralPeakLimit_Validating);
            // Disabling the limit box clears its icons; enabling it recomputes its change marker.
            m_SpectralPeakLimit.EnabledChanged += new EventHandler(OnControlEnableChanged);

            m_Timer.Tick += new EventHandler(m_Timer_Tick);
            m_SpectralPeaksLimitPanel.MouseDown += new MouseEventHandler(OnMouseDownOnGroupBox);
            
            this.DisplaySettingsChangeEvent += new DisplaySettingsChangedEventHandler(PrintOptionsControl_DisplaySettingsChangeEvent);
        }

        /// <summary>
        /// UIControlUtilities.AssignValueToParameter parses the text into the current set, updates
        /// the icon providers and may cancel the event. The change marker is refreshed only when it
        /// returns true.
        /// </summary>
        void m_SpectralPeakLimit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (UIControlUtilities.AssignValueToParameter(sender
                                                        , m_CurrentParamSet, m_WarningProvider, m_Timer
                                                        , m_ChangeProvider, m_ErrorProvider , m_ErrorInfo
                                                        , e, m_ToolTip))
            {
                OnValueChange(sender);
            }

        }

        /// <summary>
        /// If the box shows an error or warning icon, every keystroke clears the icons and raises
        /// the event. If it shows neither, only the first keystroke raises the event until
        /// m_EventRaised is cleared.
        /// </summary>
        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;

            if (m_ErrorProvider.GetError(control) != string.Empty || 
                m_WarningProvider.GetError(control) != string.Empty)
            {
                    this.ClearIcons(control);
                    EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            }
            else
            {
                if (!m_EventRaised)
                {
                    EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
                    m_EventRaised = true;
                }
            }
        }

        private void PrintOptionsControl_DisplaySettingsChangeEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With the DropDownList style, Text is the selected item. InitPrinterCombo also triggers
        /// this handler when it sets SelectedIndex, which writes back the same path it selected.
        /// </summary>
        private void m_ReportDestPathCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_CurrentParamSet != null)
            {
                m_CurrentParamSet.DestinationPath = m_ReportDestPathCombo.Text;
                OnValueChange(sender);
            }
        }

        /// <summary>
        /// PopulateUIControl setting Checked also lands here. Checked maps to PrintPreview and
        /// unchecked maps to Print.
        /// </summary>
        private void m_PrintPreviewChkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (m_CurrentParamSet != null)
            {
                if (m_PrintPreviewChkBox.Checked)
                {
                    m_CurrentParamSet.SelectedDestination = ReportDestination.PrintPreview;
                }
                else
                {
                    m_CurrentParamSet.SelectedDestination = ReportDestination.Print;
                }
                OnValueChange(sender);
            }
        }

        /// <summary>
        /// Maps the selected contents to a layout. Any value not listed falls to PrintPlain, which
        /// hides the contents group.
        /// </summary>
        private void PickDialogFlavor()
        {
            switch(m_CurrentParamSet.SelectedContents)
            {
                case ReportContents.AnalRslt: 
                    m_dialogFlavor = PrintDialogFlavor.PrintAnalysisReport;
                    break;
                case ReportContents.Chroms: 
                    m_dialogFlavor = PrintDialogFlavor.PrintChromatograms;
                    break;
                case ReportContents.CmpdBinary: 
                case ReportContents.CmpdText: 
                case ReportContents.MassSpectra:
                case ReportContents.XICs:
                    m_dialogFlavor = PrintDialogFlavor.PrintSpectra;
                    break;
                case ReportContents.MtdCalibCurve: 
                case ReportContents.MtdData: 
                    m_dialogFlavor = PrintDialogFlavor.PrintMethodReport;
                    break;
                case ReportContents.Cmpd:
                    m_dialogFlavor = PrintDialogFlavor.PrintCompoundTable;
                    break;
                case ReportContents.ChromPeak:
                    m_dialogFlavor = PrintDialogFlavor.PrintChromPeakTable;
                    break;
                case ReportContents.SpectralPeak:
                    m_dialogFlavor = PrintDialogFlavor.PrintSpectralPeakTable;
                    break;
                default:
                    m_dialogFlavor = PrintDialogFlavor.PrintPlain;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the list with the default-printer resource entry at index 0. A saved path that
        /// differs from it is added at index 1 and selected; for example, a path "X" gives
        /// [default, X] with index 1 selected.
        /// </summary>
        private void InitPrinterCombo()
        {
            m_ReportDestPathCombo.Items.Clear();
            m_ReportDestPathCombo.Items.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.DefaultPrinter);
            if (m_CurrentParamSet.DestinationPath != Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.DefaultPrinter)
            {
                m_ReportDestPathCombo.Items.Add(m_CurrentParamSet.DestinationPath);
                m_ReportDestPathCombo.SelectedIndex = 1;
            }
            else
            {
                m_ReportDestPathCombo.SelectedIndex = 0;
            }
        }

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

        /// <summary>
        /// Fills every control from the current set and lays out the contents group for the current
        /// flavor.
        /// </summary>
        private void PopulateUIControl()
        {
            PickDialogFlavor();
            InitPrinterCombo();
            m_PrintPreviewChkBox.Checked = m_CurrentParamSet.SelectedDestination == ReportDestination.PrintPreview;
            // The preview box is shown only when its parameter reports Applicable.
            m_PrintPreviewChkBox.Visible = m_CurrentParamSet[m_PrintPreviewChkBox.Tag.ToString()].Applicable;
            // Both radios resolve to the same parameter. If its value is neither
            // HighlightedResults nor AllResults, the radio states are left unchanged.
            IEnumParameter<ContentToInclude> p = m_CurrentParamSet[m_RadioButtonHighlightedResults.Tag.ToString()] as IEnumParameter<ContentToInclude>;
            if (p.Value == ContentToInclude.HighlightedResults)
            {
                m_RadioButtonHighlightedResults.Checked = true;
                m_RadioButtonAllResults.Checked = false;
            }
            else
            {
                p = m_CurrentParamSet[m_RadioButtonAllResults.Tag.ToString()] as IEnumParameter<ContentToInclude>;
                if (p.Value == ContentToInclude.AllResults)
                {
                    m_RadioButtonHighlightedResults.Checked = false;
                    m_RadioButtonAllResults.Checked = true;
                }
            }

            // Measured before anything moves, so the existing gap between the two boxes is kept
            // after the contents box is resized.
            int bottomGap = m_destinationGroupBox.Top - m_contentsGroupBox.Bottom;

            switch (this.m_dialogFlavor)
            {
                // The contents group is hidden and the destination box stays where it is.
                case PrintDialogFlavor.PrintMethodReport:
                case PrintDialogFlavor.PrintPlain:
                    m_contentsGroupBox.Visible = false;
                    break;

                // The analysis report uses the checkbox form of the limit, with the panel placed
                // directly below the checkbox. The group height is not changed.
                case PrintDialogFlavor.PrintAnalysisReport:
                    m_contentsGroupBox.Visible = true;
                    m_spectraLimitRadioBtn.Visible = false; 
                    m_spectraLimitRadioBtn.Enabled = false;
                    m_spectraLimitCheckBox.Visible = true;
                    m_spectraLimitCheckBox.Enabled = true;
                    m_SpectralPeaksLimitPanel.Visible = true;
                    m_SpectralPeaksLimitPanel.Top = m_spectraLimitCheckBox.Bottom;
                    m_perSpectrumLable.Visible = true;
                    m_RadioButtonAllResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.AllResults;
                    m_RadioButtonHighlightedResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.HighlightedResults;
                    m_spectraLimitCheckBox.Checked = m_CurrentParamSet.EnableSpectralPeakLimit;
                    m_SpectralPeaksLimitPanel.Enabled = m_CurrentParamSet.EnableSpectralPeakLimit;
                    break;
               
                case PrintDialogFlavor.PrintChromatograms:
                    m_contentsGroupBox.Visible = true;
                    m_spectraLimitRadioBtn.Visible = false;
                    m_spectraLimitRadioBtn.Enabled = false;
                    m_spectraLimitCheckBox.Visible = false;
                    m_spectraLimitCheckBox.Enabled = false;
                    m_SpectralPeaksLimitPanel.Visible = false;
                    m_RadioButtonAllResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.AllChromatograms;
                    m_RadioButtonHighlightedResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.HighlightedChromatograms;
                    // The box shrinks from the designer height by the limit radio's bottom edge.
                    // For example, 148 − 82 = 66, and the destination box then sits at 66 plus the
                    // gap.
                    m_contentsGroupBox.Height = m_contentsFullHeight - m_spectraLimitRadioBtn.Bottom;
                    m_destinationGroupBox.Top = m_contentsGroupBox.Bottom + bottomGap;
                    
                    break;

                case PrintDialogFlavor.PrintChromPeakTable:
                    m_contentsGroupBox.Visible = true;
                    m_spectraLimitRadioBtn.Visible = false;
                    m_spectraLimitRadioBtn.Enabled = false;
                    m_spectraLimitCheckBox.Visible = false;
                    m_spectraLimitCheckBox.Enabled = false;
                    m_SpectralPeaksLimitPanel.Visible = false;
                    m_RadioButtonAllResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.AllPeaks;
                    m_RadioButtonHighlightedResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.HighlightedPeaks;
                    m_contentsGroupBox.Height = m_contentsFullHeight - m_spectraLimitRadioBtn.Bottom;
                    m_destinationGroupBox.Top = m_contentsGroupBox.Bottom + bottomGap;
                    
                    break;

                case PrintDialogFlavor.PrintCompoundTable:
                    m_contentsGroupBox.Visible = true;
                    m_spectraLimitRadioBtn.Visible = false;
                    m_spectraLimitRadioBtn.Enabled = false;
                    m_spectraLimitCheckBox.Visible = false;
                    m_spectraLimitCheckBox.Enabled = false;
                    m_SpectralPeaksLimitPanel.Visible = false;
                    m_RadioButtonAllResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.AllRows;
                    m_RadioButtonHighlightedResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.HighlightedRows;
                    m_contentsGroupBox.Height = m_contentsFullHeight - m_spectraLimitRadioBtn.Bottom;
                    m_destinationGroupBox.Top = m_contentsGroupBox.Bottom + bottomGap;

                    break;

                case PrintDialogFlavor.PrintSpectra:
                    m_contentsGroupBox.Visible = true;
                    m_spectraLimitRadioBtn.Visible = false;
                    m_spectraLimitRadioBtn.Enabled = false;
                    m_spectraLimitCheckBox.Visible = false;
                    m_spectraLimitCheckBox.Enabled = false;
                    m_SpectralPeaksLimitPanel.Visible = false;
                    m_RadioButtonAllResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.AllSpectra;
                    m_RadioButtonHighlightedResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.HighlightedSpectra;
                    m_contentsGroupBox.Height = m_contentsFullHeight - m_spectraLimitRadioBtn.Bottom;
                    m_destinationGroupBox.Top = m_contentsGroupBox.Bottom + bottomGap;

                    break;

                case PrintDialogFlavor.PrintSpectralPeakTable:
                    m_contentsGroupBox.Visible = true;
                    m_spectraLimitRadioBtn.Visible = true; 
                    m_spectraLimitRadioBtn.Enabled = true;
                    m_spectraLimitCheckBox.Visible = false;
                    m_spectraLimitCheckBox.Enabled = false; 
                    m_SpectralPeaksLimitPanel.Visible = true;
                    m_SpectralPeaksLimitPanel.Top = m_spectraLimitRadioBtn.Bottom;
                    // Shrinking by (Height − panel bottom − gap) leaves Height equal to the panel
                    // bottom plus the gap. For example, a panel bottom of 112 with a gap of 2
                    // gives a height of 114.
                    m_contentsGroupBox.Height -= (m_contentsGroupBox.Height - m_SpectralPeaksLimitPanel.Bottom - bottomGap);
                    m_destinationGroupBox.Top = m_contentsGroupBox.Bottom + bottomGap;
                    m_perSpectrumLable.Visible = false;
                    m_RadioButtonAllResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.AllPeaks;
                    m_RadioButtonHighlightedResults.Text = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.HighlightedPeaks;
                    m_spectraLimitRadioBtn.Checked = m_CurrentParamSet.EnableSpectralPeakLimit;
                    m_SpectralPeaksLimitPanel.Enabled = m_CurrentParamSet.EnableSpectralPeakLimit;
                    // When the limit is enabled, the limit radio is the option shown as chosen, so
                    // neither result radio stays checked.
                    if (m_CurrentParamSet.EnableSpectralPeakLimit)
                    {
                        m_RadioButtonAllResults.Checked = false;
                        m_RadioButtonHighlightedResults.Checked = false;
                    }
                    break;               

                default:
                    break;
            }

            
            
            // The limit text is refreshed for every flavor, even when its panel is hidden.
            m_SpectralPeakLimit.Text = m_CurrentParamSet.SpectralPeakLimit.ToString();

            // Read after the flavor has set the radio labels, so the stored text matches what
            // OnValueChange will compare.
            if (m_RadioButtonAllResults.Checked)
            {
                m_lastResultOption = m_RadioButtonAllResults.Text;
            }
            else if (m_RadioButtonHighlightedResults.Checked)
            {
                m_lastResultOption = m_RadioButtonHighlightedResults.Text;
            }
            else if (m_dialogFlavor == PrintDialogFlavor.PrintSpectralPeakTable && m_spectraLimitRadioBtn.Checked)
            {
                m_lastResultOption = m_spectraLimitRadioBtn.Text;
            }
            
        }

        /// <summary>
        /// Serves both the limit radio and the limit checkbox. Events from a hidden control return
        /// early, so only the control visible in this flavor writes the flag.
        /// </summary>
        private void OnEnableSpectralLimitChanged(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            CheckBox checkBox = sender as CheckBox;

            bool enableChecked;
            if (radio != null)
            {
                if (!radio.Visible)
                    return;
                if (radio.Checked)
                {
                    enableChecked = true;

                    UIControlUtilities.ClearIcons(m_RadioButtonHighlightedResults, m_ErrorProvider,
                                                    m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    UIControlUtilities.ClearIcons(m_RadioButtonAllResults, m_ErrorProvider,
                                                    m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    // Picking the limit option clears the result-radio icons and restores
                    // ResultsToInclude to its original value, so that parameter does not register
                    // as changed.
                    m_CurrentParamSet.ResultsToInclude = m_OriginalParamSet.ResultsToInclude;
                }
                else // radio is unchecked.
                    enableChecked = false;
            }
            else if (checkBox != null)
            {
                if (!checkBox.Visible)
                    return;
                if (checkBox.Checked)
                    enableChecked = true;
                else
                    enableChecked = false;
            }
            else 
            {
                // Any sender other than a RadioButton or a CheckBox is rejected.
                throw new ArgumentException("unknown sender");
            }
            // Writes the flag through the parameter indexer, then enables or disables the limit
            // panel to match.
            BoolParameter p = m_CurrentParamSet[PSetReportCommandBase.KeyEnableSpectralPeakLimit] as BoolParameter;
            p.Value = enableChecked;
            m_SpectralPeaksLimitPanel.Enabled = enableChecked;
            OnValueChange(sender);

        }

        /// <summary>
        /// Fires for both the radio being unchecked and the one being checked; only the checked one
        /// acts. It clears icons on all three options before writing the new enum value, so at most
        /// one option ends up marked.
        /// </summary>
        private void OnContentRadioButtonTypeChange(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            if (radio.Checked)
            {
                UIControlUtilities.ClearIcons(m_RadioButtonHighlightedResults, m_ErrorProvider, 
                                                m_ChangeProvider, m_WarningProvider, m_ToolTip);
                UIControlUtilities.ClearIcons(m_RadioButtonAllResults, m_ErrorProvider,
                                                m_ChangeProvider, m_WarningProvider, m_ToolTip);
                UIControlUtilities.ClearIcons(m_spectraLimitRadioBtn, m_ErrorProvider,
                                                m_ChangeProvider, m_WarningProvider, m_ToolTip);
                if (radio == m_RadioButtonHighlightedResults)
                {
                    IEnumParameter<ContentToInclude> r = 
                        m_CurrentParamSet[radio.Tag.ToString()] as IEnumParameter<ContentToInclude>;
                    r.Value = ContentToInclude.HighlightedResults;
                }
                else if (radio == m_RadioButtonAllResults)
                {
                    IEnumParameter<ContentToInclude> r = 
                        m_CurrentParamSet[radio.Tag.ToString()] as IEnumParameter<ContentToInclude>;
                    r.Value = ContentToInclude.AllResults;
                }

                OnValueChange(sender);
            }
        }

        /// <summary>
        /// Radios are marked changed when they are checked and their text differs from
        /// m_lastResultOption; unchecked radios are never marked. Other controls compare the
        /// current parameter with the original one by Tag key using Equals. For example, if "All
        /// results" was stored and the user checks the highlighted radio, that radio gets a change
        /// icon naming "All results".
        /// </summary>
        private void OnValueChange(object sender)
        {
            // Following code required to avoid circular references
            // May not be needed if the update order is changed in all
            // parameter controls.
            if (this.m_ShowErrorProviderIcons == false)
                return;

            Control control = sender as Control;
            if (control != null)
            {
                // A control with a null or empty Tag has no parameter to compare, so its change
                // icon and tooltip are cleared.
                if (control.Tag != null && control.Tag.ToString() != "")
                {
                    bool valueChanged = false;
                    if (control is RadioButton)
                    {
                        RadioButton rbtn = control as RadioButton;
                        if (rbtn.Text != this.m_lastResultOption && rbtn.Checked)
                            valueChanged = true;
                        else
                            valueChanged = false;
                    }
                    else if (!m_CurrentParamSet[control.Tag.ToString()].Equals(this.m_OriginalParamSet[control.Tag.ToString()]))
                    {
                        valueChanged = true;
                    }
                    else // values are equal.
                        valueChanged = false;
                    if (valueChanged == false)
                    {
                        m_ChangeProvider.SetError(control, "");
                        UIControlUtilities.SetToolTip(this.m_ToolTip, control, "");
                    }
                    else
                    {
                        // Error and warning icons are cleared before the change icon is set, so
                        // only one kind shows at a time.
                        UIControlUtilities.ClearIcons(control, m_ErrorProvider,
                                                        m_ChangeProvider, m_WarningProvider, m_ToolTip);
                        string val = string.Format(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.ValueChangedOriginalValue_0, GetOriginalValueString(control));
                        m_ChangeProvider.SetError(control, val);
                        UIControlUtilities.SetToolTip(this.m_ToolTip, control, val);
                    }
                }
                else
                {
                    m_ChangeProvider.SetError(control, "");
                    UIControlUtilities.SetToolTip(this.m_ToolTip, control, "");
                }
            }
        }

        /// <summary>
        /// A checkbox is asked only after it has been marked changed, so its original state is the
        /// opposite of its current one: if it is checked now, "Unchecked" is returned. Radios
        /// return the stored option text, and all other controls return the original parameter's
        /// ValueString.
        /// </summary>
        private string GetOriginalValueString(Control eventControl)
        {
            string originalValue = "";
            if (eventControl is CheckBox)
            {
                if ((eventControl as CheckBox).Checked)
                    originalValue = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.Unchecked;
                else
                    originalValue = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.Checked;
            }
            else if (eventControl is RadioButton)
            {
                originalValue = this.m_lastResultOption;
            }
            else
            {
                IParameter op = this.m_OriginalParamSet[eventControl.Tag.ToString()];
                originalValue = op.ValueString;
            }
            return originalValue;
        }

        /// <summary>
        /// m_ErrorInfo is cleared only when Validate returns true; on failure it is left as it was.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
            if (this.m_CurrentParamSet != null)
            {
                if (this.m_CurrentParamSet.Validate())
                    this.m_ErrorInfo = "";
            }
        }

        private void OnCheckboxChange(object sender, EventArgs e)
        {
            if (this.m_CurrentParamSet != null)
            {
                CheckBox cb = sender as CheckBox;
                if (cb != null)
                {
                    IBoolParameter param = this.m_CurrentParamSet[cb.Tag.ToString()] as IBoolParameter;
                    param.Value = cb.Checked;
                    OnValueChange(sender);
                }
            }
        }

        /// <summary>
        /// One tick stops and disables the timer, so it fires at most once per start.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            m_Timer.Stop();
            m_Timer.Enabled = false;
        }

        /// <summary>
        /// Recomputes change markers for these four controls only. It relies on m_lastResultOption
        /// having been set by PopulateUIControl.
        /// </summary>
        private void checkForChanges()
        {
            OnValueChange(m_PrintPreviewChkBox);
            OnValueChange(m_RadioButtonHighlightedResults);
            OnValueChange(m_RadioButtonAllResults);
            OnValueChange(m_SpectralPeakLimit);
        }

        private void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The control is taken from the sender, so the same handler works for any control it is
        /// attached to.
        /// </summary>
        private void OnControlEnableChanged(object sender, EventArgs e)
        {
            Control enabledControl = sender as Control;
            if (enabledControl != null)
            {
                if (!enabledControl.Enabled)
                {
                    this.ClearIcons(enabledControl);
                }
                else
                {
                    this.OnValueChange(enabledControl);
                }
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opening the list rebuilds it, then appends each installed printer that is not already
        /// present. If enumerating printers throws, only the default entry is left and selected,
        /// and the error is traced and ignored.
        /// </summary>
        private void ReportDestPathCombo_DropDown(object sender, EventArgs e)
        {
            InitPrinterCombo();

            PrinterSettings.StringCollection printers;
            try 
            {
                printers = PrinterSettings.InstalledPrinters;
            } 
            catch (Exception x)
            {
                m_ReportDestPathCombo.Items.Clear();
                m_ReportDestPathCombo.Items.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.DefaultPrinter);
                m_ReportDestPathCombo.SelectedIndex = 0;
                Trace.WriteLine("Ignoring exception while getting installed printers " + x.Message);
                return;
            }

            bool currentPrinterInstalled = false;
            foreach (string s in printers)
            {
                if (!m_ReportDestPathCombo.Items.Contains(s))
                {
                    m_ReportDestPathCombo.Items.Add(s);
                }
                if (this.m_CurrentParamSet.DestinationPath == s)
                {
                    currentPrinterInstalled = true;
                }
            }

            // remove currentpath if it is not installed anymore.
            if (!currentPrinterInstalled && 
                this.m_CurrentParamSet.DestinationPath != Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.DefaultPrinter)
            {
                m_ReportDestPathCombo.Items.Remove(this.m_CurrentParamSet.DestinationPath);
                m_ReportDestPathCombo.SelectedIndex = 0;
            }
        }
        #endregion privates
        #region IDisposable implementations
        /// <summary>
        /// Disposes the designer container and then lets the base class dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region CodeGenerated
        /// <summary>
        /// Designer layout: the contents box sits at y 0 with height 148 and the destination box at
        /// y 150; the limit panel starts hidden. BeginInit and EndInit bracket setup of the three
        /// icon providers inherited from the base class.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_destinationGroupBox = new System.Windows.Forms.GroupBox();
            this.m_PrintPreviewChkBox = new System.Windows.Forms.CheckBox();
            this.m_ReportDestPathCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_RadioButtonAllResults = new System.Windows.Forms.RadioButton();
            this.m_RadioButtonHighlightedResults = new System.Windows.Forms.RadioButton();
            this.m_SpectralPeaksLimitPanel = new System.Windows.Forms.Panel();
            this.m_perSpectrumLable = new System.Windows.Forms.Label();
            this.m_SpectralPeakLimit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_contentsGroupBox = new System.Windows.Forms.GroupBox();
            this.m_spectraLimitCheckBox = new System.Windows.Forms.CheckBox();
            this.m_spectraLimitRadioBtn = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_destinationGroupBox.SuspendLayout();
            this.m_SpectralPeaksLimitPanel.SuspendLayout();
            this.m_contentsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_destinationGroupBox
            // 
            this.m_destinationGroupBox.Controls.Add(this.m_PrintPreviewChkBox);
            this.m_destinationGroupBox.Controls.Add(this.m_ReportDestPathCombo);
            this.m_destinationGroupBox.Controls.Add(this.label1);
            this.m_destinationGroupBox.Location = new System.Drawing.Point(5, 150);
            this.m_destinationGroupBox.Name = "m_destinationGroupBox";
            this.m_destinationGroupBox.Size = new System.Drawing.Size(379, 76);
            this.m_destinationGroupBox.TabIndex = 1;
            this.m_destinationGroupBox.TabStop = false;
            this.m_destinationGroupBox.Text = "Report destination";
            // 
            // m_PrintPreviewChkBox
            // 
            this.m_PrintPreviewChkBox.AutoSize = true;
            this.m_PrintPreviewChkBox.Location = new System.Drawing.Point(11, 51);
            this.m_PrintPreviewChkBox.Name = "m_PrintPreviewChkBox";
            this.m_PrintPreviewChkBox.Size = new System.Drawing.Size(87, 17);
            this.m_PrintPreviewChkBox.TabIndex = 2;
            this.m_PrintPreviewChkBox.Text = "Print preview";
            this.m_PrintPreviewChkBox.UseVisualStyleBackColor = true;
            // 
            // m_ReportDestPathCombo
            // 
            this.m_ReportDestPathCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ReportDestPathCombo.FormattingEnabled = true;
            this.m_ReportDestPathCombo.Location = new System.Drawing.Point(103, 21);
            this.m_ReportDestPathCombo.Name = "m_ReportDestPathCombo";
            this.m_ReportDestPathCombo.Size = new System.Drawing.Size(257, 21);
            this.m_ReportDestPathCombo.TabIndex = 1;
            this.m_ReportDestPathCombo.DropDown += new System.EventHandler(this.ReportDestPathCombo_DropDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printer name:";
            // 
            // m_RadioButtonAllResults
            // 
            this.m_RadioButtonAllResults.AutoSize = true;
            this.m_RadioButtonAllResults.Location = new System.Drawing.Point(8, 19);
            this.m_RadioButtonAllResults.Name = "m_RadioButtonAllResults";
            this.m_RadioButtonAllResults.Size = new System.Drawing.Size(69, 17);
            this.m_RadioButtonAllResults.TabIndex = 0;
            this.m_RadioButtonAllResults.TabStop = true;
            this.m_RadioButtonAllResults.Text = "All results";
            this.m_RadioButtonAllResults.UseVisualStyleBackColor = true;
            // 
            // m_RadioButtonHighlightedResults
            // 
            this.m_RadioButtonHighlightedResults.AutoSize = true;
            this.m_RadioButtonHighlightedResults.Location = new System.Drawing.Point(8, 42);
            this.m_RadioButtonHighlightedResults.Name = "m_RadioButtonHighlightedResults";
            this.m_RadioButtonHighlightedResults.Size = new System.Drawing.Size(133, 17);
            this.m_RadioButtonHighlightedResults.TabIndex = 1;
            this.m_RadioButtonHighlightedResults.TabStop = true;
            this.m_RadioButtonHighlightedResults.Text = "Only highlighted results";
            this.m_RadioButtonHighlightedResults.UseVisualStyleBackColor = true;
            // 
            // m_SpectralPeaksLimitPanel
            // 
            this.m_SpectralPeaksLimitPanel.Controls.Add(this.m_perSpectrumLable);
            this.m_SpectralPeaksLimitPanel.Controls.Add(this.m_SpectralPeakLimit);
            this.m_SpectralPeaksLimitPanel.Controls.Add(this.label2);
            this.m_SpectralPeaksLimitPanel.Location = new System.Drawing.Point(29, 110);
            this.m_SpectralPeaksLimitPanel.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.m_SpectralPeaksLimitPanel.Name = "m_SpectralPeaksLimitPanel";
            this.m_SpectralPeaksLimitPanel.Size = new System.Drawing.Size(235, 30);
            this.m_SpectralPeaksLimitPanel.TabIndex = 4;
            this.m_SpectralPeaksLimitPanel.Visible = false;
            // 
            // m_perSpectrumLable
            // 
            this.m_perSpectrumLable.AutoSize = true;
            this.m_perSpectrumLable.Location = new System.Drawing.Point(156, 7);
            this.m_perSpectrumLable.Name = "m_perSpectrumLable";
            this.m_perSpectrumLable.Size = new System.Drawing.Size(68, 13);
            this.m_perSpectrumLable.TabIndex = 8;
            this.m_perSpectrumLable.Text = "per spectrum";
            // 
            // m_SpectralPeakLimit
            // 
            this.m_SpectralPeakLimit.Location = new System.Drawing.Point(0, 4);
            this.m_SpectralPeakLimit.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.m_SpectralPeakLimit.Name = "m_SpectralPeakLimit";
            this.m_SpectralPeakLimit.Size = new System.Drawing.Size(35, 20);
            this.m_SpectralPeakLimit.TabIndex = 0;
            this.m_SpectralPeakLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(50, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "most abundant peaks";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // m_contentsGroupBox
            // 
            this.m_contentsGroupBox.Controls.Add(this.m_spectraLimitCheckBox);
            this.m_contentsGroupBox.Controls.Add(this.m_spectraLimitRadioBtn);
            this.m_contentsGroupBox.Controls.Add(this.m_RadioButtonAllResults);
            this.m_contentsGroupBox.Controls.Add(this.m_RadioButtonHighlightedResults);
            this.m_contentsGroupBox.Controls.Add(this.m_SpectralPeaksLimitPanel);
            this.m_contentsGroupBox.Location = new System.Drawing.Point(5, 0);
            this.m_contentsGroupBox.Name = "m_contentsGroupBox";
            this.m_contentsGroupBox.Size = new System.Drawing.Size(379, 148);
            this.m_contentsGroupBox.TabIndex = 0;
            this.m_contentsGroupBox.TabStop = false;
            this.m_contentsGroupBox.Text = "Report contents";
            // 
            // m_spectraLimitCheckBox
            // 
            this.m_spectraLimitCheckBox.AutoSize = true;
            this.m_spectraLimitCheckBox.Location = new System.Drawing.Point(8, 89);
            this.m_spectraLimitCheckBox.Name = "m_spectraLimitCheckBox";
            this.m_spectraLimitCheckBox.Size = new System.Drawing.Size(134, 17);
            this.m_spectraLimitCheckBox.TabIndex = 3;
            this.m_spectraLimitCheckBox.Text = "Limit spectral peaks to ";
            this.m_spectraLimitCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_spectraLimitRadioBtn
            // 
            this.m_spectraLimitRadioBtn.AutoSize = true;
            this.m_spectraLimitRadioBtn.Location = new System.Drawing.Point(8, 65);
            this.m_spectraLimitRadioBtn.Name = "m_spectraLimitRadioBtn";
            this.m_spectraLimitRadioBtn.Size = new System.Drawing.Size(90, 17);
            this.m_spectraLimitRadioBtn.TabIndex = 2;
            this.m_spectraLimitRadioBtn.TabStop = true;
            this.m_spectraLimitRadioBtn.Text = "Limited peaks";
            this.m_spectraLimitRadioBtn.UseVisualStyleBackColor = true;
            // 
            // PrintOptionsControl
            // 
            this.Controls.Add(this.m_contentsGroupBox);
            this.Controls.Add(this.m_destinationGroupBox);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "PrintOptionsControl";
            this.Size = new System.Drawing.Size(389, 231);
            this.Controls.SetChildIndex(this.m_destinationGroupBox, 0);
            this.Controls.SetChildIndex(this.m_contentsGroupBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_destinationGroupBox.ResumeLayout(false);
            this.m_destinationGroupBox.PerformLayout();
            this.m_SpectralPeaksLimitPanel.ResumeLayout(false);
            this.m_SpectralPeaksLimitPanel.PerformLayout();
            this.m_contentsGroupBox.ResumeLayout(false);
            this.m_contentsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion CodeGenerated

    }
}
