/*
 * Hosts one mass-calculator parameter control in the shared calculator layout and keeps a stack of
 * parameter sets keyed by base formula. When the inner control reports a formula change, its edits
 * are first written back to the stack entry for the old formula. The control is then loaded with
 * the stack entry for the new formula. Calculation goes to a MassCalculator, and resizing splits
 * the width between the parameter panel and the results table.
 */
using System.Windows.Forms;
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public partial class MassCalculatorUIControl : CalculatorUIControl
	{
    private MassCalculator m_MassCalcAlgo = new MassCalculator();
    /// <summary>
    /// Designer width of the parameter panel, captured after InitializeComponent; while it is zero
    /// the resize handler does no layout.
    /// </summary>
    private int panelsMaxWidth;

    public MassCalculatorUIControl()
    {
      InitializeComponent();

      // The overrides below read index 0 of this array and cast it to the mass parameter control.
      m_CalcParamControl = new IParamControl[] { massCalculatorParametersUIControl1 };
      massCalculatorParametersUIControl1.FormulaChangeEvent += OnFormulaChangeEvent;
      // Walks the whole control tree so that text boxes and combo boxes at any depth get an empty
      // context menu.
      SetRightClickMenu(this);

      panelsMaxWidth = panelUIControl.Width;
    }

    private void OnFormulaChangeEvent(object sender, EventArgs args)
    {
      IParameterSet matchingPSet = null;
      IParameterSet curPSet;
      IParameterSet origPset;
      GetPsetsFromInnerControl(out curPSet, out origPset);
      // Saving first keeps the old formula's edits on its stack entry before the control shows
      // another formula.
      if (origPset != null)
        UpdateMatchingPSetOnStack(origPset, curPSet);

      matchingPSet = GetMatchingPsetFromStack(curPSet);
      // With no stack entry for the formula, a clone of the current set is used, or a default set
      // if there is no current set.
      if (matchingPSet == null)
        if (curPSet != null)
          matchingPSet = curPSet.Clone() as PSetMassCalculator;
        else
          matchingPSet = new PSetMassCalculator();

      UpdateUIControlWithPset(matchingPSet);
    }

    protected override ICalculatorResults Calculate(IParameterSet parameters)
    {
      return m_MassCalcAlgo.Calculate(parameters as PSetMassCalculator);
    }
    protected override void AssignPsetReference(PSetReferences[] psetref)
    {
      var parControl = (m_CalcParamControl[0] as MassCalculatorParametersUIControl);

      // One slot per stack position in stack order, so a stack of 3 yields three formulae.
      var formulae = new string[Count];
      for(int i = 0; i < Count; i++)
      {
        var pset = GetPsetFromStack(i) as PSetMassCalculator;
        formulae[i] = pset.BaseFormula;
      }
      parControl.Formulae = formulae;

      base.AssignPsetReference(psetref);
    }

    protected override IParameterSet GetMatchingPsetFromStack(IParameterSet matchedToPset)
    {
      PSetMassCalculator foundreference = null;

      PSetMassCalculator pset = matchedToPset as PSetMassCalculator;

      if (pset != null)
      {
        string formula = pset.BaseFormula;
        foundreference = GetPsetFromStackForFormula(formula);
      }

      return foundreference;
    }

    protected override void UpdateMatchingPSetOnStack(IParameterSet matchedToPset, IParameterSet updateWithPset)
    {
      PSetMassCalculator pset = matchedToPset as PSetMassCalculator;
      if (pset != null)
      {
        string formula = pset.BaseFormula;
        PSetMassCalculator psetFromStack = GetPsetFromStackForFormula(formula);
        if (psetFromStack != null)
        {
          psetFromStack.CopyFrom(updateWithPset);
          // Restores the formula after CopyFrom so the entry can still be found by its original
          // formula.
          psetFromStack.BaseFormula = formula;
        }
      }
    }

    protected override void GetPsetsFromInnerControl(out IParameterSet current, out IParameterSet original)
    {
      current = null;
      original = null;
      PSetMassCalculator massCalcPset = null;
      PSetReferences[] curpsets = m_CalcParamControl[0].ParameterSets;
      // The loop does not stop early, so the last reference holding a mass set wins.
      foreach (PSetReferences curpset in curpsets)
      {
        if (curpset.CurrentPSet != null)
        {
          massCalcPset = curpset.CurrentPSet as PSetMassCalculator;
          if (massCalcPset != null)
          {
            current = curpset.CurrentPSet;
            original = curpset.OriginalPSet;
          }
        }
      }
    }

    private void SetRightClickMenu(Control parentControl)
    {
      foreach (Control ctrl in parentControl.Controls)
      {
        SetRightClickMenu(ctrl);
        if (ctrl is TextBoxBase || ctrl is ComboBox)
          ctrl.ContextMenu = new System.Windows.Forms.ContextMenu();
      }
    }

    private PSetMassCalculator GetPsetFromStackForFormula(string formula)
    {
      PSetMassCalculator foundreference  = null;
      // Null or empty formulae match nothing; otherwise the first stack entry with an equal
      // formula is returned.
      if (!string.IsNullOrEmpty(formula))
      {

        for (int stkPos = 0; stkPos < Count; stkPos++)
        {
          var pSetMS = GetPsetFromStack(stkPos) as PSetMassCalculator;
          if (formula.Equals(pSetMS.BaseFormula))
          {
            foundreference = pSetMS;
            break;
          }
        }
      }
      return foundreference;
    }

    private void MassCalculatorUIControl_Resize(object sender, EventArgs e)
    {
      if (panelsMaxWidth != 0)
      {
        var ctrl = sender as Control;
       
        // With panelsMaxWidth 306 and Left 13, a width of 319 or more keeps the panel at 306,
        // while a width of 300 gives 150.
        if(ctrl.Width >= panelsMaxWidth + panelUIControl.Left)
          panelUIControl.Width = panelsMaxWidth;
        else
          panelUIControl.Width = ctrl.Width / 2;

        calculatorTable1.Left = panelUIControl.Right + 1;
        calculatorTable1.Width = grpInputParamsAndResults.Width - calculatorTable1.Left - 1;
      }
    }
  }
}
