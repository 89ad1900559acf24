namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Which peaks to keep: the filters switched on and their thresholds.
    /// </summary>
    public interface IPSetPeakFilter : IParameterSet
    {
        /// <summary>The filters switched on.</summary>
        PeakFilterType PeakFilter { get; set; }

        /// <summary>True to filter on peak height, false on peak area.</summary>
        bool FilterOnHeight { get; set; }

        bool AllowHeightFilters { get; }

        bool AllowAreaFilters { get; }

        double PeakHeightAbsThreshold { get; set; }

        double PeakHeightPctThreshold { get; set; }

        double PeakAreaAbsThreshold { get; set; }

        double PeakAreaPctThreshold { get; set; }

        double MaximumPeakCount { get; set; }

        new IPSetPeakFilter Clone();
    }
}
