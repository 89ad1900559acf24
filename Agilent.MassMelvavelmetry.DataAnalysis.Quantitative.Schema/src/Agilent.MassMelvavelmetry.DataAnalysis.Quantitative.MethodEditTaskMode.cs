/*
 * Modes of a method-editing task. Members take implicit values from Default = 0 up to OutlierSetup
 * = 14, so inserting a member renumbers every member after it.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public enum MethodEditTaskMode
    {
        Default,
        MRMCompoundSetup,
        CompoundSetup,
        Compound2DSetup,
        SmoothingSetup,
        ISTDSetup, // MRM
        ConcentrationSetup, // MRM
        QualifierSetup, // MRM
        CalibrationCurveSetup, // MRM
        IntegrationParametersSetup, // MRM/2D
        RetentionTimeSetup, // MRM
        IsotopicDilutionSetup, //MRM
        MassExtractionSetup, // MRM/2D
        GlobalsSetup, // MRM/2D/MMD
        OutlierSetup, // MRM/2D/MDD
    }
}
