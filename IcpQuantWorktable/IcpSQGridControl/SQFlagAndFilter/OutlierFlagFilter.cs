/*
 * Decides, for one semi-quantitative outlier type, whether a data row is flagged and in which
 * colors, through IFlagFilter. Initialize must run first. It reads the type, category and enabled
 * setting, and splits the outlier's "Table.Column" references into the column holding the flag
 * text and the band and column where the flag is shown. Match interprets that text against the
 * requested highlight mode. Available and GetMessage ask the data set's outlier detector whether
 * this type is defined and has data, and for its message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Data;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQFlagAndFilter
{
    public class OutlierFlagFilter : IFlagFilter
    {
        /// <summary>
        /// Starts true but is overwritten by Initialize from the stored setting for this outlier
        /// name.
        /// </summary>
        private bool m_enabled = true; 
        /// <summary>
        /// Fallback colors for "True" flags whose per-type lookup leaves a color empty; the static
        /// constructor fills them once from configuration.
        /// </summary>
        internal static Color s_backColorHigh;
        internal static Color s_foreColorHigh;
        internal static Color s_backColor;
        internal static Color s_foreColor;
		private OutlierColumns m_column;
        private string m_category;
        private string m_name;
        private string m_flagBandName;
        private string m_flagColumnName;

        private string m_outlierBandName;
        private string m_outlierColumnName;

        static OutlierFlagFilter()
        {
            s_backColorHigh = WorktableConfiguration.OutlierBackColorHigh;
            s_foreColorHigh = WorktableConfiguration.OutlierForeColorHigh;
            s_backColor = WorktableConfiguration.OutlierBackColorHigh;
            s_foreColor = WorktableConfiguration.OutlierForeColorHigh;
        }

		public void Initialize(IOutlier outlier)
		{
			this.m_column = outlier.OutlierType;
			this.m_category = outlier.Category.ToString();
			this.m_name = outlier.OutlierType.ToString();
			m_enabled = WorktableConfiguration.GetOutlierEnabled(this.m_name);

			string strValue = outlier.OutlierValueColumn;
			string strOutlierColumn = outlier.OutlierColumn;

			// Both references must be in "Table.Column" form; a string with no dot makes
			// arSplit[1] throw IndexOutOfRangeException.
			string[] arSplit = strOutlierColumn.Split('.');
			m_outlierBandName = TableNameToRelationName(arSplit[0]);
			m_outlierColumnName = arSplit[1];

            arSplit = strValue.Split('.');
            m_flagBandName = TableNameToRelationName(arSplit[0]);
			// A flag on the final result is shown on the computed "SQFinalResultWrapper" column,
			// the one NestedView adds to the target compound band.
			if (arSplit[1] == TargetCompound.SQFinalResult)
				m_flagColumnName = "SQFinalResultWrapper";
			else
				m_flagColumnName = arSplit[1];


		}

		/// <summary>
		/// Example: a table part equal to SchemaConsts.TargetCompoundTableName becomes the
		/// batch-to-target-compound relation name, and any other table name is kept unchanged.
		/// </summary>
		private static string TableNameToRelationName(string table)
		{
			return (table == SchemaConsts.TargetCompoundTableName ? SchemaConsts.RelationFkBatchTargetCompound : table);
		}

        #region IFlagFilter メンバ

		bool IFlagFilter.Enabled
		{
			get
			{
				return m_enabled;
			}
			set
			{
				this.m_enabled = value;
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
            get { return m_flagBandName; }
        }

        string IFlagFilter.ColumnName
        {
            get { return m_flagColumnName; }
        }

        /// <summary>
        /// Fixed ranking from BKG as 1 to ARGIDE as 7; a name outside the seven gives -1.
        /// </summary>
        int IFlagFilter.PriorityNumber
        {
            get 
            {
                switch (this.m_name)
                {
                    case "BKG":
                        return 1;
                    case "ISOTOPE":
                        return 2;
                    case "OXIDE":
                        return 3;
                    case "DCHARGE":
                        return 4;
                    case "HYDRIDE":
                        return 5;
                    case "DIMER":
                        return 6;
                    case "ARGIDE":
                        return 7;
                }
                return -1;
            }
        }

        /// <summary>
        /// Outcomes: a null or deleted row never matches. DBNull or "False" match only in
        /// HighlightErrorRow mode and leave the colors alone. "True" matches in any other mode and
        /// sets this type's colors. Any other value matches only in HighlightAll and paints hot
        /// pink on black. The flag is compared as text, so only the strings "True" and "False" take
        /// the first two branches.
        /// </summary>
        private bool _Match(DataRow row, SQOutlierFilterType type,ref Color backColor,ref Color foreColor)
        {
            if (null == row)
                return false;

            object oOulierValue = null;
            try
            {
                #region Deleted row check

                // Checked before indexing, because reading a deleted row's current value throws
                // DeletedRowInaccessibleException.
                if (DataRowState.Deleted == row.RowState)
                {
                    return false;
                }

                #endregion

                oOulierValue = row[m_outlierColumnName];
            }
            catch (DeletedRowInaccessibleException)
            {
                // If the read still fails, the value stays null, which the checks below treat like
                // an unrecognised value.
                Debug.Assert(false);
            }

            if (oOulierValue is DBNull)
            {
                return (type == SQOutlierFilterType.HighlightErrorRow);
            }
            else
            {
                if ("True".Equals(oOulierValue))
                {
                    #region Outlier level
                    Color backcolor, forecolor;
                    backcolor = Color.Empty;
                    forecolor = Color.Empty;
                    // Names without a case in GetSQOutlierColor leave both colors empty, so the
                    // static high colors are used below.
                    GetSQOutlierColor(ref backcolor, ref forecolor);
                    if (type == SQOutlierFilterType.HighlightErrorRow)
                    {
                        return false;
                    }
                    else
                    {
                        backColor = (backcolor == Color.Empty ? s_backColorHigh : backcolor);
                        foreColor = (forecolor == Color.Empty? s_foreColorHigh: forecolor);
                    }
                    #endregion
                }
				else if ("False".Equals(oOulierValue))
				{
					return (type == SQOutlierFilterType.HighlightErrorRow);
				}
				else
				{
                    if (type != SQOutlierFilterType.HighlightAll)
                    {
                        return false;
                    }
					backColor = Color.HotPink;
                    foreColor = Color.Black;
				}
            }

            return true;
        }

        bool IFlagFilter.Match(DataRow row, SQOutlierFilterType type, ref Color backColor, ref Color foreColor)
        {
            return this._Match(row, type, ref backColor, ref foreColor);
        }

        /// <summary>
        /// False without a QuantitationDataSet, a detector or a definition for this type; true when
        /// the definition has no limit columns; otherwise true as soon as any limit column has a
        /// non-null value in a row of this batch.
        /// </summary>
        bool IFlagFilter.Available(DataSet dataset, short batchId)
        {
            QuantitationDataSet qds = dataset as QuantitationDataSet;

            if (null == qds)
                return false;

            IcpOutlierDetector outlierDetector = IcpOutlierDetector.GetInstance(qds);
            if (null == outlierDetector)
                return false;

            Dictionary<OutlierColumns, IOutlier> outliers = outlierDetector.GetDefinedOutliers(OutlierCategories.SemiQuant);
            if (!outliers.ContainsKey(m_column))
                return false;

            string[] limitColumns = outliers[m_column].GetLimitColumns();
            if (limitColumns == null || 0 == limitColumns.Length)
            {
                return true;
            }

            foreach (string column in limitColumns)
            {
                // Each limit column is "Table.Column"; example: for batch 2 and column X, the
                // filter is SchemaConsts.BatchBatchID + "=2 AND X IS NOT NULL", run on the table
                // of that name.
                string[] strValue = column.Split('.');
                string strBandName = strValue[0];
                string strColumnName = strValue[1];

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0}={1}", SchemaConsts.BatchBatchID, batchId);
                sb.AppendFormat(" AND {0} IS NOT NULL", strColumnName);

                DataRow[] foundRows = dataset.Tables[strBandName].Select(sb.ToString());
                if (foundRows != null && 0 < foundRows.Length)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns an empty string whenever the data set, detector, definition or outlier info is
        /// missing, and otherwise the info's message for this row.
        /// </summary>
        string IFlagFilter.GetMessage(DataRow row)
        {
            QuantitationDataSet qds = row.Table.DataSet as QuantitationDataSet;
            if (null == qds)
                return string.Empty;

            IcpOutlierDetector outlierDetector = IcpOutlierDetector.GetInstance(qds);
            if (null == outlierDetector)
                return string.Empty;

            Dictionary<OutlierColumns, IOutlier> outliers = outlierDetector.GetDefinedOutliers(OutlierCategories.SemiQuant);
            if (!outliers.ContainsKey(m_column))
                return string.Empty;

            IOutlier curOutlier = outliers[m_column];
            OutlierInfo info = curOutlier.GetOutlierInfo(row, curOutlier.OutlierColumn);
            if (null == info)
                return string.Empty;

            return info.OutlierMsg;
        }

        #endregion

		#region Outlier level colors
		/// <summary>
		/// Each of the seven known names reads its own color pair from configuration; any other
		/// name leaves both colors as the caller passed them.
		/// </summary>
		private void GetSQOutlierColor(ref Color backColor, ref Color foreColor)
		{
			switch (m_name)
			{
				case "BKG":
					backColor = WorktableConfiguration.SQOutlierBkgBackColor;
					foreColor = WorktableConfiguration.SQOutlierBkgForeColor;
					break;
				case "OXIDE":
					backColor = WorktableConfiguration.SQOutlierOxideBackColor;
					foreColor = WorktableConfiguration.SQOutlierOxideForeColor;
					break;
				case "HYDRIDE":
					backColor = WorktableConfiguration.SQOutlierHydrideBackColor;
					foreColor = WorktableConfiguration.SQOutlierHydrideForeColor;
					break;
				case "DCHARGE":
					backColor = WorktableConfiguration.SQOutlierDChargeBackColor;
					foreColor = WorktableConfiguration.SQOutlierDChargeForeColor;
					break;
				case "DIMER":
					backColor = WorktableConfiguration.SQOutlierDimerBackColor;
					foreColor = WorktableConfiguration.SQOutlierDimerForeColor;
					break;
				case "ARGIDE":
					backColor = WorktableConfiguration.SQOutlierArgideBackColor;
					foreColor = WorktableConfiguration.SQOutlierArgideForeColor;
					break;
				case "ISOTOPE":
					backColor = WorktableConfiguration.SQOutlierIsotopeBackColor;
					foreColor = WorktableConfiguration.SQOutlierIsotopeForeColor;
					break;
				default:
					break;
			}


		}
		#endregion
	}
}
