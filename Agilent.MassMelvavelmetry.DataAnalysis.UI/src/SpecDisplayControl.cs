/*
 * Edits six display parameter sets (units, precision, pane counts, MS annotation, peak labels and
 * line definitions) through a Windows Forms control that implements IParamControl. A host assigns
 * ParameterSets. The setter matches each original/current pair by type, keeps it in a field and in
 * a fixed slot of m_PSets, and once all six originals are known, PopulateUIControl copies the
 * current values into the controls before the change check and validation run. Default and Reset
 * follow the same sequence: repopulate, check for changes, clear error states, validate. Control
 * event handlers are detached while the controls are filled, so values set in code never reach
 * them, and are reattached at the end.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;

#region Using Directives

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;

#endregion



namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Summary description for SpecDisplayControl.
    /// </summary>
    public partial class SpecDisplayControl : BaseUIParamControl, IParamControl
    {
        #region Private Constants Declarations

        /// <summary>
        /// Message stating the same 0..20 integer limit that PopulateUIControl applies to both
        /// precision up-downs when the stored value lies inside it.
        /// </summary>
        private const string m_PrecDigitLimitStr = "Value must be an integer >=0 and <=20";

        #endregion
        #region Private Members Declaration
        /// <summary>
        /// Each Original/Current pair below is filled only by the ParameterSets setter, and only
        /// when both members of a reference have the same set type. The Current member is what
        /// PopulateUIControl reads after a load, Default or Reset.
        /// </summary>
        private IPSetUnits m_OriginalUnits;
        private IPSetUnits m_CurrentUnits;
        private PSetPrecision m_OriginalPrecision;
        private PSetPrecision m_CurrentPrecision;
        private PSetPaneCount m_OriginalPaneCount;
        private PSetPaneCount m_CurrentPaneCount;
        private PSetMSAnnotation m_OriginalMSAnnotation;
        private PSetMSAnnotation m_CurrentMSAnnotation;
        private PSetMsPeakLabel m_OriginalPeakLabel;
        private PSetMsPeakLabel m_CurrentPeakLabel;
        private PSetLineDefinitions m_OriginalLineDefinition;
        private PSetLineDefinitions m_CurrentLineDefinition;
        /// <summary>
        /// Four tooltip managers, all created with balloon display style in the constructor.
        /// </summary>
        private UltraToolTipManager m_ToolTipPrecValue;
        private UltraToolTipManager m_ToolTipPrecMassValue;
        private UltraToolTipManager m_ToolTipPanesPrev;
        private UltraToolTipManager m_ToolTipPanesRes;
        /// <summary>
        /// Starts true and is only stored and returned through
        /// IParamControl.ShowErrorProviderIcons.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;
        /// <summary>
        /// Cleared after each complete ParameterSets load has populated and validated the controls.
        /// </summary>
        private bool m_EventRaised = false;

        #endregion

        #region Designer Members Declaration

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox m_ComboSecPeakLbl;
        private System.Windows.Forms.ComboBox m_ComboPriPeakLbl;
        private System.Windows.Forms.Label m_LabelPkLbl;
        private System.Windows.Forms.NumericUpDown m_UpDownPanesPreview;
        private System.Windows.Forms.Label M_LabelPanes;
        private System.Windows.Forms.NumericUpDown m_UpDownPrecValue;
        private System.Windows.Forms.Label m_LabelPrec;
        private System.Windows.Forms.NumericUpDown m_UpDownPanesResults;
        private System.Windows.Forms.Label m_LabelResults;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label m_LabelPlotLines;
        private System.Windows.Forms.ComboBox m_ComboPlotLines;
        private System.Windows.Forms.GroupBox groupBox4;
        private ColorComboBox m_ColorCmbMSSelectedIon;
        private System.Windows.Forms.CheckBox m_chkBoxMSSelectedIon;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox m_chkBoxMSMSPrecursorIon;
        private System.Windows.Forms.GroupBox groupBox6;
        private ColorComboBox m_ColorCmbMSMSPrecursorIon;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox m_ChkBoxLblTopPlot;
        private System.Windows.Forms.CheckBox m_ChkBoxAllowOvrlpwthOthLbl;
        private System.Windows.Forms.CheckBox m_ChkBoxVerticalLbls;
        private System.Windows.Forms.Label m_LabelPreview;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown m_UpDownPrecMassValue;
        private System.Windows.Forms.Label label6;

        #endregion

        #region Public Events Declaration

        /// <summary>
        /// Key presses in the four numeric up-downs are routed to ThrowPartialDataChangeEvent by
        /// AssignEventHandlers.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters. Tags are assigned first, then the up-down ranges are widened, and
        /// only then are handlers attached, so nothing set here reaches a handler.
        /// </summary>
        public SpecDisplayControl()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Required for Windows Form Designer support
                InitializeComponent();
                AssociateControlsWithParameters();
                // Widening each range to the full Int64 span lets a later Value assignment take
                // any stored number. NumericUpDown throws ArgumentOutOfRangeException for a value
                // outside Minimum..Maximum.
                m_UpDownPanesPreview.Minimum = Int64.MinValue;
                m_UpDownPanesPreview.Maximum = Int64.MaxValue;
                m_UpDownPrecValue.Minimum = Int64.MinValue;
                m_UpDownPrecValue.Maximum = Int64.MaxValue;
                m_UpDownPrecMassValue.Minimum = Int64.MinValue;
                m_UpDownPrecMassValue.Maximum = Int64.MaxValue;
                m_UpDownPanesResults.Minimum = Int64.MinValue;
                m_UpDownPanesResults.Maximum = Int64.MaxValue;
                AssignEventHandlers();
                m_ToolTipPrecValue = new UltraToolTipManager();
                m_ToolTipPrecValue.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
                m_ToolTipPrecMassValue = new UltraToolTipManager();
                m_ToolTipPrecMassValue.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
                m_ToolTipPanesPrev = new UltraToolTipManager();
                m_ToolTipPanesPrev.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
                m_ToolTipPanesRes = new UltraToolTipManager();
                m_ToolTipPanesRes.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
                // Six slots, one per set type, at the indices the ParameterSets setter writes: 0
                // units, 1 precision, 2 pane count, 3 MS annotation, 4 peak label, 5 line
                // definitions.
                m_PSets = new PSetReferences[6];
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #endregion

        #region IParamControl Members
        /// <summary>
        /// Explicit interface members such as this one are reachable only through an IParamControl
        /// reference. Each wraps its work in start/finish trace lines.
        /// </summary>
        void IParamControl.ForceValidation()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                DoForcedValidation();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                return AreAllParameterSetsEqual();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Runs only if SetParameterSetsToDefault reports success. The controls are then refilled
        /// from the m_Current* fields, so whatever that call leaves in them is what the user sees.
        /// </summary>
        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentUnits, m_CurrentPrecision, m_CurrentPaneCount, m_CurrentMSAnnotation, m_CurrentPeakLabel, m_CurrentLineDefinition);
                    // The change check runs after repopulating so it sees the new values. The five
                    // error-state resets come before ValidateCurrentParameterSet, so validation
                    // starts from cleared error states.
                    CheckForChangesAndSetIcon();
                    ResetPrecErrorState();
                    ResetPaneCountErrorState();
                    ResetMSAnnotationErrorState();
                    ResetPeakLabelErrorState();
                    ResetLineDefintionErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Returns m_ErrorInfo as it stands; this getter does not trigger validation.
        /// </summary>
        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                return AreCurrentSetsValid();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Same sequence as Default, but gated on ResetUIControl instead of
        /// SetParameterSetsToDefault. If that call returns false, the controls and error states are
        /// left untouched.
        /// </summary>
        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentUnits, m_CurrentPrecision, m_CurrentPaneCount, m_CurrentMSAnnotation, m_CurrentPeakLabel, m_CurrentLineDefinition);
                    CheckForChangesAndSetIcon();
                    ResetPrecErrorState();
                    ResetPaneCountErrorState();
                    ResetMSAnnotationErrorState();
                    ResetPeakLabelErrorState();
                    ResetLineDefintionErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// The control works with several sets through ParameterSets, so both single-set properties
        /// throw NotSupportedException on get and on set.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Returns the six-slot array allocated in the constructor, not the array that was
        /// assigned.
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }
            // A null array is ignored. The Finish trace sits outside any finally, so an exception
            // here skips it.
            set
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (value != null)
                {
                    // The fields are not cleared before the loop, so sets kept from an earlier
                    // assignment stay in place when the new array lacks that type.
                    PSetUnits psetUnits = null;
                    PSetUnits psetNestedUnits = null;
                    PSetPrecision psetPrecision = null;
                    PSetPrecision psetNestedPrecision = null;
                    PSetPaneCount psetPaneCount = null;
                    PSetPaneCount psetNestedPaneCount = null;
                    PSetMSAnnotation psetMSAnnotation = null;
                    PSetMSAnnotation psetNestedMSAnnotation = null;
                    PSetMsPeakLabel psetPeakLabel = null;
                    PSetMsPeakLabel psetNestedPeakLabel = null;
                    PSetLineDefinitions psetLineDefinitions = null;
                    PSetLineDefinitions psetNestedLineDefinitions = null;
                    // Every reference is tested against all six types. A pair is taken only when
                    // Original and Current have the same type, and a later matching reference
                    // overwrites an earlier one. For example, a precision original paired with a
                    // units current is skipped for both types.
                    foreach (PSetReferences psetRef in value)
                    {
                        psetUnits = psetRef.OriginalPSet as PSetUnits;
                        if (psetUnits != null)
                        {
                            psetNestedUnits = psetRef.CurrentPSet as PSetUnits;
                            if (psetNestedUnits != null)
                            {
                                // Matching is on the PSetUnits class, but the fields and slot 0
                                // hold the IPSetUnits view of the same objects.
                                m_OriginalUnits = psetRef.OriginalPSet as IPSetUnits;
                                m_CurrentUnits = psetRef.CurrentPSet as IPSetUnits;
                                m_PSets[0].OriginalPSet = m_OriginalUnits;
                                m_PSets[0].CurrentPSet = m_CurrentUnits;
                            }
                        }
                        psetPrecision = psetRef.OriginalPSet as PSetPrecision;
                        if (psetPrecision != null)
                        {
                            psetNestedPrecision = psetRef.CurrentPSet as PSetPrecision;
                            if (psetNestedPrecision != null)
                            {
                                m_OriginalPrecision = psetPrecision;
                                m_CurrentPrecision = psetNestedPrecision;
                                m_PSets[1].OriginalPSet = m_OriginalPrecision;
                                m_PSets[1].CurrentPSet = m_CurrentPrecision;
                            }
                        }
                        psetPaneCount = psetRef.OriginalPSet as PSetPaneCount;
                        if (psetPaneCount != null)
                        {
                            psetNestedPaneCount = psetRef.CurrentPSet as PSetPaneCount;
                            if (psetNestedPaneCount != null)
                            {
                                m_OriginalPaneCount = psetPaneCount;
                                m_CurrentPaneCount = psetNestedPaneCount;
                                m_PSets[2].OriginalPSet = m_OriginalPaneCount;
                                m_PSets[2].CurrentPSet = m_CurrentPaneCount;
                            }
                        }
                        psetMSAnnotation = psetRef.OriginalPSet as PSetMSAnnotation;
                        if (psetMSAnnotation != null)
                        {
                            psetNestedMSAnnotation = psetRef.CurrentPSet as PSetMSAnnotation;
                            if (psetNestedMSAnnotation != null)
                            {
                                m_OriginalMSAnnotation = psetMSAnnotation;
                                m_CurrentMSAnnotation = psetNestedMSAnnotation;
                                m_PSets[3].OriginalPSet = m_OriginalMSAnnotation;
                                m_PSets[3].CurrentPSet = m_CurrentMSAnnotation;
                            }
                        }
                        psetPeakLabel = psetRef.OriginalPSet as PSetMsPeakLabel;
                        if (psetPeakLabel != null)
                        {
                            psetNestedPeakLabel = psetRef.CurrentPSet as PSetMsPeakLabel;
                            if (psetNestedPeakLabel != null)
                            {
                                m_OriginalPeakLabel = psetPeakLabel;
                                m_CurrentPeakLabel = psetNestedPeakLabel;
                                m_PSets[4].OriginalPSet = m_OriginalPeakLabel;
                                m_PSets[4].CurrentPSet = m_CurrentPeakLabel;
                            }
                        }
                        psetLineDefinitions = psetRef.OriginalPSet as PSetLineDefinitions;
                        if (psetLineDefinitions != null)
                        {
                            psetNestedLineDefinitions = psetRef.CurrentPSet as PSetLineDefinitions;
                            if (psetNestedLineDefinitions != null)
                            {
                                m_OriginalLineDefinition = psetLineDefinitions;
                                m_CurrentLineDefinition = psetNestedLineDefinitions;
                                m_PSets[5].OriginalPSet = m_OriginalLineDefinition;
                                m_PSets[5].CurrentPSet = m_CurrentLineDefinition;
                            }
                        }
                    }
                    // The controls are filled only once all six originals are known. Because the
                    // fields persist, a later array carrying only some types still repopulates,
                    // using the kept sets for the rest.
                    if (m_OriginalUnits != null && m_OriginalPrecision != null && m_OriginalPaneCount != null && m_OriginalMSAnnotation != null && m_OriginalPeakLabel != null && m_OriginalLineDefinition != null)
                    {
                        PopulateUIControl(m_CurrentUnits, m_CurrentPrecision, m_CurrentPaneCount, m_CurrentMSAnnotation, m_CurrentPeakLabel, m_CurrentLineDefinition);
                        CheckForChangesAndSetIcon();
                        ValidateCurrentParameterSet();
                        // Cleared last, after population and validation have run for this load.
                        m_EventRaised = false;
                    }
                }
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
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

        #endregion
        #region Private Methods
        /// <summary>
        /// Associates the Control object with Parameter object.
        /// </summary>
        private void AssociateControlsWithParameters()
        {
            // Each Tag holds the key of the parameter its control edits, so code that starts from
            // a control can look up its parameter in the right set.
            m_UpDownPrecValue.Tag = PSetPrecision.KeyXMsMzDigits;
            // The mass precision key is built from the x-value type and the mass unit. These are
            // the same arguments PopulateUIControl passes to GetPrecisionInfo for this up-down's
            // text.
            m_UpDownPrecMassValue.Tag = PSetPrecision.Key(DataValueType.ValueType_XValue, DataUnit.Mass);
            m_UpDownPanesPreview.Tag = PSetPaneCount.KeySpecPreviewPlots;
            m_UpDownPanesResults.Tag = PSetPaneCount.KeySpecResultsPlots;
            m_ComboPriPeakLbl.Tag = PSetMsPeakLabel.KeyPrimaryPeakLabel;
            m_ComboSecPeakLbl.Tag = PSetMsPeakLabel.KeySecondaryPeakLabel;
            m_ComboPlotLines.Tag = PSetLineDefinitions.KeyMsLinePreference;
            m_chkBoxMSSelectedIon.Tag = PSetMSAnnotation.KeyMsSelectedIonSymbolFill;
            m_chkBoxMSMSPrecursorIon.Tag = PSetMSAnnotation.KeyMsMsSelectedIonSymbolFill;
            m_ChkBoxLblTopPlot.Tag = PSetMsPeakLabel.KeyLabelTopPlotOnly;
            m_ColorCmbMSSelectedIon.Tag = PSetMSAnnotation.KeyMsSelectedIonSymbolColor;
            m_ColorCmbMSMSPrecursorIon.Tag = PSetMSAnnotation.KeyMsMsSelectedIonSymbolColor;
            m_ChkBoxVerticalLbls.Tag = PSetMsPeakLabel.KeyVerticalLabels;
            m_ChkBoxAllowOvrlpwthOthLbl.Tag = PSetMsPeakLabel.KeyAllowLabelCollisions;
        }
        /// <summary>
        /// Assign the event handlers.
        /// </summary>
        private void AssignEventHandlers()
        {
            m_UpDownPrecValue.Validating += new CancelEventHandler(this.m_UpDownPrecValue_Validating);
            m_UpDownPrecValue.ValueChanged += new EventHandler(this.m_UpDownPrecValue_ValueChanged);
            m_UpDownPrecMassValue.Validating += new CancelEventHandler(this.m_UpDownPrecMassValue_Validating);
            m_UpDownPrecMassValue.ValueChanged += new EventHandler(this.m_UpDownPrecMassValue_ValueChanged);
            m_UpDownPanesPreview.Validating += new CancelEventHandler(this.m_UpDownPanesPreview_Validating);
            m_UpDownPanesPreview.ValueChanged += new EventHandler(this.m_UpDownPanesPreview_ValueChanged);
            m_UpDownPanesResults.Validating += new CancelEventHandler(this.m_UpDownPanesResults_Validating);
            m_UpDownPanesResults.ValueChanged += new EventHandler(this.m_UpDownPanesResults_ValueChanged);
            m_ComboPriPeakLbl.SelectedIndexChanged += new EventHandler(this.m_ComboPriPeakLbl_SelectedIndexChanged);
            m_ComboSecPeakLbl.SelectedIndexChanged += new EventHandler(this.m_ComboSecPeakLbl_SelectedIndexChanged);
            m_ComboPlotLines.SelectedIndexChanged += new EventHandler(this.m_ComboPlotLines_SelectedIndexChanged);
            // The four numeric up-downs share a single KeyPress handler.
            m_UpDownPanesPreview.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPanesResults.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecValue.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecMassValue.KeyPress += new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_ColorCmbMSMSPrecursorIon.SelectedIndexChanged += new EventHandler(this.m_ColorCmbMSMSPrecursorIon_SelectedIndexChanged);
            m_ColorCmbMSSelectedIon.SelectedIndexChanged += new EventHandler(this.m_ColorCmbMSSelectedIon_SelectedIndexChanged);
            m_chkBoxMSSelectedIon.Click += new EventHandler(this.m_chkBoxMSSelectedIon_Click);
            m_chkBoxMSMSPrecursorIon.Click += new EventHandler(this.m_chkBoxMSMSPrecursorIon_Click);
            m_ChkBoxLblTopPlot.Click += new EventHandler(this.m_ChkBoxLblTopPlot_Click);
            m_ChkBoxAllowOvrlpwthOthLbl.Click += new EventHandler(this.m_ChkBoxAllowOvrlpwthOthLbl_Click);
            m_ChkBoxVerticalLbls.Click += new EventHandler(this.m_ChkBoxVerticalLbls_Click);
            m_Timer.Tick += new EventHandler(this.m_Timer_Tick);
        }

        /// <summary>
        /// Removes exactly the delegates AssignEventHandlers adds. Removal works with new delegate
        /// instances because delegates compare equal by target and method.
        /// </summary>
        private void DisableEventHandlers()
        {
            m_UpDownPrecValue.Validating -= new CancelEventHandler(this.m_UpDownPrecValue_Validating);
            m_UpDownPrecValue.ValueChanged -= new EventHandler(this.m_UpDownPrecValue_ValueChanged);
            m_UpDownPrecMassValue.Validating -= new CancelEventHandler(this.m_UpDownPrecMassValue_Validating);
            m_UpDownPrecMassValue.ValueChanged -= new EventHandler(this.m_UpDownPrecMassValue_ValueChanged);
            m_UpDownPanesPreview.Validating -= new CancelEventHandler(this.m_UpDownPanesPreview_Validating);
            m_UpDownPanesPreview.ValueChanged -= new EventHandler(this.m_UpDownPanesPreview_ValueChanged);
            m_UpDownPanesResults.Validating -= new CancelEventHandler(this.m_UpDownPanesResults_Validating);
            m_UpDownPanesResults.ValueChanged -= new EventHandler(this.m_UpDownPanesResults_ValueChanged);
            m_ComboPriPeakLbl.SelectedIndexChanged -= new EventHandler(this.m_ComboPriPeakLbl_SelectedIndexChanged);
            m_ComboSecPeakLbl.SelectedIndexChanged -= new EventHandler(this.m_ComboSecPeakLbl_SelectedIndexChanged);
            m_ComboPlotLines.SelectedIndexChanged -= new EventHandler(this.m_ComboPlotLines_SelectedIndexChanged);
            m_UpDownPanesPreview.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPanesResults.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecValue.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_UpDownPrecMassValue.KeyPress -= new KeyPressEventHandler(this.ThrowPartialDataChangeEvent);
            m_ColorCmbMSMSPrecursorIon.SelectedIndexChanged -= new EventHandler(this.m_ColorCmbMSMSPrecursorIon_SelectedIndexChanged);
            m_ColorCmbMSSelectedIon.SelectedIndexChanged -= new EventHandler(this.m_ColorCmbMSSelectedIon_SelectedIndexChanged);
            m_chkBoxMSSelectedIon.Click -= new EventHandler(this.m_chkBoxMSSelectedIon_Click);
            m_chkBoxMSMSPrecursorIon.Click -= new EventHandler(this.m_chkBoxMSMSPrecursorIon_Click);
            m_ChkBoxLblTopPlot.Click -= new EventHandler(this.m_ChkBoxLblTopPlot_Click);
            m_ChkBoxAllowOvrlpwthOthLbl.Click -= new EventHandler(this.m_ChkBoxAllowOvrlpwthOthLbl_Click);
            m_ChkBoxVerticalLbls.Click -= new EventHandler(this.m_ChkBoxVerticalLbls_Click);
            m_Timer.Tick -= new EventHandler(this.m_Timer_Tick);
        }

        /// <summary>
        /// Rebuilds the combo items only when the parameter restricts values to its choices;
        /// otherwise the existing items are kept. The item strings are built with the same
        /// GetEnumString arguments PopulateUIControl uses for SelectedItem, so the two must stay
        /// identical for the selection to match.
        /// </summary>
        private void FillPlotLinesComboBox(PSetLineDefinitions psetLineDefinition)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            EnumParameter<LinePreference> param 
                = psetLineDefinition[PSetLineDefinitions.KeyMsLinePreference] as EnumParameter<LinePreference>;
            // If the key does not hold an EnumParameter<LinePreference>, the cast gives null and
            // this line throws NullReferenceException.
            if (param.RestrictValueToChoices)
            {
                m_ComboPlotLines.Items.Clear();
                LinePreference[] valueChoices = param.ValueChoices;
                for (int i = 0; i < valueChoices.Length; i++)
                {
                    m_ComboPlotLines.Items.Add(
                        BaseUtilities.GetEnumString(
                        valueChoices[i],
                        default(DataValueType),
                        default(StringType),
                        StringCasing.Capitalize,
                        true));
                }
            }
            Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
        }
        /// <summary>
        /// Fills both peak-label combos with display names from MsPeak.PeakAttributeDefs,
        /// capitalized. Each combo is rebuilt only when its own parameter restricts values to
        /// choices. PopulateUIControl selects items with the same DisplayName call, so the strings
        /// must match exactly.
        /// </summary>
        private void FillPeakLabelCombo(PSetMsPeakLabel psetPeakLabel)
        {
            EnumParameter<ResultAttribute> priPeakLabelParam = psetPeakLabel[PSetMsPeakLabel.KeyPrimaryPeakLabel] as EnumParameter<ResultAttribute>;
            IResultAttributeDefinitions AttributeDefintions = MsPeak.PeakAttributeDefs;
            if (priPeakLabelParam.RestrictValueToChoices)
            {
                m_ComboPriPeakLbl.Items.Clear();
                ResultAttribute[] valueChoices = priPeakLabelParam.ValueChoices;
                for (int i = 0; i < valueChoices.Length; i++)
                {
                    m_ComboPriPeakLbl.Items.Add(AttributeDefintions.DisplayName(
                        valueChoices[i], StringCasing.Capitalize));
                }
            }

            // The secondary combo is handled independently of the primary one, so one may be
            // rebuilt while the other keeps its old items.
            EnumParameter<ResultAttribute> secPeakLabelParam = psetPeakLabel[PSetMsPeakLabel.KeySecondaryPeakLabel] as EnumParameter<ResultAttribute>;
            if (secPeakLabelParam.RestrictValueToChoices)
            {
                m_ComboSecPeakLbl.Items.Clear();
                ResultAttribute[] valueChoices = secPeakLabelParam.ValueChoices;
                for (int i = 0; i < valueChoices.Length; i++)
                {
                    m_ComboSecPeakLbl.Items.Add(AttributeDefintions.DisplayName(
                        valueChoices[i], StringCasing.Capitalize));
                }
            }
        }
        //Populates UI control according to the Input m_ParameterSet(Current Bag)
        private void PopulateUIControl(IPSetUnits psetUnits, PSetPrecision psetPrecision, PSetPaneCount psetPaneCount,
            PSetMSAnnotation psetMSAnnotation, PSetMsPeakLabel psetPkLabel, PSetLineDefinitions psetLineDefinition)
        {
            // Handlers are detached first so that the many property sets below do not fire
            // ValueChanged, SelectedIndexChanged or similar events. If any step throws, the catch
            // only logs and rethrows, so AssignEventHandlers at the end is not reached on that
            // path.
            try
            {
                DisableEventHandlers();
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                //Populate all the controls with the Current parameter Values from the Sets
                m_ChkBoxLblTopPlot.Checked = psetPkLabel.LabelTopPlotOnly;
                m_ChkBoxVerticalLbls.Checked = psetPkLabel.VerticalLabels;
                m_ChkBoxAllowOvrlpwthOthLbl.Checked = psetPkLabel.AllowLabelCollisions;
                // The Value assignment and the Text overwrite below go as a pair. Value uses the
                // typed property, and Text then shows the parameter's own string so an
                // out-of-range number is displayed as stored.
                // Restore the wide range first, since an earlier load may have narrowed it.
                m_UpDownPrecValue.Minimum = Int64.MinValue;
                m_UpDownPrecValue.Maximum = Int64.MaxValue;
                m_UpDownPrecMassValue.Minimum = Int64.MinValue;
                m_UpDownPrecMassValue.Maximum = Int64.MaxValue;
                // Safe only because the range was just widened. With 0..20 still in force from an
                // earlier load, a stored 25 would throw here.
                m_UpDownPrecValue.Value = psetPrecision.XMsMzPrecisionDigits;
                // Get the value so it reflects an out-of-range value if this is the case, rather
                // than rely on the UpDown validation, which can not display out of range labels
                // ("1234" is displayed as "1023.0", leading to XML files having a value XXXXX
                // that is beyond what is supported as a usable value).
                m_UpDownPrecValue.Text = (psetPrecision[PSetPrecision.KeyXMsMzDigits] as LongParameter).ValueString;
                // The mass precision text comes from the precision info for x-value/mass, not from
                // a parameter string. If GetPrecisionInfo returns null, the text stays as this
                // Value assignment left it.
                m_UpDownPrecMassValue.Value = psetPrecision.XMsMassPrecisionDigits;
                IPSetPrecision p = psetPrecision;
                if (p != null)
                {
                    IPrecisionInfo precInfo = p.GetPrecisionInfo(DataValueType.ValueType_XValue, DataUnit.Mass);
                    if (precInfo != null)
                    {
                        m_UpDownPrecMassValue.Text = precInfo.Digits.ToString();
                    }
                }
                // Narrow each precision range to 0..20 only after the stored values and texts are
                // in place, and only when the stored value lies within it, so an out-of-range value
                // stays shown, matching m_PrecDigitLimitStr. The pane counts keep the wide range set
                // in the constructor.
                if (m_UpDownPrecValue.Value >= 0 && m_UpDownPrecValue.Value <= 20)
                {
                    m_UpDownPrecValue.Minimum = 0;
                    m_UpDownPrecValue.Maximum = 20;
                }
                if (m_UpDownPrecMassValue.Value >= 0 && m_UpDownPrecMassValue.Value <= 20)
                {
                    m_UpDownPrecMassValue.Minimum = 0;
                    m_UpDownPrecMassValue.Maximum = 20;
                }
                // No narrowing follows for the pane counts. Their Value can take any Int64, and
                // Text again shows the parameter's own string.
                m_UpDownPanesPreview.Value = psetPaneCount.SpecPreviewPlots;
                // Show out of range value as defined in the underlying Parameter object, as is
                // done for the m_UpDownPrecValue (in cases where this value is defined as a
                //  "1234" in our XML files.
                m_UpDownPanesPreview.Text = (psetPaneCount[PSetPaneCount.KeySpecPreviewPlots] as LongParameter).ValueString;
                m_UpDownPanesResults.Value = psetPaneCount.SpecResultsPlots;
                // Show out of range value as defined in the underlying Parameter object, as is
                // done for the m_UpDownPrecValue (in cases where this value is defined as a
                //  "1234" in our XML files.
                m_UpDownPanesResults.Text = (psetPaneCount[PSetPaneCount.KeySpecResultsPlots] as LongParameter).ValueString;
                // The items must be filled before SelectedItem is set, since selection looks the
                // display string up in the item list.
                FillPeakLabelCombo(psetPkLabel);
                IResultAttributeDefinitions AttributeDefintions = MsPeak.PeakAttributeDefs;
                m_ComboPriPeakLbl.SelectedItem =
                    AttributeDefintions.DisplayName(psetPkLabel.PrimaryPeakLabel, StringCasing.Capitalize);
                m_ComboSecPeakLbl.SelectedItem =
                    AttributeDefintions.DisplayName(psetPkLabel.SecondaryPeakLabel, StringCasing.Capitalize);
                // Filled before selection, for the same reason as the peak-label combos.
                FillPlotLinesComboBox(psetLineDefinition);
                m_ComboPlotLines.SelectedItem = BaseUtilities.GetEnumString(
                        psetLineDefinition.MsLinePreference,
                        default(DataValueType),
                        default(StringType),
                        StringCasing.Capitalize,
                        true);
                m_chkBoxMSSelectedIon.Checked = psetMSAnnotation.MsSelectedIonSymbolFill;
                m_ColorCmbMSSelectedIon.Color = psetMSAnnotation.MsSelectedIonSymbolColor;
                m_chkBoxMSMSPrecursorIon.Checked = psetMSAnnotation.MsMsSelectedIonSymbolFill;
                m_ColorCmbMSMSPrecursorIon.Color = psetMSAnnotation.MsMsSelectedIonSymbolColor;
                // Reattaches exactly the set removed at the start, leaving one subscription per
                // handler.
                AssignEventHandlers();

            }
            catch (Exception ex)
            {
                // Logs the message at error level, then rethrows with "throw;" so the original
                // stack trace is kept.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        #endregion
    }
}
