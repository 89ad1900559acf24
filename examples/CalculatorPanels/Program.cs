// Example: the DataAnalysis.UI library's mass calculator and formula calculator panels on a form, as a program that
// shows them would put them there. Each panel is handed a stack of entries (EntryStack below, the
// caller's part), starting from one with default settings; Calculate runs the entry being edited.
// Type a formula such as CuSO4 in the mass calculator, or an m/z in the formula calculator, and
// press its Calculate button.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace CalculatorPanels
{
    public static class Program
    {
        [STAThread]
        private static void Main()
        {
            Form form = new Form { Text = "Mass and formula calculators" };
            int right = AddPanel(form, new MassCalculatorUIControl(), new PSetMassCalculator(), 0);
            right = AddPanel(form, new FormulaCalculatorUIControl(), new PSetFormulaCalculator(), right);
            form.ClientSize = new Size(right, form.Controls.Cast<Control>().Max(c => c.Bottom) + 4);
            Application.Run(form);
        }

        /// <summary>
        /// Puts the panel with its Calculate button at the given left edge; returns its right edge.
        /// </summary>
        private static int AddPanel(Form form, CalculatorUIControl panel, IParameterSet first, int left)
        {
            EntryStack stack = new EntryStack();
            stack.AddPset(first);
            panel.Location = new Point(left, 0);
            form.Controls.Add(panel);
            IUIToolDisplay display = panel;
            display.ParameterSets = new[] { new PSetReferences { OriginalPSet = stack, CurrentPSet = stack } };
            Button calculate = new Button { Text = "Calculate", Location = new Point(left + 8, panel.Bottom + 4) };
            calculate.Click += delegate { display.Calculate(); };
            form.Controls.Add(calculate);
            return panel.Right + 4;
        }

        /// <summary>
        /// The entries a calculator panel keeps, in order with the last on top, each under its usage
        /// key, and the last result.
        /// </summary>
        public class EntryStack : ParameterSet, IPsetStackAndResults
        {
            private readonly List<string> m_Order = new List<string>();
            private int m_Added;

            public ICalculatorResults Result { get; set; }
            public int MAX_PSET_COUNT { get; set; }

            public IParameterSet this[int orderIndex]
            {
                get { return (IParameterSet)GetParameter(m_Order[orderIndex]); }
            }

            public int AddPset(IParameterSet paramSet)
            {
                paramSet.UsageKey = "Entry" + (m_Added++);
                SetParameter(paramSet.UsageKey, paramSet);
                m_Order.Add(paramSet.UsageKey);
                return m_Order.Count - 1;
            }

            public void MoveOnTop(int orderIndex)
            {
                string key = m_Order[orderIndex];
                m_Order.RemoveAt(orderIndex);
                m_Order.Add(key);
            }

            public void RemoveByIndex(int orderIndex)
            {
                RemoveParameter(m_Order[orderIndex]);
                m_Order.RemoveAt(orderIndex);
            }

            public void ClearAll()
            {
                ClearParameters();
                m_Order.Clear();
            }

            public string GetUsageKeyForOrderIndex(int orderIndex)
            {
                return m_Order[orderIndex];
            }

            public string[] GetAllUsageKeys()
            {
                return m_Order.ToArray();
            }

            IPsetStackAndResults IPsetStackAndResults.Clone()
            {
                return (IPsetStackAndResults)MakeClone();
            }

            public bool Equals(IPsetStackAndResults other)
            {
                return ReferenceEquals(this, other);
            }

            protected override IParameter MakeClone()
            {
                EntryStack clone = new EntryStack();
                foreach (string key in m_Order)
                {
                    clone.AddPset((IParameterSet)((IParameterSet)GetParameter(key)).Clone());
                }
                return clone;
            }
        }
    }
}
