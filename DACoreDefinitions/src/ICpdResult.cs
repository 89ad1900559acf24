/*
 * Bundles a compound with its key chromatogram, a list of data objects and a peak key.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICpdResult
    {
        ICompound Compound { get; set; }
        IChromatogram KeyChromatogram { get; set; }
        ICoreList<IFXData> FxDataList { get; set; }
        int PeakKey { get; set; }
    }
}
