namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Categories of numeric values that are shown with their own number format.
    /// </summary>
    public enum NumericColumnCategory
    {
        DecimalValued,
        OneDigitAfterDecimalPoint,
        RetentionTime,
        Response,
        MZ
    }

    /// <summary>
    /// Gives the .NET number format string to show a value of a category with.
    /// </summary>
    public interface INumericFormat
    {
        string GetFormat(NumericColumnCategory category);
    }
}
