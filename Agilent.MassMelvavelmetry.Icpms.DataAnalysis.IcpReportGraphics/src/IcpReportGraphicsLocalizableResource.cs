namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Display names of the semi-quant outlier checks that the report lists as failed.
    /// </summary>
    internal static class IcpReportGraphicsLocalizableResource
    {
        internal static string SQOutlierArgideName { get { return Properties.Resources.SQOutlierArgideName; } }
        internal static string SQOutlierBackgroundName { get { return Properties.Resources.SQOutlierBackgroundName; } }
        internal static string SQOutlierDimerName { get { return Properties.Resources.SQOutlierDimerName; } }
        internal static string SQOutlierDoublyChargedIonName { get { return Properties.Resources.SQOutlierDoublyChargedIonName; } }
        internal static string SQOutlierHydrideName { get { return Properties.Resources.SQOutlierHydrideName; } }
        internal static string SQOutlierOxideName { get { return Properties.Resources.SQOutlierOxideName; } }
    }
}
