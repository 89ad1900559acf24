/*
 * A parameter whose current and default values are precision settings, with typed Equals and
 * Clone.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IPrecisionParameter : IParameter
    {
        IPrecisionInfo Value { get; set; }
        IPrecisionInfo DefaultValue { get; set; }
        bool Equals(IPrecisionParameter other);

        new IPrecisionParameter Clone();
    }
}
