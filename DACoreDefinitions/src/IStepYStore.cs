/*
 * FX store that maps point indexes to steps and steps back to the closest point index.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IStepYStore : IFXStore
	{
		IStepYLimits Limits { get; }
		int Step(int pointIndex);
		int PointIndexAtStep(int stepIndex, ClosestType closeType);

        new IStepYStore Clone();
	}
}
