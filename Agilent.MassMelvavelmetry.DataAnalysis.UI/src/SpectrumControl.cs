namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Represents a control to displays spectgra.
    /// </summary>
    public class SpectrumControl : DAPlotControl
    {
        /// <summary>
        /// Creates a control to displays spectgra.
        /// </summary>
        public SpectrumControl()
        {
        }
    }

    /// <summary>
    /// Represents a UIUpdateDisplay to displays spectgra onto a SpectrumControl.
    /// </summary>
    public class SpectrumUIUpdateDisplay : UIUpdateDisplayPlotControlBase
    {
        /// <summary>
        /// Creates a UIUpdateDisplay to displays spectgra onto a SpectrumControl.
        /// </summary>
        public SpectrumUIUpdateDisplay()
            :
            base()
        { }

        /// <summary>
        /// overrides UIUpdateDisplayPlotControlBase.GetAutoScaleRangeX.
        /// </summary>
        internal override Agilent.MassMelvavelmetry.GUI.Plot.PlotRange GetAutoScaleRangeX(double min, double max)
        {
            Agilent.MassMelvavelmetry.GUI.Plot.PlotRange range;

            range = new Agilent.MassMelvavelmetry.GUI.Plot.PlotRange(min, max);

            // move bottom of X axis for better UI
            if (range.Min < range.Max)
            {
                double orgMin = range.Min;

                double span = range.Max - range.Min;
                range.Min -= span * 0.025;
                range.Max += span * 0.025;
                // if original min value is 0 or larger, 
                // clip by 0 if lower bound is less than 0.
                if ((0 > range.Min) && (0 <= orgMin))
                {
                    range.Min = 0;
                    if (range.Max <= range.Min)
                        range.Max = range.Min + span;
                }
            }
            else if (range.Min == range.Max)
            {
                // A single value gets ±5% around it: 200 gives 190..210.
                double orgMin = range.Min;
                range.Min = orgMin * 0.95;
                range.Max = orgMin * 1.05;
                if (0 > range.Min)
                {
                    range.Min = 0;
                }
            }
            // A range with Min above Max is returned unchanged.
            return range;
        }

        /// <summary>
        /// overrides UIUpdateDisplayPlotControlBase.GetAutoScaleRangeY.
        /// </summary>
        public override Agilent.MassMelvavelmetry.GUI.Plot.PlotRange GetAutoScaleRangeY(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane, double minX, double maxX)
        {
            Agilent.MassMelvavelmetry.GUI.Plot.PlotRange range = base.GetAutoScaleRangeY(pane, minX, maxX);
            // Scale by 0 for bar charts
            if (range.Min > 0)
            {
                range.Min = 0;
            }
            double diff = range.Max - range.Min;
            range.Max += diff * 0.05;
            return range;
        }

        /// <summary>
        /// overrides UIUpdateDisplayPlotControlBase.GetAutoScaleZoomRangeY.
        /// </summary>
        public override Agilent.MassMelvavelmetry.GUI.Plot.PlotRange GetAutoScaleZoomRangeY(Agilent.MassMelvavelmetry.GUI.Plot.Pane pane, double minX, double maxX)
        {
            Agilent.MassMelvavelmetry.GUI.Plot.PlotRange range = base.GetAutoScaleZoomRangeY(pane, minX, maxX);
            // Scale by 0 for bar charts
            if (range.Min > 0)
            {
                range.Min = 0;
            }
            return range;
        }

        /// <summary>
        /// overrides UIUpdateDisplayPlotControlBase.GetPreferredXRangeLimit.
        /// </summary>
        public override Agilent.MassMelvavelmetry.GUI.Plot.PlotRange GetPreferredXRangeLimit(int row, int column)
        {
            Agilent.MassMelvavelmetry.GUI.Plot.PlotRange range = base.GetPreferredXRangeLimit(row, column);
            // The preferred X limit always starts at 0, whatever the base returns.
            range.Min = 0;
            return range;
        }
    }

    /// <summary>
    /// UI manipurators for SpectrumUIUpdateDisplay.
    /// </summary>
    public class SpectrumEventManipulator : Agilent.MassMelvavelmetry.GUI.Plot.DefaultEventManipulatorBase
    { 
        /// <summary>
        /// Creates a SpectrumEventManipulator.
        /// </summary>
        public SpectrumEventManipulator(Agilent.MassMelvavelmetry.EventManipulating.Model.IEventContext context)
            : base(context)
        {
        }
    }
}
