/*
 * The implicit values dfxSortAscending 0 and dfxSortDescending 1 are what cross to COM.
 */
using System;
using System.Runtime.InteropServices;
namespace DataFitX2
{
	[Guid("F4D00CD4-603D-4A57-9740-0A7CA8A3D5AC")]
	public enum SortTypeEnum
	{
		dfxSortAscending,
		dfxSortDescending
	}
}
