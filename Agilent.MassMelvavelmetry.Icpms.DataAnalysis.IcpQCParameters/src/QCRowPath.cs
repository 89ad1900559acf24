using System;
using System.ComponentModel;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The way from a grid row of a QC parameters view to the row of the QC configuration that a
    /// column shows, with the band and group the column belongs to. RowPathName prefixes the
    /// names of the columns (none here: the columns are named for their table's columns).
    /// </summary>
    internal abstract class QCRowPath
    {
        private readonly QCParametersTableViewBase m_view;

        protected QCRowPath(QCParametersTableViewBase view)
        {
            m_view = view;
        }

        internal QCParametersTableViewBase View
        {
            get { return m_view; }
        }

        internal virtual string RowPathName
        {
            get { return string.Empty; }
        }

        internal abstract string BandName { get; }

        internal virtual string GroupName
        {
            get { return BandName; }
        }

        internal virtual string GroupCaption
        {
            get { return GridConfiguration.GetColumnGroupCaption(GroupName); }
        }

        /// <summary>The row of the grid row, or null when it is deleted or detached.</summary>
        internal virtual object GetRow(DataRowView rowView)
        {
            if (rowView == null)
                return null;
            DataRow row = rowView.Row;
            if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached)
                return null;
            return row;
        }
    }

    /// <summary>The rows of the QC samples (QC sample list and flag table).</summary>
    internal class QCSampleRowPath : QCRowPath
    {
        private readonly QCParametersTableGridControl m_grid;

        internal QCSampleRowPath(QCParametersTableViewBase view, QCParametersTableGridControl grid)
            : base(view)
        {
            m_grid = grid;
        }

        internal override string BandName
        {
            get { return QCSchemaConsts.QCSampleTableName; }
        }
    }

    /// <summary>The rows of the analytes of a QC sample (analyte and ISTD tables).</summary>
    internal class QCAnalyteRowPath : QCRowPath
    {
        internal QCAnalyteRowPath(QCParametersTableViewBase view)
            : base(view)
        {
        }

        internal override string BandName
        {
            get { return QCSchemaConsts.AnalyteTableName; }
        }
    }

    /// <summary>The rows of the actions of a QC sample.</summary>
    internal class QCActionRowPath : QCRowPath
    {
        internal QCActionRowPath(QCParametersTableViewBase view)
            : base(view)
        {
        }

        internal override string BandName
        {
            get { return QCSchemaConsts.RelationFKQCSampleAction; }
        }
    }

    /// <summary>A column of the QC sample table.</summary>
    internal class QCSamplePropertyDescriptor : QCParametersPropertyDescriptor
    {
        private readonly QCRowPath m_rowPath;
        private readonly DataColumn m_column;

        internal QCSamplePropertyDescriptor(QCRowPath rowPath, DataColumn column)
            : base(column.ColumnName, null)
        {
            m_rowPath = rowPath;
            m_column = column;
        }

        internal override string BandName { get { return m_rowPath.BandName; } }
        internal override string ColumnName { get { return m_column.ColumnName; } }
        internal override string GroupName { get { return m_rowPath.GroupName; } }
        internal override string GroupCaption { get { return m_rowPath.GroupCaption; } }

        public override Type ComponentType { get { return typeof(DataRowView); } }
        public override Type PropertyType { get { return m_column.DataType; } }
        public override bool IsReadOnly { get { return m_column.ReadOnly; } }
        public override bool CanResetValue(object component) { return false; }
        public override bool ShouldSerializeValue(object component) { return false; }
        public override void ResetValue(object component) { throw new NotSupportedException(); }

        public override object GetValue(object component)
        {
            try
            {
                DataRow row = m_rowPath.GetRow(component as DataRowView) as DataRow;
                if (row == null)
                    return typeof(bool) == PropertyType ? (object)false : DBNull.Value;
                return row[m_column.ColumnName];
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            DataRow row = m_rowPath.GetRow(component as DataRowView) as DataRow;
            if (row != null)
                row[m_column.ColumnName] = value ?? DBNull.Value;
        }
    }

    /// <summary>
    /// An error flag of the ISTD type of a QC sample, shown in the QC sample's flag table: the
    /// flag column of the QC sample's parent in the ISTDType_QCType relation.
    /// </summary>
    internal abstract class IstdFlagPropertyDescriptor : QCParametersPropertyDescriptor
    {
        private readonly QCRowPath m_rowPath;
        private readonly string m_flagColumn;

        protected IstdFlagPropertyDescriptor(QCRowPath rowPath, string name, string flagColumn)
            : base(name, null)
        {
            m_rowPath = rowPath;
            m_flagColumn = flagColumn;
        }

        /// <summary>The QC sample column of the ISTD type that the column shows.</summary>
        internal string FlagColumn { get { return m_flagColumn; } }

        internal override string BandName { get { return m_rowPath.BandName; } }
        internal override string ColumnName { get { return Name; } }
        internal override string GroupName { get { return m_rowPath.GroupName; } }
        internal override string GroupCaption { get { return m_rowPath.GroupCaption; } }

        public override Type ComponentType { get { return typeof(DataRowView); } }
        public override Type PropertyType { get { return typeof(string); } }
        public override bool IsReadOnly { get { return false; } }
        public override bool CanResetValue(object component) { return false; }
        public override bool ShouldSerializeValue(object component) { return false; }
        public override void ResetValue(object component) { throw new NotSupportedException(); }

        public override object GetValue(object component)
        {
            try
            {
                QCConfigDataSet.QCSampleRow istd = QCParametersTableGridControl.IstdTypeRow(
                    m_rowPath.GetRow(component as DataRowView) as QCConfigDataSet.QCSampleRow);
                return istd == null ? DBNull.Value : istd[m_flagColumn];
            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }
    }

    internal class ISTDFilterErrorFlagPropertyDescriptor : IstdFlagPropertyDescriptor
    {
        internal static readonly string ColName = QCSchemaConsts.RelationISTDTypeQCType + "_" + QCSchema.QCSample.FilterErrorFlag;

        internal ISTDFilterErrorFlagPropertyDescriptor(QCRowPath rowPath)
            : base(rowPath, ColName, QCSchema.QCSample.FilterErrorFlag)
        {
        }
    }

    internal class ISTDMainError1FlagPropertyDescriptor : IstdFlagPropertyDescriptor
    {
        internal static readonly string ColName = QCSchemaConsts.RelationISTDTypeQCType + "_" + QCSchema.QCSample.MainError1Flag;

        internal ISTDMainError1FlagPropertyDescriptor(QCRowPath rowPath)
            : base(rowPath, ColName, QCSchema.QCSample.MainError1Flag)
        {
        }
    }

    internal class ISTDMainError2FlagPropertyDescriptor : IstdFlagPropertyDescriptor
    {
        internal static readonly string ColName = QCSchemaConsts.RelationISTDTypeQCType + "_" + QCSchema.QCSample.MainError2Flag;

        internal ISTDMainError2FlagPropertyDescriptor(QCRowPath rowPath)
            : base(rowPath, ColName, QCSchema.QCSample.MainError2Flag)
        {
        }
    }

    /// <summary>Help topics of the QC parameters table.</summary>
    internal static class HelpNavigator
    {
        /// <summary>The file dialog of the QC sample's engineering report template.</summary>
        internal const int Topic_Btn_DataAnalysis_QCTab_SetTemplate = HelpIds.HIDD_OPEN_FILE_EDIT_REPORT_TEMPLATES;
    }
}
