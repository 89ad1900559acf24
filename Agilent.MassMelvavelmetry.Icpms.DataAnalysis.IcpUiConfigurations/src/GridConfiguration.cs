using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Drawing;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Defines table (child table) configurations.
    /// </summary>
    /// <remarks>
    /// This class is originally part of child tables settings of GLobalTableManager, where it defines extended table configurations 
    /// such as cell focus and header click editing. These settings are for Global table. Individual tables might not function fully when the visible columns 
    /// are changed to be non-defaults. 
    /// </remarks>
    public class GridConfiguration
    {
        #region Constant declarations

        /// <summary>
        /// Used only in the category string of trace warnings.
        /// </summary>
        private const string CatBase = "GridConfiguration";
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string GroupName = "UI";
        /// <summary>
        /// This section is shared by all tables. It is read as the fallback after a table's own
        /// section, and it holds the grid-wide look settings.
        /// </summary>
        private const string LocalSectionName = "TableSettings";
        private const string EXT_ADD_COLUMNS_FILE = "ExtAddColumns.xml";
        /// <summary>
        /// Returned by DefaultColumnWidth. The width default in GlobalTableConfiguration uses the
        /// same 84.
        /// </summary>
        private const int Default_Column_Width = 84;

        /// <summary>
        /// Defines settings names in the configuration.
        /// </summary>
        private class SettingName
        {
            internal const string Table = "Table";
            internal const string Column = "Column";
            internal const string Caption = "Caption";
            internal const string Tooltip = "Tooltip";
            internal const string VisibleColumns = "VisibleColumns";
            internal const string Hidden = "Hidden";
            internal const string ColumnGroupName = "ColumnGroup";
            internal const string GridFontSize = "GridFontSize"; //Feature GAM133CONC_ADDCERT-5262 (As a user, I would like font size of table tobe configurable) 
            internal const string CellPadding = "CellPadding"; //GAM133CONC_ADDCERT-5263 (As a user, I would like vertical padding of table tobe configurable)
            internal const string HeaderStyle = "HeaderStyle";
            internal const string CellFocusedBorder = "CellFocusedBorder";
            internal const string ActiveCellBackColor = "ActiveCellBackColor";
            internal const string ActiveCellForeColor = "ActiveCellForeColor";
            internal const string ActiveCellHighlightBackColor = "ActiveCellHighlightBackColor";
            internal const string ActiveCellHighlightForeColor = "ActiveCellhighlightForeColor";
            internal const string ActiveCellBackColor2 = "ActiveCellBackColor2";
            internal const string ActiveCellForeColor2 = "ActiveCellForeColor2";
            internal const string ActiveCellHighlightBackColor2 = "ActiveCellHighlightBackColor2";
            internal const string ActiveCellHighlightForeColor2 = "ActiveCellhighlightForeColor2";

            /// <summary>
            /// GVTABLEOPT-14. Look for the resources in Resource.resx file for default. 
            /// </summary>
            internal const string SampleType_Hidden = "SampleType.{0}.Hidden";
            /// <summary>
            /// Formatted with a SampleType member name, as in "SampleType.{0}.Caption".
            /// </summary>
            internal const string SampleType_Caption = "SampleType.{0}.Caption";

            /// <summary>
            /// GVTABLEOPT-17.
            /// </summary>
            /// 
            internal const string HeaderClickEditableBackColor = "HeaderClickEditableBackColor";
            internal const string HeaderClickEditableHighlightBackColor = "HeaderClickEditableHighlightBackColor";
            internal const string HeaderClickEditableForeColor = "HeaderClickEditableForeColor";
            internal const string HeaderClickEditableHighlightForeColor = "HeaderClickEditableHighlightForeColor";

            internal const string NonEditableCellBackColor = "NonEditableCellBackColor";
            internal const string NonEditableCellForeColor = "NonEditableCellForeColor";

            internal const string FlatSecondCellColor = "FlatSecondCellColor";

            /// <summary>
            /// External Additional column config file
            /// </summary>
            internal const string ExtAddColumnsFile = "ExtAddColumnsFile";

            /// <summary>
            /// GAM133CONC_ADDCERT-5269
            /// </summary>
            internal const string HeaderHighLightBackColor = "HeaderHighLightBackColor";
            internal const string HeaderHighLightForeColor = "HeaderHighLightForeColor";
            internal const string LockedRightBorderColor = "LockedRightBorderColor";
            internal const string LockedRightBorderWidth = "LockedRightBorderWidth";
            internal const string GrayedOutStringColor = "GrayedOutStringColor";
            internal const string GrayedOutStringHighLightColor = "GrayedOutStringHighLightColor";
        }

        /// <summary>
        /// A fixed light gray with equal RGB values of 239. It is not read from configuration.
        /// </summary>
        public static readonly Color flatCellColor = Color.FromArgb(239, 239, 239);
        #endregion Constants

        #region Instance fields

        /// <summary>
        /// A weak reference lets the parsed HiddenColumns document be collected when memory is
        /// needed. If it has been collected, IsColumnHidden parses it again from the embedded
        /// resource.
        /// </summary>
        static WeakReference s_hiddenColumnsDocumentRef;

        #endregion Instance fields

        private static System.Resources.ResourceManager s_resources;
        /// <summary>
        /// The ResourceManager is created on first use. It reads the TableResources set from the
        /// executing assembly, which is the fallback source for all captions, tooltips and group
        /// names.
        /// </summary>
        internal static System.Resources.ResourceManager Resources
        {
            get
            {
                if (s_resources == null)
                {
                    s_resources = new System.Resources.ResourceManager(
                            "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.ConfigurationResources.TableResources",
                            System.Reflection.Assembly.GetExecutingAssembly());
                }

                return s_resources;
            }
        }

        /// <summary>
        /// Gets the caption for the child table.
        /// </summary>
        /// <param name="sectionName">The name of the parent UI, either GlobalTablePane or a tab name used by method tabs.</param>
        /// <param name="relationName">The name identifying a child table.</param>
        /// <returns>A string caption that, optionally, might contain format strings for insert runtime values.</returns>
        public static string GetTableCaption(string sectionName, string relationName)
        {
            // The key is "Table.{relation}.Caption". It is tried in this order: the caller's
            // section in local config, then TableSettings in local config, then the resource key
            // with the section prefix, then the resource key without a prefix.
            StringBuilder key = new StringBuilder();
            key.AppendFormat("{0}.{1}.{2}", SettingName.Table, relationName, SettingName.Caption);

            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            string value = config == null ? null : config.GetString(GroupName, sectionName, key.ToString());
            if (value == null)
            {
                // Runs only when the section-specific entry is missing. An entry in the section
                // itself overrides the shared TableSettings value.
                value = config == null ? null : config.GetString(GroupName, LocalSectionName, key.ToString());
            }

            if (value == null)
            {
                StringBuilder resourceKey = new StringBuilder();
                resourceKey.AppendFormat("{0}.{1}.{2}.{3}", sectionName, SettingName.Table, relationName, SettingName.Caption);
                // ResourceManager.GetString returns null for a missing key, so the next fallback
                // is still reached.
                value = Resources.GetString(resourceKey.ToString());
            }

            if (value == null)
                value = Resources.GetString(key.ToString());

            // Can still be null when no source has the caption.
            return value;
        }

        /// <summary>
        /// Looks up a column string in eight steps, each more general than the last. First, in
        /// local config: the section with the relation, the section without it, TableSettings with
        /// it, and TableSettings without it. Then, in resources: section+relation, section only,
        /// relation only, and bare. For example, section "S", relation "R", column "C" and suffix
        /// "Caption" first try "Column.R.C.Caption" in section S, and last try the resource
        /// "Column.C.Caption".
        /// </summary>
        private static string GetColumnText(string sectionName, string relationName, string columnName, string suffix)
        {
            string text = null;
            StringBuilder key;
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();

            // With no local configuration, all four config lookups are skipped, but the resource
            // lookups still run.
            if (config != null)
            {
                key = new StringBuilder();
                key.AppendFormat("{0}.{1}.{2}.{3}", SettingName.Column, relationName, columnName, suffix);
                text = config.GetString(GroupName, sectionName, key.ToString());

                if (text == null)
                {
                    key = new StringBuilder();
                    key.AppendFormat("{0}.{1}.{2}", SettingName.Column, columnName, suffix);
                    text = config.GetString(GroupName, sectionName, key.ToString());
                }

                if (text == null)
                {
                    key = new StringBuilder();
                    key.AppendFormat("{0}.{1}.{2}.{3}", SettingName.Column, relationName, columnName, suffix);
                    text = config.GetString(GroupName, LocalSectionName, key.ToString());
                }

                if (text == null)
                {
                    key = new StringBuilder();
                    key.AppendFormat("{0}.{1}.{2}", SettingName.Column, columnName, suffix);
                    text = config.GetString(GroupName, LocalSectionName, key.ToString());
                }
            }

            // Resource keys put the section name in front of "Column", while config keys use the
            // section as the config section instead.
            if (text == null)
            {
                key = new StringBuilder();
                key.AppendFormat("{0}.{1}.{2}.{3}.{4}", sectionName, SettingName.Column, relationName, columnName, suffix);
                text = Resources.GetString(key.ToString());
            }

            if (text == null)
            {
                key = new StringBuilder();
                key.AppendFormat("{0}.{1}.{2}.{3}", sectionName, SettingName.Column, columnName, suffix);
                text = Resources.GetString(key.ToString());
            }

            if (text == null)
            {
                key = new StringBuilder();
                key.AppendFormat("{0}.{1}.{2}.{3}", SettingName.Column, relationName, columnName, suffix);
                text = Resources.GetString(key.ToString());
            }

            if (text == null)
            {
                key = new StringBuilder();
                key.AppendFormat("{0}.{1}.{2}", SettingName.Column, columnName, suffix);
                text = Resources.GetString(key.ToString());
            }

            // Null when none of the eight keys exist.
            return text;
        }

        /// <summary>
        /// Gets the caption of a child table column.
        /// </summary>
        /// <param name="relationName">The name identifying a child table.</param>
        /// <param name="columnName">The identifying column name in a child table.</param>
        /// <returns>A caption of the child table column.</returns>
        public static string GetColumnCaption(string sectionName, string relationName, string columnName)
        {
            // This never returns null. When nothing is configured, the raw column name becomes the
            // caption, so the header is never blank.
            string text = GetColumnText(sectionName, relationName, columnName, SettingName.Caption);

            if (text == null)
            {
                text = columnName;
                if (ts.TraceWarning)
                    Trace.WriteLine("Column caption not found: " + columnName, CatWarning);
            }

            return text;
        }

        /// <summary>
        /// Gets a list of visible column IDs from the configuration.
        /// </summary>
        /// <param name="relationName">The child table name.</param>
        /// <param name="defaultValues">Default column IDs.</param>
        /// <returns>An array of column IDs.</returns>
        public static string[] GetVisibleColumns(string sectionName, string relationName, string[] defaultValues)
        {
            StringBuilder key = new StringBuilder();
            // The key is "{relation}.VisibleColumns", and it is read from the per-user
            // configuration.
            key.AppendFormat("{0}.{1}", relationName, SettingName.VisibleColumns);
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            string value = config == null ? null : config.GetString(GroupName, sectionName, key.ToString());
            // When there is no user configuration or no stored entry, the caller's defaults are
            // used.
            if (value == null)
            {
                return defaultValues;
            }
            else if (value.Length == 0)
            {
                // An empty stored list means "no columns" only for these two sections. For every
                // other section an empty list falls back to the defaults, so the user cannot hide
                // every column there.
                if (sectionName == "WorktablePane" || sectionName == "SQTable")
                    return new string[0];
                return defaultValues;
            }
            else
            {
                // Entries are split only on commas and are not trimmed. A column ID that contains
                // a comma cannot round-trip.
                return value.Split(new char[] { ',' });
            }
        }

        /// <summary>
        /// Sets a list of visible column IDs into the configuration.
        /// </summary>
        /// <param name="relationName">The child table name.</param> 
        /// <param name="columnNames">List of column names to save.</param>
        public static void SetVisibleColumns(string sectionName, string relationName, IEnumerable<string> columnNames)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            // Without a user configuration, nothing is saved and nothing is reported.
            if (config == null)
                return;
            StringBuilder value = new StringBuilder();
            foreach (string columnName in columnNames)
            {
                // Joins with commas and no spaces, the form that GetVisibleColumns splits. An
                // empty sequence stores "", which the reader treats as described above.
                if (0 < value.Length)
                    value.Append(',');
                value.Append(columnName);
            }

            StringBuilder key = new StringBuilder();
            key.AppendFormat("{0}.{1}", relationName, SettingName.VisibleColumns);
            config.SetString(GroupName, sectionName, key.ToString(), value.ToString());
        }

        public static bool IsColumnHidden(string relationName, string columnName)
        {
            // Reads only the local configuration and the embedded HiddenColumns list, never the
            // per-user configuration.
            AppConfiguration configuration = AppConfiguration.GetLocalConfiguration();
            if (configuration == null)
                return false;

            StringBuilder settingString = new StringBuilder();
            settingString.AppendFormat("{0}.{1}.{2}.{3}", SettingName.Column, relationName, columnName, SettingName.Hidden);
            string hidden = configuration.GetString(GroupName, LocalSectionName, settingString.ToString());
            if (hidden == null)
            {
                settingString = new StringBuilder();
                settingString.AppendFormat("{0}.{1}.{2}", SettingName.Column, columnName, SettingName.Hidden);
                hidden = configuration.GetString(GroupName, LocalSectionName, settingString.ToString());
            }

            if (hidden != null)
                return "true" == hidden;

            XmlDocument document = null;
            // Reuses the parsed document while the weak reference still holds it.
            if (s_hiddenColumnsDocumentRef != null && s_hiddenColumnsDocumentRef.IsAlive)
                document = s_hiddenColumnsDocumentRef.Target as XmlDocument;
            if (document == null)
            {
                document = new XmlDocument();
                // Reads the embedded HiddenColumns XML. It is parsed again only after the earlier
                // document has been collected.
                using (Stream stream = new MemoryStream(Properties.Resources.HiddenColumns))
                {
                    document.Load(stream);
                }
                s_hiddenColumnsDocumentRef = new WeakReference(document);
            }
            XPathNavigator navigator = document.CreateNavigator();

            // An entry for this relation matches first. The next query catches entries that have
            // no relation attribute, which apply to the column in every table.
            string xpath = string.Format(CultureInfo.InvariantCulture, "/HiddenColumns/column[@name='{0}' and @relation='{1}']", columnName, relationName);
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            xpath = string.Format(CultureInfo.InvariantCulture, "/HiddenColumns/column[@name='{0}' and not(@relation)]", columnName);
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            // A column not listed anywhere is visible.
            return false;
        }

        /// <summary>
        /// Gets names of all SampleType enumeration members.
        /// </summary>
        public static string[] SampleTypes
        {
            get
            {
                // The names come in the order Enum.GetValues returns them, which is ascending by
                // underlying value.
                List<string> sampleTypes = new List<string>();
                foreach (Enum value in Enum.GetValues(typeof(SampleType)))
                    sampleTypes.Add(value.ToString());
                return sampleTypes.ToArray();
            }
        }

        ///<summary>Checks if a SmapleType is hidden or not.</summary>
        /// <param name="sampleType">SmapleType(Surrogate/ GlobalISTD etc.).</param>
        public static bool IsSampleTypeHidden(string sampleType)
        {
            // Any error while reading the setting is treated as "not hidden".
            try
            {
                AppConfiguration configuration = AppConfiguration.GetLocalConfiguration();

                StringBuilder settingString = new StringBuilder();
                settingString.AppendFormat(SettingName.SampleType_Hidden, sampleType);
                // The local TableSettings setting "SampleType.{name}.Hidden" defaults to false
                // when it is missing or there is no local configuration.
                return (configuration == null ? false : configuration.GetValue(GroupName, LocalSectionName, settingString.ToString(), false));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a caption for a SampleType.
        /// </summary>
        /// /// <param name="sampleType">Specifies a SmapleType(Surrogate/ GlobalISTD etc.).</param>
        /// <returns>The localized caption of the sampleType.</returns>
        public static string GetSampleTypeCaption(string sampleType)
        {
            try
            {
                AppConfiguration configuration = AppConfiguration.GetLocalConfiguration();
                StringBuilder settingString = new StringBuilder();
                settingString.AppendFormat(SettingName.SampleType_Caption, sampleType);
                string caption = (configuration == null ? null : configuration.GetValue(GroupName, LocalSectionName, settingString.ToString(), null));
                if (caption == null)
                {
                    // Enum.Parse is case-sensitive. A name that is not a member throws, and the
                    // catch then returns the raw name as the caption.
                    SampleType st = (SampleType)Enum.Parse(typeof(SampleType), sampleType);
                    caption = EnumUtils.LocalizeEnumString(st);
                }

                return caption;
            }
            catch
            {
                // Also covers failures in the configuration read, so a caption is always returned.
                return sampleType;
            }
        }

        /// <summary>
        /// Gets tooltip text of a child table column.
        /// </summary>
        /// <param name="sectionName">The name of the parent UI, either GlobalTablePane or a tab name used by method tabs.</param>
        /// <param name="relationName">The name identifying a child table.</param>
        /// <param name="columnName">The identifying column name in a child table.</param>
        /// <returns>A caption of the child table column.</returns>
        public static string GetColumnTooltipText(string sectionName, string relationName, string columnName)
        {
            string text = GetColumnText(sectionName, relationName, columnName, SettingName.Tooltip);

            // A missing tooltip is returned as null, and a warning is traced when warning tracing
            // is on.
            if (text == null && ts.TraceWarning)
                Trace.WriteLine("Column tooltip text not found: " + columnName, CatWarning);

            return text;
        }

        /// <summary>
        /// Gets or sets default font size for column/row headers and cells in entire global table.
        /// </summary>
        public static double GridFontSize
        {
            // Per-user value in TableSettings, with a default of 9.0.
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.GridFontSize, 9.0); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.GridFontSize, value); }
        }

        /// <summary>
        /// Gets or sets default cell padding for column/row headers and cells in entire global table
        /// </summary>
        public static short CellPadding
        {
            // Per-user value with a default of -1 when nothing is stored. Callers must handle that
            // value.
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.CellPadding, (short)-1); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.CellPadding, value); }
        }

        /// <summary>
        /// Gets or sets style formatting information for column/row headers in entire global table.
        /// </summary>
        public static string HeaderStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                // Null when there is no user configuration or no stored style.
                return config == null ? null : config.GetString(GroupName, LocalSectionName, SettingName.HeaderStyle);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, LocalSectionName, SettingName.HeaderStyle, value);
            }
        }

        /// <summary>
        /// Gets or sets cell focused border formattingfor entire global table.
        /// </summary>
        public static string CellFocusedBorder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                // "TwoColor" is returned only when there is no user configuration at all. If the
                // configuration exists but has no entry, whatever GetString returns for a missing
                // key comes back instead.
                return config == null ? "TwoColor" : config.GetString(GroupName, LocalSectionName, SettingName.CellFocusedBorder);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, LocalSectionName, SettingName.CellFocusedBorder, value);
            }
        }

        /// <summary>
        /// Gets caption of a column group.
        /// </summary>
        /// <param name="relationName">Identifies a table within a tab.</param>
        /// <returns>Caption of the column group</returns>
        public static string GetColumnGroupCaption(string relationName)
        {
            // The key is "ColumnGroup.{relation}.Caption". It is read from the user TableSettings,
            // then from resources, and finally the relation name itself is used.
            StringBuilder text = new StringBuilder(SettingName.ColumnGroupName);
            text.Append('.');
            text.Append(relationName);
            text.Append('.');
            text.Append(SettingName.Caption);

            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            string value = config == null ? null : config.GetString(GroupName, LocalSectionName, text.ToString());
            if (value == null)
            {
                value = Resources.GetString(text.ToString());
            }

            if (value == null)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Group name caption for " + relationName + " not found in configuration or resources.", CatWarning);
                value = relationName;
            }

            return value;
        }

        #region Added columns

        /// <summary>
        /// Gets the supplementary caption of the outlier column.
        /// </summary>
        /// <param name="qcCheck">true for QCCheck method, and false for else</param>
        public static string GetOutlierCaption(bool qcCheck)
        {
            string text = "NOT found resouce";

            if (qcCheck)
            {
                // Whichever branch runs replaces the initial text with the resource value.
                text = Resources.GetString("Column._QC_Message_Summary_.Caption");
            }
            else
            {
                text = Resources.GetString("Column._Outlier_Summary_.Caption");
            }

            return text;
        }

        /// <summary>
        /// Gets the response column's supplementary label.
        /// </summary>
        /// <param name="analysisMode">Analysis mode of a method used to display the global table</param>
        public static string GetResponseCaption(string analysisMode)
        {
            // The resource caption is used only when the analysis mode is not one listed below. If
            // the resource is missing or empty, the CPS caption is used.
            string text = Resources.GetString("Column.LevelResponse.Caption");
            if (string.IsNullOrEmpty(text))
            {
                text = Properties.Resources.HeaderCaption_CPS;
            }

            switch (analysisMode)
            {
                // Known modes always override the resource caption.
                case "Spectrum":
                    text = Properties.Resources.HeaderCaption_CPS;
                    break;

                case "Timechart":
                case "Chromatogram":
                    text = Properties.Resources.HeaderCaption_Count;
                    break;
                // For any other mode, including null, the value from the resource or the CPS
                // fallback is kept.
                default:
                    break;
            }

            return text;
        }

        /// <summary>
        /// Gets the supplementary caption of the stability column.
        /// </summary>
        /// <param name="qcCheck">true for QCCheck method, and false for else</param>
        public static string GetStabilityCaption(bool qcCheck)
        {
            string text = Resources.GetString("Column.Stability.Caption");
            if (string.IsNullOrEmpty(text))
            {
                text = "NOT found resource";
            }

            // For QCCheck methods the QC measured-value caption always replaces the resource text.
            if (qcCheck)
            {
                text = Properties.Resources.HeaderCaption_QCMeasValue;
            }

            return text;
        }
        #endregion

        /// <summary>
        /// Gets an active cell's background color when focused
        /// </summary>
        public static Color ActiveCellBackColor
        {
            // This and the other color properties below are stored per user in TableSettings under
            // their own setting name. The built-in color shown here applies when nothing is
            // stored.
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellBackColor, Color.LightCyan); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellBackColor, value); }
        }

        /// <summary>
        /// Gets an active cell's foreground color
        /// </summary>
        public static Color ActiveCellForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellForeColor, Color.Black); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellForeColor, value); }
        }

        /// <summary>
        /// Gets an active cell's background color when highlighted by formulas
        /// </summary>
        public static Color ActiveCellHighlightBackColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightBackColor, Color.DarkCyan); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightBackColor, value); }
        }

        /// <summary>
        /// Gets an active cell's foreground color when highlighted by formulas
        /// </summary>
        public static Color ActiveCellHighlightForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightForeColor, Color.White); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightForeColor, value); }
        }

        /// <summary>
        /// Gets an active cell's background color if an other grid is focused
        /// </summary>
        public static Color ActiveCellBackColor2
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellBackColor2, Color.PowderBlue); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellBackColor2, value); }
        }

        /// <summary>
        /// Gets an active cell's foreground color if an other grid is focused
        /// </summary>
        public static Color ActiveCellForeColor2
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellForeColor2, Color.Black); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellForeColor2, value); }
        }

        /// <summary>
        /// Gets an active cell's background color if an other grid is focused and the cell is highlighted by formulas
        /// </summary>
        public static Color ActiveCellHighlightBackColor2
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightBackColor2, Color.SteelBlue); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightBackColor2, value); }
        }

        /// <summary>
        /// Gets an active cell's foreground color if an other grid is focused and the cell is highlighted by formulas
        /// </summary>
        public static Color ActiveCellHighlightForeColor2
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightForeColor2, Color.White); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.ActiveCellHighlightForeColor2, value); }
        }


        /// <summary>
        /// Get a header edit cell's background color.
        /// </summary>
        public static Color HeaderClickEditableBackColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableBackColor, Color.LightSkyBlue); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableBackColor, value); }
        }

        /// <summary>
        /// Get a header edit cell's background color when highlighted by formulas.
        /// </summary>
        public static Color HeaderClickEditableHighlightBackColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableHighlightBackColor, Color.DarkCyan); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableHighlightBackColor, value); }
        }

        /// <summary>
        /// Get a header edit cell's foreground color
        /// </summary>
        public static Color HeaderClickEditableForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableForeColor, Color.Black); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableForeColor, value); }
        }

        /// <summary>
        /// Get a header edit cell's foreground color when highlighted by formulas
        /// </summary>
        public static Color HeaderClickEditableHighlightForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableHighlightForeColor, Color.White); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.HeaderClickEditableHighlightForeColor, value); }
        }

        /// <summary>
        /// Gets the following cell's background color that is not editable but not gray out when highlighted by formulas.
        /// </summary> 
        public static Color NonEditableCellBackColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.NonEditableCellBackColor, Color.DarkGray); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.NonEditableCellBackColor, value); }
        }

        /// <summary>
        /// Gets the following cell's foreground color that is not editable but not gray out when highlighted by formulas.
        /// </summary> 
        public static Color NonEditableCellForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.NonEditableCellForeColor, Color.Snow); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.NonEditableCellForeColor, value); }
        }

        #region GAM133CONC_ADDCERT-5269 GUI Customization

        public static Color GrayedOutStringColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.GrayedOutStringColor, Color.Gray); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.GrayedOutStringColor, value); }
        }

        public static Color GrayedOutStringHighLightColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.GrayedOutStringHighLightColor, Color.White); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.GrayedOutStringHighLightColor, value); }
        }

        /// <summary>
        /// Default column width when the grid is initially displayed in darslite. GVCOL
        /// I-Files value used to be 20, and an empty state of global table DaSite's Element 
        /// column width became 20 px when splitter between grid and Element row header area
        /// is moved. This feature makes the default column width reasonably large.
        /// This should be changed back to 20 if I-File value changed to a value other than 20
        /// </summary> 
        public static int DefaultColumnWidth
        {
            get
            {
                // A constant, not read from configuration.
                return Default_Column_Width;
            }
        }

        /// <summary>
        /// External additional column config file path for DaSite 
        /// </summary>
        public static string ExtAddColumnsFile
        {
            get
            {
                // Looks only in the folder of the executing assembly, not in the configuration.
                string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string fileName = System.IO.Path.Combine(path, EXT_ADD_COLUMNS_FILE);
                if (!System.IO.File.Exists(fileName))
                {
                    // A missing file gives an empty string, never null.
                    return string.Empty;
                }
                return fileName;
            }
        }

        /// <summary>
        /// Gets a NotAvailable String from Resources.resrc file
        /// </summary>
        public static string NotAvailableCaption
        {
            get
            {
                // Localized text taken from the assembly's Properties resources.
                return Properties.Resources.NotAvailable;
            }
        }

        public static string OverRangeCaption
        {
            get
            {
                return Properties.Resources.OverRange;

            }
        }

        public static Color HeaderHighLightBackColor
        {
            // The default is an RGB color of (254, 205, 90).
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.HeaderHighLightBackColor, Color.FromArgb(254, 205, 90)); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.HeaderHighLightBackColor, value); }
        }

        public static Color HeaderHighLightForeColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.HeaderHighLightForeColor, Color.Black); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.HeaderHighLightForeColor, value); }
        }

        #region Locked columns

        public static Color LockedRightBorderColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.LockedRightBorderColor, Color.Black); }
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.LockedRightBorderColor, value); }
        }

        public static float LockedRightBorderWidth
        {
            // Stored as a double with a default of 2.1, then narrowed to float. For example, a
            // stored 2.1 comes back as about 2.1f.
            get { return (float) UIConfiguration.GetUserValue(GroupName, LocalSectionName, SettingName.LockedRightBorderWidth, 2.1); }
            // Widened to double so that getter and setter use the same stored type.
            set { UIConfiguration.SetUserValue(GroupName, LocalSectionName, SettingName.LockedRightBorderWidth, (double) value); }
        }

        #endregion

        #endregion
    }

}
