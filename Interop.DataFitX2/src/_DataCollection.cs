/*
 * Declares the managed view of a COM dual interface for a collection of data series, used to add,
 * remove, prune, sort, import, export and correlate series. Calls go straight to the COM object,
 * so the interface keeps no state of its own; series data lives in the component, and AddSeries
 * returns a DataSeries object.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace DataFitX2
{
    /// <summary>
    /// Member order must match the component's vtable, since a ComImport interface with no
    /// InterfaceType attribute is treated as dual; inserting or reordering a member shifts every
    /// later call onto the wrong slot. TypeLibType 4304 sets the hidden, dual, nonextensible and
    /// dispatchable flags.
    /// </summary>
    [ComImport]
    [Guid("F9F7AA10-FE48-42C5-8646-B89184557591")]
    [TypeLibType(4304)]
    public interface _DataCollection : IEnumerable
    {
        /// <summary>
        /// PreAllocation is optional; when it is left out, C# passes 0.
        /// </summary>
        [DispId(0X60010004)]
        DataSeries AddSeries([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, Optional] int PreAllocation);

        /// <summary>
        /// SeriesIndex is marshaled as a VARIANT for the component to interpret; when omitted, C#
        /// passes Type.Missing, which arrives as a missing-parameter VARIANT.
        /// </summary>
        [DispId(0X60010005)]
        void RemoveSeries([In, Optional, MarshalAs(UnmanagedType.Struct)] object SeriesIndex);

        [DispId(0X60010006)]
        void Prune([In] double Value, [In] LogicalTypeEnum LogicalOperator);

        /// <summary>
        /// DispId -4 is the standard enumerator id; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator so foreach uses
        /// this member. Flag 0x40 hides it from type-library browsers.
        /// </summary>
        [TypeLibFunc((short)0x40), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
      
        /// <summary>
        /// Both arrays are in-out by reference, so callers must pass assignable variables that the
        /// component may write back to.
        /// </summary>
        [DispId(0X60010009)]
        void ImportSeriesFromArray([In, Out] ref Array DataArray, [In, Out] ref Array NameArray);

        [DispId(0X6001000A)]
        void RemoveAllSeries();

        [DispId(0X6001000B)]
        void ClearRegressionKeys();

        [DispId(0X6001000C)]
        void ExportSeriesToFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In] bool IncludeNames = false, [In] bool SaveFormatted = false, [In] bool AppendData = false);

        [DispId(0X6001000D)]
        Array ExportSeriesToArray();

        [DispId(0X6001000E)]
        void SetNumberDisplayFormats([In, MarshalAs(UnmanagedType.BStr)] string FormatString);

        [DispId(0X6001000F)]
        void ImportSeriesFromFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In, Out] ref Array NameArray, [In, Optional, DefaultParameterValue(DelimiterTypeEnum.dfxDelimiterComma)] DelimiterTypeEnum Delimiter, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DecimalSeparator, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DateSeparator, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MissingQualifier);

        [DispId(0X60010013)]
        void Sort([In] SortTypeEnum SortDirection = SortTypeEnum.dfxSortAscending);

        [DispId(0X60010015)]
        void PruneOnSeries([In, MarshalAs(UnmanagedType.Struct)] object SeriesIndex, [In] double Value, [In] LogicalTypeEnum LogicalOperator);

        [DispId(0X60010016)]
        void SortOnSeries([In, MarshalAs(UnmanagedType.Struct)] object SeriesIndex, [In] SortTypeEnum SortDirection = SortTypeEnum.dfxSortAscending);

        [DispId(0X60010018)]
        void ImportNamedSeriesFromFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In, Optional, DefaultParameterValue(DelimiterTypeEnum.dfxDelimiterComma)] DelimiterTypeEnum Delimiter, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DecimalSeparator, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DateSeparator, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MissingQualifier);

        /// <summary>
        /// Returns its result as a VARIANT-wrapped object instead of a typed Array, so the caller
        /// must cast or inspect it.
        /// </summary>
        [DispId(0X6001001A)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ExportSeriesToArrayAlt();

        [DispId(0X6001001B)]
        void ImportSeriesFromArrayAlt([In, Out, MarshalAs(UnmanagedType.Struct)] ref object DataArray, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object NameArray);

        [DispId(0X6001001C)]
        void ImportSeriesFromFileAlt([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object NameArray, [In, Optional, DefaultParameterValue(DelimiterTypeEnum.dfxDelimiterComma)] DelimiterTypeEnum Delimiter, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DecimalSeparator, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DateSeparator, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MissingQualifier);

        [DispId(0X6001001D)]
        double CalculateCorrelation([In, MarshalAs(UnmanagedType.Struct)] object SeriesIndex1, [In, MarshalAs(UnmanagedType.Struct)] object SeriesIndex2);

        [DispId(0X6001001E)]
        double CalculateCovariance([In, MarshalAs(UnmanagedType.Struct)] object SeriesIndex1, [In, MarshalAs(UnmanagedType.Struct)] object SeriesIndex2);
    }
}
