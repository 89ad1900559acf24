using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies whether a peak is accepted, needs inspection and/or has been rejected.
  /// </summary>
  [Flags]
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum PeakStatus
		{
		/// <summary>
		/// Flags enum: statuses are separate bits so filters can ask for several at once.
		/// </summary>
		[DisplayTextResourceAttribute("PeakStatus_Unspecified")]
		Unspecified	= 0, // set by initial peak detection
		[DisplayTextResourceAttribute("PeakStatus_Accepted")]
		Accepted	= 1, // set by user on the list of peaks with bad signal-to-noise
		[DisplayTextResourceAttribute("PeakStatus_Inspect")]
		Inspect		= 2, // set by user on the list of peaks with bad signal-to-noise
		/// <summary>
		/// Rejected peaks remain stored with this flag rather than being removed.
		/// </summary>
		[DisplayTextResourceAttribute("PeakStatus_Rejected")]
		Rejected	= 4, // used by user-detected peaks, deliberately rejected (adder effect is non-peak)
		/// <summary>
		/// All three status bits together: 1 | 2 | 4 = 7; Unspecified (0) is not matched by a
		/// bitwise test.
		/// </summary>
		[DisplayTextResourceAttribute("PeakStatus_All")]
		All	= PeakStatus.Accepted | PeakStatus.Inspect | PeakStatus.Rejected,
		};
	}
