namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// TOF mass calibration; its steps are the parameters "0", "1" ...
    /// </summary>
    public interface IPSetTofCalibration : IParameterSet
    {
        /// <summary>Number of calibration steps.</summary>
        int StepCount { get; }

        IonPolarity IonPolarity { get; set; }

        new IPSetTofCalibration Clone();
    }
}
