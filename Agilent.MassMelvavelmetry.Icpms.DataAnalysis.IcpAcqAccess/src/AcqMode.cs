namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// The acquisition modes of an acq method.
	/// </summary>
	public enum AcqMode : int
	{
		/// <summary>
		/// Numeric values are stored on disk, so do not renumber them.
		/// </summary>
		Spectrum		= 0,
		TRA				= 1,
		TimeProgram		= 2,
		Isotope			= 3,
		MultiSpectrum	= 4,
		MultiIsotope	= 5,
		// Run modes the data-access wrapper (IcpDataAccessWrapper) tells primary data and tune-step data by;
		// numbered after the stored ones.
		Custom			= 6,
		Thermo			= 7,
		Parallel		= 8,
		Tune			= 9,
		ArKgAutoTune	= 10,
	}
}
