using System.IO;
using System.Linq;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Xunit;

namespace Foundation.Tests
{
    public class ElementDatabaseTests
    {
        // number, symbol, name, ten mass/abundance pairs, two potentials, melting and boiling point
        private static string ElementLine(int number, string symbol, string name, params string[] isotopes)
        {
            string[] pairs = new string[20];
            for (int i = 0; i < 20; i++)
            {
                pairs[i] = i < isotopes.Length ? isotopes[i] : "";
            }
            return number + "," + symbol + "," + name + "," + string.Join(",", pairs) + ",13.6,,14.0,20.3";
        }

        [Fact]
        public void FindsTheElementsOfAnIsotopeMass()
        {
            // Without an installation entry the database is looked for in a "database" folder
            // beside the program's folder.
            string databaseDir = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(typeof(IcpElemDatabase).Assembly.Location)), "database");
            bool created = !Directory.Exists(databaseDir);
            string file = "foundation-test-" + System.Guid.NewGuid().ToString("N") + ".db";
            Directory.CreateDirectory(databaseDir);
            try
            {
                File.WriteAllLines(Path.Combine(databaseDir, file), new[]
                {
                    ElementLine(1, "H", "Hydrogen", "1", "99.985", "2", "0.015"),
                    ElementLine(2, "He", "Helium", "3", "0.000137", "4", "99.999863"),
                    ElementLine(3, "Li", "Lithium", "6", "7.5", "7", "92.5"),
                    "; end of element list",
                });

                IcpElemDatabase database = new IcpElemDatabase(file);
                database.Read();

                Assert.Equal(3, database.ElementArray.Length);
                Assert.Equal(new[] { "He" }, database.FindElementDataFromIsotope(4).Select(e => e.SymbolName).ToArray());
                Assert.Empty(database.FindElementDataFromIsotope(5));
                ElementData lithium = database.GetElementData(3);
                Assert.Equal(new[] { 6, 7 }, lithium.Isotopes.Where(i => i.Mass != 0).Select(i => i.Mass).ToArray());
                Assert.Equal(92.5, lithium.GetAbundance(7));
            }
            finally
            {
                File.Delete(Path.Combine(databaseDir, file));
                if (created)
                {
                    Directory.Delete(databaseDir);
                }
            }
        }
    }
}
