namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// The user defined time-to-mass & mass-to-time converter.
	/// </summary>
	public interface ITofCalibration
	{
		/// <summary>
		/// Converts time in us to mass in u.
		/// </summary>
		/// <param name="times"></param>
		/// <returns></returns>
		double TimeToMass(IPSetTofCalibration calibration, double time);

		/// <summary>
		/// Converts mass in u to time in us.
		/// </summary>
		/// <param name="masses"></param>
		/// <returns></returns>
		double MassToTime(IPSetTofCalibration calibration, double mass);

		/// <summary>
		/// Converts times in us to masses in u.
		/// </summary>
		/// <param name="times"></param>
		/// <returns></returns>
		double[] TimeToMass(IPSetTofCalibration calibration, double[] times);

		/// <summary>
		/// Converts masses in u to times in us.
		/// </summary>
		/// <param name="masses"></param>
		/// <returns></returns>
		double[] MassToTime(IPSetTofCalibration calibration, double[] masses);
	}
}
