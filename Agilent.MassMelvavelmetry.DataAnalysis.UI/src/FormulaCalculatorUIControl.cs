/*
 * Formula-calculator form of the stacked calculator control. It wires two parameter controls, one
 * on each tab, runs FormulaCalculator, and matches stack entries by ObservedMz instead of by full
 * equality. When the mass changes in the params control, edits are written back to the stack entry
 * the controls held, and the entry for the new mass is then brought to the top or opened as a
 * pending entry. Every rebind also pushes the stacked masses, bottom to top, into the params
 * control. Tab icons and tooltips mirror each control's error, warning and change messages.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class FormulaCalculatorUIControl : CalculatorUIControl 
    {
        #region Member variable
        /// <summary>
        /// Performs the actual calculation; the base class supplies the stack top.
        /// </summary>
        private FormulaCalculator m_FormulaCalcAlgo = new FormulaCalculator();
        /// <summary>
        /// Panel width captured after construction; it is the cap used when the control is resized.
        /// </summary>
        private int panelsMaxWidth;
        private ImageList m_imageList;
        #endregion

        #region Initialization
        public FormulaCalculatorUIControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it assigns the image list to m_TabControl,
            // which is created there.
            AssignImageListToTab();
           
            // Array order matches tab order: control 0 is on tab page 0 and control 1 on tab page
            // 1, which UpdateTabIconDisplay relies on.
            m_CalcParamControl = new IParamControl[2];
            m_CalcParamControl[0] = formulaCalculatorParamsControl1;
            m_CalcParamControl[1] = formulaCalculatorLimitsControl1;

            foreach (IParamControl paramControl in m_CalcParamControl)
            {
                IIndicatorIcon indicatorIcon = paramControl as IIndicatorIcon;
                if (indicatorIcon != null)
                {
                    // Only controls that implement IIndicatorIcon update the tab icons.
                    indicatorIcon.IndicatorIconChangeEvent += new EventHandler(OnParamControl_IndicatorIconChangeEvent);
                }
            }

            formulaCalculatorParamsControl1.MassValueChangeEvent += new FormulaCalculatorParamsControl.MassChangeEventHandler(OnMassValueChangeEvent);

            // Runs after InitializeComponent so that every nested text field already exists.
            SetRightClickMenu(this);
            // Set last, because the Resize handler does nothing while this is still 0 during
            // construction.
            panelsMaxWidth = panelUIControl.Width;
        }
        #endregion
 
        #region Override
        protected override ICalculatorResults Calculate(IParameterSet parameters)
        {
            return m_FormulaCalcAlgo.Calculate(parameters as PSetFormulaCalculator);
        }
        /// <summary>
        /// Builds one mass per stack entry, bottom to top; for example, a stack of 3 gives a
        /// 3-element array. Every stack entry is assumed to be a PSetFormulaCalculator.
        /// </summary>
        protected override void AssignPsetReference(PSetReferences[] psetref)
        {
            FormulaCalculatorParamsControl sculptCalcParamsControl = m_CalcParamControl[0] as FormulaCalculatorParamsControl;
            double[] massValues = new double[this.Count];
            for (int index = 0; index < this.Count; index++)
            {
                PSetFormulaCalculator currentPsetStack = this.GetPsetFromStack(index) as PSetFormulaCalculator;
                massValues[index] = currentPsetStack.ObservedMz;
            }
            sculptCalcParamsControl.MassValues = massValues;

            base.AssignPsetReference(psetref);
        }
        /// <summary>
        /// Matching is by exact ObservedMz; a pset of any other type has no match.
        /// </summary>
        protected override IParameterSet GetMatchingPsetFromStack(IParameterSet matchedToPset)
        {
            PSetFormulaCalculator matchedpset = null;
            PSetFormulaCalculator matchedToPsetFormulaC = matchedToPset as PSetFormulaCalculator;

            if (matchedToPsetFormulaC != null)
            {
                double observedmass = matchedToPsetFormulaC.ObservedMz;
                matchedpset = this.GetPsetFromStackForMass(observedmass);
            }
            return matchedpset;
        }
        /// <summary>
        /// Finds the stack entry by the mass of matchedToPset, copies updateWithPset into it, then
        /// restores that mass. For example, an entry at 500.2 updated from a pset holding 501.0
        /// still reads 500.2, so it keeps its key.
        /// </summary>
        protected override void UpdateMatchingPSetOnStack(IParameterSet matchedToPset, IParameterSet updateWithPset)
        {
            PSetFormulaCalculator psetFormulaC = matchedToPset as PSetFormulaCalculator;
            if (psetFormulaC != null)
            {
                double observedmass = psetFormulaC.ObservedMz;
                PSetFormulaCalculator psetFormulaCToUpdate = this.GetPsetFromStackForMass(observedmass); 
                if (psetFormulaCToUpdate != null)
                {
                    psetFormulaCToUpdate.CopyFrom(updateWithPset);
                    psetFormulaCToUpdate.ObservedMz = observedmass;
                }
            }

        }
        /// <summary>
        /// Scans every pair of the first control; the last pair whose current pset is a
        /// PSetFormulaCalculator supplies both outputs.
        /// </summary>
        protected override void GetPsetsFromInnerControl(out IParameterSet current, out IParameterSet original)
        {
            current = null;
            original = null;

            PSetFormulaCalculator psetFCCurrent = null;
            PSetReferences[] psetrefs = m_CalcParamControl[0].ParameterSets;
            foreach (PSetReferences psetref in psetrefs)
            {
                if (psetref.CurrentPSet != null)
                {
                    psetFCCurrent = psetref.CurrentPSet as PSetFormulaCalculator;
                    if (psetFCCurrent != null)
                    {
                        current = psetref.CurrentPSet;
                        original = psetref.OriginalPSet;
                    }
                }
            }
        }
        /// <summary>
        /// Saves edits onto the entry the controls were bound to, then looks up the new mass; if
        /// nothing matches, a clone of the current pset (or a new default pset when none is bound)
        /// becomes the candidate that UpdateUIControlWithPset places or opens as pending.
        /// </summary>
        private void OnMassValueChangeEvent(object sender, EventArgs args) 
        {
            IParameterSet matchedpset = null;
            IParameterSet current = null;
            IParameterSet original = null;

            GetPsetsFromInnerControl(out current, out original);

            // if there is anything new in the original pset, it's corresponding
            // value also needs to be updated in the original existing pset.
            // This way next time the user chooses to edit that pset, it will
            // edit it based on the original NOT the modified copy!
            if (original != null)
            {
                // The original is located by its own ObservedMz, so the current values are written
                // to that entry and its mass is kept.
                UpdateMatchingPSetOnStack(original, current);
            }

            matchedpset = GetMatchingPsetFromStack(current);
            if (matchedpset == null)
            {
                if (current != null)
                {
                    matchedpset = current.Clone() as PSetFormulaCalculator;
                }
                else
                {
                    matchedpset = new PSetFormulaCalculator();
                }
            }
            this.UpdateUIControlWithPset(matchedpset);
        }

        /// <summary>
        /// Recurses through all nested controls and gives each text box and combo box an empty
        /// menu, which replaces the default one.
        /// </summary>
        private void SetRightClickMenu(Control parentControl)
        {
            // Trick to replace default context menu with empty one so that we will not show default context menu on text field
            foreach (System.Windows.Forms.Control control in parentControl.Controls)
            {
                this.SetRightClickMenu(control);
                if ((control is System.Windows.Forms.TextBoxBase) || (control is System.Windows.Forms.ComboBox))
                {
                    control.ContextMenu = new System.Windows.Forms.ContextMenu();
                }   
            }      
        }
        #endregion
        #region Implementation methods
        /// <summary>
        /// Returns the lowest stack entry whose ObservedMz is exactly equal to the value, or null
        /// if none is.
        /// </summary>
        private PSetFormulaCalculator GetPsetFromStackForMass(double observedmass)
        {
            PSetFormulaCalculator matchedpset = null;
            for (int index = 0; index < Count; index++)
            {
                PSetFormulaCalculator psetfCalc = GetPsetFromStack(index) as PSetFormulaCalculator; 
                if (observedmass == psetfCalc.ObservedMz)
                {
                    matchedpset = psetfCalc;
                    break;
                }
            }
            return matchedpset;
        }

        /// <summary>
        /// Example: with a cap of 374 and panel Left 4, a sender width of 378 or more keeps the
        /// panel at 374, while 300 gives 150. The table then sits 1 pixel right of the panel and
        /// fills the group box less 1 pixel.
        /// </summary>
        private void FormulaCalculatorUIControl_Resize(object sender, System.EventArgs e)
        {
            if (panelsMaxWidth != 0)
            {
                Control senderControl = sender as Control;
                if (senderControl.Width >= panelsMaxWidth + panelUIControl.Left)
                {
                    panelUIControl.Width = panelsMaxWidth;
                }
                else
                {
                    panelUIControl.Width = senderControl.Width / 2;
                }
                calculatorTable1.Left = panelUIControl.Right + 1;
                calculatorTable1.Width = grpInputParamsAndResults.Width - calculatorTable1.Left - 1 ;
            }
        }

        /// <summary>
        /// Event handler for m_CalcParamControl indicator icon change event
        /// </summary>
        private void OnParamControl_IndicatorIconChangeEvent(object sender, EventArgs e)
        {
            try
            {
                if (m_TabControl == null)
                {
                    return;
                }

                // The "if" here is needed because if the code calls this
                // handler within the same thread, then it doesn't need to
                // do the BeginInvoke.  Without the "if", there could be
                // repeated calls to the handler recursively until the thread
                // runs out of stack space.
                if (m_TabControl.InvokeRequired)
                {
                    // Posts the same handler to the control's UI thread; that call takes the else
                    // branch.
                    Trace.WriteLineIf(ts.TraceInfo, "InvokeRequired = true", "OnParamControl_IndicatorIconChangeEvent");

                    EventHandler indicatorIconChangeEvent = new EventHandler(OnParamControl_IndicatorIconChangeEvent);
                    try
                    {
                        this.BeginInvoke(indicatorIconChangeEvent, new object[] { sender, e });
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                        throw;
                    }
                }
                else
                {
                    // Reached only on the UI thread.
                    UpdateTabIconDisplay();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// The resource strings serve as image keys, and UpdateTabIconDisplay sets ImageKey from
        /// the same strings.
        /// </summary>
        private void AssignImageListToTab()
        {
            m_imageList = new ImageList();
            m_imageList.Images.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_erroricon, Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.erroricon);
            m_imageList.Images.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_warningicon, Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.warningicon);
            m_imageList.Images.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_changeicon, Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.changeicon);
            m_TabControl.ImageList = m_imageList;
        }

        private void UpdateTabIconDisplay()
        {
            if (m_TabControl == null)
            {
                return;
            }


            // The tab page index advances with the control order in m_CalcParamControl.
            int tabIndex = 0;

            foreach (IParamControl param in m_CalcParamControl)
            {
                IIndicatorIcon indicatorIcon = param as IIndicatorIcon;
                TabPage tabPage = m_TabControl.TabPages[tabIndex];

                // Error takes precedence over warning, and warning over change; with none, the
                // icon and tooltip are cleared. Each control is assumed to implement
                // IIndicatorIcon.
                if (indicatorIcon.ErrorMessage.Length > 0)
                {
                    tabPage.ImageKey = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_erroricon;
                    tabPage.ToolTipText = indicatorIcon.ErrorMessage;
                }
                else if (indicatorIcon.WarningMessage.Length > 0)
                {
                    tabPage.ImageKey = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_warningicon;
                    tabPage.ToolTipText = indicatorIcon.WarningMessage;
                }
                else if (indicatorIcon.ChangeMessage.Length > 0)
                {
                    tabPage.ImageKey = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_changeicon;
                    tabPage.ToolTipText = indicatorIcon.ChangeMessage;
                }
                else
                {
                    tabPage.ImageKey = string.Empty;
                    tabPage.ToolTipText = string.Empty;
                }
                tabIndex++;
            }
        }

        #endregion Implementation methods

        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FormulaCalculatorParamsControl formulaCalculatorParamsControl1;
        private System.Windows.Forms.TabControl m_TabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private FormulaCalculatorLimitsControl formulaCalculatorLimitsControl1;

        private void InitializeComponent()
        {
            this.formulaCalculatorParamsControl1 = new FormulaCalculatorParamsControl();
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.formulaCalculatorLimitsControl1 = new FormulaCalculatorLimitsControl();
            this.grpInputParamsAndResults.SuspendLayout();
            this.panelUIControl.SuspendLayout();
            this.m_TabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInputParamsAndResults
            // 
            this.grpInputParamsAndResults.Size = new System.Drawing.Size(653, 437);
            // 
            // calculatorTable1
            // 
            this.calculatorTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.calculatorTable1.Location = new System.Drawing.Point(376, 9);
            this.calculatorTable1.Size = new System.Drawing.Size(263, 417);
            // 
            // panelUIControl
            // 
            this.panelUIControl.Controls.Add(this.m_TabControl);
            this.panelUIControl.Location = new System.Drawing.Point(4, 9);
            this.panelUIControl.Size = new System.Drawing.Size(374, 417);
            // 
            // formulaCalculatorParamsControl1
            // 
            this.formulaCalculatorParamsControl1.Location = new System.Drawing.Point(0, 0);
            this.formulaCalculatorParamsControl1.Margin = new System.Windows.Forms.Padding(2);
            this.formulaCalculatorParamsControl1.Name = "formulaCalculatorParamsControl1";
            this.formulaCalculatorParamsControl1.Size = new System.Drawing.Size(353, 393);
            this.formulaCalculatorParamsControl1.TabIndex = 0;
            // 
            // m_TabControl
            // 
            this.m_TabControl.Controls.Add(this.tabPage1);
            this.m_TabControl.Controls.Add(this.tabPage2);
            this.m_TabControl.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(363, 416);
            this.m_TabControl.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.formulaCalculatorParamsControl1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(355, 390);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Allowed Species";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.formulaCalculatorLimitsControl1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(355, 387);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Limits";
            // 
            // formulaCalculatorLimitsControl1
            // 
            this.formulaCalculatorLimitsControl1.BackColor = System.Drawing.SystemColors.Control;
            this.formulaCalculatorLimitsControl1.Location = new System.Drawing.Point(0, 3);
            this.formulaCalculatorLimitsControl1.Name = "formulaCalculatorLimitsControl1";
            this.formulaCalculatorLimitsControl1.Size = new System.Drawing.Size(353, 213);
            this.formulaCalculatorLimitsControl1.TabIndex = 0;
            // 
            // FormulaCalculatorUIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormulaCalculatorUIControl";
            this.Size = new System.Drawing.Size(658, 433);
            this.Resize += new System.EventHandler(this.FormulaCalculatorUIControl_Resize);
            this.grpInputParamsAndResults.ResumeLayout(false);
            this.panelUIControl.ResumeLayout(false);
            this.m_TabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region Tracing
        /// <summary>
        /// Gates trace output from the icon-change handler.
        /// </summary>
        static TraceSwitch ts = new TraceSwitch("FormulaCalculatorUIControl", "FormulaCalculatorUIControl debugging");
        #endregion
    }
}
