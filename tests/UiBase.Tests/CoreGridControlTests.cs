using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Linq;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace UiBase.Tests
{
    public class CoreGridControlTests
    {
        /// <summary>A grid whose Name column only is editable.</summary>
        private sealed class NameEditableGrid : CoreGridControl
        {
            protected override bool IsEditable(UltraGridCell cell)
            {
                return cell != null && cell.Column.Key == "Name";
            }
        }

        [Fact]
        public void TheGridBindsDrawsItsRowsAndOpensAnEditorOnlyOnEditableCells()
        {
            DataTable table = new DataTable("Sample");
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Dilution", typeof(double));
            table.Rows.Add("Blank", 1.0);
            table.Rows.Add("Std 1", 10.0);

            using (Form form = new Form { ClientSize = new Size(300, 150) })
            using (NameEditableGrid grid = new NameEditableGrid { Dock = DockStyle.Fill })
            {
                form.Controls.Add(grid);
                grid.SetDefaultBehavior();
                grid.DataSource = table;
                form.Show();
                Application.DoEvents();

                Assert.Equal(2, grid.Rows.Count);
                Assert.True(grid.DisplayLayout.Bands[0].Columns.Exists("Dilution"));
                Assert.IsType<GridControlDrawFilterBase>(grid.DrawFilter);

                // The bound values are painted: the rows below the header hold dark text pixels.
                using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                    int dark = 0;
                    for (int x = 0; x < bitmap.Width; x++)
                        for (int y = bitmap.Height / 4; y < bitmap.Height; y++)
                            if (bitmap.GetPixel(x, y).GetBrightness() < 0.3f) dark++;
                    Assert.True(dark > 20, "no text drawn in the rows");
                }

                grid.ActiveCell = grid.Rows[0].Cells["Dilution"];
                Assert.False(grid.PerformAction(UltraGridAction.EnterEditMode));
                Assert.False(grid.ActiveCell.IsInEditMode);

                grid.ActiveCell = grid.Rows[0].Cells["Name"];
                Assert.True(grid.PerformAction(UltraGridAction.EnterEditMode));
                Assert.True(grid.ActiveCell.IsInEditMode);
                form.Close();
            }
        }

        [Fact]
        public void AColumnOfNumbersAndCaptionsSortsEmptyThenByValueThenText()
        {
            DataTable table = new DataTable("Sample");
            table.Columns.Add("Conc", typeof(object));
            foreach (object value in new object[] { 10.0, "OR", 9.5, DBNull.Value, 100.0 }) table.Rows.Add(value);

            using (CoreGridControl grid = new CoreGridControl())
            {
                grid.DataSource = table;
                grid.DisplayLayout.Bands[0].Columns["Conc"].SortComparer = ColumnSortComparer.Instance;
                grid.Sort(grid.DisplayLayout.Bands[0].Key, "Conc", true);

                Assert.Equal(new object[] { DBNull.Value, 9.5, 10.0, 100.0, "OR" },
                    grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells["Conc"].Value).ToArray());
            }
        }
    }
}
