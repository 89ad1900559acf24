using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Mass calculator behind MassCalculatorUIControl: the m/z of each active ion species of the
    /// active polarity of a base formula, for each number of charges in the range, optionally
    /// compared with an m/z.
    /// </summary>
    public class MassCalculator
    {
        /// <summary>
        /// One calculated mass per active, valid species and number of charges; no rows for an empty
        /// formula or one of elements that cannot be weighed.
        /// </summary>
        public ICalculatorResults Calculate(PSetMassCalculator parameters)
        {
            MassCalculatorResults results = new MassCalculatorResults(parameters != null && parameters.CompareMasses);
            if (parameters == null)
            {
                return results;
            }
            Dictionary<string, int> baseCounts = MSCalculator.ParseFormula(parameters.BaseFormula);
            if (baseCounts == null)
            {
                return results;
            }
            double baseMass = MSCalculator.MonoisotopicMass(baseCounts);
            string speciesKey = parameters.ActivePolarity == IonPolarity.Negative ? PSetMassCalculator.KeyNegSpeciesDef : PSetMassCalculator.KeyPosSpeciesDef;
            ICoreList<ISpeciesDefinition> species = parameters.Get<ICoreList<ISpeciesDefinition>>(speciesKey);
            IMinMaxRange charges = parameters.ChargeRange as IMinMaxRange;
            int fewest = charges != null ? (int)Math.Round(charges.Min) : 1;
            int most = charges != null ? (int)Math.Round(charges.Max) : 1;
            double referenceMz = parameters.Get<double>(PSetMassCalculator.KeyComparisonMz);

            foreach (ISpeciesDefinition definition in species)
            {
                if (!definition.Active || !definition.IsValid() || definition.Charge == 0)
                {
                    continue;
                }
                int modifierSign = definition.AdductFormula.Length > 0 ? 1 : (definition.LossFormula.Length > 0 ? -1 : 0);
                Dictionary<string, int> modifier = modifierSign != 0 ? MSCalculator.ParseFormula(definition.ModifierFormula) : new Dictionary<string, int>();
                Dictionary<string, int> loss = definition.NeutralLoss.Length > 0 ? MSCalculator.ParseFormula(definition.NeutralLoss) : new Dictionary<string, int>();
                if (modifier == null || loss == null)
                {
                    continue;
                }
                for (int n = fewest; n <= most; n++)
                {
                    // n charges: n modifiers and n electrons per charge unit of the species.
                    double ionMass = definition.BaseCount * baseMass - MSCalculator.MonoisotopicMass(loss)
                        + n * modifierSign * MSCalculator.MonoisotopicMass(modifier)
                        - n * definition.Charge * MSCalculator.ElectronMass;
                    int charge = n * Math.Abs(definition.Charge);
                    CalculatedMass mass = new CalculatedMass();
                    mass.IonSpecies = n == 1 ? definition.Label : SpeciesLabel(definition, modifierSign, n);
                    mass.CalculatedMz = ionMass / charge;
                    mass.MonoisotopicMz = mass.CalculatedMz;
                    mass.MassDefect = mass.CalculatedMz - Math.Round(mass.CalculatedMz);
                    mass.ReferenceMz = parameters.CompareMasses ? referenceMz : double.NaN;
                    results.Add(mass);
                }
            }
            return results;
        }

        /// <summary>The species label for n charges, e.g. [M+2H]2+.</summary>
        private static string SpeciesLabel(ISpeciesDefinition definition, int modifierSign, int n)
        {
            StringBuilder sb = new StringBuilder("[");
            if (definition.BaseCount > 1)
            {
                sb.Append(definition.BaseCount.ToString(CultureInfo.InvariantCulture));
            }
            sb.Append('M');
            if (definition.NeutralLoss.Length > 0)
            {
                sb.Append('-').Append(definition.NeutralLoss);
            }
            if (modifierSign != 0)
            {
                sb.Append(modifierSign > 0 ? '+' : '-').Append(n.ToString(CultureInfo.InvariantCulture)).Append(definition.ModifierFormula);
            }
            sb.Append(']').Append((n * Math.Abs(definition.Charge)).ToString(CultureInfo.InvariantCulture));
            sb.Append(definition.Charge > 0 ? '+' : '-');
            return sb.ToString();
        }
    }

    /// <summary>
    /// One calculated ion m/z. Difference is the reference m/z less the calculated one,
    /// RelativeDifference the same in ppm of the calculated m/z; both are NaN without a reference.
    /// </summary>
    [Serializable]
    public class CalculatedMass : ICalculatedMass
    {
        public double CalculatedMz { get; set; }
        public double MassDefect { get; set; }
        public double MonoisotopicMz { get; set; }
        public double ReferenceMz { get; set; }
        public string IonSpecies { get; set; }

        public double Difference
        {
            get { return ReferenceMz - CalculatedMz; }
        }

        public double RelativeDifference
        {
            get { return Difference / CalculatedMz * 1.0e6; }
        }

        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            return false;
        }

        public bool UpdatePrecision()
        {
            return false;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// The masses of one calculation and, for the results table, a DataSet with one row per mass;
    /// the comparison columns are there only when the masses were compared with an m/z.
    /// </summary>
    [Serializable]
    public class MassCalculatorResults : CoreList<ICalculatedMass>, IMassCalculatorResults
    {
        private static readonly IResultAttributeDefinitions s_ItemAttributeDefs = new PeakAttributeDefinitions(
            ResultAttribute.IonSpecies, ResultAttribute.CalculatedMz, ResultAttribute.MassDefect,
            ResultAttribute.ReferenceMz, ResultAttribute.Difference, ResultAttribute.RelativeDifference);

        private readonly bool m_Compared;

        public MassCalculatorResults(bool compared)
        {
            m_Compared = compared;
        }

        public IResultAttributeDefinitions ItemAttributeDefinitions
        {
            get { return s_ItemAttributeDefs; }
        }

        public DataSet DataSet
        {
            get
            {
                DataTable table = new DataTable("CalculatedMasses");
                table.Columns.Add(ResultAttribute.IonSpecies.ToString(), typeof(string));
                table.Columns.Add(ResultAttribute.CalculatedMz.ToString(), typeof(double));
                table.Columns.Add(ResultAttribute.MassDefect.ToString(), typeof(double));
                if (m_Compared)
                {
                    table.Columns.Add(ResultAttribute.ReferenceMz.ToString(), typeof(double));
                    table.Columns.Add(ResultAttribute.Difference.ToString(), typeof(double));
                    table.Columns.Add(ResultAttribute.RelativeDifference.ToString(), typeof(double));
                }
                foreach (ICalculatedMass mass in this)
                {
                    DataRow row = table.NewRow();
                    row[0] = mass.IonSpecies;
                    row[1] = Math.Round(mass.CalculatedMz, 5);
                    row[2] = Math.Round(mass.MassDefect, 5);
                    if (m_Compared)
                    {
                        row[3] = mass.ReferenceMz;
                        row[4] = Math.Round(mass.Difference, 5);
                        row[5] = Math.Round(mass.RelativeDifference, 2);
                    }
                    table.Rows.Add(row);
                }
                DataSet dataSet = new DataSet("MassCalculatorResults");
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

        public IMassCalculatorResults Clone()
        {
            MassCalculatorResults clone = new MassCalculatorResults(m_Compared);
            foreach (ICalculatedMass mass in this)
            {
                clone.Add((ICalculatedMass)mass.Clone());
            }
            return clone;
        }

        ICalculatorResults ICalculatorResults.Clone()
        {
            return Clone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
