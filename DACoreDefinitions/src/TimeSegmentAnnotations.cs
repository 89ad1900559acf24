namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Settings for Time segment annotations.
    /// </summary>
    [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    public enum TimeSegmentAnnotations
    {
        /// <summary>
        /// None is 0, so the default value hides segment annotations.
        /// </summary>
        [DisplayTextResourceAttribute("TimeSegmentAnnotation_None")] None, //display None
        [DisplayTextResourceAttribute("TimeSegmentAnnotation_Line")] Line, //display Line
        [DisplayTextResourceAttribute("TimeSegmentAnnotation_LineAndLabel")] LineAndLabel, //display Line and Label
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("TimeSegmentAnnotations_Number")] Number = 3,
    }
}
