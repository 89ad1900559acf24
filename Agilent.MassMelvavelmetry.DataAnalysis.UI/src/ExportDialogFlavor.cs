/*
 * Lists the export dialog variants, from MZ data only to whole tables.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	internal enum ExportDialogFlavor
	{
		ExportMZDataOnly,
		ExportSpectralData,
		ExportChromatogramData,
		ExportTable,
		ExportEntireTable
	}
}
