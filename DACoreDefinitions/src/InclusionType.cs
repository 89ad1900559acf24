/*
 * Lists the four ways an inclusion range can be applied. Each member is tagged with a string key
 * through DisplayTextResourceAttribute, and the enum itself names a resource base.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies how inclusion range values are to be used.
  /// </summary>
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum InclusionType
		{
		/// <summary>
		/// Include is value 0, so default(InclusionType) is Include.
		/// </summary>
		[DisplayTextResourceAttribute("InclusionType_Include")]
		Include,
		[DisplayTextResourceAttribute("InclusionType_Exclude")]
		Exclude,
		[DisplayTextResourceAttribute("InclusionType_OnlyThese")]
		OnlyThese,
		[DisplayTextResourceAttribute("InclusionType_AllButThese")]
		AllButThese,
		}
	}
