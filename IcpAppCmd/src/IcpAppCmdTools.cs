/*
 * Helpers over quantitation data tables. GetMethodSource returns the first row of a batch data
 * set's Batch table, or null when it is empty. CacheIRDenominator copies every IRDenominator row
 * of a method data set into a new, separate table, and ResotoreIRDenominator later adds back, from
 * that table, any row whose key is no longer in the method data set. Together they keep a copy of
 * the IR denominator rows that can be merged back in, without overwriting rows that are still
 * present.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Data;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Quant = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    class IcpAppCmdTools
    {
        public IcpAppCmdTools(){}

        

        QuantitationDataSet.BatchRow GetMethodSource(BatchDataSet batch)
        {
            QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])batch.Batch.Select();
            if (batchRows.Length == 0)
                return null;
            return batchRows[0];
        }

        internal static QuantitationDataSet.IRDenominatorDataTable CacheIRDenominator(Quant.MethodDataSet mds)
        {
            QuantitationDataSet.IRDenominatorDataTable irdTable = new QuantitationDataSet.IRDenominatorDataTable();
            // Select with no filter returns every row in the table.
            DataRow[] irdRows = mds.IRDenominator.Select();
            foreach (DataRow irdRow in irdRows)
            {
                DataRow newRow = irdTable.NewRow();
                // Values are copied by the new table's column names, so every one of those names
                // must also exist in the source table.
                foreach (DataColumn column in irdTable.Columns)
                {
                    string name = column.ColumnName;
                    newRow[name] = irdRow[name];
                }
                irdTable.Rows.Add(newRow);
            }

            return irdTable;
        }

        internal static void ResotoreIRDenominator(Quant.MethodDataSet mds, QuantitationDataSet.IRDenominatorDataTable irdTable)
        {
            QuantitationDataSet.IRDenominatorRow[] irdRows = (QuantitationDataSet.IRDenominatorRow[])irdTable.Select();
            foreach (QuantitationDataSet.IRDenominatorRow cachedRow in irdRows)
            {
                // A row is keyed by BatchID, SampleID, CompoundID and DenominatorID together, e.g.
                // BatchID=1 AND SampleID=4 AND CompoundID=9 AND DenominatorID=2.
                string filter = string.Format("BatchID={0} AND SampleID={1} AND CompoundID={2} AND DenominatorID={3}",
                    cachedRow.BatchID, cachedRow.SampleID, cachedRow.CompoundID, cachedRow.DenominatorID);
                QuantitationDataSet.IRDenominatorRow[] existingRows = (QuantitationDataSet.IRDenominatorRow[])mds.IRDenominator.Select(filter);
                // Only missing rows are added back; rows still present keep their current values,
                // so restoring twice adds nothing new.
                if (existingRows.Length == 0)
                {
                    DataRow newRow = mds.IRDenominator.NewRow();
                    foreach (DataColumn column in mds.IRDenominator.Columns)
                    {
                        string name = column.ColumnName;
                        newRow[name] = cachedRow[name];
                    }
                    mds.IRDenominator.Rows.Add(newRow);
                }
            }
        }
    }
}
