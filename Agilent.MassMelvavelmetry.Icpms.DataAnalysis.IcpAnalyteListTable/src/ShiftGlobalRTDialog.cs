using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This object will be used to display a dialog that allows the
    /// selection of a global RT shift value for a selected method
    /// setup file.
    /// </summary>
    public partial class ShiftGlobalRTDialog : Form
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public ShiftGlobalRTDialog()
        {
            InitializeComponent();

            // The designer leaves BoundObject null, so it has to be set before anything binds or
            // reads ShiftedRT. Adding it to components disposes it with the form.
            m_parameter.BoundObject = new ShiftedRTParameter(components);

            SetRTUnits();
            // OK stays off until the text changes once, because an untouched editor has no error
            // set but also no value.
            m_buttonOK.Enabled = false;
        }

        #region Public Properties

        /// <summary>
        /// Shifted RT value.
        /// </summary>
        public double ShiftedRT
        {
            get 
            {
                double shifted;
                // The bound value is an untyped object holding whatever the editor pushed. Null or
                // non-numeric text, such as "abc", yields 0.
                if (m_parameter.BoundObject.ShiftedRT != null && double.TryParse(m_parameter.BoundObject.ShiftedRT.ToString(), out shifted))
                {
                    return shifted;
                }
                return 0;
            }
        }

        /// <summary>
        /// Shifted RT Units.
        /// </summary>
        public RTRecognitionWindowUnits ShiftedUinits
        {
            get 
            {
                // Percent only when its radio is checked. Otherwise this is Absolute, including
                // when neither radio is checked.
                if (this.m_radioPercent.Checked)
                    return RTRecognitionWindowUnits.Percent;
                return RTRecognitionWindowUnits.Minutes;
            }
        }

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Set the initial RT units.  This shuold always be set to the
        /// most recent values used.
        /// </summary>
        private void SetRTUnits()
        {
            try
            {
                switch (MethodTableConfiguration.ShiftGlobalRTUnits)
                {
                    case RTRecognitionWindowUnits.Minutes:
                        m_radioMin.Checked = true;
                        break;
                    case RTRecognitionWindowUnits.Percent:
                        m_radioPercent.Checked = true;
                        break;
                    // An unlisted unit value leaves both radios unchecked, which ShiftedUinits
                    // reports as Absolute.
                    default:
                        break;
                }
            }
            catch
            {
                // Fallback when the last-used units cannot be read.
                m_radioPercent.Checked = true;
            }
        }

        /// <summary>
        /// Event to catch after the RT has been populated and the
        /// tool tip errors need to be set.
        /// </summary>
        /// <param name="sender">The caller</param>
        /// <param name="e">The event parameters</param>
        private void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            var control = e.Binding.Control as Infragistics.Win.UltraWinEditors.UltraTextEditor;
            if (control == null) return;

            double parsed;
            if (double.TryParse(control.Text, out parsed))
            {
                m_errorProvider.SetError(e.Binding.Control, null);
            }
            else
            {
                // A negative padding the width of the icon draws it over the right edge of the
                // editor instead of beside it.
                this.m_errorProvider.SetIconPadding(m_textShiftedRT, -this.m_errorProvider.Icon.Width);
                m_errorProvider.SetError(control, Resources.Msg_InvalidShiftedRT);
            }

            // The binding is never cancelled; invalid text is reported only through the error
            // provider.
            e.Cancel = false;
        }

        #region UI event handlers

        /// <summary>
        /// Event handler for the OK click button.
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">The arguments passed in</param>
        private void OnOKClick(object sender, EventArgs e)
        {
            // With an error showing, nothing happens and the dialog stays open, so callers only
            // see DialogResult.OK with a numeric entry.
            if (!HasErrors)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Event handler for the Cancel click button.
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">The arguments passed in</param>
        private void OnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Event handler for when the global adjust changes.
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">The arguments passed in</param>
        private void OnShiftedRTValueChanged(object sender, EventArgs e)
        {
            m_buttonOK.Enabled = !HasErrors;
        }

        /// <summary>
        /// Event handler for the key up for the shifted RT value.  Asll the handling
        /// here to catch the enter which commits the value.
        /// </summary>
        /// <param name="sender">The calling object</param>
        /// <param name="e">The arguments passed in</param>
        private void OnShiftedRTKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter reaches the OK path even while the OK button is disabled, so the HasErrors
                // check in OnOKClick is what keeps an invalid entry from closing the dialog.
                OnOKClick(sender, e);
            }
        }

        #endregion UI event handlers

        #region private properties

        /// <summary>
        /// Property to collect the error status of the required inputs.
        /// </summary>
        private bool HasErrors {
            // An empty error string means the entry is valid.
            get { return !(m_errorProvider.GetError(m_textShiftedRT).Length == 0);  }
        }

        #endregion private properties

        #endregion Private Methods

        #region private classes

        /// <summary>
        /// Private object used to allow a comonent object to bind to.
        /// </summary>
        private class ShiftedRTParameter : Component
        {
            internal ShiftedRTParameter()
            {
                m_shiftedRT = null;
            }

            internal ShiftedRTParameter(IContainer container) : this()
            {
                container.Add(this);
            }

            ~ShiftedRTParameter()
            {
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
            }

            public object ShiftedRT
            {
                get { return m_shiftedRT; }
                set { m_shiftedRT = value; }
            }

            private object m_shiftedRT;
        }

        /// <summary>
        /// Private object used to allow set the component as a general purpose
        /// data binding.
        /// </summary>
        private class BindingShiftedRTParameter : BindingObject<ShiftedRTParameter>
        {
            internal BindingShiftedRTParameter() { }
            internal BindingShiftedRTParameter(IContainer container) : base (container) { }
        }

        #endregion
    }
}
