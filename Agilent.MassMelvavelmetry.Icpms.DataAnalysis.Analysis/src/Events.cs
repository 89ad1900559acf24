/*
 * Declares the processing states of an analysis and handler delegates for calibration, manual
 * integration, batch, compound list, skipped sample row and quantitation events, each taking a
 * sender and plain EventArgs.
 */
using System;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    public enum ProcessingState
    {
        Initialized,
        Processed,
        Dirty,
        Error
    }

    public delegate void CalibrationChangedEventHandler(object sender, EventArgs args);
    public delegate void ManualIntegrationEventHandler(object sender, EventArgs args);
    public delegate void BatchAnalyzedEventHandler(object sender, EventArgs args);

    public delegate void CompoundListChangedEventHandler(object sender, EventArgs args);

    public delegate void SampleRowSkippedEventHandler(object sender, EventArgs args);
    public delegate void CompoundQuantitationEventHandler(object sender, EventArgs args);
}
