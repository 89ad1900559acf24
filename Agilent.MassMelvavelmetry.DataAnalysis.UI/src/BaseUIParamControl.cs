/*
 * Provides a base user control for parameter panels that shows change, warning and error
 * indicators. It builds three error providers and relays their message changes as an
 * indicator-icon change event. It relays the same event from registered child controls, so a
 * listener on this control hears about changes anywhere below it. The indicator message properties
 * check the children in the order they were added and fall back to this control's own provider.
 * Protected helpers compare, validate, default or restore the parameter sets in m_PSets, which
 * derived panels must fill before calling them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis;

using Agilent.MassMelvavelmetry.DataAnalysis.Properties;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolTip;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class BaseUIParamControl : UserControl, IIndicatorIcon, ICommonBaseParamControl
    {
        /// <summary>
        /// Backing field for the explicitly implemented IIndicatorIcon event. It is raised for this
        /// control's own provider changes and for every registered child's change.
        /// </summary>
        protected event EventHandler m_indicatorIconChangeEvent;
        /// <summary>
        /// Change, error and warning marks each get their own provider, so each kind keeps its own
        /// icon and message record.
        /// </summary>
        protected CoreUIErrorProvider m_ChangeProvider;
        protected CoreUIErrorProvider m_ErrorProvider;
        protected CoreUIErrorProvider m_WarningProvider;
        /// <summary>
        /// CreateErrorProviders gives it a 2000 ms interval; nothing in this class starts it or
        /// handles its tick.
        /// </summary>
        protected Timer m_Timer;

        /// <summary>
        /// While this is null, every parameter-set helper below returns false without doing
        /// anything.
        /// </summary>
        protected PSetReferences[] m_PSets = null;

        protected string m_ErrorInfo;

        /// <summary>
        /// A 1x1 panel whose only role here is to take focus briefly in DoForcedValidation.
        /// </summary>
        private Panel dummyPanel;

        protected object m_ToolTip;

        /// <summary>
        /// Filled by AddChildUIParamControl. The indicator message properties scan it in insertion
        /// order.
        /// </summary>
        List<IIndicatorIcon> m_childIIndicatorIconInterfaces = new List<IIndicatorIcon>();
        
        public BaseUIParamControl()
        {
            InitializeComponent();
            // Runs after the designer setup, so the providers attach to an already initialised
            // container.
            CreateErrorProviders();
        }
        /// <summary>
        /// Panels that are driven only through their ParameterSets take these IParamControl
        /// members from here; both accessors throw.
        /// </summary>
        public IParameterSet CurrentParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public IParameterSet OriginalParameterSet
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Only a WinForms ToolTip or an UltraToolTipManager is accepted. Any other value,
        /// including null, throws InvalidCastException and keeps the previous tooltip.
        /// </summary>
        public Object TooltipObject
        {
            get
            {
                return m_ToolTip;
            }
            set
            {
                if (value is System.Windows.Forms.ToolTip)
                {
                    m_ToolTip = value as System.Windows.Forms.ToolTip;
                }
                else if (value is UltraToolTipManager)
                {
                    m_ToolTip = value as UltraToolTipManager;
                }
                else
                {
                    throw new InvalidCastException();
                }
            }
        }
        /// <summary>
        /// Every provider is set to never blink, given its icon and wired to one shared handler. A
        /// NullReferenceException at any step ends the setup silently, and the fields after that
        /// step stay null.
        /// </summary>
        private void CreateErrorProviders()
        {
            try
            {
                m_ChangeProvider = new CoreUIErrorProvider(this);
                m_ErrorProvider = new CoreUIErrorProvider(this);
                m_WarningProvider = new CoreUIErrorProvider(this);

                m_ChangeProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                m_ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                m_WarningProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

                m_ChangeProvider.Icon = Resources.changeicon;
                m_WarningProvider.Icon = Resources.warningicon;
                m_ErrorProvider.Icon = Resources.erroricon;

                // The three providers share this handler, so SetError or Clear on any of them
                // surfaces as an indicator-icon change.
                m_ChangeProvider.MessageChangeEvent += new EventHandler(OnMessageChangeEvent);
                m_ErrorProvider.MessageChangeEvent += new EventHandler(OnMessageChangeEvent);
                m_WarningProvider.MessageChangeEvent += new EventHandler(OnMessageChangeEvent);
                m_Timer = new Timer();
                m_Timer.Interval = 2000;

                // This default tooltip manager stays in place until the TooltipObject setter
                // replaces it.
                UltraToolTipManager tt = new UltraToolTipManager();
                tt.DisplayStyle = ToolTipDisplayStyle.Default;
                m_ToolTip = tt;
            }
            catch (NullReferenceException)
            {
            }

        }

        private void OnMessageChangeEvent(Object sender, EventArgs e)
        {
            // The provider is the incoming sender, but listeners receive this control as the
            // sender.
            FireIndicatorIconChangeEvent(new EventArgs());

        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent()
        {
            dummyPanel = new Panel();
            SuspendLayout();
            // 
            // dummyPanel
            // 
            dummyPanel.Location = new Point(0, 0);
            dummyPanel.Name = "dummyPanel";
            dummyPanel.Size = new Size(1, 1);
            dummyPanel.TabIndex = 0;
            Controls.Add(dummyPanel);
            // 
            // BaseUIParamControl
            // 
            Name = "BaseUIParamControl";
            ResumeLayout(false);
        } 
        #endregion
        /// <summary>
        /// Returns true only when m_PSets is non-empty and every entry has both sets present and
        /// equal. An empty array returns false. Example: with three entries where the second
        /// differs, the loop stops at index 1 and returns false without looking at the third.
        /// </summary>
        protected bool AreAllParameterSetsEqual()
        {
            bool newOriginalSets = false;
            if (null != m_PSets)
            {
                for (int i = 0; i < m_PSets.Length; i++)
                {
                    if (m_PSets[i].CurrentPSet != null && m_PSets[i].OriginalPSet != null)
                    {
                        if (false == m_PSets[i].CurrentPSet.Equals(m_PSets[i].OriginalPSet))
                        {
                            newOriginalSets = false;
                            break;
                        }
                        else
                        {
                            newOriginalSets = true;
                        }
                    }
                    else
                    {
                        newOriginalSets = false;
                        break;
                    }
                }
            }
            return newOriginalSets;
        }

        /// <summary>
        /// Returns true only when m_PSets is non-empty and every current set exists and passes
        /// Validate. The loop stops at the first missing or invalid set, so later sets are not
        /// validated.
        /// </summary>
        protected bool AreCurrentSetsValid()
        {
            bool isValid = false;
            if (null != m_PSets)
            {
                for (int i = 0; i < m_PSets.Length; i++)
                {
                    if (m_PSets[i].CurrentPSet != null)
                    {
                        if (false == m_PSets[i].CurrentPSet.Validate())
                        {
                            isValid = false;
                            break;
                        }
                        else
                        {
                            isValid = true;
                        }
                    }
                    else
                    {
                        isValid = false;
                        break;
                    }
                }
            }
            return isValid;
        }

        /// <summary>
        /// Resets the sets in array order and stops at the first null current set. Sets before that
        /// point stay reset. Example: for [a, null, c], a is reset, c is untouched, and the method
        /// returns false.
        /// </summary>
        protected bool SetParameterSetsToDefault()
        {
            bool hasReset = false;
            if (null != m_PSets)
            {
                for (int i = 0; i < m_PSets.Length; i++)
                {
                    if (m_PSets[i].CurrentPSet != null)
                    {
                        m_PSets[i].CurrentPSet.SetToDefault();
                        hasReset = true;
                    }
                    else
                    {
                        hasReset = false;
                        break;
                    }
                }
            }
            return hasReset;

        }
        /// <summary>
        /// Copies each original set into its current set in order. Like SetParameterSetsToDefault,
        /// it stops at the first incomplete entry and returns false. Entries already copied keep
        /// the copied values.
        /// </summary>
        protected bool ResetUIControl()
        {
            bool isReset = false;
            if (null != m_PSets)
            {
                for (int i = 0; i < m_PSets.Length; i++)
                {
                    if (m_PSets[i].CurrentPSet != null && m_PSets[i].OriginalPSet != null)
                    {
                        m_PSets[i].CurrentPSet.CopyFrom(m_PSets[i].OriginalPSet);
                        isReset = true;
                    }
                    else
                    {
                        isReset = false;
                        break;
                    }
                }
            }
            return isReset;
        }
        /// <summary>
        /// Moves focus to dummyPanel and back, so the active control loses and regains focus, the
        /// path WinForms uses to raise validation events. Radio buttons and the no-active-control
        /// case are left alone.
        /// </summary>
        protected void DoForcedValidation()
        {
            Control activeControl = ActiveControl;
            if (null != activeControl && false == (activeControl is RadioButton))
            {
                dummyPanel.Focus();
                activeControl.Focus();
            }
        }

        #region IIndicatorIcon Members

        /// <summary>
        /// This event can only be reached through an IIndicatorIcon reference. Derived classes
        /// raise it through FireIndicatorIconChangeEvent.
        /// </summary>
        event EventHandler IIndicatorIcon.IndicatorIconChangeEvent
        {
            add
            {
                m_indicatorIconChangeEvent += value;
            }
            remove
            {
                m_indicatorIconChangeEvent -= value;
            }
        }
        /// <summary>
        /// Raises the event synchronously with this control as sender. Exceptions thrown by
        /// handlers reach the caller unchanged.
        /// </summary>
        protected void FireIndicatorIconChangeEvent(EventArgs e)
        {
            try
            {
                EventHelper.FireEventSynchronously(m_indicatorIconChangeEvent, new object[] { this, e });
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The first non-empty child message wins, in registration order. Only when all children
        /// are empty is this control's own error provider used. Example: children returning "" and
        /// "Out of range" give "Out of range", even if the own provider also holds a message.
        /// </summary>
        string IIndicatorIcon.ErrorMessage
        {
            get
            {
                string errorMessage = string.Empty;
                foreach (IIndicatorIcon child in m_childIIndicatorIconInterfaces)
                {
                    errorMessage = child.ErrorMessage;
                    if (errorMessage.Length > 0)
                    {
                        break;
                    }
                }
                if (errorMessage.Length == 0)
                {
                    errorMessage = m_ErrorProvider.MessageString;
                }
                return errorMessage;
            }
        }

        /// <summary>
        /// Uses the same child-first lookup as ErrorMessage, falling back to the warning provider.
        /// </summary>
        string IIndicatorIcon.WarningMessage
        {
            get
            {
                string warningMessage = string.Empty;
                foreach (IIndicatorIcon child in m_childIIndicatorIconInterfaces)
                {
                    warningMessage = child.WarningMessage;
                    if (warningMessage.Length > 0)
                    {
                        break;
                    }
                }
                if (warningMessage.Length == 0)
                {
                    warningMessage = m_WarningProvider.MessageString;
                }
                return warningMessage;
            }
        }

        /// <summary>
        /// Uses the same child-first lookup as ErrorMessage, falling back to the change provider.
        /// </summary>
        string IIndicatorIcon.ChangeMessage
        {
            get
            {
                string changeMessage = string.Empty;
                foreach (IIndicatorIcon child in m_childIIndicatorIconInterfaces)
                {
                    changeMessage = child.ChangeMessage;
                    if (changeMessage.Length > 0)
                    {
                        break;
                    }
                }
                if (changeMessage.Length == 0)
                {
                    changeMessage = m_ChangeProvider.MessageString;
                }
                return changeMessage;
            }
        }
        /// <summary>
        /// Handles child events and re-raises with this control as sender and fresh arguments.
        /// Listeners see the parent, not the originating child.
        /// </summary>
        protected void OnIndicatorIconChangeEvent(Object sender, EventArgs e)
        {
            try
            {
                EventHelper.FireEventSynchronously(m_indicatorIconChangeEvent, new object[] { this, new EventArgs() });
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Registers the child and subscribes to its event. A null argument is skipped. Adding the
        /// same child twice lists and subscribes it twice, so each of its changes then fires this
        /// event twice.
        /// </summary>
        protected void AddChildUIParamControl(BaseUIParamControl childControl)
        {
            IIndicatorIcon childIIndicatorParamControl = childControl as IIndicatorIcon;
            if (childIIndicatorParamControl != null)
            {
                m_childIIndicatorIconInterfaces.Add(childIIndicatorParamControl);
                childIIndicatorParamControl.IndicatorIconChangeEvent += new EventHandler(OnIndicatorIconChangeEvent);
            }
        }
        /// <summary>
        /// Empties the list only. Subscriptions made by AddChildUIParamControl stay in place, so
        /// removed children still trigger this control's event.
        /// </summary>
        protected void RemoveAllChildUIParamControl()
        {
            if (m_childIIndicatorIconInterfaces.Count > 0)
            {
                m_childIIndicatorIconInterfaces.Clear();
            }
        }
        #endregion

        #region ICommonBaseParamControl Members

        /// <summary>
        /// The explicit interface member delegates to the virtual hook. The base hook answers true,
        /// and derived panels override VContinueOKButtonPress to change that answer.
        /// </summary>
        bool ICommonBaseParamControl.ContinueOKButtonPress()
        {
            return VContinueOKButtonPress();
        }

        protected virtual bool VContinueOKButtonPress()
        {
            return true;
        }
        #endregion
    }
}
