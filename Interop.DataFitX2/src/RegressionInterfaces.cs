/*
 * Declares managed views of a COM component so .NET code can call it without hand-written
 * marshaling. Two dual interfaces carry model definition, fitting, prediction, derivative,
 * root-finding and file-saving calls, one taking multi-element X inputs and one taking single
 * doubles. Two smaller interfaces expose per-parameter and parameter-collection queries, and a
 * dispatch-only interface with matching delegates describes callbacks the component raises. Every
 * method body is supplied by the runtime's COM wrapper, so each call is forwarded to the native
 * object and no state lives here. Many operations come in pairs: one passes typed arrays by
 * reference, and an Alt twin passes the same data wrapped in VARIANTs.
 */
namespace DataFitX2 {
    /// <summary>
    /// ComImport means no managed implementation exists; the runtime finds the native interface
    /// through the Guid, which must equal its IID. With no InterfaceType attribute the interface is
    /// treated as dual, so early-bound calls go through vtable slots assigned in declaration order.
    /// Reordering, inserting or removing members here shifts every later slot and sends calls to
    /// the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3CBEA183-6F53-4ED3-9DBA-1683FDA247B9")]
    [System.Runtime.InteropServices.TypeLibType((short)0x10D0)]
    public interface _MultipleNonlinearRegression {
        /// <summary>
        /// Each DispId must equal the dispatch ID in the component's type library, because
        /// late-bound callers reach the method by this number and not by its name. InternalCall has
        /// no managed body; the call crosses into the COM wrapper. XValues is In/Out by reference,
        /// so if the callee replaces the array the caller's variable sees the new one after the
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030020)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double PredictValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues);
        /// <summary>
        /// Takes the same by-reference XValues as PredictValue but returns an array instead of a
        /// single double. The returned Array is whatever the component builds, so callers should
        /// read its actual rank and bounds rather than assume a shape.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030021)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array PredictArray([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues);
        /// <summary>
        /// Unlike the single-variable interface, which takes one double, this takes the whole
        /// XValues array plus an integer XIndex. XIndex is passed by value, so only XValues can
        /// come back changed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030024)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double CalculateDerivative([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues, [System.Runtime.InteropServices.In] int XIndex);
        /// <summary>
        /// NumIntervals is Optional with DefaultParameterValue(100), so a C# caller that omits it
        /// sends 100; for example CalculateRoots(y, ref xs, 0, lo, hi) is the same call as passing
        /// 100 explicitly. The bounds and YValue go by value; only XValues is by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030025)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array CalculateRoots([System.Runtime.InteropServices.In] double YValue, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues, [System.Runtime.InteropServices.In] int XIndex, [System.Runtime.InteropServices.In] double XLowerBound, [System.Runtime.InteropServices.In] double XUpperBound, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(100)] int NumIntervals);
        /// <summary>
        /// FilePath is marshaled as a BSTR, so the string is copied into a COM string for the call.
        /// MajorVersion and MinorVersion are plain ints passed straight through with no range check
        /// on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003002C)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveDFT([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.In] int MajorVersion, [System.Runtime.InteropServices.In] int MinorVersion);
        /// <summary>
        /// Takes no arguments and returns nothing; any effect is entirely inside the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003002E)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearFit();
        /// <summary>
        /// Append is Optional with a default of false, so omitting it is the same as passing false.
        /// FilePath travels as a BSTR like SaveDFT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003002F)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveLog([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool Append);
        /// <summary>
        /// ModelID is a plain int with no validation on this side; any value reaches the component
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030030)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineInternalModel([System.Runtime.InteropServices.In] int ModelID);
        /// <summary>
        /// Definition goes as a BSTR. Locale defaults to InputLocaleEnum.dfxLocaleEnglish when
        /// omitted. Description is Optional but has no DefaultParameterValue, so what reaches the
        /// component when it is left out depends on how the caller's language fills optional string
        /// parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030031)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineUserModel([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Definition, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(InputLocaleEnum.dfxLocaleEnglish)] InputLocaleEnum Locale, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);
        /// <summary>
        /// Definition is marshaled as a COM interface pointer (UnmanagedType.Interface), so the
        /// object is handed over by reference and is not copied. Locale has the same English
        /// default as DefineUserModel.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030032)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineUserModelSub([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ModelDefinition Definition, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(InputLocaleEnum.dfxLocaleEnglish)] InputLocaleEnum Locale);
        /// <summary>
        /// Parameters is In/Out by reference, so the component may fill or replace it and the
        /// caller's variable reflects that afterwards. ExternalDerivatives defaults to false when
        /// omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030033)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineExternalModel([System.Runtime.InteropServices.In] int NumIndependentVars, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array Parameters, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ExternalDerivatives);
        /// <summary>
        /// Both observation arrays are by reference and In/Out, so the component may rewrite or
        /// replace either one; callers should not rely on them staying unchanged after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030034)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Fit([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array YObservations);
        /// <summary>
        /// Same shape as Fit with a third by-reference array, StandardDeviations, which is also
        /// In/Out and may come back changed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030035)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitWeighted([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array YObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array StandardDeviations);
        /// <summary>
        /// The data arrives as a single COM interface pointer instead of separate arrays, so the
        /// object is shared with the component and not copied.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030036)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitCollection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataCollection ObservedData);
        /// <summary>
        /// Alt twin of Fit: each argument is an object marshaled as UnmanagedType.Struct, which is
        /// a VARIANT. The array travels inside that VARIANT instead of as a typed array parameter,
        /// and being by reference the VARIANT the component writes back replaces the caller's
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030053)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object YObservations);
        /// <summary>
        /// VARIANT form of FitWeighted; all three arguments are by-reference VARIANTs, so any of
        /// them may be replaced by the callee.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030054)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitWeightedAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object YObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object StandardDeviations);
        /// <summary>
        /// VARIANT form of PredictValue; the result is still a plain double, and only the input
        /// travels as a by-reference VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030055)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double PredictValueAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues);
        /// <summary>
        /// VARIANT form of CalculateDerivative; XIndex stays a by-value int, as in the typed
        /// version.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030056)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double CalculateDerivativeAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues, [System.Runtime.InteropServices.In] int XIndex);
        /// <summary>
        /// The return value is also marshaled as a VARIANT, so the caller gets back an object and
        /// must cast or inspect it to reach the array inside. NumIntervals keeps the same default
        /// of 100 as CalculateRoots.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030057)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object CalculateRootsAlt([System.Runtime.InteropServices.In] double YValue, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues, [System.Runtime.InteropServices.In] int XIndex, [System.Runtime.InteropServices.In] double XLowerBound, [System.Runtime.InteropServices.In] double XUpperBound, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(100)] int NumIntervals);
        /// <summary>
        /// VARIANT form of DefineExternalModel; NumIndependentVars and ExternalDerivatives stay
        /// plain values, and only Parameters is wrapped and passed by reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030058)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineExternalModelAlt([System.Runtime.InteropServices.In] int NumIndependentVars, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Parameters, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ExternalDerivatives);
        /// <summary>
        /// Returns a VARIANT instead of a typed Array, unlike PredictArray, so callers unwrap the
        /// object themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030059)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object PredictArrayAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues);
    }

    /// <summary>
    /// Separate COM interface with its own IID. Dispatch IDs are scoped to each interface, so
    /// reusing a number already used in _MultipleNonlinearRegression does not clash, but within
    /// this interface each DispId must stay unique.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0901F7BC-AC78-419A-81EF-376CBF15A7B8")]
    [System.Runtime.InteropServices.TypeLibType((short)0x10D0)]
    public interface _NonlinearRegression {
        /// <summary>
        /// Declared first even though its DispId is lower than later members only by accident of
        /// numbering; vtable position follows declaration order, not DispId, so this member must
        /// stay first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003002A)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineUserModelSub([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ModelDefinition Definition, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(InputLocaleEnum.dfxLocaleEnglish)] InputLocaleEnum Locale);
        [System.Runtime.InteropServices.DispId(0x60030040)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitCollection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] DataCollection ObservedData);
        /// <summary>
        /// Same int argument as the multi-variable DefineInternalModel, but reached here through a
        /// different dispatch ID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030042)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineInternalModel([System.Runtime.InteropServices.In] int ModelID);
        /// <summary>
        /// Takes a single by-value double instead of an array, so nothing comes back to the caller
        /// except the returned double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030048)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double PredictValue([System.Runtime.InteropServices.In] double XValue);
        /// <summary>
        /// Single-variable form: one by-value double in, one double out, with no index argument
        /// because there is only one input.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030049)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double CalculateDerivative([System.Runtime.InteropServices.In] double XValue);
        /// <summary>
        /// Has no XValues or XIndex arguments, only the target YValue and the bounds; NumIntervals
        /// defaults to 100 when omitted. The roots come back as a new Array.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003004A)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array CalculateRoots([System.Runtime.InteropServices.In] double YValue, [System.Runtime.InteropServices.In] double XLowerBound, [System.Runtime.InteropServices.In] double XUpperBound, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(100)] int NumIntervals);
        /// <summary>
        /// Keeps the by-reference array form even on the single-variable interface, so a whole set
        /// of X values can be evaluated in one call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003004B)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        System.Array PredictArray([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues);
        /// <summary>
        /// Same argument list and defaults as the multi-variable DefineUserModel: BSTR definition,
        /// English locale by default, optional description.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003004C)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineUserModel([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Definition, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(InputLocaleEnum.dfxLocaleEnglish)] InputLocaleEnum Locale, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Description);
        /// <summary>
        /// Identical signature to the multi-variable SaveDFT, reached through this interface's own
        /// dispatch ID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003004E)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveDFT([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.In] int MajorVersion, [System.Runtime.InteropServices.In] int MinorVersion);
        /// <summary>
        /// Append defaults to false when omitted, matching the multi-variable SaveLog.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003004F)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveLog([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FilePath, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool Append);
        /// <summary>
        /// Unlike the multi-variable version there is no NumIndependentVars argument; only
        /// Parameters, by reference and In/Out, and the optional ExternalDerivatives flag with
        /// default false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030050)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineExternalModel([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array Parameters, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ExternalDerivatives);
        /// <summary>
        /// Same two by-reference In/Out arrays as the multi-variable Fit; either may be changed or
        /// replaced by the callee.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030051)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Fit([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array YObservations);
        /// <summary>
        /// Adds the by-reference StandardDeviations array to the Fit arguments, all three In/Out.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030052)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitWeighted([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array YObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array StandardDeviations);
        /// <summary>
        /// Shares its DispId number with FitAlt on the multi-variable interface; that is allowed
        /// because each interface has its own dispatch ID space.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030053)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearFit();
        /// <summary>
        /// Present only on this single-variable interface; takes two by-value bounds and returns a
        /// double, with no check here on their order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030054)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double CalculateIntegral([System.Runtime.InteropServices.In] double XLowerBound, [System.Runtime.InteropServices.In] double XUpperBound);
        /// <summary>
        /// VARIANT form of Fit; both observation arguments are by-reference VARIANTs that the
        /// callee may replace.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030055)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object YObservations);
        /// <summary>
        /// VARIANT form of FitWeighted, with all three arrays wrapped as by-reference VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030056)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FitWeightedAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object YObservations, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object StandardDeviations);
        /// <summary>
        /// Both the result and the interval count behave as in CalculateRoots, except that the
        /// roots come back wrapped in a VARIANT returned as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030057)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object CalculateRootsAlt([System.Runtime.InteropServices.In] double YValue, [System.Runtime.InteropServices.In] double XLowerBound, [System.Runtime.InteropServices.In] double XUpperBound, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(100)] int NumIntervals);
        /// <summary>
        /// VARIANT form of PredictArray; input and output are both VARIANTs, so the caller unwraps
        /// the returned object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030058)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object PredictArrayAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues);
        /// <summary>
        /// VARIANT form of DefineExternalModel; only Parameters is wrapped, and ExternalDerivatives
        /// still defaults to false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030059)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DefineExternalModelAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Parameters, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(false)] bool ExternalDerivatives);
    }

    /// <summary>
    /// Small dual interface with a single call; its IID must match the native interface exactly for
    /// the query to succeed.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("48E2E1EB-5824-4337-B9FF-9AA258E3742B")]
    [System.Runtime.InteropServices.TypeLibType((short)0x10D0)]
    public interface _RegressionParameter {
        /// <summary>
        /// Percent is a by-value double with no range check on this side; whatever the caller
        /// passes reaches the component unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030010)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double CalculateCIDelta([System.Runtime.InteropServices.In] double Percent);
    }

    /// <summary>
    /// Inherits IEnumerable, so C# foreach can walk the collection through the GetEnumerator
    /// declared below.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("B250B69C-6A55-4672-A3C4-8D4484643FA3")]
    [System.Runtime.InteropServices.TypeLibType((short)0x10D0)]
    public interface _RegressionParameters : System.Collections.IEnumerable {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM that COM collections use for their enumerator,
        /// and TypeLibFunc 0x40 hides it from type-library browsers. The custom marshaler wraps the
        /// native IEnumVARIANT as a managed IEnumerator. The new modifier makes this declaration
        /// replace IEnumerable.GetEnumerator, so foreach over this interface goes through the COM
        /// enumerator.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc((short)0x40)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Takes no arguments and returns nothing; its effect is entirely inside the native
        /// collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x60030007)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDefaultEstimates();
        /// <summary>
        /// Both indexes are objects marshaled as VARIANTs, so any value a VARIANT can hold is
        /// passed through without conversion on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x6003000A)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double CalculateCovariance([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ParameterIndex1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ParameterIndex2);
    }

    /// <summary>
    /// Unlike the interfaces above, this one is InterfaceIsIDispatch: calls arrive only through
    /// IDispatch::Invoke by DispId, so member order does not matter but each DispId must match the
    /// component's callback numbering. It describes callbacks the component makes into the caller,
    /// not calls the caller makes.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.Guid("2E3C9E9F-0404-4256-A84E-ADCFDE82FA5E")]
    [System.Runtime.InteropServices.TypeLibType((short)0x1090)]
    public interface __MultipleNonlinearRegression {
        /// <summary>
        /// PreserveSig keeps the declared signature as it is, with no HRESULT rewriting. Abort is
        /// In/Out by reference, so a receiver that sets it writes the new value back to the
        /// component that raised the callback.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void IterationComplete([System.Runtime.InteropServices.In] int Iteration, [System.Runtime.InteropServices.In] double SSE, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Abort);
        /// <summary>
        /// Result and Success are by reference, so the receiver reports its output by assigning
        /// them. The two arrays are also In/Out and may be replaced by the receiver.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void EvaluateExternal([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double Result, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);
        /// <summary>
        /// VARIANT form of EvaluateExternal; the arrays come in as by-reference VARIANTs, while
        /// Result and Success stay a typed double and bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void EvaluateExternalAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double Result, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);
        /// <summary>
        /// dParameterValues is a by-reference array, so the receiver can fill it or hand back a new
        /// one, and Success reports the outcome the same way as in EvaluateExternal.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void DerivativeExternal([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array dParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);
        /// <summary>
        /// VARIANT form of DerivativeExternal; all three arrays are by-reference VARIANTs and
        /// Success stays a by-reference bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        void DerivativeExternalAlt([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);
    }

    /// <summary>
    /// ComVisible(false) keeps this delegate out of what COM sees; it is a managed handler type
    /// whose parameters mirror DerivativeExternalAlt one for one, so a handler that assigns a ref
    /// argument sends that value back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __MultipleNonlinearRegression_DerivativeExternalAltEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object dParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);

    /// <summary>
    /// Mirrors DerivativeExternal exactly, including every by-reference array and the by-reference
    /// Success flag.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __MultipleNonlinearRegression_DerivativeExternalEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array dParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);

    /// <summary>
    /// Mirrors EvaluateExternalAlt: VARIANT-wrapped arrays plus by-reference Result and Success
    /// that the handler sets to answer.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __MultipleNonlinearRegression_EvaluateExternalAltEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double Result, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);

    /// <summary>
    /// Mirrors EvaluateExternal; a handler returns its value by assigning Result and Success, since
    /// the delegate itself returns void.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __MultipleNonlinearRegression_EvaluateExternalEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array ParameterValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Array XValues, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref double Result, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Success);

    /// <summary>
    /// Mirrors IterationComplete; Iteration and SSE are read-only inputs, and assigning Abort
    /// inside the handler is the only way to send a value back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void __MultipleNonlinearRegression_IterationCompleteEventHandler([System.Runtime.InteropServices.In] int Iteration, [System.Runtime.InteropServices.In] double SSE, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref bool Abort);
}
