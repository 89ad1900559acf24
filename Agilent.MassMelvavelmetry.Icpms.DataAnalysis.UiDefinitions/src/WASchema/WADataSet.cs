/*
 * Builds a DataSet with one keyed Worklist table whose rows come out as WorklistRow, so callers
 * can cast rows from Tables[Consts.WorklistTableName] and use the typed ListID and Category
 * properties.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WASchema
{
    /// <summary>
    /// The worklist actions table of the method editor: one Worklist table (ListID, Category,
    /// Enabled, Path) with typed rows.
    /// </summary>
    public class WADataSet : System.Data.DataSet
    {
        public WADataSet()
        {
            System.Data.DataTable table = new WorklistDataTable();
            table.Columns.Add(Worklist.ListID, typeof(short));
            table.Columns.Add(Worklist.Category, typeof(string));
            table.Columns.Add(Worklist.Enabled, typeof(bool));
            table.Columns.Add(Worklist.Path, typeof(string));
            // ListID is the primary key, so adding a second row with the same ListID, or one with
            // no ListID, throws; Rows.Find can look a row up by it.
            table.PrimaryKey = new System.Data.DataColumn[] { table.Columns[Worklist.ListID] };
            Tables.Add(table);
        }

        public class Consts
        {
            private Consts() { }
            public const string WorklistTableName = "Worklist";
        }

        public class Worklist
        {
            private Worklist() { }
            public const string ListID = "ListID";
            public const string Category = "Category";
            public const string Enabled = "Enabled";
            public const string Path = "Path";
        }

        private class WorklistDataTable : System.Data.DataTable
        {
            public WorklistDataTable() : base(Consts.WorklistTableName) { }

            protected override System.Type GetRowType() { return typeof(WorklistRow); }

            /// <summary>
            /// Together with GetRowType, this makes NewRow and loaded rows WorklistRow instances
            /// instead of plain DataRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder)
            {
                return new WorklistRow(builder);
            }
        }

        public class WorklistRow : System.Data.DataRow
        {
            internal WorklistRow(System.Data.DataRowBuilder builder) : base(builder) { }

            public short ListID
            {
                // Unboxes straight to short, so a row whose ListID is DBNull throws
                // InvalidCastException here.
                get { return (short)this[Worklist.ListID]; }
                set { this[Worklist.ListID] = value; }
            }

            public string Category
            {
                // Casting DBNull to string also throws, so check IsNull before reading an empty
                // Category.
                get { return (string)this[Worklist.Category]; }
                set { this[Worklist.Category] = value; }
            }
        }
    }
}
