using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Column names that stand for themselves across tables ("Table.Column"), and the switch that
    /// silences the per-column change handlers of every table.
    /// </summary>
    public partial class QuantitationDataSet
    {
        private bool columnEventsDisabled;

        /// <summary>
        /// Silences the per-column change handlers of the tables, e.g. while a file is loaded.
        /// </summary>
        public bool ColumnEventsDisabled
        {
            get { return columnEventsDisabled; }
            set
            {
                columnEventsDisabled = value;
                Batch.ColumnEventsDisabled = value;
                TargetCompound.ColumnEventsDisabled = value;
                TargetQualifier.ColumnEventsDisabled = value;
                Peak.ColumnEventsDisabled = value;
                Calibration.ColumnEventsDisabled = value;
                IRDenominator.ColumnEventsDisabled = value;
                IRReplicate.ColumnEventsDisabled = value;
            }
        }

        /// <summary>
        /// The column's name qualified by its table's: "Table.Column".
        /// </summary>
        public static string GetUniqueColumnName(DataColumn column)
        {
            return column.Table.TableName + "." + column.ColumnName;
        }

        /// <summary>
        /// The column that a name from GetUniqueColumnName stands for.
        /// </summary>
        /// <exception cref="ArgumentException">No table or column of that name.</exception>
        public DataColumn ParseColumnName(string uniqueColumnName)
        {
            int dot = uniqueColumnName.IndexOf('.');
            DataTable table = dot > 0 ? Tables[uniqueColumnName.Substring(0, dot)] : null;
            DataColumn column = table == null ? null : table.Columns[uniqueColumnName.Substring(dot + 1)];
            if (column == null)
            {
                throw new ArgumentException(uniqueColumnName, "uniqueColumnName");
            }
            return column;
        }
    }
}
