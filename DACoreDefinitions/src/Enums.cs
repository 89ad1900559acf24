using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Members have no explicit values, so each takes its position starting at 0. Inserting a
    /// member in the middle shifts the number of every member after it.
    /// </summary>
    public enum DataAction
    {
        ItemAdded,
        ItemDeleted,

        ChangedHighlight,
        ChangedCheckMark,

        ChangedExhibit,

        ExtractedMSActuals,

        ChangedPlotAnnotations,
        ChangedUnitsPrecisionOfDataObject,

        ChangedChargeState,
        ChangedNormalization,
        ChangedSignalToNoise,

        ChangedPeakList,
        ChangedPeakListHighlights,

        ChangedUnitsPrecisionOfDisplayPreferences,
        ClearedProcessingResults,

        ChangedPeakLabels,

        ChangedColor,
        ChangedDescription,

        ChangedDataObject,

        ChangedValidationStatus,
        ChangedAnchoredFlag,

        ChangedDeviceDelays,

        ChangedMFGResults,
        ChangedSelectedFormula,
        ChangedFormulaHighlight,

        ChangedDBSearchResults,
        ChangedSelectedDBHit,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        InsertItem = 27,
        Replace = 28,
        Refresh = 29,
        ChangeRenderProperties = 30,
        ChromatogramUpdate = 31,
        DisplayUpdate = 32,
        EnableBackgroundSubtraction = 33,
        DisableBackgroundSubtraction = 34,
        EnableIntegration = 35,
        DisableIntegration = 36,
        ExpandSubTree = 37,
        MetaDataReceived = 38,
        SetupBasedOnEIC = 39,
    }
    /// <summary>
    /// This names the resource base from which each member's display text key is resolved.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum DetectionFilteringType
    {
        /// <summary>
        /// Each member's attribute names a resource key. Renaming a key without changing the
        /// resource file breaks the display text.
        /// </summary>
        [DisplayTextResourceAttribute("DetectionFilteringType_FivePoint")]
        FivePoint = 0,
        [DisplayTextResourceAttribute("DetectionFilteringType_SevenPoint")]
        SevenPoint = 1,
        [DisplayTextResourceAttribute("DetectionFilteringType_NinePoint")]
        NinePoint = 2
    }
    /// <summary>
    /// Bit mask for selecting buttons for dialogs.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum DialogButtons
    {
        /// <summary>
        /// Check this on for an OK button.
        /// </summary>
        [DisplayTextResourceAttribute("DialogButtons_OK")]
        OK = 1,
        /// <summary>
        /// Check this on for a Cancel button.
        /// </summary>
        [DisplayTextResourceAttribute("DialogButtons_Cancel")]
        Cancel = 2,
        /// <summary>
        /// Check this on for a Default button.
        /// </summary>
        [DisplayTextResourceAttribute("DialogButtons_Default")]
        Default = 4,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("DialogButtons_All")] All = OK | Cancel | Default,
    }
    /// <summary>
    /// Types of chromatographic data depending on source.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum DataSourceType
    {
        /// <summary>
        /// This identifies data collected by an actual device run by user action.
        /// </summary>
        [DisplayTextResourceAttribute("DataSourceType_Acquired")]
        Acquired = 0,
        /// <summary>
        /// This identifies data imported from another file.
        /// </summary>
        [DisplayTextResourceAttribute("DataSourceType_Imported")]
        Imported = 1,
        /// <summary>
        /// This identifies data meant to be a reference (to another batch of data).
        /// </summary>
        [DisplayTextResourceAttribute("DataSourceType_Reference")]
        Reference = 2,
    }
    /// <summary>
    /// Chromatographic units.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum ChromXUnitType
    {
        /// <summary>
        /// Units are in minutes.
        /// </summary>
        [DisplayTextResourceAttribute("ChromXUnitType_Minutes")]
        Minutes = 0,
        /// <summary>
        /// Units are in seconds.
        /// </summary>
        [DisplayTextResourceAttribute("ChromXUnitType_Seconds")]
        Seconds = 1,
        /// <summary>
        /// Units are instrument specific.  This item should be known to the translators
        /// so they can do something logical and consistent in user information.
        /// </summary>
        [DisplayTextResourceAttribute("ChromXUnitType_ScanNumbers")]
        ScanNumbers = 2,
    }
    /// <summary>
    /// Type of background calculation based on peak boundaries.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum BackgroundSourceType
    {
        /// <summary>
        /// Requests no calculation of background.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_None")]
        None = 0,
        /// <summary>
        /// Requests that user designated spectrum be used for background.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_DesignatedBackgroundSpectrum")]
        DesignatedBackgroundSpectrum = 1,
        /// <summary>
        /// Requests background to be determined from peak start value.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_PeakStart")]
        PeakStart = 2,
        /// <summary>
        /// Requests background to be determined from peak end value.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_PeakEnd")]
        PeakEnd = 3,
        /// <summary>
        /// Requests background to be determined from average of peak start and end values.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_PeakStartAndEnd")]
        PeakStartAndEnd = 4,
        /// <summary>
        /// Requests background to be determined from designated time range.
        /// </summary>
        [DisplayTextResourceAttribute("BackgroundSourceType_DesignatedTimeRange")]
        DesignatedTimeRange = 5,
    }
    /// <summary>
    /// Rules for finding peak baseline heights (the tops of baseline segments).
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum BaselinePreferenceType
    {
        /// <summary>
        /// The user prefers a baseline drop boundary selection style.
        /// </summary>
        [DisplayTextResourceAttribute("BaselinePreferenceType_BaselineDrop")]
        BaselineDrop = 0,
        /// <summary>
        /// The user prefers a tangent skim boundary selection style.
        /// </summary>
        [DisplayTextResourceAttribute("BaselinePreferenceType_Tangent")]
        Tangent = 1,
    }
    /// <summary>
    /// Drawing styles for plots.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum DrawingMode
    {
        /// <summary>
        /// Draw points only for data.
        /// </summary>
        [DisplayTextResourceAttribute("DrawingMode_Point")]
        Point = 0,
        /// <summary>
        /// Draw lines only between data points.
        /// </summary>
        [DisplayTextResourceAttribute("DrawingMode_Line")]
        Line = 1,
        /// <summary>
        /// Draw both lines and points where the points are clearly visible.
        /// </summary>
        [DisplayTextResourceAttribute("DrawingMode_Connected")]
        Connected = 2,
        /// <summary>
        /// Draw a vertical spike from the baseline at each data point.
        /// </summary>
        [DisplayTextResourceAttribute("DrawingMode_Spikes")]
        ecmSpikes = 3,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("DrawingMode_Steps")] Steps = 4,
    }
    /// <summary>
    /// Types of gridded peak annotation mark shapes used to show a peak.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum AnnotationSymbol
    {
        /// <summary>
        /// Diamond shapes annotate peaks.
        /// </summary>
        [DisplayTextResourceAttribute("AnnotationSymbol_Diamond")]
        Diamond = 0,
        /// <summary>
        /// Circles annotate peaks.
        /// </summary>
        [DisplayTextResourceAttribute("AnnotationSymbol_Circle")]
        Circle = 1,
        /// <summary>
        /// Up-facing triangles annotate peaks.
        /// </summary>
        [DisplayTextResourceAttribute("AnnotationSymbol_TriangleUp")]
        TriangleUp = 2,
        /// <summary>
        /// Down-facing triangles annotate peaks.
        /// </summary>
        [DisplayTextResourceAttribute("AnnotationSymbol_TriangleDown")]
        TriangleDown = 3,
        /// <summary>
        /// Rectangles annotate peaks.
        /// </summary>
        [DisplayTextResourceAttribute("AnnotationSymbol_Rectangle")]
        Rectangle = 4,
    }
    /// <summary>
    /// Standard abbreviations.
    /// </summary>
    public enum Abbreviations
    {
        /// <summary>
        /// Explicit values keep each abbreviation's number fixed even if members are reordered.
        /// </summary>
        Acq = 0,
        Chrom = 1,
        Cmd = 2,
        Min = 3,
        Max = 4,
        MS = 5,
        Spec = 6,
    }
    /// <summary>
    /// Kinds of processing algorithms.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum AlgorithmType
    {
        [DisplayTextResourceAttribute("AlgorithmType_Integration")]
        Integration = 0,
        [DisplayTextResourceAttribute("AlgorithmType_FindCompounds")]
        FindCompounds = 1,
        [DisplayTextResourceAttribute("AlgorithmType_Masslist")]
        Masslist = 2,
        [DisplayTextResourceAttribute("AlgorithmType_FindByFormula")]
        FindByFormula = 3,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("AlgorithmType_AccurateMass")] AccurateMass = 4,
        [DisplayTextResourceAttribute("AlgorithmType_BinnedCpd")] BinnedCpd = 5,
        [DisplayTextResourceAttribute("AlgorithmType_SpectralPeak")] SpectralPeak = 6,
        [DisplayTextResourceAttribute("AlgorithmType_UnknownMFE")] UnknownMFE = 7,
    }
    /// <summary>
    /// Sources from which an analysis method can be loaded.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum AnalysisMethodLoadOptions
    {
        [DisplayTextResourceAttribute("AnalysisMethodLoadOptions_LoadFromWorklist")]
        LoadFromWorklist = 0,
        [DisplayTextResourceAttribute("AnalysisMethodLoadOptions_LoadFromResults")]
        LoadFromResults = 1,
        [DisplayTextResourceAttribute("AnalysisMethodLoadOptions_UseCurrentlyLoaded")]
        UseCurrentlyLoaded = 2,
    }
    /// <summary>
    /// Check mark states.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum CheckMarkStatus
    {
        [DisplayTextResourceAttribute("CheckMarkStatus_None")]
        None = 0,
        [DisplayTextResourceAttribute("CheckMarkStatus_Checked")]
        Checked = 1,
        [DisplayTextResourceAttribute("CheckMarkStatus_Unchecked")]
        Unchecked = 2,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("CheckMarkStatus_Partial")] Partial = 3,
    }
    /// <summary>
    /// Rules for picking the closest value.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum ClosestType
    {
        [DisplayTextResourceAttribute("ClosestType_Closest")]
        Closest = 0,
        [DisplayTextResourceAttribute("ClosestType_ClosestNotGreater")]
        ClosestNotGreater = 1,
        [DisplayTextResourceAttribute("ClosestType_ClosestNotLess")]
        ClosestNotLess = 2,
    }
    /// <summary>
    /// Content to include.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum ContentToInclude
    {
        [DisplayTextResourceAttribute("ContentToInclude_HighlightedResults")]
        HighlightedResults = 0,
        [DisplayTextResourceAttribute("ContentToInclude_AllResults")]
        AllResults = 1,
        [DisplayTextResourceAttribute("ContentToInclude_EntireDataFile")]
        EntireDataFile = 2,
    }
    /// <summary>
    /// Locations in which a context menu can be requested.
    /// </summary>
    [Flags]
    public enum ContextMenuLocation
    {
        /// <summary>
        /// Members are single bits so they can be combined. Unspecified is 0, and with flags any
        /// value "has" 0, so test it by equality.
        /// </summary>
        Unspecified = 0,
        PlotTitle = 1,
        Anchored = 2,
        Peak = 4,
        Background = 8,
        Node = 16,
        ColumnHeader = 32,
        /// <summary>
        /// Values double each time. A new location must take the next unused power of two, 128.
        /// </summary>
        Plot = 64,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        Cell = 128,
        LeftClickOnText = 256,
        PlotBottomLeft = 512,
        PlotTopRight = 1024,
        SettingsEditor = 2048,
    }
    /// <summary>
    /// Degree of units conversion support.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum ConversionSupport
    {
        [DisplayTextResourceAttribute("ConversionSupport_None")]
        None = 0,
        [DisplayTextResourceAttribute("ConversionSupport_PrecisionOnly")]
        PrecisionOnly = 1,
        [DisplayTextResourceAttribute("ConversionSupport_UnitsAndPrecision")]
        UnitsAndPrecision = 2,
    }
    /// <summary>
    /// Kinds of compound data objects.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum CpdDataObjectType
    {
        /// <summary>
        /// None is 0 and the rest are distinct bits, so for example MsSpectrum | MsChromatogram =
        /// 5.
        /// </summary>
        [DisplayTextResourceAttribute("CpdDataObjectType_None")]
        None = 0,
        [DisplayTextResourceAttribute("CpdDataObjectType_MsSpectrum")]
        MsSpectrum = 1,
        [DisplayTextResourceAttribute("CpdDataObjectType_MsMsSpectrum")]
        MsMsSpectrum = 2,
        [DisplayTextResourceAttribute("CpdDataObjectType_MsChromatogram")]
        MsChromatogram = 4,
        [DisplayTextResourceAttribute("CpdDataObjectType_MsMsChromatogram")]
        MsMsChromatogram = 8,
    }
    /// <summary>
    /// Fields used for compound database searches.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum CpdDbSearchFields
    {
        /// <summary>
        /// Search fields combine as bits. For example, MolecularFormula | Mass = 3.
        /// </summary>
        [DisplayTextResourceAttribute("CpdDbSearchFields_None")]
        None = 0,
        [DisplayTextResourceAttribute("CpdDbSearchFields_MolecularFormula")]
        MolecularFormula = 1,
        [DisplayTextResourceAttribute("CpdDbSearchFields_Mass")]
        Mass = 2,
        [DisplayTextResourceAttribute("CpdDbSearchFields_RetentionTime")]
        RetentionTime = 4,
        [DisplayTextResourceAttribute("CpdDbSearchFields_OptionalRetentionTime")]
        OptionalRetentionTime = 8,
    }
    /// <summary>
    /// Algorithms for finding compounds.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum CpdMiningAlgorithm
    {
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_Unspecified")]
        Unspecified = 0,
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByMolecularFeature")]
        FindByMolecularFeature = 1,
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByFormula")]
        FindByFormula = 2,
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByAutoMsMs")]
        FindByAutoMsMs = 3,
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_FindByTargetedMsMs")]
        FindByTargetedMsMs = 4,
        [DisplayTextResourceAttribute("CpdMiningAlgorithm_ProteinDeconvolution")]
        ProteinDeconvolution = 5,
    }
    /// <summary>
    /// Spectral types of a compound.
    /// </summary>
    [Flags]
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum CpdSpectralTypes
    {
        /// <summary>
        /// Bit values allow a compound to carry several spectral types at once, such as MS | MSMS =
        /// 3.
        /// </summary>
        [DisplayTextResourceAttribute("CpdSpectralTypes_Unspecified")]
        Unspecified = 0,
        [DisplayTextResourceAttribute("NitrogenRule_None")]
        MS = 1,
        [DisplayTextResourceAttribute("NitrogenRule_None")]
        MSMS = 2,
        [DisplayTextResourceAttribute("NitrogenRule_None")]
        IonSet = 4,
    }
    /// <summary>
    /// Organization of the data views.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum DataView
    {
        /// <summary>
        /// Only these two values are documented as valid for UIViewOrganizationChangedEventArgs.
        /// </summary>
        [DisplayTextResourceAttribute("DataView_AnalysisCentric")]
        AnalysisCentric = 0,
        [DisplayTextResourceAttribute("DataView_DataCentric")]
        DataCentric = 1,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("DataView_TimeBased")] TimeBased = 2,
    }
    /// <summary>
    /// Ways to determine the isotope width for deconvolution.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum DeconvolutionIsotopeWidthType
    {
        /// <summary>
        /// The explicit values fix the stored numbers independently of member order.
        /// </summary>
        [DisplayTextResourceAttribute("DeconvolutionIsotopeWidthType_Automatic")]
        Automatic = 0,
        [DisplayTextResourceAttribute("DeconvolutionIsotopeWidthType_OldAutomatic")]
        OldAutomatic = 1,
        [DisplayTextResourceAttribute("DeconvolutionIsotopeWidthType_Specified")]
        Specified = 2,
    }
    /// <summary>
    /// Handler for changes of the display settings.
    /// </summary>
    /// <param name="sender">Invoker of event.</param>
    /// <param name="e">Arguments to event.</param>
    public delegate void DisplaySettingsChangedEventHandler(object sender, EventArgs e);
}
