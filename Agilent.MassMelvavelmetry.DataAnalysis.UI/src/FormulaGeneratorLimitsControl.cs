using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Limits page of the formula generator: the lowest score, the largest m/z error and its units,
    /// the range of double bond equivalents, the number of formulas kept and the largest mass of a
    /// PSetFormulaCalculator. The MS/MS mass error row has no parameter in the formula calculator
    /// and stays disabled.
    /// </summary>
    public class FormulaGeneratorLimitsControl : BaseUIParamControl, IParamControl
    {
        private static TraceSwitch ts = new TraceSwitch("FormulaGeneratorLimitsControl", "FormulaGeneratorLimitsControl debugging");

        protected PSetFormulaCalculator m_OriginalParamSet;
        protected PSetFormulaCalculator m_CurrentParamSet;

        private bool m_ShowErrorProviderIcons = true;
        private TextBox[] m_TextBoxes;
        private IContainer components = null;

        public FormulaGeneratorLimitsControl()
        {
            InitializeComponent();

            m_txtMinScore.Tag = PSetFormulaCalculator.KeyMinimumScore;
            m_txtMaxMSMass.Tag = PSetFormulaCalculator.KeyMaximumMzError;
            m_txtMinDBE.Tag = PSetFormulaCalculator.KeyMinimumDbe;
            m_txtMaxDBE.Tag = PSetFormulaCalculator.KeyMaximumDbe;
            m_txtMaxHits.Tag = PSetFormulaCalculator.KeyMaximumHits;
            m_txtMaxMass.Tag = PSetFormulaCalculator.KeyMaximumMass;
            m_ComboMzErrUnits.Tag = PSetFormulaCalculator.KeyMzErrorUnits;
            m_TextBoxes = new TextBox[] { m_txtMinScore, m_txtMaxMSMass, m_txtMinDBE, m_txtMaxDBE, m_txtMaxHits, m_txtMaxMass };

            m_ComboMzErrUnits.Items.Add(BaseUtilities.GetEnumString(DataUnit.PartsPerMillion, DataValueType.Unspecified, StringType.Symbol, StringCasing.AsDefined, true));
            m_ComboMzErrUnits.Items.Add(BaseUtilities.GetEnumString(DataUnit.Mz, DataValueType.Unspecified, StringType.Symbol, StringCasing.AsDefined, true));

            foreach (TextBox textBox in m_TextBoxes)
            {
                textBox.Validating += new CancelEventHandler(OnTextBoxValidating);
                textBox.KeyPress += new KeyPressEventHandler(OnTextBoxKeyPress);
            }
            m_ComboMzErrUnits.SelectedIndexChanged += new EventHandler(OnComboMzErrUnitsSelectedIndexChanged);
            m_Timer.Tick += new EventHandler(OnTimerTick);

            // A single slot: the ParameterSets setter only ever writes index 0.
            m_PSets = new PSetReferences[1];
        }

        #region IParamControl Members

        public new event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        PSetReferences[] IParamControl.ParameterSets
        {
            get { return m_PSets; }
            set
            {
                if (value == null)
                {
                    return;
                }
                // The first entry whose original and current sets are both PSetFormulaCalculator.
                foreach (PSetReferences pSet in value)
                {
                    PSetFormulaCalculator originalSet = pSet.OriginalPSet as PSetFormulaCalculator;
                    PSetFormulaCalculator currentSet = pSet.CurrentPSet as PSetFormulaCalculator;
                    if (originalSet != null && currentSet != null)
                    {
                        m_OriginalParamSet = originalSet;
                        m_CurrentParamSet = currentSet;
                        m_PSets[0].OriginalPSet = originalSet;
                        m_PSets[0].CurrentPSet = currentSet;
                        PopulateUIControl();
                        return;
                    }
                }
            }
        }

        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        bool IParamControl.ShowErrorProviderIcons
        {
            get { return m_ShowErrorProviderIcons; }
            set { m_ShowErrorProviderIcons = value; }
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            return AreAllParameterSetsEqual();
        }

        bool IParamControl.IsCurrentSetValid()
        {
            return AreCurrentSetsValid();
        }

        void IParamControl.Reset()
        {
            if (ResetUIControl())
            {
                PopulateUIControl();
            }
        }

        void IParamControl.Default()
        {
            if (SetParameterSetsToDefault())
            {
                PopulateUIControl();
            }
        }

        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        #endregion

        #region Helper methods

        private void PopulateUIControl()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            m_ComboMzErrUnits.SelectedIndexChanged -= new EventHandler(OnComboMzErrUnitsSelectedIndexChanged);
            foreach (TextBox textBox in m_TextBoxes)
            {
                textBox.Text = m_CurrentParamSet[textBox.Tag.ToString()].ValueString;
            }
            m_ComboMzErrUnits.SelectedIndex = m_CurrentParamSet.Get<DataUnit>(PSetFormulaCalculator.KeyMzErrorUnits) == DataUnit.PartsPerMillion ? 0 : 1;
            m_ComboMzErrUnits.SelectedIndexChanged += new EventHandler(OnComboMzErrUnitsSelectedIndexChanged);
            CheckForChangesAndSetIcons();
        }

        /// <summary>
        /// A change icon beside each value that differs from the original, an error icon beside each
        /// value out of its limits.
        /// </summary>
        private void CheckForChangesAndSetIcons()
        {
            List<Control> controls = new List<Control>(m_TextBoxes);
            controls.Add(m_ComboMzErrUnits);
            foreach (Control control in controls)
            {
                string key = control.Tag.ToString();
                UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, control,
                    m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_OriginalParamSet[key].ValueString, m_ToolTip);
                if (m_CurrentParamSet[key].IsValid)
                {
                    m_ErrorProvider.SetError(control, string.Empty);
                }
                else
                {
                    UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, control,
                        m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
                }
            }
            FireIndicatorIconChangeEvent(EventArgs.Empty);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Writes the typed number into the set; text that is not a number is refused with a warning
        /// and the set's value put back.
        /// </summary>
        private void OnTextBoxValidating(object sender, CancelEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (m_CurrentParamSet == null)
            {
                return;
            }
            try
            {
                if (m_CurrentParamSet[textBox.Tag.ToString()] is ILongParameter)
                {
                    UIControlUtilities.AssignLongParameter(m_CurrentParamSet, textBox);
                }
                else
                {
                    UIControlUtilities.AssignDoubleParameter(m_CurrentParamSet, textBox);
                }
            }
            catch (SystemException)
            {
                textBox.Text = m_CurrentParamSet[textBox.Tag.ToString()].ValueString;
                UIControlUtilities.ClearIcons(textBox, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                m_WarningProvider.SetError(textBox, "Not a valid number");
                m_Timer.Enabled = true;
                m_Timer.Start();
                return;
            }
            CheckForChangesAndSetIcons();
        }

        private void OnComboMzErrUnitsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_CurrentParamSet != null)
            {
                m_CurrentParamSet.Set(PSetFormulaCalculator.KeyMzErrorUnits, m_ComboMzErrUnits.SelectedIndex == 0 ? DataUnit.PartsPerMillion : DataUnit.Mz);
                CheckForChangesAndSetIcons();
            }
        }

        private void OnTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            ParamControlPartialDataEventHandler handler = PartialDataChangeEvent;
            if (handler != null)
            {
                EventHelper.FireEventSynchronously(handler, new object[] { this, EventArgs.Empty });
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        protected GroupBox groupBox1;
        protected GroupBox groupBox2;
        protected GroupBox groupBox3;
        protected Label label1;
        protected Label label2;
        protected Label label3;
        protected Label label4;
        protected Label label5;
        protected Label label8;
        protected Label label9;
        protected Label label10;
        protected Label label11;
        protected TextBox m_txtMinScore;
        protected CheckBox m_chkMaxMSMass;
        protected TextBox m_txtMaxMSMass;
        protected ComboBox m_ComboMzErrUnits;
        protected TextBox m_txtMinDBE;
        protected TextBox m_txtMaxDBE;
        protected TextBox m_txtMaxHits;
        protected TextBox m_txtMaxMass;
        protected TextBox m_txtMSMSMassMDa;
        protected TextBox m_txtMSMSMassPpm;

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.m_txtMinScore = new TextBox();
            this.m_chkMaxMSMass = new CheckBox();
            this.m_txtMaxMSMass = new TextBox();
            this.m_ComboMzErrUnits = new ComboBox();
            this.m_txtMinDBE = new TextBox();
            this.m_txtMaxDBE = new TextBox();
            this.m_txtMaxHits = new TextBox();
            this.m_txtMaxMass = new TextBox();
            this.m_txtMSMSMassMDa = new TextBox();
            this.m_txtMSMSMassPpm = new TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1: score, m/z error, DBE range, results
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_txtMinScore);
            this.groupBox1.Controls.Add(this.m_chkMaxMSMass);
            this.groupBox1.Controls.Add(this.m_txtMaxMSMass);
            this.groupBox1.Controls.Add(this.m_ComboMzErrUnits);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_txtMinDBE);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.m_txtMaxDBE);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.m_txtMaxHits);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(345, 130);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Results";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 21);
            this.label1.Name = "label1";
            this.label1.Text = "Minimum score:";
            this.m_txtMinScore.Location = new System.Drawing.Point(178, 18);
            this.m_txtMinScore.Name = "m_txtMinScore";
            this.m_txtMinScore.Size = new System.Drawing.Size(57, 20);
            this.m_txtMinScore.TabIndex = 1;
            // The calculator always keeps formulas within the m/z error, so the box stays checked.
            this.m_chkMaxMSMass.AutoCheck = false;
            this.m_chkMaxMSMass.Checked = true;
            this.m_chkMaxMSMass.Location = new System.Drawing.Point(9, 45);
            this.m_chkMaxMSMass.Name = "m_chkMaxMSMass";
            this.m_chkMaxMSMass.Size = new System.Drawing.Size(160, 17);
            this.m_chkMaxMSMass.Text = "Maximum m/z error:";
            this.m_txtMaxMSMass.Location = new System.Drawing.Point(178, 44);
            this.m_txtMaxMSMass.Name = "m_txtMaxMSMass";
            this.m_txtMaxMSMass.Size = new System.Drawing.Size(57, 20);
            this.m_txtMaxMSMass.TabIndex = 2;
            this.m_ComboMzErrUnits.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_ComboMzErrUnits.Location = new System.Drawing.Point(262, 43);
            this.m_ComboMzErrUnits.Name = "m_ComboMzErrUnits";
            this.m_ComboMzErrUnits.Size = new System.Drawing.Size(60, 21);
            this.m_ComboMzErrUnits.TabIndex = 3;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 73);
            this.label2.Name = "label2";
            this.label2.Text = "Double bond equivalents:";
            this.m_txtMinDBE.Location = new System.Drawing.Point(178, 70);
            this.m_txtMinDBE.Name = "m_txtMinDBE";
            this.m_txtMinDBE.Size = new System.Drawing.Size(57, 20);
            this.m_txtMinDBE.TabIndex = 4;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(241, 72);
            this.label10.Name = "label10";
            this.label10.Text = "to";
            this.m_txtMaxDBE.Location = new System.Drawing.Point(262, 69);
            this.m_txtMaxDBE.Name = "m_txtMaxDBE";
            this.m_txtMaxDBE.Size = new System.Drawing.Size(57, 20);
            this.m_txtMaxDBE.TabIndex = 5;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 99);
            this.label4.Name = "label4";
            this.label4.Text = "Maximum results:";
            this.m_txtMaxHits.Location = new System.Drawing.Point(178, 96);
            this.m_txtMaxHits.Name = "m_txtMaxHits";
            this.m_txtMaxHits.Size = new System.Drawing.Size(57, 20);
            this.m_txtMaxHits.TabIndex = 6;
            // 
            // groupBox2: largest mass, and the MS/MS mass error row below it
            // 
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.m_txtMaxMass);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.m_txtMSMSMassMDa);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.m_txtMSMSMassPpm);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Location = new System.Drawing.Point(3, 139);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(345, 140);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Mass";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 23);
            this.label5.Name = "label5";
            this.label5.Text = "Maximum mass:";
            this.m_txtMaxMass.Location = new System.Drawing.Point(178, 20);
            this.m_txtMaxMass.Name = "m_txtMaxMass";
            this.m_txtMaxMass.Size = new System.Drawing.Size(57, 20);
            this.m_txtMaxMass.TabIndex = 0;
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(9, 109);
            this.label3.Name = "label3";
            this.label3.Text = "MS/MS error:";
            this.m_txtMSMSMassMDa.Enabled = false;
            this.m_txtMSMSMassMDa.Location = new System.Drawing.Point(93, 106);
            this.m_txtMSMSMassMDa.Name = "m_txtMSMSMassMDa";
            this.m_txtMSMSMassMDa.Size = new System.Drawing.Size(60, 20);
            this.label8.AutoSize = true;
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(158, 109);
            this.label8.Name = "label8";
            this.label8.Text = "mDa";
            this.label9.AutoSize = true;
            this.label9.Enabled = false;
            this.label9.Location = new System.Drawing.Point(195, 109);
            this.label9.Name = "label9";
            this.label9.Text = "+";
            this.m_txtMSMSMassPpm.Enabled = false;
            this.m_txtMSMSMassPpm.Location = new System.Drawing.Point(219, 106);
            this.m_txtMSMSMassPpm.Name = "m_txtMSMSMassPpm";
            this.m_txtMSMSMassPpm.Size = new System.Drawing.Size(60, 20);
            this.label11.AutoSize = true;
            this.label11.Enabled = false;
            this.label11.Location = new System.Drawing.Point(288, 109);
            this.label11.Name = "label11";
            this.label11.Text = "ppm";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(3, 285);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(345, 60);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            // 
            // FormulaGeneratorLimitsControl
            // 
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Name = "FormulaGeneratorLimitsControl";
            this.Size = new System.Drawing.Size(353, 350);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
