using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace IcpUiUtils.Tests
{
    /// <summary>
    /// The column settings of a table: the columns shown and their order, applied to the grid, read
    /// back after the user moves columns, saved to a settings file and loaded into another grid.
    /// </summary>
    public class GridConfigTests
    {
        private sealed class BatchTableConfig : GridConfigBase
        {
            public override GridConfigBase Clone()
            {
                BatchTableConfig copy = new BatchTableConfig();
                copy.CopyFrom(this);
                return copy;
            }

            public override void SetDefault(bool readConfig)
            {
                Clear();
                BandConfig band = new BandConfig("Batch");
                band.SetDefault("Worktable", this, NewTable(), readConfig, new[] { "SampleName", "SampleType", "Dilution" });
                BandConfigs.Add(band.Name, band);
            }
        }

        private static DataTable NewTable()
        {
            DataTable table = new DataTable("Batch");
            table.Columns.Add("SampleName", typeof(string));
            table.Columns.Add("SampleType", typeof(string));
            table.Columns.Add("Dilution", typeof(double));
            table.Columns.Add("Comment", typeof(string));
            table.Rows.Add("Blank", "Blank", 1.0, "");
            table.Rows.Add("QC 1", "QC1", 2.0, "check");
            return table;
        }

        private static string[] Shown(UltraGrid grid)
        {
            return grid.DisplayLayout.Bands[0].Columns.Cast<UltraGridColumn>().Where(c => !c.Hidden)
                .OrderBy(c => c.Header.VisiblePosition).Select(c => c.Key).ToArray();
        }

        [Fact]
        public void MovedColumnsAreSavedToASettingsFileAndShownSoInAnotherGrid()
        {
            string file = Path.Combine(Path.GetTempPath(), "IcpUiUtils" + Guid.NewGuid().ToString("N") + ".icpcolumns.xml");
            using (Form form = new Form())
            using (UltraGrid grid = new UltraGrid(), other = new UltraGrid())
            using (BatchTableConfig config = new BatchTableConfig(), loaded = new BatchTableConfig())
            {
                form.Controls.Add(grid);
                form.Controls.Add(other);
                grid.DataSource = NewTable();
                other.DataSource = NewTable();
                form.Show();

                config.SetDefault(false);
                config.ApplyTo(grid);
                Assert.Equal(new[] { "SampleName", "SampleType", "Dilution" }, Shown(grid));

                // Sample types are chosen from the list of registered types, QC types after the others.
                UltraGridColumn sampleType = grid.DisplayLayout.Bands[0].Columns["SampleType"];
                Assert.Equal(Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList, sampleType.Style);
                config.SetupSampleValueList(new[] { "Blank", "Sample" }, new[] { "QC1" });
                ValueList types = (ValueList)sampleType.ValueList;
                Assert.Equal(new object[] { "Blank", "Sample", "QC1" },
                    Enumerable.Range(0, types.ValueListItems.Count).Select(i => types.ValueListItems[i].DataValue).ToArray());

                // The user moves Dilution to the front.
                grid.DisplayLayout.Bands[0].Columns["Dilution"].Header.VisiblePosition = -1;
                config.ReadFromGrid(grid);
                using (XmlTextWriter writer = new XmlTextWriter(file, Encoding.UTF8))
                {
                    config.WriteColumnSettings(writer);
                }

                loaded.SetDefault(false);
                using (XmlTextReader reader = new XmlTextReader(file))
                {
                    loaded.ReadColumnSettings(reader);
                }
                loaded.ApplyTo(other);
                Assert.Equal(new[] { "Dilution", "SampleName", "SampleType" }, Shown(other));
            }
            File.Delete(file);
        }
    }
}
