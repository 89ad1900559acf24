/*
 * Wraps a COM regression object so .NET code can create it with new and call it. The runtime
 * forwards each extern method to the COM object through the DispId on that method, and the fitted
 * state stays inside the COM object between calls. The methods define a model, fit observations,
 * or query the fit. Most array methods come in pairs: one passes a SAFEARRAY through System.Array,
 * and its Alt twin passes a VARIANT through object. Events from the COM object reach .NET handlers
 * through the implemented event interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace DataFitX2
{
	/// <summary>
	/// The Guid is the COM class id that new uses to create the object. ComSourceInterfaces names
	/// the outgoing event interface as a double-null-terminated list. ClassInterface None means no
	/// class interface is generated, so members are reached only through the implemented
	/// interfaces.
	/// </summary>
	[Guid("95158F3E-D7B7-4F35-B63A-C98864DB66A8")]
	[ComSourceInterfaces("DataFitX2.__MultipleNonlinearRegression\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class MultipleNonlinearRegressionClass : _MultipleNonlinearRegression, MultipleNonlinearRegression, __MultipleNonlinearRegression_Event
	{
		/// <summary>
		/// XValues is an in/out reference, so any array the COM side leaves in it is copied back
		/// into the caller's variable. One double comes back, whereas PredictArray returns an
		/// Array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030020)]
		public virtual extern double PredictValue([In][Out] ref Array XValues);

		[DispId(0x60030021)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern Array PredictArray([In][Out] ref Array XValues);

		/// <summary>
		/// XIndex travels with the whole XValues array, whereas the NonlinearRegressionClass
		/// CalculateDerivative takes one double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030024)]
		public virtual extern double CalculateDerivative([In][Out] ref Array XValues, [In] int XIndex);

		/// <summary>
		/// Omitting NumIntervals passes 100. XIndex and the X bounds are plain inputs, XValues is
		/// in/out as in PredictValue, and the roots come back as an Array.
		/// </summary>
		[DispId(0x60030025)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern Array CalculateRoots([In] double YValue, [In][Out] ref Array XValues, [In] int XIndex, [In] double XLowerBound, [In] double XUpperBound, [In] int NumIntervals = 100);

		[DispId(0x6003002C)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveDFT([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In] int MajorVersion, [In] int MinorVersion);

		/// <summary>
		/// Takes no arguments and returns nothing, so its only effect is on state held inside the
		/// COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003002E)]
		public virtual extern void ClearFit();

		[DispId(0x6003002F)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveLog([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In] bool Append = false);

		[DispId(0x60030030)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void DefineInternalModel([In] int ModelID);

		/// <summary>
		/// DefaultParameterValue makes a call that gives only Definition send dfxLocaleEnglish as
		/// Locale. Definition and Description cross as BSTRs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030031)]
		public virtual extern void DefineUserModel([In][MarshalAs(UnmanagedType.BStr)] string Definition, [Optional][In][DefaultParameterValue(InputLocaleEnum.dfxLocaleEnglish)] InputLocaleEnum Locale, [In][MarshalAs(UnmanagedType.BStr)][Optional] string Description);

		[DispId(0x60030032)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void DefineUserModelSub([MarshalAs(UnmanagedType.Interface)][In] ModelDefinition Definition, [In] InputLocaleEnum Locale = InputLocaleEnum.dfxLocaleEnglish);

		/// <summary>
		/// NumIndependentVars is the argument that the NonlinearRegressionClass DefineExternalModel
		/// lacks. ExternalDerivatives defaults to false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030033)]
		public virtual extern void DefineExternalModel([In] int NumIndependentVars, [In][Out] ref Array Parameters, [In] bool ExternalDerivatives = false);

		[DispId(0x60030034)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Fit([In][Out] ref Array XObservations, [In][Out] ref Array YObservations);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030035)]
		public virtual extern void FitWeighted([In][Out] ref Array XObservations, [In][Out] ref Array YObservations, [In][Out] ref Array StandardDeviations);

		[DispId(0x60030036)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void FitCollection([MarshalAs(UnmanagedType.Interface)][In] DataCollection ObservedData);

		/// <summary>
		/// From here on, each Alt method mirrors an Array method above argument for argument, but
		/// passes each array as a VARIANT through object. Callers can therefore hand over values
		/// not already typed as System.Array.
		/// </summary>
		[DispId(0x60030053)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void FitAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XObservations, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object YObservations);

		[DispId(0x60030054)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void FitWeightedAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XObservations, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object YObservations, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object StandardDeviations);

		[DispId(0x60030055)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern double PredictValueAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XValues);

		[DispId(0x60030056)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern double CalculateDerivativeAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XValues, [In] int XIndex);

		/// <summary>
		/// The result is marshaled from a VARIANT, so callers get object and must cast it, where
		/// CalculateRoots returns Array directly.
		/// </summary>
		[DispId(0x60030057)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object CalculateRootsAlt([In] double YValue, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object XValues, [In] int XIndex, [In] double XLowerBound, [In] double XUpperBound, [In] int NumIntervals = 100);

		[DispId(0x60030058)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void DefineExternalModelAlt([In] int NumIndependentVars, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object Parameters, [In] bool ExternalDerivatives = false);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030059)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object PredictArrayAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XValues);
	}
}
