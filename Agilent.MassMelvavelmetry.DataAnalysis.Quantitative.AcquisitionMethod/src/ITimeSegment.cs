namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This is an input only data structure of acquisition time segment, which contains all
    /// of the key acquisition parameters for the measured analytes that you will need to build
    /// an Agilent.MassMelvavelmetry.DataAnalysis.Quantitative method or perform sanity checks.
    /// </summary>
    public interface ITimeSegment
    {
        /// <summary>
        /// The 1 based index of this time segment in the qMethod
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Start time of this time segment in minutes.
        /// </summary>
        double StartTime { get; }

        /// <summary>
        /// End time of this time segment in minutes.
        /// </summary>
        double EndTime { get; }

        /// <summary>
        /// Test if the passed retention time is in the range [start, end] of the time segment
        /// </summary>
        bool Contains( double rt );

        /// <summary>
        /// Returns the Q1 values of the compounds in the time segment
        /// </summary>
        /// <returns></returns>
        double[] GetPrecursorIons();

        /// <summary>
        /// Returns all target and ISTD compounds in this time segment
        /// </summary>
        IAcquisitionCompound[] GetCompounds();

        /// <summary>
        /// Return the information on a target compound in current time segment
        /// </summary>
        /// <param name="compoundName">Target compound name</param>
        /// <param name="precursorIon">mass of compound's precursor ion</param>
        IAcquisitionCompound GetCompound( string compoundName, double precursorIon );
    }
}
