using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Writes the masses of the open batch's compounds to a text file for the acquisition program
    /// (WM_COPYDATA code 15): one line per mass, "mass TAB compound name", in mass order.
    /// </summary>
    [CommandClass("GetFQMassListFromBatch")]
    public class CmdGetFQMassListFromBatch : AppCommandBase
    {
        private string m_txtPath;
        private string m_batchName;
        private int m_type;

        public CmdGetFQMassListFromBatch(AppCommandContext context, string txtPath, string batchName, int type)
            : base(context)
        {
            m_txtPath = txtPath;
            m_batchName = batchName;
            m_type = type;
        }

        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        public override object Do()
        {
            SortedDictionary<double, string> masses = new SortedDictionary<double, string>();
            QuantitationDataSet dataSet = Context.BatchDataSet;
            if (dataSet != null)
            {
                foreach (QuantitationDataSet.TargetCompoundRow row in dataSet.TargetCompound)
                {
                    if (!row.IsMZNull() && !masses.ContainsKey(row.MZ))
                    {
                        masses.Add(row.MZ, row.IsCompoundNameNull() ? string.Empty : row.CompoundName);
                    }
                }
            }
            using (StreamWriter writer = new StreamWriter(m_txtPath, false, Encoding.Unicode))
            {
                foreach (KeyValuePair<double, string> mass in masses)
                {
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}", mass.Key, mass.Value));
                }
            }
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_txtPath, m_batchName, m_type };
        }
    }
}
