using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Options that control which controls a print or export dialog shows.
    /// </summary>
    public interface IPrintExportOptions
    {
        /// <summary>
        /// Whether the output uses row data.
        /// </summary>
        bool UsingRowData { get; set; }

        /// <summary>
        /// Show Checkmark LineDefinition
        /// </summary>
        bool ShowCheckmarkBox { get; set; }

        /// <summary>
        /// Show OnlyHighlighted CheckBox
        /// </summary>
        bool ShowOnlyHighlightedCheckBox { get; set; }

        /// <summary>
        /// Show OnlyVisibleColumn CheckBox
        /// </summary>
        bool ShowOnlyVisibleColumnsCheckBox { get; set; }

        /// <summary>
        /// Show PeakLimit Control
        /// </summary>
        bool ShowPeakLimitControl { get; set; }

        /// <summary>
        /// Show printPreview window before printing
        /// </summary>
        bool ShowPrintPreview { get; set; }

        /// <summary>
        /// DisplaySettingChange. Report Type has been changed, or OnlyHighlight, and OnlyVisibleColumn items are changed.
        /// </summary>
        event DisplaySettingsChangedEventHandler DisplaySettingsChangeEvent;
    }
}
