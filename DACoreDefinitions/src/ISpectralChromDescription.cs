/*
 * Chromatogram description that adds signal ranges and one reference range.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface ISpectralChromDescription : IChromDescription
	{
		RangeCollection SignalRanges { get; set; }
        IRange ReferenceRange { get; set; }
	}
}
