/*
 * A parameter whose current and default values are lists of result attributes, with typed Equals
 * and Clone.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IResultAttributeListParameter : IParameter
    {
        ICoreList<ResultAttribute> DefaultValue { get; set; }
        ICoreList<ResultAttribute> Value { get; set; }
        bool Equals(IResultAttributeListParameter other);

        new IResultAttributeListParameter Clone();
    }
}
