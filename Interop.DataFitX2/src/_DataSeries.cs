/*
 * Declares the COM dual interface for one data series, whose observations are added, filled,
 * edited, transformed, sorted and moved to and from arrays or files, all inside the component.
 * Member order must stay as declared because it defines the vtable layout.
 */
using System;
using System.Runtime.InteropServices;

namespace DataFitX2
{
    [ComImport]
    [Guid("0C885C97-3D3F-46E3-9F8A-6860CCE160BE")]
    [TypeLibType(4304)]
    public interface _DataSeries
    {
        [DispId(0X60010016)]
        void AddObservation([In] double Value);

        /// <summary>
        /// Omitting ObservationIndex sends -1; what that selects is decided by the component.
        /// </summary>
        [DispId(0X60010018)]
        void RemoveObservation([In] int ObservationIndex = -1);

        [DispId(0X60010019)]
        void Fill([In] double StartValue, [In] double Increment, [In] int NumObservations, [In] bool AppendData = false);

        [DispId(0X6001001A)]
        void RemoveAllObservations();

        [DispId(0X6001001B)]
        void Prune([In] double Value, [In] LogicalTypeEnum LogicalOperator);

        [DispId(0X6001001C)]
        void ImportFromArray([In, Out] ref Array DataArray, [In] bool AppendData = false);

        [DispId(0X6001001D)]
        Array ExportToArray();

        [DispId(0X6001001F)]
        void ExportToFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In] bool IncludeName = false, [In] bool SaveFormatted = false, [In] bool AppendData = false);

        /// <summary>
        /// AppendData is an optional ref parameter, which C# permits only on COM interfaces; when
        /// it is omitted, the compiler passes a temporary holding false, and any value written back
        /// is discarded.
        /// </summary>
        [DispId(0X60010021)]
        void ImportFromFile([In, MarshalAs(UnmanagedType.BStr)] string FilePath, [In, Out, Optional, DefaultParameterValue(false)] ref bool AppendData, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DecimalSeparator, [In, Optional, MarshalAs(UnmanagedType.BStr)] string DateSeparator);

        [DispId(0X60010025)]
        void Sort([In] SortTypeEnum SortDirection = SortTypeEnum.dfxSortAscending);

        [DispId(0X60010027)]
        void Transform([In] TransformTypeEnum Transformation);

        [DispId(0X60010028)]
        void Translate([In] double Factor);

        [DispId(0X60010029)]
        void Multiply([In] double Factor);

        /// <summary>
        /// DataArray travels in and out as a VARIANT rather than a typed Array, so it must be an
        /// assignable variable.
        /// </summary>
        [DispId(0X6001002B)]
        void ImportFromArrayAlt([In, Out, MarshalAs(UnmanagedType.Struct)] ref object DataArray, [In] bool AppendData = false);

        [DispId(0X6001002C)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ExportToArrayAlt();

        [DispId(0X6001002D)]
        void SetObservation([In] int ObservationIndex, [In] double Value);

        [DispId(0X6001002E)]
        double GetObservation([In] int ObservationIndex);

        [DispId(0X6001002F)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetObservationFormatted([In] int ObservationIndex);

        /// <summary>
        /// SearchValue has no declared default, so omitting it passes 0.0.
        /// </summary>
        [DispId(0X60010030)]
        int GetObservationIndex([In] SearchTypeEnum SearchType, [Optional, In] double SearchValue);
    }
}
