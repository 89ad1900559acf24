/*
 * Decides whether a worktable row is flagged by one outlier check, and which colors it gets.
 * Initialize reads an IOutlier definition once and splits its 'Table.Column' strings into two
 * pairs: the relation and column that hold the High/Low flag, and the relation and column the grid
 * marks. Match sends peak and target compound rows on to the row that carries the flag, then
 * _Match compares that row's value with the requested filter type. Available and GetMessage look
 * the same definition up again through the dataset's IcpOutlierDetector, so Initialize must run
 * first. Per-outlier colors from WorktableConfiguration take precedence over the shared High/Low
 * colors.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter
{   
    /// <summary>
    /// Outlier flag filter
    /// </summary>
    public class OutlierFlagFilter : IFlagFilter
    {
        /// <summary>
        /// Shared fallback colors, read once by the static constructor from WorktableConfiguration;
        /// configuration changes made after the type is initialized are not picked up here.
        /// </summary>
        static internal Color s_backColorHigh;
        static internal Color s_foreColorHigh;
        static internal Color s_backColorLow;
        static internal Color s_foreColorLow;
        /// <summary>
        /// Duplicated rows back color
        /// </summary>
        static internal Color s_backColor;
        /// <summary>
        /// Duplicated rows fore color
        /// </summary>
        static internal Color s_foreColor;

        /// <summary>
        /// Starts true, but Initialize overwrites it with the configured setting for this outlier's
        /// name.
        /// </summary>
        private bool m_enabled = true;
        private OutlierColumns m_column;
        private string m_category;
        private string m_name;
        /// <summary>
        /// Relation and column the grid marks for this outlier, exposed as RelationName and
        /// ColumnName.
        /// </summary>
        private string m_flagBandName;
        private string m_flagColumnName;
        /// <summary>
        /// Relation and column holding the flag value that _Match reads, taken from the outlier
        /// column string.
        /// </summary>
        private string m_outlierBandName;
        private string m_outlierColumnName;
        static OutlierFlagFilter()
        {
            s_backColorHigh = WorktableConfiguration.OutlierBackColorHigh;
            s_foreColorHigh =  WorktableConfiguration.OutlierForeColorHigh;
            s_backColorLow = WorktableConfiguration.OutlierBackColorLow;
            s_foreColorLow = WorktableConfiguration.OutlierForeColorLow;
            s_backColor = WorktableConfiguration.OutlierDuplicateBackColor;
            s_foreColor = WorktableConfiguration.OutlierDuplicateForeColor;
        }
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="outlier">Outlier</param>
        public void Initialize(IOutlier outlier)
        {
            // m_column is the key later used to find this definition in GetDefinedOutliers, and
            // m_name is the enum text that GetFQOutlierColor switches on.
            m_column = outlier.OutlierType;
            m_category = outlier.Category.ToString();
            m_name = outlier.OutlierType.ToString();
            m_enabled = WorktableConfiguration.GetOutlierEnabled(m_name);
            string value = outlier.OutlierValueColumn;
            string flag = outlier.OutlierColumn;
            // Both column strings are expected in 'Table.Column' form; a value without a dot makes
            // reading pair[1] throw IndexOutOfRangeException.
            string[] pair = flag.Split('.');
            // The table part becomes a relation name, so a TargetCompound flag column yields the
            // Batch-to-TargetCompound relation that Match tests for.
            m_outlierBandName = TableNameToRelationName(pair[0]);
            m_outlierColumnName = pair[1];
            switch( outlier.OutlierType )
            {
                // The peak relation is marked whatever the value column is, and the value column
                // is not split in this case.
                case OutlierColumns.FQQualificationRatioOutlier:
                    m_flagBandName = SchemaConsts.RelationFkTargetCompoundPeak;
                    m_flagColumnName = "FinalAverageConcWrapper";
                    break;
                // Recovery outliers mark the Stability column of the value column's relation
                // rather than the value column itself.
                case OutlierColumns.IstdRecoveryPercent:
                    pair = value.Split('.');
                    m_flagBandName = TableNameToRelationName(pair[0]);
                    m_flagColumnName = "Stability";
                    break;
                case OutlierColumns.CountRSD:
                    pair = value.Split('.');
                    m_flagBandName = TableNameToRelationName(pair[0]);
                    m_flagColumnName = "FinalAverageConcWrapper";
                    break;
                default:
                    pair = value.Split('.');
                    m_flagBandName = TableNameToRelationName(pair[0]);
                    // Average concentration is shown through the FinalAverageConcWrapper column,
                    // so its flags land there; any other value column is marked as it stands.
                    if( pair[1] == TargetCompound.AverageConcentration ) m_flagColumnName = "FinalAverageConcWrapper" ;
                    else m_flagColumnName = pair[1];
                    break;
            }

        }
        /// <summary>
        /// Convert table name to relation name 
        /// </summary>
        /// <param name="table">The table name</param>
        /// <returns>The new tabe name or the original</returns>
        private static string TableNameToRelationName(string table)
        {
            // Maps each of five table names to the relation that reaches that table from its
            // parent; for example, the peak table name gives the TargetCompound-to-Peak relation.
            // Any other string comes back unchanged.
            string ret = SchemaConsts.TargetCompoundTableName == table ? SchemaConsts.RelationFkBatchTargetCompound :
                SchemaConsts.TargetQualifierTableName == table ? SchemaConsts.RelationFkTargetCompoundTargetQualifier :
                SchemaConsts.PeakTableName == table ? SchemaConsts.RelationFkTargetCompoundPeak:
                SchemaConsts.CalibrationTableName == table ? SchemaConsts.RelationFkTargetCompoundCalibration:
                SchemaConsts.PeakQualifierTableName == table ? SchemaConsts.RelationFkTargetQualifierPeakQualifier :
                table;
            return ret;
            
        }
        #region IFlagFilter Members

        bool IFlagFilter.Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }

        string IFlagFilter.Category
        {
            get { return m_category; }
        }

        string IFlagFilter.Name
        {
            get { return m_name; }
        }
        
        string IFlagFilter.RelationName
        {
            get
            {
                return m_flagBandName;
            }
        }

        string IFlagFilter.ColumnName
        {
            get { return m_flagColumnName; }
        }
        /// <summary>
        /// Finds the row that carries the flag. A peak row, when the flag lives on target
        /// compounds, is swapped for its parent compound. A target compound row checked against the
        /// peak out-of-calibration flag is swapped for its first peak child. Otherwise the row
        /// itself is used.
        /// </summary>
        bool IFlagFilter.Match(DataRow row, OutlierFilterType type, ref Color backColor, ref Color foreColor)
        {
            if( row is QuantitationDataSet.PeakRow && m_outlierBandName == SchemaConsts.RelationFkBatchTargetCompound)
            {
                QuantitationDataSet.PeakRow peakRow = row as QuantitationDataSet.PeakRow;
                return _Match(peakRow.TargetCompoundRowParent, type, ref backColor, ref foreColor);
            }
            else if( row is QuantitationDataSet.TargetCompoundRow && m_outlierColumnName == Peak.OutlierOutOfCalibrationRange )
            {
                QuantitationDataSet.PeakRow peakRow = null;
                foreach( DataRow child in row.GetChildRows(m_flagBandName) )
                {
                    QuantitationDataSet.PeakRow peakRow1 = child  as QuantitationDataSet.PeakRow;
                    if( null != peakRow1 )
                    {
                        peakRow = peakRow1;
                        break;
                    }
                }
                // If the compound has no child peak row, peakRow stays null and _Match returns
                // false.
                return _Match(peakRow, type, ref backColor, ref foreColor);

            }
            else
            {
                return _Match(row, type, ref backColor, ref foreColor);
            }
        }
        /// <summary>
        /// Returns whether the row's flag value passes the requested filter type, setting the
        /// colors for the High, Low and duplicate cases; whenever it returns false the ref colors
        /// are left untouched.
        /// </summary>
        private bool _Match(DataRow row, OutlierFilterType type, ref Color backColor, ref Color foreColor)
        {
            if( null == row ) return false;
            object o = null;
            try
            {
                // Deleted rows are rejected up front; the catch covers a value that still cannot
                // be read, leaving o null so that it falls to the last branch.
                if( DataRowState.Deleted == row.RowState ) return false;
                o = row[m_outlierColumnName];
            }
            catch (DeletedRowInaccessibleException)
            {
            }
            // A null flag matches only the Outlier filter type and leaves the colors as they were
            // passed in.
            if( o is DBNull )
            {
                return OutlierFilterType.Outlier == type;
            }
            else if( "High" == o as string )
            {
                // A High value returns false for the Outlier and High filter types and is accepted
                // for any other type, such as Low or Duplicated, in which case it gets colored.
                if( OutlierFilterType.Outlier == type ||
                    OutlierFilterType.High == type )
                {
                    return false;
                }
                Color b = Color.Empty,f = Color.Empty;
                // Per-outlier colors from GetFQOutlierColor win; back and fore colors are checked
                // separately, so one left as Color.Empty falls back to the shared High color while
                // the other is kept.
                GetFQOutlierColor(ref b, ref f);
                backColor = b == Color.Empty? s_backColorHigh : b;
                foreColor = f == Color.Empty ? s_foreColorHigh : f;
            }
            else if( "Low" == o as string )
            {
                // Same rule as High: false for Outlier and Low, colored with the Low fallback
                // otherwise.
                if( OutlierFilterType.Outlier == type ||
                    OutlierFilterType.Low == type )
                {
                    return false;
                }
                Color b = Color.Empty, f = Color.Empty;
                GetFQOutlierColor(ref b, ref f);
                backColor = b == Color.Empty ? s_backColorLow : b;
                foreColor = f == Color.Empty ? s_foreColorLow : f;
            }
            else 
            {
                //Not duplicate
                if( OutlierFilterType.Duplicated != type )
                {
                    // Any other value, including null after a failed read, matches only the
                    // Duplicated filter and takes the duplicate-row colors.
                    return false;
                }
                backColor = s_backColor;
                foreColor = s_foreColor;
            }
            return true;
        }
        /// <summary>
        /// Reports whether this outlier has data in the given batch. It returns false when there is
        /// no QuantitationDataSet, detector or matching definition, and true when the definition
        /// has no limit columns. Otherwise it returns true as soon as one limit column has a
        /// non-null value in a row of that batch.
        /// </summary>
        bool IFlagFilter.Available(DataSet dataset,short batchId)
        {
            QuantitationDataSet qDataset = dataset as QuantitationDataSet;
            if( null == qDataset ) return false;
            IcpOutlierDetector outlier = IcpOutlierDetector.GetInstance(qDataset);
            if( null == outlier ) return false;
            Dictionary<OutlierColumns, IOutlier> columns = outlier.GetDefinedOutliers();
            if( !columns.ContainsKey(m_column) ) return false;
            string[] limitColumns = columns[m_column].GetLimitColumns();
            if( null == limitColumns || 0 == limitColumns.Length ) return true;
            foreach( string limitColumn in limitColumns )
            {
                string[] pair = limitColumn.Split('.');
                string tableName = pair[0];
                string columnName = pair[1];
                StringBuilder filter = new StringBuilder();
                // With batchId 3 and limit column 'T.X', the filter reads '<batch id column>=3 AND
                // X IS NOT NULL' and runs on table T, so Select needs T to contain the batch id
                // column.
                filter.AppendFormat("{0}={1}", SchemaConsts.BatchBatchID, batchId);
                filter.AppendFormat(" AND {0} IS NOT NULL", columnName);
                DataRow[] rows = dataset.Tables[tableName].Select(filter.ToString());
                if( null != rows && 0 < rows.Length ) return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the detector's message for the row, or an empty string when the dataset,
        /// detector, definition or outlier info is missing.
        /// </summary>
        string IFlagFilter.GetMessage(DataRow row)
        {
            QuantitationDataSet qDataset = row.Table.DataSet as QuantitationDataSet;
            if( null == qDataset ) return string.Empty;
            IcpOutlierDetector outlier = IcpOutlierDetector.GetInstance(qDataset);
            if( null == outlier ) return string.Empty;
            Dictionary<OutlierColumns, IOutlier> columns = outlier.GetDefinedOutliers();
            if( !columns.ContainsKey(m_column) ) return string.Empty;
            // When the outlier column's relation is TargetCompound-to-Peak, a peak row is replaced
            // by its parent target compound row before the info lookup.
            if( row is QuantitationDataSet.PeakRow && m_outlierBandName == SchemaConsts.RelationFkTargetCompoundPeak )
            {
                QuantitationDataSet.PeakRow peakRow = row as QuantitationDataSet.PeakRow;
                row = peakRow.TargetCompoundRowParent;
            }
            IOutlier define = columns[m_column];
            OutlierInfo info = define.GetOutlierInfo(row, define.OutlierColumn); 
            if( info == null ) return string.Empty;   
            return info.OutlierMsg;
        }
        /// <summary>
        /// Switches on the outlier type's name to fill in per-outlier colors; any name without a
        /// case leaves both colors unchanged, and since callers pass Color.Empty, that makes them
        /// use the shared fallback.
        /// </summary>
        private void GetFQOutlierColor(ref Color backColor, ref Color foreColor)
        {
            switch( m_name )
            {
                case  "CurveFitR":
                    backColor = WorktableConfiguration.FQOutlierCurveFitRBackColor;
                    foreColor = WorktableConfiguration.FQOutlierCurveFitRForeColor;
                    break;
                case "IstdRecoveryPercent":
                    backColor = WorktableConfiguration.FQOutlierIstdRecoveryPercentBackColor;
                    foreColor = WorktableConfiguration.FQOutlierIstdRecoveryPercentForeColor;
                    break;
                case "QCLevel1":
                case "QCLevel2":
                case "QCLevel3":
                    backColor = WorktableConfiguration.FQOutlierQCLevelBackColor;
                    foreColor = WorktableConfiguration.FQOutlierQCLevelForeColor;
                    break;
                case "CountRSD":
                    backColor = WorktableConfiguration.FQOutlierCountRSDBackColor;
                    foreColor = WorktableConfiguration.FQOutlierCountRSDForeColor;
                    break;
                case "BlankConcCheck":
                    backColor = WorktableConfiguration.FQOutlierBlankConcCheckBackColor;
                    foreColor = WorktableConfiguration.FQOutlierBlankConcCheckForeColor;
                    break;
                case "CalibConc":
                    backColor = WorktableConfiguration.FQOutlierCalibConcBackColor;
                    foreColor = WorktableConfiguration.FQOutlierCalibConcForeColor;
                    break;
            }
        }
        #endregion
    }
}
