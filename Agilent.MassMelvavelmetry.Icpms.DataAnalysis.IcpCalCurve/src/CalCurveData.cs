/*
 * Enums naming a graph pane kind and a semi-quant graph line kind.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal enum PaneType
	{
	    CalibrationGraph,
	    SemiQuantFactorGraph,
	}
	internal enum SQGraphLineType
	{
		Undefined,
		Corrected,
		Original,
	}
}
