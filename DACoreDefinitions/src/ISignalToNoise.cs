namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Interface to the code that does Signal to Noise calculation
	/// Signal to noise methods are selected by the PSetSignalToNoise
	/// that is why it gets passed in for every call
	/// </summary>
	public interface ISignalToNoise
	{
	    /// <summary>
	    /// CalculateNoise finds noise only, while the others also calculate signal-to-noise.
	    /// </summary>
	    void CalculateNoise(IFXData data, IPSetSignalToNoise snrParameters);
		void CalculateSignalToNoise(IFXData data, IPSetSignalToNoise snrParameters);
		/// <summary>
		/// This overload lets a caller supply its own peak finder and peak find parameters.
		/// </summary>
		void CalculateSignalToNoise(IFXData data, IPSetSignalToNoise snrParameters, IFindPeaks peakFinder, IFindPeaksParameters peakFindParameters);

	}
}
