/*
 * Holds the settings and statistics for one graph pane as a mutable set of public fields, filled
 * in by one of two constructors. Both constructors give every field the same start value (zero,
 * false or null), except that m_IsUseDefaultScaleXList, m_IsUseDefaultScaleYList and m_AutoScale
 * start true. They differ only in the compound row and key, and in the two log-scale flags, which
 * the second takes from its arguments. Nothing here computes or checks values, so callers must set
 * the ranges, statistics and curve fit themselves.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class PaneProperties
    {
        public double m_MinX;
        public double m_MinY;
        public double m_MaxX;
        public double m_MaxY;
        public double m_MinXdefault;
        public double m_MinYdefault;
        public double m_MaxXdefault;
        public double m_MaxYdefault;
        public bool m_IsUseDefaultScaleXList;
        public bool m_IsUseDefaultScaleYList;
        public bool m_AutoScale;
        public bool m_weightingPossible;
        public double m_averageBlankSD;
        public double m_averageBkgSD;
        public double m_averageBkg;
        public bool m_isDrawLinesForStandardAddition;
        public double m_crossPointXOfAverageBkgAndCulCurve;
        public QuantitationDataSet.TargetCompoundRow m_CompoundRow;
        public CompoundKey m_compoundKey;

        // Log scale support
        public bool m_isLogScaleX;
        public bool m_isLogScaleY;

        // Point Statistics
        public int m_availableCalibPoints;
        public int m_enabledCalibPoints;
        public IcpCurveFit m_icpCurveFit;

        /// <summary>
        /// Leaves m_CompoundRow null and builds m_compoundKey with its parameterless constructor,
        /// so a pane made this way has no row to read from.
        /// </summary>
        public PaneProperties()
        {
            m_MinX = 0;
            m_MinY = 0;
            m_MaxX = 0;
            m_MaxY = 0;
            m_MinXdefault = 0;
            m_MinYdefault = 0;
            m_MaxXdefault = 0;
            m_MaxYdefault = 0;
            // These three flags start true, unlike every other bool here, while all min/max bounds
            // start at zero.
            m_IsUseDefaultScaleXList = true;
            m_IsUseDefaultScaleYList = true;
            m_AutoScale = true;
            m_CompoundRow = null;
            m_compoundKey = new CompoundKey();
            m_weightingPossible = false;
            m_averageBlankSD = 0;
            m_averageBkgSD = 0;
            m_averageBkg = 0.0;
            m_isDrawLinesForStandardAddition = false;
            m_crossPointXOfAverageBkgAndCulCurve = 0;

            m_isLogScaleX = false;
            m_isLogScaleY = false;

            m_availableCalibPoints = 0;
            m_enabledCalibPoints = 0;
            // m_icpCurveFit stays null until code outside the constructors assigns it, so readers
            // must check it before use.
            m_icpCurveFit = null;
        }

        /// <summary>
        /// Stores row as given and builds m_compoundKey from it. Both log-scale flags come from the
        /// caller, and every other field gets the same value as in the parameterless constructor.
        /// </summary>
        public PaneProperties(QuantitationDataSet.TargetCompoundRow row, bool isLogScaleX, bool isLogScaleY)
        {
            m_MinX = 0;
            m_MinY = 0;
            m_MaxX = 0;
            m_MaxY = 0;
            m_MinXdefault = 0;
            m_MinYdefault = 0;
            m_MaxXdefault = 0;
            m_MaxYdefault = 0;
            m_IsUseDefaultScaleXList = true;
            m_IsUseDefaultScaleYList = true;
            m_AutoScale = true;
            m_CompoundRow = row;
            m_compoundKey = new CompoundKey(row);
            m_weightingPossible = false;
            m_averageBlankSD = 0;
            m_averageBkgSD = 0;
            m_averageBkg = 0.0;
            m_isDrawLinesForStandardAddition = false;
            m_crossPointXOfAverageBkgAndCulCurve = 0;

            m_isLogScaleX = isLogScaleX;
            m_isLogScaleY = isLogScaleY;

            m_availableCalibPoints = 0;
            m_enabledCalibPoints = 0;
            m_icpCurveFit = null;
        }

    }
}
