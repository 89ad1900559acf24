/*
 * Keeps the legend entries for the two SQ factor lines of a graph, Original and Corrected, each
 * with a color, a description from resource strings, an enabled flag and its line type.
 * SQFactorGraphInfo creates both entries once in its constructor and then hands out those same
 * instances, through its properties or by line type, so a change made through one reference is
 * seen by every holder. SetAllLegendsEnable turns both entries back on.
 */
using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class SQFactorGraphInfo
    {
        private SQFactorLegendInfo m_correctedSQFLegendInfo;
        private SQFactorLegendInfo m_originalSQFLegendInfo;

        /// <summary>
        /// Field initializers run before the constructor body, so these colors are already set when
        /// the entries copy them. Color is a struct, so changing these fields later does not
        /// recolor entries that already exist.
        /// </summary>
        internal Color ColorSQFactorOriginal = Color.Blue;
        internal Color ColorSQFactorCorrected = Color.Green;

        /// <summary>
        /// Both entries start enabled.
        /// </summary>
        public SQFactorGraphInfo()
        {
            m_correctedSQFLegendInfo = new SQFactorLegendInfo(ColorSQFactorCorrected, LocalizableResIcpCalCurve.Corrected, true, SQGraphLineType.Corrected);
            m_originalSQFLegendInfo = new SQFactorLegendInfo(ColorSQFactorOriginal, LocalizableResIcpCalCurve.NotCorrected, true, SQGraphLineType.Original);
        }

        internal SQFactorLegendInfo CorrectedSQFLegendInfo
        {
            get { return m_correctedSQFLegendInfo; }
        }

        internal SQFactorLegendInfo OriginalSQFLegendInfo
        {
            get { return m_originalSQFLegendInfo; }
        }

        internal void SetAllLegendsEnable()
        {
            m_correctedSQFLegendInfo.IsEnabled = true;
            m_originalSQFLegendInfo.IsEnabled = true;
        }

        /// <summary>
        /// Maps a line type to its entry. Any value other than Original or Corrected throws
        /// UIException rather than returning null.
        /// </summary>
        internal SQFactorLegendInfo GetSQFLegendInfo(SQGraphLineType sqgType)
        {
            SQFactorLegendInfo toReturn;

            if (sqgType == SQGraphLineType.Original) toReturn = m_originalSQFLegendInfo;
            else if (sqgType == SQGraphLineType.Corrected) toReturn = m_correctedSQFLegendInfo;
            else throw new UIException("Unknown SQGraph Line Type");

            return toReturn;
        }
    }

    /// <summary>
    /// Every property has a setter, so a caller can change an entry's color, text or even
    /// SqgLineType after lookup. GetSQFLegendInfo still finds the entry by the field that holds it,
    /// not by its SqgLineType.
    /// </summary>
    class SQFactorLegendInfo
    {

        private Color m_color;
        private string m_description;
        private bool m_isEnabled;
        private SQGraphLineType m_sqglinetype;

        public SQFactorLegendInfo(Color color, string description, bool isEnabled, SQGraphLineType sqglientype )
        {
            m_color = color;
            m_description = description;
            m_isEnabled = isEnabled;
            m_sqglinetype = sqglientype;
        }

        internal Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }

        internal string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set { m_isEnabled = value; }
        }

        internal SQGraphLineType SqgLineType
        {
            get { return m_sqglinetype; }
            set { m_sqglinetype = value; }
        }
    }
}
