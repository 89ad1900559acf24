/*
 * Describes one plot annotation symbol: its color, shape, fill and centering, its X/Y position,
 * width and height, and a keep-visible-in-Y flag.
 */
using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IPlotSymbol : ICloneable
    {
        Color Color { get; set; }
        AnnotationSymbol Symbol { get; set; }
        bool SymbolFillled { get; set; }
        bool SymbolCentered { get; set; }
        double XCoordinate { get; set; }
        double YCoordinate { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        bool KeepVisibleY { get; set; }

        new IPlotSymbol Clone();
    }
}
