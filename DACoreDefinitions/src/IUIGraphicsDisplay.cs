/*
 * Commands and events for a plot view: stepping the top plot, zooming and unzooming, autoscaling,
 * mouse tool and overlaid mode changes, peak threshold adjustment, and reading back zoom ranges
 * and each item's selected ranges. Events report default extraction, mouse mode, overlay, manual
 * integration and threshold changes to the host.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IUIGraphicsDisplay
	{
		//adds the SetXYZoomRange
		int TopPlot { get; set; }
        bool BoxZoomAutoScaleMode { set; get; }
        SetXYZoomRangeParam[] RetrieveZoomRanges();
        RangeCollection RetrieveSelectedRanges(int ItemId);
		void TopPlotNext();
		void TopPlotPrevious();
		void UnzoomStep();
		void ChangeMouseMode(MouseTool mouseMode);
        void DisableOverlaidMode(); 

        void AdjustDisplayedRanges(IAdjustedExctrationRanges adjustedExtraction);

        // events
		event UIGraphicsExtractDefaultEventHandler ExtractDefaultEvent;
        event UIGraphicsMouseModeEventHandler ChangeMouseModeEvent;
        event UIGraphicsOverlaidModeEventHandler ChangeOverlaidModeEvent;
		event UIGraphicsManualIntegrationEventHandler ManualIntegrationEvent;
        event UIGraphicsAdjustPeakThresholdEventHandler AdjustPeakThresholdEvent;
        // methods
		void Autoscale(PlotAutoscaleMode autoscaleMode);
        void AdjustPeakThreshold(bool enter, int ItemId);

	}
}
