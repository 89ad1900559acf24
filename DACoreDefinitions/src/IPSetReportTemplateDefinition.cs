namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// One report template.
    /// </summary>
    public interface IPSetReportTemplateDefinition : IParameterSet
    {
    }
}
