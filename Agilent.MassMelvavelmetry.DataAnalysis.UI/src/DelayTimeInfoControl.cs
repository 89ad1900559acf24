/*
 * Shows and edits one device's delay settings as a single row: a use-delay check box, a detector
 * name label, retention time and delay text boxes, and a delete button. The DeviceDelayInfo setter
 * takes an original and a current parameter, fills the controls from the current one, and wires
 * the input handlers. Those handlers write user edits straight into the current parameter, then
 * compare it with the original to set change icons and validate it to set error icons. Edits and
 * deletions are reported to the host through PartialDataChangeEvent and DeleteEvent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// DelayTimeInfoControl represents the part of UI that displays and allows user who manipulates
	/// DeviceDelayInfoParameter object.
	/// </summary>
	public class DelayTimeInfoControl : BaseUIParamControl
	{
        /// <summary>
        /// Gates the Start and Finish trace lines written by the constructor, the setter,
        /// PopulateUIControl and CheckForChangesAndSetIcon; they are written only when this switch
        /// is at Info level or higher.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("DelayTimeInfoControl", "DelayTimeInfoControl");

		/// <summary>
		/// Signature for DeleteEvent; the argument is the UsageKey of the current parameter.
		/// </summary>
		public delegate void DeleteEventDeletegate( string usageKey);  
        /// <summary>
        /// Raised by the delete button, followed by PartialDataChangeEvent.
        /// </summary>
        public event DeleteEventDeletegate DeleteEvent;

        /// <summary>
        /// Raised on check box clicks, deletes and some key presses, with the sender and event args
        /// of the triggering control.
        /// </summary>
        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        /// <summary>
        /// Baseline used only for change comparison; null marks the row as a newly added detector.
        /// </summary>
        private DeviceDelayInfoParameter m_OriginalDeviceDelayInfo;
        /// <summary>
        /// The object the control edits in place; every handler assigns user input directly to its
        /// properties.
        /// </summary>
        private DeviceDelayInfoParameter m_CurrentDeviceDelayInfo;

        /// <summary>
        /// Tracks whether a change has been reported since the last data load. It limits key-press
        /// notifications to the first one after loading, while clicks and deletes always report and
        /// set it.
        /// </summary>
        private bool m_EventRaised;

        /// <summary>
        /// When false, CheckForChangesAndSetIcon does nothing, so change icons are neither set nor
        /// cleared.
        /// </summary>
        private bool m_ShowErrorProviderIcons = true;

        public DelayTimeInfoControl() : base()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start); 
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent(); 

                // Timer and delete handlers are attached once here, while the input handlers are
                // attached in EnableEventHandlers each time data is loaded.
                m_Timer.Tick += new EventHandler(m_Timer_Tick);
                m_DelButton.Click += new EventHandler(m_DelButton_Click);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #region Public Functions
        /// <summary>
        /// Write-only. Expects exactly two elements, original first and current second; null or any
        /// other length is silently ignored and leaves the previous state. The current element must
        /// not be null, because PopulateUIControl reads its members.
        /// </summary>
        public DeviceDelayInfoParameter[] DeviceDelayInfo
        {
            set
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                    if (value != null && value.GetLength(0) == 2)
                    {
                        m_OriginalDeviceDelayInfo = value[0];
                        m_CurrentDeviceDelayInfo = value[1];
                        PopulateUIControl(m_CurrentDeviceDelayInfo);
                        // A new data load resets key-press reporting, so the next keystroke in
                        // either text box raises PartialDataChangeEvent again.
                        m_EventRaised = false;
                    }
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, Tm.Finish); 
                }    
            }
        }

        public bool ShowErrorProviderIcons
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
        /// Resets the controls for error,change and warning states
        /// </summary>
        public void ResetErrorState()
        {
            m_ErrorProvider.SetError(m_RTTextBox, "");
            m_ErrorProvider.SetError(m_DelayTimeTextBox, "");
            m_ErrorProvider.SetError(m_UseDelayCheckBox, "");
        }

        /// <summary>
        /// A valid parameter clears the error icons on all three input controls. An invalid one
        /// places its ValidationMessage on the check box only, whichever field caused it, and
        /// leaves the text box errors untouched.
        /// </summary>
        public void ValidateParameter()
        {
            bool bOk;

            bOk = ((Parameter)m_CurrentDeviceDelayInfo).Validate();

            if (bOk )
            {
                ResetErrorState();
            }
            else
            {
                m_ErrorProvider.SetError(m_UseDelayCheckBox, ((Parameter)m_CurrentDeviceDelayInfo).ValidationMessage);
            }
        }

        /// <summary>
        /// Method to check if the values have been changed from the original values
        /// Sets an icon to indicate user that the values have changed.
        /// </summary>
        public void CheckForChangesAndSetIcon()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                if (m_ShowErrorProviderIcons)
                {
                    // With no original to compare against, field-level comparison is skipped and a
                    // single "newly added" icon is placed on the whole control.
                    if (m_OriginalDeviceDelayInfo != null)
                    {
                        //Check if the original and the current values are different.
                        if (m_OriginalDeviceDelayInfo.Used != m_CurrentDeviceDelayInfo.Used)
                        {
                            string valueChanged = "Value has changed. Original value was ";
                            // The message names the original state, so unchecking a parameter that
                            // was originally used shows "Original value was Checked".
                            if (m_OriginalDeviceDelayInfo.Used)
                            {
                                valueChanged = valueChanged + "Checked";
                            }
                            else
                            {
                                valueChanged = valueChanged + "Unchecked";
                            }
                            m_ChangeProvider.SetError(m_UseDelayCheckBox, valueChanged);
                            UIControlUtilities.SetToolTip(m_ToolTip, m_UseDelayCheckBox, valueChanged);
                        }
                        else
                        {
                            m_ChangeProvider.SetError(m_UseDelayCheckBox, "");
                            UIControlUtilities.SetToolTip(m_ToolTip, m_UseDelayCheckBox, "");
                        }

                        // Retention time and delay differences are flagged only while the current
                        // parameter is used; when it is unused, any difference clears the icon
                        // instead of showing it.
                        if (m_CurrentDeviceDelayInfo.Used && m_OriginalDeviceDelayInfo.RetentionTime != m_CurrentDeviceDelayInfo.RetentionTime)
                        {
                            string valueChanged = "Value has changed. Original value was " + m_OriginalDeviceDelayInfo.RTValueString();
                            m_ChangeProvider.SetError(m_RTTextBox, valueChanged);
                            UIControlUtilities.SetToolTip(m_ToolTip, m_RTTextBox, valueChanged);
                        }
                        else
                        {
                            m_ChangeProvider.SetError(m_RTTextBox, "");
                            UIControlUtilities.SetToolTip(m_ToolTip, m_RTTextBox, "");
                        }

                        if (m_CurrentDeviceDelayInfo.Used && m_OriginalDeviceDelayInfo.Delay != m_CurrentDeviceDelayInfo.Delay)
                        {
                            string valueChanged = "Value has changed. Original value was " + m_OriginalDeviceDelayInfo.DelayValueString();
                            m_ChangeProvider.SetError(m_DelayTimeTextBox, valueChanged);
                            UIControlUtilities.SetToolTip(m_ToolTip, m_DelayTimeTextBox, valueChanged);
                        }
                        else
                        {
                            m_ChangeProvider.SetError(m_DelayTimeTextBox, "");
                            UIControlUtilities.SetToolTip(m_ToolTip, m_DelayTimeTextBox, "");
                        }
                    }
                    else
                    {
                        string valueChanged = "This is a newly added detector";
                        m_ChangeProvider.SetError(this, valueChanged);
                    }
                }
            }

            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        #endregion Public Functions

        /// <summary>
        /// Each call adds one more subscription, so calls must be paired with DisableEventHandlers
        /// to keep every handler attached exactly once.
        /// </summary>
        void EnableEventHandlers()
        {
            this.m_UseDelayCheckBox.Click += new System.EventHandler(this.m_UseDelayCheckBox_Click);

            this.m_RTTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_RTTextBox_Validating);
            this.m_DelayTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.m_DelayTimeTextBox_Validating);

            this.m_RTTextBox.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_DelayTimeTextBox.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
        }

        void DisableEventHandlers()
        {
            this.m_UseDelayCheckBox.Click -= new System.EventHandler(this.m_UseDelayCheckBox_Click);

            this.m_RTTextBox.Validating -= new System.ComponentModel.CancelEventHandler(this.m_RTTextBox_Validating);
            this.m_DelayTimeTextBox.Validating -= new System.ComponentModel.CancelEventHandler(this.m_DelayTimeTextBox_Validating);

            this.m_RTTextBox.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
            this.m_DelayTimeTextBox.KeyPress -= new KeyPressEventHandler(ThrowPartialDataChangeEvent);
        }

        /// <summary>
        /// Clears the input handlers, loads the values, then reattaches them. Because every load
        /// first removes and then adds, each input handler stays subscribed once no matter how
        /// often data is assigned.
        /// </summary>
        private void PopulateUIControl(DeviceDelayInfoParameter DeviceDelayParameter)
        {
            bool bIsMS, bIsUV;

            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                DisableEventHandlers();

                m_UseDelayCheckBox.Checked = DeviceDelayParameter.Used;
                // The label shows the parameter's UsageKey, replacing the designer's placeholder
                // text.
                m_DetectorNameLabel.Text = ((Parameter)DeviceDelayParameter).UsageKey;



                m_RTTextBox.Text = DeviceDelayParameter.RTValueString();
                m_DelayTimeTextBox.Text = DeviceDelayParameter.DelayValueString();

                // Only the MS flag is used. The delete button is only ever disabled here, for an
                // MS device type.
                BaseUtilities.GetDeviceTypeFlags(DeviceDelayParameter.Value.DeviceType, out bIsMS, out bIsUV);

                if (bIsMS)
                {
                    m_DelButton.Enabled = false;
                }

                // The text boxes are editable only while the delay is used, which matches the Used
                // condition in CheckForChangesAndSetIcon.
                if (DeviceDelayParameter.Used)
                {
                    m_RTTextBox.Enabled = true;
                    m_DelayTimeTextBox.Enabled = true;
                }
                else
                {
                    m_RTTextBox.Enabled = false;
                    m_DelayTimeTextBox.Enabled = false;
                 }

                EnableEventHandlers();

            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #region Event_Handlers
        /// <summary>
        /// The order matters: Used is updated first so that the change check and validation see the
        /// new state. Icons on the text boxes that have just been disabled are then cleared, so
        /// stale errors or change marks do not stay on fields the user can no longer edit.
        /// </summary>
        private void m_UseDelayCheckBox_Click(object sender, System.EventArgs e)
        {
            m_CurrentDeviceDelayInfo.Used = m_UseDelayCheckBox.Checked;

            if (m_CurrentDeviceDelayInfo.Used)
            {
                m_RTTextBox.Enabled = true;
                m_DelayTimeTextBox.Enabled = true;
            }
            else
            {
                m_RTTextBox.Enabled = false;
                m_DelayTimeTextBox.Enabled = false;
            }


            CheckForChangesAndSetIcon();

            if (!m_RTTextBox.Enabled)
            {
                UIControlUtilities.ClearIcons(m_RTTextBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            }

            if (!m_DelayTimeTextBox.Enabled)
            {
                UIControlUtilities.ClearIcons(m_DelayTimeTextBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            }

            ValidateParameter();

            this.PartialDataChangeEvent(sender, e);
            m_EventRaised = true;
        }

        /// <summary>
        /// Runs when a retention time text box is about to lose focus. Setting e.Cancel keeps focus
        /// in the box.
        /// </summary>
        private void m_RTTextBox_Validating(object sender, CancelEventArgs e)
        {
            string inputString = m_RTTextBox.Text.ToString();
            double originalRT = m_CurrentDeviceDelayInfo.RetentionTime;
            // Taken from the current parameter, not the original, so it lets the code restore the
            // last accepted value on failure and detect input that was left unchanged.
            string originalRTString = m_CurrentDeviceDelayInfo.RTValueString();

            try
            {
                // Parses with the current culture and assigns before any checks. An empty box or
                // text such as "abc" throws FormatException, which the first catch below handles.
                m_CurrentDeviceDelayInfo.RetentionTime = Convert.ToDouble(m_RTTextBox.Text);

                // Unchanged text leads to a HandleWarnings call; when that returns false, focus
                // stays in the box and the change check and validation are skipped.
                if (inputString == originalRTString)
                {
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_RTTextBox))
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                CheckForChangesAndSetIcon();
                ValidateParameter();
            }
            catch (FormatException)
            {
                // Rolls back the assignment, shows the error and tooltip, starts the timer and
                // puts the last accepted text back. For example, typing "abc" over "1.50" leaves
                // the box showing "1.50" with an error message that begins "abc is not a valid
                // value".
                m_CurrentDeviceDelayInfo.RetentionTime = originalRT;
                string errorMessage = inputString + " is not a valid value";
                UIControlUtilities.UpdateControlStateOnException(m_RTTextBox, errorMessage, m_ChangeProvider, m_ErrorProvider, m_WarningProvider, errorMessage);
                UIControlUtilities.SetToolTip(m_ToolTip, m_RTTextBox, errorMessage);
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_RTTextBox.Text = originalRTString;
                e.Cancel = true;
            }
            catch(System.SystemException ex)
            {
                m_CurrentDeviceDelayInfo.RetentionTime = originalRT;
                string errorMessage = inputString + " is not a valid value" + ex.Message;
                UIControlUtilities.UpdateControlStateOnException(m_RTTextBox, errorMessage, m_ChangeProvider, m_ErrorProvider, m_WarningProvider, errorMessage);
                UIControlUtilities.SetToolTip(m_ToolTip, m_RTTextBox, errorMessage);
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_RTTextBox.Text = originalRTString;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Mirrors the retention time handler for the Delay property. Here originalRT and
        /// originalRTString hold the previous delay value and its formatted text.
        /// </summary>
        private void m_DelayTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            string inputString = m_DelayTimeTextBox.Text.ToString();
            double originalRT = m_CurrentDeviceDelayInfo.Delay;
            string originalRTString = m_CurrentDeviceDelayInfo.DelayValueString();

            try
            {
                // An invalid or empty entry throws here, before Delay changes, and the catch
                // blocks restore the prior value anyway.
                m_CurrentDeviceDelayInfo.Delay = Convert.ToDouble(m_DelayTimeTextBox.Text);

                //Check the user input is the same as the original value
                if (inputString == originalRTString)
                {
                    //Check if there were any warnings to be shown.
                    if (!UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_DelayTimeTextBox))
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                //Check if the value of the text box is the same as the original
                //value. Set the icon to indicate change if the values are not
                //the same.
                CheckForChangesAndSetIcon();
                //Validate the parameter
                ValidateParameter();
            }
            catch (FormatException)
            {
                m_CurrentDeviceDelayInfo.Delay = originalRT;
                string errorMessage = inputString + " is not a valid value";
                UIControlUtilities.UpdateControlStateOnException(m_DelayTimeTextBox, errorMessage, m_ChangeProvider, m_ErrorProvider, m_WarningProvider, errorMessage);
                UIControlUtilities.SetToolTip(m_ToolTip, m_DelayTimeTextBox, errorMessage);
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_DelayTimeTextBox.Text = originalRTString;
                e.Cancel = true;
            }
            catch (System.SystemException ex)
            {
                m_CurrentDeviceDelayInfo.Delay = originalRT;
                string errorMessage = inputString + " is not a valid value " + ex.Message;
                UIControlUtilities.UpdateControlStateOnException(m_DelayTimeTextBox, errorMessage, m_ChangeProvider, m_ErrorProvider, m_WarningProvider, errorMessage);
                UIControlUtilities.SetToolTip(m_ToolTip, m_DelayTimeTextBox, errorMessage);
                m_Timer.Enabled = true;
                m_Timer.Start();
                m_DelayTimeTextBox.Text = originalRTString;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Forwards each timer tick to the shared utility. The timer is started after a parse
        /// failure.
        /// </summary>
        private void m_Timer_Tick(object sender, System.EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        /// <summary>
        /// Reports the row's UsageKey for removal, then signals a data change and marks it as
        /// already raised.
        /// </summary>
        private void m_DelButton_Click(object sender, EventArgs e)
        {
            DeleteEvent(((Parameter)m_CurrentDeviceDelayInfo).UsageKey);

            this.PartialDataChangeEvent(sender, e);
            m_EventRaised = true;
        }        
        #endregion Event_Handlers

        /// <summary>
        /// Attached to the KeyPress of both text boxes. If the box has an error or a warning, its
        /// icons are cleared and a change is raised every time. Otherwise a change is raised only
        /// for the first key press since the last data load.
        /// </summary>
        void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
        {
            System.Windows.Forms.Control objSender = sender as System.Windows.Forms.Control;
            // GetError returns an empty string when no message is set, so a non-empty result means
            // the box currently shows an error or warning.
            if (m_ErrorProvider.GetError(objSender)!="" || m_WarningProvider.GetError(objSender)!="")
            {
                UIControlUtilities.ClearIcons(objSender, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                PartialDataChangeEvent(sender, e);
                return;
            }


            if (!m_EventRaised)
            {
                PartialDataChangeEvent(sender, e);
                m_EventRaised = true;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container only for explicit disposal, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
           
            base.Dispose(disposing);
         
        }

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_UseDelayCheckBox = new System.Windows.Forms.CheckBox();
            this.m_DetectorNameLabel = new System.Windows.Forms.Label();
            this.m_RTTextBox = new System.Windows.Forms.TextBox();
            this.m_DelayTimeTextBox = new System.Windows.Forms.TextBox();
            this.m_DelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_UseDelayCheckBox
            // 
            this.m_UseDelayCheckBox.AutoSize = true;
            this.m_UseDelayCheckBox.Location = new System.Drawing.Point(10, 15);
            this.m_UseDelayCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.m_UseDelayCheckBox.Name = "m_UseDelayCheckBox";
            this.m_UseDelayCheckBox.Size = new System.Drawing.Size(15, 14);
            this.m_UseDelayCheckBox.TabIndex = 0;
            this.m_UseDelayCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_DetectorNameLabel
            // 
            this.m_DetectorNameLabel.AutoSize = true;
            this.m_DetectorNameLabel.Location = new System.Drawing.Point(52, 14);
            this.m_DetectorNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_DetectorNameLabel.Name = "m_DetectorNameLabel";
            this.m_DetectorNameLabel.Size = new System.Drawing.Size(28, 17);
            this.m_DetectorNameLabel.TabIndex = 1;
            this.m_DetectorNameLabel.Text = "MS";
            this.m_DetectorNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_RTTextBox
            // 
            this.m_RTTextBox.Location = new System.Drawing.Point(111, 11);
            this.m_RTTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.m_RTTextBox.Name = "m_RTTextBox";
            this.m_RTTextBox.Size = new System.Drawing.Size(85, 22);
            this.m_RTTextBox.TabIndex = 2;
            // 
            // m_DelayTimeTextBox
            // 
            this.m_DelayTimeTextBox.Location = new System.Drawing.Point(214, 11);
            this.m_DelayTimeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.m_DelayTimeTextBox.Name = "m_DelayTimeTextBox";
            this.m_DelayTimeTextBox.Size = new System.Drawing.Size(85, 22);
            this.m_DelayTimeTextBox.TabIndex = 3;
            // 
            // m_DelButton
            // 
            this.m_DelButton.Location = new System.Drawing.Point(316, 8);
            this.m_DelButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_DelButton.Name = "m_DelButton";
            this.m_DelButton.Size = new System.Drawing.Size(35, 28);
            this.m_DelButton.TabIndex = 4;
            this.m_DelButton.Text = "X";
            this.m_DelButton.UseVisualStyleBackColor = true;
            // 
            // DelayTimeInfoControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_DelButton);
            this.Controls.Add(this.m_DelayTimeTextBox);
            this.Controls.Add(this.m_RTTextBox);
            this.Controls.Add(this.m_DetectorNameLabel);
            this.Controls.Add(this.m_UseDelayCheckBox);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DelayTimeInfoControl";
            this.Size = new System.Drawing.Size(359, 45);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	
        #region members
        /// <summary>
        /// Designer component container; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Reflects and sets the current parameter's Used flag, and enables or disables both text
        /// boxes.
        /// </summary>
        private CheckBox m_UseDelayCheckBox;
        private Label m_DetectorNameLabel;
        /// <summary>
        /// Edits the current parameter's RetentionTime; its input is checked on Validating.
        /// </summary>
        private TextBox m_RTTextBox;
        /// <summary>
        /// Edits the current parameter's Delay; its input is checked on Validating.
        /// </summary>
        private TextBox m_DelayTimeTextBox;
        /// <summary>
        /// Raises DeleteEvent; disabled for MS device types.
        /// </summary>
        private Button m_DelButton;
        #endregion members
	}
}
