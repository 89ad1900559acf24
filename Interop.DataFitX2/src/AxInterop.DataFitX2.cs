/*
 * Managed declarations for a COM curve-fitting and data-handling library: each of the four classes
 * is marked ComImport, and its methods are extern InternalCall, so `new` creates the COM object
 * registered under the class Guid and the runtime forwards every call to that object. The
 * signatures tie the types together. DataCollectionClass.AddSeries hands back a DataSeries,
 * CubicSplineClass.FitCollection accepts a whole DataCollection, and the spline's GetCubic methods
 * return CubicInformation objects. Data crosses the boundary as System.Array, as VARIANT-marshaled
 * objects in the "Alt" variants, as BSTR strings, or as enum values sent as their integer codes.
 */
namespace DataFitX2 {
    /// <summary>
    /// The Guid is what `new CubicSplineClass()` hands to COM to create the object, so changing it
    /// points construction at a different or unregistered class. ClassInterface 0 is
    /// ClassInterfaceType.None, so no class interface is generated, and calls reach the COM object
    /// through the two implemented interfaces.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3D22864C-3871-4C4A-8FEA-9C0B3BCF3E16")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class CubicSplineClass : _CubicSpline, CubicSpline {
        /// <summary>
        /// The result comes back as a COM interface pointer and is wrapped as a CubicInformation.
        /// The integer Interval is passed through unchanged, so the numbering it expects is decided
        /// by the COM object, not here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DataFitX2.CubicInformation GetCubicByInterval(int Interval);

        /// <summary>
        /// Works like GetCubicByInterval and returns the same wrapped interface type, but the piece
        /// is chosen by a double x value instead of an interval number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030007)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DataFitX2.CubicInformation GetCubicByValue(double XValue);

        /// <summary>
        /// Both bounds are plain doubles sent in declared order, lower then upper. Swapping the
        /// arguments at a call site still compiles, so the order has to be kept by hand.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030008)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double CalculateIntegral(double XLowerBound, double XUpperBound);

        /// <summary>
        /// Both arrays are passed by ref, so callers must supply array variables, and the COM side
        /// may replace what those variables hold. FitAlt takes the same two inputs as VARIANTs
        /// instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000C)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Fit(ref System.Array XObservations, ref System.Array YObservations);

        /// <summary>
        /// Sends the collection object itself as an interface pointer rather than its data as
        /// arrays. A DataCollectionClass filled through AddSeries or the Import methods can
        /// therefore be fitted in one call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000D)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitCollection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] DataFitX2.DataCollection ObservedData);

        /// <summary>
        /// NumIntervals is optional with a default of 100, so `CalculateRoots(y, lo, hi)` sends 100
        /// as the fourth argument. The element type and length of the returned System.Array are not
        /// fixed by this signature, so callers must inspect the array before casting its items.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000E)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Array CalculateRoots(double YValue, double XLowerBound, double XUpperBound, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(100)] int NumIntervals);

        /// <summary>
        /// Takes one double and returns one double; doubles map straight across the COM boundary,
        /// so no marshaling attribute is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030011)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double CalculateDerivative(double XValue);

        /// <summary>
        /// FilePath is marshaled as a BSTR. Append is optional with a default of false, so
        /// `SaveLog(path)` sends false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030019)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveLog([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool Append);

        /// <summary>
        /// Both version integers are required. They have the same int type as the results of
        /// GlobalConstantsClass.dfxMajorVersion and dfxMinorVersion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001B)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveDFT([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, int MajorVersion, int MinorVersion);

        /// <summary>
        /// Single-value form, one double in and one double out; PredictArray takes a whole array of
        /// x values instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030020)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double PredictValue(double XValue);

        /// <summary>
        /// The input array is passed by ref, so the argument must be a variable, and the
        /// predictions come back in a separate System.Array result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030021)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Array PredictArray(ref System.Array XValues);

        /// <summary>
        /// Takes and returns nothing; any effect is on state held inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030023)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearFit();

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so a boxed array
        /// or other VARIANT-compatible value can be passed. Because each argument is ref, the COM
        /// side can write a new value back into the caller's object variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030025)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitAlt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XObservations, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object YObservations);

        /// <summary>
        /// Takes its x values as a ref VARIANT, like FitAlt. The result is a VARIANT unwrapped into
        /// object, so the caller has to cast it, typically to an array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030026)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object PredictArrayAlt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues);

