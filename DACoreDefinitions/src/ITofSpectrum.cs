namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface ITofSpectrum : IMassSpectrum
	{
        // This should not mutate the data.
        IPSetTofCalibration Calibration { get; set; }

        new ITofSpectrum Clone();

        /// <summary>
        /// Replaces the calibration and recomputes the data from it.
        /// </summary>
        void Recalibrate(IPSetTofCalibration newCalibration);
        /// <summary>
        /// Fills the spectrum with zero values.
        /// </summary>
        void ZeroFill();
    }
}
