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
        // Spellings part 012 uses: an alias takes the value of the member it names; the others are new, numbered after the last value.
        [DisplayTextResourceAttribute("TimeSegmentAnnotation_Line")] Lines = Line,
        [DisplayTextResourceAttribute("TimeSegmentAnnotation_LineAndLabel")] LinesWithLabels = LineAndLabel,
        [DisplayTextResourceAttribute("TimeSegmentAnnotations_Number")] Number = 3,
    }
}
