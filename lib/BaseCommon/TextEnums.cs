using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Which form of a display text <see cref="BaseUtilities.GetEnumString(Enum, DataValueType, StringType, StringCasing, bool)"/>
    /// returns: the full text, or the short form (symbol, abbreviation) where the resources hold one
    /// under "&lt;key&gt;_Short".
    /// </summary>
    public enum StringType
    {
        Normal = 0,
        Default = 0,
        None = 0,
        Unknown = 0,
        Display = 0,
        UIString = 0,
        LocaleSpecificString = 0,
        Logical = 0,
        ToString = 0,
        Simple = 0,
        Verbose = 0,
        Debug = 0,
        UpperCase = 0,
        eLongName = 0,
        /// <summary>The short form, e.g. "min" for minutes.</summary>
        Symbol = 1,
        Abbreviated = 1,
        Concise = 1,
        ShortNamePreferred = 1,
    }

    /// <summary>Letter case applied to a display text.</summary>
    public enum StringCasing
    {
        /// <summary>As the resources hold it.</summary>
        AsDefined = 0,
        Normal = 0,
        Default = 0,
        NotSet = 0,
        /// <summary>ALL LETTERS UPPER CASE.</summary>
        AllCaps = 1,
        Upper = 1,
        /// <summary>all letters lower case.</summary>
        LowerCase = 2,
        Lower = 2,
        /// <summary>First letter upper case, the rest as defined.</summary>
        FirstUpper = 3,
        FirstLetterUppercase = 3,
        FirstCapital = 3,
        Capitalize = 3,
        /// <summary>Each Word Starting Upper Case.</summary>
        TitleCase = 4,
        Title = 4,
        Proper = 4,
    }

    /// <summary>Category of sample information in a data file; NULL is the entry without a category.</summary>
    public enum SampleCategory
    {
        NULL = 0,
    }
}
