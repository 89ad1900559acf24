using System.Resources;
using System.Xml.Serialization;

namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
	/// <summary>
	/// Groups of items; each value's display text comes from the named resource key.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum ItemGroup
		{
		/// <summary>
		/// Chromatograms created by the user, kept apart from compound results.
		/// </summary>
		[DisplayTextResourceAttribute("ItemGroup_UserChromatogram")]
		UserChromatogram,
		[DisplayTextResourceAttribute("ItemGroup_UserSpectrum")]
		UserSpectrum,
		[DisplayTextResourceAttribute("ItemGroup_Compounds")]
		Compounds,
		[DisplayTextResourceAttribute("ItemGroup_Analyses")]
		Analyses,
		[DisplayTextResourceAttribute("ItemGroup_Temporary")]
		Temporary,
    // a convenient way to find background spectra, needed for spectrum subtraction
    [DisplayTextResourceAttribute("ItemGroup_BackgroundSpectrum")]
    BackgroundSpectrum,
    /// <summary>
    /// Method settings are kept as items in their own group, apart from application-wide settings.
    /// </summary>
    [DisplayTextResourceAttribute("ItemGroup_MethodSettings")]
    MethodSettings,
    /// <summary>
    /// Settings that apply to the whole application rather than to one method.
    /// </summary>
    [DisplayTextResourceAttribute("ItemGroup_ApplicationSettings")]
    ApplicationSettings,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        [DisplayTextResourceAttribute("ItemGroup_Run")] Run = 8,
		};
  /// <summary>
  /// Specifies the category of an Item.
  /// </summary>
	public enum ItemType
		{
    /// <summary>
    /// Indicates Item is an Analysis; this is the highest level container with bin.
    /// </summary>
    Analysis,
		/// <summary>
    /// Indicates Item is contained by an analysis; parent of compounds and user-generated data.
    /// </summary>
		Category,
    /// <summary>
    /// An instance of a chromatogram.
    /// </summary>
		Chromatogram,
    /// <summary>
    /// An instance of a spectrum.
    /// </summary>
		Spectrum,
    /// <summary>
    /// An instance of an analyzed compound, typically containing one or more chromatograms and spectra,
    /// along with integrations, identifications, etc.
    /// </summary>
		Compound,
    /// <summary>
    /// An instance of a setting.
    /// </summary>
		Setting,
        // Members Agilent.MassMelvavelmetry.DataAnalysis.UI uses, numbered after the last value.
        DataFile = 6,
        Display = 7,
        Method = 8,
        SettingsEditor = 9,
		};
	}
