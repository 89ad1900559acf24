/*
 * Stores and reads user interface preferences through AppConfiguration, keyed by a group, a
 * section and a setting name, with every value kept as text. The typed GetUserValue and
 * SetUserValue overloads turn bool, int, short, Color and double into strings and back. Readers
 * fall back to the caller's default when there is no configuration object, the key is absent, or
 * the text cannot be parsed. The named properties are thin wrappers that pick the key and the
 * default. Most settings live in the per-user configuration, while number formats and QualAppPath
 * come from the local one. The recent-batch list spans five numbered keys that are rewritten as a
 * whole on each change, and CopyTo and CopyFrom move a whole section between the user store and a
 * System.Configuration object.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region class UIConfiguration
    /// <summary>
    /// Has only static members, and nothing is cached here: each accessor asks AppConfiguration for
    /// the configuration object again on every call.
    /// </summary>
    public class UIConfiguration
    {
        /// <summary>
        /// Shared by both bool readers. A null config and a missing key both yield defaultValue.
        /// Any stored text other than the exact, case-sensitive "true" reads as false, so "True" or
        /// "1" become false rather than falling back to the default.
        /// </summary>
        private static bool GetValue(AppConfiguration config, string group, string section, string setting, bool defaultValue)
        {
            string temp = (config != null) ? config.GetString(group, section, setting) : null;
            return (temp == null) ? defaultValue : "true" == temp;
        }

        public static bool GetUserValue(string group, string section, string setting, bool defaultValue)
        {
            return GetValue(AppConfiguration.GetUserConfiguration(), group, section, setting, defaultValue);
        }
        /// <summary>
        /// Applies the same rule against the local configuration instead of the per-user one; no
        /// bool setter here writes to the local store.
        /// </summary>
        public static bool GetLocalValue(string group, string section, string setting, bool defaultValue)
        {
            return GetValue(AppConfiguration.GetLocalConfiguration(), group, section, setting, defaultValue);
        }

        /// <summary>
        /// Writes the lowercase literals that GetValue matches, so a value saved here reads back
        /// unchanged. With no user configuration the call only traces an error and stores nothing.
        /// </summary>
        public static void SetUserValue(string group, string section, string setting, bool value)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac != null)
                ac.SetString(group, section, setting, (value) ? "true" : "false");
            else
                Trace.WriteLineIf(ts.TraceError, "AppConfiguration object is not available.", UIConfiguration.CatError);
        }

        /// <summary>
        /// Returns defaultValue when there is no user configuration or no key. Otherwise int.Parse
        /// runs with the current culture, and malformed or out-of-range text such as "abc" or
        /// "3000000000" is traced and replaced by the default instead of being thrown.
        /// </summary>
        public static int GetUserValue(string group, string section, string setting, int defaultValue)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac == null)
                return defaultValue;

            string s = ac.GetString(group, section, setting);
            int value = defaultValue;
            if (s != null)
            {
                try
                {
                    // Parse throws FormatException for non-numeric text and OverflowException for
                    // values out of range; the catch below handles both.
                    value = int.Parse(s);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError,
                        string.Format("Exception while GetValue - Group:{0}, Section:{1}, Setting:{2}\r\n{3}", group, section, setting, ex.ToString()),
                        UIConfiguration.CatError);
                    value = defaultValue;
                }
            }
            return value;
        }

        /// <summary>
        /// Writes the number with the current culture, matching the int.Parse used when reading.
        /// </summary>
        public static void SetUserValue(string group, string section, string setting, int value)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac != null)
                ac.SetString(group, section, setting, value.ToString());
            else
                Trace.WriteLineIf(ts.TraceError, "AppConfiguration object is not available.", UIConfiguration.CatError);
        }

        /// <summary>
        /// Follows the int reader but is limited to the short range, so a stored "40000" overflows,
        /// is traced, and yields defaultValue.
        /// </summary>
        public static short GetUserValue(string group, string section, string setting, short defaultValue)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac == null)
                return defaultValue;

            string s = ac.GetString(group, section, setting);
            short value = defaultValue;
            if (s != null)
            {
                try
                {
                    value = short.Parse(s);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError,
                        string.Format("Exception while GetValue - Group:{0}, Section:{1}, Setting:{2}\r\n{3}", group, section, setting, ex.ToString()),
                        UIConfiguration.CatError);
                    value = defaultValue;
                }
            }
            return value;
        }

        public static void SetUserValue(string group, string section, string setting, short value)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac != null)
                ac.SetString(group, section, setting, value.ToString());
            else
                Trace.WriteLineIf(ts.TraceError, "AppConfiguration object is not available.", UIConfiguration.CatError);
        }

        /// <summary>
        /// Converts through the registered Color TypeConverter, the same one the setter uses, so
        /// text written by SetUserValue parses back. A missing key or unparseable text returns
        /// defaultValue, and only the parse failure is traced.
        /// </summary>
        public static System.Drawing.Color GetUserValue(string group, string section, string setting, System.Drawing.Color defaultValue)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            string s = (ac != null) ? ac.GetString(group, section, setting) : null;
            if (s != null)
            {
                try
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Color));
                    return (Color)tc.ConvertFrom(s);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, "Invalid configuration: Group=" + group + ", Section=" + section + ", Setting=" + setting + "\r\n" + ex, UIConfiguration.CatError);
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Unlike the bool, int and short setters, a missing user configuration makes this return
        /// silently, without tracing.
        /// </summary>
        public static void SetUserValue(string group, string section, string setting, Color color)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac == null)
                return;

            TypeConverter tc = TypeDescriptor.GetConverter(typeof(Color));
            ac.SetString(group, section, setting, tc.ConvertToString(color));
        }

        /// <summary>
        /// The try covers only the parse. double.Parse here and ToString in the setter both use the
        /// current culture, so text written under a culture with a different decimal separator may
        /// fail here and leave defaultValue.
        /// </summary>
        public static double GetUserValue(string groupName, string sectionName, string settingName, double defaultValue)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac == null)
                return defaultValue;

            string s = ac.GetString(groupName, sectionName, settingName);
            double value = defaultValue;
            try
            {
                if (s != null)
                    value = double.Parse(s);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError,
                    string.Format("Exception while GetValue - Group:{0}, Section:{1}, Setting:{2}\r\n{3}", groupName, sectionName, settingName, ex),
                    UIConfiguration.CatError);
            }
            return value;
        }

        /// <summary>
        /// Also backs the float export properties, which widen to double on the way in. A missing
        /// configuration is ignored without tracing.
        /// </summary>
        public static void SetUserValue(string groupName, string sectionName, string settingName, double value)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac != null)
                ac.SetString(groupName, sectionName, settingName, value.ToString());
        }

        /// <summary>
        /// Holds the key names passed as the setting argument. Dotted names such as Toolbar.Style
        /// are single literal keys. NumberFormat, Category and Column are joined at run time into
        /// keys such as NumberFormat.Column.&lt;name&gt;, and RecentBatch is a prefix that gets a
        /// slot index appended.
        /// </summary>
        internal class SettingName
        {
            // Number Formatting settings
            internal const string NumberFormat = "NumberFormat";
            internal const string Category = "Category";
            internal const string Column = "Column";

            // General Settings
            internal const string RecentBatch = "RecentBatch";
            internal const string WindowPosition = "WindowPosition";
            internal const string WindowState = "WindowState";
            internal const string LastBatchFolder = "LastBatchFolder";
            internal const string LastFileFolder = "LastFileFolder";
            internal const string LastSampleFolder = "LastSampleFolder";
            internal const string LastMethodFolder = "LastMethodFolder";
            internal const string LastReportGraphicsSettingsFolder = "LastReportGraphicsSettingsFolder";

            //Experimental
            internal const string ToolbarStyle = "Toolbar.Style";
            internal const string ToolbarCustomize = "Toolbar.Customize";
            internal const string DockWindowStyle = "Dock.WindowStyle";
            internal const string DockAllowFlexDocking = "Dock.AllowFlexDocking";
            internal const string DockAllowShowPin = "Dock.AllowShowPin";
            internal const string NavigatorPaneStyle = "NavigatorPane.Style";
            internal const string NavigatorPaneViewStyle = "NavigatorPane.ViewStyle";
            internal const string WorktableTabStyle = "WorktableTab.Style";

            // Graphic settings
            internal const string BackColor = "BackColor";
            internal const string ForeColor = "ForeColor";
            internal const string PaneBorderWidth = "PaneBorderWidth";
            internal const string PaneBorderColor = "PaneBorderColor";
            internal const string SelectedPaneBorderColor = "SelectedPaneBorderColor";
            internal const string PrecursorSize = "PrecursorSize";
            internal const string PrecursorLineColor = "PrecursorLineColor";
            internal const string PrecursorFillColor = "PrecursorFillColor";
            internal const string LayoutFocusColor = "LayoutFocusColor";

            // Graphic Exporting settings
            internal const string ExportGraphicsLastFolder = "ExportGraphicsLastFolder";
            internal const string ExportGraphicsAllPanes = "ExportGraphicsAllPanes";
            internal const string ExportGraphicsFitToPage = "ExportGraphicsFitToPage";
            internal const string ExportGraphicsScale = "ExportGraphicsScale";
            internal const string ExportGraphicsPageWidth = "ExportGraphicsPageWidth";
            internal const string ExportGraphicsPageHeight = "ExpxortGraphicsPageHeight";
            internal const string ExportGraphicsImageFormat = "ExportGraphicsImageFormat";
            internal const string ExportGraphicsSizeUnits = "ExportGraphicsSizeUnits";

            // App Configurations
            internal const string QualAppPath = "QualAppPath";
            internal const string DataIntegrity = "DataIntegrity";

            // Window Layout
            internal const string WindowLayout   = "WindowLayout";
            internal const string MethodWindowLayout = "MethodWindowLayout";
            // Status bar
            internal const string StatusBarVisible = "StatusBar.Visible";

            // Applied cal/sample color
            internal const string AppliedCalForeColor = "AppliedCalForeColor";
            internal const string AppliedSmplForeColor = "AppliedSmplForeColor";

            // ICP-OES: Power Save
            internal const string PowerSaveMode   = "PowerSaveMode";
        }

        /// <summary>
        /// Looks up the format for a whole column category in the local configuration, under the
        /// General section. The key is NumberFormat.Category followed by the category's ToString
        /// text. Returns null when either the configuration or the key is missing, leaving the
        /// fallback to the caller.
        /// </summary>
        public static string InternalGetColumnCategoryNumberFormat(NumericColumnCategory cat)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return null;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}.{1}.{2}", UIConfiguration.SettingName.NumberFormat, UIConfiguration.SettingName.Category, cat.ToString());

            return config.GetString(GroupName, GeneralSectionName, sb.ToString());
        }

        /// <summary>
        /// Column-level counterpart of the category lookup: for a column named Conc the key is
        /// NumberFormat.Column.Conc. The name is used verbatim, so its letter case and any dots
        /// become part of the key.
        /// </summary>
        internal static string InternalGetColumnNumberFormat(string columnName)
        {
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return null;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}.{1}.{2}", UIConfiguration.SettingName.NumberFormat, UIConfiguration.SettingName.Column, columnName);

            return config.GetString(GroupName, GeneralSectionName, sb.ToString());
        }

        /// <summary>
        /// Goes through NumberFormats rather than reading a key directly.
        /// </summary>
        public static string GetColumnNumberFormat(string columnName)
        {
            return NumberFormats.GetColumnNumberFormat(columnName);
        }

        /// <summary>
        /// Probes the slots RecentBatch0 to RecentBatch4 in index order and returns only those
        /// present, so gaps close up. For example, with slots 0, 2 and 3 set, the array has three
        /// entries in that order. With no user configuration the result is an empty array, not
        /// null.
        /// </summary>
        public static string[] RecentBatches
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return new string[] { };

                List<string> list = new List<string>();
                for (int i = 0; i < UIConfiguration.MaxRecentBatches; ++i)
                {
                    StringBuilder sb = new StringBuilder(UIConfiguration.SettingName.RecentBatch);
                    sb.Append(i);
                    string batch = config.GetString(GroupName, GeneralSectionName, sb.ToString());
                    if (batch != null)
                    {
                        list.Add(batch);
                    }
                }

                return list.ToArray();
            }
        }

        /// <summary>
        /// Keeps a most-recent-first list of at most five full paths. An existing equal entry is
        /// removed and the new one goes to the front. For example, [A,B,C,D,E] plus C gives
        /// [C,A,B,D,E], and plus F gives [F,A,B,C,D].
        /// </summary>
        public static void AddRecentBatch(string batchPath, string batchFile)
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return;

            List<string> list = new List<String>(RecentBatches);
            StringBuilder sb = new StringBuilder();
            // Path.Combine returns batchFile alone when it is rooted, and GetFullPath resolves any
            // relative or dotted part against the current directory, so different spellings of one
            // file map to one entry.
            sb.Append(Path.GetFullPath(Path.Combine(batchPath, batchFile)));

            // List.Contains compares strings ordinally and case-sensitively, so paths that differ
            // only in letter case stay as separate entries.
            if (list.Contains(sb.ToString()))
                list.Remove(sb.ToString());

            list.Insert(0, sb.ToString());
            // Trims from the end, so the oldest entries are dropped first.
            while (list.Count > UIConfiguration.MaxRecentBatches)
                list.RemoveAt(list.Count - 1);

            // All five slots are cleared before rewriting from index 0, so any gaps in the stored
            // slots are compacted and no stale slot survives.
            UIConfiguration.ClearRecentBatches();
            for (int i = 0; i < list.Count; ++i)
            {
                sb = new StringBuilder(UIConfiguration.SettingName.RecentBatch);
                sb.Append(i);
                config.SetString(GroupName, GeneralSectionName, sb.ToString(), list[i]);
            }
        }

        /// <summary>
        /// Rebuilds the list without the given entry. The slots are cleared first, then each
        /// remaining stored path is split back into folder and file and passed through
        /// AddRecentBatch, which normalizes it again. The target is matched as a normalized full
        /// path, ordinally and case-sensitively.
        /// </summary>
        public static void RemoveRecentBatch(string folder, string file)
        {
            string[] list = RecentBatches;
            if (list == null)
                return;

            UIConfiguration.ClearRecentBatches();
            StringBuilder sb = new StringBuilder();
            sb.Append(Path.GetFullPath(Path.Combine(folder, file)));

            foreach (string batch in list)
            {
                if (sb.ToString() != batch)
                    UIConfiguration.AddRecentBatch(Path.GetDirectoryName(batch), Path.GetFileName(batch));
            }
        }

        /// <summary>
        /// Removes every slot from RecentBatch0 to RecentBatch4, whether set or not. The literal
        /// prefix here equals SettingName.RecentBatch, which the reader and writer use.
        /// </summary>
        public static void ClearRecentBatches()
        {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            if (config == null)
                return;

            for (int i = 0; i < UIConfiguration.MaxRecentBatches; ++i)
            {
                StringBuilder sb = new StringBuilder("RecentBatch");
                sb.Append(i);
                config.RemoveString(GroupName, GeneralSectionName, sb.ToString());
            }
        }

        /// <summary>
        /// The folder-memory properties share one pattern: reads return null when the configuration
        /// or the key is missing, and writes are dropped without notice when there is no
        /// configuration.
        /// </summary>
        public static string LastBatchFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastBatchFolder) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastBatchFolder, value);
            }
        }

        public static string LastMethodFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastMethodFolder) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastMethodFolder, value);
            }
        }

        public static string LastFileFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastFileFolder) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastFileFolder, value);
            }
        }

        public static string LastSampleFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastSampleFolder) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastSampleFolder, value);
            }
        }

        /// <summary>
        /// Styles-section string; null when unset, with no default supplied.
        /// </summary>
        public static string ToolbarStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, StylesSectionName, UIConfiguration.SettingName.ToolbarStyle) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, StylesSectionName, UIConfiguration.SettingName.ToolbarStyle, value);
            }
        }

        /// <summary>
        /// Bool flags in this class default to false when unset, except ExportGraphicsAllPanes and
        /// StatusBarVisible.
        /// </summary>
        public static bool ToolbarCustomize
        {
            get
            {
                return GetUserValue(GroupName, StylesSectionName, UIConfiguration.SettingName.ToolbarCustomize, false);
            }
            set
            {
                SetUserValue(GroupName, StylesSectionName, UIConfiguration.SettingName.ToolbarCustomize, value);
            }
        }

        /// <summary>
        /// This one and NavigatorPaneStyle, NavigatorPaneViewStyle and WorktableTabStyle have only
        /// a getter, so this class offers no way to write those keys.
        /// </summary>
        public static string DockWindowStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, StylesSectionName, UIConfiguration.SettingName.DockWindowStyle) : null;
            }
        }

        public static bool DockAllowFlexDocking
        {
            get
            {
                return GetUserValue(GroupName, StylesSectionName, UIConfiguration.SettingName.DockAllowFlexDocking, false);
            }
            set
            {
                SetUserValue(GroupName, StylesSectionName, UIConfiguration.SettingName.DockAllowFlexDocking, value);
            }
        }

        public static bool DockAllowShowPin
        {
            get
            {
                return GetUserValue(GroupName, StylesSectionName, UIConfiguration.SettingName.DockAllowShowPin, false);
            }
            set
            {
                SetUserValue(GroupName, StylesSectionName, UIConfiguration.SettingName.DockAllowShowPin, value);
            }
        }

        public static string NavigatorPaneStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, StylesSectionName, UIConfiguration.SettingName.NavigatorPaneStyle) : null;
            }
        }

        public static string NavigatorPaneViewStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, StylesSectionName, UIConfiguration.SettingName.NavigatorPaneViewStyle) : null;
            }
        }

        public static string WorktableTabStyle
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, StylesSectionName, UIConfiguration.SettingName.WorktableTabStyle) : null;
            }
        }

        /// <summary>
        /// Graphics colors default to SystemColors values, which follow the current Windows color
        /// scheme when nothing is stored.
        /// </summary>
        public static Color GraphicsBackColor
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.BackColor, SystemColors.Window);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.BackColor, value);
            }
        }
        public static Color GraphicsForeColor
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ForeColor, SystemColors.WindowText);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ForeColor, value);
            }
        }

        /// <summary>
        /// Defaults to 1 when unset or unparseable; any int is accepted, with no range check.
        /// </summary>
        public static int GraphicsPaneBorderWidth
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PaneBorderWidth, 1);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PaneBorderWidth, value);
            }
        }
        public static Color GraphicsPaneBorderColor
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PaneBorderColor, SystemColors.WindowText);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PaneBorderColor, value);
            }
        }
        public static Color GraphicsSelectedPaneBorderColor
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.SelectedPaneBorderColor, SystemColors.Highlight);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.SelectedPaneBorderColor, value);
            }
        }

        /// <summary>
        /// Defaults to 4 when unset or unparseable.
        /// </summary>
        public static int GraphicsPrecursorSize
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PrecursorSize, 4);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PrecursorSize, value);
            }
        }
        public static Color GraphicsPrecursorLineColor
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PrecursorLineColor, Color.Blue);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PrecursorLineColor, value);
            }
        }
        public static Color GraphicsPrecursorFillColor
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PrecursorFillColor, Color.Blue);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.PrecursorFillColor, value);
            }
        }

        public static string ExportGraphicsLastFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsLastFolder) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsLastFolder, value);
            }
        }

        /// <summary>
        /// Defaults to true, unlike the other export flag.
        /// </summary>
        public static bool ExportGraphicsAllPanes
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsAllPanes, true);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsAllPanes, value);
            }
        }

        public static bool ExportGraphicsFitToPage
        {
            get
            {
                return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsFitToPage, false);
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsFitToPage, value);
            }
        }

        /// <summary>
        /// Stored through the double overloads. The float widens on write, and the parsed double is
        /// narrowed back on read. The default scale is 1.0.
        /// </summary>
        public static float ExportGraphicsScale
        {
            get
            {
                double d = GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsScale, 1.0);
                return (float)d;
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsScale, value);
            }
        }

        /// <summary>
        /// Page width and height default to 4.0 and 3.0; the unit they are measured in is kept
        /// separately, as the ExportGraphicsSizeUnits string.
        /// </summary>
        public static float ExportGraphicsPageWidth
        {
            get
            {
                double d = GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsPageWidth, 4.0);
                return (float)d;
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsPageWidth, value);
            }
        }

        public static float ExportGraphicsPageHeight
        {
            get
            {
                double d = GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsPageHeight, 3.0);
                return (float)d;
            }
            set
            {
                SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsPageHeight, value);
            }
        }

        /// <summary>
        /// Uses ImageFormatConverter in both directions. A missing configuration, a missing key,
        /// and text the converter rejects all give ImageFormat.Emf; only the rejection is traced.
        /// </summary>
        public static ImageFormat ExportGraphicsImageFormat
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return ImageFormat.Emf;

                string s = config.GetString(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsImageFormat);
                if (s == null)
                    return ImageFormat.Emf;

                ImageFormatConverter converter = new ImageFormatConverter();
                try
                {
                    return (ImageFormat)converter.ConvertFromString(s);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, UIConfiguration.CatError);
                }
                return ImageFormat.Emf;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                {
                    ImageFormatConverter converter = new ImageFormatConverter();
                    config.SetString(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsImageFormat, converter.ConvertToString(value));
                }
            }
        }

        /// <summary>
        /// Free-form text with no default; null when unset.
        /// </summary>
        public static string ExportGraphicsSizeUnits
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsSizeUnits) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GraphicsSectionName, UIConfiguration.SettingName.ExportGraphicsSizeUnits, value);
            }
        }

        /// <summary>
        /// Stored as the Rectangle converter's four-number text. Rectangle.Empty, all zeros, is
        /// returned when nothing usable is stored, which lets a caller tell a saved position from
        /// none.
        /// </summary>
        public static Rectangle WindowPosition
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string s = (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.WindowPosition) : null;
                try
                {
                    if (s != null)
                    {
                        TypeConverter tc = TypeDescriptor.GetConverter(typeof(Rectangle));
                        return (Rectangle)tc.ConvertFrom(s);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, UIConfiguration.CatError);
                }
                return Rectangle.Empty;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                {
                    TypeConverter tc = TypeDescriptor.GetConverter(typeof(Rectangle));
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.WindowPosition, tc.ConvertToString(value));
                }
            }
        }

        /// <summary>
        /// Enum.Parse here is case-sensitive and also accepts numeric text. Missing or rejected
        /// text gives Maximized. The setter writes the member name, for example Normal.
        /// </summary>
        public static FormWindowState WindowState
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string s = (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.WindowState) : null;
                if (s != null)
                {
                    try
                    {
                        return (FormWindowState)Enum.Parse(typeof(FormWindowState), s);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ex, UIConfiguration.CatError);
                    }
                }
                return FormWindowState.Maximized;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.WindowState, value.ToString());
            }
        }

        /// <summary>
        /// Reads and writes the local configuration rather than the per-user one, and falls back to
        /// a relative executable path when unset.
        /// </summary>
        public static string QualAppPath
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetLocalConfiguration();
                string s = (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.QualAppPath) : null;

                if (s == null)
                    s = "./TallalorQual.exe";

                return s;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetLocalConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.QualAppPath, value);
            }
        }

        public static string LastReportGraphicsSettingsFolder
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                return (config != null) ? config.GetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastReportGraphicsSettingsFolder) : null;
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, GeneralSectionName, UIConfiguration.SettingName.LastReportGraphicsSettingsFolder, value);
            }
        }

        /// <summary>
        /// Copies one user section into the given Configuration object, creating the section group
        /// and an AppSettingsSection when absent. Returns without change if the user store is
        /// missing or the section is not an AppSettingsSection. The target is changed only in
        /// memory; nothing here saves it.
        /// </summary>
        public static void CopyTo(string groupName, string sectionName, Configuration config)
        {
            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac == null)
                return;

            AppSettingsSection appSettings = ac.GetSection(groupName, sectionName) as AppSettingsSection;
            if (appSettings == null)
                return;

            // Create out own SectionGroup/AppSettingsSection
            ConfigurationSectionGroup sectionGroup = config.GetSectionGroup(groupName);
            if (sectionGroup == null)
            {
                sectionGroup = new ConfigurationSectionGroup();
                config.SectionGroups.Add(groupName, sectionGroup);
            }

            AppSettingsSection newSettings = sectionGroup.Sections.Get(sectionName) as AppSettingsSection;
            if (newSettings == null)
            {
                newSettings = new AppSettingsSection();
                // Lets the new section be defined at any level from machine to local user, so it
                // is accepted in a per-user configuration file.
                newSettings.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;
                sectionGroup.Sections.Add(sectionName, newSettings);
            }

            // Existing keys are removed before adding, so each copied key ends up holding the user
            // value alone. Keys present only in the target are kept.
            foreach (KeyValueConfigurationElement kv in appSettings.Settings)
            {
                if (newSettings.Settings[kv.Key] != null)
                    newSettings.Settings.Remove(kv.Key);

                newSettings.Settings.Add(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// Does the reverse of CopyTo: each key in the given section is written into the user
        /// store, overwriting settings with the same name. User keys absent from the source stay in
        /// place. config must not be null. Nothing happens if the group is missing or the section
        /// is not an AppSettingsSection.
        /// </summary>
        public static void CopyFrom(string groupName, string sectionName, Configuration config)
        {
            ConfigurationSectionGroup sectionGroup = config.GetSectionGroup(groupName);
            if (sectionGroup == null)
                return;

            AppSettingsSection appSettings = sectionGroup.Sections.Get(sectionName) as AppSettingsSection;
            if (appSettings == null)
                return;

            AppConfiguration ac = AppConfiguration.GetUserConfiguration();
            if (ac == null)
                return;
            foreach (KeyValueConfigurationElement kv in appSettings.Settings)
            {
                ac.SetString(groupName, sectionName, kv.Key, kv.Value);
            }
        }

        // Function that return a string containing Significant number
        public static string SignificantNumber
        {
            get
            {
                return CommonUtilities.SignificantNumber;
            }
        }

        // Function that returns a string containig a format in which the camps numbers shoudl be displayed
        public static string CpsOrCountFormat
        {
            get
            {
                return CommonUtilities.CpsOrCountFormat;
            }
        }

        // Function the returns a string containing the format in which the ISTD ratios should be displayed
        public static string ISTDRatioFormat
        {
            get
            {
                return CommonUtilities.ISTDRatioFomat;
            }
        }

        // Function that returns true or false depending on whether the data integrity is enabled or not
        public static bool DataIntegrity
        {
            get
            {
                return GetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.DataIntegrity, false);
            }
            set
            {
                SetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.DataIntegrity, value);
            }
        }
        //Function that returns a string containing the layout that has to be used by the layout manager
        public static string WindowLayout
        {
            // A null from the store and the empty string used when there is no configuration both
            // end in "Custom", so the result is never null or empty.
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string layout = config != null ? config.GetString(GroupName, StylesSectionName, UIConfiguration.SettingName.WindowLayout) : string.Empty;
                if (!string.IsNullOrEmpty(layout)) return layout;
                else
                    return "Custom";    //No user value so return custom

            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, StylesSectionName, UIConfiguration.SettingName.WindowLayout, value);
            }
        }
        //Function that returns a string containing the layout that has to be used by the layout manager
        public static string MethodWindowLayout
        {
            // Applies the same rule as WindowLayout under a separate key, so the two layouts are
            // stored independently.
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string layout = config != null ? config.GetString(GroupName, StylesSectionName, UIConfiguration.SettingName.MethodWindowLayout) : string.Empty;
                if (!string.IsNullOrEmpty(layout)) return layout;
                else
                    return "Custom";    //No user value so return custom

            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, StylesSectionName, UIConfiguration.SettingName.MethodWindowLayout, value);
            }
        }

        /// <summary>
        /// Returns a color for dontTouchPanes' focus border
        /// </summary>
        public static Color LayoutFocusColor
        {
            // Defaults to Aqua and is kept in the Graphics section.
            get { return GetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.LayoutFocusColor, Color.Aqua); }
            set { SetUserValue(GroupName, GraphicsSectionName, UIConfiguration.SettingName.LayoutFocusColor, value); }
        }

        /// <summary>
        ///  Returns whether the status bar should be visible on app startup.
        /// </summary>
        public static bool StatusBarVisible
        {
            get
            {
                // Defaults to true, so the bar shows unless "false" or some other non-"true" text
                // was saved.
                return GetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.StatusBarVisible, true);
            }
            set
            {
                SetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.StatusBarVisible, value);
            }
        }

        /// <summary>
        ///  Returns the fore color for applied calibration data in Results/Replicate tables
        /// </summary>
        public static Color AppliedCalForeColor
        {
            get
            {
                // Kept in the General section, unlike the graphics colors; the defaults for the
                // applied calibration and sample colors are blue and green.
                return GetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.AppliedCalForeColor, Color.Blue);
            }
            set
            {
                SetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.AppliedCalForeColor, value);
            }
        }

        /// <summary>
        ///  Returns the fore color for applied sample data in Results/Replicate tables
        /// </summary>
        public static Color AppliedSmplForeColor
        {
            get
            {
                return GetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.AppliedSmplForeColor, Color.Green);
            }
            set
            {
                SetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.AppliedSmplForeColor, value);
            }
        }

        public static bool PowerSaveMode
        {
            get
            {
                // Defaults to false when unset.
                return GetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.PowerSaveMode, false);
            }
            set
            {
                SetUserValue(GroupName, GeneralSectionName, UIConfiguration.SettingName.PowerSaveMode, value);
            }
        }

        /// <summary>
        /// GroupName is public and is the group every accessor here uses. The three section names
        /// split the settings into General, Styles and Graphics.
        /// </summary>
        public const string GroupName = "UI";
        private const string GeneralSectionName = "General";
        private const string StylesSectionName = "Styles";
        private const string GraphicsSectionName = "Graphics";
        /// <summary>
        /// Number of numbered RecentBatch slots that are read, cleared and written; entries beyond
        /// it are dropped from the end of the list.
        /// </summary>
        private const int MaxRecentBatches = 5;

        private const string CatBase = "UIConfiguration";
        /// <summary>
        /// Category passed with each error trace written by this class.
        /// </summary>
        private const string CatError = "[ERROR] UIConfiguration";

    } // class UIConfiguration
    #endregion
}
