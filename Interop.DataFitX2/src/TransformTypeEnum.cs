/*
 * Numbered by position from dfxTransformSquare 0 to dfxTransformInvertNaturalLog 6, so inserting
 * or reordering members changes the values sent to COM.
 */
using System;
using System.Runtime.InteropServices;
namespace DataFitX2
{
	[Guid("2934552F-0116-4949-B7B0-1E15061908BD")]
	public enum TransformTypeEnum
	{
		dfxTransformSquare,
		dfxTransformSquareRoot,
		dfxTransformNaturalLog,
		dfxTransformInvert,
		dfxTransformInvertSquare,
		dfxTransformInvertSquareRoot,
		dfxTransformInvertNaturalLog
	}
}
