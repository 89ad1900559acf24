namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Temperary interface for TOF Calibrator
	/// </summary>
	public interface ITofCalibrator
	{
		/// <summary>
		/// Times and masses are paired by index, so both arrays must have the same length.
		/// </summary>
		void Calibrate(double[] times, double[] masses);
		void Recalibrate(double[] times, double[] masses);
	}
}
