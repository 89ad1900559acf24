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
		/// Flags enum: filters combine with bitwise OR; 0 means no filter is applied.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFilterType_Unspecified")]
		Unspecified						= 0,
    // maximum number filter
		[DisplayTextResourceAttribute("PeakFilterType_MaximumCount")]
		MaximumCount					= 1,

    // threshold based filters
		[DisplayTextResourceAttribute("PeakFilterType_DisplayThreshold")]
		DisplayThreshold				= 2,
		/// <summary>
		/// Threshold filters from here on are separate bits, so a peak may be filtered by several
		/// at once, for example 8 | 16 = 24 for absolute and percent height.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFilterType_SignalToNoiseThreshold")]
		SignalToNoiseThreshold	= 4,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		PeakHeightAbsThreshold	= 8,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		PeakHeightPctThreshold	= 16,
		/// <summary>
		/// Absolute area threshold; the Pct variants instead measure against a relative reference.
		/// </summary>
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaAbsThreshold")]
		PeakAreaAbsThreshold		= 32,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaPctThreshold")]
		PeakAreaPctThreshold		= 64,
    // other spellings callers use for the same filters
		[DisplayTextResourceAttribute("PeakFilterType_Unspecified")]
		None = Unspecified,
		[DisplayTextResourceAttribute("PeakFilterType_MaximumCount")]
		MaximumPeakCount = MaximumCount,
		[DisplayTextResourceAttribute("PeakFilterType_MaximumCount")]
		MaxPeakCountFlag = MaximumCount,
		[DisplayTextResourceAttribute("PeakFilterType_SignalToNoiseThreshold")]
		Snr = SignalToNoiseThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		AbsHeight = PeakHeightAbsThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		HeightAbsFlag = PeakHeightAbsThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		PeakHeightAbs = PeakHeightAbsThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightAbsThreshold")]
		PeakHeightAbsolute = PeakHeightAbsThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		RelHeight = PeakHeightPctThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		HeightPct = PeakHeightPctThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		HeightPctFlag = PeakHeightPctThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		PeakHeightPct = PeakHeightPctThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakHeightPctThreshold")]
		PeakHeightPercent = PeakHeightPctThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaAbsThreshold")]
		AbsArea = PeakAreaAbsThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaAbsThreshold")]
		AreaAbsFlag = PeakAreaAbsThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaAbsThreshold")]
		PeakAreaAbsolute = PeakAreaAbsThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaPctThreshold")]
		RelArea = PeakAreaPctThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaPctThreshold")]
		AreaPctFlag = PeakAreaPctThreshold,
		[DisplayTextResourceAttribute("PeakFilterType_PeakAreaPctThreshold")]
		PeakAreaPercent = PeakAreaPctThreshold
    }
  	}
