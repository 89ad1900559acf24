using System;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The semi-quant globals DataSet (icpsqglobalparams.xml): one SqGlobalInfo row per set of
    /// globals, with its ElemParam and OutlierParam rows, under the table and column names of
    /// SQSchema.SQGlobDataSet.
    /// </summary>
    public class IcpSQGlobDataSet : DataSet
    {
        public IcpSQGlobDataSet()
        {
            DataSetName = "IcpSQGlobDataSet";
            Tables.Add(new SqGlobalInfoDataTable());
            Tables.Add(new ElemParamDataTable());
            Tables.Add(new OutlierParamDataTable());
            Relations.Add(SQGlobDataSet.Consts.RelationFKSqGlobalInfoElemParam,
                SqGlobalInfo.Columns[SQGlobDataSet.SqGlobalInfo.GlobalInfoID], ElemParam.Columns[SQGlobDataSet.ElemParam.GlobalInfoID]);
            Relations.Add(SQGlobDataSet.Consts.RelationFKSqGlobalInfoOutlierParam,
                SqGlobalInfo.Columns[SQGlobDataSet.SqGlobalInfo.GlobalInfoID], OutlierParam.Columns[SQGlobDataSet.OutlierParam.GlobalInfoID]);
        }

        public SqGlobalInfoDataTable SqGlobalInfo
        {
            get { return (SqGlobalInfoDataTable)Tables[SQGlobDataSet.Consts.SqGlobalInfoTableName]; }
        }

        public ElemParamDataTable ElemParam
        {
            get { return (ElemParamDataTable)Tables[SQGlobDataSet.Consts.ElemParamTableName]; }
        }

        public OutlierParamDataTable OutlierParam
        {
            get { return (OutlierParamDataTable)Tables[SQGlobDataSet.Consts.OutlierParamTableName]; }
        }

        /// <summary>
        /// A table whose rows, including those that Select returns, are of type TRow.
        /// </summary>
        public class SQGlobDataTable<TRow> : DataTable where TRow : DataRow
        {
            private readonly Func<DataRowBuilder, TRow> m_newRow;

            protected SQGlobDataTable(string tableName, Func<DataRowBuilder, TRow> newRow)
                : base(tableName)
            {
                m_newRow = newRow;
            }

            protected void AddColumn(string name, Type type, bool allowNull)
            {
                Columns.Add(name, type).AllowDBNull = allowNull;
            }

            public TRow this[int index]
            {
                get { return (TRow)Rows[index]; }
            }

            public TRow NewTypedRow()
            {
                return (TRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return m_newRow(builder);
            }
        }

        public class SqGlobalInfoDataTable : SQGlobDataTable<SqGlobalInfoRow>
        {
            public SqGlobalInfoDataTable()
                : base(SQGlobDataSet.Consts.SqGlobalInfoTableName, b => new SqGlobalInfoRow(b))
            {
                AddColumn(SQGlobDataSet.SqGlobalInfo.GlobalInfoID, typeof(short), false);
                AddColumn(SQGlobDataSet.SqGlobalInfo.Title, typeof(string), true);
                AddColumn(SQGlobDataSet.SqGlobalInfo.MinimumPeak, typeof(int), true);
                AddColumn(SQGlobDataSet.SqGlobalInfo.ConcUnit, typeof(string), true);
                AddColumn("SQMode", typeof(string), true);
                PrimaryKey = new DataColumn[] { Columns[SQGlobDataSet.SqGlobalInfo.GlobalInfoID] };
            }
        }

        public class ElemParamDataTable : SQGlobDataTable<ElemParamRow>
        {
            public ElemParamDataTable()
                : base(SQGlobDataSet.Consts.ElemParamTableName, b => new ElemParamRow(b))
            {
                AddColumn(SQGlobDataSet.ElemParam.GlobalInfoID, typeof(short), false);
                AddColumn(SQGlobDataSet.ElemParam.ElemParamID, typeof(short), false);
                AddColumn(SQGlobDataSet.ElemParam.AtomicNumber, typeof(int), true);
                AddColumn(SQGlobDataSet.ElemParam.BaseMass, typeof(int), true);
                AddColumn(SQGlobDataSet.ElemParam.SemiqFactor, typeof(double), true);
                AddColumn(SQGlobDataSet.ElemParam.ReportedMass, typeof(string), true);
            }
        }

        public class OutlierParamDataTable : SQGlobDataTable<OutlierParamRow>
        {
            public OutlierParamDataTable()
                : base(SQGlobDataSet.Consts.OutlierParamTableName, b => new OutlierParamRow(b))
            {
                AddColumn(SQGlobDataSet.OutlierParam.GlobalInfoID, typeof(short), false);
                AddColumn(SQGlobDataSet.OutlierParam.OutlierParamID, typeof(short), false);
                AddColumn("OutlierColumn", typeof(int), true);
                AddColumn(SQGlobDataSet.OutlierParam.OutlierFlag, typeof(string), true);
                AddColumn(SQGlobDataSet.OutlierParam.ReferenceType, typeof(string), true);
                AddColumn(SQGlobDataSet.OutlierParam.Allowance, typeof(double), true);
                AddColumn(SQGlobDataSet.OutlierParam.RejectedMass, typeof(string), true);
            }
        }

        public class SqGlobalInfoRow : DataRow
        {
            internal SqGlobalInfoRow(DataRowBuilder builder) : base(builder) { }

            public short GlobalInfoID
            {
                get { return (short)this[SQGlobDataSet.SqGlobalInfo.GlobalInfoID]; }
                set { this[SQGlobDataSet.SqGlobalInfo.GlobalInfoID] = value; }
            }

            public string Title
            {
                get { return (string)this[SQGlobDataSet.SqGlobalInfo.Title]; }
                set { this[SQGlobDataSet.SqGlobalInfo.Title] = value; }
            }

            public int MinimumPeak
            {
                get { return (int)this[SQGlobDataSet.SqGlobalInfo.MinimumPeak]; }
                set { this[SQGlobDataSet.SqGlobalInfo.MinimumPeak] = value; }
            }

            public string ConcUnit
            {
                get { return (string)this[SQGlobDataSet.SqGlobalInfo.ConcUnit]; }
                set { this[SQGlobDataSet.SqGlobalInfo.ConcUnit] = value; }
            }

            public string SQMode
            {
                get { return (string)this["SQMode"]; }
                set { this["SQMode"] = value; }
            }
        }

        public class ElemParamRow : DataRow
        {
            internal ElemParamRow(DataRowBuilder builder) : base(builder) { }

            public short GlobalInfoID
            {
                get { return (short)this[SQGlobDataSet.ElemParam.GlobalInfoID]; }
                set { this[SQGlobDataSet.ElemParam.GlobalInfoID] = value; }
            }

            public short ElemParamID
            {
                get { return (short)this[SQGlobDataSet.ElemParam.ElemParamID]; }
                set { this[SQGlobDataSet.ElemParam.ElemParamID] = value; }
            }

            public int AtomicNumber
            {
                get { return (int)this[SQGlobDataSet.ElemParam.AtomicNumber]; }
                set { this[SQGlobDataSet.ElemParam.AtomicNumber] = value; }
            }

            public int BaseMass
            {
                get { return (int)this[SQGlobDataSet.ElemParam.BaseMass]; }
                set { this[SQGlobDataSet.ElemParam.BaseMass] = value; }
            }

            public double SemiqFactor
            {
                get { return (double)this[SQGlobDataSet.ElemParam.SemiqFactor]; }
                set { this[SQGlobDataSet.ElemParam.SemiqFactor] = value; }
            }

            public string ReportedMass
            {
                get { return (string)this[SQGlobDataSet.ElemParam.ReportedMass]; }
                set { this[SQGlobDataSet.ElemParam.ReportedMass] = value; }
            }

            public bool IsAtomicNumberNull() { return IsNull(SQGlobDataSet.ElemParam.AtomicNumber); }

            public bool IsBaseMassNull() { return IsNull(SQGlobDataSet.ElemParam.BaseMass); }

            public bool IsSemiqFactorNull() { return IsNull(SQGlobDataSet.ElemParam.SemiqFactor); }

            public bool IsReportedMassNull() { return IsNull(SQGlobDataSet.ElemParam.ReportedMass); }
        }

        public class OutlierParamRow : DataRow
        {
            internal OutlierParamRow(DataRowBuilder builder) : base(builder) { }

            public short GlobalInfoID
            {
                get { return (short)this[SQGlobDataSet.OutlierParam.GlobalInfoID]; }
                set { this[SQGlobDataSet.OutlierParam.GlobalInfoID] = value; }
            }

            public short OutlierParamID
            {
                get { return (short)this[SQGlobDataSet.OutlierParam.OutlierParamID]; }
                set { this[SQGlobDataSet.OutlierParam.OutlierParamID] = value; }
            }

            public string OutlierFlag
            {
                get { return (string)this[SQGlobDataSet.OutlierParam.OutlierFlag]; }
                set { this[SQGlobDataSet.OutlierParam.OutlierFlag] = value; }
            }

            public string ReferenceType
            {
                get { return (string)this[SQGlobDataSet.OutlierParam.ReferenceType]; }
                set { this[SQGlobDataSet.OutlierParam.ReferenceType] = value; }
            }

            public double Allowance
            {
                get { return (double)this[SQGlobDataSet.OutlierParam.Allowance]; }
                set { this[SQGlobDataSet.OutlierParam.Allowance] = value; }
            }

            public string RejectedMass
            {
                get { return (string)this[SQGlobDataSet.OutlierParam.RejectedMass]; }
                set { this[SQGlobDataSet.OutlierParam.RejectedMass] = value; }
            }

            public bool IsRejectedMassNull() { return IsNull(SQGlobDataSet.OutlierParam.RejectedMass); }
        }
    }
}
