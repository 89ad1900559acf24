/*
 * FX data for a spectrum: its description, library search results, peak ID, background flag and
 * typed Clone.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface ISpectrum : IFXData
	{
        ISpecDescription Description { get; }
        ILibrarySearchResults LibrarySearchResults { get; set; }
        new ISpectrum Clone();
        int PeakId { get; set; }
        bool BkgrndIndicator { get; set; }
	}
}
