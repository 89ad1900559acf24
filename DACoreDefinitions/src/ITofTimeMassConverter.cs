namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// The internal interface for TOF Time/Mass converter.
	/// Agilent.MassMelvavelmetry.DataAnalysis.Utilities.AMatrix.ADataAccess.ScanNodeTofSpectrum class will
	/// implement this interface as the calling point when user call PSetTOFCalibration.UseAgilentCalibration
	/// is true.
	/// </summary>
	public interface ITofTimeMassConverter
	{
		/// <summary>
		/// Converts time in us to mass in Da.
		/// </summary>
		/// <param name="mass"></param>
		/// <returns></returns>
		double TimeToMass(double mass);

		/// <summary>
		/// Converts mass in Da to time in us.
		/// </summary>
		/// <param name="time"></param>
		/// <returns></returns>
		double MassToTime(double time);

		/// <summary>
		/// Converts times in us to masses in Da.
		/// </summary>
		/// <param name="times"></param>
		/// <returns></returns>
		double[] TimesToMasses(double[] times);

		/// <summary>
		/// Converts masses in Da to times in us.
		/// </summary>
		/// <param name="masses"></param>
		/// <returns></returns>
		double[] MassesToTimes(double[] masses);
	}
}
