/*
 * A WinForms user control that edits three plot display settings held in a PSetLineDefinitions
 * parameter set: whether a background grid is shown, the plot font style and the plot font size.
 * The host hands in an original and a current set through IParamControl.ParameterSets. The control
 * fills its widgets from the current set, marks widgets whose value differs from the original, and
 * validates. User edits flow back through event handlers that write into the current set and then
 * rerun change marking and validation. Bad font size input is rolled back and reported with a
 * warning icon, a tooltip and m_Timer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Summary description for PlotDisplayControl.
	/// </summary>
	public class PlotDisplayControl : Agilent.MassMelvavelmetry.DataAnalysis.BaseUIParamControl, IParamControl
	{

        #region Private Class-Level Members

		/// <summary>
		/// m_OriginalParamSet is the baseline that change icons compare against, and
		/// m_CurrentParamSet is the set the widgets edit. Both stay null until the ParameterSets
		/// setter finds a matching reference, so they must be assigned before anything reads them.
		/// </summary>
		PSetLineDefinitions m_OriginalParamSet, m_CurrentParamSet;
		/// <summary>
		/// Backing delegate behind the add and remove accessors of PartialDataChangeEvent.
		/// </summary>
		ParamControlPartialDataEventHandler bw;

        //global tracing switch recognized by the trace listener
        static TraceSwitch ts = new TraceSwitch("PlotDisplayControl", "PlotDisplayControl debugging");

        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox m_CheckBoxShowPlotGrid;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox m_cmbBoxFontSize;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox m_cmbBoxFontStyle;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// When false, the font size handlers still roll back bad input but show no warning icon or
		/// tooltip, start no timer and leave focus free to move.
		/// </summary>
		private bool m_ShowErrorProviderIcons = true;

        #endregion


        #region Constructors and Destructors

		public PlotDisplayControl()
		{
			// InitializeComponent must run first because the next two calls use the controls it
			// creates; m_Timer_Tick is attached once here and stays attached for the control's
			// lifetime.
			InitializeComponent();
            AssociateControlsWithParameters();
            EnableEventHandlers();
            m_Timer.Tick += new System.EventHandler(m_Timer_Tick);

            //set the number of parameter sets
            //this allows our design-time instantiation to know how many paramsets this control has
            m_PSets = new PSetReferences[1];
        }

		#endregion

      
        #region IParamControl Implementation

        void IParamControl.ForceValidation()
        {
            try
            {
                // The try/finally traces Finish even when the wrapped call throws, and both traces
                // are written only when the switch level includes Info.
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

        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // The widgets are refreshed only when the base class reports that defaults were
                // applied. Stale error icons are cleared before validation so that only errors
                // from the new values remain.
                if (SetParameterSetsToDefault() == true)
                {
                    PopulateUIControl(m_CurrentParamSet);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        string IParamControl.ErrorMessage
        {
            get
            {
                return m_ErrorInfo;
            }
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

        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Uses the same refresh sequence as Default, and runs it only when ResetUIControl
                // returns true.
                if (ResetUIControl() == true)
                {
                    PopulateUIControl(m_CurrentParamSet);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Gets/Sets the ParameterSets.  The actual parameter sets are stored in the PSetReferences object
        /// </summary>
        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }
            set
            {
               // A null array is ignored. The first reference whose original and current sets are
               // both PSetLineDefinitions wins. For example, with [reference of another type,
               // matching reference] the second is taken and any later matches are skipped. If
               // nothing matches, the previous state is kept.
               if (value != null)
                {
                    PSetLineDefinitions originalPSet = null;
                    PSetLineDefinitions paramSet = null;
                    //loop through the array of incoming references trying to find one that matches our type
                    foreach (PSetReferences tempRef in value)
                    {
                        originalPSet = tempRef.OriginalPSet as PSetLineDefinitions;
                        if (originalPSet != null)
                        {
                            paramSet = tempRef.CurrentPSet as PSetLineDefinitions;
                            if (paramSet != null)
                            {
                                m_OriginalParamSet = originalPSet;
                                m_CurrentParamSet = paramSet;

                                m_PSets[0].OriginalPSet = m_OriginalParamSet;
                                m_PSets[0].CurrentPSet = m_CurrentParamSet;
                         
                                // The widgets are populated before icons and validation run, so
                                // the markers sit on widgets that already show the new values.
                                PopulateUIControl(m_CurrentParamSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                                return;
                            }
                        }
                    }
                    // we searched through the provided pSets and did not find one that matches our type
                    // return without doing anything.  The problem is, there is no indication to the
                    // outside world that this happened.
                }
                return;         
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

        public event ParamControlPartialDataEventHandler PartialDataChangeEvent
        {
            // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                bw += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                bw -= value;
            }
        }

        #endregion 

        #region Methods

		/// <summary>
		/// Each Tag holds the key of the parameter the control edits. The font size handlers cast
		/// the Tag to string to index m_CurrentParamSet.
		/// </summary>
		private void AssociateControlsWithParameters()
		{
            m_CheckBoxShowPlotGrid.Tag = PSetLineDefinitions.KeyShowPlotGrid;
            m_cmbBoxFontStyle.Tag = PSetLineDefinitions.KeyPlotFontStyle;
            m_cmbBoxFontSize.Tag = PSetLineDefinitions.KeyPlotFontSize;
        }

		/// <summary>
		/// Must stay paired with DisableEventHandlers; calling it twice without a disable in
		/// between would attach each handler twice.
		/// </summary>
		private void EnableEventHandlers()
		{
			this.m_CheckBoxShowPlotGrid.Click += new System.EventHandler(this.m_CheckBoxShowPlotGrid_Click);
			this.m_cmbBoxFontStyle.SelectedIndexChanged += new System.EventHandler(this.m_cmbBoxFontStyle_SelectedIndexChanged);
			this.m_cmbBoxFontSize.SelectedIndexChanged += new System.EventHandler(this.m_cmbBoxFontSize_SelectedIndexChanged);
			this.m_cmbBoxFontSize.Validating += new System.ComponentModel.CancelEventHandler(this.m_cmbBoxFontSize_Validating);
		}

		/// <summary>
		/// Removal works with fresh delegates because delegates compare equal when their target and
		/// method match.
		/// </summary>
		private void DisableEventHandlers()
		{
			this.m_CheckBoxShowPlotGrid.Click -= new System.EventHandler(this.m_CheckBoxShowPlotGrid_Click);
			this.m_cmbBoxFontStyle.SelectedIndexChanged -= new System.EventHandler(this.m_cmbBoxFontStyle_SelectedIndexChanged);
			this.m_cmbBoxFontSize.SelectedIndexChanged -= new System.EventHandler(this.m_cmbBoxFontSize_SelectedIndexChanged);
			this.m_cmbBoxFontSize.Validating -= new System.ComponentModel.CancelEventHandler(this.m_cmbBoxFontSize_Validating);
		}

        void PopulateUIControl(PSetLineDefinitions paramSet)
        {
			try	
			{
				// Handlers are detached first so that setting Checked, SelectedItem and Text below
				// does not write back into the set or trigger validation.
				DisableEventHandlers();
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				if (paramSet.ShowPlotGrid)
				{
					this.m_CheckBoxShowPlotGrid.Checked = true;
				}
				else
				{
					this.m_CheckBoxShowPlotGrid.Checked = false;
				}

				// Each list is refilled before its value is set. SelectedItem is matched against
				// the list items by value, so the boxed FontStyle must equal one of the four
				// entries.
				FillPlotFontStyle();
                this.m_cmbBoxFontStyle.SelectedItem = paramSet.PlotFontStyle;
				FillPlotFontSize();
				// Font size is written as text rather than selected from the list, so a stored
				// value that is not in the list, such as 10.5, still shows.
				this.m_cmbBoxFontSize.Text = (paramSet[PSetLineDefinitions.KeyPlotFontSize] as DoubleParameter).Value.ToString();
				EnableEventHandlers();
			}
			finally
			{
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
        }

        /// <summary>
        /// The whole set is validated at once. If it passes, all error icons are cleared; otherwise
        /// each widget is passed to ProcessInvalidParameter, which receives m_ErrorInfo by ref.
        /// </summary>
        void ValidateCurrentParameterSet()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_CurrentParamSet.Validate() == true)
                {
                    ResetErrorState();
            	}
                else
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_CheckBoxShowPlotGrid, m_ErrorProvider,
                        m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
					UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_cmbBoxFontStyle, m_ErrorProvider,
                        m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
					UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_cmbBoxFontSize, m_ErrorProvider,
                        m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);

				}
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

		/// <summary>
		/// An empty string clears the ErrorProvider icon. Change and warning icons are left as they
		/// are.
		/// </summary>
		void ResetErrorState()
		{
			m_ErrorProvider.SetError(m_CheckBoxShowPlotGrid, "");
			m_ErrorProvider.SetError(m_cmbBoxFontStyle, "");
			m_ErrorProvider.SetError(m_cmbBoxFontSize, "");
		}

        /// <summary>
        /// oppositeString carries the display text of each original value to the change check. For
        /// example, an original ShowPlotGrid of true gives "Checked", and an original font size of
        /// 10 gives "10".
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                string oppositeString;
                if (m_OriginalParamSet.ShowPlotGrid)
                {
                    oppositeString = "Checked";
                }
                else
                {
                    oppositeString = "Unchecked";
                }

                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_CheckBoxShowPlotGrid,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oppositeString, m_ToolTip);
				oppositeString = m_OriginalParamSet.PlotFontStyle.ToString();
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_cmbBoxFontStyle,
					m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oppositeString, m_ToolTip);
				oppositeString = m_OriginalParamSet.PlotFontSize.ToString();
				UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_cmbBoxFontSize,
					m_ErrorProvider, m_ChangeProvider, m_WarningProvider, oppositeString, m_ToolTip);
			}
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

		/// <summary>
		/// Click fires after the checkbox has toggled, so Checked already holds the new state that
		/// is copied into the set.
		/// </summary>
		private void m_CheckBoxShowPlotGrid_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

				if (m_CheckBoxShowPlotGrid.Checked == true)
				{
					m_CurrentParamSet.ShowPlotGrid = true;
				}
				else
				{
					m_CurrentParamSet.ShowPlotGrid = false;
				}
			
				CheckForChangesAndSetIcon();
				ValidateCurrentParameterSet();
			}
			finally
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
			}
		}

		/// <summary>
		/// Guarded because selection can change before any set is assigned. For the combined entry,
		/// the item text is "Bold, Italic", which Enum.Parse accepts as comma-separated flags and
		/// turns back into Bold|Italic.
		/// </summary>
		private void m_cmbBoxFontStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_CurrentParamSet != null)
			{
				m_CurrentParamSet.PlotFontStyle = (System.Drawing.FontStyle) Enum.Parse(typeof(FontStyle), m_cmbBoxFontStyle.SelectedItem.ToString()) ;
				CheckForChangesAndSetIcon();
				ValidateCurrentParameterSet();
			}
		}

		/// <summary>
		/// The current text and stored value are captured before the try block so that every
		/// failure path can restore them.
		/// </summary>
		private void m_cmbBoxFontSize_Validating(object sender, CancelEventArgs e)
		{
			string badInput = m_cmbBoxFontSize.Text;
			Double tempValue = ((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value;
			try
			{
				Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
				// Parses using the current culture and rounds to two places with decimal.Round's
				// default to-even rule; "12.345" becomes 12.34 and "12.355" becomes 12.36. The
				// rounded text is then written back to the box.
				decimal value = decimal.Round(Convert.ToDecimal(m_cmbBoxFontSize.Text), 2);
				((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value = double.Parse(value.ToString());
				m_cmbBoxFontSize.Text = value.ToString();
				// This branch runs only when icons are shown, the rounded value equals the
				// previous one and HandleWarnings returns false. It then cancels validation to
				// keep focus here and skips change marking.
				if ((m_ShowErrorProviderIcons == true) && (value == Convert.ToDecimal(tempValue))
					&& (UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_cmbBoxFontSize) == false))
				{
					e.Cancel = true; // This prevents the focus from going anywhere.
					return;
				}

				CheckForChangesAndSetIcon();
				ValidateCurrentParameterSet();

			}
			catch (FormatException)
			{
				// Non-numeric text such as "abc" lands here. The old value is restored and the
				// message cites the limits from the original set. An empty entry is reported as
				// "Empty".
				Trace.WriteLineIf(ts.TraceError, Tm.Caught, "");

				((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value = tempValue;
				m_cmbBoxFontSize.Text = tempValue.ToString();
				ClearIcons(m_cmbBoxFontSize);

				string limitMessage = "Value must be " + m_OriginalParamSet[(string)m_cmbBoxFontSize.Tag].LimitString(true);  
				if (m_ShowErrorProviderIcons == true)
				{
					if (string.IsNullOrEmpty(badInput) == true)
					{
						badInput = "Empty";
					}
					m_WarningProvider.SetError(m_cmbBoxFontSize, badInput + " is not a valid value. " + limitMessage);
					UIControlUtilities.SetToolTip(m_ToolTip, m_cmbBoxFontSize, badInput + " is not a valid value. " + limitMessage);

					// The timer starts and cancelling keeps focus in the box while the warning is
					// shown. With icons off, the rollback is silent and focus may leave.
					m_Timer.Enabled = true;
					m_Timer.Start();
					e.Cancel = true;

					return;
				}
			}
			catch (System.SystemException exc)
			{
				// Other system exceptions land here, for example an OverflowException from a digit
				// string too large for decimal. The message then uses the exception text instead
				// of the limit string.
				Trace.WriteLineIf(ts.TraceError, Tm.Caught, exc.Message);

				((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value = tempValue;
				m_cmbBoxFontSize.Text = tempValue.ToString();
				ClearIcons(m_cmbBoxFontSize);

				if (m_ShowErrorProviderIcons == true)
				{
					m_WarningProvider.SetError(m_cmbBoxFontSize, badInput + " is not a valid value. " + exc.Message);
					UIControlUtilities.SetToolTip(m_ToolTip, m_cmbBoxFontSize, badInput + " is not a valid value. " + exc.Message);

					m_Timer.Enabled = true;
					m_Timer.Start();
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Same parse, round and rollback logic as the Validating handler, for picks from the list.
		/// With no CancelEventArgs it cannot hold focus, so the matching branches simply return.
		/// </summary>
		private void m_cmbBoxFontSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_CurrentParamSet != null)
			{
				string badInput = m_cmbBoxFontSize.Text;
				Double tempValue = ((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value;
				try
				{
					decimal value = decimal.Round(Convert.ToDecimal(m_cmbBoxFontSize.Text), 2);
					((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value = double.Parse(value.ToString());
					m_cmbBoxFontSize.Text = value.ToString();
					if ((m_ShowErrorProviderIcons == true) && (value == Convert.ToDecimal(tempValue))
						&& (UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_cmbBoxFontSize) == false))
					{
						return;
					}

					CheckForChangesAndSetIcon();
					ValidateCurrentParameterSet();

				}
				catch (FormatException)
				{
					((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value = tempValue;
					m_cmbBoxFontSize.Text = tempValue.ToString();
					ClearIcons(m_cmbBoxFontSize);

					string limitMessage = "Value must be " + m_OriginalParamSet[(string)m_cmbBoxFontSize.Tag].LimitString(true);  
					if (m_ShowErrorProviderIcons == true)
					{
						if (string.IsNullOrEmpty(badInput) == true)
						{
							badInput = "Empty";
						}
						m_WarningProvider.SetError(m_cmbBoxFontSize, badInput + " is not a valid value. " + limitMessage);
						UIControlUtilities.SetToolTip(m_ToolTip, m_cmbBoxFontSize, badInput + " is not a valid value. " + limitMessage);

						m_Timer.Enabled = true;
						m_Timer.Start();

						return;
					}
				}
				catch (System.SystemException exc)
				{
					((IDoubleParameter)(m_CurrentParamSet[(string)m_cmbBoxFontSize.Tag])).Value = tempValue;
					m_cmbBoxFontSize.Text = tempValue.ToString();
					ClearIcons(m_cmbBoxFontSize);

					if (m_ShowErrorProviderIcons == true)
					{
						m_WarningProvider.SetError(m_cmbBoxFontSize, badInput + " is not a valid value. " + exc.Message);
						UIControlUtilities.SetToolTip(m_ToolTip, m_cmbBoxFontSize, badInput + " is not a valid value. " + exc.Message);

						m_Timer.Enabled = true;
						m_Timer.Start();
					}
				}
			}
		}

		/// <summary>
		/// Each tick of m_Timer, which the warning paths start, is handed to the shared utility.
		/// </summary>
		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			UIControlUtilities.HandleTimerEvent(m_Timer);
		}

        private void ClearIcons(Control control)
        {
            UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
        }

		/// <summary>
		/// Lists four entries in this order: Regular, Italic, Bold and Bold|Italic. Any style the
		/// set can hold must be among them for PopulateUIControl to select it.
		/// </summary>
		private void FillPlotFontStyle()
		{
			m_cmbBoxFontStyle.Items.Clear();
			m_cmbBoxFontStyle.Items.Add(System.Drawing.FontStyle.Regular);
			m_cmbBoxFontStyle.Items.Add(System.Drawing.FontStyle.Italic);
			m_cmbBoxFontStyle.Items.Add(System.Drawing.FontStyle.Bold);
			m_cmbBoxFontStyle.Items.Add(System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
		}

		/// <summary>
		/// The sizes are boxed ints offered as suggestions. The box is not DropDownList, so free
		/// text can also be typed and is parsed by the handlers.
		/// </summary>
		private void FillPlotFontSize()
		{
			this.m_cmbBoxFontSize.Items.Clear();
			this.m_cmbBoxFontSize.Items.AddRange(new object[] {8,9,10,11,12,14,16,20,24,28,36,48,72});
		}

		#endregion

        #region IDisposable Members

		/// <summary>
		/// Only the designer container is disposed here; the base class handles the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_CheckBoxShowPlotGrid = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_cmbBoxFontSize = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cmbBoxFontStyle = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_CheckBoxShowPlotGrid
            // 
            this.m_CheckBoxShowPlotGrid.AutoSize = true;
            this.m_CheckBoxShowPlotGrid.Location = new System.Drawing.Point(7, 20);
            this.m_CheckBoxShowPlotGrid.Margin = new System.Windows.Forms.Padding(4);
            this.m_CheckBoxShowPlotGrid.Name = "m_CheckBoxShowPlotGrid";
            this.m_CheckBoxShowPlotGrid.Size = new System.Drawing.Size(140, 17);
            this.m_CheckBoxShowPlotGrid.TabIndex = 1;
            this.m_CheckBoxShowPlotGrid.Text = "Display background grid";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_cmbBoxFontSize);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_cmbBoxFontStyle);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_CheckBoxShowPlotGrid);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(347, 80);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "All plot windows";
            // 
            // m_cmbBoxFontSize
            // 
            this.m_cmbBoxFontSize.FormattingEnabled = true;
            this.m_cmbBoxFontSize.Location = new System.Drawing.Point(237, 46);
            this.m_cmbBoxFontSize.Name = "m_cmbBoxFontSize";
            this.m_cmbBoxFontSize.Size = new System.Drawing.Size(82, 21);
            this.m_cmbBoxFontSize.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(174, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Font size:";
            // 
            // m_cmbBoxFontStyle
            // 
            this.m_cmbBoxFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbBoxFontStyle.FormattingEnabled = true;
            this.m_cmbBoxFontStyle.Location = new System.Drawing.Point(65, 46);
            this.m_cmbBoxFontStyle.Name = "m_cmbBoxFontStyle";
            this.m_cmbBoxFontStyle.Size = new System.Drawing.Size(82, 21);
            this.m_cmbBoxFontStyle.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Font style:";
            // 
            // PlotDisplayControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "PlotDisplayControl";
            this.Size = new System.Drawing.Size(356, 92);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
