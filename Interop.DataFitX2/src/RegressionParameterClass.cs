/*
 * COM class wrapper with one extern method: CalculateCIDelta sends a double percentage to the COM
 * object by DispId 0x60030010 and returns the double computed there.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace DataFitX2
{
	[Guid("89F5D709-95C7-40F6-930B-7EDC2889B774")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class RegressionParameterClass : _RegressionParameter, RegressionParameter
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0x60030010)]
		public virtual extern double CalculateCIDelta([In] double Percent);
	}
}
