using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// What a print or export command produces: the destination and its path (or a file name made
    /// up from the data), what is reported and which results, the delimiter and title of exported
    /// tables, and an optional limit on the peaks per spectrum.
    /// </summary>
    [Serializable]
    public class PSetReportCommandBase : ParameterSet, IPSetReportCommand
    {
        public const string KeyReportDestination = "ReportDestination";
        public const string KeyDestinationPath = "DestinationPath";
        public const string KeyUseDefaultFilename = "UseDefaultFilename";
        public const string KeyResultsToInclude = "ResultsToInclude";
        public const string KeyDelimiter = "Delimiter";
        public const string KeyEnableSpectralPeakLimit = "EnableSpectralPeakLimit";
        public const string KeySpectralPeakLimit = "SpectralPeakLimit";
        private const string KeyOverwriteExistingData = "OverwriteExistingData";
        private const string KeySelectedContents = "SelectedContents";
        private const string KeyTableTitle = "TableTitle";
        private const string KeyDataItemID = "DataItemID";

        /// <summary>A print preview of the peak table with all results, tab-delimited, no peak limit.</summary>
        public PSetReportCommandBase()
        {
            SetParameter(KeyReportDestination, new EnumParameter<ReportDestination>("Print preview", ReportDestination.PrintPreview));
            SetParameter(KeyDestinationPath, new StringParameter("Destination", string.Empty));
            SetParameter(KeyUseDefaultFilename, new BoolParameter("Make up the file name", true));
            SetParameter(KeyOverwriteExistingData, new BoolParameter("Overwrite existing data", false));
            SetParameter(KeySelectedContents, new EnumParameter<ReportContents>("Contents", ReportContents.PeakTable));
            SetParameter(KeyResultsToInclude, new EnumParameter<ContentToInclude>("Results", ContentToInclude.AllResults));
            SetParameter(KeyDelimiter, new StringParameter("Delimiter", "\t"));
            SetParameter(KeyTableTitle, new StringParameter("Table title", string.Empty));
            SetParameter(KeyEnableSpectralPeakLimit, new BoolParameter("Limit the peaks per spectrum", false));
            SetParameter(KeySpectralPeakLimit, new LongParameter("Peaks per spectrum", 100, PSetValues.AtLeast(1L)));
            SetParameter(KeyDataItemID, new LongParameter("Data item", -1, new LongParameterLimit()));
        }

        public PSetReportCommandBase(PSetReportCommandBase source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public ReportDestination SelectedDestination
        {
            get { return this.Get<ReportDestination>(KeyReportDestination); }
            set { this.Set(KeyReportDestination, value); }
        }

        public string DestinationPath
        {
            get { return this.Get<string>(KeyDestinationPath); }
            set { this.Set(KeyDestinationPath, value); }
        }

        public bool UseDefaultFilename
        {
            get { return this.Get<bool>(KeyUseDefaultFilename); }
            set { this.Set(KeyUseDefaultFilename, value); }
        }

        public bool OverwriteExistingData
        {
            get { return this.Get<bool>(KeyOverwriteExistingData); }
            set { this.Set(KeyOverwriteExistingData, value); }
        }

        public ReportContents SelectedContents
        {
            get { return this.Get<ReportContents>(KeySelectedContents); }
            set { this.Set(KeySelectedContents, value); }
        }

        public ContentToInclude ResultsToInclude
        {
            get { return this.Get<ContentToInclude>(KeyResultsToInclude); }
            set { this.Set(KeyResultsToInclude, value); }
        }

        public string Delimiter
        {
            get { return this.Get<string>(KeyDelimiter); }
            set { this.Set(KeyDelimiter, value); }
        }

        public string TableTitle
        {
            get { return this.Get<string>(KeyTableTitle); }
            set { this.Set(KeyTableTitle, value); }
        }

        public bool EnableSpectralPeakLimit
        {
            get { return this.Get<bool>(KeyEnableSpectralPeakLimit); }
            set { this.Set(KeyEnableSpectralPeakLimit, value); }
        }

        public long SpectralPeakLimit
        {
            get { return this.Get<long>(KeySpectralPeakLimit); }
            set { this.Set(KeySpectralPeakLimit, value); }
        }

        /// <summary>The data item reported; -1 for none chosen.</summary>
        public long DataItemID
        {
            get { return this.Get<long>(KeyDataItemID); }
            set { this.Set(KeyDataItemID, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetReportCommandBase(this);
        }
    }
}
