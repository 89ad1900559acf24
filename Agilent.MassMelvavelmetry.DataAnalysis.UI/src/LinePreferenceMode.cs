namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The bits of a plot control's LinePreference that switch line colour, pattern and thickness
    /// on; with a bit clear the plot draws gray, solid or thin lines.
    /// </summary>
    internal static class LinePreferenceMode
    {
        public const LinePreference Color = LinePreference.Color;
        public const LinePreference Pattern = LinePreference.Pattern;
        public const LinePreference Thickness = LinePreference.Weight;
    }
}
