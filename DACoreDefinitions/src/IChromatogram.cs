/*
 * Chromatogram data that uses a chromatogram-specific description and a Clone that returns
 * IChromatogram.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IChromatogram : IFXData, IXYData, IConsistency, ICloneable, IConvertibleValueContainer, IUnitsConverter
    {
        IChromDescription Description { get; }

        IChromatogram Clone();
    }
}
