/*
 * Holds how one data item is plotted: drawing mode, baseline and peak start/end marking, fill and
 * highlight styles, colors, axis labels, zoom ranges and X/Y units and precision. It also keeps
 * plot symbol lists under string keys, an anchored flag and a normalization mode switch.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IPlotPreferences : IDisplayPreferences, IConsistency, ICloneable, IConvertibleValueContainer
    {
        bool DrawBaseline { get; set; }
        RangeCollection BoldXRegions { get; set; }
        DrawingMode DrawingMode { get; set; }
        bool FillPeaks { get; set; }
        PeakFillStyle PeakFillStyle { get; set; }
        bool IdentifyBaselineCalcPoints { get; set; }
        bool IdentifyPeakStartEnd { get; set; }
        Color LineColor { get; set; }
        PeakHighlightAnnotations PeakHighlightAnnotations { get; set; }
        Color PeakHighlightColor { get; set; }
        /// <summary>
        /// Digit count read together with PrecisionType, the same pair that IPrecisionInfo holds.
        /// </summary>
        long PrecisionDigits { get; set; }
        DisplayPrecisionType PrecisionType { get; set; }
        bool ShowSecondTitle { get; set; }
        bool SuppressNegative { get; set; }
        TimeSegmentAnnotations TimeSegmentAnnotations { get; set; }
        Color TimeSegmentAnnotationColor { get; set; }
        string XAxisLabel { get; set; }
        string XAxisUnitLabel { get; set; }
        IRange XZoomRange { get; set; }
        string YAxisLabel { get; set; }
        string YAxisUnitLabel { get; set; }
        IRange YZoomRange { get; set; }
        IUnitsAndPrecision XUnitsAndPrecision { get; set; }
        IUnitsAndPrecision YUnitsAndPrecision { get; set; }

        /// <summary>
        /// Hides ICloneable.Clone so callers get a typed copy without a cast.
        /// </summary>
        new IPlotPreferences Clone();

        bool Anchored { get; set; }

        /// <summary>
        /// Keys under which symbol lists are stored; pass one of them to GetPlotSymbolList or
        /// SetPlotSymbolList.
        /// </summary>
        List<string> PlotSymbolKeys { get; }
        List<IPlotSymbol> GetPlotSymbolList(string key);
        void SetPlotSymbolList(string key, List<IPlotSymbol> list);

        bool ChangeNormalization(NormalizationModes normMode);
        void CopyOnlyPlotPreferences(IPlotPreferences source);
    }
}
