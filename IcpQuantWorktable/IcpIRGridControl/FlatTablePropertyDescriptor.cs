/*
 * Property descriptor that exposes one column of a related row as a flat grid column, finding that
 * row through a FlatTableRowPath from the grid's DataRowView. Band, group, compound and tune step
 * questions are all passed to the row path. Three constructors cover a plain data column, a
 * virtual column with no DataColumn where only CPSRSD yields a computed value, and a replicate
 * column that keeps both the real column and a virtual name. GetValue is the only supported
 * access. SetValue, ResetValue, CanResetValue, ShouldSerializeValue and ComponentType throw
 * NotSupportedException.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Properties = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl {
  /// <summary>
  /// Property descriptor for flat group access.
  /// </summary>
  internal class FlatTablePropertyDescriptor : WorktablePropertyDescriptor {
    private FlatTableRowPath m_rowPath;
    private DataColumn m_column;
    /// <summary>
    /// The descriptor name joins the row path name and the column or virtual name with a slash. For
    /// example, path "Num1" and column "Conc" give "Num1/Conc", and an empty path name gives just
    /// "Conc".
    /// </summary>
    private string m_name;
    private bool m_isReplicate;
    /// <summary>
    /// Empty for plain columns. GetValue treats a non-empty name with a null m_column as a computed
    /// column, and ColumnName, PropertyType and IsReadOnly switch on this value.
    /// </summary>
    private string m_virtualColumn = string.Empty;

    internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, DataColumn column)
      : base(column.ColumnName, null) {
      m_rowPath = rowPath;
      m_column = column;

      // build name
      StringBuilder bld = new StringBuilder(m_rowPath.RowPathName);
      // The slash is added only when the path has a name, so top-level columns get no leading
      // separator.
      if (0 < bld.Length) bld.Append("/");
      bld.Append(m_column.ColumnName);
      m_name = bld.ToString();
    }
    /// <summary>
    /// Add Virtual Column
    /// </summary>
    /// <param name="rowPath"></param>
    /// <param name="virtualColumn"></param>
    internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, string virtualColumn)
      : base(virtualColumn, null) {
      m_rowPath = rowPath;
      // With no DataColumn, ColumnName, PropertyType and IsReadOnly rely on their CPSRSD case,
      // which does not read m_column.
      m_column = null;
      m_virtualColumn = virtualColumn;

      // build name
      StringBuilder bld = new StringBuilder(m_rowPath.RowPathName);
      if (0 < bld.Length) bld.Append("/");
      bld.Append(m_virtualColumn);
      m_name = bld.ToString();
    }

    /// <summary>
    /// Add Virtual Replicate Column
    /// </summary>
    /// <param name="rowPath"></param>
    /// <param name="virtualColumn"></param>
    internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, DataColumn column, string virtualColumn)
      : base(virtualColumn, null) {
      m_rowPath = rowPath;
      m_column = column;
      m_virtualColumn = virtualColumn;
      // The replicate flag enables RepColumnCaption. The real column still supplies the caption
      // lookup and the data type, while the descriptor is named after the virtual column.
      m_isReplicate = true;

      // build name
      StringBuilder bld = new StringBuilder(m_rowPath.RowPathName);
      if (0 < bld.Length) bld.Append("/");
      bld.Append(m_virtualColumn);
      m_name = bld.ToString();
    }

    internal FlatTableRowPath RowPath {
      get { return m_rowPath; }
    }

    public override string BandName {
      get {
        return m_rowPath.BandName;
      }
    }

    public override string ColumnName {
      get {
        // CPSRSD reports its virtual name. Every other case reports the backing DataColumn's name,
        // whether or not it is a replicate column.
        switch (m_virtualColumn) {
          case "CPSRSD":
            return m_virtualColumn;
          default:
            if (IsReplicateCategory) return m_column.ColumnName;
            return m_column.ColumnName;
        }
      }
    }

    public override string GroupName {
      get {
        return m_rowPath.GroupName;
      }
    }

    public override string GroupCaption {
      get {
        return m_rowPath.GroupCaption;
      }
    }

    internal bool IsCompoundRelated(CompoundKey key) {
      return m_rowPath.IsCompoundRelated(key);
    }

    internal bool MatchesTuneStep(TuneStepFilterInfo tsfi) {
      return m_rowPath.MatchesTuneStep(tsfi);
    }

    internal DataRow GetRow(DataRowView rowView) {
      return m_rowPath.GetRow(rowView) as DataRow;
    }

    internal RowPathType RowPathType {
      get { return m_rowPath.RowPathType; }
    }

    internal bool IsReplicateCategory {
      get { return m_isReplicate; }
    }

    internal string RepColumnCaption {
      get {
        // Non-replicate columns have an empty replicate caption.
        if (!IsReplicateCategory) return string.Empty;
        StringBuilder bld = new StringBuilder(Properties.Resources.RepColumnCaptionFormat);
        bld.Replace("$(ColumnCap)",
          WorktableConfiguration.GetColumnCaption(BandName, m_column.ColumnName));
        // The path's Replicate value is shifted by one and printed with two digits, so a stored 0
        // shows as "01" and 9 shows as "10".
        short replicate = 1;
        if (RowPath is FlatTableNumeratorReplicateRowPath) {
          replicate = (short)(replicate + ((FlatTableNumeratorReplicateRowPath)RowPath).Replicate);
        } else if (RowPath is FlatTableIRDenomReplicateRowPath) {
          replicate = (short)(replicate + ((FlatTableIRDenomReplicateRowPath)RowPath).Replicate);
        } else {
          // Only numerator replicate paths and IR denominator replicate paths are supported; any
          // other path throws here.
          throw new NotSupportedException();
        }
        bld.Replace("$(Replicate)", 
          replicate.ToString("00"));
        return bld.ToString();
      }
    }

    public override bool ShouldSerializeValue(object component) {
      throw new NotSupportedException();
    }
    /// <summary>
    /// Get Value from DataRow
    /// </summary>
    public override object GetValue(object component) {
      try {
        // get row
        object objRow = m_rowPath.GetRow(component as DataRowView);

        // get value
        if (objRow is DataRow) {
          // A virtual name with no backing column is computed from the row rather than read from
          // it.
          if (!string.IsNullOrEmpty(m_virtualColumn) && m_column == null) {
            //interstitial handling -start-

            return GetVirtualColumnValue(objRow);

            //interstitial handling -end-
          }else {
            DataRow dataRow = (DataRow)objRow;
            // For the count and CPS columns, over-range rows return the configured caption text
            // instead of the number, so the cell value is a string in that case.
            if (ColumnName == TargetCompound.AverageRawCountOrCPS || ColumnName == IRDenominator.CPS || ColumnName == IRReplicate.CPS) {
              if (DataNavigator.IsORValue(dataRow)) {
                return GridConfiguration.OverRangeCaption;
              }
            }
            return dataRow[m_column.ColumnName];
          }
        } else if (null == objRow || objRow is NotFoundValue) {// interstitial handling
          // When no row is found, boolean columns return false so the cell gets a definite value.
          // Other types get null or the NotFoundValue marker.
          if (typeof(bool) == PropertyType) return false;
        }

        // no row
        return objRow;
      } catch (DataException) {
        // Data errors while reading, such as touching a deleted row, are shown as DBNull.
        return DBNull.Value;
      }
    }

    public override void SetValue(object component, object value) {
      throw new NotSupportedException();
    }

    public override void ResetValue(object component) {
      throw new NotSupportedException();
    }

    public override string Name {
      get { return m_name; }
    }

    public override Type ComponentType {
      get { throw new NotSupportedException(); }
    }

    public override Type PropertyType {
      get {
        // CPSRSD is typed as Double; every other column reports the backing DataColumn's type.
        switch (m_virtualColumn) {
          case "CPSRSD":
            return typeof(Double);
          default:
            if (IsReplicateCategory) {
              return m_column.DataType;
            }
            return m_column.DataType;
        }
      }
    }

    public override bool IsReadOnly {
      get {
        switch (m_virtualColumn) {
          case "CPSRSD":
            // CPSRSD is computed, so it is always read-only.
            return true;
          default:
            if (IsReplicateCategory) return m_column.ReadOnly;
            return m_column.ReadOnly;
        }
      }
    }

    public override bool CanResetValue(object component) {
      throw new NotSupportedException();
    }
    //interstitial handling -start-

    private object GetVirtualColumnValue(object objRow) {
      object value;

      // get row
      try {
        // Only target compound rows can yield CPSRSD. Other rows, unknown virtual names and
        // DataException all give DBNull.
        QuantitationDataSet.TargetCompoundRow designedRow = objRow as QuantitationDataSet.TargetCompoundRow;
        if (null == designedRow) {
          value = DBNull.Value;
        } else {
          switch (m_virtualColumn) {
            case "CPSRSD":
              value = DataNavigator.GetCPSRSD(designedRow);
              break;
            default:
              value = DBNull.Value;
              break;
          }
        }
      } catch (DataException) {
        value = DBNull.Value;
      }
      return value;
    }
    //interstitial handling -end-
  }
  /// <summary>
  /// Tells which part of the table a row path reaches. Header drawing compares it with Numerator
  /// and Denominator to decide on highlighting.
  /// </summary>
  internal enum RowPathType {
    Sample,
    Numerator,
    Denominator
  }
}
