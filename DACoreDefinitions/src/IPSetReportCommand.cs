namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What to print or export, and where.
    /// </summary>
    public interface IPSetReportCommand : IParameterSet
    {
        ReportDestination SelectedDestination { get; set; }

        /// <summary>Printer name or file path.</summary>
        string DestinationPath { get; set; }

        bool UseDefaultFilename { get; set; }

        bool OverwriteExistingData { get; set; }

        ReportContents SelectedContents { get; set; }

        ContentToInclude ResultsToInclude { get; set; }

        /// <summary>Separator between exported columns.</summary>
        string Delimiter { get; set; }

        string TableTitle { get; set; }

        bool EnableSpectralPeakLimit { get; set; }

        long SpectralPeakLimit { get; set; }

        /// <summary>Id of the data item whose rows are reported.</summary>
        long DataItemID { get; set; }
    }
}
