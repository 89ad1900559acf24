using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Chemical element checks for the formula editors, and the element masses and formula reading
    /// the formula and mass calculators work with.
    /// </summary>
    internal static class MSCalculator
    {
        private static readonly string[] s_ElementSymbols =
        {
            "H", "He", "Li", "Be", "B", "C", "N", "O", "F", "Ne", "Na", "Mg", "Al", "Si", "P", "S", "Cl", "Ar",
            "K", "Ca", "Sc", "Ti", "V", "Cr", "Mn", "Fe", "Co", "Ni", "Cu", "Zn", "Ga", "Ge", "As", "Se", "Br", "Kr",
            "Rb", "Sr", "Y", "Zr", "Nb", "Mo", "Tc", "Ru", "Rh", "Pd", "Ag", "Cd", "In", "Sn", "Sb", "Te", "I", "Xe",
            "Cs", "Ba", "La", "Ce", "Pr", "Nd", "Pm", "Sm", "Eu", "Gd", "Tb", "Dy", "Ho", "Er", "Tm", "Yb", "Lu",
            "Hf", "Ta", "W", "Re", "Os", "Ir", "Pt", "Au", "Hg", "Tl", "Pb", "Bi", "Po", "At", "Rn",
            "Fr", "Ra", "Ac", "Th", "Pa", "U", "Np", "Pu", "Am", "Cm", "Bk", "Cf", "Es", "Fm", "Md", "No", "Lr",
            "Rf", "Db", "Sg", "Bh", "Hs", "Mt", "Ds", "Rg", "Cn", "Nh", "Fl", "Mc", "Lv", "Ts", "Og"
        };

        /// <summary>
        /// True when the text is exactly the symbol of a chemical element ("Cl" is, "CL" and "cl"
        /// are not).
        /// </summary>
        internal static bool SymbolIsElement(string symbol)
        {
            return Array.IndexOf(s_ElementSymbols, symbol) >= 0;
        }

        /// <summary>Mass of an electron, in u.</summary>
        internal const double ElectronMass = 0.000548579909;

        /// <summary>
        /// Exact mass (u) of the most abundant isotope of each element that has a stable or long-lived
        /// one; elements without (Tc, Pm, Po and the heavier ones but Th and U) cannot be weighed.
        /// </summary>
        private static readonly Dictionary<string, double> s_MonoisotopicMasses = new Dictionary<string, double>
        {
            { "H", 1.00782503223 }, { "He", 4.00260325413 }, { "Li", 7.0160034366 }, { "Be", 9.012183065 },
            { "B", 11.00930536 }, { "C", 12.0 }, { "N", 14.00307400443 }, { "O", 15.99491461957 },
            { "F", 18.99840316273 }, { "Ne", 19.9924401762 }, { "Na", 22.989769282 }, { "Mg", 23.985041697 },
            { "Al", 26.98153853 }, { "Si", 27.97692653465 }, { "P", 30.97376199842 }, { "S", 31.9720711744 },
            { "Cl", 34.968852682 }, { "Ar", 39.9623831237 }, { "K", 38.9637064864 }, { "Ca", 39.962590863 },
            { "Sc", 44.95590828 }, { "Ti", 47.94794198 }, { "V", 50.94395704 }, { "Cr", 51.94050623 },
            { "Mn", 54.93804391 }, { "Fe", 55.93493633 }, { "Co", 58.93319429 }, { "Ni", 57.93534241 },
            { "Cu", 62.92959772 }, { "Zn", 63.92914201 }, { "Ga", 68.9255735 }, { "Ge", 73.921177761 },
            { "As", 74.92159457 }, { "Se", 79.9165218 }, { "Br", 78.9183376 }, { "Kr", 83.9114977282 },
            { "Rb", 84.9117897379 }, { "Sr", 87.9056125 }, { "Y", 88.9058403 }, { "Zr", 89.9046977 },
            { "Nb", 92.906373 }, { "Mo", 97.90540482 }, { "Ru", 101.9043441 }, { "Rh", 102.905498 },
            { "Pd", 105.9034804 }, { "Ag", 106.9050916 }, { "Cd", 113.90336509 }, { "In", 114.903878776 },
            { "Sn", 119.902201873 }, { "Sb", 120.903812 }, { "Te", 129.906222748 }, { "I", 126.9044719 },
            { "Xe", 131.9041550856 }, { "Cs", 132.905451961 }, { "Ba", 137.905247 }, { "La", 138.9063563 },
            { "Ce", 139.9054431 }, { "Pr", 140.9076576 }, { "Nd", 141.907729 }, { "Sm", 151.9197397 },
            { "Eu", 152.921238 }, { "Gd", 157.9241123 }, { "Tb", 158.9253547 }, { "Dy", 163.9291819 },
            { "Ho", 164.9303288 }, { "Er", 165.9302995 }, { "Tm", 168.9342179 }, { "Yb", 173.9388664 },
            { "Lu", 174.9407752 }, { "Hf", 179.946557 }, { "Ta", 180.9479958 }, { "W", 183.95093092 },
            { "Re", 186.9557501 }, { "Os", 191.961477 }, { "Ir", 192.9629216 }, { "Pt", 194.9647917 },
            { "Au", 196.96656879 }, { "Hg", 201.9706434 }, { "Tl", 204.9744278 }, { "Pb", 207.9766525 },
            { "Bi", 208.9803991 }, { "Th", 232.0380558 }, { "U", 238.0507884 }
        };

        /// <summary>Usual valence, for the double bond equivalent; elements not listed count as 2.</summary>
        private static readonly Dictionary<string, int> s_Valences = new Dictionary<string, int>
        {
            { "H", 1 }, { "Li", 1 }, { "Na", 1 }, { "K", 1 }, { "Rb", 1 }, { "Cs", 1 }, { "Ag", 1 },
            { "F", 1 }, { "Cl", 1 }, { "Br", 1 }, { "I", 1 },
            { "B", 3 }, { "Al", 3 }, { "N", 3 }, { "P", 3 }, { "As", 3 }, { "Sb", 3 },
            { "C", 4 }, { "Si", 4 }, { "Ge", 4 }, { "Sn", 4 }
        };

        /// <summary>
        /// Element counts of a formula such as "C6H12O6", "NH4" or "(CH3)2CO"; null when the text is
        /// not a formula of elements the calculators can weigh.
        /// </summary>
        internal static Dictionary<string, int> ParseFormula(string formula)
        {
            if (formula == null)
            {
                return null;
            }
            string text = formula.Replace(" ", string.Empty);
            int position = 0;
            Dictionary<string, int> counts = ParseGroup(text, ref position);
            return (counts == null || position != text.Length || counts.Count == 0) ? null : counts;
        }

        private static Dictionary<string, int> ParseGroup(string text, ref int position)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            while (position < text.Length && text[position] != ')')
            {
                Dictionary<string, int> part;
                if (text[position] == '(')
                {
                    position++;
                    part = ParseGroup(text, ref position);
                    if (part == null || position >= text.Length)
                    {
                        return null;
                    }
                    position++;
                }
                else if (char.IsUpper(text[position]))
                {
                    int start = position++;
                    while (position < text.Length && char.IsLower(text[position]))
                    {
                        position++;
                    }
                    string symbol = text.Substring(start, position - start);
                    if (!s_MonoisotopicMasses.ContainsKey(symbol))
                    {
                        return null;
                    }
                    part = new Dictionary<string, int> { { symbol, 1 } };
                }
                else
                {
                    return null;
                }
                int digitsStart = position;
                while (position < text.Length && char.IsDigit(text[position]))
                {
                    position++;
                }
                int multiplier = position > digitsStart ? int.Parse(text.Substring(digitsStart, position - digitsStart), CultureInfo.InvariantCulture) : 1;
                foreach (KeyValuePair<string, int> element in part)
                {
                    AddCount(counts, element.Key, element.Value * multiplier);
                }
            }
            return counts;
        }

        internal static void AddCount(Dictionary<string, int> counts, string symbol, int count)
        {
            int held;
            counts.TryGetValue(symbol, out held);
            counts[symbol] = held + count;
        }

        /// <summary>True when the symbol is an element with an exact mass known to the calculators.</summary>
        internal static bool CanWeigh(string symbol)
        {
            return symbol != null && s_MonoisotopicMasses.ContainsKey(symbol);
        }

        internal static double MonoisotopicMass(string symbol)
        {
            return s_MonoisotopicMasses[symbol];
        }

        /// <summary>Monoisotopic mass of the element counts (neutral, no electrons removed or added).</summary>
        internal static double MonoisotopicMass(Dictionary<string, int> counts)
        {
            double mass = 0.0;
            foreach (KeyValuePair<string, int> element in counts)
            {
                mass += element.Value * s_MonoisotopicMasses[element.Key];
            }
            return mass;
        }

        /// <summary>Rings plus double bonds: 1 + the sum of count x (valence - 2) / 2.</summary>
        internal static double DoubleBondEquivalent(Dictionary<string, int> counts)
        {
            double dbe = 1.0;
            foreach (KeyValuePair<string, int> element in counts)
            {
                int valence;
                if (!s_Valences.TryGetValue(element.Key, out valence))
                {
                    valence = 2;
                }
                dbe += element.Value * (valence - 2) / 2.0;
            }
            return dbe;
        }

        /// <summary>Hill order: C then H first when there is carbon, the others by symbol; counts of zero left out.</summary>
        internal static string HillFormula(Dictionary<string, int> counts)
        {
            List<string> symbols = new List<string>();
            foreach (KeyValuePair<string, int> element in counts)
            {
                if (element.Value > 0)
                {
                    symbols.Add(element.Key);
                }
            }
            bool carbon = symbols.Contains("C");
            symbols.Sort(delegate(string a, string b)
            {
                int rankA = carbon ? (a == "C" ? 0 : (a == "H" ? 1 : 2)) : 2;
                int rankB = carbon ? (b == "C" ? 0 : (b == "H" ? 1 : 2)) : 2;
                return rankA != rankB ? rankA.CompareTo(rankB) : string.CompareOrdinal(a, b);
            });
            StringBuilder sb = new StringBuilder();
            foreach (string symbol in symbols)
            {
                sb.Append(symbol);
                if (counts[symbol] != 1)
                {
                    sb.Append(counts[symbol].ToString(CultureInfo.InvariantCulture));
                }
            }
            return sb.ToString();
        }
    }
}
