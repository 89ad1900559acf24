/*
 * Numbered implicitly from 0 to 2: dfxMinimum 0, dfxMaximum 1, dfxValue 2; these ints are what
 * cross to COM.
 */
using System;
using System.Runtime.InteropServices;
namespace DataFitX2
{
	[Guid("94B1A603-FB45-421C-9697-5CB39DE60DF2")]
	public enum SearchTypeEnum
	{
		dfxMinimum,
		dfxMaximum,
		dfxValue
	}
}