        /// <summary>
        /// Takes the same arguments as CalculateRoots, including the NumIntervals default of 100.
        /// Only the return form differs: here a VARIANT is returned as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030027)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object CalculateRootsAlt(double YValue, double XLowerBound, double XUpperBound, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(100)] int NumIntervals);
    }

    /// <summary>
    /// Has its own Guid for creation, and ClassInterface 0 as above. It also implements
    /// System.Collections.IEnumerable, so a foreach over an instance runs through the GetEnumerator
    /// declared below.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("251AE4EE-B622-4667-B57B-5BA4E1CD9D24")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class DataCollectionClass : _DataCollection, DataCollection, System.Collections.IEnumerable {
        /// <summary>
        /// Name is marshaled as a BSTR. PreAllocation is Optional with no DefaultParameterValue, so
        /// a C# call that leaves it out sends 0. The result is a DataSeries interface pointer, the
        /// kind of object that DataSeriesClass members act on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030004)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern DataFitX2.DataSeries AddSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.OptionalAttribute()] int PreAllocation);

        /// <summary>
        /// SeriesIndex is an object marshaled as a VARIANT, so an int or a string both marshal.
        /// Which kinds the COM object accepts is not set by this signature. Because the parameter
        /// is Optional and typed object, a C# call with no argument passes Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSeries([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SeriesIndex);

        /// <summary>
        /// LogicalOperator is sent as its underlying integer; for example, dfxLogicalGreaterThan
        /// goes across as 3. Renumbering LogicalTypeEnum would therefore change which operator the
        /// COM object receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Prune(double Value, DataFitX2.LogicalTypeEnum LogicalOperator);

        /// <summary>
        /// DispId -4 is the COM standard DISPID_NEWENUM. The custom marshaler wraps the COM
        /// enumerator returned under it as a managed IEnumerator, and foreach yields each item as
        /// object. The marshaler is named by an assembly-qualified string, and if that type cannot
        /// be loaded, the failure shows up only when enumeration is first attempted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomM" +
            "arshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Takes data and names as two separate ref arrays. How rows or columns pair with names is
        /// decided by the COM object. ImportSeriesFromArrayAlt takes the same pair as VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030009)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportSeriesFromArray(ref System.Array DataArray, ref System.Array NameArray);

        /// <summary>
        /// Takes no arguments; RemoveSeries is the single-series form, with a VARIANT selector.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000A)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAllSeries();

        /// <summary>
        /// Takes and returns nothing; any effect is on collection state kept inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000B)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearRegressionKeys();

        /// <summary>
        /// All three flags are optional and default to false, so `ExportSeriesToFile(path)` is the
        /// same as `ExportSeriesToFile(path, false, false, false)`. A named argument such as
        /// `AppendData: true` sets one flag alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000C)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExportSeriesToFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool IncludeNames, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool SaveFormatted, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool AppendData);

        /// <summary>
        /// Returns the data as a System.Array whose shape is set by the COM object;
        /// ExportSeriesToArrayAlt returns a VARIANT-wrapped object instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000D)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Array ExportSeriesToArray();

        /// <summary>
        /// The one format string is sent as a BSTR, and its syntax is interpreted entirely by the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000E)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetNumberDisplayFormats([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FormatString);

        /// <summary>
        /// NameArray is a required ref array even though the later options are optional. Delimiter
        /// defaults to dfxDelimiterComma (0), so `ImportSeriesFromFile(path, ref names)` sends
        /// comma. The separator strings carry no DefaultParameterValue, and MissingQualifier goes
        /// as a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003000F)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportSeriesFromFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, ref System.Array NameArray, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(DataFitX2.DelimiterTypeEnum.dfxDelimiterComma)] DataFitX2.DelimiterTypeEnum Delimiter, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DecimalSeparator, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DateSeparator, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object MissingQualifier);

        /// <summary>
        /// SortDirection is optional and defaults to dfxSortAscending.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030013)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(DataFitX2.SortTypeEnum.dfxSortAscending)] DataFitX2.SortTypeEnum SortDirection);

        /// <summary>
        /// Pairs a required VARIANT series selector, like the one RemoveSeries takes, with the same
        /// Value and LogicalOperator arguments as Prune. Here the selector cannot be omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030015)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PruneOnSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SeriesIndex, double Value, DataFitX2.LogicalTypeEnum LogicalOperator);

        /// <summary>
        /// Takes a required VARIANT series selector; the direction is optional and defaults to
        /// ascending, as in Sort.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030016)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SortOnSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SeriesIndex, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(DataFitX2.SortTypeEnum.dfxSortAscending)] DataFitX2.SortTypeEnum SortDirection);

        /// <summary>
        /// Has the same options and defaults as ImportSeriesFromFile but no NameArray parameter, so
        /// a call needs only the path.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030018)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportNamedSeriesFromFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(DataFitX2.DelimiterTypeEnum.dfxDelimiterComma)] DataFitX2.DelimiterTypeEnum Delimiter, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DecimalSeparator, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DateSeparator, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object MissingQualifier);

        /// <summary>
        /// A VARIANT-returning counterpart of ExportSeriesToArray: the caller receives object and
        /// must cast it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001A)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object ExportSeriesToArrayAlt();

        /// <summary>
        /// Both inputs are ref VARIANTs, so any VARIANT-compatible value can be supplied, and the
        /// COM side may write back into either variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001B)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportSeriesFromArrayAlt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object DataArray, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object NameArray);

        /// <summary>
        /// Same parameter list and defaults as ImportSeriesFromFile, except that NameArray is a ref
        /// VARIANT rather than a ref System.Array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001C)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportSeriesFromFileAlt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object NameArray, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(DataFitX2.DelimiterTypeEnum.dfxDelimiterComma)] DataFitX2.DelimiterTypeEnum Delimiter, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DecimalSeparator, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DateSeparator, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object MissingQualifier);

        /// <summary>
        /// Both series selectors are VARIANTs, so each may be given in any form the marshaler
        /// converts, such as an int or a string. The result is a single double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001D)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double CalculateCorrelation([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SeriesIndex1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SeriesIndex2);

        /// <summary>
        /// Same selector handling as CalculateCorrelation, with a double result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001E)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double CalculateCovariance([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SeriesIndex1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object SeriesIndex2);
    }

    /// <summary>
    /// Objects of this COM class are what DataCollectionClass.AddSeries returns as DataSeries. Its
    /// members mirror several collection operations (Prune, Sort, array and file import and export)
    /// for a single series.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("DB539F43-A98F-422A-84AA-41E625F695EC")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class DataSeriesClass : _DataSeries, DataSeries {
        /// <summary>
        /// Takes one double per call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030016)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddObservation(double Value);

        /// <summary>
        /// ObservationIndex is optional with a default of -1, so `RemoveObservation()` sends -1,
        /// the same number as General.dfxLast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030018)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveObservation([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(-1)] int ObservationIndex);

        /// <summary>
        /// The first three values are required and go in the listed order. Only AppendData is
        /// optional, defaulting to false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030019)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Fill(double StartValue, double Increment, int NumObservations, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool AppendData);

        /// <summary>
        /// Takes no arguments; RemoveObservation is the single-item form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001A)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAllObservations();

        /// <summary>
        /// Same signature as DataCollectionClass.Prune, with the operator sent as its
        /// LogicalTypeEnum integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001B)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Prune(double Value, DataFitX2.LogicalTypeEnum LogicalOperator);

        /// <summary>
        /// DataArray is passed by ref, so it must be a variable. AppendData defaults to false, so
        /// omitting it sends false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001C)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportFromArray(ref System.Array DataArray, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool AppendData);

        /// <summary>
        /// Returns a System.Array; ExportToArrayAlt returns the VARIANT form.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001D)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Array ExportToArray();

        /// <summary>
        /// Three optional flags, each defaulting to false. The first is named IncludeName here,
        /// where the collection method uses IncludeNames, so named arguments must match the exact
        /// spelling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003001F)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExportToFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool IncludeName, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool SaveFormatted, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool AppendData);

        /// <summary>
        /// AppendData is passed by ref, unlike the by-value AppendData flags elsewhere, so the
        /// caller needs a bool variable and the COM side can write back to it. The separators are
        /// optional BSTRs with no stated default.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030021)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportFromFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] ref bool AppendData, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DecimalSeparator, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DateSeparator);

        /// <summary>
        /// Defaults to ascending when SortDirection is omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030025)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort([System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(DataFitX2.SortTypeEnum.dfxSortAscending)] DataFitX2.SortTypeEnum SortDirection);

        /// <summary>
        /// The transformation is sent as the enum's underlying integer, so its numbering must match
        /// what the COM object expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030027)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Transform(DataFitX2.TransformTypeEnum Transformation);

        /// <summary>
        /// Takes one double Factor; Multiply has the same shape.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030028)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Translate(double Factor);

        /// <summary>
        /// Takes one double Factor, the same shape as Translate.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030029)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Multiply(double Factor);

        /// <summary>
        /// Takes the data as a ref VARIANT; AppendData defaults to false, as in ImportFromArray.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002B)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ImportFromArrayAlt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object DataArray, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool AppendData);

        /// <summary>
        /// Returns the series as a VARIANT unwrapped to object, which the caller must cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002C)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object ExportToArrayAlt();

        /// <summary>
        /// Index and value are both required. GetObservation reads back with the same int index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002D)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetObservation(int ObservationIndex, double Value);

        /// <summary>
        /// Returns the stored number as a double; GetObservationFormatted returns a string for the
        /// same index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002E)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetObservation(int ObservationIndex);

        /// <summary>
        /// The result is a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x6003002F)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetObservationFormatted(int ObservationIndex);

        /// <summary>
        /// SearchValue is Optional without a DefaultParameterValue, so a C# call that gives only
        /// SearchType sends 0.0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030030)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetObservationIndex(DataFitX2.SearchTypeEnum SearchType, [System.Runtime.InteropServices.OptionalAttribute()] double SearchValue);
    }

    /// <summary>
    /// Values cross COM as plain integers, so each explicit number must stay as written.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D6BD4398-FBA5-4417-8498-DD94E0306376")]
    public enum DelimiterTypeEnum {
        
        /// <summary>
        /// 0 is the default Delimiter for the collection's file-import methods.
        /// </summary>
        dfxDelimiterComma = 0,
        
        dfxDelimiterTab = 1,
        
        dfxDelimiterSpace = 2,
        
        dfxDelimiterSemicolon = 3,
    }

    /// <summary>
    /// Explicit integer codes, sent across COM as plain numbers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A4CD38BB-44DE-4FB9-ACE4-88C2C51BC7B0")]
    public enum EstimateTypeEnum {
        
        dfxEstimateConstant = 0,
        
        dfxEstimateAdjust = 1,
    }

    /// <summary>
    /// Holds a single named constant.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E4D3C613-CB26-4968-9FDA-BE74C50B8F23")]
    public enum General {
        
        /// <summary>
        /// -1 is also the default ObservationIndex of DataSeriesClass.RemoveObservation.
        /// </summary>
        dfxLast = -1,
    }

    /// <summary>
    /// A creatable COM class whose members are all parameterless methods returning version numbers
    /// as int or text as BSTR strings.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("1797FE85-397D-41D1-BF66-BDF60FCC87B2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(11)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    public class GlobalConstantsClass : _GlobalConstants, GlobalConstants {
        /// <summary>
        /// Returns an int, the type SaveDFT expects for MajorVersion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030000)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int dfxMajorVersion();

        /// <summary>
        /// Returns an int, the type SaveDFT expects for MinorVersion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030001)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int dfxMinorVersion();

        [System.Runtime.InteropServices.DispIdAttribute(0x60030002)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int dfxRevision();

        /// <summary>
        /// Returns a BSTR, received as a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0x60030003)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string dfxDeveloper();

        [System.Runtime.InteropServices.DispIdAttribute(0x60030004)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string dfxURL();

        [System.Runtime.InteropServices.DispIdAttribute(0x60030005)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string dfxCopyright();
    }

    /// <summary>
    /// Explicit integer codes; their numbering must stay as written for COM.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7A2D6062-29E0-488E-9F2B-39E6C738084D")]
    public enum InputLocaleEnum {
        
        dfxLocaleEnglish = 0,
        
        dfxLocaleLocal = 1,
    }

    /// <summary>
    /// Codes 0 through 4 run from less-than to greater-than-or-equal. Both Prune methods and
    /// PruneOnSeries send them as integers.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D8360667-4326-494A-A92C-DD2300D8696F")]
    public enum LogicalTypeEnum {
        
        dfxLogicalLessThan = 0,
        
        dfxLogicalLessThanOrEqualTo = 1,
        
        dfxLogicalEqualTo = 2,
        
        dfxLogicalGreaterThan = 3,
        
        dfxLogicalGreaterThanOrEqualTo = 4,
    }

    /// <summary>
    /// Explicit integer codes 0 to 2; their numbering must stay as written for COM.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("BDF30AEC-C319-48F8-BB82-E3FE5F5D25E6")]
    public enum ModelTypeEnum {
        
        dfxModelUser = 0,

        dfxModelInternal = 1,

        dfxModelExternal = 2,
    }
}
