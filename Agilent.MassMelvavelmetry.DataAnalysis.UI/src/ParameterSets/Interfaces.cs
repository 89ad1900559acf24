namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Finding compounds from auto MS/MS data (PSetFindCpdsAutoMsMs).</summary>
    public interface IPSetFindCpdsAutoMsMs : IParameterSet
    {
    }

    /// <summary>What the last TOF recalibration used (PSetLastCalibrationInfo).</summary>
    public interface IPSetLastCalibrationInfo : IParameterSet
    {
        /// <summary>The tolerance (ppm of the known mass) within which a measured mass matches a reference mass.</summary>
        double LastUsedToleranceValue { get; set; }

        string LastUsedReferenceMassFilename { get; set; }

        bool UseReferenceMassList { get; set; }

        string LastUsedReferenceMassList { get; set; }

        /// <summary>Measured masses are taken from the highlighted peaks.</summary>
        bool UseHighlightedPeaks { get; }

        /// <summary>Else, when not empty, from the highest peak in each of these ranges.</summary>
        RangeCollection SelectedRanges { get; }
    }

    /// <summary>The formula of a TOF calibration step.</summary>
    public enum TofCalibrationFormula
    {
        Unspecified = 0,
        Mixed = 1,
        /// <summary>sqrt(m) = A (t - t0); its coefficients are A and t0.</summary>
        Traditional = 2,
        FourTerm = 3,
        Polynomial = 4,
    }

    /// <summary>One step of a TOF mass calibration (a parameter "0", "1" ... of an IPSetTofCalibration).</summary>
    public interface IPSetTofCalStep : IParameterSet
    {
        TofCalibrationFormula CalibrationFormula { get; }

        /// <summary>The coefficient at index, in the order the formula names them.</summary>
        double GetCoefficient(int index);
    }
}
