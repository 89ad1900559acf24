using System;
using System.Collections.Generic;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Keeps configuration values used by global table and its sectional tables.
    /// </summary>
    /// <remarks>
    /// This class replaces ...\Handlers\Client\QuantShared\GlobalTable\DaModelLite\UiConfigurationLite.vb, which was deprecated during 
    /// TOS to VB .NET i-Files migration. This class derived from <see cref="GridConfiguration"/> and is used outside of GlobaleTableManger,
    /// so all properties and methods not relevant to GlobalTableManger should be defined in <see cref="GridConfiguration"/>.
    /// </remarks>
    public class GlobalTableConfiguration : GridConfiguration
    {

        #region Constant declarations
        /// <summary>
        /// Holds the key names that this class adds to the "UI" group under the "GlobalTablePane"
        /// section.
        /// </summary>
        private class SettingName
        {
            internal const string Columns = "Columns";
            /// <summary>
            /// Format with the column key. For example, "SQElementName" gives the key
            /// "Column.SQElementName.Width".
            /// </summary>
            internal const string Column_Width = "Column.{0}.Width";
            private SettingName() { }
        }
        #endregion

        #region Constants

        /// <summary>
        /// Only this class uses this group name. The base class keeps its own GroupName constant
        /// with the same value.
        /// </summary>
        const string GroupName = "UI";
        /// <summary>
        /// Public because it is the section name passed to every base-class call made from here.
        /// Renaming it orphans the values users have already saved.
        /// </summary>
        public const string SectionName = "GlobalTablePane";

        #endregion

        #region Properties

        /// <summary>
        /// "G4" is the general numeric format with 4 significant digits. For example, 0.123456
        /// shows as "0.1235" and 12345.6 shows as "1.235E+04".
        /// </summary>
        private const string s_SQFactorDigit = "G4";
        /// <summary>
        /// Display format of SQ correction factor.
        /// </summary>
        /// <remarks>
        /// Appears in the sample global table, formatted accordingly.
        /// </remarks>
        public static string SQFactorDigit { get { return s_SQFactorDigit; } }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a list of visible column IDs from the configuration.
        /// </summary>
        /// <param name="relationName">The child table name.</param>
        /// <param name="defaultValues">Default column IDs.</param>
        /// <returns>An array of column IDs.</returns>
        public static string[] GetVisibleColumns(string relationName, string[] defaultValues)
        {
            // The section is fixed to "GlobalTablePane". The caller's defaults come back when
            // nothing is stored.
            return GridConfiguration.GetVisibleColumns(SectionName, relationName, defaultValues);
        }

        /// <summary>
        /// Gets a list of visible column IDs from the configuration.
        /// </summary>
        /// <param name="tableName">The table name.</param>
        /// <param name="task">The method edit task mode.</param>
        /// <returns>An array of column IDs, or null if none are configured.</returns>
        public static string[] GetVisibleColumns(string tableName, MethodEditTaskMode task)
        {
            StringBuilder builder = new StringBuilder();
            // The key is "{tableName}.{task}.Columns". It uses the enum member name of the task,
            // so renaming a MethodEditTaskMode member orphans the lists already saved for it.
            builder.AppendFormat("{0}.{1}.{2}", tableName, task.ToString(), SettingName.Columns);
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            string value = config == null ? null : config.GetString(GroupName, SectionName, builder.ToString());
            // Unlike the other overload, this one has no default list. The caller must handle null
            // when the user configuration is missing or has no entry.
            if (value == null)
                return null;

            // A stored empty string is not turned into null here. It splits into an array with one
            // empty element.
            return value.Split(new char[] { ',' });
        }

        /// <summary>
        /// Sets a list of visible column IDs into the configuration.
        /// </summary>
        /// <param name="relationName">The child table name.</param> 
        /// <param name="columnNames">List of column names to save.</param>
        public static void SetVisibleColumns(string relationName, IEnumerable<string> columnNames)
        {
            // Writes to the same "GlobalTablePane" section that GetVisibleColumns(string,
            // string[]) reads from.
            GridConfiguration.SetVisibleColumns(SectionName, relationName, columnNames);
        }

        /// <summary>
        /// Gets the caption of a child table column for the global table.
        /// </summary>
        /// <param name="relationName">The child table name.</param>
        /// <param name="columnName">The column name.</param>
        /// <returns>Column caption.</returns>
        public static string GetColumnCaption(string relationName, string columnName)
        {
            // Goes through the base-class lookup chain of user section, TableSettings, then
            // resources. The column name is returned if nothing is found.
            return GridConfiguration.GetColumnCaption(SectionName, relationName, columnName);
        }

        /// <summary>
        /// Gets tooltip text of a child table column for the global table.
        /// </summary>
        /// <param name="relationName">The child table name.</param>
        /// <param name="columnName">The column name.</param>
        /// <returns>Tooltip text.</returns>
        public static string GetColumnTooltipText(string relationName, string columnName)
        {
            // May return null, because tooltips have no column-name fallback.
            return GridConfiguration.GetColumnTooltipText(SectionName, relationName, columnName);
        }
        /// <summary>
        /// Reads the column-group caption from the shared TableSettings section, not from
        /// "GlobalTablePane".
        /// </summary>
        public static string GetGroupcaption(string tableKey)
        {
            return GridConfiguration.GetColumnGroupCaption(tableKey);
        }
        public static void SetColumnWidth(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            // Saves under the name of the bound property, not the grid column key. Callers of
            // GetColumnWidth must pass that same property name to find the saved width.
            SetColumnWidth(column.PropertyDescriptor.Name, column.Width);
        }

        public static void SetColumnWidth(string columnKey, int width)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(SettingName.Column_Width, columnKey);
            // Saved per user under "UI/GlobalTablePane". Widths are not kept separately for each
            // child table.
            UIConfiguration.SetUserValue(GroupName, SectionName, builder.ToString(), width);
        }

        public static int GetColumnWidth(string columnKey)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(SettingName.Column_Width, columnKey);
            // When no width has been saved, the built-in default for that key is used.
            return UIConfiguration.GetUserValue(GroupName, SectionName, builder.ToString(), GetDefaultColWidth(columnKey));
        }

        /// <summary>
        /// Built-in widths for the SQ columns. Any other key gets 84, the same value as
        /// GridConfiguration.DefaultColumnWidth.
        /// </summary>
        private static int GetDefaultColWidth(string columnKey)
        {
            switch (columnKey)
            {
                case "SQAtomicNumber":
                    return 101;
                case "SQElementName":
                    return 52;
                case "SQFactorUnit":
                    return 66;
                case "SQISTDMode":
                    return 84;
                case "SQISTDName":
                    return 82;
                default:
                    return 84;
            }
        }        

        #endregion
    }
}
