/*
 * Reads and writes the user's display settings for the time-chart chromatogram and spectrum pane,
 * all under one configuration group and section. Most members are static getter/setter pairs: the
 * getter asks UIConfiguration for a keyed value with a default, and the setter writes the value
 * back. Several of those defaults are read from UIConfiguration's general graphics settings at the
 * moment the getter runs. The peak-label list and the pane mode bypass that helper and go straight
 * to AppConfiguration as strings, with the label list kept as comma-joined enum names. The class
 * holds no state of its own beyond constants, so every read goes back to the configuration.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis {
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Diagnostics;
    using System.Configuration;
    using System.Globalization;
    using System.Text;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    #endregion

    /// <summary>
    /// Sealed, with only a private constructor and static members, so it is used purely through its
    /// static properties and methods.
    /// </summary>
    public sealed class ChromSpecConfiguration {
        /// <summary>
        /// Category text passed to Trace when parsing the stored peak-label list fails.
        /// </summary>
        private const string CatError = "[ERROR] ChromSpecConfiguration";
        /// <summary>
        /// Every key below is read and written under this group and the section that follows, so
        /// renaming either points the getters at different entries than the ones already saved.
        /// </summary>
        private const string GroupName = "UI";
        private const string SectionName = "TimechartChromatogramPane";
        /// <summary>
        /// Seven default qualifier colors, picked by qualifier index modulo the array length, so
        /// the eighth qualifier reuses Blue.
        /// </summary>
        private static readonly Color[] DefaultQualifierColors =
            new Color[] {
                Color.Blue, Color.Green, Color.Brown, Color.Magenta,
                Color.Orange, Color.Aqua, Color.DarkCyan
            };

        /// <summary>
        /// Key names used inside the group and section; the private constructor keeps it a
        /// constants-only holder.
        /// </summary>
        private class SettingName {
            internal const string PrimaryPeakAcceptedFillColor = "PrimaryPeakAcceptedFillColor";
            internal const string PrimaryPeakInspectFillColor = "PrimaryPeakInspectFillColor";
            internal const string PrimaryPeakRejectedFillColor = "PrimaryPeakRejectedFillColor";
            internal const string PrimaryPeakManualIntegratedFillColor = "PrimaryPeakManualIntegratedFillColor";
            internal const string AlternatePeakFillColor = "AlternatePeakFillColor";
            internal const string BackColor = "BackColor";
            internal const string ForeColor = "ForeColor";
            internal const string PaneBorderWidth = "PaneBorderWidth";
            internal const string PaneBorderColor = "PaneBorderColor";
            internal const string SelectedPaneBorderColor = "SelectedPaneBorderColor";
            internal const string ChromatogramPeakLabels = "ChromatogramPeakLabels";
            internal const string ShowChromatogramPeakLabelCaption = "ShowChromatogramPeakLabelCaption";
            internal const string ShowTic = "ShowTic";
            internal const string ShowChromatogram = "ShowChromatogram";
            internal const string ShowSpectrum = "ShowSpectrum";
            internal const string ShowIstd = "ShowIstd";
            internal const string ShowQualifiers = "ShowQualifiers";
            internal const string QualifierColor = "QualifierColor";
            internal const string QualifierFillAlpha = "QualifierFillAlpha";
            internal const string ShowAlternateHits = "ShowAlternateHits";
            internal const string ShowPeakLabels = "ShowPeakLabels";
            internal const string ShowBaselines = "ShowBaselines";
            internal const string FillPeaks = "FillPeaks";
            internal const string ShowBaselineCalculationPoints = "ShowBaselineCalculationPoints";
            internal const string ShowQualifierAnnotations = "ShowQualifierAnnotations";
            internal const string NormalizeQualifiers = "NormalizeQualifiers";
            internal const string ShowUncertaintyBand = "ShowUncertaintyBand";
            internal const string TuneStepBorderColor = "TuneStepBorderColor";
            internal const string ShowTuneStepBorder = "ShowTuneStepBorder";
            internal const string SpectrumSecondBackColor = "SpectrumSecondBackColor";
            internal const string PrecursorSize = "PrecursorSize";
            internal const string PrecursorLineColor = "PrecursorLineColor";
            internal const string PrecursorFillColor = "PrecursorFillColor";
            internal const string FitToPeak = "FitToPeak";
            internal const string ChromSpecPaneMode = "ChromSpecPaneMode";
            private SettingName() {
            }
        }

        // Disable public constructor
        private ChromSpecConfiguration() {
        }

        #region Public Properties

        /// <summary>
        /// Of the pane visibility flags, only the chromatogram defaults to shown; spectrum, ISTD,
        /// qualifiers and TIC default to hidden.
        /// </summary>
        public static bool ShowChromatogram {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowChromatogram, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowChromatogram, value); }
        }

        public static bool ShowSpectrum {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowSpectrum, /* Default */ false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowSpectrum, value); }
        }

        public static bool ShowIstd {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowIstd, /* Default */ false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowIstd, value); }
        }

        public static bool ShowQualifiers {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowQualifiers, /* Default */ false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowQualifiers, value); }
        }

        /// <summary>
        /// The property is spelled ShowTIC but its stored key is "ShowTic"; the key string is what
        /// ties it to saved values.
        /// </summary>
        public static bool ShowTIC {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowTic, /* Default */ false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowTic, value); }
        }

        /// <summary>
        /// The default is read from the general graphics back color on every get, so a change there
        /// is picked up as the pane default without touching this section.
        /// </summary>
        public static Color BackColor {
            get {
                Color baseValue = UIConfiguration.GraphicsBackColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.BackColor, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.BackColor, value);
            }
        }

        public static Color ForeColor {
            get {
                Color baseValue = UIConfiguration.GraphicsForeColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ForeColor, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ForeColor, value);
            }
        }

        /// <summary>
        /// Width in whatever units the caller draws with; no range check is made here, so zero or
        /// negative values are stored and returned as given.
        /// </summary>
        public static int PaneBorderWidth {
            get {
                int baseValue = UIConfiguration.GraphicsPaneBorderWidth;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderWidth, value);
            }
        }

        public static Color PaneBorderColor {
            get {
                Color baseValue = UIConfiguration.GraphicsPaneBorderColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PaneBorderColor, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PaneBorderColor, value);
            }
        }

        public static Color SelectedPaneBorderColor {
            get {
                Color baseValue = UIConfiguration.GraphicsSelectedPaneBorderColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SelectedPaneBorderColor, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SelectedPaneBorderColor, value);
            }
        }

        /// <summary>
        /// Each qualifier has its own key made from "QualifierColor" plus a one-based number, e.g.
        /// index 0 reads "QualifierColor1" with default Blue, and index 7 reads "QualifierColor8"
        /// with default Blue again after wrapping. No setter exists here, so these keys are only
        /// read by this class.
        /// </summary>
        public static Color GetQualifierColor(int index) {
            // Converts the zero-based index to the one-based key number; the guard keeps index + 1
            // from overflowing, so int.MaxValue maps to the same number as int.MaxValue - 1.
            int qualifierNumber = ((index < int.MaxValue) ? index + 1 : index);
            string qualifierName = "QualifierColor";
            qualifierName += qualifierNumber.ToString(CultureInfo.InvariantCulture);
            // A negative index gives a negative remainder here and so throws
            // IndexOutOfRangeException from the array.
            return UIConfiguration.GetUserValue(GroupName, SectionName, qualifierName, DefaultQualifierColors[index % DefaultQualifierColors.Length]);
        }

        /// <summary>
        /// Alpha on the 0–255 scale; 64 is about a quarter opacity, and the value is not clamped
        /// here.
        /// </summary>
        public static int QualifierFillAlpha {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.QualifierFillAlpha, /* Default */ 64); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.QualifierFillAlpha, value); }
        }

        /// <summary>
        /// The peak fill defaults all use alpha 64, so the fills stay translucent over the trace;
        /// the status (accepted, inspect, rejected, manual, alternate) only changes the base color.
        /// </summary>
        public static Color PrimaryPeakAcceptedFillColor {
            get {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrimaryPeakAcceptedFillColor, /* Default */ Color.FromArgb(64, Color.LightGreen));
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrimaryPeakAcceptedFillColor, value);
            }
        }

        public static Color PrimaryPeakInspectFillColor {
            get {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrimaryPeakInspectFillColor, /* Default */ Color.FromArgb(64, Color.Blue));
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrimaryPeakInspectFillColor, value);
            }
        }

        public static Color PrimaryPeakRejectedFillColor {
            get {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrimaryPeakRejectedFillColor, /* Default */ Color.FromArgb(64, Color.Red));
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrimaryPeakRejectedFillColor, value);
            }
        }

        public static Color PrimaryPeakManualIntegratedFillColor {
            get {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrimaryPeakManualIntegratedFillColor, /* Default */ Color.FromArgb(64, Color.DarkGreen));
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrimaryPeakManualIntegratedFillColor, value);
            }
        }

        public static Color AlternatePeakFillColor {
            get {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.AlternatePeakFillColor, /* Default */ Color.FromArgb(64, Color.Yellow));
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.AlternatePeakFillColor, value);
            }
        }

        public static bool ShowAlternateHits {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowAlternateHits, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowAlternateHits, value); }
        }

        public static bool NormalizeQualifiers {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.NormalizeQualifiers, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.NormalizeQualifiers, value); }
        }

        public static bool ShowPeakLabels {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowPeakLabels, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowPeakLabels, value); }
        }

        public static bool ShowBaselines {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowBaselines, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowBaselines, value); }
        }

        public static bool ShowQualifierAnnotations {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowQualifierAnnotations, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowQualifierAnnotations, value); }
        }

        public static bool ShowUncertaintyBand {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowUncertaintyBand, /* Default */ false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowUncertaintyBand, value); }
        }

        public static bool FillPeaks {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FillPeaks, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FillPeaks, value); }
        }

        public static bool ShowBaselineCalculationPoints {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowBaselineCalculationPoints, /* Default */ false); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowBaselineCalculationPoints, value); }
        }

        /// <summary>
        /// Unlike the border colors above, this default is a fixed gray and does not follow a
        /// general graphics setting.
        /// </summary>
        public static Color TuneStepBorderColor {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.TuneStepBorderColor, /* Default */ Color.Gray); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.TuneStepBorderColor, value); }
        }

        public static bool ShowTuneStepBorder {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowTuneStepBorder, /* Default */ true); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowTuneStepBorder, value); }
        }

        /// <summary>
        /// Default taken from the general graphics precursor size on each get; the precursor line
        /// and fill colors below follow the same pattern.
        /// </summary>
        public static int PrecursorSize {
            get {
                int baseValue = UIConfiguration.GraphicsPrecursorSize;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrecursorSize, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrecursorSize, value);
            }
        }

        public static Color PrecursorLineColor {
            get {
                Color baseValue = UIConfiguration.GraphicsPrecursorLineColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrecursorLineColor, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrecursorLineColor, value);
            }
        }

        public static Color PrecursorFillColor {
            get {
                Color baseValue = UIConfiguration.GraphicsPrecursorFillColor;
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.PrecursorFillColor, /* Default */ baseValue);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.PrecursorFillColor, value);
            }
        }

        /// <summary>
        /// Returns the peak-label types from a comma-separated list of enum names, e.g.
        /// "Area,Height" gives [Area, Height]. With no configuration or no stored value the result
        /// is [RetentionTime].
        /// </summary>
        public static ChromatogramPeakLabelType[] GetChromatogramPeakLabels() {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();

            // A missing user configuration is treated the same as an unset key.
            string settingValue = ((config != null) ? config.GetString(GroupName, SectionName, SettingName.ChromatogramPeakLabels)
                                                    : null);
            if (settingValue == null) {
                settingValue = ChromatogramPeakLabelType.RetentionTime.ToString();
            }
            List<ChromatogramPeakLabelType> types = new List<ChromatogramPeakLabelType>();
            if (settingValue != null) {
                try {
                    // An empty stored string, which SetChromatogramPeakLabels writes for an empty
                    // or null array, splits into one empty name; Enum.Parse rejects it and the
                    // catch below turns the result into [RetentionTime].
                    string[] labels = settingValue.Split(new char[] { ',' });
                    foreach (string name in labels) {
                        ChromatogramPeakLabelType type = (ChromatogramPeakLabelType)Enum.Parse(
                                                            typeof(ChromatogramPeakLabelType), name);
                        types.Add(type);
                    }
                } catch (ArgumentException ae) {
                    Trace.WriteLineIf(ts.TraceError, ae, CatError);
                    types.Clear();
                    types.Add(ChromatogramPeakLabelType.RetentionTime);
                } catch (Exception e) {
                    Trace.WriteLineIf(ts.TraceError, e, CatError);
                    throw;
                }
            }
            return types.ToArray();
        }

        /// <summary>
        /// Stores the types as enum names joined by commas, the format GetChromatogramPeakLabels
        /// parses, e.g. [CompoundName, Area] becomes "CompoundName,Area". Duplicates are kept as
        /// given.
        /// </summary>
        public static void SetChromatogramPeakLabels(ChromatogramPeakLabelType[] types) {
            AppConfiguration config = AppConfiguration.GetUserConfiguration();
            // Without a user configuration the call does nothing and the previous list stays in
            // effect.
            if (config == null) {
                return;
            }

            StringBuilder builder = new StringBuilder();
            if (types != null) {
                foreach (ChromatogramPeakLabelType type in types) {
                    // The comma goes before every name except the first, so there are no leading
                    // or trailing separators.
                    if (builder.Length != 0) {
                        builder.Append(',');
                    }
                    builder.Append(type.ToString());
                }
            }
            // A null or empty array stores an empty string rather than removing the key.
            config.SetString(GroupName, SectionName, SettingName.ChromatogramPeakLabels, builder.ToString());
        }

        /// <summary>
        /// Defaults to false, so label captions are hidden until the user turns them on.
        /// </summary>
        public static bool ShowChromatogramPeakLabelCaption {
            get {
                return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.ShowChromatogramPeakLabelCaption, false);
            }
            set {
                UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.ShowChromatogramPeakLabelCaption, value);
            }
        }

        /// <summary>
        /// Maps a label type to the caption that the worktable uses for the matching column, so
        /// chart labels and worktable headers share one caption. Compound name comes from the
        /// target-compound relation and the others from the peak relation; sample concentration
        /// uses the calculated-concentration column.
        /// </summary>
        public static string GetCaptionFromPeakLabelType(ChromatogramPeakLabelType type) {
            switch (type) {
            case ChromatogramPeakLabelType.Area:
                    return WorktableConfiguration.GetColumnCaption(
                            SchemaConsts.RelationFkTargetCompoundPeak,
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.Area);
            case ChromatogramPeakLabelType.CompoundName:
                    return WorktableConfiguration.GetColumnCaption(
                            SchemaConsts.RelationFkBatchTargetCompound,
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.TargetCompound.CompoundName);
            case ChromatogramPeakLabelType.Height:
                    return WorktableConfiguration.GetColumnCaption(
                            SchemaConsts.RelationFkTargetCompoundPeak,
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.Height);
            case ChromatogramPeakLabelType.RetentionTime:
                    return WorktableConfiguration.GetColumnCaption(
                            SchemaConsts.RelationFkTargetCompoundPeak,
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.RetentionTime);
            case ChromatogramPeakLabelType.SampleConcentration:
                    return WorktableConfiguration.GetColumnCaption(
                            SchemaConsts.RelationFkTargetCompoundPeak,
                            Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema.Peak.CalculatedConcentration);
            // Types with no matching column fall back to the enum name itself.
            default:
                return type.ToString();
            }
        }

        #region Fit to Peak Start/End

        /// <summary>
        /// Key is "FitToPeak" followed by the view name, e.g. "FitToPeakChromatogram"; each view
        /// keeps its own flag, defaulting to false.
        /// </summary>
        private static bool GetFitToPeak(string type) {
            return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.FitToPeak + type, false);
        }

        private static void SetFitToPeak(string type, bool value) {
            UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.FitToPeak + type, value);
        }

        /// <summary>
        /// The four fit-to-peak properties differ only in the suffix passed, so the chromatogram,
        /// overlay and ISTD variants can be set independently.
        /// </summary>
        public static bool FitToPeakChromatogram {
            get { return GetFitToPeak("Chromatogram"); }
            set { SetFitToPeak("Chromatogram", value); }
        }

        public static bool FitToPeakOverlay {
            get { return GetFitToPeak("Overlay"); }
            set { SetFitToPeak("Overlay", value); }
        }

        public static bool FitToPeakIstdChromatogram {
            get { return GetFitToPeak("IstdChromatogram"); }
            set { SetFitToPeak("IstdChromatogram", value); }
        }

        public static bool FitToPeakIstdOverlay {
            get { return GetFitToPeak("IstdOverlay"); }
            set { SetFitToPeak("IstdOverlay", value); }
        }
        #endregion

        /// <summary>
        /// Copies this pane's whole section, not single keys, into the given configuration.
        /// </summary>
        public static void CopyTo(System.Configuration.Configuration config) {
            UIConfiguration.CopyTo(GroupName, SectionName, config);
        }

        /// <summary>
        /// Reverse of CopyTo: loads the whole section from the given configuration.
        /// </summary>
        public static void CopyFrom(System.Configuration.Configuration config) {
            UIConfiguration.CopyFrom(GroupName, SectionName, config);
        }

        #region Spectrum alternate color rows

        /// <summary>
        /// Second background used for alternating spectrum rows; the default RGB 239,239,239 is a
        /// light gray that is opaque because FromArgb with three values sets alpha to 255.
        /// </summary>
        public static Color SpectrumSecondBackColor {
            get { return UIConfiguration.GetUserValue(GroupName, SectionName, SettingName.SpectrumSecondBackColor, Color.FromArgb(239, 239, 239)); }
            set { UIConfiguration.SetUserValue(GroupName, SectionName, SettingName.SpectrumSecondBackColor, value); }
        }
        #endregion

        #region Chromatogram and Spectrum Pane Mode

        /// <summary>
        /// Returns the stored string as is, without checking it against PaneMode, so callers must
        /// parse it themselves.
        /// </summary>
        public static string ChromSpecPaneMode {
            get {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                string settingValue = ((config != null) ? config.GetString(GroupName, SectionName, SettingName.ChromSpecPaneMode) : string.Empty);

                // A missing value, an empty one or an absent configuration all fall back to
                // ChromSpec.
                if (!String.IsNullOrEmpty(settingValue)) {
                    return settingValue;
                }
                return PaneMode.ChromSpec.ToString();
            }
            set {
                AppConfiguration config = AppConfiguration.GetUserConfiguration();
                // Without a user configuration the assigned mode is silently dropped and later
                // reads return the ChromSpec default.
                if (config != null) {
                    config.SetString(GroupName, SectionName, SettingName.ChromSpecPaneMode, value);
                }
            }
        }
        #endregion

        #endregion
    }
}
