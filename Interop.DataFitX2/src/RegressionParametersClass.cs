/*
 * Wraps a COM collection of regression parameters so it can be walked with foreach. GetEnumerator
 * carries DispId -4, the standard id for a collection's enumerator. Its custom marshaler turns the
 * COM IEnumVARIANT into a .NET IEnumerator.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace DataFitX2
{
	[Guid("09ED1135-4D6C-4F94-AE48-972E61C02463")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RegressionParametersClass : _RegressionParameters, RegressionParameters, IEnumerable
	{
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();

		[DispId(0x60030007)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SetDefaultEstimates();

		/// <summary>
		/// Both indexes are object values marshaled as VARIANTs, so each passes through unconverted
		/// and the COM side decides which kinds of index it accepts.
		/// </summary>
		[DispId(0x6003000A)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern double CalculateCovariance([In][MarshalAs(UnmanagedType.Struct)] object ParameterIndex1, [In][MarshalAs(UnmanagedType.Struct)] object ParameterIndex2);
	}
}
