using System.Collections;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// A parameter made of child parameters, looked up by UsageKey.
	/// </summary>
	public interface IParameterSet : IParameter, IEnumerable
	{
        // Event
        event ParameterChangedEventHandler ParameterChangedEvent;

        // Props
        int Count { get; }

		// Handles any call not handled on the interface or on the class itself
		IParameter this[string parameterUsageKey] { get; }
	}
}
