namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The message type of a validation message.
    /// </summary>
    /// <remarks>
    /// The message types are: <BR />
    /// Info: Informational message in blue. <BR />
    /// Warning: Warning message in yellow. <BR />
    /// Error: Error message in red.
    /// </remarks>
    public enum ValidationMessageType
    {
        /// <summary>
        /// Informational message in blue
        /// </summary>
        Info,
        /// <summary>
        /// Warning message in yellow
        /// </summary>
        Warning,
        /// <summary>
        /// Error message in red
        /// </summary>
        Error
    }
    
}
