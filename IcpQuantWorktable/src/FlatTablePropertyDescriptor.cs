/*
 * Exposes one value of a flattened worktable row as a read-only grid property. Each descriptor
 * pairs a FlatTableRowPath, which finds the source row for a grid DataRowView, with one of three
 * things: a real DataColumn, a named virtual column, or a Peak column of a replicate row. GetValue
 * asks the row path for the row and then takes one of three routes. A virtual value is computed by
 * the static helpers of the single-column descriptors. A replicate value is formatted by
 * GetRepValue. Otherwise the DataRow column is read, with captions for over-range values. Band,
 * group and caption details all come from the row path, and setting or resetting a value is not
 * supported.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;

using Infragistics.Win.UltraWinGrid;

using Icpms = Agilent.MassMelvavelmetry.Icpms;
using QuantSchema = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class FlatTablePropertyDescriptor : WorktablePropertyDescriptor
    {
      private FlatTableRowPath m_rowPath;
      /// <summary>
      /// This is null for the two virtual-only constructors, and GetValue tests it to choose the
      /// virtual route.
      /// </summary>
      private DataColumn m_column;
      private String m_name;
      private WorktableGridControl m_grid;
      /// <summary>
      /// Only the replicate constructor sets this. It sends GetValue to GetRepValue and enables
      /// RepColumnCaption and IsRelatedRejectColumn.
      /// </summary>
      private bool m_isReplicate;
      /// <summary>
      /// This stays empty for real columns. Otherwise it is matched by text against the case lists
      /// in ColumnName, PropertyType and IsReadOnly.
      /// </summary>
      private String m_virtualColumn = String.Empty;

      /// <summary>
      /// Wraps a real column. Name joins the row path name and the column name with a slash, so
      /// path P and column C give "P/C". An empty path name gives just "C".
      /// </summary>
      internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, DataColumn column) :
            base(column.ColumnName)
      {
            m_rowPath = rowPath;
            m_column = column;
            
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length) {
                  sb.Append("/");
            }
            sb.Append(m_column.ColumnName);
            m_name = sb.ToString();
      }

      /// <summary>
      /// Builds a virtual column without a grid. Because m_column is null, the virtual name must be
      /// one of those listed in the ColumnName, PropertyType and IsReadOnly switches.
      /// </summary>
      internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, String virtualColumn) :
            base(virtualColumn)
      {
            m_rowPath = rowPath;
            m_column = null;
            m_virtualColumn = virtualColumn;

            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length) {
                  sb.Append("/");
            }
            sb.Append(m_virtualColumn);
            m_name = sb.ToString();
      }

      /// <summary>
      /// Same as the previous constructor, but it keeps the grid. GetVirtualColumnValue reads the
      /// QC check state from the grid for the Stability column, so Stability descriptors need this
      /// form.
      /// </summary>
      internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, String virtualColumn, WorktableGridControl grid) :
            base(virtualColumn)
      {
            m_rowPath = rowPath;
            m_column = null;
            m_virtualColumn = virtualColumn;
            m_grid = grid;
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length) {
                  sb.Append("/");
            }
            sb.Append(m_virtualColumn);
            m_name = sb.ToString();
      }

       /// <summary>
       /// Replicate form: it holds a real Peak column and also a virtual name, which is used for
       /// Name and the base name. Since m_column is not null, GetValue never takes the virtual
       /// branch and goes through GetRepValue instead.
       /// </summary>
       internal FlatTablePropertyDescriptor(FlatTableRowPath rowPath, DataColumn column, String virtualColumn) :
            base(virtualColumn)
      {
            m_rowPath = rowPath;
            m_column = column;
            m_virtualColumn = virtualColumn;
            m_isReplicate = true;
            StringBuilder sb = new StringBuilder(m_rowPath.RowPathName);
            if (0 < sb.Length) {
                  sb.Append("/");
            }
            sb.Append(m_virtualColumn);
            m_name = sb.ToString();
      }

         

      internal FlatTableRowPath RowPath
      {
      get
      {
         return m_rowPath;
      }
      }

      public override String BandName
      {
            get
            {
                  return m_rowPath.BandName;
            }
      }

      /// <summary>
      /// Only the listed virtual names are reported as the column name. Every other descriptor,
      /// replicate or not, reports its DataColumn's name; both remaining branches return the same
      /// thing.
      /// </summary>
      public override String ColumnName
      {
      get
      {
            // Virtual columns return their own name
          switch (m_virtualColumn)
            {
                  case "CPSRSD":
                  case "ConcentrationRSD":
                  case "Replicate":
                  case "Stability":
                  case "QualifierRatio":
                  case "Area":
                  case "Height":
                  case "FinalAverageConcWrapper":
                  case "ISTDRatio":
                  return m_virtualColumn;
                  
                default:
                  {
                    if (IsReplicateCategory) {
                        return m_column.ColumnName;
                    }
                   break;
                  }
            }
        return m_column.ColumnName;
      }
      }

      public override String GroupName
      {
            get
            {
                  return m_rowPath.GroupName;
            }
      }

      public override String GroupCaption
      {
            get
            {
                  return m_rowPath.GroupCaption;
            }
      }

      internal bool IsCompoundRelated(CompoundKey key)
      {
            return m_rowPath.IsCompoundRelated(key);
      }

      internal bool MatchesTuneStep(TuneStepFilterInfo tsfi)
      {
            return m_rowPath.MatchesTuneStep(tsfi);
      }

      internal DataRow GetRow(DataRowView rowView)
      {
            return m_rowPath.GetRow(rowView) as DataRow;
      }

      internal bool IsReplicateCategory
      {
            get
            {
                  return m_isReplicate;
            }
      }

      /// <summary>
      /// Builds the header text for a replicate column. Replicates are numbered from one, so a row
      /// path with Replicate 0 shows "01" and Replicate 11 shows "12". Any row path other than
      /// FlatTableAnalyteReplicateRowPath throws NotSupportedException.
      /// </summary>
      internal String RepColumnCaption
      {
            get
            {
                  if (!IsReplicateCategory)
                  {
                        return String.Empty;
                  }
                  short currRep = 1;
                  if ((RowPath as FlatTableAnalyteReplicateRowPath) != null)
                  {
                        currRep +=
                            ((FlatTableAnalyteReplicateRowPath)RowPath).Replicate;
                        
                  }
                  else
                  {
                      throw new NotSupportedException();
                  }

                  // Reject columns use their own format, which takes only the replicate number.
                  // Other columns fill $(ColumnCap) with the configured Peak caption and
                  // $(Replicate) with the two-digit number.
                  if (m_column.ColumnName == Schema.Peak.Reject)
                  {
                      return String.Format(global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.RejectRepCaptionFormat, currRep.ToString("00"));
                  }
                  StringBuilder sb = new StringBuilder(global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.RepColumnCaptionFormat);
                  sb.Replace("$(ColumnCap)", WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkTargetCompoundPeak, m_column.ColumnName));
                  sb.Replace("$(Replicate)", currRep.ToString("00"));

                  return sb.ToString();
            }
      }

      /// <summary>
      /// Returns true when the given grid column is the Reject column with the same group and
      /// replicate number as this replicate descriptor. Non-replicate descriptors and grid columns
      /// from another descriptor type always give false.
      /// </summary>
      internal bool IsRelatedRejectColumn(UltraGridColumn column)
      {
            if (!IsReplicateCategory)
            {
                  return false;
            }
            if (!(column.PropertyDescriptor as FlatTablePropertyDescriptor != null))
            {
                  return false;
            }
            FlatTablePropertyDescriptor propertyDescriptor =
                (FlatTablePropertyDescriptor)column.PropertyDescriptor;
            // The && order matters: both row paths are cast to FlatTableAnalyteReplicateRowPath
            // only after the group and Reject name checks have passed.
            return (GroupName == propertyDescriptor.GroupName) &&
                (propertyDescriptor.ColumnName == Schema.Peak.Reject) &&
                (((FlatTableAnalyteReplicateRowPath)RowPath).Replicate == ((FlatTableAnalyteReplicateRowPath)propertyDescriptor.RowPath).Replicate);
      }

      public override String Name
      {
      get
      {
            return m_name;
      }
      }

      public String RowPathName
      {
      get
      {
            return m_rowPath.RowPathName;
      }
      }

      public override Type ComponentType
      {
            get
            {
              return typeof(DataRowView);
            }
      }

      /// <summary>
      /// RSD, ratio, area, height, concentration and stability virtual columns are Double, and
      /// Replicate is Int32. Every other descriptor uses its DataColumn's type, which GetValue also
      /// relies on to show missing Boolean values as false.
      /// </summary>
      public override Type PropertyType
      {
      get
      {
      switch (m_virtualColumn)
      {

            case "CPSRSD":
            case "ConcentrationRSD":
            case "QualifierRatio":
            case "Area":
            case "Height":
            case "FinalAverageConcWrapper":
            case "ISTDRatio":
            case "Stability":
                  return typeof ( Double );

            case "Replicate":
                  return typeof ( Int32 );
                  
            default:
                  {
                        if (IsReplicateCategory)
                        {
                              return m_column.DataType;
                        }
                        break;
                  }
      }
       return m_column.DataType;
      
      }
      }

      /// <summary>
      /// Non-virtual descriptors follow DataColumn.ReadOnly, but SetValue throws for all of them
      /// either way.
      /// </summary>
      public override Boolean IsReadOnly
      {
      get
      {
      // Virtual columns are read-only
      switch (m_virtualColumn)
      {
            
            case "CPSRSD":
            case "ConcentrationRSD":
            case "Stability":
            case "QualifierRatio":
            case "Area":
            case "Height":
            case "Replicate":
            case "FinalAverageConcWrapper":
            case "ISTDRatio":
                  return true;

            default:
                  {
                        if (IsReplicateCategory)
                        {
                              return m_column.ReadOnly;
                        }
                        break;
                  }
            }
            return m_column.ReadOnly;
      }
      }

      public override Boolean CanResetValue(Object component)
      {
            return false;
      }

      public override Boolean ShouldSerializeValue(Object component)
      {
            return false;
      }

      /// <summary>
      /// The order of the branches matters. The virtual branch comes first because m_column is null
      /// there. The replicate branch comes before the plain column read so that rejected replicates
      /// show the rejected text. A DataException gives DBNull.
      /// </summary>
      public override Object GetValue(Object component)
      {
            try
            {
                  Object obj =
                        m_rowPath.GetRow(component as DataRowView);

                  // Handle virtual columns
                  if ((!String.IsNullOrEmpty(m_virtualColumn)) &&
                      (m_column == null)) {
                        return GetVirtualColumnValue(obj);
                  }

                  DataRow dataRow;
                  if (obj is DataRow)
                  {
                        dataRow = (DataRow)obj;

                        if (IsReplicateCategory)
                        {
                              return GetRepValue(dataRow);
                        }

                        // An AverageRawCountOrCPS value that DataNavigator marks as over-range
                        // shows the over-range caption instead of the number. DetectorMode is
                        // replaced by DataNavigator's display text for it.
                        if (ColumnName == Schema.TargetCompound.AverageRawCountOrCPS
                              && DataNavigator.IsORValue(dataRow)) {
                              return GridConfiguration.OverRangeCaption;
                        }

                        if (ColumnName == Schema.TargetCompound.DetectorMode) {
                              return DataNavigator.GetEllipticalDetecotrMode(dataRow);
                        }

                        return dataRow[m_column.ColumnName];
                  }

                  // Missing values of Boolean columns are shown as false.
                  if ((obj == null) ||
                      (obj is NotFoundValue))
                  {
                        if ( typeof ( Boolean ) == PropertyType )
                        {
                              return false;
                        }

                        
                  }
                  // A result that is not a DataRow, including null or NotFoundValue for
                  // non-Boolean columns, is returned just as the row path gave it.
                  return obj;
            }

            catch (DataException)
            {
            return DBNull.Value;   
            }
      }

      public override void SetValue(Object component, Object value)
      {
            throw new NotSupportedException();
      }

      public override void ResetValue(Object component)
      {
      throw new NotSupportedException();       
      }

      /// <summary>
      /// Only a TargetCompoundRow yields a virtual value; a null or any other row gives DBNull.
      /// Each case calls the static helper of the matching single-column descriptor, so flat and
      /// dedicated columns agree. An unlisted name or a DataException also gives DBNull.
      /// </summary>
      private Object GetVirtualColumnValue(Object objRow)
      {
            try
            {
            QuantitationDataSet.TargetCompoundRow compoundRow =
            objRow as QuantitationDataSet.TargetCompoundRow;
            if (compoundRow == null)
            {
                  return System.DBNull.Value;
            }
            switch (m_virtualColumn) {
                    
                    case "CPSRSD":
                          return DataNavigator.GetCPSRSD(compoundRow);                  
                    case "ConcentrationRSD":
                          return ConcentrationRsdPropertyDescriptor.GetConcentrationRSD(compoundRow);
                   
                    case "Replicate":
                          return ReplicatePropertyDescriptor.GetReplicate(compoundRow);
                  
                    case "Stability":
                          // With QC checking on, the helper returns the QC main criteria measured
                          // value, and otherwise the ISTD recovery percent.
                          bool qcCheckedOn = m_grid.DataNavigator.PresentationState.QCCheckOn;
            
                          return StabilityPropertyDescriptor.GetStabilityValue(compoundRow, qcCheckedOn);
                
                    case "QualifierRatio":
                          return QualifierRatioPropertyDescriptor.GetQualifierRatio(compoundRow);
                  
                    case "Area":
                          return AreaPropertyDescriptor.GetArea(compoundRow);
                  
                    case "Height":
                          return HeightPropertyDescriptor.GetHeight(compoundRow);
                  
                    case "FinalAverageConcWrapper":
                          return FinalAverageConcPropertyDescriptor.GetConc(compoundRow);

                  case "ISTDRatio":
                    return ISTDRatioPropertyDescriptor.GetISTDRatioValue(compoundRow);
                  
                    default :  return System.DBNull.Value;
            }
            
            }
             catch (DataException)
            {
              return System.DBNull.Value;   
            }

      }

      /// <summary>
      /// Non-Peak rows give DBNull. For every column except Reject, a replicate whose Reject flag
      /// is true shows the rejected text, and this check runs before the over-range one, so a
      /// rejected over-range value shows as rejected. The Reject column itself shows its stored
      /// value.
      /// </summary>
      private Object GetRepValue(DataRow dataRow)
      {
            QuantitationDataSet.PeakRow peakRow = dataRow as QuantitationDataSet.PeakRow;
            if (peakRow == null)
            {
            return System.DBNull.Value;
            }

            if (m_column.ColumnName != Schema.Peak.Reject)
            {
            if (!peakRow.IsRejectNull())
            {
                  if (peakRow.Reject)
                  {
                        return global::Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.RejectedDisplayValue;
                  }
            }
            }
            // Only the CPS and calculated concentration columns are checked for over-range; the
            // others are read straight from the row.
            if (m_column.ColumnName == Schema.Peak.CPS ||
                m_column.ColumnName == Schema.Peak.CalculatedConcentration)
            {
                  if (DataNavigator.IsORValue(dataRow))
                  {
                        return GridConfiguration.OverRangeCaption;
                  }
            }
            return dataRow[m_column.ColumnName];
      }
    }
}
