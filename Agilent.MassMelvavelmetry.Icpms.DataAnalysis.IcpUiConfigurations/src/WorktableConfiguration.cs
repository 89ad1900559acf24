/*
 * Static settings for the worktable grids and their SQ and IR variants, stored in the user or
 * local application configuration under the "UI" group and the WorktablePane section. Simple
 * properties read a value with a fixed default and write it back. The visible-column helpers build
 * a dotted key from the view flags, the relation name and sometimes an analysis mode, then hand it
 * to the inherited GetVisibleColumns or SetVisibleColumns. The column-filter queries parse
 * embedded XML resources, keep the parsed documents behind static weak references, and answer each
 * question with an XPath lookup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Drawing;

using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Provides the access to accessing user-configurable settings associated 
    /// with columns in worktable.
    /// </summary>
    public class WorktableConfiguration : GridConfiguration
    {
        /// <summary>
        /// Base category text; the warning category below is built from it at compile time, so both
        /// always carry the same class name.
        /// </summary>
        private const string CatBase = "WorktableConfiguration";
        /// <summary>
        /// Trace category passed to Trace.WriteLineIf when an outlier caption cannot be found in
        /// the resources.
        /// </summary>
        private const string CatWarning = "[WARNING] " + CatBase;
        /// <summary>
        /// Group name passed as the first argument to every configuration read and write in this
        /// class, so every setting here lives in the same group.
        /// </summary>
        private const string GroupName = "UI";
        /// <summary>
        /// Section under which all settings in this class are stored, including the SQ and IR ones;
        /// they are kept apart only by their key prefixes, such as "SQ." and "IR.".
        /// </summary>
        public const string SectionName = "WorktablePane";
        /// <summary>
        /// Public section name for the SQ table. Every read and write in this class passes
        /// SectionName, not this constant.
        /// </summary>
        public const string SQSectionName = "SQTable";

        /// <summary>
        /// Holds the setting key names used inside the section. Most are used as they are, but the
        /// ones that contain {0} are composite format strings that need a value filled in, such as
        /// a column key or an analysis mode, before they become a key.
        /// </summary>
        private class SettingName
        {
            internal const string Column = "Column";
            internal const string Editable = "Editable";

            internal const string TableViewMode = "TableViewMode";
            internal const string SingleCompoundView = "SingleCompoundView";

            /// <summary>
            /// Visible-column prefixes. A complete key is prefix + "." + relation name; for
            /// example, a flat single-compound view of relation "Sample" is stored under
            /// "Flat.SingleCompound.Sample".
            /// </summary>
            internal const string VisibleColumnsPrefixFlatMultiCompounds = "Flat.MultiCompounds";
            internal const string VisibleColumnsPrefixFlatSingleCompound = "Flat.SingleCompound";
            internal const string VisibleColumnsPrefixNested = "Nested";

            internal const string FixSampleColumns = "FixSampleColumns";

            internal const string AutoReviewInterval = "AutoReviewInterval";
            internal const string OutlierBackColorHigh = "OutlierBackColorHigh";
            internal const string OutlierForeColorHigh = "OutlierForeColorHigh";
            internal const string OutlierBackColorLow = "OutlierBackColorLow";
            internal const string OutlierForeColorLow = "OutlierForeColorLow";
            internal const string OutlierBackColor = "OutlierBackColor";
            internal const string OutlierForeColor = "OutlierForeColor";
            internal const string OutlierEnabled = "OutlierEnabled";

            internal const string QuantErrorBackColor = "QuantErrorBackColor";
            internal const string QuantErrorForeColor = "QuantErrorForeColor";

            /// <summary>
            /// Prefixes for the simple concentration and simple count flat views. Only the
            /// overloads that take isSimpleConc or isSimpleCount select them.
            /// </summary>
            internal const string VisibleColumnsPrefixFlatSimpleConc = "Flat.SimpleConc";
            internal const string VisibleColumnsPrefixFlatSimpleCount = "Flat.SimpleCount";

            internal const string DisplayMode = "DisplayMode";
            internal const string AutoFitNumberFormat = "AutoFitNumberFormat";

            /// <summary>
            /// Format string for per-column widths; with column key "MZ" it yields
            /// "Column.MZ.Width".
            /// </summary>
            internal const string Column_Width = "Column.{0}.Width";

            internal const string QCFlagBackColor = "QCFlagBackColor";
            internal const string QCFlagForeColor = "QCFlagForeColor";

            // For Single Quant relation
            internal const string VisibleColumnsPrefixSQFlatMultiCompounds = "SQ.Flat.MultiCompounds";
            /// <summary>
            /// SQ views get their own "SQ." prefixed keys in the same section, so their column
            /// choices never overwrite those of the worktable views with the same relation name.
            /// </summary>
            internal const string VisibleColumnsPrefixSQFlatSingleCompound = "SQ.Flat.SingleCompound";
            internal const string VisibleColumnsPrefixSQFlatSimpleConc = "SQ.Flat.SimpleConc";
            internal const string VisibleColumnsPrefixSQFlatSimpleCount = "SQ.Flat.SimpleCount";
            internal const string VisibleColumnsPrefixSQNested = "SQ.Nested";

            /// <summary>
            /// View mode, display mode and fix-columns flags for the SQ result table, stored next
            /// to the worktable settings under an "SQ." prefix.
            /// </summary>
            internal const string SQTableViewMode = "SQ.TableViewMode";
            internal const string SQSingleCompoundView = "SQ.SingleCompoundView";
            internal const string SQDisplayMode = "SQ.DisplayMode";
            internal const string SQFixSampleColumns = "SQ.FixSampleColumns";
            /// <summary>
            /// The key string itself starts with "SQOutlier", not "SQ.", so it sits beside the
            /// general outlier colour keys in the section.
            /// </summary>
            internal const string OutlierDuplicateBackColor = "SQOutlierDuplicateBackColor";
            internal const string OutlierDuplicateForeColor = "SQOutlierDuplicateForeColor";

            /// <summary>
            /// Per-category FQ outlier colour keys. Each pair is read with a default taken from one
            /// of the priority colours declared at the end of the class.
            /// </summary>
            internal const string FQOutlierCurveFitRBackColor = "FQOutlierCurveFitRBackColor";
            internal const string FQOutlierCurveFitRForeColor = "FQOutlierCurveFitRForeColor";
            internal const string FQOutlierIstdRecoveryPercentBackColor = "FQOutlierIstdRecoveryPercentBackColor";
            internal const string FQOutlierIstdRecoveryPercentForeColor = "FQOutlierIstdRecoveryPercentForeColor";
            internal const string FQOutlierQCLevelBackColor = "FQOutlierQCLevelBackColor";
            internal const string FQOutlierQCLevelForeColor = "FQOutlierQCLevelForeColor";
            internal const string FQOutlierCountRSDBackColor = "FQOutlierCountRSDBackColor";
            internal const string FQOutlierCountRSDForeColor = "FQOutlierCountRSDForeColor";
            internal const string FQOutlierBlankConcCheckBackColor = "FQOutlierBlankConcCheckBackColor";
            internal const string FQOutlierBlankConcCheckForeColor = "FQOutlierBlankConcCheckForeColor";
            internal const string FQOutlierCalibConcBackColor = "FQOutlierCalibConcBackColor";
            internal const string FQOutlierCalibConcForeColor = "FQOutlierCalibConcForeColor";

            /// <summary>
            /// Per-category SQ outlier colour keys, handled the same way as the FQ ones and drawing
            /// on the same pool of priority defaults.
            /// </summary>
            internal const string SQOutlierBkgBackColor = "SQOutlierBkgBackColor";
            internal const string SQOutlierBkgForeColor = "SQOutlierBkgForeColor";
            internal const string SQOutlierIsotopeBackColor = "SQOutlierIsotopeBackColor";
            internal const string SQOutlierIsotopeForeColor = "SQOutlierIsotopeForeColor";
            internal const string SQOutlierOxideBackColor = "SQOutlierOxideBackColor";
            internal const string SQOutlierOxideForeColor = "SQOutlierOxideForeColor";
            internal const string SQOutlierHydrideBackColor = "SQOutlierHydrideBackColor";
            internal const string SQOutlierHydrideForeColor = "SQOutlierHydrideForeColor";
            internal const string SQOutlierDChargeBackColor = "SQOutlierDChargeBackColor";
            internal const string SQOutlierDChargeForeColor = "SQOutlierDChargeForeColor";
            internal const string SQOutlierDimerBackColor = "SQOutlierDimerBackColor";
            internal const string SQOutlierDimerForeColor = "SQOutlierDimerForeColor";
            internal const string SQOutlierArgideBackColor = "SQOutlierArgideBackColor";
            internal const string SQOutlierArgideForeColor = "SQOutlierArgideForeColor";

            /// <summary>
            /// Boolean flags that decide whether the FQ and SQ tables are grouped by calibration;
            /// both default to false.
            /// </summary>
            internal const string FQGroupByCalibration = "FQGroupByCalibration";
            internal const string SQGroupByCalibration = "SQGroupByCalibration";

            /// <summary>
            /// Key for a boolean report option that defaults to false.
            /// </summary>
            internal const string SpecifyProcessOrder = "SpecifyProcessOrder";

            /// <summary>
            /// Visible-column prefixes that carry an analysis mode; with mode "X" the simple
            /// concentration prefix becomes "Flat.X.SimpleConc". They are used only by the
            /// overloads that take an analysisMode argument.
            /// </summary>
            internal const string VisibleColumnsPrefixFlatAnalysisMultiCompounds = "Flat.{0}.MultiCompounds";
            internal const string VisibleColumnsPrefixFlatAnalysisSimpleConc = "Flat.{0}.SimpleConc";
            internal const string VisibleColumnsPrefixFlatAnalysisSimpleCount = "Flat.{0}.SimpleCount";
            internal const string VisibleColumnsPrefixNestedAnalysis = "Nested.{0}";

            /// <summary>
            /// Key for the compound sort type string, read and written through AppConfiguration,
            /// with no default.
            /// </summary>
            internal const string CompoundKeySortType = "CompoundKeySortType";

            /// <summary>
            /// IR table view mode and single-compound flag, stored under an "IR." prefix in the
            /// same section.
            /// </summary>
            internal const string IrTableViewMode = "IR.TableViewMode";
            internal const string IrSingleCompoundView = "IR.SingleCompoundView";

            /// <summary>
            /// IR visible-column prefixes. Only a simple flat view and a nested view take part in
            /// the IR get and set methods.
            /// </summary>
            internal const string VisibleColumnsPrefixIRFlatSimple = "IR.Flat.Simple";
            internal const string VisibleColumnsPrefixIRFlatSingleCompound = "IR.Flat.SingleCompound";
            internal const string VisibleColumnsPrefixIRNested = "IR.Nested";
            internal const string IrDisplayMode = "IR.DisplayMode";
            internal const string IrFixSampleColumns = "IR.FixSampleColumns";

            /// <summary>
            /// Key for the flag that shows or hides the IR Reject column; it is read with a default
            /// of true.
            /// </summary>
            internal const string ShowIRRejectColumn = "ShowIRRejectColumn";
        }

        /// <summary>
        /// Cache of the parsed FQ analysis filter document. It is a weak reference, so the garbage
        /// collector may free the XML, and the next query then parses the resource again.
        /// </summary>
        private static WeakReference s_AnalysisFilteredDocumentRef = null;

        #region For Single Quant worktable filters
        /// <summary>
        /// Weak cache of the parsed SQ analysis filter document, refilled on demand the same way.
        /// </summary>
        private static WeakReference s_SQAnalysisFilterDocRef = null;
        #endregion

        #region For IR Worktable

        /// <summary>
        /// Weak cache of the parsed IR analysis filter document.
        /// </summary>
        private static WeakReference s_IRAnalysisFilterDocRef= null;

        #endregion
        #region Information Relationship config

        /// <summary>
        /// Weak caches of the parsed added-column documents. Each one is shared by two methods: the
        /// added-column check and the display-mode category check for the same table kind.
        /// Whichever runs first fills it.
        /// </summary>
        private static WeakReference s_FQAddColumnsDocRef = null;
        private static WeakReference s_SQAddColumnsDocRef = null;
        private static WeakReference s_IRAddColumnsDocRef = null;
        #endregion

        #region Public static members

        #region Table View Mode

        /// <summary>
        /// Gets or sets the value that defined for showing data in "All" or
        /// "Detail" table view.
        /// </summary>
        public static string TableViewMode
        {
            get
            {
                // A fresh configuration object is fetched on every access. When none is available
                // the getter returns null instead of throwing, so callers must handle a null mode.
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                // The stored string comes back unchanged; this class checks nothing against a list
                // of known modes.
                return config.GetString(GroupName, SectionName, SettingName.TableViewMode);
            }
            set
            {
                // When no user configuration is available the setter does nothing, so a later read
                // can return null or an older value.
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, SectionName, SettingName.TableViewMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that defined for data display mode in worktable.
        /// </summary>
        public static string DisplayMode
        {
            get
            {
                // Same null handling as TableViewMode: null when no user configuration exists,
                // otherwise the stored string, which may also be missing.
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                return config.GetString(GroupName, SectionName, SettingName.DisplayMode);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, SectionName, SettingName.DisplayMode, value);
            }
        }
        #endregion

        #region SelectedRow's View Mode
        /// <summary>
        /// Gets or sets the value that defines for displaying data in single compound
        /// mode.
        /// </summary>
        public static bool SingleCompoundView
        {
            get
            {
                // UIConfiguration.GetUserValue takes a default; false here means a user who has
                // never toggled the view starts in multi-compound mode.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SingleCompoundView, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SingleCompoundView, value);
            }
        }
        #endregion

        #region Visible Columns

        /// <summary>
        /// Gets the user-configured visible columns for specified data view.
        /// </summary>
        /// <param name="relationName">The display name of data relation.</param>
        /// <param name="isFlatMode">Specifies the data view is Flat or not.</param>
        /// <param name="isSingleCompound">Specifies the data view is in Single
        /// Compound or Multiple Compounds mode.</param>
        /// <param name="defaultValues">The default attributes of columns.</param>
        /// <returns>The user-configured visible columns, returns <c>null</c> if there
        /// is no configured value or no default values.</returns>
        public static string[] GetVisibleColumns(
            string relationName,
            bool isFlatMode,
            bool isSingleCompound,
            string[] defaultValues)
        {
            // Builds the key from the view flags: flat views pick SingleCompound or
            // MultiCompounds, and non-flat views use Nested whatever isSingleCompound is. For
            // example, flat + single compound + relation "Sample" gives
            // "Flat.SingleCompound.Sample".
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
                settingName.Append(isSingleCompound ?
                    SettingName.VisibleColumnsPrefixFlatSingleCompound :
                    SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            else
                settingName.Append(SettingName.VisibleColumnsPrefixNested);

            // The dot separates the view prefix from the relation name. The matching setter adds
            // the same separator, so a list written there is read back here.
            settingName.Append('.');
            settingName.Append(relationName);

            // The composed key goes to the inherited GetVisibleColumns together with SectionName,
            // so lookup and default handling stay in the base class.
            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);
        }
        /// <summary>
        /// Variant with a simple concentration flag. Flat views choose MultiCompounds when
        /// isMultiCompounds is set, otherwise SimpleConc when isSimpleConc is set, and otherwise
        /// MultiCompounds again, so a flat view with both flags false shares its key with the
        /// multi-compound view.
        /// </summary>
        public static string[] GetVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, string[] defaultValues)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                // The branches are checked in order, so isMultiCompounds wins when both flags are
                // true. AppendFormat is given a constant with no placeholders, so it appends the
                // prefix unchanged.
                if (isMultiCompounds)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
                else if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatSimpleConc);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixNested);

            settingName.Append('.');
            settingName.Append(relationName);

            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);

        }

        /// <summary>
        /// Adds a simple count branch to the chain above. Priority order is MultiCompounds, then
        /// SimpleConc, then SimpleCount, with MultiCompounds as the fallback. For example, flat +
        /// isSimpleCount only + relation "Sample" gives "Flat.SimpleCount.Sample".
        /// </summary>
        public static string[] GetVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, bool isSimpleCount, string[] defaultValues)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                // Same precedence as the setter with the same flags, so both resolve the same key
                // for any combination of flags.
                if (isMultiCompounds)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
                else if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatSimpleConc);
                else if (isSimpleCount)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatSimpleCount);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixNested);

            settingName.Append('.');
            settingName.Append(relationName);

            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);
        }

        /// <summary>
        /// Analysis-mode variant: the mode is placed inside the prefix. For example, flat + simple
        /// concentration + mode "X" + relation "Sample" gives "Flat.X.SimpleConc.Sample", and a
        /// nested view gives "Nested.X.Sample".
        /// </summary>
        public static string[] GetVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, bool isSimpleCount, string analysisMode, string[] defaultValues)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                // When none of the three flags is set, the final branch ignores the analysisMode
                // argument and formats the MultiCompounds prefix with AnalysisMode.Normal's name.
                // Every mode therefore falls back to the Normal multi-compound key.
                if (isMultiCompounds)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisMultiCompounds, analysisMode);
                else if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisSimpleConc, analysisMode);
                else if (isSimpleCount)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisSimpleCount, analysisMode);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisMultiCompounds, AnalysisMode.Normal.ToString());
            }
            else
                settingName.AppendFormat(SettingName.VisibleColumnsPrefixNestedAnalysis, analysisMode);

            // The relation name is added last, after the formatted prefix, exactly as in the
            // matching setter.
            settingName.Append('.');
            settingName.Append(relationName);

            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);
        }

        /// <summary>
        /// Sets the user-configured value that defines the names of visible
        /// columns for specified data view.
        /// </summary>
        /// <param name="relationName">The encoded name of data relation.</param>
        /// <param name="isFlatMode">Specifies the data view is Flat or not.</param>
        /// <param name="isSingleCompound">Specifies the data view is in Single
        /// Compound or Multiple Compounds mode.</param>
        /// <param name="columnNames">A list of column names to be visible.</param>
        public static void SetVisibleColumns(
            string relationName,
            bool isFlatMode,
            bool isSingleCompound,
            IEnumerable<string> columnNames)
        {
            // Mirror of the first getter overload. The key built here must match the one that
            // getter builds, or saved columns would not be found when read back.
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
                settingName.Append(isSingleCompound ?
                    SettingName.VisibleColumnsPrefixFlatSingleCompound :
                    SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            else
                settingName.Append(SettingName.VisibleColumnsPrefixNested);

            settingName.Append('.');
            settingName.Append(relationName);

            // The inherited SetVisibleColumns stores the column list under the composed key in
            // SectionName.
            SetVisibleColumns(SectionName, settingName.ToString(), columnNames);
        }

        /// <summary>
        /// Mirror of the simple concentration getter. It uses the same flag precedence and the same
        /// MultiCompounds fallback when neither flag is set.
        /// </summary>
        public static void SetVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, IEnumerable<string> columnNames)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                if (isMultiCompounds)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
                else if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatSimpleConc);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixNested);

            settingName.Append('.');
            settingName.Append(relationName);

            SetVisibleColumns(SectionName, settingName.ToString(), columnNames);

        }

        /// <summary>
        /// Mirror of the simple count getter. For example, flat + isSimpleConc + isSimpleCount
        /// writes "Flat.SimpleConc.&lt;relation&gt;", because SimpleConc is tested first.
        /// </summary>
        public static void SetVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, bool isSimpleCount, IEnumerable<string> columnNames)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                if (isMultiCompounds)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
                else if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatSimpleConc);
                else if (isSimpleCount)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatSimpleCount);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatMultiCompounds);
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixNested);

            settingName.Append('.');
            settingName.Append(relationName);

            SetVisibleColumns(SectionName, settingName.ToString(), columnNames);
        }

        /// <summary>
        /// Mirror of the analysis-mode getter, including the fallback to AnalysisMode.Normal when
        /// no view flag is set, so a value saved in that case is stored under the Normal key.
        /// </summary>
        public static void SetVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, bool isSimpleCount, string analysisMode, IEnumerable<string> columnNames)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                if (isMultiCompounds)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisMultiCompounds, analysisMode);
                else if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisSimpleConc, analysisMode);
                else if (isSimpleCount)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisSimpleCount, analysisMode);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixFlatAnalysisMultiCompounds, AnalysisMode.Normal.ToString());
            }
            else
                settingName.AppendFormat(SettingName.VisibleColumnsPrefixNestedAnalysis, analysisMode);

            settingName.Append('.');
            settingName.Append(relationName);

            SetVisibleColumns(SectionName, settingName.ToString(), columnNames);
        }
        #endregion

        #region Single Quant worktable

        /// <summary>
        /// Gets or sets the value that defined for showing "Detail" table view in quant result.
        /// </summary>
        public static string SQTableViewMode
        {
            get
            {
                // Same pattern as TableViewMode: null without a user configuration, otherwise the
                // stored string under the "SQ." key.
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                return config.GetString(GroupName, SectionName, SettingName.SQTableViewMode);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, SectionName, SettingName.SQTableViewMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that defined for data display mode in quant result.
        /// </summary>
        public static string SQDisplayMode
        {
            get
            {
                // SQ display mode string, read and written the same way as the worktable display
                // mode but under its own key.
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                return config.GetString(GroupName, SectionName, SettingName.SQDisplayMode);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, SectionName, SettingName.SQDisplayMode, value);
            }
        }
 
        /// <summary>
        /// Gets or sets the value that defines for displaying data in single element
        /// mode in quant result.
        /// </summary>
        public static bool SQSingleCompoundView
        {
            get
            {
                // Defaults to false, the same as the worktable flag, but it is stored separately,
                // so the two tables can differ.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQSingleCompoundView, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQSingleCompoundView, value);
            }
        }

        /// <summary>
        /// Gets the user-configured visible columns for quant result data view.
        /// </summary>
        /// <param name="relationName">The display name of data relation.</param>
        /// <param name="isFlatMode">Specifies the data view is Flat or not.</param>
        /// <param name="isSingleCompound">Specifies the data view is in Single
        /// Compound or Multiple Compounds mode.</param>
        /// <param name="defaultValues">The default attributes of columns.</param>
        /// <returns>The user-configured visible columns, returns <c>null</c> if there
        /// is no configured value or no default values.</returns>
        public static string[] GetSQVisibleColumns(
            string relationName,
            bool isFlatMode,
            bool isSingleCompound,
            string[] defaultValues)
        {
            // Flat views use the SQ-prefixed single or multi-compound keys. Non-flat views use the
            // Nested prefix, so here a nested view is read from "Nested.<relation>".
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
                settingName.Append(isSingleCompound ? SettingName.VisibleColumnsPrefixSQFlatSingleCompound : SettingName.VisibleColumnsPrefixSQFlatMultiCompounds);
            else
                settingName.Append(SettingName.VisibleColumnsPrefixNested);

            settingName.Append('.');
            settingName.Append(relationName);

            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);
        }

        /// <summary>
        /// SQ variant with simple views. The isMultiCompounds argument is never tested: flat views
        /// pick SimpleConc, then SimpleCount, and otherwise MultiCompounds. Non-flat views use
        /// "SQ.Nested". For example, flat + simple count + relation "Sample" gives
        /// "SQ.Flat.SimpleCount.Sample".
        /// </summary>
        public static string[] GetSQVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, bool isSimpleCount, string[] defaultValues)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                // Because isMultiCompounds is not checked, passing it as true with isSimpleConc
                // also true still selects the SimpleConc key.
                if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixSQFlatSimpleConc);
                else if (isSimpleCount)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixSQFlatSimpleCount);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixSQFlatMultiCompounds);
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixSQNested);

            settingName.Append('.');
            settingName.Append(relationName);

            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);
        }

        /// <summary>
        /// Writes with exactly the same rules as the six-argument SQ getter, so a list saved here
        /// is read back by that overload.
        /// </summary>
        public static void SetSQVisibleColumns(string relationName, bool isFlatMode, bool isMultiCompounds, bool isSimpleConc, bool isSimpleCount, IEnumerable<string> columnNames)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                // Same order as the getter: SimpleConc first, then SimpleCount, then the
                // MultiCompounds fallback. isMultiCompounds is ignored here as well.
                if (isSimpleConc)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixSQFlatSimpleConc);
                else if (isSimpleCount)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixSQFlatSimpleCount);
                else
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixSQFlatMultiCompounds);
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixSQNested);

            settingName.Append('.');
            settingName.Append(relationName);

            SetVisibleColumns(SectionName, settingName.ToString(), columnNames);
        }

        /// <summary>
        /// Gets or sets the value that defines for fixing sample columns in worktable.
        /// </summary>
        public static bool FixSampleColumns
        {
            get
            {
                // Defaults to true, so sample columns start fixed until the user turns this off.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FixSampleColumns, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FixSampleColumns, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that defines for fixing sample columns in quant result.
        /// </summary>
        public static bool SQFixSampleColumns
        {
            get
            {
                // Separate SQ flag that also defaults to true.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQFixSampleColumns, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQFixSampleColumns, value);
            }
        }

        #endregion

        #region Automation

        /// <summary>
        /// Gets or sets the value that the auto repeat interval.
        /// </summary>
        public static int AutoReviewInterval
        {
            get
            {
                // Returns 1500 until the user stores a value; nothing here checks the range, so
                // zero or a negative number is handed to callers unchanged.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AutoReviewInterval, 1500);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AutoReviewInterval, value);
            }
        }
        #endregion

        #region NumberFormat

        /// <summary>
        /// Gets or sets the value that defines the column width is auto fit data with/without the
        /// set number format.
        /// </summary>
        public static bool AutoFitNumberFormat
        {
            get
            {
                // Defaults to true; the stored flag is returned as it is.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AutoFitNumberFormat, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AutoFitNumberFormat, value);
            }
        }
        #endregion

        #region  Outliers Configuration

        #region Bias direction

        /// <summary>
        /// <para>Gets or sets the outlier back color for outliers detected</para>
        /// <para>in High Bias Direction</para>
        /// </summary>
        public static Color OutlierBackColorHigh
        {
            get
            {
                // High-bias outliers default to a Red background with White text, and low-bias
                // ones to Blue with White. Each colour has its own key, so changing one does not
                // change the others.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierBackColorHigh, Color.Red);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierBackColorHigh, value);
            }
        }

        /// <summary>
        /// <para>Gets or sets the outlier fore color for outliers detected</para>
        /// <para>in High Bias Direction</para>
        /// </summary>
        public static Color OutlierForeColorHigh
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierForeColorHigh, Color.White);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierForeColorHigh, value);
            }
        }

        /// <summary>
        /// <para>Gets or sets the outlier back color for outliers detected</para>
        /// <para>in Low Bias Direction</para>
        /// </summary>
        public static Color OutlierBackColorLow
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierBackColorLow, Color.Blue);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierBackColorLow, value);
            }
        }

        /// <summary>
        /// <para>Gets or sets the outlier fore color for outliers detected</para>
        /// <para>in Low Bias Direction</para>
        /// </summary>
        public static Color OutlierForeColorLow
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierForeColorLow, Color.White);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierForeColorLow, value);
            }
        }

        #endregion

        #region General outlier colors

        /// <summary>
        /// Gets or sets the outlier back color.
        /// </summary>
        public static Color OutlierBackColor
        {
            get
            {
                // General outlier colours default to Orange with Black text.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierBackColor, Color.Orange);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the outlier fore color.
        /// </summary>
        public static Color OutlierForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierForeColor, Color.Black);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierForeColor, value);
            }
        }

        #endregion

        #region for SQ duplicate outliers

        /// <summary>
        /// Gets or sets the SQ Quant duplicate outlier back color.
        /// </summary>
        public static Color OutlierDuplicateBackColor
        {
            get
            {
                // Colours for SQ duplicate outliers, defaulting to Yellow with Black text.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierDuplicateBackColor, Color.Yellow);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierDuplicateBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the SQ Quant duplicate outlier fore color.
        /// </summary>
        public static Color OutlierDuplicateForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.OutlierDuplicateForeColor, Color.Black);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.OutlierDuplicateForeColor, value);
            }
        }

        #endregion

        #region for FQ

        /// <summary>
        /// Gets or sets the FQ Quant curve fit outlier back color.
        /// </summary>
        public static Color FQOutlierCurveFitRBackColor
        {
            get
            {
                // The FQ defaults come from the shared priority colours at the end of the class:
                // CurveFitR uses priority 1, IstdRecoveryPercent 2, QCLevel 3, CountRSD 4,
                // BlankConcCheck 5 and CalibConc 6. Those fields are static initializers, so they
                // are set before any getter can read them.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierCurveFitRBackColor, s_BackOutlierPriority1);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierCurveFitRBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant curve fit outlier fore color.
        /// </summary>
        public static Color FQOutlierCurveFitRForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierCurveFitRForeColor, s_ForeOutlierPriority1);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierCurveFitRForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant ISTD recovery percent outlier back color.
        /// </summary>
        public static Color FQOutlierIstdRecoveryPercentBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierIstdRecoveryPercentBackColor, s_BackOutlierPriority2);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierIstdRecoveryPercentBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant ISTD recovery percent outlier fore color.
        /// </summary>
        public static Color FQOutlierIstdRecoveryPercentForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierIstdRecoveryPercentForeColor, s_ForeOutlierPriority2);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierIstdRecoveryPercentForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant QC level outlier back color.
        /// </summary>
        public static Color FQOutlierQCLevelBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierQCLevelBackColor, s_BackOutlierPriority3);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierQCLevelBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant QC level outlier fore color.
        /// </summary>
        public static Color FQOutlierQCLevelForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierQCLevelForeColor, s_ForeOutlierPriority3);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierQCLevelForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant raw count or CPS RSD outlier back color.
        /// </summary>
        public static Color FQOutlierCountRSDBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierCountRSDBackColor, s_BackOutlierPriority4);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierCountRSDBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant raw count or CPS RSD outlier fore color.
        /// </summary>
        public static Color FQOutlierCountRSDForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierCountRSDForeColor, s_ForeOutlierPriority4);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierCountRSDForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant blank conc outlier back color.
        /// </summary>
        public static Color FQOutlierBlankConcCheckBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierBlankConcCheckBackColor, s_BackOutlierPriority5);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierBlankConcCheckBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant blank conc outlier fore color.
        /// </summary>
        public static Color FQOutlierBlankConcCheckForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierBlankConcCheckForeColor, s_ForeOutlierPriority5);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierBlankConcCheckForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant calib conc outlier back color.
        /// </summary>
        public static Color FQOutlierCalibConcBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierCalibConcBackColor, s_BackOutlierPriority6);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierCalibConcBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the FQ Quant calib conc outlier fore color.
        /// </summary>
        public static Color FQOutlierCalibConcForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQOutlierCalibConcForeColor, s_ForeOutlierPriority6);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQOutlierCalibConcForeColor, value);
            }
        }

        #endregion

        #region for SQ

        /// <summary>
        /// Gets or sets the Single Quant bkg outlier back color.
        /// </summary>
        public static Color SQOutlierBkgBackColor
        {
            get
            {
                // The SQ defaults share the same priority pool: Bkg 1, Oxide 2, DCharge 3, Hydride
                // 4, Dimer 5, Argide 6 and Isotope 7. Changing a priority field therefore changes
                // the default for both an FQ and an SQ category, unless a user value is stored.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierBkgBackColor, s_BackOutlierPriority1);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierBkgBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant bkg outlier fore color.
        /// </summary>
        public static Color SQOutlierBkgForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierBkgForeColor, s_ForeOutlierPriority1);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierBkgForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant isotope outlier back color.
        /// </summary>
        public static Color SQOutlierIsotopeBackColor
        {
            get
            {
                // Isotope is the only category that uses the priority 7 pair.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierIsotopeBackColor, s_BackOutlierPriority7);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierIsotopeBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant isotope outlier fore color.
        /// </summary>
        public static Color SQOutlierIsotopeForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierIsotopeForeColor, s_ForeOutlierPriority7);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierIsotopeForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant oxide outlier back color.
        /// </summary>
        public static Color SQOutlierOxideBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierOxideBackColor, s_BackOutlierPriority2);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierOxideBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant oxide outlier fore color.
        /// </summary>
        public static Color SQOutlierOxideForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierOxideForeColor, s_ForeOutlierPriority2);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierOxideForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant D charge outlier back color.
        /// </summary>
        public static Color SQOutlierDChargeBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierDChargeBackColor, s_BackOutlierPriority3);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierDChargeBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant D charge outlier fore color.
        /// </summary>
        public static Color SQOutlierDChargeForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierDChargeForeColor, s_ForeOutlierPriority3);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierDChargeForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant hydride outlier back color.
        /// </summary>
        public static Color SQOutlierHydrideBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierHydrideBackColor, s_BackOutlierPriority4);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierHydrideBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant hydride outlier fore color.
        /// </summary>
        public static Color SQOutlierHydrideForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierHydrideForeColor, s_ForeOutlierPriority4);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierHydrideForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant dimer outlier back color.
        /// </summary>
        public static Color SQOutlierDimerBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierDimerBackColor, s_BackOutlierPriority5);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierDimerBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant dimer outlier fore color.
        /// </summary>
        public static Color SQOutlierDimerForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierDimerForeColor, s_ForeOutlierPriority5);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierDimerForeColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant argide outlier back color.
        /// </summary>
        public static Color SQOutlierArgideBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierArgideBackColor, s_BackOutlierPriority6);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierArgideBackColor, value);
            }
        }

        /// <summary>
        /// Gets or sets the Single Quant argide outlier fore color.
        /// </summary>
        public static Color SQOutlierArgideForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQOutlierArgideForeColor, s_ForeOutlierPriority6);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQOutlierArgideForeColor, value);
            }
        }

        #endregion

        #region QC Message Flag
        /// <summary>
        /// The QC flag colours default to Red with White text, the same as the high-bias outlier
        /// defaults, but they are stored under their own keys.
        /// </summary>
        public static Color QCFlagBackColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QCFlagBackColor, Color.Red);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QCFlagBackColor, value);
            }
        }

        public static Color QCFlagForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QCFlagForeColor, Color.White);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QCFlagForeColor, value);
            }
        }

        #endregion

        #region Quantitative error

        public static Color QuantErrorBackColor
        {
            get
            {
                // The default background is built from explicit ARGB values with alpha 255, so it
                // is fully opaque.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QuantErrorBackColor, Color.FromArgb(255, 255, 192, 164));
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QuantErrorBackColor, value);
            }
        }

        public static Color QuantErrorForeColor
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QuantErrorForeColor, Color.Black);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QuantErrorForeColor, value);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Gets the capation of specified column in specified relation.
        /// </summary>
        /// <param name="relationName">The encoded name of data relation.</param>
        /// <param name="columnName">The name of column.</param>
        /// <returns>The column caption.</returns>
        public static string GetColumnCaption(string relationName, string columnName)
        {
            // Passes SectionName to the base class lookup, so captions are found in the worktable
            // section.
            return GridConfiguration.GetColumnCaption(SectionName, relationName, columnName);
        }

        /// <summary>
        /// Gets the tooltip text of specified column in specified relation.
        /// </summary>
        /// <param name="relationName">The encoded name of data relation.</param>
        /// <param name="columnName">The name of column.</param>
        /// <returns>The column tooltip text.</returns>
        public static string GetColumnTooltipText(string relationName, string columnName)
        {
            return GridConfiguration.GetColumnTooltipText(SectionName, relationName, columnName);
        }

        /// <summary>
        /// Gets value indicating the specified column in specified relation
        /// is editable.
        /// </summary>
        /// <param name="relationName">The encoded name of data relation.</param>
        /// <param name="columnName">The name of column.</param>
        /// <returns>Value indicating the specified column in specified relation
        /// is editable.</returns>
        public static bool IsColumnEditable(string relationName, string columnName)
        {
            // Editability is read from the local configuration, not the user one, so users cannot
            // change it through the user settings this class writes. With no local configuration
            // every column reports not editable.
            AppConfiguration config = AppConfiguration.GetLocalConfiguration();
            if (config == null)
                return false;

            StringBuilder settingName = new StringBuilder();
            // The relation-specific key is tried first; with relation "Sample" and column "Name"
            // it is "Column.Sample.Name.Editable".
            settingName.AppendFormat("{0}.{1}.{2}.{3}", SettingName.Column, relationName, columnName, SettingName.Editable);

            string editable = config.GetString(GroupName, SectionName, settingName.ToString());
            // Only a null result falls through to the key without the relation,
            // "Column.Name.Editable". An empty string from the first key does not fall back and
            // makes the column read-only.
            if (editable == null)
            {
                settingName = new StringBuilder();
                settingName.AppendFormat("{0}.{1}.{2}", SettingName.Column, columnName, SettingName.Editable);

                editable = config.GetString(GroupName, SectionName, settingName.ToString());
            }
            // Plain ordinal string equality, so only the exact lower-case "true" makes the column
            // editable; "True", null or any other text returns false.
            return "true" == editable;
        }

        /// <summary>
        /// Gets or sets the String sort type for Compound
        /// </summary>
        public static string CompoundKeySortType
        {
            // Stored as free text with no default: null when there is no user configuration or no
            // stored value.
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                return config.GetString(GroupName, SectionName, SettingName.CompoundKeySortType);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, SectionName, SettingName.CompoundKeySortType, value);
            }
        }

        /// <summary>
        /// Gets the caption to display for specified type of outlier.
        /// </summary>
        /// <param name="outlierColumns">The name of the outlier category of enum type
        /// <see cref="OutlierColumns"/>.</param>
        /// <returns>The caption defined in resource strings for specified
        /// type of outlier.</returns>
        public static string GetOutlierCaption(string outlierColumns)
        {
            // Looks up a resource named "Caption_OutlierCategory_" followed by the category name,
            // so category "BKG" reads "Caption_OutlierCategory_BKG". ResourceManager.GetString
            // returns null when there is no such resource.
            string caption = string.Empty;
            caption = Properties.Resources.ResourceManager.GetString(
                string.Format("Caption_OutlierCategory_{0}", outlierColumns));
            // A missing or empty caption is only traced as a warning, when ts.TraceWarning allows
            // it, under the CatWarning category; the call never throws because of a missing
            // caption.
            if (string.IsNullOrEmpty(caption))
            {
                Trace.WriteLineIf(
                    ts.TraceWarning,
                    "Caption for outlier category: " + outlierColumns + " not found.",
                    CatWarning);
            }

            // The result can be null or empty, so callers must be ready to show no caption.
            return caption;
        }

        /// <summary>
        /// Gets value indicating whether outlier detected with specified
        /// category is enabled.
        /// </summary>
        /// <param name="name">The name of the outlier category of enum type
        /// <see cref="OutlierColumns"/>.</param>
        /// <returns>Value indicating whether outlier detected
        /// with specified category is enabled.</returns>
        public static bool GetOutlierEnabled(string name)
        {
            // The key is "OutlierEnabled." plus the category name, for example
            // "OutlierEnabled.CountRSD". The setter below builds the same format.
            StringBuilder settingName = new StringBuilder();
            settingName.AppendFormat("{0}.{1}", SettingName.OutlierEnabled, name);
            // Every category is enabled by default unless it is one of the cases below.
            bool isQCEffective = true;

            // IstdRecoveryPercent and QCConc start disabled. The comparison uses the enum member
            // names, so name must match them exactly, including case.
            if (name == OutlierColumns.IstdRecoveryPercent.ToString() || name == OutlierColumns.QCConc.ToString())
            {
                isQCEffective = false; // Disabled by default
            }

            // NAComp also starts disabled. A stored user value still overrides any of these
            // defaults.
            if (name == OutlierColumns.NAComp.ToString())
            {
                isQCEffective = false;
            }

            // The computed default applies only when the user has no stored value for this key.
            return UIConfiguration.GetUserValue(GroupName, SectionName, settingName.ToString(), isQCEffective);
        }

        /// <summary>
        /// Sets value indicating whether outlier detected with specified
        /// category is enabled.
        /// </summary>
        /// <param name="name">The name of the outlier category of enum type
        /// <see cref="OutlierColumns"/>.</param>
        /// <param name="enabled">value indicating whether outlier detected
        /// with specified category is enabled.</param>
        public static void SetOutlierEnabled(string name, bool enabled)
        {
            // Writes under the same "OutlierEnabled.<name>" key that GetOutlierEnabled reads, so
            // the name strings passed to the two methods must match.
            StringBuilder settingName = new StringBuilder();
            settingName.AppendFormat("{0}.{1}", SettingName.OutlierEnabled, name);

            UIConfiguration.SetUserValue(GroupName, SectionName, settingName.ToString(), enabled);
        }

        /// <summary>
        /// Gets the ID for the specified category of outlier.
        /// </summary>
        /// <param name="category">The outlier column category of enum type
        ///  <see cref="OutlierColumns"/>.</param>
        /// <returns>The ID for the specified category of outlier, returns
        /// -1 if the outlier column category is not found.</returns>
        public static short GetOutlierID(OutlierColumns category)
        {
            // Maps the eight SQ-style categories to the IDs 0 to 7, in the order BKG, ISOTOPE,
            // OXIDE, DCHARGE, HYDRIDE, DIMER, ARGIDE, ISTDWash.
            switch (category)
            {
                case OutlierColumns.BKG:
                    return (0);
                case OutlierColumns.ISOTOPE:
                    return (1);
                case OutlierColumns.OXIDE:
                    return (2);
                case OutlierColumns.DCHARGE:
                    return (3);
                case OutlierColumns.HYDRIDE:
                    return (4);
                case OutlierColumns.DIMER:
                    return (5);
                case OutlierColumns.ARGIDE:
                    return (6);
                case OutlierColumns.ISTDWash:
                    return (7);

                // Any other category, including all those IsFQOutlier accepts, returns -1, so a
                // caller can tell an unmapped category from a valid ID.
                default: //not found
                    return (-1);
            }
        }

        /// <summary>
        /// Returns ture if this is one of the outlier columns
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public static bool IsFQOutlier(OutlierColumns category)
        {
            // These categories are the ones GetOutlierEnabled and the FQ colour settings
            // deal with. Every other category, including the ones with IDs in GetOutlierID,
            // returns false.
            switch (category)
            {
                case OutlierColumns.QCConc:
                case OutlierColumns.NAComp:
                case OutlierColumns.CurveFitR:
                case OutlierColumns.IstdRecoveryPercent:
                case OutlierColumns.QCLevel1:
                case OutlierColumns.QCLevel2:
                case OutlierColumns.QCLevel3:
                case OutlierColumns.CountRSD:
                case OutlierColumns.BlankConcCheck:
                case OutlierColumns.CalibConc:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sets the user-configured value of width for specified column.
        /// </summary>
        /// <param name="column">The data column.</param>
        public static void SetColumnWidth(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            // The key is the column's property descriptor name, not its grid key, and
            // GetColumnWidth must be called with that same name to read the width back.
            SetColumnWidth(column.PropertyDescriptor.Name, column.Width);
        }

        /// <summary>
        /// Sets the user-configured value of width for specified column.
        /// </summary>
        /// <param name="columnKey">The column key.</param>
        /// <param name="width">The width to be configured.</param>
        public static void SetColumnWidth(string columnKey, int width)
        {
            // The stored key is "Column.<key>.Width"; the width is written as given, without
            // checks.
            StringBuilder settingName = new StringBuilder();
            settingName.AppendFormat(SettingName.Column_Width, columnKey);

            UIConfiguration.SetUserValue(GroupName, SectionName, settingName.ToString(), width);
        }

        /// <summary>
        /// Gets the user-configured value of column width for specified column.
        /// </summary>
        /// <param name="columnKey">The column key.</param>
        /// <returns>The user-configured column width, returns the default width
        /// of the column if there is no user-configured value.</returns>
        public static int GetColumnWidth(string columnKey)
        {
            StringBuilder settingName = new StringBuilder();
            settingName.AppendFormat(SettingName.Column_Width, columnKey);

            // When the user has no stored width, the default comes from GetDefaultColWidth, so
            // columns the user has never resized still get a width chosen for their content.
            return UIConfiguration.GetUserValue(GroupName, SectionName, settingName.ToString(), GetDefaultColWidth(columnKey));
        }

        /// <summary>
        /// Public so other code can name the QC summary column the same way. It must be a const to
        /// serve as a case label in the switch below.
        /// </summary>
        public const string QCMessageSummaryKey = "_QC_Message_Summary_";
        /// <summary>
        /// Fixed default widths by column key. Several keys share a case, and any key that is not
        /// listed gets 84; for example "DataFileName" gives 185, while an unlisted "Foo" gives 84.
        /// </summary>
        private static int GetDefaultColWidth(string columnKey)
        {
            int width;
            // The switch compares strings exactly and is case-sensitive, so "mz" does not match
            // "MZ" and falls to the default.
            switch (columnKey)
            {
                case QCMessageSummaryKey:
                    width = 28;
                    break;
                case "_Outlier_Summary_":
                    width = 28;
                    break;
                case "_SQOutlier_Summary_":
                    width = 28;
                    break;
                case "DilutionWrapper":
                    width = 50;
                    break;
                case "ISTDConcWrapper":
                    width = 69;
                    break;
                case "AverageRawCountOrCPS":
                    width = 75;
                    break;
                case "ConcentrationRSD":
                    width = 75;
                    break;
                case "AcqDateTime":
                    width = 126;
                    break;
                case "DataFileName":
                    width = 185;
                    break;
                case "LevelName":
                    width = 42;
                    break;
                case "SampleInformation":
                    width = 213;
                    break;
                case "SampleType":
                    width = 73;
                    break;
                case "Disabled":
                    width = 38;
                    break;
                case "SampleName":
                    width = 156;
                    break;
                case "MZ":
                    width = 47;
                    break;
                case "IntegrationTime":
                case "SQIntegrationTime":
                    width = 67;
                    break;
                case "ISTDMZ":
                    width = 36;
                    break;
                case "TuneStep":
                    width = 75;
                    break;
                case "Replicate":
                    width = 58;
                    break;
                case "CalculatedConcentration":
                    width = 69;
                    break;
                case "CPS":
                    width = 75;
                    break;
                case "DetectorMode":
                    width = 84;
                    break;
                case "Reject":
                    width = 44;
                    break;
                case "CompoundName":
                case "SQElementName":
                    width = 50;
                    break;
                case "AverageConcentration":
                case "FinalAverageConcWrapper":
                    width = 44;
                    break;
                case "CPSRSD":
                    width = 65;
                    break;
                case "Stability":
                    width = 114;
                    break;
                case "QualifierRatio":
                    width = 85;
                    break;
                case "SQResultUnit":
                case "ConcentrationUnits":
                    width = 75;
                    break;
                // This branch gives the width for every column key not listed above, including
                // unknown or misspelled ones.
                default:
                    width = 84;
                    break;
            }

            return width;
        }
        #endregion

        #region FQ GroupByCalibration

        /// <summary>
        /// Returns a caption mask straight from the resources; nothing is stored in the
        /// configuration for it.
        /// </summary>
        public static string GroupByCalibraionCapMask
        {
            get { return Properties.Resources.GroupByCalibrationCapMask; }
        }

        /// <summary>
        /// Default false; read and written through UIConfiguration like the other boolean flags.
        /// </summary>
        public static bool FQGroupByCalibration
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQGroupByCalibration, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQGroupByCalibration, value);
            }
        }

        public static bool SQGroupByCalibration
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SQGroupByCalibration, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SQGroupByCalibration, value);
            }
        }

        #endregion

        #region Specify report options

        /// <summary>
        /// Boolean report option stored in the same section; it is false until the user sets it.
        /// </summary>
        public static bool SpecifyProcessOrder
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName,
                    SectionName,
                    SettingName.SpecifyProcessOrder,
                    false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SpecifyProcessOrder, value);
            }
        }

        #endregion
        #region AnalysisMode for worktable

        /// <summary>
        /// Returns false when the FQ filter document lists a column element with this name and
        /// analysis mode, and true otherwise. The relation argument is not part of the XPath, so
        /// the same filter applies to every relation.
        /// </summary>
        public static bool IsFQAnalysisMatchedColumn(string relation, string columnName, string analysisMode)
        {
            XmlDocument doc = null;

            // IsAlive and Target are read one after the other. The garbage collector can free the
            // document between the two reads, so Target may still be null, and the null check
            // below covers that.
            if (s_AnalysisFilteredDocumentRef != null && s_AnalysisFilteredDocumentRef.IsAlive)
            {
                doc = s_AnalysisFilteredDocumentRef.Target as XmlDocument;
            }

            // Parses the embedded resource bytes only when there is no live cached copy. The using
            // block disposes the stream once Load has read it.
            if (doc == null)
            {
                doc = new XmlDocument();
                using (MemoryStream stream = new MemoryStream(Properties.Resources.FQAnalysisMatchedColumns))
                    doc.Load(stream);
                // The cache holds only a weak reference; the local variable keeps the document
                // alive for the rest of this call.
                s_AnalysisFilteredDocumentRef = new WeakReference(doc);
            }

            // The XPath selects column elements under the FilterColumns root whose name and
            // analysis attributes both equal the arguments. It is formatted with the invariant
            // culture so the result does not depend on the user's locale.
            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/FilterColumns/column[@name='{0}' and @analysis='{1}']",columnName,analysisMode);

            // SelectSingleNode returns null when nothing matches. A match means the column is
            // filtered out for that mode, so the answer is inverted into false.
            if (navigator.SelectSingleNode(xpath) != null)
                return false;
            else
                return true;
        }

        #endregion

        #region AnalysisMode for SQ worktable

        /// <summary>
        /// SQ counterpart of the FQ filter check. It uses its own resource and weak cache, with the
        /// same inverted result: false when listed, true otherwise.
        /// </summary>
        public static bool IsSQAnalysisMatchedColumn(string relation, string columnName, string analysisMode)
        {
            XmlDocument doc = null;

            if (s_SQAnalysisFilterDocRef != null && s_SQAnalysisFilterDocRef.IsAlive)
            {
                doc = s_SQAnalysisFilterDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();
                using (MemoryStream stream = new MemoryStream(Properties.Resources.SQAnalysisMatchedColumns))
                    doc.Load(stream);
                s_SQAnalysisFilterDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/FilterColumns/column[@name='{0}' and @analysis='{1}']", columnName, analysisMode);

            if (navigator.SelectSingleNode(xpath) != null)
                return false;
            else
                return true;
        }

        #endregion

        #region No displayMode Relationship Info  for FQ

        /// <summary>
        /// Returns true when the FQ added-columns document has an entry for this column and
        /// relation, either with a matching display attribute or with no display attribute at all.
        /// An entry without a display attribute matches every display mode.
        /// </summary>
        public static bool IsFQAddedColumn(string relationName, string column, string displayMode)
        {
            XmlDocument doc = null;

            if (s_FQAddColumnsDocRef != null && s_FQAddColumnsDocRef.IsAlive)
            {
                doc = s_FQAddColumnsDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();

                using (MemoryStream stream = new MemoryStream(Properties.Resources.FQAddedColumns))
                    doc.Load(stream);

                s_FQAddColumnsDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and @display='{2}']",
                column, relationName, displayMode);
            // The first query needs the exact display mode, for example display="X" when the mode
            // is "X".
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            // Fallback query. not(@display) matches only elements that lack the attribute, so an
            // element with a different display value still does not match.
            xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and not(@display)]",
                column, relationName);
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            // Neither query matched, so the column is not an added column for this relation and
            // mode.
            return false;
        }

        #endregion

        #region No displayMode Relationship Info  for Single Quant

        public static bool IsSQAddedColumn(string relationName, string column, string displayMode)
        {
            XmlDocument doc = null;

            if (s_SQAddColumnsDocRef != null && s_SQAddColumnsDocRef.IsAlive)
            {
                doc = s_SQAddColumnsDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();

                using (MemoryStream stream = new MemoryStream(Properties.Resources.SQAddedColumns))
                    doc.Load(stream);

                s_SQAddColumnsDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and @display='{2}']",
                column, relationName, displayMode);
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and not(@display)]",
                column, relationName);
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            return false;
        }

        #endregion

        #region Specify Display Mode Grouping Category column for FQ

        /// <summary>
        /// Same document and cache as IsFQAddedColumn, but only the display-specific query is run.
        /// Entries without a display attribute therefore count as added columns but never as a
        /// display-mode category.
        /// </summary>
        public static bool IsFQDisplayModeCategory(string relation, string column, string displayMode)
        {
            XmlDocument doc = null;

            // Shares the FQ added-columns cache with IsFQAddedColumn, so a document parsed by
            // either method is reused by the other while it stays alive.
            if (s_FQAddColumnsDocRef != null && s_FQAddColumnsDocRef.IsAlive)
            {
                doc = s_FQAddColumnsDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();
                using (MemoryStream stream = new MemoryStream(Properties.Resources.FQAddedColumns))
                    doc.Load(stream);
                s_FQAddColumnsDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and @display='{2}']",
                column, relation, displayMode);

            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            return false;
        }

        #endregion

        #region Specify Display Mode Grouping Category column for Single Quant

        /// <summary>
        /// SQ counterpart: it shares the SQ added-columns cache with IsSQAddedColumn and matches
        /// only entries whose display attribute equals the given mode.
        /// </summary>
        public static bool IsSQDisplayModeCategory(string relation, string column, string displayMode)
        {
            XmlDocument doc = null;

            if (s_SQAddColumnsDocRef != null && s_SQAddColumnsDocRef.IsAlive)
            {
                doc = s_SQAddColumnsDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();
                using (MemoryStream stream = new MemoryStream(Properties.Resources.SQAddedColumns))
                    doc.Load(stream);
                s_SQAddColumnsDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and @display='{2}']",
                column, relation, displayMode);

            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            return false;
        }

        #endregion

        #region For IR Worktable Selected rows' grid view

        /// <summary>
        /// Gets or sets the value that defined for showing "Detail" table view in IR Worktable.
        /// </summary>
        public static string IrTableViewMode
        {
            // Same null handling as the other string view modes, under the "IR." key.
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                return config.GetString(GroupName, SectionName, SettingName.IrTableViewMode);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, SectionName, SettingName.IrTableViewMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that defined for data display mode in IR Worktable.
        /// </summary>
        public static string IrDisplayMode
        {
            get
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config == null)
                    return null;
                return config.GetString(GroupName, SectionName, SettingName.IrDisplayMode);
            }
            set
            {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                if (config != null)
                    config.SetString(GroupName, SectionName, SettingName.IrDisplayMode, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that defines for displaying data in single element
        /// mode in IR Worktable.
        /// </summary>
        public static bool IrSingleCompoundView
        {
            // Defaults to false and is stored apart from the worktable and SQ single-compound
            // flags.
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.IrSingleCompoundView, false);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.IrSingleCompoundView, value);
            }
        }

        #endregion

        #region Visible Columns for IR

        /// <summary>
        /// Non-flat views read "IR.Nested.&lt;relation&gt;". Flat views get the "IR.Flat.Simple"
        /// prefix only when isSimple is set.
        /// </summary>
        public static string[] GetIRVisibleColumns(string relationName,
            bool isFlatMode,
            bool isSimple,
            string[] defaultValues)
        {
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                // There is no else branch here, unlike in SetIRVisibleColumns, which returns early
                // for a flat view that is not simple.
                if (isSimple)
                    settingName.Append(SettingName.VisibleColumnsPrefixIRFlatSimple);
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixIRNested);

            settingName.Append('.');
            settingName.Append(relationName);

            return GetVisibleColumns(SectionName, settingName.ToString(), defaultValues);
        }

        /// <summary>
        /// Sets the user-configured value that defines the names of visible
        /// columns for specified data view.
        /// </summary>
        /// <param name="relationName">The encoded name of data relation.</param>
        /// <param name="isFlatMode">Specifies the data view is Flat or not.</param>
        /// <param name="isSimple">Specifies the data view is in Simple mode.</param>
        /// <param name="columnNames">A list of column names to be visible.</param>
        public static void SetIRVisibleColumns(string relationName,
            bool isFlatMode,
            bool isSimple,
            IEnumerable<string> columnNames)
        {
            // For example, flat + simple + relation "Sample" writes "IR.Flat.Simple.Sample".
            StringBuilder settingName = new StringBuilder();
            if (isFlatMode)
            {
                // A flat view that is not simple is not saved: the method returns before building
                // a key, so the column choice is dropped.
                if (isSimple)
                    settingName.AppendFormat(SettingName.VisibleColumnsPrefixIRFlatSimple);
                else
                    return;
            }
            else
                settingName.Append(SettingName.VisibleColumnsPrefixIRNested);

            settingName.Append('.');
            settingName.Append(relationName);

            SetVisibleColumns(SectionName, settingName.ToString(), columnNames);
        }

        /// <summary>
        /// Gets or sets the value that defines for fixing sample columns in IR Worktable.
        /// </summary>
        public static bool IrFixSampleColumns
        {
            get
            {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.IrFixSampleColumns, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.IrFixSampleColumns, value);
            }
        }

        #endregion

        #region AnalysisMode for IR worktable

        /// <summary>
        /// IR counterpart of the analysis filter check. It uses its own resource and weak cache and
        /// returns false when a matching name and analysis entry exists.
        /// </summary>
        public static bool IsIRAnalysisMatchedColumn(string relation, string columnName, string analysisMode)
        {
            XmlDocument doc = null;

            if (s_IRAnalysisFilterDocRef != null && s_IRAnalysisFilterDocRef.IsAlive)
            {
                doc = s_IRAnalysisFilterDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();
                using (MemoryStream stream = new MemoryStream(Properties.Resources.IRAnalysisMatchedColumns))
                    doc.Load(stream);
                s_IRAnalysisFilterDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/FilterColumns/column[@name='{0}' and @analysis='{1}']", columnName, analysisMode);

            // The result is inverted in the same way as the FQ and SQ versions: a listed column is
            // not a match for the mode.
            if (navigator.SelectSingleNode(xpath) != null)
                return false;
            else
                return true;
        }

        #endregion

        #region No displayMode Relationship Info for IR

        /// <summary>
        /// IR counterpart of the added-column check. A display-specific entry is tried first, then
        /// an entry with no display attribute, which applies to every mode.
        /// </summary>
        public static bool IsIRAddedColumn(string relationName, string column, string displayMode)
        {
            XmlDocument doc = null;

            if (s_IRAddColumnsDocRef != null && s_IRAddColumnsDocRef.IsAlive)
            {
                doc = s_IRAddColumnsDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();

                using (MemoryStream stream = new MemoryStream(Properties.Resources.IRAddedColumns))
                    doc.Load(stream);

                s_IRAddColumnsDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and @display='{2}']",
                column, relationName, displayMode);
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and not(@display)]",
                column, relationName);
            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            return false;
        }

        #endregion

        #region Specify Display Mode Grouping Category column for IR

        /// <summary>
        /// Shares the IR added-columns cache with IsIRAddedColumn and counts only entries whose
        /// display attribute equals the given mode.
        /// </summary>
        public static bool IsIRDisplayModeCategory(string relation, string column, string displayMode)
        {
            XmlDocument doc = null;

            if (s_IRAddColumnsDocRef != null && s_IRAddColumnsDocRef.IsAlive)
            {
                doc = s_IRAddColumnsDocRef.Target as XmlDocument;
            }

            if (doc == null)
            {
                doc = new XmlDocument();
                using (MemoryStream stream = new MemoryStream(Properties.Resources.IRAddedColumns))
                    doc.Load(stream);
                s_IRAddColumnsDocRef = new WeakReference(doc);
            }

            var navigator = doc.CreateNavigator();
            string xpath = string.Format(CultureInfo.InvariantCulture,
                "/AddColumns/column[@name='{0}' and @relation='{1}' and @display='{2}']",
                column, relation, displayMode);

            if (navigator.SelectSingleNode(xpath) != null)
                return true;

            return false;
        }

        #endregion

        #region Show or Hide Reject Column

        /// <summary>
        /// Gets or sets the value that whether Reject column should be shown or hidden.
        /// </summary>
        public static bool ShowIRRejectColumn
        {
            get
            {
                // Defaults to true, so the Reject column is shown until the user hides it.
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowIRRejectColumn, true);
            }
            set
            {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowIRRejectColumn, value);
            }
        }

        #endregion

        #region Private static members

        #region Outlier Priority Levels
        /// <summary>
        /// Priority 1 back color.
        /// </summary>
        static Color s_BackOutlierPriority1 = Color.FromArgb(255, 255, 213, 64);
        /// <summary>
        /// Priority 1 fore color.
        /// </summary>
        static Color s_ForeOutlierPriority1 = Color.Black;

        /// <summary>
        /// Priority 2 back color.
        /// </summary>
        static Color s_BackOutlierPriority2 = Color.FromArgb(255, 165, 0);
        /// <summary>
        /// Priority 2 fore color.
        /// </summary>
        static Color s_ForeOutlierPriority2 = Color.Black;

        /// <summary>
        /// Priority 3 back color.
        /// </summary>
        static Color s_BackOutlierPriority3 = Color.FromArgb(255, 0, 128);
        /// <summary>
        /// Priority 3 fore color.
        /// </summary>
        static Color s_ForeOutlierPriority3 = Color.Black;

        /// <summary>
        /// Priority 4 back color.
        /// </summary>
        static Color s_BackOutlierPriority4 = Color.FromArgb(255, 0, 255);
        /// <summary>
        /// Priority 4 fore color.
        /// </summary>
        static Color s_ForeOutlierPriority4 = Color.Black;

        /// <summary>
        /// Priority 5 back color.
        /// </summary>
        static Color s_BackOutlierPriority5 = Color.FromArgb(255, 170, 255);
        /// <summary>
        /// Priority 5 fore color.
        /// </summary>
        static Color s_ForeOutlierPriority5 = Color.Black;

        /// <summary>
        /// Priority 6 back color.
        /// </summary>
        static Color s_BackOutlierPriority6 = Color.FromArgb(255, 128, 128);
        /// <summary>
        /// Priority 6 fore color.
        /// </summary>
        static Color s_ForeOutlierPriority6 = Color.Black;

        /// <summary>
        /// Priority 7 back color.
        /// </summary>
        static Color s_BackOutlierPriority7 = Color.FromArgb(255, 200, 200);
        /// <summary>
        /// Priority 7 fore color.
        /// </summary>
        static Color s_ForeOutlierPriority7 = Color.Black;
        #endregion

        #endregion
    }

}
