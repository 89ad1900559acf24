/*
 * Chromatogram display control that adds three things to the shared plot control base. It switches
 * a walk-spectra mode on or off by pushing or popping a WalkSpectraEventManipulator on the event
 * context. It widens a flat auto-scale Y range so a constant trace still gets a visible axis. It
 * also sets a small bottom margin on each pane's plot area.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    using System;
    using Agilent.MassMelvavelmetry.GUI.Plot;

    /// <summary/>
    public class ChromatogramUIUpdateDisplay : UIUpdateDisplayPlotControlBase
    {
        ///<summary/>
        public ChromatogramUIUpdateDisplay()
        {
            InitializeComponene();
        }

        private void InitializeComponene()
        {
        }

        /// <summary/>
        /// <param name="mode"></param>
        public override void ChangeWalkSpectrumMode(bool mode)
        {
            // The mode is turned on only when the event context holds a single manipulator, which
            // is the control's default one. If walk spectra is already on top, the call does
            // nothing. In any other state it throws, so callers must handle
            // InvalidOperationException while another interaction, such as a drag, is active.
            if (mode)
            {
                if (1 == this.EventContext.StackCount)
                {
                    // If the current mode is not on Walk Spectra mode,
                    // we start it. Otherwise, no more work to do.
                    WalkSpectraEventManipulator manipulator = new WalkSpectraEventManipulator(this.EventContext);
                    manipulator.Push();
                    return;
                }

                if (this.EventContext.Top is WalkSpectraEventManipulator)
                {
                    return;
                }

                throw new InvalidOperationException("Walk spectra mode is not available right now.");
            }

            // Turning the mode off pops the walk-spectra manipulator only if it is on top. If
            // something else is on top, the request is ignored.
            if (this.EventContext.Top is WalkSpectraEventManipulator)
            {
                // Stop walk spectra mode
                this.EventContext.Pop(this.EventContext.Top);
            }
        }

        /// <summary/>
        /// <param name="pane"></param>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        /// <returns></returns>
        public override PlotRange GetAutoScaleRangeY(Pane pane, double minX, double maxX)
        {
            // The range is adjusted only when the base returns a zero-height range (Min equals
            // Max) and the pane's plot data is a DataItemPlotDataBase. Any other range is returned
            // unchanged.
            PlotRange rv = base.GetAutoScaleRangeY(pane, minX, maxX);
            if (rv.Min == rv.Max)
            {
                bool normalSuppressed = false;
                DataItemPlotDataBase dataPlotData = pane.PlotData as DataItemPlotDataBase;
                if (dataPlotData != null)
                {
                    // The scan decides whether negative values should be kept off the axis. Any
                    // normalized item ends the scan with false. A suppressing item sets the flag,
                    // and a non-suppressing item seen after the flag is set clears it and stops
                    // the scan. So the item order [suppress, not] gives false, while [not,
                    // suppress] gives true.
                    int n = dataPlotData.GetSeriesCount();
                    for (int i = 0; i < n; ++i)
                    {
                        DAPlotDataItem item = dataPlotData.GetDataItem(i);
                        if (item != null)
                        {
                            IPlotPreferences plotPreferences = (IPlotPreferences)item.IPlotPreferences;
                            if (plotPreferences != null)
                            {
                                INormalizationInfo normInfo = item.INormalizationInfo;
                                if (normInfo != null && normInfo.NormalizationMode != NormalizationModes.None)
                                {
                                    normalSuppressed = false;
                                    break;
                                }

                                if (plotPreferences.SuppressNegative)
                                {
                                    normalSuppressed = true;
                                }
                                else if (normalSuppressed)
                                {
                                    normalSuppressed = false;
                                    break;
                                }
                            }
                        }
                    }

                    // A flat trace at 0 gets the axis [0, 1] when negatives are suppressed, or
                    // [-1, 1] otherwise.
                    if (0 == rv.Min)
                    {
                        if (normalSuppressed)
                        {
                            rv.Min = 0;
                            rv.Max = 1;
                        }
                        else
                        {
                            rv.Min = -1;
                            rv.Max = 1;
                        }
                    }
                    else if (normalSuppressed)
                    {
                        // With suppression and a positive flat value, the axis starts at zero. For
                        // example, 10 gives [0, 15]. A negative flat value under suppression is
                        // left as it is.
                        if (0 <= rv.Min)
                        {
                            rv.Min = 0;
                            rv.Max = 1.5 * rv.Max;
                        }
                    }
                    else
                    {
                        // Without suppression, a flat value is bracketed around itself. For
                        // example, 10 gives [5, 15].
                        if (0 <= rv.Min)
                        {
                            rv.Min = 0.5 * rv.Min;
                            rv.Max = 1.5 * rv.Max;
                        }
                        else
                        {
                            // For negatives, the factors are swapped so Min stays below Max. For
                            // example, -10 gives [-15, -5].
                            rv.Min = 1.5 * rv.Min;
                            rv.Max = 0.5 * rv.Max;
                        }
                    }
                }
            }

            return rv;
        }

        /// <summary/>
        /// <param name="pane"></param>
        public override void InitPane(Pane pane)
        {
            base.InitPane(pane);
            // Runs after the base setup so the margin set here overrides whatever the base
            // assigned.
            pane.PlotArea.BottomMargin = 3;
        }
    }
}
