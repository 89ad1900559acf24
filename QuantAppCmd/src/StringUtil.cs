using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Text helpers for the action strings of the quant commands.
    /// </summary>
    internal static class StringUtil
    {
        /// <summary>The value in the number format, as the user's culture writes it.</summary>
        internal static string FormatValue(double value, string format)
        {
            return value.ToString(format, CultureInfo.CurrentUICulture);
        }

        /// <summary>The values joined by the delimiter; an empty string for none.</summary>
        internal static string Concat(string[] values, string delimiter)
        {
            return (values == null) ? string.Empty : string.Join(delimiter, values);
        }
    }
}
