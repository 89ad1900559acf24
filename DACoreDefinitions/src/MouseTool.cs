/*
 * Identifies the active mouse tool. The first four members take implicit values 0 to 3, and the
 * last two are pinned explicitly.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies the mouse tool activated
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum MouseTool
		{
		[DisplayTextResourceAttribute("MouseTool_RangeSelection")]
		RangeSelection,
		[DisplayTextResourceAttribute("MouseTool_PeakSelection")]
		PeakSelection,
		[DisplayTextResourceAttribute("MouseTool_ManualIntegration")]
		ManualIntegration,
    /// <summary>
    /// WalkSpectrum implicitly gets 3, so the explicit 4 and 5 that follow continue the sequence
    /// with no gap or collision.
    /// </summary>
    [DisplayTextResourceAttribute("MouseTool_WalkSpectrum")]
    WalkSpectrum,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("MouseTool_Highlight")] Highlight = 4,
        /// <summary>
        /// Changing this explicit 5 would change the integer that any caller casts to or from Mark.
        /// </summary>
        [DisplayTextResourceAttribute("MouseTool_Mark")] Mark = 5,
		}
	}
