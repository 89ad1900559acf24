using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Determines whether a pair in which two limits are specified includes or excludes the endpoints.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum LimitType
		{
		/// <summary>
		/// Value 0: the range has no bound, so the endpoints are not checked.
		/// </summary>
		[DisplayTextResourceAttribute("LimitType_NoLimit")]
		NoLimit,
		/// <summary>
		/// The endpoint values themselves are inside the range.
		/// </summary>
		[DisplayTextResourceAttribute("LimitType_Inclusive")]
		Inclusive,
		/// <summary>
		/// The endpoint values themselves are outside the range.
		/// </summary>
		[DisplayTextResourceAttribute("LimitType_Exclusive")]
		Exclusive,
		}
	}
