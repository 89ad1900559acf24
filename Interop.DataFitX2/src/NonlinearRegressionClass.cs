/*
 * Wraps a creatable COM regression object that takes each X as one double. The runtime forwards
 * each extern method to the COM object by DispId, and the fitted model stays inside that object
 * between calls. Predicting, differentiating and integrating take plain doubles rather than an
 * XValues array. Only PredictArray and the fit, define and root methods involve arrays. Those
 * again have Alt twins that pass VARIANTs through object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace DataFitX2
{
	/// <summary>
	/// Uses the same class attributes as MultipleNonlinearRegressionClass, but its own class id and
	/// event interface, so the two COM classes are created and subscribed to separately.
	/// </summary>
	[Guid("3A366FBE-74B7-4117-92C7-0B1CE7573A74")]
	[ComSourceInterfaces("DataFitX2.__NonlinearRegression\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class NonlinearRegressionClass : _NonlinearRegression, NonlinearRegression, __NonlinearRegression_Event
	{
		/// <summary>
		/// The DispIds here do not follow declaration order. Dispatch matches on each member's
		/// DispId, not its position, so each id must stay equal to the server's id wherever the
		/// member is written.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003002A)]
		public virtual extern void DefineUserModelSub([MarshalAs(UnmanagedType.Interface)][In] ModelDefinition Definition, [In] InputLocaleEnum Locale = InputLocaleEnum.dfxLocaleEnglish);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030040)]
		public virtual extern void FitCollection([MarshalAs(UnmanagedType.Interface)][In] DataCollection ObservedData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030042)]
		public virtual extern void DefineInternalModel([In] int ModelID);

		/// <summary>
		/// One double in and one double out. No PredictValueAlt exists here because no array is
		/// passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030048)]
		public virtual extern double PredictValue([In] double XValue);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030049)]
		public virtual extern double CalculateDerivative([In] double XValue);

		/// <summary>
		/// NumIntervals defaults to 100. All inputs are scalars, and only the result is an Array.
		/// </summary>
		[DispId(0x6003004A)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern Array CalculateRoots([In] double YValue, [In] double XLowerBound, [In] double XUpperBound, [In] int NumIntervals = 100);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003004B)]
		public virtual extern Array PredictArray([In][Out] ref Array XValues);

		[DispId(0x6003004C)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void DefineUserModel([In][MarshalAs(UnmanagedType.BStr)] string Definition, [Optional][In][DefaultParameterValue(InputLocaleEnum.dfxLocaleEnglish)] InputLocaleEnum Locale, [In][MarshalAs(UnmanagedType.BStr)][Optional] string Description);

		[DispId(0x6003004E)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SaveDFT([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In] int MajorVersion, [In] int MinorVersion);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003004F)]
		public virtual extern void SaveLog([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In] bool Append = false);

		/// <summary>
		/// Unlike the multiple-variable version, this has no NumIndependentVars argument.
		/// Parameters is in/out, so changes the COM side makes to the array are copied back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030050)]
		public virtual extern void DefineExternalModel([In][Out] ref Array Parameters, [In] bool ExternalDerivatives = false);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030051)]
		public virtual extern void Fit([In][Out] ref Array XObservations, [In][Out] ref Array YObservations);

		[DispId(0x60030052)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void FitWeighted([In][Out] ref Array XObservations, [In][Out] ref Array YObservations, [In][Out] ref Array StandardDeviations);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030053)]
		public virtual extern void ClearFit();

		/// <summary>
		/// Returns a double computed from the two X bounds; MultipleNonlinearRegressionClass has no
		/// such method.
		/// </summary>
		[DispId(0x60030054)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern double CalculateIntegral([In] double XLowerBound, [In] double XUpperBound);

		[DispId(0x60030055)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void FitAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XObservations, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object YObservations);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030056)]
		public virtual extern void FitWeightedAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XObservations, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object YObservations, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object StandardDeviations);

		/// <summary>
		/// Differs from CalculateRoots only in its return type, a VARIANT seen as object instead of
		/// Array, since none of its arguments are arrays.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030057)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object CalculateRootsAlt([In] double YValue, [In] double XLowerBound, [In] double XUpperBound, [In] int NumIntervals = 100);

		[DispId(0x60030058)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object PredictArrayAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XValues);

		/// <summary>
		/// Alt twin of DefineExternalModel that passes Parameters by reference as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030059)]
		public virtual extern void DefineExternalModelAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object Parameters, [In] bool ExternalDerivatives = false);
	}
}
