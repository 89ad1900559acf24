using System;
using System.Collections.Generic;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Per-user settings for the method table pane. Every value lives under group "UI" and section
    /// "MethodTablePane", so keys from different panes cannot collide.
    /// </summary>
    public class MethodTableConfiguration : GridConfiguration
    {
        /// <summary>
        /// Represents the user setting group name.
        /// <para>See GetUserValue/SetUserValue in UIConfiguration class.</para>
        /// </summary>
        private const string GroupName = "UI";

        /// <summary>
        /// Represents the user setting section name.
        /// </summary>
        public new const string SectionName = "MethodTablePane";

        /// <summary>
        /// Zero start and end parameters stand for the default range.
        /// </summary>
        public const double DefaultStartParam = 0d;
        public const double DefaultEndParam = 0d;
        public const int DefaultCorrectionParam = 0;

        /// <summary>
        /// These strings are the stored keys. Renaming one orphans values users already saved under
        /// the old name, and the getter then falls back to its default.
        /// </summary>
        private class SettingName
        {
            internal const string GroupByTuneStep = "GroupByTuneStep";
            internal const string AssistantWidthRatio = "AssistantWidthRatio";
            internal const string ShowAssistantPane = "ShowAssistantPane";

            internal const string Columns = "Columns";
            internal const string MarkedColumns = "MarkedColumns";
            internal const string QualifierTableVisible = "QualifierTable.Visible";
            internal const string CalibrationTableVisible = "CalibrationTable.Visible";
            
            internal const string ConcentrationUnits = "ConcentrationUnits";
            /// <summary>
            /// {0} is replaced by the correction type name. For a type named X the key becomes
            /// "InterferenceCorrection.X.Caption".
            /// </summary>
            internal const string InterferenceCorrectionType_Caption = "InterferenceCorrection.{0}.Caption";
            internal const string ApplyGlobalSamples = "ApplyGlobalSamples";
            internal const string ApplyQCCheckToAll = "ApplyQCCheckToAll";
            internal const string ApplyReportFlagToAll = "ApplyReportFlagToAll";

            internal const string TaskHighLightColor = "TaskHighLightColor";
            internal const string ShowSQAdvancedTask = "ShowSQAdvancedTask";
            internal const string AdvanceTaskHeaderColor1 = "AdvanceTaskHeaderColor1";
            internal const string AdvanceTaskHeaderColor2 = "AdvanceTaskHeaderColor2";
     
            internal const string FQParamCheckedColumnBackColor = "FQParamCheckedColumnBackColor";            
            /// <summary>
            /// {0} is replaced by the column key. For "SQTuneStep" the key becomes
            /// "Column.SQTuneStep.Width".
            /// </summary>
            internal const string Column_Width = "Column.{0}.Width";

            internal const string FixAnalyteColumns = "FixAnalyteColumns";
            internal const string FixNumeratorColumns = "FixNumeratorColumns";

            internal const string DenominatorDefaultCount = "DenominatorDefaultCount";

            internal const string ShiftGlobalRTUnits = "ShiftGlobalRTUnits";
        }
        // global setting flags
        /// <summary>
        /// Gets or sets a value indicating whether user clicks GlobalRT and integration button, if modify analyte RT/Int. Apply to global samples.
        /// </summary>
        public static bool ApplyGlobalSamples
        {
            // Defaults to false, so RT and integration edits are not applied to global samples
            // unless the user opted in.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ApplyGlobalSamples, false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ApplyGlobalSamples, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user clicks the checkbox of batch structure, if check it applies to all QC Level.
        /// </summary>
        public static bool ApplyQCCheckToAll
        {
            // Defaults to true, so a QC check applies to every QC level until the user turns this
            // off.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ApplyQCCheckToAll, true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ApplyQCCheckToAll, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user clicks the Report Flag.if check it applies to all QC Level.
        /// </summary>
        public static bool ApplyReportFlagToAll
        {
            // Defaults to true, so a report flag applies to every QC level until the user turns
            // this off.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ApplyReportFlagToAll, true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ApplyReportFlagToAll, value); }
        }

        public static bool ShowSQAdvancedTask
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowSQAdvancedTask, false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowSQAdvancedTask, value); }
        }
        // TABLES
        /// <summary>
        /// Gets the columns that are visible (user data).
        /// </summary>
        /// <param name="relationName">Name of the relation.</param>
        /// <param name="defaultValues">The default values.</param>
        /// <returns>An array of column names.</returns>
        public new static string[] GetVisibleColumns(string relationName, string[] defaultValues)
        {
            // This forwards with this pane's section name, so visible columns are stored
            // separately from other grids.
            return GridConfiguration.GetVisibleColumns(SectionName, relationName, defaultValues);
        }

        /// <summary>
        /// Gets the columns that are visible (user data).
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>An array of column names.</returns>
        public static string[] GetVisibleColumns(string tableName, MethodEditTaskMode task)
        {
            StringBuilder columnName = new StringBuilder();
            // The key combines table, task mode and suffix. For table "T" in mode Advanced it is
            // "T.Advanced.Columns", so each task mode keeps its own column list.
            columnName.AppendFormat("{0}.{1}.{2}", tableName, task.ToString(), SettingName.Columns);

            AppConfiguration settings = AppConfiguration.GetUserConfiguration();
            // With no user configuration, or no stored value, this returns null rather than an
            // empty array, and callers must handle null. Split on ',' means column names must not
            // contain commas. An empty stored string yields a one-element array holding "".
            string value = settings == null ? null : settings.GetString(GroupName, SectionName, columnName.ToString());
            if (value == null)
                return null;
            else
                return value.Split(new char[] { ',' });
        }

        /// <summary>
        /// Sets the columns that are visible (user data).
        /// </summary>
        /// <param name="relationName">Name of the relation.</param>
        /// <param name="columnNames">The column names.</param>
        public new static void SetVisibleColumns(string relationName, IEnumerable<string> columnNames)
        {
            // This writes under this pane's section, matching the reader above.
            GridConfiguration.SetVisibleColumns(SectionName, relationName, columnNames);
        }        

        /// <summary>
        /// Settings group by tune step
        /// </summary>
        public static bool GroupByTuneStep
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.GroupByTuneStep, false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.GroupByTuneStep, value); }
        }

        /// <summary>
        /// Assistant pane resize ratio
        /// </summary>
        public static double AssistantWidthRatio
        {
            // Defaults to 0.75 when nothing is stored.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AssistantWidthRatio, 0.75d); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AssistantWidthRatio, value); }


        }

        /// <summary>
        /// Assistant pane visible
        /// </summary>
        public static bool ShowAssistantPane
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowAssistantPane, false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowAssistantPane, value); }
        }

        /// <summary>
        /// Gets the columns that are marked (user data).
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>An array of column names.</returns>
        public static string[] GetMarkedColumns(string tableName, MethodEditTaskMode task)
        {
            StringBuilder columnName = new StringBuilder();
            // The key follows the same scheme as the visible columns, with suffix "MarkedColumns".
            // For table "T" in mode Advanced it is "T.Advanced.MarkedColumns".
            columnName.AppendFormat("{0}.{1}.{2}", tableName, task.ToString(), SettingName.MarkedColumns);

            AppConfiguration settings = AppConfiguration.GetUserConfiguration();
            // This has the same null and comma rules as GetVisibleColumns: a missing value gives
            // null, not an empty array.
            string value = settings == null ? null : settings.GetString(GroupName, SectionName, columnName.ToString());
            if (value == null)
                return null;
            else
                return value.Split(new char[] { ',' });
        }


        /// <summary>
        /// Gets the visibility of qualifier table
        /// </summary>
        public static bool GetQualifierTableVisible(MethodEditTaskMode task)
        {
            bool defaultValue = false;
            switch (task)
            {
                case MethodEditTaskMode.ExpressCalibration:
                    defaultValue = true;
                    break;
                case MethodEditTaskMode.FullQuantEnterParameter:
                case MethodEditTaskMode.FullQuantReviewResults:
                case MethodEditTaskMode.Advanced:
                    defaultValue = false;
                    break;
            }
            // The key is prefixed with the task name, for example
            // "ExpressCalibration.QualifierTable.Visible", so visibility is stored per mode.
            // ExpressCalibration defaults to shown, and all other modes default to hidden.
            return UIConfiguration.GetUserValue(GroupName, SectionName, task.ToString() + '.' + SettingName.QualifierTableVisible, defaultValue);
        }


        /// <summary>
        /// Gets the visibility of calibration table.
        /// </summary>       
        public static bool GetCalibrationTableVisible(MethodEditTaskMode task)
        {
            bool defaultValue = false;
            switch (task)
            {
                case MethodEditTaskMode.ExpressCalibration:
                case MethodEditTaskMode.FullQuantReviewResults:
                case MethodEditTaskMode.FullQuantEnterParameter:
                case MethodEditTaskMode.Advanced:
                    defaultValue = false;
                    break;
            }
            // The key is per task mode, as for the qualifier table, for example
            // "Advanced.CalibrationTable.Visible".
            return UIConfiguration.GetUserValue(GroupName, SectionName, task.ToString() + '.' + SettingName.CalibrationTableVisible, defaultValue);
        }

        /// <summary>
        /// Gets the concentration units.
        /// </summary>
        public static string[] ConcentrationUnits
        {
            get
            {
                AppConfiguration settings = AppConfiguration.GetUserConfiguration();
                string value = settings == null ? null : settings.GetString(GroupName, SectionName, SettingName.ConcentrationUnits);
                if (value == null)
                {
                    // When nothing is stored, the comma-separated list from the resources is used,
                    // so users get the built-in units until they save their own.
                    value = Properties.Resources.ConcentrationUnits;
                }
                return value.Split(new char[] { ',' });
            }
        }

        /// <summary>
        /// Gets the column caption (UI, MethodTablePane, xxTableColumns.xxColumn), return null if not defined.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>The column caption.</returns>
        /// <example>
        /// public void GetCaption()
        /// {
        ///     string caption = MethodTableConfiguration.GetColumnCaption(GroupType.Analyte, "SampleName");
        ///     if (string.IsNullOrEmpty(caption))
        ///     {
        ///         caption = "SampleName"; // default caption
        ///     }
        /// }
        /// </example>
        public static string GetColumnCaption(string relationName, string columnName)
        {
            // This returns null when no caption is configured, and the caller supplies the
            // fallback text.
            return GridConfiguration.GetColumnCaption(SectionName, relationName, columnName);
        }


        public static string GetColumnTooltipText(string relationName, string columnName)
        {
            return GridConfiguration.GetColumnTooltipText(SectionName, relationName, columnName);
        }

        /// <summary>
        /// Gets the text displayed in cell when IS element is not avaliable for compound.
        /// </summary>
        public static string GetCellTextNoIstd
        {
            get { return Properties.Resources.CellText_NoIstd; }
        }

        /// <summary>
        /// Gets the text displayed in cell when Qualifier/Confirmed element is not avaliable 
        /// for compound.
        /// </summary>
        public static string GetCellTextNoQulifier
        {
            get { return Properties.Resources.CellText_NoQulifier; }
        }

        #region Full quantification caption

        /// <summary>
        /// Gets the method group columns caption.
        /// </summary>
        public static string GetMethodGroupcaption(string methodTableKey)
        {
            return GridConfiguration.GetColumnGroupCaption(methodTableKey);
        }

        /// <summary>
        /// Gets the numerator group columns default caption
        /// </summary>
        public static string GetNumeratorGroupCaption()
        {
            // The fixed table name selects the stored caption for the numerator group.
            return GridConfiguration.GetColumnGroupCaption("MethodNumeratorTable");
        }
        /// <summary>
        /// Gets the denominator group columns default caption
        /// </summary>
        /// <returns></returns>
        public static string GetDenominatorGroupCaption()
        {
            // The fixed table name selects the stored caption for the denominator group.
            return GridConfiguration.GetColumnGroupCaption("MethodDenominatorTable");
        }

        #endregion

        /// <summary>
        /// Gets the built-in type of the interference correction, note: should keep same with L2 protocol code: INTERNAL_INTERFERENCE_CORRECTION_TYPE
        /// <para>Note: internal type, no localization</para>
        /// </summary>
        public static string[] InterferenceCorrectionType
        {
            get
            {
                List<string> correctionTypes = new List<string>();
                // Enum.GetValues returns values ordered by their underlying number, not by
                // declaration, so this order follows the enum's numeric values. The names come
                // from ToString, and renaming an enum member changes the stored and
                // protocol-facing string.
                foreach (Enum correctionType in Enum.GetValues(typeof(InterferenceCorrection)))
                {
                    correctionTypes.Add(correctionType.ToString());
                }
                return correctionTypes.ToArray();
            }
        }

        /// <summary>
        /// Gets the caption of the interference correction type.
        /// <para>Note: internal type, no localization</para>
        /// </summary>
        public static string GetInterferenceCorrectionTypeCaption(string interferenceFileType)
        {
            try
            {
                // This reads the local configuration, not the user configuration, so caption
                // overrides are shared per machine rather than stored per user.
                AppConfiguration settings = AppConfiguration.GetLocalConfiguration();
                StringBuilder valueName = new StringBuilder();
                valueName.AppendFormat(SettingName.InterferenceCorrectionType_Caption, interferenceFileType);
                string value = settings == null ? null : settings.GetValue(GroupName, SectionName, valueName.ToString(), null);
                if (value == null)
                {
                    // Enum.Parse throws on null, on an unknown name or on a case mismatch. The
                    // catch below then returns the raw input as the caption, so this method never
                    // throws to the caller.
                    InterferenceCorrection type = (InterferenceCorrection)Enum.Parse(typeof(InterferenceCorrection), interferenceFileType);
                    value = EnumUtils.LocalizeEnumString(type);
                }
                return value;
            }
            catch { return interferenceFileType; }
        }

        /// <summary>
        ///  Gets the caption on asking user open standard data one more
        /// </summary>
        public static string PromptOpenStandardDataOneMore
        {
            get { return Properties.Resources.Prompt_OpenStandardDataOneMore; }
        }

        /// <summary>
        /// Gets the text of the display integration param. Examples:
        /// <para>0.05 - 1.35.Shoulder 90</para>
        /// <para>Empty means means default param; </para>
        /// </summary>
        public static string DisplayIntegrationParam
        {
            get
            { return Properties.Resources.Display_IntegrationParam; }
        }


        /// <summary>
        /// used in line chart
        /// </summary>
        /// <returns></returns>
        public static string ActionQCErrorLocalize(QCActionTitle title)
        {
            // Only the two known titles are localized. Any other title falls back to its enum
            // name.
            if (title == QCActionTitle.FirstQCCheck)
                return Properties.Resources.FirstQCErrorCaption;
            else if (title == QCActionTitle.SecondQCCheck)
                return Properties.Resources.SecondQCErrorCaption;
            else
                return title.ToString();
        }


        /// <summary>
        /// Gets or sets the color of the task highlight in grid control.
        /// </summary>       
        public static System.Drawing.Color TaskHighLightColor
        {
            // The default highlight is RGB (254, 205, 90).
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.TaskHighLightColor, System.Drawing.Color.FromArgb(254, 205, 90)); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.TaskHighLightColor, value); }
        }

        /// <summary>
        /// Gets or sets the color of the advanced task header area color1.
        /// </summary>       
        public static System.Drawing.Color AdvanceTaskHeaderColor1
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AdvanceTaskHeaderColor1, System.Drawing.Color.LightSteelBlue); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AdvanceTaskHeaderColor1, value); }
        }

        /// <summary>
        /// Gets or sets the color of the advanced task header area color2.
        /// </summary>       
        public static System.Drawing.Color AdvanceTaskHeaderColor2
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AdvanceTaskHeaderColor2, System.Drawing.Color.DarkGray); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AdvanceTaskHeaderColor2, value); }
        }

        /// <summary>
        /// Stores column width
        /// </summary>
        public static void SetColumnWidth(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
        {
            // The width is keyed by the property descriptor name, not by the grid column key.
            // GetColumnWidth must be called with the same name to read it back.
            SetColumnWidth(column.PropertyDescriptor.Name, column.Width);
        }

        /// <summary>
        /// Stores column width
        /// </summary>
        public static void SetColumnWidth(string columnKey, int width)
        {
            StringBuilder valueName = new StringBuilder();
            valueName.AppendFormat(SettingName.Column_Width, columnKey);
            UIConfiguration.SetUserValue(GroupName, SectionName, valueName.ToString(), width);
        }

        /// <summary>
        /// Get column width
        /// </summary>
        public static int GetColumnWidth(string columnKey)
        {
            StringBuilder valueName = new StringBuilder();
            valueName.AppendFormat(SettingName.Column_Width, columnKey);

            // When no width has been saved, the built-in default for that key is returned.
            return UIConfiguration.GetUserValue(GroupName, SectionName, valueName.ToString(), GetDefaultColWidth(columnKey));
        }

        public const string TimechartIntegrationGroupKey = "IntegrationGroup";
        public const double FixISTDConcDefaultValue = 1.0;
        public const int FilterErrorFlagColumnWidth = 62;
        public const int MainErrorFlagColumnWidth = 69;
        public const int ExpColumnWidth = 49;
        public const int LimColumnWidth = 67;
        public const int SpikeAmountColWidth = 55;
        public const int RSDMinCPSColWidth = 52;
        public const int ShortNameColWidth = 73;

        /// <summary>
        /// Default widths in pixels. Unknown keys get 84. SQElementName reuses SpikeAmountColWidth
        /// (55), so changing that constant also changes this column.
        /// </summary>
        private static int GetDefaultColWidth(string columnKey)
        {
            switch (columnKey)
            {
                case "SQAtomicNumber":
                    return 107;
                case "SQElementName":
                    return SpikeAmountColWidth;
                case "SQFactorConcentration":
                    return 44;
                case "SQFactorUnit":
                    return 66;
                case "AdvancedFlag":
                    return 125;
                case "SQTuneStep":
                    return 65;

                case "SQISTDMode":
                    return 84;
                case "SQISTDName":
                    return 82;
                case "SQISTDAtomicNumber":
                    return 107;
                case "SQISTDConcentration":
                    return 44;
                default:
                    return 84;
            }
        }

        /// <summary>
        /// Gets or sets the color of checked column back.
        /// </summary>        
        public static System.Drawing.Color FQParamCheckedColumnBackColor
        {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FQParamCheckedColumnBackColor, System.Drawing.Color.PaleGreen); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FQParamCheckedColumnBackColor, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to fix the Analyte columns to left side when scolling.
        /// </summary>        
        public static bool FixAnalyteColumns
        {
            // Defaults to true, so analyte columns stay fixed on the left when scrolling.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FixAnalyteColumns, true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FixAnalyteColumns, value); }
        }


        /// <summary>
        /// Gets or sets a value indicating whether to fix the Numerator columns to left side when scolling.
        /// </summary>        
        public static bool FixNumeratorColumns
        {
            // Defaults to true, so numerator columns stay fixed on the left when scrolling.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FixNumeratorColumns, true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FixNumeratorColumns, value); }
        }

        /// <summary>
        /// readonly fixes only the array reference. The elements can still be overwritten, and any
        /// change is seen by every user of these shared arrays.
        /// </summary>
        public static readonly string[] AnalyteListTableColumns = new[] {TargetCompound.TuneStep,TargetCompound.RetentionTime,TargetCompound.MethodRetentionTime, TargetCompound.MZ,
           TargetCompound.CompoundName, TargetCompound.CompoundType, TargetCompound.RetentionTimeWindow, TargetCompound.RetentionTimeWindowUnits, TargetCompound.IntegrationParameters,
                                                                         TargetCompound.LeftRetentionTimeDelta,TargetCompound.RightRetentionTimeDelta,TargetCompound.RetentionTimeDeltaUnits, TargetCompound.SumPeaksIntegWindow };

        public static readonly string[] FullQuantTableColumns = new[] {
            TargetCompound.TuneStep,
            TargetCompound.MZ,
            TargetCompound.CompoundName, 
            TargetCompound.CurveFit, 
            TargetCompound.CurveFitOrigin,
            TargetCompound.CurveFitWeight, 
            TargetCompound.ISTDMZ, 
            TargetCompound.MinimumConcentrationToReport,
            TargetCompound.ConcentrationUnits,
            TargetCompound.VISFlag, 
            TargetCompound.RetentionTime, 
            TargetCompound.MethodRetentionTime };

        public static readonly string[] FullQuantQCLevelColumns = new []{
                                        TargetCompound.ReferenceQCLevel1,
                                        TargetCompound.ReferenceQCLevel2,
                                        TargetCompound.ReferenceQCLevel3};

        public static readonly string[] FullQuantBlankLevelColumns = new[] {TargetCompound.ReferenceBlank}; 

        public static readonly string[] BasicCalibrationParameters = new[] { Batch.CalibrationTitle, Batch.CalibrationMethod, 
                                        Batch.VISFit
                                                                     };

        public static readonly string[] AnalysisMethodColumn = new[] {Batch.AnalysisMode,Batch.BkgndSubtractionMode,Batch.InterferenceCorFileName };

        public static readonly string[] IntegrationColumn = new[] {TargetCompound.CompoundName,TargetCompound.MZ,TargetCompound.IntegrationParameters };

        public static readonly string[] PeakListColumn = new[] {Peak.RetentionTime,Peak.Area,Peak.Height};

        /// <summary>
        /// Gets or sets the default number of denominators when a full quant method 
        /// is created with correction method, or reuse an expresss calibration method.
        /// </summary>        
        public static int DenominatorDefaultCount
        {
            // Defaults to 6 denominators when nothing is stored.
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.DenominatorDefaultCount, 6); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.DenominatorDefaultCount, value); }
        }


        /// <summary>
        /// Gets or sets the shift global RT units.
        /// </summary>
        /// <value>The shift global RT units.</value>
        public static RTRecognitionWindowUnits ShiftGlobalRTUnits
        {
            get
            {
                AppConfiguration settings = AppConfiguration.GetUserConfiguration();
                string value = settings == null ? null : settings.GetString(GroupName, SectionName, SettingName.ShiftGlobalRTUnits);
                // An empty or unparsable stored value, for example after an enum member is
                // renamed, is ignored and Seconds is returned.
                if (!string.IsNullOrEmpty(value))
                {
                    // The empty catch means a bad stored value never throws from this getter.
                    try { return (RTRecognitionWindowUnits)Enum.Parse(typeof(RTRecognitionWindowUnits), value); }
                    catch { }
                }
                return RTRecognitionWindowUnits.Seconds;
            }
            set
            {
                AppConfiguration settings = AppConfiguration.GetUserConfiguration();
                // Without a user configuration the value is silently not stored, and the getter
                // keeps returning Seconds.
                if (settings != null)
                {
                    // This is stored as the enum name, which the getter parses back. Renaming a
                    // member makes older saved values fall back to Seconds.
                    settings.SetString(GroupName, SectionName, SettingName.ShiftGlobalRTUnits, value.ToString());
                }
            }
        }

    }
}
