using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Description of PaneMode.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.DAPlotControl.DAPlotResources")]
	public enum PaneMode
	{
		/// <summary>
		/// PaneMode_Overlay
		/// </summary>
		[DisplayTextResourceAttribute("PaneMode_Overlay")]
		Overlay=0,
		/// <summary>
		/// PaneMode_List
		/// </summary>
		[DisplayTextResourceAttribute("PaneMode_List")]
		List,
		/// <summary>
		/// PaneMode_GroupBy
		/// </summary>
		[DisplayTextResourceAttribute("PaneMode_GroupBy")]
		GroupBy,
	};

	/// <summary>
	/// Description of PaneModeTabStyle.
	/// </summary>
	public enum PaneModeTabStyle
	{
		/// <summary>
		/// Style as 'Tabs'.
		/// </summary>
		Tabs,
		/// <summary>
		/// Style as 'RadioButtons'.
		/// </summary>
		RadioButtons
	}
}
