/*
 * Takes a TOF spectrum through Initialize and carries out the recalibration through Apply.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IRecalibrationUI
	{
		void Initialize(ITofSpectrum spectrum);
		void Apply();
	}
}
