using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Xunit;
using EntryStack = CalculatorPanels.Program.EntryStack;

// The panels and the settings dialog build WinForms controls; Mono's X11 driver is not safe for
// controls built on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAnalysisUI.Tests
{
    /// <summary>The calculator panels with the stack of entries that the example CalculatorPanels hands them.</summary>
    public class CalculatorTests
    {
        private static DataTable Calculate(IUIToolDisplay panel, EntryStack stack)
        {
            panel.ParameterSets = new[] { new PSetReferences { OriginalPSet = stack, CurrentPSet = stack } };
            panel.Calculate();
            Assert.True(panel.HasData());
            return stack.Result.DataSet.Tables[0];
        }

        private static double Column(DataRow row, ResultAttribute attribute)
        {
            return (double)row[attribute.ToString()];
        }

        [Fact]
        public void MassPanelCalculatesTheIonsOfAFormulaAndComparesThemWithAnMz()
        {
            PSetMassCalculator entry = new PSetMassCalculator();
            entry.BaseFormula = "C6H12O6";
            entry.CompareMasses = true;
            ((DoubleParameter)entry[PSetMassCalculator.KeyComparisonMz]).Value = 181.0710;
            EntryStack stack = new EntryStack();
            stack.AddPset(entry);

            using (MassCalculatorUIControl panel = new MassCalculatorUIControl())
            {
                DataTable masses = Calculate(panel, stack);

                // Three positive species (H, Na, NH4) for one to three charges.
                Assert.Equal(9, masses.Rows.Count);
                Dictionary<string, DataRow> bySpecies = masses.Rows.Cast<DataRow>().ToDictionary(r => (string)r[ResultAttribute.IonSpecies.ToString()]);
                // C6H12O6 weighs 180.06339; a proton adds 1.00728.
                Assert.Equal(181.07066, Column(bySpecies["[M+H]+"], ResultAttribute.CalculatedMz), 4);
                Assert.Equal(203.05261, Column(bySpecies["[M+Na]+"], ResultAttribute.CalculatedMz), 4);
                Assert.Equal(91.03897, Column(bySpecies["[M+2H]2+"], ResultAttribute.CalculatedMz), 4);
                Assert.Equal(0.07066, Column(bySpecies["[M+H]+"], ResultAttribute.MassDefect), 4);
                Assert.Equal(0.00034, Column(bySpecies["[M+H]+"], ResultAttribute.Difference), 5);
                Assert.Equal(1.85, Column(bySpecies["[M+H]+"], ResultAttribute.RelativeDifference), 2);
            }
        }

        [Fact]
        public void AFormulaTypedButNotYetCalculatedOutlastsARefresh()
        {
            PSetMassCalculator entry = new PSetMassCalculator();
            entry.BaseFormula = "CuSO4";
            EntryStack stack = new EntryStack();
            stack.AddPset(entry);

            using (MassCalculatorUIControl panel = new MassCalculatorUIControl())
            {
                IUIToolDisplay display = panel;
                display.ParameterSets = new[] { new PSetReferences { OriginalPSet = stack, CurrentPSet = stack } };
                ComboBox formula = (ComboBox)panel.Controls.Find("m_ComboBaseFormulae", true)[0];
                formula.Text = "C6H12O6";
                typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(formula, new object[] { new CancelEventArgs() });

                // The host refreshes its tools (a new precision, say) before the user presses Calculate.
                display.Refresh();
                Assert.Equal("C6H12O6", formula.Text);
                display.Calculate();

                Assert.Equal(181.07066, (double)stack.Result.DataSet.Tables[0].Rows[0][ResultAttribute.CalculatedMz.ToString()], 4);
            }
        }

        [Fact]
        public void FormulaPanelFindsTheFormulasOfAnMzWithinTheLimits()
        {
            PSetFormulaCalculator entry = new PSetFormulaCalculator();
            entry.ObservedMz = 181.0707;
            entry.ElementLimits = new CoreList<IElementLimit>
            {
                new ElementLimit("C", 0, 12), new ElementLimit("H", 0, 24), new ElementLimit("N", 0, 4), new ElementLimit("O", 0, 8),
            };
            EntryStack stack = new EntryStack();
            stack.AddPset(entry);

            using (FormulaCalculatorUIControl panel = new FormulaCalculatorUIControl())
            {
                DataTable formulas = Calculate(panel, stack);

                List<string> found = formulas.Rows.Cast<DataRow>().Select(r => (string)r[ResultAttribute.GeneratedMolecularFormula.ToString()]).ToList();
                Assert.Contains("C6H12O6", found);
                DataRow glucose = formulas.Rows[found.IndexOf("C6H12O6")];
                Assert.Equal("C6H13O6", glucose[ResultAttribute.IonFormula.ToString()]);
                Assert.Equal(180.06339, Column(glucose, ResultAttribute.CalculatedMass), 4);
                Assert.Equal(1.0, Column(glucose, ResultAttribute.DoubleBondEquivalent));
                foreach (DataRow row in formulas.Rows)
                {
                    Assert.InRange(Math.Abs(Column(row, ResultAttribute.RelativeDifference)), 0, 5);
                }
                // Closest first.
                Assert.True(Math.Abs(Column(formulas.Rows[0], ResultAttribute.Difference)) <= Math.Abs(Column(formulas.Rows[formulas.Rows.Count - 1], ResultAttribute.Difference)));

                // Five oxygens at most: the sugar is out of the limits.
                entry.ElementLimits = new CoreList<IElementLimit>
                {
                    new ElementLimit("C", 0, 12), new ElementLimit("H", 0, 24), new ElementLimit("N", 0, 4), new ElementLimit("O", 0, 5),
                };
                Assert.DoesNotContain("C6H12O6", new FormulaCalculator().Calculate(entry).DataSet.Tables[0].Rows.Cast<DataRow>()
                    .Select(r => (string)r[ResultAttribute.GeneratedMolecularFormula.ToString()]));
            }
        }
        private static List<string> Formulas(PSetFormulaCalculator parameters)
        {
            return new FormulaCalculator().Calculate(parameters).DataSet.Tables[0].Rows.Cast<DataRow>()
                .Select(r => (string)r[ResultAttribute.GeneratedMolecularFormula.ToString()]).ToList();
        }

        [Fact]
        public void FormulaRulesForAnionsElectronStateResultCountAndMzUnits()
        {
            PSetFormulaCalculator entry = new PSetFormulaCalculator();
            entry.ObservedMz = 179.0561;
            entry.ChargeState = -1;
            entry.ElementLimits = new CoreList<IElementLimit>
            {
                new ElementLimit("C", 0, 12), new ElementLimit("H", 0, 24), new ElementLimit("N", 0, 4), new ElementLimit("O", 0, 8),
            };

            // A deprotonated anion: the ion has one H less than the formula.
            DataTable formulas = new FormulaCalculator().Calculate(entry).DataSet.Tables[0];
            DataRow glucose = formulas.Rows.Cast<DataRow>().Single(r => (string)r[ResultAttribute.GeneratedMolecularFormula.ToString()] == "C6H12O6");
            Assert.Equal("C6H11O6", glucose[ResultAttribute.IonFormula.ToString()]);
            int within5ppm = formulas.Rows.Count;

            // [M-H]- of a closed-shell molecule is even-electron: an odd-electron rule drops it.
            entry.NitrogenRule = NitrogenRule.OddElectron;
            Assert.DoesNotContain("C6H12O6", Formulas(entry));
            entry.NitrogenRule = NitrogenRule.EvenElectron;
            Assert.Contains("C6H12O6", Formulas(entry));

            // An error of 0.05 m/z takes in more formulas than 5 ppm; the result count cuts them to the closest.
            ((EnumParameter<DataUnit>)entry[PSetFormulaCalculator.KeyMzErrorUnits]).Value = DataUnit.Mz;
            ((DoubleParameter)entry[PSetFormulaCalculator.KeyMaximumMzError]).Value = 0.05;
            Assert.True(Formulas(entry).Count > within5ppm);
            ((LongParameter)entry[PSetFormulaCalculator.KeyMaximumHits]).Value = 1;
            Assert.Equal(new[] { "C6H12O6" }, Formulas(entry));
        }

        [Fact]
        public void FormulasAreReadWithGroupsAndAFormulaOfUnknownElementsIsRefused()
        {
            PSetMassCalculator entry = new PSetMassCalculator();
            entry.BaseFormula = "(CH3)2CO";
            ICalculatorResults results = new MassCalculator().Calculate(entry);
            // Acetone, C3H6O: 58.04186, protonated 59.04914.
            Assert.Equal(59.04914, (double)results.DataSet.Tables[0].Rows[0][ResultAttribute.CalculatedMz.ToString()], 4);

            // The formula editor puts the old formula back when the set refuses the new one.
            Assert.Throws<ArgumentException>(() => entry.BaseFormula = "C6Xy2");
            Assert.Throws<ArgumentException>(() => entry.BaseFormula = "c6h6");
            Assert.Equal("(CH3)2CO", entry.BaseFormula);
        }
    }
}
