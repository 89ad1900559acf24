namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Data;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQSchema;

    /// <summary>
    /// The full quant outlier settings table (FQSchema.FQOutlier): one row per outlier check,
    /// with its caption, ID and enabled flag; the limits and the reference are read from the
    /// method by the column descriptors.
    /// </summary>
    internal class FQOutlierDataSet : DataSet
    {
        internal FQOutlierDataSet()
        {
            DataTable table = new FQOutlierDataTable();
            table.Columns.Add(FQSchema.FQOutlier.OutlierEnabled, typeof(bool));
            table.Columns.Add(FQSchema.FQOutlier.OutlierType, typeof(string));
            table.Columns.Add(FQSchema.FQOutlier.MinimumValue, typeof(double));
            table.Columns.Add(FQSchema.FQOutlier.MaximumValue, typeof(double));
            table.Columns.Add(FQSchema.FQOutlier.Reference, typeof(string));
            table.Columns.Add(FQSchema.FQOutlier.OutlierID, typeof(short));
            Tables.Add(table);
        }

        internal DataTable FQOutlier
        {
            get { return Tables[FQSchema.FQOutlier.FQOutlierTableName]; }
        }

        private class FQOutlierDataTable : DataTable
        {
            internal FQOutlierDataTable() : base(FQSchema.FQOutlier.FQOutlierTableName) { }

            protected override System.Type GetRowType() { return typeof(FQOutlierRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FQOutlierRow(builder);
            }
        }

        internal class FQOutlierRow : DataRow
        {
            internal FQOutlierRow(DataRowBuilder builder) : base(builder) { }

            internal string OutlierType
            {
                get { return (string)this[FQSchema.FQOutlier.OutlierType]; }
            }

            internal bool IsOutlierTypeNull()
            {
                return IsNull(FQSchema.FQOutlier.OutlierType);
            }
        }
    }
}
