/*
 * Edits an auto MS/MS find-compounds parameter set through four extraction check boxes, an m/z
 * expansion text box and a background-subtraction combo box. A caller supplies original and
 * current sets through the ParameterSets property, and the control shows the current set. Each
 * check box click, combo selection or text validation writes into that current set. After each
 * write, CheckForChangesAndSetIcon compares it with the original to mark changed controls, and
 * ValidateCurrentParameterSet flags an invalid set. The m/z box is enabled only while EIC
 * extraction is checked and the combo only while MS spectra extraction is checked; disabled
 * controls lose their icons and are skipped by the change check.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Implements the UI control of the auto MSMS (results tab) extract tool
	/// </summary>
	public class AutoMSMSExtractResultsControl : BaseUIParamControl, IParamControl
	{
#region [Instance Data]
		/// <summary>
		/// The set being edited; the handlers write into it, and most of them, like both checks,
		/// dereference it without testing for null, so a set must be supplied first.
		/// </summary>
		private PSetFindCpdsAutoMsMs m_CurrentParamSet;
        /// <summary>
        /// Baseline compared against m_CurrentParamSet to decide which controls are marked changed;
        /// its values also give the description passed with each control's change check.
        /// </summary>
        private PSetFindCpdsAutoMsMs m_OriginalParamSet;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set once PartialDataChangeEvent has been raised for a keystroke, so later keystrokes in
        /// a box without icons do not raise it again; only Default and Reset clear it.
        /// </summary>
        private bool m_EventRaised ;
        private ComboBox m_CmbBackground;
        /// <summary>
        /// Maps combo index to background type: combo item i shows entry i, so both conversion
        /// methods rely on the array and the combo being filled in the same order.
        /// </summary>
        private BackgroundSourceType[] m_BackgroundTypes ;
        private GroupBox m_GrpBoxChromSpec;
        private CheckBox m_ChkBoxExtractMsMsChrom;
        private CheckBox m_ChkBoxExtractMsChrom;
        private CheckBox m_ChkBoxExtractMsMsSpectra;
        private CheckBox m_ChkBoxExtractMsSpectra;
        private Label label5;
        private Label label6;
        private TextBox m_TextEICMzExp;
        private Label label10;

        private bool m_ShowErrorProviderIcons = true ;

        /// <summary>
        /// Reset writes a start trace line through this switch when its level includes Info.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("AutoMSMSExtractResultsControl", "AutoMSMSExtractResultsControl debugging");

		#endregion

		#region [Construction and Destruction]

		public AutoMSMSExtractResultsControl()
		{
			// Controls must exist before tags, combo items and handlers are attached by the next
			// calls.
			InitializeComponent();
			// Tags and the background list must be in place before handlers are attached, since
			// the handlers read Tag and convert combo indices through m_BackgroundTypes.
			AssociateControlsWithParamters();
            EnableEVentHandlers();
            m_Timer.Tick += new System.EventHandler( m_Timer_Tick );
            // One slot, filled by the ParameterSets setter with the single pair of sets this
            // control edits.
            m_PSets = new PSetReferences[1];
        }

        #endregion

        #region [Implementation of IParamControl]

        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        public bool AreParameterSetsEqual()
        {
            return AreAllParameterSetsEqual();
        }

        /// <summary>
        /// Both accessors throw NotSupportedException; sets reach this control only through
        /// ParameterSets.
        /// </summary>
        public IParameterSet CurrentParameterSet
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

        public void Default()
        {
            // When SetParameterSetsToDefault returns false, the UI and icons are left as they are.
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl(m_CurrentParamSet);

                // Change icons are computed first, then error icons are cleared and the set
                // revalidated so only current errors remain; clearing m_EventRaised lets the next
                // keystroke raise PartialDataChangeEvent again.
                CheckForChangesAndSetIcon();
                ResetErrorState(m_ErrorProvider);
                ValidateCurrentParameterSet();
                m_EventRaised  = false ;
            }
        }

        public string ErrorMessage
        {
            get
            {
                // Filled by ProcessInvalidParameter, which receives it by reference when
                // validation fails.
                return m_ErrorInfo;
            }
        }

        public bool IsCurrentSetValid()
        {
            return AreCurrentSetsValid();
        }

        public IParameterSet OriginalParameterSet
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
        /// Restores the UI control to the state when the control was just created.
        /// </summary>
        /// <remarks>
        /// Need to make sure this code is in sync with that in the constructor.
        /// </remarks>
        public void Reset()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

            // Same refresh sequence as Default, run only when ResetUIControl returns true.
            if (ResetUIControl())
            {
                PopulateUIControl(m_CurrentParamSet);

                CheckForChangesAndSetIcon();
                ResetErrorState(m_ErrorProvider);
                ValidateCurrentParameterSet();
                m_EventRaised  = false ;
            }
        }

        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
                // A null array is ignored and the previous sets stay in use.
                if (value != null)
                {
                    PSetFindCpdsAutoMsMs originalPSet ;
                    PSetFindCpdsAutoMsMs currentPSet ;
                    // Entries are scanned in order and the first whose original and current sets
                    // are both PSetFindCpdsAutoMsMs is taken. For example, given another pair
                    // type, then pair A, then pair B, only A is shown; if none qualifies nothing
                    // changes.
                    foreach(PSetReferences pSet in value)
                    {
                        originalPSet = pSet.OriginalPSet as PSetFindCpdsAutoMsMs;
                        if (originalPSet == null)
                        {
                            continue ;
                        }

                        currentPSet = pSet.CurrentPSet as PSetFindCpdsAutoMsMs;
                        if (currentPSet == null)
                        {
                            continue;
                        }

                        // The fields and slot 0 refer to the same set objects, so edits made by
                        // the handlers are seen by anyone reading ParameterSets.
                        m_OriginalParamSet = originalPSet;
                        m_CurrentParamSet = currentPSet;

                        m_PSets[0].OriginalPSet = m_OriginalParamSet;
                        m_PSets[0].CurrentPSet = m_CurrentParamSet;

                        // Handlers are detached while the controls are filled, so setting the
                        // combo index does not run m_CmbBackground_SelectedIndexChanged against
                        // the set being loaded; they are reattached afterwards.
                        DisableEventHandlers();
                        PopulateUIControl(m_CurrentParamSet);
                        CheckForChangesAndSetIcon();
                        ValidateCurrentParameterSet();
                        EnableEVentHandlers();

                        break;
                    }
                }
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

        /// <summary>
        /// Raised asynchronously by ThrowPartialDataChangeEvent while text is typed into the m/z
        /// box.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion

        #region [Private Methods]

        /// <summary>
        /// Maps each UI control to the corresponding paramter
        /// </summary>
        private void AssociateControlsWithParamters()
        {
            // Each Tag holds the key of the parameter its control edits; OnCheckBoxClick calls
            // Tag.ToString(), so a check box without a Tag throws there.
            m_ChkBoxExtractMsMsChrom.Tag = PSetFindCpdsAutoMsMs.KeyGenerateMsMsChrom;
            m_ChkBoxExtractMsChrom.Tag= PSetFindCpdsAutoMsMs.KeyGenerateMsChrom;
            m_ChkBoxExtractMsMsSpectra.Tag = PSetFindCpdsAutoMsMs.KeyGenerateMsMsSpectra;
            m_ChkBoxExtractMsSpectra.Tag = PSetFindCpdsAutoMsMs.KeyGenerateMsSpectra;
            m_TextEICMzExp.Tag = PSetFindCpdsAutoMsMs.KeyEicMzExpansion;
            m_CmbBackground.Tag = PSetFindCpdsAutoMsMs.KeyBackgroundSource;

            m_Timer.Tick += new System.EventHandler(m_Timer_Tick );

            PopulateBackgroundTypes();
        }

        /// <summary>
        /// Enables the event handlers on all the controls
        /// </summary>
        private void EnableEVentHandlers()
        {
            // Each subscription needs a matching removal in DisableEventHandlers; removal with a
            // new delegate matches by target and method.
            m_CmbBackground.SelectedIndexChanged += new System.EventHandler(m_CmbBackground_SelectedIndexChanged);
            m_ChkBoxExtractMsChrom.Click += new System.EventHandler(OnCheckBoxClick);
            m_ChkBoxExtractMsMsChrom.Click += new System.EventHandler(OnCheckBoxClick);
            m_ChkBoxExtractMsSpectra.Click += new System.EventHandler(OnCheckBoxClick);
            m_ChkBoxExtractMsMsSpectra.Click += new System.EventHandler(OnCheckBoxClick);
            // Validating writes the typed text into the parameter, while KeyPress only signals
            // that editing has begun.
            m_TextEICMzExp.Validating += new System.ComponentModel.CancelEventHandler(OnDoubleValueValidating);
            m_TextEICMzExp.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_GrpBoxChromSpec.MouseDown += new System.Windows.Forms.MouseEventHandler( OnMouseDownOnGroupBox );
        }

        /// <summary>
        /// Disables the event handlers on all the controls
        /// </summary>
        private void DisableEventHandlers()
        {
            // Removing a delegate that is not subscribed has no effect, so extra calls do nothing.
            m_CmbBackground.SelectedIndexChanged -= new System.EventHandler(m_CmbBackground_SelectedIndexChanged);
            m_ChkBoxExtractMsChrom.Click -= new System.EventHandler(OnCheckBoxClick);
            m_ChkBoxExtractMsMsChrom.Click -= new System.EventHandler(OnCheckBoxClick);
            m_ChkBoxExtractMsSpectra.Click -= new System.EventHandler(OnCheckBoxClick);
            m_ChkBoxExtractMsMsSpectra.Click -= new System.EventHandler(OnCheckBoxClick);
            m_TextEICMzExp.Validating -= new System.ComponentModel.CancelEventHandler(OnDoubleValueValidating);
            m_TextEICMzExp.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);

            m_GrpBoxChromSpec.MouseDown -= new System.Windows.Forms.MouseEventHandler( OnMouseDownOnGroupBox );
        }

		private void m_CmbBackground_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Nothing is written until a set has been supplied through ParameterSets.
			if (m_CurrentParamSet == null)
			{
				return;
			}
			// Index 0 stores None and index 1 stores PeakStartAndEnd, through m_BackgroundTypes.
			m_CurrentParamSet.BackgroundSource= FromIndexToBackgroundType(m_CmbBackground.SelectedIndex);
            CheckForChangesAndSetIcon();
			ValidateCurrentParameterSet();
		 }
		private void OnDoubleValueValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Icons and validation are refreshed for the new value only when the helper returns
            // true.
            if (UIControlUtilities.AssignValueToParameter(
                sender,
                m_CurrentParamSet,
                m_WarningProvider,
                m_Timer,
                m_ChangeProvider,
                m_ErrorProvider,
                m_ErrorInfo,
                e,
                m_ToolTip))
            {
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
		}

        /// <summary>
        /// Reads the EIC check box, so callers must set its Checked state before calling this.
        /// </summary>
        private void HandleEnableDisableEIC()
        {
            // If EIC extraction is unchecked then disable the m/z expansion control.
            if (!m_ChkBoxExtractMsChrom.Checked )
            {
                m_TextEICMzExp.Enabled = false;
                // The disabled box drops its icons, and CheckForChangesAndSetIcon skips a disabled
                // box, so none return.
                ClearIcons(m_TextEICMzExp);
            }
            else
            {
                m_TextEICMzExp.Enabled = true; 
            }

        }

        /// <summary>
        /// Click is raised after the check box has toggled, so Checked already holds the new value
        /// written into the parameter.
        /// </summary>
        private void OnCheckBoxClick(object sender, System.EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            string key = checkBox.Tag.ToString();
            // The key must name a BoolParameter in the current set; otherwise the cast yields null
            // and the assignment throws.
            BoolParameter param = m_CurrentParamSet[key] as BoolParameter;
            param.Value = checkBox.Checked;

            if (key == PSetFindCpdsAutoMsMs.KeyGenerateMsChrom)
            {
                HandleEnableDisableEIC();
            }
            
            // handle special case
            if (key == PSetFindCpdsAutoMsMs.KeyGenerateMsSpectra)
			{
                if(!m_CurrentParamSet.GenerateMsSpectra)
                {
                    m_CmbBackground.Enabled = false;
                    ClearIcons(m_CmbBackground);
                }
                else
			    {
                    m_CmbBackground.Enabled = true;
                }
			}
			
            // Enablement is settled before this, so CheckForChangesAndSetIcon sees which controls
            // to skip.
            CheckForChangesAndSetIcon();
            ValidateCurrentParameterSet();
        }

        private void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            Control s = sender as Control;
            // With an error or warning showing, each keystroke clears the icons and raises the
            // event regardless of m_EventRaised. Otherwise the event is raised only on the first
            // keystroke since Default or Reset; three keystrokes in a box without icons raise it
            // once.
            if ((m_ErrorProvider.GetError(s) != "") || (m_WarningProvider.GetError(s) != ""))
            {

                UIControlUtilities.ClearIcons(s, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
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

        private void OnMouseDownOnGroupBox(object sender, System.Windows.Forms.MouseEventArgs e )
        {
            // A press inside the group box is passed to this control's own OnMouseDown, as if made
            // on the control itself.
            OnMouseDown( e );
        }

		/// <summary>
		/// Puts the data in the parameterSet to the ui control.
		/// </summary>
		/// <param name="paramSet"></param>
		/// <remarks>Should not cause any event to be triggered</remarks>
		private void PopulateUIControl( PSetFindCpdsAutoMsMs paramSet )
		{
			// A null set leaves the controls unchanged.
			if ( paramSet != null)
			{
                m_TextEICMzExp.Text= (paramSet[PSetFindCpdsAutoMsMs.KeyEicMzExpansion] as IDoubleParameter).ValueString;
                // Throws ArgumentException if the set holds a background type not in
                // m_BackgroundTypes; when handlers are attached, a changed index runs the combo
                // handler, which stores the same type back.
                m_CmbBackground.SelectedIndex = FromBackgroundTypeToIndex(paramSet.BackgroundSource);
				m_ChkBoxExtractMsChrom.Checked = paramSet.GenerateMsChrom;
                // Must follow setting the EIC check box, because it reads that box.
                HandleEnableDisableEIC();
	
				m_ChkBoxExtractMsMsChrom.Checked = paramSet.GenerateMsMsChrom;
				m_ChkBoxExtractMsSpectra.Checked = paramSet.GenerateMsSpectra;
				// Same rule as OnCheckBoxClick: the combo is usable only while MS spectra
				// extraction is on.
				if (!paramSet.GenerateMsSpectra)
				{
					m_CmbBackground.Enabled = false;
                    ClearIcons(m_CmbBackground);
				}
				else
				{
					m_CmbBackground.Enabled = true;

				}
				m_ChkBoxExtractMsMsSpectra.Checked = paramSet.GenerateMsMsSpectra;
			}
		}

		private void PopulateBackgroundTypes()
		{
            // This order fixes the combo indices: None at 0, PeakStartAndEnd at 1.
            m_BackgroundTypes= new BackgroundSourceType[2];
			m_BackgroundTypes[0] = BackgroundSourceType.None ;
			m_BackgroundTypes[1] = BackgroundSourceType.PeakStartAndEnd;
            
			// Cleared first so combo items match the array one to one.
			m_CmbBackground.Items.Clear();
			for (int i= 0; i< m_BackgroundTypes.Length; i++)
			{
				m_CmbBackground.Items.Add(BaseUtilities.GetEnumString(m_BackgroundTypes[i], Agilent.MassMelvavelmetry.DataAnalysis.DataValueType.None,Agilent.MassMelvavelmetry.DataAnalysis.StringType.Debug,Agilent.MassMelvavelmetry.DataAnalysis.StringCasing.Default,true));
			}
		}

        /// <summary>
        /// Linear search for the type's position; PeakStartAndEnd gives 1, and a type not listed
        /// throws ArgumentException.
        /// </summary>
        private int FromBackgroundTypeToIndex( BackgroundSourceType bkgrSourceType)
		{
			for (int i= 0; i< m_BackgroundTypes.Length; i++)
			{
				if (m_BackgroundTypes[i]== bkgrSourceType)
				{
					return i;
				}
			}
			throw new ArgumentException();
		}

		/// <summary>
		/// No range check: the index must be 0 or 1, and -1 (no selection) throws
		/// IndexOutOfRangeException.
		/// </summary>
		private BackgroundSourceType FromIndexToBackgroundType( int index)
		{
			return m_BackgroundTypes[index];
		}

		private void ValidateCurrentParameterSet()
		{
			// A valid set clears only error icons; warning and change icons are left in place.
			if (m_CurrentParamSet.Validate())
			{
			    ResetErrorState(m_ErrorProvider);
			}
			else
			{
				// find the first parameter that caused the error And 
				// put the error icon on it. instead of firing an error view.

                UIControlUtilities.ProcessInvalidParameter(
					m_CurrentParamSet,
					m_TextEICMzExp,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
					ref m_ErrorInfo,
                    m_ToolTip);
			}
		}

		/// <summary>Clears the errors, warnings , and changed states for the specified control
		/// </summary>
		private void ResetErrorState(CoreUIErrorProvider eProvider)
		{
			// The six edit controls; a control left out of this list keeps its icons through every
			// reset.
			Control [] controlsToReset = {m_ChkBoxExtractMsChrom,m_ChkBoxExtractMsMsChrom,m_CmbBackground,m_ChkBoxExtractMsSpectra,m_ChkBoxExtractMsMsSpectra,m_TextEICMzExp};
           	UIControlUtilities.ResetErrorState(controlsToReset,eProvider);
		}

		/// <summary>
		/// Checks if the parameter in the controlled parameter set has changed when compared to
		/// the original parameter set. If the parameter has changed relative to the origianl , the icon
		/// indicating the change is set.
		/// </summary>
		private void CheckForChangesAndSetIcon()
		{

			// Equal sets remove all three kinds of icon and skip the per-control checks, so
			// callers revalidate afterwards to restore any error icons.
			if (m_CurrentParamSet.Equals(m_OriginalParamSet))
			{
				ResetErrorState(m_ErrorProvider);
				ResetErrorState(m_WarningProvider);
				ResetErrorState(m_ChangeProvider);
				return;
			}

            string changeDescription;

            // A disabled m/z box or combo is skipped, because its setting has no effect while
            // disabled.
            if (m_TextEICMzExp.Enabled ==true)
            {
                UIControlUtilities.CheckForChangedParamAndSetIcon(
                    m_CurrentParamSet,
                    m_OriginalParamSet,
                    m_TextEICMzExp,
                    m_ErrorProvider,
                    m_ChangeProvider,
                    m_WarningProvider,
                    m_OriginalParamSet[PSetFindCpdsAutoMsMs.KeyEicMzExpansion].ExtendedValueString ,
                    m_ToolTip);
            }


            if (m_CmbBackground.Enabled)
            {
                // The description is the original background type's display text, formatted as the
                // combo items are.
                changeDescription = BaseUtilities.GetEnumString(m_OriginalParamSet.BackgroundSource, DataValueType.None ,StringType.Debug,StringCasing.Default ,true );
		        UIControlUtilities.CheckForChangedParamAndSetIcon (m_CurrentParamSet,m_OriginalParamSet,m_CmbBackground ,m_ErrorProvider, m_ChangeProvider , m_WarningProvider , changeDescription, m_ToolTip);
            }

			
			// Check boxes are always compared, and the original state is passed as "Checked" or
			// "Unchecked"; for example, EIC originally off and now on passes "Unchecked".
			if (m_OriginalParamSet.GenerateMsChrom == true)
			{
				changeDescription = "Checked";
			}
			else
			{
				changeDescription ="Unchecked";
			}
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet ,m_OriginalParamSet ,m_ChkBoxExtractMsChrom,m_ErrorProvider , m_ChangeProvider , m_WarningProvider , changeDescription, m_ToolTip );


			if (m_OriginalParamSet.GenerateMsMsChrom == true)
			{
				changeDescription = "Checked";
			}
			else
			{
				changeDescription ="Unchecked";
			}
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet ,m_OriginalParamSet ,m_ChkBoxExtractMsMsChrom, m_ErrorProvider, m_ChangeProvider , m_WarningProvider , changeDescription, m_ToolTip );

			if (m_OriginalParamSet.GenerateMsSpectra == true)
			{
				changeDescription = "Checked";
			}
			else
			{
				changeDescription ="Unchecked";
			}
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet ,m_OriginalParamSet ,m_ChkBoxExtractMsSpectra,m_ErrorProvider , m_ChangeProvider , m_WarningProvider , changeDescription, m_ToolTip );

			if (m_OriginalParamSet.GenerateMsMsSpectra == true)
			{
				changeDescription = "Checked";
			}
			else
			{
				changeDescription ="Unchecked";
			}
			UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet ,m_OriginalParamSet ,m_ChkBoxExtractMsMsSpectra,m_ErrorProvider , m_ChangeProvider , m_WarningProvider , changeDescription, m_ToolTip );

		}

        private void m_Timer_Tick( object sender, System.EventArgs e )
        {
            // Timer ticks are forwarded to the shared helper with the timer itself.
            UIControlUtilities.HandleTimerEvent( m_Timer );
        }

        private void ClearIcons(Control control)
        {
            // Clears the control's error, change and warning icons together with its tool tip.
            UIControlUtilities.ClearIcons(control,m_ErrorProvider, m_ChangeProvider, m_WarningProvider,m_ToolTip);
        }

		#endregion

        #region [Windows Form Designer generated code]

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CmbBackground = new System.Windows.Forms.ComboBox();
            this.m_GrpBoxChromSpec = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_ChkBoxExtractMsSpectra = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxExtractMsMsSpectra = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_TextEICMzExp = new System.Windows.Forms.TextBox();
            this.m_ChkBoxExtractMsMsChrom = new System.Windows.Forms.CheckBox();
            this.m_ChkBoxExtractMsChrom = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.m_GrpBoxChromSpec.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CmbBackground
            // 
            this.m_CmbBackground.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_CmbBackground.FormattingEnabled = true;
            this.m_CmbBackground.Location = new System.Drawing.Point(170, 61);
            this.m_CmbBackground.Name = "m_CmbBackground";
            this.m_CmbBackground.Size = new System.Drawing.Size(190, 21);
            this.m_CmbBackground.TabIndex = 5;
            // 
            // m_GrpBoxChromSpec
            // 
            this.m_GrpBoxChromSpec.Controls.Add(this.m_CmbBackground);
            this.m_GrpBoxChromSpec.Controls.Add(this.label10);
            this.m_GrpBoxChromSpec.Controls.Add(this.label5);
            this.m_GrpBoxChromSpec.Controls.Add(this.m_ChkBoxExtractMsSpectra);
            this.m_GrpBoxChromSpec.Controls.Add(this.m_ChkBoxExtractMsMsSpectra);
            this.m_GrpBoxChromSpec.Controls.Add(this.label6);
            this.m_GrpBoxChromSpec.Controls.Add(this.m_TextEICMzExp);
            this.m_GrpBoxChromSpec.Controls.Add(this.m_ChkBoxExtractMsMsChrom);
            this.m_GrpBoxChromSpec.Controls.Add(this.m_ChkBoxExtractMsChrom);
            this.m_GrpBoxChromSpec.Location = new System.Drawing.Point(3, 3);
            this.m_GrpBoxChromSpec.Name = "m_GrpBoxChromSpec";
            this.m_GrpBoxChromSpec.Size = new System.Drawing.Size(380, 114);
            this.m_GrpBoxChromSpec.TabIndex = 12;
            this.m_GrpBoxChromSpec.TabStop = false;
            this.m_GrpBoxChromSpec.Text = "Chromatograms and spectra";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(120, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Subtract:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(333, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "ppm";
            // 
            // m_ChkBoxExtractMsSpectra
            // 
            this.m_ChkBoxExtractMsSpectra.AutoSize = true;
            this.m_ChkBoxExtractMsSpectra.Location = new System.Drawing.Point(8, 64);
            this.m_ChkBoxExtractMsSpectra.Name = "m_ChkBoxExtractMsSpectra";
            this.m_ChkBoxExtractMsSpectra.Size = new System.Drawing.Size(78, 17);
            this.m_ChkBoxExtractMsSpectra.TabIndex = 4;
            this.m_ChkBoxExtractMsSpectra.Text = "Extract MS";
            this.m_ChkBoxExtractMsSpectra.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxExtractMsMsSpectra
            // 
            this.m_ChkBoxExtractMsMsSpectra.AutoSize = true;
            this.m_ChkBoxExtractMsMsSpectra.Location = new System.Drawing.Point(8, 86);
            this.m_ChkBoxExtractMsMsSpectra.Name = "m_ChkBoxExtractMsMsSpectra";
            this.m_ChkBoxExtractMsMsSpectra.Size = new System.Drawing.Size(99, 17);
            this.m_ChkBoxExtractMsMsSpectra.TabIndex = 3;
            this.m_ChkBoxExtractMsMsSpectra.Text = "Extract MS/MS";
            this.m_ChkBoxExtractMsMsSpectra.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(120, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(111, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Single m/z expansion:";
            // 
            // m_TextEICMzExp
            // 
            this.m_TextEICMzExp.Location = new System.Drawing.Point(237, 18);
            this.m_TextEICMzExp.Name = "m_TextEICMzExp";
            this.m_TextEICMzExp.Size = new System.Drawing.Size(79, 20);
            this.m_TextEICMzExp.TabIndex = 2;
            this.m_TextEICMzExp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_ChkBoxExtractMsMsChrom
            // 
            this.m_ChkBoxExtractMsMsChrom.AutoSize = true;
            this.m_ChkBoxExtractMsMsChrom.Location = new System.Drawing.Point(8, 42);
            this.m_ChkBoxExtractMsMsChrom.Name = "m_ChkBoxExtractMsMsChrom";
            this.m_ChkBoxExtractMsMsChrom.Size = new System.Drawing.Size(83, 17);
            this.m_ChkBoxExtractMsMsChrom.TabIndex = 0;
            this.m_ChkBoxExtractMsMsChrom.Text = "Extract ECC";
            this.m_ChkBoxExtractMsMsChrom.UseVisualStyleBackColor = true;
            // 
            // m_ChkBoxExtractMsChrom
            // 
            this.m_ChkBoxExtractMsChrom.AutoSize = true;
            this.m_ChkBoxExtractMsChrom.Location = new System.Drawing.Point(8, 20);
            this.m_ChkBoxExtractMsChrom.Name = "m_ChkBoxExtractMsChrom";
            this.m_ChkBoxExtractMsChrom.Size = new System.Drawing.Size(79, 17);
            this.m_ChkBoxExtractMsChrom.TabIndex = 1;
            this.m_ChkBoxExtractMsChrom.Text = "Extract EIC";
            this.m_ChkBoxExtractMsChrom.UseVisualStyleBackColor = true;
            // 
            // AutoMSMSExtractResultsControl
            // 
            this.Controls.Add(this.m_GrpBoxChromSpec);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "AutoMSMSExtractResultsControl";
            this.Size = new System.Drawing.Size(390, 123);
            this.Controls.SetChildIndex(this.m_GrpBoxChromSpec, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.m_GrpBoxChromSpec.ResumeLayout(false);
            this.m_GrpBoxChromSpec.PerformLayout();
            this.ResumeLayout(false);

        
        }
		#endregion

		#endregion
    }
}
