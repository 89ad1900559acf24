/*
 * Grid control bound to a DataView over a one-column "Peak" string table that starts with a single
 * row. The group-by box is hidden, and the band header is made visible when the layout is
 * initialized.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class IntegratrionTable : GridControlBase
    {
        private DataTable dataTable;
        private DataColumn peakColumn;
        private DataRow newRow;
        private DataView dataView;

        public IntegratrionTable()
        {
            dataTable = new DataTable("IntegrationTable");

            peakColumn = new DataColumn();
            peakColumn.DataType = typeof(string);
            peakColumn.ColumnName = "Peak";
            dataTable.Columns.Add(peakColumn);

            // The grid therefore opens with exactly one row, whose Peak cell holds the literal
            // seeded here.
            newRow = dataTable.NewRow();
            newRow["Peak"] = "XXX";
            dataTable.Rows.Add(newRow);

            dataView = new DataView(dataTable);
            base.DataSource = dataView;
            base.DisplayLayout.GroupByBox.Hidden = true;
        }

        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();
        }

        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            base.OnInitializeLayout(e);
            base.DisplayLayout.Bands[0].HeaderVisible = true;
        }

        public void Test()
        {
            // The constructor binds a DataView, but a bare DataTable in DataSource is also
            // accepted; any other type fails the cast. Each row's first column is shown in its own
            // message box.
            DataTable table = base.DataSource is DataView ? ((DataView)base.DataSource).Table : (DataTable)base.DataSource;
            foreach (DataRow row in table.Rows)
            {
                string peak = (string)row[0];
                MessageBox.Show(peak);
            }
        }
    }
}
