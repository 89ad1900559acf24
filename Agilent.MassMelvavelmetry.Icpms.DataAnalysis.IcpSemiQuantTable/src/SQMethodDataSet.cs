namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Data;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

    /// <summary>
    /// The semi quant method tables (SQSchema): the standard elements (SQElementInfo) and the
    /// internal standards, one SQISTDGlobal row with its SQISTDInfo rows. The rows hold the keys;
    /// the values are read from the method setup session.
    /// </summary>
    internal class SQMethodDataSet : DataSet
    {
        internal SQMethodDataSet()
        {
            DataTable elements = new ElementTable();
            elements.Columns.Add(SQSchema.SQElementInfo.SQAtomicNumber, typeof(int));
            elements.Columns.Add(SQSchema.SQElementInfo.SQElementName, typeof(string));
            elements.Columns.Add(SQSchema.SQElementInfo.SQFactorConcentration, typeof(double));
            elements.Columns.Add(SQSchema.SQElementInfo.SQFactorUnit, typeof(string));
            Tables.Add(elements);

            DataTable istdGlobal = new DataTable(Consts.SQISTDGlobalTable);
            istdGlobal.Columns.Add(SQSchema.SQISTDGlobal.SQISTDID, typeof(int));
            Tables.Add(istdGlobal);

            DataTable istdInfo = new IstdTable();
            istdInfo.Columns.Add(SQISTDInfo.SQISTDID, typeof(int));
            istdInfo.Columns.Add(SQISTDInfo.SQISTDAtomicNumber, typeof(int));
            istdInfo.Columns.Add(SQISTDInfo.SQISTDName, typeof(string));
            Tables.Add(istdInfo);

            Relations.Add(Consts.RelationFkSQISTDGlobalSQISTDInfo,
                istdGlobal.Columns[SQSchema.SQISTDGlobal.SQISTDID], istdInfo.Columns[SQISTDInfo.SQISTDID]);
        }

        internal DataTable SQElementInfo
        {
            get { return Tables[Consts.SQElementInfoTable]; }
        }

        internal DataTable SQISTDGlobal
        {
            get { return Tables[Consts.SQISTDGlobalTable]; }
        }

        private class ElementTable : DataTable
        {
            internal ElementTable() : base(Consts.SQElementInfoTable) { }
            protected override System.Type GetRowType() { return typeof(SQElementInfoRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SQElementInfoRow(builder); }
        }

        private class IstdTable : DataTable
        {
            internal IstdTable() : base(Consts.SQISTDInfoTable) { }
            protected override System.Type GetRowType() { return typeof(SQISTDInfoRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SQISTDInfoRow(builder); }
        }

        internal class SQElementInfoRow : DataRow
        {
            internal SQElementInfoRow(DataRowBuilder builder) : base(builder) { }

            internal int SQAtomicNumber
            {
                get { return (int)this[SQSchema.SQElementInfo.SQAtomicNumber]; }
            }
        }

        internal class SQISTDInfoRow : DataRow
        {
            internal SQISTDInfoRow(DataRowBuilder builder) : base(builder) { }

            internal int SQISTDAtomicNumber
            {
                get { return (int)this[SQISTDInfo.SQISTDAtomicNumber]; }
            }
        }
    }
}
