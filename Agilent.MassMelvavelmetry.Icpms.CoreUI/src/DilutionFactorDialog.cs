using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Dialog used to set or update Dilution, Dilution Factor, Sample Amount, and/or Total Sample Amount
    /// </summary>
    public partial class DilutionFactorDialog : Form
    {

        /// <summary>
        /// Column names
        /// </summary>
        internal class ColumnKey
        {
            /// <summary>
            /// These strings must match the DataRow column names. A missing column makes the row
            /// indexer throw.
            /// </summary>
            internal static readonly string SampleName = "SampleName";
            internal static readonly string TotalSampleAmount = "TotalSampleAmount";
            internal static readonly string TotalDilution = "TotalDilution";
            internal static readonly string SampleAmount = "SampleAmount";
            internal static readonly string Dilution = "Dilution";
            internal static readonly string AutoDilution = "AutoDilution";
        }

        /// <summary>
        /// Results of the dialog box with the calculations set
        /// </summary>
        public class DilutionInfo
        {
            /// <summary>
            /// Values are set once in the constructor and exposed read-only.
            /// </summary>
            private double m_totalDilution;
            private double m_totalSampleAmount;
            private double m_sampleAmount;
            private double m_dilution;
            private double m_multiplier;

            /// <summary>
            /// Only allow instaniation from within assembly
            /// </summary>
            internal DilutionInfo(double totalDilution, double totalSampleAmount, double sampleAmount, double dilution, double multiplier)
            {
                this.m_totalDilution = totalDilution;
                this.m_totalSampleAmount = totalSampleAmount;
                this.m_sampleAmount = sampleAmount;
                this.m_dilution = dilution;
                this.m_multiplier = multiplier;
                
            }
            /// <summary>
            /// The total dilution calculated with all values including auto dilution,
            /// if there is one
            /// </summary>
            public double TotalDilution
            {
                get
                {
                    return this.m_totalDilution;
                }
            }

            /// <summary>
            /// The total sample amount
            /// </summary>
            public double TotalSampleAmount
            {
                get
                {
                    return this.m_totalSampleAmount;
                }
            }


            /// <summary>
            /// The sample amount
            /// </summary>
            public double SampleAmount
            {
                get
                {
                    return this.m_sampleAmount;
                }
            }

            /// <summary>
            /// The dilution
            /// </summary>
            public double Dilution
            {
                get
                {
                    return this.m_dilution;
                }
            }

            /// <summary>
            /// The multiplier ( Total Sample Amount / Sample Amount ) * Dilution * Auto Dilution
            /// </summary>
            public double Multiplier
            {
                get
                {
                    return this.m_multiplier;
                }
            }
        }

        /// <summary>
        /// CatBase also serves as the form's Name.
        /// </summary>
        private const string CatBase = "DilutionFactorDialog";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Type of application need for dialog.  Different numeric format are allowed
        /// for each.
        /// </summary>
        public enum ApplicationType
        {
            /// <summary>
            /// Data Analysis
            /// </summary>
            DA,

            /// <summary>
            /// Acquisition
            /// </summary>
            Acq,

            /// <summary>
            /// The full-quant and semi-quant worktables of the analysis program
            /// </summary>
            IcpQuant,
            SQ
        }

        /// <summary>
        /// The default shows one decimal, so 200 displays as "200.0".
        /// </summary>
        private string m_multiplierFormat = "F1";

        /// <summary>
        /// The dialog result's Multiplier format as a string
        /// </summary>
        public string MultiplierFormat
        {
            set
            {
                this.m_multiplierFormat = value;
            }

            get
            {
                return this.m_multiplierFormat;
            }
        }

        DataRow m_batchRow;
        ApplicationType m_type;
        /// <summary>
        /// This stays null until OK is pressed with valid input.
        /// </summary>
        DilutionInfo m_resultInfo;
        bool m_isAutoDilution;
        double m_autoDilution;
        double m_autoDilutionFactor;

       
        /// <summary>
        /// The results that are populated after the OK button is pressed
        /// </summary>
        public DilutionInfo Results 
        {
            get
            {
                return this.m_resultInfo;
            }
        }

        double m_calResult;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type">Type of application requesting the relationship.  Different object will require a different format of number to be returned.</param>
        /// <param name="row">This is the DataRow with the column names values from the query.</param>
        public DilutionFactorDialog(ApplicationType type, DataRow row)
        {
            this.m_type = type;
            this.m_batchRow = row;
            // The row indexer throws if the column is missing. The unboxing cast requires the
            // stored value to be a double, not another numeric type.
            this.m_autoDilution = (row[ColumnKey.AutoDilution] is System.DBNull) ? 1 : (double) row[ColumnKey.AutoDilution];
            
            InitializeComponent();
            // Order matters here. SetTotalDilution reads m_calResult and m_autoDilutionFactor,
            // which the two preceding calls assign.
            SetText();
            SetCalculatedDilutionFactor();
            SetAutoDilutionFactor();
            SetTotalDilution();

            // The editors take their text from m_bindingSource, whose data source is m_parameters.
            // Binding is set up after the displays are filled from the row.
            DilutionParameters parameter = new DilutionParameters(this.components);

            parameter.SetDilutionParameters(row);
            m_parameters.BoundObject = parameter;


        }

        private void SetText()
        {
            StringBuilder sb = new StringBuilder(Properties.Resources.DilutionDlgTextBase);
            
            // A sample without a name leaves the title as the base resource text.
            if ( !(m_batchRow[ColumnKey.SampleName] is System.DBNull) )
            {
                sb.Append(": ").Append((String) m_batchRow[ColumnKey.SampleName]);
            }

            this.Text = sb.ToString();
        }

        private void SetCalculatedDilutionFactor()
        {
            double sampleAmount = (m_batchRow[ColumnKey.SampleAmount] is System.DBNull) ? 1.0 : (double)m_batchRow[ColumnKey.SampleAmount];
            double totalSampleAmt = (m_batchRow[ColumnKey.TotalSampleAmount] is System.DBNull) ? 1.0 : (double)m_batchRow[ColumnKey.TotalSampleAmount];
            double dilution = (m_batchRow[ColumnKey.Dilution] is System.DBNull) ? 1.0 : (double)m_batchRow[ColumnKey.Dilution];

            // A DBNull column counts as 1, so a missing value leaves the factor unchanged. For
            // example, 50 / 0.5 * 2 = 200. This is double division, so a stored zero sample amount
            // gives infinity rather than an exception.
            this.m_calResult = totalSampleAmt / sampleAmount * dilution;

            // The constructor runs this before a caller can set MultiplierFormat, so the first
            // display always uses "F1". A format set later only affects recalculations.
            string strResult = this.m_calResult.ToString(MultiplierFormat);
            m_calDilutionFactorText.Text = strResult;
        }
        
        private void SetAutoDilutionFactor()
        {
            this.m_isAutoDilution = !(m_batchRow[ColumnKey.AutoDilution] is System.DBNull);
            // This reads the same column as m_autoDilution. m_autoDilutionFactor feeds the
            // on-screen total, while m_autoDilution feeds the confirmed result.
            this.m_autoDilutionFactor = (this.m_isAutoDilution)? (double) m_batchRow[ColumnKey.AutoDilution] : 1.0;

            // Unlike the other displays, this uses the default ToString rather than
            // MultiplierFormat.
            this.m_autoDilText.Text = (this.m_isAutoDilution) ? this.m_autoDilutionFactor.ToString() : Properties.Resources.NotAvailableCaption;
        }

        private void SetTotalDilution()
        {
            // For example, a calculated factor of 200 with an auto dilution of 10 shows 2000.0
            // under "F1". It shows 200.0 when there is no auto dilution.
            double autoDilution = this.m_autoDilutionFactor * this.m_calResult;

            this.m_totalDilText.Text = autoDilution.ToString(MultiplierFormat);
        }

        /// <summary>
        /// Binding for text boxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            
            Infragistics.Win.UltraWinEditors.UltraTextEditor textBox = e.Binding.Control as Infragistics.Win.UltraWinEditors.UltraTextEditor;

            if ( null == textBox)
            {
                return;
            }
            else
            {
                double valueToTest;
                
                try
                {
                    // double.Parse follows the current culture, and empty text throws, so a blank
                    // field is reported as invalid.
                    valueToTest = double.Parse( textBox.Text );
                }
                catch
                {

                     // set error provider that message has a custom value
                    m_errorProvider.SetError(textBox, Properties.Resources.Msg_DilutionInvalidValue);

                    // Leaving Cancel false keeps the binding in effect even for bad input. The
                    // error icon reports the problem instead of the binding blocking it.
                    e.Cancel = false;
                    return;
                }

                // Zero and negative values are rejected. Clearing with null removes the error so
                // IsNoError can pass.
                if( valueToTest > 0 )
                {
                    m_errorProvider.SetError(e.Binding.Control, null);

                }
                else
                {

                     // set error provider that message has a custom value
                    m_errorProvider.SetError(e.Binding.Control, Properties.Resources.Msg_DilutionRangeError);

                }

                e.Cancel = false;

            }   

        }

        /// <summary>
        /// On ok button pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOkClick(object sender, EventArgs e)
        {
            // The OK check relies on error-provider messages, not on a fresh parse. Results is
            // assigned only through _Calculate(true) below.
            if (this.IsNoError)
            {
                this._Calculate(true);
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }

            this.Close();
            
        }

        /// <summary>
        /// On cancel button pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancelClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        #region Events

        private void OnParamTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Called in the text boxes are modified
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextChanged(object sender, EventArgs e)
        {
            this._Calculate(false);
        }
        private void OnTextValueChanged(object sender, EventArgs e)
        {
            // The OK button follows the same error state that OnOkClick checks.
            this.m_buttonOk.Enabled = this.IsNoError;
        }
        private bool IsNoError
        {
            get
            {
                // GetError returns an empty string for a control without an error. Only the three
                // editable fields are checked.
                return this.m_errorProvider.GetError(this.m_textTotalSampleAmount).Length == 0
                    && this.m_errorProvider.GetError(this.m_textSampleAmount).Length == 0
                    && this.m_errorProvider.GetError(this.m_textDilution).Length == 0;
            }
        }
        /// <summary>
        /// isAllParamSet is true only from OnOkClick. Typing passes false, which refreshes the
        /// displays but leaves Results untouched.
        /// </summary>
        void _Calculate(bool isAllParamSet)
        {
            bool hasError = false;
            double totalSampleAmount = double.NaN;


            try
            {
                totalSampleAmount = double.Parse(m_textTotalSampleAmount.Text);
                if (totalSampleAmount <= 0)
                {
                    hasError = true;
                }
            }
            catch
            {
                hasError = true;
            }

            double sampleAmount = double.NaN;

            try
            {
                sampleAmount = double.Parse(m_textSampleAmount.Text);
                if (sampleAmount <= 0)
                {
                    hasError = true;
                }
            }
            catch
            {
                hasError = true;
            }

            double dilutionFactor = double.NaN;

            try
            {
                dilutionFactor = double.Parse(m_textDilution.Text);
                if (dilutionFactor <= 0)
                {
                    hasError = true;
                }
            }
            catch
            {
                hasError = true;
            }

            // Any field that is empty, unparsable or not above zero blanks both derived displays.
            // m_calResult keeps its previous value in that case.
            if(hasError)
            {
                // empty all calculation
                m_calDilutionFactorText.Text = String.Empty;
                m_totalDilText.Text = String.Empty;
                return;
            }


            this.m_calResult = totalSampleAmount / sampleAmount * dilutionFactor;

            string strResult = this.m_calResult.ToString(MultiplierFormat);

            // display the result
            m_calDilutionFactorText.Text = strResult;

            this.SetTotalDilution();
            
            // update results if all param set
            if(isAllParamSet)
            {
                // Confirmation folds the auto dilution into the result. For example, total 50,
                // sample 0.5 and dilution 2 give 50 / 0.5 * 2 = 200, and an auto dilution of 10
                // makes it 2000. Both TotalDilution and Multiplier receive this same product.
                this.m_calResult = this.m_calResult * this.m_autoDilution;

                this.m_resultInfo = new DilutionInfo(this.m_calResult, totalSampleAmount,
                                                     sampleAmount, dilutionFactor, this.m_calResult);

            }
        }

        /// <summary>
        /// Glue logic to apply style on label paired with edit box that currently
        /// has focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextEditorEnter(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraTextEditor editorControl = sender as Infragistics.Win.UltraWinEditors.UltraTextEditor;

            if ( null == editorControl )
            {
                return;
            }

            // These cases match the Name strings assigned in InitializeComponent. Renaming a
            // control without updating its case silently drops the highlight.
            switch(editorControl.Name)
            {

                case "m_textTotalSampleAmount":
                    this.m_labelFinalWV.Appearance.FontData.Bold = DefaultableBoolean.True;
                    this.m_labelFinalWV.Appearance.ForeColor = Color.Blue;
                    break;

                case "m_textSampleAmount":
                    this.m_labelSampleWV.Appearance.FontData.Bold = DefaultableBoolean.True;
                    this.m_labelSampleWV.Appearance.ForeColor = Color.Blue;
                    break;

                case "m_textDilution":
                    this.m_labelMultiplier.Appearance.FontData.Bold = DefaultableBoolean.True;
                    this.m_labelMultiplier.Appearance.ForeColor = Color.Blue;
                    break;

            }
        }

        /// <summary>
        /// Glue logic to remove focus style on editor control label that loses
        /// focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void OnTextEditorLeave(object sender, EventArgs e)
        {
            Infragistics.Win.UltraWinEditors.UltraTextEditor editorControl = sender as Infragistics.Win.UltraWinEditors.UltraTextEditor;

            if ( null == editorControl )
            {
                return;
            }

            // This must mirror the cases in OnTextEditorEnter, or a label stays highlighted after
            // focus leaves.
            switch(editorControl.Name)
            {

                 case "m_textTotalSampleAmount":
                    this.m_labelFinalWV.Appearance.FontData.Bold = DefaultableBoolean.False;
                    this.m_labelFinalWV.Appearance.ForeColor = Color.Black;
                    break;

                 case "m_textSampleAmount":
                    this.m_labelSampleWV.Appearance.FontData.Bold = DefaultableBoolean.False;
                    this.m_labelSampleWV.Appearance.ForeColor = Color.Black;
                    break;

                 case "m_textDilution":
                    this.m_labelMultiplier.Appearance.FontData.Bold = DefaultableBoolean.False;
                    this.m_labelMultiplier.Appearance.ForeColor = Color.Black;
                  
                    break;

            }

        }

        /// <summary>
        /// Gives user a what-is-this focus and clickable area as they
        /// may not be familiar with abbreviations.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExpressionLabelClick(object sender, EventArgs e)
        {


            Infragistics.Win.Misc.UltraLabel editorControl = sender as Infragistics.Win.Misc.UltraLabel;

            if (null == editorControl)
            {
                return;
            }

            // Label names map to the editor each one stands for in the displayed expression.
            // Unknown labels are ignored.
            switch (editorControl.Name)
            {

                case "m_labelFinalWV":
                    this.m_textTotalSampleAmount.Focus();
                    break;

                case "m_labelSampleWV":
                     this.m_textSampleAmount.Focus();
                    break;

                case "m_labelMultiplier":
                    this.m_textDilution.Focus();

                    break;

            }

        }

        #endregion


    }
}
