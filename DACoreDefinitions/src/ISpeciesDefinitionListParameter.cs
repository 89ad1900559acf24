/*
 * A parameter whose current and default values are lists of species definitions, with typed Equals
 * and Clone.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ISpeciesDefinitionListParameter : IParameter
    {
        ICoreList<ISpeciesDefinition> DefaultValue { get; set; }
        ICoreList<ISpeciesDefinition> Value { get; set; }
        bool Equals(ISpeciesDefinitionListParameter other);

        new ISpeciesDefinitionListParameter Clone();
    }
}
