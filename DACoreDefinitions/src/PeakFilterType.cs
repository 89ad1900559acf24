/*
 * Flags enum of filters applied to detected peaks. One count filter and six threshold filters each
 * own a single bit, so any subset combines by OR.
 */
using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies which filtering criteria are applied to detected peaks.
  /// </summary>
  [Flags]
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum PeakFilterType
		{
		/// <summary>
		/// Zero, meaning no filter bit is set; HasFlag(Unspecified) is true for every value.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFilterType_Unspecified")]
		Unspecified						= 0,
    // maximum number filter
		[DisplayTextResourceAttribute("PeakFilterType_MaximumCount")]
		MaximumCount					= 1,

    // threshold based filters
		[DisplayTextResourceAttribute("PeakFilterType_DisplayThreshold")]
		DisplayThreshold				= 2,
		[DisplayTextResourceAttribute("PeakFilterType_SignalToNoiseThreshold")]
		SignalToNoiseThreshold	= 4,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		PeakHeightAbsThreshold	= 8,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		PeakHeightPctThreshold	= 16,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaAbsThreshold")]
		PeakAreaAbsThreshold		= 32,
		/// <summary>
		/// For example, MaximumCount | PeakHeightPctThreshold = 1 + 16 = 17. All seven bits
		/// together make 127.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaPctThreshold")]
		PeakAreaPctThreshold		= 64,
    }
  	}
