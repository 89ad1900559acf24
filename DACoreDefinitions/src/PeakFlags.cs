/*
 * Flags enum marking how a peak was detected or must be interpreted. NoFlags is zero, and each of
 * the other seven members owns one bit from 1 to 64.
 */
using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies whether peaks were detected normally, or whether special conditions
  /// require different interpretation.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
  [Flags]
	public enum PeakFlags
		{
		[DisplayTextResourceAttribute("PeakFlags_NoFlags")]
		NoFlags						= 0,
		[DisplayTextResourceAttribute("PeakFlags_Anomaly")]
		Anomaly						= 1,
		/// <summary>
		/// Normal is a bit of its own, not the zero value, so a peak with no bits set is NoFlags
		/// rather than Normal.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFlags_Normal")]
		Normal						= 2,
		[DisplayTextResourceAttribute("PeakFlags_Solvent")]
		Solvent						= 4,
		[DisplayTextResourceAttribute("PeakFlags_TangentSkim")]
		TangentSkim					= 8,
		[DisplayTextResourceAttribute("PeakFlags_AreaSum")]
		AreaSum						= 16,
		[DisplayTextResourceAttribute("PeakFlags_Negative")]
		Negative					= 32,
		/// <summary>
		/// For example, Solvent | Manual = 4 + 64 = 68.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFlags_Manual")]
		Manual						= 64
		};
	}
