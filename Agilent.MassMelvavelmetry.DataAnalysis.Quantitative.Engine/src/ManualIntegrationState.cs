namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    /// <summary>
    /// Indicates whether or not a component has been ever manually integrated directly or indirectly
    /// </summary>
    [System.Flags]
    public enum ManualIntegrationState: short {
        /// <summary>
        /// Neither the component nor its internal standard has ever been manually integrated
        /// </summary>
        NotManuallyIntegrated = 0b00,

        /// <summary>
        /// This component itself has been manually integrated directly
        /// </summary>
        DirectlyManuallyIntegrated = 0b01,

        /// <summary>
        /// This component's internal standard has ever been manually integrated
        /// </summary>
        RelatedISTDIsManuallyIntegrated = 0b10,
    }
}
