/*
 * Spectrum for UV data with its own description; it asserts compatibility with a candidate and
 * returns a compatible spectrum from an array of candidates.
 */
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// UVSpectrum interface
	/// </summary>
	public interface IUVSpectrum : ISpectrum
	{
        IUVSpecDescription Description { get; }

		void AssertIsCompatible(IUVSpectrum candidate);
        new IUVSpectrum Clone();
        IUVSpectrum CompatibleSpectrum(IUVSpectrum[] candidates);
	}
}
