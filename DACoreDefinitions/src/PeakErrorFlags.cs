/*
 * Flags enum of peak-detection problems. Each nonzero member is a distinct power of two, so
 * several can be ORed into one value and tested with a mask.
 */
using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Indicates errors that can occur during peak detection.
  /// </summary>
  [Flags]
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum PeakErrorFlags
		{
		/// <summary>
		/// NoProblem is zero, so HasFlag(NoProblem) is true for every value; test for it with ==
		/// instead.
		/// </summary>
		[DisplayTextResourceAttribute("PeakErrorFlags_NoProblem")]
		NoProblem = 0,
		[DisplayTextResourceAttribute("PeakErrorFlags_HeightProblem")]
		HeightProblem = 1,
		[DisplayTextResourceAttribute("PeakErrorFlags_AreaProblem")]
		AreaProblem = 2,
		[DisplayTextResourceAttribute("PeakErrorFlags_WidthProblem")]
		WidthProblem = 4,
		[DisplayTextResourceAttribute("PeakErrorFlags_SymmetryProblem")]
		SymmetryProblem = 8,
		[DisplayTextResourceAttribute("PeakErrorFlags_MergeProblem")]
		MergeProblem = 16,
		[DisplayTextResourceAttribute("PeakErrorFlags_InterferenceProblem")]
		InterferenceProblem = 32,
		[DisplayTextResourceAttribute("PeakErrorFlags_Spiky")]
		Spiky = 64,
		/// <summary>
		/// 1024 skips 128, 256 and 512, which no member uses. For example, Spiky | SeriousProblem =
		/// 64 + 1024 = 1088.
		/// </summary>
		[DisplayTextResourceAttribute("PeakErrorFlags_SeriousProblem")]
		SeriousProblem = 1024
		}
  	}
