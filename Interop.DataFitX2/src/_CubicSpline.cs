/*
 * Declares the dual COM interface of a cubic spline object. Each method can be called early-bound
 * through the vtable or late-bound through IDispatch by its DispId. The spline is fitted from X
 * and Y arrays or from a DataCollection. It is queried for single values, arrays, derivatives,
 * integrals and roots, and for the cubic piece belonging to an interval number or an X value,
 * returned as a CubicInformation interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace DataFitX2
{
	/// <summary>
	/// FDual and FDispatchable allow both binding routes, and FHidden keeps the interface out of
	/// type library browsers' default view. Early-bound calls find methods by declaration order, so
	/// the members must not be reordered.
	/// </summary>
	[Guid("1F0B6133-8294-47F3-90B9-ABD1AF96FACD")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface _CubicSpline
	{
		/// <summary>
		/// Looks up a CubicInformation by the int Interval, while GetCubicByValue looks one up by a
		/// double X. Both return an interface pointer.
		/// </summary>
		[DispId(0x60030006)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CubicInformation GetCubicByInterval([In] int Interval);

		[DispId(0x60030007)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CubicInformation GetCubicByValue([In] double XValue);

		[DispId(0x60030008)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		double CalculateIntegral([In] double XLowerBound, [In] double XUpperBound);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003000C)]
		void Fit([In][Out] ref Array XObservations, [In][Out] ref Array YObservations);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003000D)]
		void FitCollection([MarshalAs(UnmanagedType.Interface)][In] DataCollection ObservedData);

		/// <summary>
		/// NumIntervals defaults to 100 when omitted. CalculateRootsAlt takes the same arguments
		/// and differs only in returning a VARIANT.
		/// </summary>
		[DispId(0x6003000E)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		Array CalculateRoots([In] double YValue, [In] double XLowerBound, [In] double XUpperBound, [In] int NumIntervals = 100);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030011)]
		double CalculateDerivative([In] double XValue);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030019)]
		void SaveLog([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In] bool Append = false);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x6003001B)]
		void SaveDFT([In][MarshalAs(UnmanagedType.BStr)] string FilePath, [In] int MajorVersion, [In] int MinorVersion);

		[DispId(0x60030020)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		double PredictValue([In] double XValue);

		[DispId(0x60030021)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		Array PredictArray([In][Out] ref Array XValues);

		[DispId(0x60030023)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ClearFit();

		/// <summary>
		/// From here on, Alt methods pass their arrays as VARIANTs through object rather than as
		/// System.Array, keeping the same in/out copy-back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030025)]
		void FitAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XObservations, [MarshalAs(UnmanagedType.Struct)][In][Out] ref object YObservations);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030026)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object PredictArrayAlt([MarshalAs(UnmanagedType.Struct)][In][Out] ref object XValues);

		[DispId(0x60030027)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object CalculateRootsAlt([In] double YValue, [In] double XLowerBound, [In] double XUpperBound, [In] int NumIntervals = 100);
	}
}
