/*
 * A parameter whose current and default values are string lists, with typed Equals and Clone.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IStringCollectionParameter : IParameter
    {
        ICoreList<string> Value { get; set; }
        ICoreList<string> DefaultValue { get; set; }
        bool Equals(IStringCollectionParameter other);

        new IStringCollectionParameter Clone();
    }
}
