/*
 * Names each plot region a hit test can report, including axes, their titles and the linked axes;
 * None means no region.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	public enum HitTestType
	{
		None,
		XAxis,
		XAxisMarker,
		YAxis,
		YAxisMarker,
		Y2Axis,
		Y2AxisTitle,
		XAxisTitle,
		YAxisTitle,
		TopTitle,
		PlotArea,
		LinkedXAxis,
		LinkedYAxis,
		LinkedY2Axis,
		LinkedXAxisTitle,
		LinkedYAxisTitle
	}
}
