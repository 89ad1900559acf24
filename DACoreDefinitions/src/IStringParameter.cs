/*
 * A parameter holding a string value and its default, with typed Equals and Clone.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IStringParameter : IParameter
	{
        string Value { get; set; }
        string DefaultValue { get; set; }
        bool Equals(IStringParameter other);

        new IStringParameter Clone();
	}
}
