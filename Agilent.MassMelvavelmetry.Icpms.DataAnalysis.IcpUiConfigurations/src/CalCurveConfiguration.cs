/*
 * Exposes the calibration curve pane's view settings as static properties that read and write the
 * per-user configuration under group "UI" and section "CalibrationCurvePane". Typed values go
 * through UIConfiguration.GetUserValue/SetUserValue, each getter passing its own default. Raw
 * strings go through AppConfiguration.GetUserConfiguration(): when that returns null, getters
 * yield null or a fallback and setters do nothing. Key names come from the nested SettingName
 * constants, with composite keys built for grid visible columns and column widths. Some defaults
 * chain, so CurveColor falls back to ForeColor and the assistant point fill is derived from the
 * assistant line colour.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// View settings of the calibration curve pane
    /// </summary>
    public class CalCurveConfiguration
    {
        private const string CatBase = "CalCurveConfiguration";
        private const string CatError = "[ERROR] CalCurveConfiguration";

        /// <summary>
        /// The string values, not the constant names, are the keys written to the user
        /// configuration, so changing a value makes previously stored settings unreachable. For
        /// example, ApplyRjctToAllSamples is stored under "ApplyRjctToAllSample".
        /// </summary>
        private class SettingName
        {
            internal const string CurveColor = "CurveColor";
            internal const string PointColor = "PointColor";
            internal const string PointLineColor = "PointLineColor";
            internal const string DisabledPointColor = "DisabledPointColor";
            internal const string DisabledPointLineColor = "DisabledPointLineColor";

            internal const string AssistantPointColor = "AssistantPointColor";
            internal const string AssistantPointLineColor = "AssistantPointLineColor";
            internal const string AssistantDisabledPointColor = "AssistantDisabledPointColor";
            internal const string AssistantDisabledPointLineColor = "AssistantDisabledPointLineColor";

            /// <summary>
            /// Read and written as one comma-joined string by the AssistantVisibleColumns property
            /// rather than as a typed value.
            /// </summary>
            internal const string AssistantVisibleColumns = "AssistantVisibleColumns";
            // ULPS3 ~
            internal const string BackColor = "BackColor";
            internal const string ForeColor = "ForeColor";
            internal const string PaneBorderWidth = "PaneBorderWidth";
            internal const string PaneBorderColor = "PaneBorderColor";
            // ~ ULPS3

            internal const string IstdResponsesColor = "IstdResponsesColor";
            internal const string ShowCoefficients = "ShowCoefficients";
            internal const string ShowQc = "ShowQc";
            internal const string ShowIstdResponse = "ShowIstdResponse";
            internal const string QcFillColor = "QcFillColor";
            internal const string QcLineColor = "QcLineColor";
            internal const string RelativeConcentration = "RelativeConcentration";
            internal const string ShowStandardDeviationBars = "ShowStandardDeviationBars";
            internal const string StandardDeviationBarColor = "StandardDeviationBarColor";
            internal const string XLogScale = "XLogScale";
            internal const string YLogScale = "YLogScale";
            /// <summary>
            /// Not a full key: GetVisibleColumns and SetVisibleColumns append a dot and a relation
            /// name to it, giving for example "CalibrationGrid.Levels".
            /// </summary>
            internal const string VisibleColumnsPrefix = "CalibrationGrid";

            internal const string ApplyRjctToAllSamples = "ApplyRjctToAllSample";
            internal const string ShowCalibrationGrid = "ShowCalibrationGrid";
            internal const string TwelveMode = "TwelveMode";
            internal const string TwelveDisplayMode = "TwelveDisplayMode";
            internal const string CalibrationPlotWidth = "CalibrationPlotWidth";
            internal const string CalibrationPreviousWidth = "CalibrationPreviousWidth";

            /// <summary>
            /// Composite format with one placeholder for the column key, so "LevelID" becomes the
            /// key "Column.LevelID.Width".
            /// </summary>
            internal const string Column_Width = "Column.{0}.Width";
            internal const string CurveFitInfo = "CurveFitInfo";
            internal const string CalCurveMode = "CalCurveMode";

            internal const string SampleInfoTable = "SampleInfoTable";
            internal const string ApplyChangeToCurretnCal = "ApplyChangeToCurretnCal";
            internal const string ApplyISTDChangeScope = "ApplyISTDChangeScope";

            internal const string ExportSummaryR = "ExportSummaryR";
            internal const string ExportSummaryA = "ExportSummaryA";
            internal const string ExportSummaryB = "ExportSummaryB";
            internal const string ExportSummaryC = "ExportSummaryC";
            internal const string ExportSummaryDL = "ExportSummaryDL";
            internal const string ExportSummaryBEC = "ExportSummaryBEC";
            internal const string ExportSummaryUnit = "ExportSummaryUnit";

            /// <summary>
            /// These two keys contain dots like the width keys, so they live as flat names inside
            /// the same section.
            /// </summary>
            internal const string PrintCalInfoDrawCountPerPage = "PrintCalInfo.DrawCountPerPage";
            internal const string PrintCalInfoHeader = "PrintCalInfo.Header";
        }

        /// <summary>
        /// Public so other code can address the same group and section; every accessor here, CopyTo
        /// and CopyFrom use this pair, while the GridConfiguration calls pass only CalSectionName.
        /// </summary>
        public const string GroupName = "UI";
        public const string CalSectionName = "CalibrationCurvePane";

        /// <summary>
        /// Returns the raw stored string with no default, so callers must handle null; null is
        /// certain when no user configuration exists. With no user configuration the setter
        /// silently drops the value.
        /// </summary>
        public static string ApplyRjctToAllSamples
        {
            get
            {
                return AppConfiguration.GetUserConfiguration()?.GetString(GroupName, CalSectionName, SettingName.ApplyRjctToAllSamples);
            }
            set
            {
                AppConfiguration.GetUserConfiguration()?.SetString(GroupName, CalSectionName, SettingName.ApplyRjctToAllSamples, value);
            }
        }

        /// <summary>
        /// Defaults to true until the user stores a value.
        /// </summary>
        public static bool SampleInfoTable
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.SampleInfoTable, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.SampleInfoTable, value);
            }
        }

        /// <summary>
        /// Defaults to false, unlike most flags in this class.
        /// </summary>
        public static bool ApplyChangeToCurretnCal
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ApplyChangeToCurretnCal, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ApplyChangeToCurretnCal, value);
            }
        }

        public static string ApplyISTDChangeScope
        {
            get
            {
                // An absent configuration maps to an empty string rather than null, so the same
                // IsNullOrEmpty fallback below covers both cases.
                AppConfiguration conf = AppConfiguration.GetUserConfiguration();
                string val = conf == null ? string.Empty : conf.GetString(GroupName, CalSectionName, SettingName.ApplyISTDChangeScope);
                // An unset or empty value falls back to the name of ISTDScope.Sample.
                // Callers get an enum name as a string, so whatever is stored must parse back to
                // that enum.
                return !String.IsNullOrEmpty(val) ? val : ISTDScope.Sample.ToString();
            }
            set
            {
                AppConfiguration conf = AppConfiguration.GetUserConfiguration();
                // The value is stored as given, without checking that it names an ISTDScope
                // member, and a null configuration drops the write.
                conf?.SetString(GroupName, CalSectionName, SettingName.ApplyISTDChangeScope, value);
            }
        }

        /// <summary>
        /// Kept as a string rather than a bool, so parsing and the unset (null) case are left to
        /// the caller.
        /// </summary>
        public static string ShowCalibrationGrid
        {
            get
            {
                return AppConfiguration.GetUserConfiguration()?.GetString(GroupName, CalSectionName, SettingName.ShowCalibrationGrid);
            }
            set
            {
                AppConfiguration.GetUserConfiguration()?.SetString(GroupName, CalSectionName, SettingName.ShowCalibrationGrid, value);
            }
        }

        /// <summary>
        /// Defaults to true; the TwelveMode key name above is not read by any accessor here.
        /// </summary>
        public static bool TwelveDisplayMode
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.TwelveDisplayMode, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.TwelveDisplayMode, value);
            }
        }

        /// <summary>
        /// Stored as a string, so any numeric parsing and handling of null (unset or no
        /// configuration) is done by the caller.
        /// </summary>
        public static string CalibrationPlotWidth
        {
            get
            {
                return AppConfiguration.GetUserConfiguration()?.GetString(GroupName, CalSectionName, SettingName.CalibrationPlotWidth);
            }
            set
            {
                AppConfiguration.GetUserConfiguration()?.SetString(GroupName, CalSectionName, SettingName.CalibrationPlotWidth, value);
            }
        }

        /// <summary>
        /// Same string storage as CalibrationPlotWidth; the two keys are independent, so keeping
        /// them consistent is up to the caller.
        /// </summary>
        public static string CalibrationPreviousWidth
        {
            get
            {
                return AppConfiguration.GetUserConfiguration()?.GetString(GroupName, CalSectionName, SettingName.CalibrationPreviousWidth);
            }
            set
            {
                AppConfiguration.GetUserConfiguration()?.SetString(GroupName, CalSectionName, SettingName.CalibrationPreviousWidth, value);
            }
        }

        /// <summary>
        /// Builds the key "CalibrationGrid.&lt;relationName&gt;" and lets GridConfiguration resolve
        /// it in this section, handing defaultValues through for the case where nothing is stored.
        /// SetVisibleColumns must build the identical key for a round trip to work.
        /// </summary>
        public static string[] GetVisibleColumns(string relationName, string[] defaultValues)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(SettingName.VisibleColumnsPrefix);
            builder.Append('.');
            builder.Append(relationName);
            return GridConfiguration.GetVisibleColumns(CalSectionName, builder.ToString(), defaultValues);
        }

        /// <summary>
        /// Mirrors GetVisibleColumns' key construction; a relation name of "Levels" writes under
        /// "CalibrationGrid.Levels".
        /// </summary>
        public static void SetVisibleColumns(string relationName, IEnumerable<string> columnNames)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(SettingName.VisibleColumnsPrefix);
            builder.Append('.');
            builder.Append(relationName);
            GridConfiguration.SetVisibleColumns(CalSectionName, builder.ToString(), columnNames);
        }

        /// <summary>
        /// Enum.GetValues returns a new array of every defined member, sorted by underlying value,
        /// and its runtime type is already IcpCurveFitType[], so the cast succeeds. The two methods
        /// below follow the same pattern for origins and weightings.
        /// </summary>
        public static IcpCurveFitType[] GetAvailableCurveFitTypes()
        {
            return (IcpCurveFitType[])Enum.GetValues(typeof(IcpCurveFitType));
        }

        public static IcpCurveFitOrigin[] GetAvailableCurveFitOrigins()
        {
            return (IcpCurveFitOrigin[])Enum.GetValues(typeof(IcpCurveFitOrigin));
        }

        public static IcpCurveFitWeighting[] GetAvailableCurveFitWeightings()
        {
            return (IcpCurveFitWeighting[])Enum.GetValues(typeof(IcpCurveFitWeighting));
        }

        //=================================================================================
        // New Calibration UI Configurations
        //=================================================================================
        public static Color BackColor
        {
            // The default is read from UIConfiguration.GraphicsBackColor on every get, so users
            // who never stored a colour follow whatever that shared value currently is.
            get
            {
                Color defaultBackColor = UIConfiguration.GraphicsBackColor;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.BackColor, defaultBackColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.BackColor, value);
            }
        }

        /// <summary>
        /// CurveColor uses this property as its own default, so a stored ForeColor also recolours
        /// the curve when no CurveColor is stored.
        /// </summary>
        public static Color ForeColor
        {
            get
            {
                Color defaultForeColor = UIConfiguration.GraphicsForeColor;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.ForeColor, defaultForeColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.ForeColor, value);
            }
        }

        /// <summary>
        /// Falls back to the shared UIConfiguration pane border colour when nothing is stored for
        /// this section.
        /// </summary>
        public static Color PaneBorderColor
        {
            get
            {
                Color defaultColor = UIConfiguration.GraphicsPaneBorderColor;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.PaneBorderColor, defaultColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.PaneBorderColor, value);
            }
        }

        /// <summary>
        /// The width default also comes from UIConfiguration; no range check is applied on get or
        /// set.
        /// </summary>
        public static int PaneBorderWidth
        {
            get
            {
                int defaultWidth = UIConfiguration.GraphicsPaneBorderWidth;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.PaneBorderWidth, defaultWidth);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.PaneBorderWidth, value);
            }
        }

        /// <summary>
        /// Getter only, so the value can change only through the stored configuration. Its default
        /// chains through ForeColor: with no stored CurveColor and a stored ForeColor of Black, the
        /// curve is Black; with neither stored, it is UIConfiguration.GraphicsForeColor.
        /// </summary>
        public static Color CurveColor
        {
            get
            {
                Color defaultCurveColor = ForeColor;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.CurveColor, defaultCurveColor);
            }
        }

        /// <summary>
        /// Getter only, like the other point colours; both the fill and line default to the system
        /// WindowText colour.
        /// </summary>
        public static Color PointColor
        {
            get
            {
                Color defaultPointColor = System.Drawing.SystemColors.WindowText;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.PointColor, defaultPointColor);
            }
        }

        public static Color PointLineColor
        {
            get
            {
                Color defaultPointLineColor = System.Drawing.SystemColors.WindowText;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.PointLineColor, defaultPointLineColor);
            }
        }

        /// <summary>
        /// Defaults to Transparent, while DisabledPointLineColor keeps the WindowText default, so
        /// disabled points differ from enabled ones by fill only until the user changes them.
        /// </summary>
        public static Color DisabledPointColor
        {
            get
            {
                Color defaultDisabledPointColor = System.Drawing.Color.Transparent;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.DisabledPointColor, defaultDisabledPointColor);
            }
        }

        public static Color DisabledPointLineColor
        {
            get
            {
                Color defaultDisabledPointLineColor = System.Drawing.SystemColors.WindowText;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.DisabledPointLineColor, defaultDisabledPointLineColor);
            }
        }

        // Colours of the assistant data points that the graph plots
        public static Color AssistantPointColor
        {
            get
            {
                // FromArgb(128, baseColor) keeps the RGB of AssistantPointLineColor and sets alpha
                // to 128 of 255. For example, a stored line colour of pure red (255,0,0) gives a
                // default fill of (128,255,0,0). Because the line colour is re-read on each get,
                // the fill follows it until a fill colour is stored.
                Color defaultPointColor = System.Drawing.Color.FromArgb(128, AssistantPointLineColor);
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.AssistantPointColor, defaultPointColor);
            }
        }

        public static Color AssistantPointLineColor
        {
            get
            {
                // The system Highlight colour is the base for the assistant defaults, including
                // the half-alpha fill derived above.
                Color defaultPointLineColor = System.Drawing.SystemColors.Highlight;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.AssistantPointLineColor, defaultPointLineColor);
            }
        }

        public static Color AssistantDisabledPointColor
        {
            get
            {
                // Transparent by default, matching the non-assistant disabled point fill.
                Color defaultDisabledPointColor = System.Drawing.Color.Transparent;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.AssistantDisabledPointColor, defaultDisabledPointColor);
            }
        }

        public static Color AssistantDisabledPointLineColor
        {
            get
            {
                Color defaultDisabledPointLineColor = System.Drawing.SystemColors.Highlight;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.AssistantDisabledPointLineColor, defaultDisabledPointLineColor);
            }
        }

        /// <summary>
        /// Defaults to Green when no colour is stored.
        /// </summary>
        public static Color IstdResponsesColor
        {
            get
            {
                Color val = Color.Green;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.IstdResponsesColor, val);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.IstdResponsesColor, value);
            }
        }

        /// <summary>
        /// Defaults to true; read and written under the ShowCoefficients key.
        /// </summary>
        public static bool ShowCoefficients
        {
            get
            {
                bool defaultShowCoefficient = true;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.ShowCoefficients, defaultShowCoefficient);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.ShowCoefficients, value);
            }
        }

        /// <summary>
        /// Defaults to true, so QC values are shown until the user turns them off.
        /// </summary>
        public static bool ShowQc
        {
            get
            {
                bool defaultShowQc = true;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.ShowQc, defaultShowQc);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.ShowQc, value);
            }
        }

        /// <summary>
        /// Defaults to false, unlike ShowQc and ShowCoefficients.
        /// </summary>
        public static bool ShowIstdResponse
        {
            get
            {
                bool defaultShowIstdResponse = false;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.ShowIstdResponse, defaultShowIstdResponse);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.ShowIstdResponse, value);
            }
        }

        /// <summary>
        /// The QC line defaults to LightBlue and the fill below to Blue; the two colours are stored
        /// independently.
        /// </summary>
        public static Color QcLineColor
        {
            get
            {
                Color defaultQcLineColor = Color.LightBlue;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.QcLineColor, defaultQcLineColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.QcLineColor, value);
            }
        }

        public static Color QcFillColor
        {
            get
            {
                Color defaultQcFillColor = Color.Blue;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.QcFillColor, defaultQcFillColor);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.QcFillColor, value);
            }
        }

        public static string[] AssistantVisibleColumns
        {
            get
            {
                // A missing configuration and a missing key both lead to the empty array below.
                AppConfiguration settings = AppConfiguration.GetUserConfiguration();
                string value = settings == null ? null : settings.GetString(GroupName, CalSectionName, SettingName.AssistantVisibleColumns);
                if (value == null)
                {
                    return new string[0];
                }
                // String.Split on an empty stored string yields one empty element, not an empty
                // array, and column names containing commas would be split apart.
                return value.Split(',');
            }
            // Expects a non-null array, since value.Length is read once a configuration exists.
            // With no user configuration the write is skipped.
            set
            {
                AppConfiguration settings = AppConfiguration.GetUserConfiguration();
                if (settings == null)
                {
                    return;
                }
                StringBuilder builder = new StringBuilder();
                // Writes a comma before every element except the first, so {"A","B"} is stored as
                // "A,B" and an empty array is stored as "".
                for (Int32 i = 0; i < value.Length; i++)
                {
                    if (0 < i)
                    {
                        builder.Append(',');
                    }
                    builder.Append(value[i]);
                }
                settings.SetString(GroupName, CalSectionName, SettingName.AssistantVisibleColumns, builder.ToString());
            }
        }

        /// <summary>
        /// Defaults to true; stored as a typed bool.
        /// </summary>
        public static bool RelativeConcentration
        {
            get
            {
                bool defaultRelativeConcentration = true;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.RelativeConcentration, defaultRelativeConcentration);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.RelativeConcentration, value);
            }
        }

        /// <summary>
        /// Defaults to true, and the bar colour below defaults to Gray.
        /// </summary>
        public static bool ShowStandardDeviationBars
        {
            get
            {
                bool defaultShowStandardDeviationBars = true;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.ShowStandardDeviationBars, defaultShowStandardDeviationBars);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.ShowStandardDeviationBars, value);
            }
        }

        public static Color StandardDeviationBarColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.StandardDeviationBarColor, Color.Gray);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.StandardDeviationBarColor, value);
            }
        }

        /// <summary>
        /// Both axis log-scale flags default to false, giving linear axes until the user stores a
        /// value.
        /// </summary>
        public static bool XLogScale
        {
            get
            {
                bool defaultXLogScale = false;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.XLogScale, defaultXLogScale);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.XLogScale, value);
            }
        }

        public static bool YLogScale
        {
            get
            {
                bool defaultYLogScale = false;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.YLogScale, defaultYLogScale);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.YLogScale, value);
            }
        }

        /// <summary>
        /// Copies the whole CalibrationCurvePane section, including composite column-width and grid
        /// keys, so anything written under this section is included. CopyFrom is the reverse
        /// direction.
        /// </summary>
        public static void CopyTo(System.Configuration.Configuration configuration)
        {
            UIConfiguration.CopyTo(GroupName, CalSectionName, configuration);
        }

        public static void CopyFrom(System.Configuration.Configuration configuration)
        {
            UIConfiguration.CopyFrom(GroupName, CalSectionName, configuration);
        }

        /// <summary>
        /// Saves the width of the given level table column.
        /// </summary>
        public static void SetColumnWidth(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            // The key is the column's PropertyDescriptor name, so it must match the columnKey that
            // callers later pass to GetColumnWidth.
            SetColumnWidth(column.PropertyDescriptor.Name, column.Width);
        }

        public static void SetColumnWidth(string columnKey, int width)
        {
            StringBuilder builder = new StringBuilder();
            // AppendFormat fills the single placeholder, for example "Rjct" gives
            // "Column.Rjct.Width".
            builder.AppendFormat(SettingName.Column_Width, columnKey);
            UIConfiguration.SetUserValue(GroupName, CalSectionName, builder.ToString(), width);
        }

        public static int GetColumnWidth(string columnKey)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(SettingName.Column_Width, columnKey);
            // A stored width wins; otherwise the per-column default below applies, so an unsaved
            // "Rjct" column reads back as 38.
            return UIConfiguration.GetUserValue(GroupName, CalSectionName, builder.ToString(), GetDefaultColWidth(columnKey));
        }

        private static int GetDefaultColWidth(string columnKey)
        {
            // Maps known column keys to default widths and gives every other key 84. Wrapper keys
            // share the width of their base column, for example "LevelNameWrapper" and "LevelName"
            // both get 42. Matching is case-sensitive.
            return (columnKey == "LevelID") ? 64 :
                (columnKey == "CalculatedConc") ? 75 :
                (columnKey == "DetectorMode") ? 30 :
                (columnKey == "LevelConcentration" || columnKey == "LevelConcentrationWrapper") ? 53 :
                (columnKey == "LevelName" || columnKey == "LevelNameWrapper") ? 42 :
                (columnKey == "LevelResponse") ? 76 :
                (columnKey == "LevelResponseFactor" || columnKey == "ResponseFactorWrapper") ? 62 :
                (columnKey == "LevelRSD") ? 71 :
                (columnKey == "Rjct") ? 38 : 84;
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static bool CurveFitInfo
        {
            get
            {
                bool defaultCurveFitInfo = true;
                return UIConfiguration.GetUserValue(GroupName, CalSectionName,
                    SettingName.CurveFitInfo, defaultCurveFitInfo);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName,
                    SettingName.CurveFitInfo, value);
            }
        }

        public static String CalCurveMode
        {
            get
            {
                AppConfiguration conf = AppConfiguration.GetUserConfiguration();
                String val = conf == null ? String.Empty : conf.GetString(GroupName, CalSectionName, SettingName.CalCurveMode);
                // An unset or empty value, or a missing configuration, yields "Conc", so callers
                // always get a non-empty string.
                return !String.IsNullOrEmpty(val) ? val : "Conc";
            }
            set
            {
                AppConfiguration conf = AppConfiguration.GetUserConfiguration();
                // With no user configuration the write is silently dropped.
                if (conf != null)
                {
                    conf.SetString(GroupName, CalSectionName, SettingName.CalCurveMode, value);
                }
            }
        }
        #region
        /// <summary>
        /// Each summary export flag below has its own key and defaults to true, except
        /// ExportSummaryC, which defaults to false.
        /// </summary>
        public static Boolean ExportSummaryR
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryR, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryR, value);
            }
        }

        public static Boolean ExportSummaryA
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryA, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryA, value);
            }
        }

        public static Boolean ExportSummaryB
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryB, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryB, value);
            }
        }

        /// <summary>
        /// The only export summary flag whose default is false.
        /// </summary>
        public static Boolean ExportSummaryC
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryC, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryC, value);
            }
        }

        public static Boolean ExportSummaryDL
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryDL, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryDL, value);
            }
        }

        public static Boolean ExportSummaryBEC
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryBEC, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryBEC, value);
            }
        }
        
        public static Boolean ExportSummaryUnit
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryUnit, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.ExportSummaryUnit, value);
            }
        }

        /// <summary>
        /// Defaults to 2 when nothing is stored; no range check is applied here, so zero or
        /// negative values are returned as stored.
        /// </summary>
        public static Int32 PrintCalInfoDrawCountPerPage
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.PrintCalInfoDrawCountPerPage, 2);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.PrintCalInfoDrawCountPerPage, value);
            }
        }

        /// <summary>
        /// Defaults to true.
        /// </summary>
        public static Boolean PrintCalInfoHeader
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, CalSectionName, SettingName.PrintCalInfoHeader, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, CalSectionName, SettingName.PrintCalInfoHeader, value);
            }
        }

        #endregion

        /// <summary>
        /// Unlike the visible-column methods, the relation name is passed as is, without the
        /// "CalibrationGrid." prefix.
        /// </summary>
        public static string GetColumnCaption(String relation, String column)
        {
            return GridConfiguration.GetColumnCaption(CalSectionName, relation, column);
        }
    }
}
