using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Carries the results of a batch from the quant DataSet into the report DataSet
    /// (ICPMSReportDataSet), and gives the report's tables, columns and attributes their display
    /// names.
    /// Tables: Batch to Sample, TargetCompound to Analyte, TargetQualifier to AnalyteQualifier,
    /// Peak to ReplicateOrPeak, and PeakQualifier, IRDenominator and IRReplicate to the tables of
    /// the same name. The calibration, tune and SQ correction tables are built by
    /// ReportGraphicsGenerator.FillSpecialColomns.
    /// Columns: a report column takes the source column of the same name; a name ending in a
    /// "__Mode__" mark (for example "RetentionTime__Chromatogram__") takes the column before the
    /// mark; the other names are in s_columnNames. A value whose type differs is converted, a
    /// number written as text in the invariant culture.
    /// </summary>
    public class DataSetTransferMap
    {
        private const string ModeMark = "__";

        private static readonly string[][] s_tableNames =
        {
            new string[] { "Batch", "Sample" },
            new string[] { "TargetCompound", "Analyte" },
            new string[] { "TargetQualifier", "AnalyteQualifier" },
            new string[] { "Peak", "ReplicateOrPeak" },
            new string[] { "PeakQualifier", "PeakQualifier" },
            new string[] { "IRDenominator", "IRDenominator" },
            new string[] { "IRReplicate", "IRReplicate" },
        };

        // Report column (any table, or "Table.Column") and its source column.
        private static readonly string[][] s_columnNames =
        {
            new string[] { "AnalyteID", "CompoundID" },
            new string[] { "ISTDAnalyteID", "ISTDCompoundID" },
            new string[] { "Sample.AcqOperatorName", "OperatorName" },
            new string[] { "Sample.AutoDilutionFactor", "AutoDilution" },
            new string[] { "Sample.TotalDilutionFactor", "TotalDilution" },
            new string[] { "Sample.LevelNumber", "LevelName" },
            new string[] { "Sample.FQISTDRefDataFileName", "ISTDRefDataFileName" },
            new string[] { "Sample.SQStdDataFileName", "SQStdRefDataFileName" },
            new string[] { "Analyte.AnalyteName", "CompoundName" },
            new string[] { "Analyte.ISTDConc", "ISTDConcentration" },
            new string[] { "Analyte.FQBlankConc", "FQBlankConcentration" },
            new string[] { "Analyte.BkgCPSOrCount", "BkgCPS" },
            new string[] { "Analyte.SQBkgCPSorCount", "SQBkgCPS" },
            new string[] { "Analyte.QCErrorFlag", "QCTotalErrorFlag" },
            new string[] { "Analyte.QCMainCriteriaLowerLimit1", "QCMainCriteriaLowerError1Limit" },
            new string[] { "Analyte.QCMainCriteriaLowerLimit2", "QCMainCriteriaLowerError2Limit" },
            new string[] { "Analyte.QCMainCriteriaUpperLimit1", "QCMainCriteriaUpperError1Limit" },
            new string[] { "Analyte.QCMainCriteriaUpperLimit2", "QCMainCriteriaUpperError2Limit" },
            new string[] { "Analyte.OutlierCountRSD", "OutlierMaximumCountRSD" },
            new string[] { "Analyte.OutlierQC1SampleConcStability", "OutlierQCLevel1" },
            new string[] { "Analyte.OutlierQC2SampleConcStability", "OutlierQCLevel2" },
            new string[] { "Analyte.OutlierQC3SampleConcStability", "OutlierQCLevel3" },
            new string[] { "PeakArea", "Area" },
            new string[] { "PeakHeight", "Height" },
            new string[] { "ReplicateOrPeak.PeakTargetResponse", "TargetResponse" },
            new string[] { "ReplicateOrPeak.ReplicateReject", "Reject" },
        };

        private readonly Dictionary<string, string> m_columnNames = new Dictionary<string, string>();

        public DataSetTransferMap()
        {
            foreach (string[] pair in s_columnNames)
            {
                m_columnNames[pair[0]] = pair[1];
            }
        }

        /// <summary>
        /// Adds one report row for each source row of the mapped tables. The caller turns the
        /// report's constraints off while it fills the tables.
        /// </summary>
        public void MapDataSet(QuantitationDataSet source, ICPMSReportDataSet target)
        {
            foreach (string[] tables in s_tableNames)
            {
                DataTable sourceTable = source.Tables[tables[0]];
                DataTable targetTable = target.Tables[tables[1]];

                List<KeyValuePair<DataColumn, DataColumn>> columns = new List<KeyValuePair<DataColumn, DataColumn>>();
                foreach (DataColumn targetColumn in targetTable.Columns)
                {
                    string sourceName = GetSourceColumnName(targetTable.TableName, targetColumn.ColumnName);
                    if (sourceTable.Columns.Contains(sourceName))
                    {
                        columns.Add(new KeyValuePair<DataColumn, DataColumn>(sourceTable.Columns[sourceName], targetColumn));
                    }
                }

                foreach (DataRow sourceRow in sourceTable.Rows)
                {
                    if (DataRowState.Deleted == sourceRow.RowState)
                    {
                        continue;
                    }
                    DataRow targetRow = targetTable.NewRow();
                    foreach (KeyValuePair<DataColumn, DataColumn> column in columns)
                    {
                        object value = sourceRow[column.Key];
                        if (DBNull.Value != value)
                        {
                            targetRow[column.Value] = ConvertValue(value, column.Value.DataType);
                        }
                    }
                    targetTable.Rows.Add(targetRow);
                }
            }
        }

        /// <summary>
        /// Gives each report column its display name as caption: the name, with a "__Mode__" mark
        /// written as " (Mode)".
        /// </summary>
        public void LocalizeTableAndColumNames(ICPMSReportDataSet dataset)
        {
            foreach (DataTable table in dataset.Tables)
            {
                foreach (DataColumn column in table.Columns)
                {
                    column.Caption = GetDisplayName(column.ColumnName);
                }
            }
        }

        /// <summary>
        /// The XML name of a report attribute, which is the name of its IcpReportAttributes
        /// property.
        /// </summary>
        public string GetAttributeLocalizedName(string name)
        {
            return name;
        }

        private string GetSourceColumnName(string tableName, string columnName)
        {
            int mark = columnName.IndexOf(ModeMark, StringComparison.Ordinal);
            string name = (0 < mark) ? columnName.Substring(0, mark) : columnName;
            string sourceName;
            if (m_columnNames.TryGetValue(tableName + "." + name, out sourceName)
                || m_columnNames.TryGetValue(name, out sourceName))
            {
                return sourceName;
            }
            return name;
        }

        private static string GetDisplayName(string name)
        {
            int mark = name.IndexOf(ModeMark, StringComparison.Ordinal);
            if (0 < mark && name.EndsWith(ModeMark, StringComparison.Ordinal) && name.Length > mark + 2 * ModeMark.Length)
            {
                string mode = name.Substring(mark + ModeMark.Length, name.Length - mark - 2 * ModeMark.Length);
                return name.Substring(0, mark) + " (" + mode + ")";
            }
            return name;
        }

        private static object ConvertValue(object value, Type type)
        {
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (typeof(string) == type)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
