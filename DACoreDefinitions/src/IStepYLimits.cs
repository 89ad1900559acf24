/*
 * FX limits extended with a minimum and a maximum step.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IStepYLimits : IFXLimits
	{
		int StepMin { get; set; }
		int StepMax { get; set; }
	}
}
