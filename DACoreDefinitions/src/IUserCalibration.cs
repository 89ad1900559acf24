/*
 * Checks for, saves and clears a user TOF calibration, saving from a calibration set alone or
 * together with spectra.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IUserCalibration
	{
        bool IsUserCalibrationPresent();
        void SaveUserCalibration(IPSetTofCalibration psetTofCalib);
        void SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib);
        void ClearUserCalibration();
	}
}
