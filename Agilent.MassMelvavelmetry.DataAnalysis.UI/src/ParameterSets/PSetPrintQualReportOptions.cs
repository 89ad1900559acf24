using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// How qualitative reports are produced: printed (with preview and printer) and/or saved (inside
    /// the data file or in a chosen folder, overwriting or under a new name), one report per data
    /// file, with all or only the highlighted results. The report style and whether the settings
    /// belong to a worklist decide which options apply.
    /// </summary>
    [Serializable]
    public class PSetPrintQualReportOptions : ParameterSet
    {
        public const string KeyPrintReport = "PrintReport";
        public const string KeyPrintPreview = "PrintPreview";
        public const string KeyPrinterName = "PrinterName";
        public const string KeySaveReport = "SaveReport";
        public const string KeySaveReportInsideDataFile = "SaveReportInsideDataFile";
        public const string KeySpecifiedReportDirectory = "SpecifiedReportDirectory";
        public const string KeyOverwriteExistingReport = "OverwriteExistingReport";
        public const string KeySeparateReportPerDataFile = "SeparateReportPerDataFile";
        public const string KeyContentToInclude = "ContentToInclude";
        private const string KeyReportType = "ReportType";
        private const string KeyWorklistSettings = "WorklistSettings";

        /// <summary>Printed to the default printer and saved inside the data file under a new name, one report per data file, all results.</summary>
        public PSetPrintQualReportOptions()
        {
            SetParameter(KeyPrintReport, new BoolParameter("Print report", true));
            SetParameter(KeyPrintPreview, new BoolParameter("Print preview", false));
            SetParameter(KeyPrinterName, new StringParameter("Printer name", string.Empty));
            SetParameter(KeySaveReport, new BoolParameter("Save report", true));
            SetParameter(KeySaveReportInsideDataFile, new BoolParameter("Inside data file's reports subdirectory", true));
            SetParameter(KeySpecifiedReportDirectory, new StringParameter("Report directory", string.Empty));
            SetParameter(KeyOverwriteExistingReport, new BoolParameter("Overwrite existing report", false));
            SetParameter(KeySeparateReportPerDataFile, new BoolParameter("Separate report for each data file", true));
            SetParameter(KeyContentToInclude, new EnumParameter<ContentToInclude>("Report contents", ContentToInclude.AllResults));
            SetParameter(KeyReportType, new EnumParameter<ReportStyleType>("Report style", ReportStyleType.AnalysisReport));
            SetParameter(KeyWorklistSettings, new BoolParameter("Worklist settings", false));
        }

        public PSetPrintQualReportOptions(PSetPrintQualReportOptions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool PrintReport
        {
            get { return this.Get<bool>(KeyPrintReport); }
            set { this.Set(KeyPrintReport, value); }
        }

        public bool PrintPreview
        {
            get { return this.Get<bool>(KeyPrintPreview); }
            set { this.Set(KeyPrintPreview, value); }
        }

        public string PrinterName
        {
            get { return this.Get<string>(KeyPrinterName); }
            set { this.Set(KeyPrinterName, value); }
        }

        public bool SaveReport
        {
            get { return this.Get<bool>(KeySaveReport); }
            set { this.Set(KeySaveReport, value); }
        }

        public bool SaveReportInsideDataFile
        {
            get { return this.Get<bool>(KeySaveReportInsideDataFile); }
            set { this.Set(KeySaveReportInsideDataFile, value); }
        }

        public string SpecifiedReportDirectory
        {
            get { return this.Get<string>(KeySpecifiedReportDirectory); }
            set { this.Set(KeySpecifiedReportDirectory, value); }
        }

        public bool OverwriteExistingReport
        {
            get { return this.Get<bool>(KeyOverwriteExistingReport); }
            set { this.Set(KeyOverwriteExistingReport, value); }
        }

        public bool SeparateReportPerDataFile
        {
            get { return this.Get<bool>(KeySeparateReportPerDataFile); }
            set { this.Set(KeySeparateReportPerDataFile, value); }
        }

        public ContentToInclude ContentToInclude
        {
            get { return this.Get<ContentToInclude>(KeyContentToInclude); }
            set { this.Set(KeyContentToInclude, value); }
        }

        public ReportStyleType ReportType
        {
            get { return this.Get<ReportStyleType>(KeyReportType); }
            set { this.Set(KeyReportType, value); }
        }

        public bool WorklistSettings
        {
            get { return this.Get<bool>(KeyWorklistSettings); }
            set { this.Set(KeyWorklistSettings, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetPrintQualReportOptions(this);
        }
    }
}
