/*
 * Exposes one data column of a row reached through a row path as a grid property under the level
 * group. The property name joins the path name and the column name. Reading a value resolves the
 * row for a DataRowView and maps null or DBNull to DBNull. A stored -1 is shown as the localized
 * Blank text, and a DataException yields DBNull.
 */
using System;
using System.Data;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class LevelStandardAdditionPropertyDescriptor : FQTargetCompoundPropertyDescriptor
    {
        private FQRowPath m_rowPath;
        private DataColumn m_column;
        private string m_name;
        private string m_columnName;
        private Type m_dataType;
        private bool m_readOnly;

        internal LevelStandardAdditionPropertyDescriptor(FQRowPath rowPath, DataColumn column)
            : base(rowPath, column)
        {
            m_rowPath = rowPath;
            m_column = column;
            m_columnName = column.ColumnName;
            m_dataType = column.DataType;
            // The read-only flag is taken from the column once, at construction, so later changes
            // to the column's flag are not reflected.
            m_readOnly = column.ReadOnly;

            // For example, path name "Std" and column "Conc" give "Std_Conc", while an empty path
            // name gives just "Conc", with no leading underscore.
            StringBuilder key = new StringBuilder(this.m_rowPath.RowPathName);
            if (0 < key.Length)
            {
                key.Append('_');
            }
            key.Append(this.m_columnName);
            m_name = key.ToString();
        }

        #region FQGridbagUtilsPropertyDescriptor Members

        internal override string BandName
        {
            get { return m_rowPath.BandName; }
        }

        internal override string ColumnName
        {
            get { return m_columnName; }
        }

        internal override string GroupName
        {
            get { return LevelGroupName; }
        }

        internal override string GroupCaption
        {
            get { return Properties.Resources.LevelGroupCaption; }
        }

        public override bool IsBrowsable
        {
            get
            {
                return base.IsBrowsable;
            }
        }

        public override string DisplayName
        {
            get { return m_rowPath.GroupCaption; }
        }

        public override string Name
        {
            get { return m_name; }
        }

        public override Type PropertyType
        {
            // Object rather than the column type, because GetValue can return the stored number, a
            // localized string or DBNull.
            get { return typeof(Object); }
        }

        public override bool IsReadOnly
        {
            get { return m_readOnly; }
        }

        public override object GetValue(object component)
        {
            try
            {
                // A component that is not a DataRowView reaches GetRow as null.
                var row = this.m_rowPath.GetRow(component as DataRowView);
                if (row is DataRow)
                {
                    DataRow dr = (DataRow)row;
                    if (dr[this.m_columnName] is DBNull)
                    {
                        return DBNull.Value;
                    }
                    if (dr[this.m_columnName] == null)
                    {
                        return DBNull.Value;
                    }
                    if (Convert.ToDouble(dr[this.m_columnName]) == -1.0)
                    {
                        return EnumUtils.LocalizeEnumString(LevelConcBkg.Blank);
                    }
                    return dr[this.m_columnName];
                }
                else
                {
                    // Anything the path returns that is not a DataRow is passed back unchanged.
                    return row;
                }

            }
            catch (DataException)
            {
                return DBNull.Value;
            }
        }

        #endregion
    }
}
