using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Formula calculator behind FormulaCalculatorUIControl: the molecular formulas, within the
    /// element limits, whose ion with the assumed charge carrier lies within the allowed m/z error
    /// of the observed m/z, filtered by the largest mass, the double bond equivalents, the nitrogen
    /// (electron state) rule and the lowest score, the closest first.
    /// </summary>
    public class FormulaCalculator
    {
        private const string Radical = "Radical";

        public ICalculatorResults Calculate(PSetFormulaCalculator parameters)
        {
            FormulaCalculatorResults results = new FormulaCalculatorResults();
            if (parameters == null)
            {
                return results;
            }
            int charge = (int)parameters.ChargeState;
            int n = Math.Max(1, Math.Abs(charge));
            string carrier = charge > 0 ? parameters.PositiveAssumedChargeCarrier : (charge < 0 ? parameters.NegativeAssumedChargeCarrier : string.Empty);
            bool radical = string.Equals(carrier, Radical, StringComparison.OrdinalIgnoreCase);

            // What the ion adds to the neutral formula: n carriers (a deprotonated anion loses n H),
            // and the electrons removed (cation) or added (anion).
            Dictionary<string, int> carrierCounts = new Dictionary<string, int>();
            int carrierSign = 1;
            if (charge != 0 && !radical)
            {
                carrierCounts = MSCalculator.ParseFormula(carrier);
                if (carrierCounts == null)
                {
                    return results;
                }
                carrierSign = charge < 0 && carrier == "H" ? -1 : 1;
            }
            double ionShift = carrierSign * n * MSCalculator.MonoisotopicMass(carrierCounts) - charge * MSCalculator.ElectronMass;

            double observedMz = parameters.ObservedMz;
            double error = parameters.Get<double>(PSetFormulaCalculator.KeyMaximumMzError);
            double mzTolerance = parameters.Get<DataUnit>(PSetFormulaCalculator.KeyMzErrorUnits) == DataUnit.PartsPerMillion ? observedMz * error * 1.0e-6 : error;
            double neutralTarget = observedMz * n - ionShift;
            double neutralTolerance = mzTolerance * n;
            double maximumMass = parameters.Get<double>(PSetFormulaCalculator.KeyMaximumMass);
            double minimumScore = parameters.Get<double>(PSetFormulaCalculator.KeyMinimumScore);
            double minimumDbe = parameters.Get<double>(PSetFormulaCalculator.KeyMinimumDbe);
            double maximumDbe = parameters.Get<double>(PSetFormulaCalculator.KeyMaximumDbe);

            // Heaviest element first, so the search leaves the fewest masses open.
            List<IElementLimit> limits = new List<IElementLimit>();
            foreach (IElementLimit limit in parameters.ElementLimits)
            {
                if (!MSCalculator.CanWeigh(limit.Element) || limit.MaximumNumber < limit.MinimumNumber)
                {
                    return results;
                }
                limits.Add(limit);
            }
            limits.Sort(delegate(IElementLimit a, IElementLimit b)
            {
                return MSCalculator.MonoisotopicMass(b.Element).CompareTo(MSCalculator.MonoisotopicMass(a.Element));
            });

            List<Dictionary<string, int>> found = new List<Dictionary<string, int>>();
            Search(limits, 0, new Dictionary<string, int>(), 0.0, neutralTarget - neutralTolerance,
                Math.Min(neutralTarget + neutralTolerance, maximumMass), found);

            foreach (Dictionary<string, int> counts in found)
            {
                double dbe = MSCalculator.DoubleBondEquivalent(counts);
                if (dbe < minimumDbe || dbe > maximumDbe)
                {
                    continue;
                }
                // A closed-shell neutral has a whole DBE; its ion is even-electron unless the charge
                // is a lone electron.
                bool evenElectronIon = (Math.Abs(dbe - Math.Round(dbe)) < 1e-9) != (radical && charge != 0);
                if ((parameters.NitrogenRule == NitrogenRule.EvenElectron && !evenElectronIon) ||
                    (parameters.NitrogenRule == NitrogenRule.OddElectron && evenElectronIon))
                {
                    continue;
                }
                Formula formula = new Formula();
                formula.MolecularFormula = MSCalculator.HillFormula(counts);
                formula.Mass = MSCalculator.MonoisotopicMass(counts);
                formula.CalculatedMz = (formula.Mass + ionShift) / n;
                formula.Difference = observedMz - formula.CalculatedMz;
                formula.RelativeDifference = formula.Difference / formula.CalculatedMz * 1.0e6;
                formula.DoubleBondEquivalent = dbe;
                formula.MassScore = mzTolerance > 0 ? 100.0 * (1.0 - Math.Abs(formula.Difference) / mzTolerance) : 100.0;
                if (formula.MassScore < minimumScore)
                {
                    continue;
                }
                Dictionary<string, int> ionCounts = new Dictionary<string, int>(counts);
                foreach (KeyValuePair<string, int> element in carrierCounts)
                {
                    MSCalculator.AddCount(ionCounts, element.Key, carrierSign * n * element.Value);
                }
                formula.IonFormula = MSCalculator.HillFormula(ionCounts);
                results.Formulas.Add(formula);
            }
            results.Formulas.Sort(delegate(Formula a, Formula b)
            {
                return Math.Abs(a.Difference).CompareTo(Math.Abs(b.Difference));
            });
            long maximumHits = parameters.Get<long>(PSetFormulaCalculator.KeyMaximumHits);
            if (results.Formulas.Count > maximumHits)
            {
                results.Formulas.RemoveRange((int)maximumHits, results.Formulas.Count - (int)maximumHits);
            }
            return results;
        }

        /// <summary>
        /// Every combination of counts within the limits whose mass lies between low and high.
        /// </summary>
        private static void Search(List<IElementLimit> limits, int index, Dictionary<string, int> counts, double mass,
            double low, double high, List<Dictionary<string, int>> found)
        {
            if (index == limits.Count)
            {
                if (mass >= low && mass <= high && counts.Count > 0 && HasAtoms(counts))
                {
                    found.Add(new Dictionary<string, int>(counts));
                }
                return;
            }
            // The fewest and most the elements after this one can still add.
            double restLeast = 0.0;
            double restMost = 0.0;
            for (int i = index + 1; i < limits.Count; i++)
            {
                restLeast += limits[i].MinimumNumber * MSCalculator.MonoisotopicMass(limits[i].Element);
                restMost += limits[i].MaximumNumber * MSCalculator.MonoisotopicMass(limits[i].Element);
            }
            IElementLimit limit = limits[index];
            double elementMass = MSCalculator.MonoisotopicMass(limit.Element);
            for (long count = limit.MinimumNumber; count <= limit.MaximumNumber; count++)
            {
                double withThis = mass + count * elementMass;
                if (withThis + restLeast > high)
                {
                    break;
                }
                if (withThis + restMost < low)
                {
                    continue;
                }
                counts[limit.Element] = (int)count;
                Search(limits, index + 1, counts, withThis, low, high, found);
            }
            counts.Remove(limit.Element);
        }

        private static bool HasAtoms(Dictionary<string, int> counts)
        {
            foreach (int count in counts.Values)
            {
                if (count > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// One formula found for an observed m/z: its neutral and ion formulas, neutral mass, ion m/z,
    /// the observed m/z less the calculated one (also in ppm), double bond equivalents and score.
    /// </summary>
    [Serializable]
    public class Formula
    {
        /// <summary>Name of the column that marks a highlighted formula; the results table keeps it hidden.</summary>
        public const string HilightedColName = "Highlighted";

        public string MolecularFormula { get; set; }
        public string IonFormula { get; set; }
        public double Mass { get; set; }
        public double CalculatedMz { get; set; }
        public double Difference { get; set; }
        public double RelativeDifference { get; set; }
        public double DoubleBondEquivalent { get; set; }
        public double MassScore { get; set; }
    }

    /// <summary>
    /// The formulas of one calculation and, for the results table, a DataSet with one row per formula.
    /// </summary>
    [Serializable]
    public class FormulaCalculatorResults : ICalculatorResults
    {
        private static readonly IResultAttributeDefinitions s_ItemAttributeDefs = new PeakAttributeDefinitions(
            ResultAttribute.GeneratedMolecularFormula, ResultAttribute.IonFormula, ResultAttribute.CalculatedMass,
            ResultAttribute.CalculatedMz, ResultAttribute.Difference, ResultAttribute.RelativeDifference,
            ResultAttribute.DoubleBondEquivalent, ResultAttribute.MassScore);

        private readonly List<Formula> m_Formulas = new List<Formula>();

        public List<Formula> Formulas
        {
            get { return m_Formulas; }
        }

        public IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get { return s_ItemAttributeDefs; }
        }

        public DataSet DataSet
        {
            get
            {
                DataTable table = new DataTable("Formulas");
                table.Columns.Add(ResultAttribute.GeneratedMolecularFormula.ToString(), typeof(string));
                table.Columns.Add(ResultAttribute.IonFormula.ToString(), typeof(string));
                table.Columns.Add(ResultAttribute.CalculatedMass.ToString(), typeof(double));
                table.Columns.Add(ResultAttribute.CalculatedMz.ToString(), typeof(double));
                table.Columns.Add(ResultAttribute.Difference.ToString(), typeof(double));
                table.Columns.Add(ResultAttribute.RelativeDifference.ToString(), typeof(double));
                table.Columns.Add(ResultAttribute.DoubleBondEquivalent.ToString(), typeof(double));
                table.Columns.Add(ResultAttribute.MassScore.ToString(), typeof(double));
                foreach (Formula formula in m_Formulas)
                {
                    table.Rows.Add(formula.MolecularFormula, formula.IonFormula, Math.Round(formula.Mass, 5),
                        Math.Round(formula.CalculatedMz, 5), Math.Round(formula.Difference, 5),
                        Math.Round(formula.RelativeDifference, 2), formula.DoubleBondEquivalent, Math.Round(formula.MassScore, 2));
                }
                DataSet dataSet = new DataSet("FormulaCalculatorResults");
                dataSet.Tables.Add(table);
                return dataSet;
            }
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }

        public ICalculatorResults Clone()
        {
            FormulaCalculatorResults clone = new FormulaCalculatorResults();
            clone.m_Formulas.AddRange(m_Formulas);
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
