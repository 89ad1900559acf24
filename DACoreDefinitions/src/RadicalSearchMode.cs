using System;
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
  /// <summary>
  /// Specifies the types of species to include in a search.
  /// </summary>
	[Flags]
  [DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
  // Search modes, used either with a single entered formula (to search for radicals, cations and/or anions)
  //  - but in the future these flags could be applied to every formula in a search list.
  // Note hack - expanded from 0-4 so that enum values define an order.
	public enum RadicalSearchMode {
		/// <summary>
		/// Value 0 sets no bit, so it only tests true against itself, which lets it act as a
		/// placeholder.
		/// </summary>
		[DisplayTextResourceAttribute("RadicalSearchMode_NotSpecified")]
		NotSpecified			= 0, // for adding reserved item to top of a combo
	  /// <summary>
	  /// Values are powers of two so the modes combine; ascending values also fix the order in
	  /// which they are listed.
	  /// </summary>
	  [DisplayTextResourceAttribute("RadicalSearchMode_IncludeNeutrals")]
		IncludeNeutrals		= 1,
		[DisplayTextResourceAttribute("RadicalSearchMode_IncludeAnions")]
		IncludeAnions			= 2,
		[DisplayTextResourceAttribute("RadicalSearchMode_IncludeCations")]
		IncludeCations		= 4,
		/// <summary>
		/// All three species: 1 | 2 | 4 = 7.
		/// </summary>
		[DisplayTextResourceAttribute("RadicalSearchMode_IncludeEverything")]
		IncludeEverything	= (IncludeNeutrals | IncludeAnions | IncludeCations) /*7*/
		};
	}
