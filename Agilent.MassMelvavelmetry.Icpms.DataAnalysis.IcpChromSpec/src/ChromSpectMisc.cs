/*
 * Holds plain data for a chart display: PaneProperties keeps a pane's current and default axis
 * ranges, autoscale and log-Y flags and a combobox selection; QCCriteriaLimitLine carries two
 * upper/lower limit pairs with a color index and compound ID; SpectrumLegend pairs a description
 * with a color. None of the types does more than store and return values, and the two structs are
 * copied by value on assignment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    //===========================================================
    // Object containing necessary properties to reset pane view
    // to the last selected spectrum. 
    //===========================================================
    internal class PaneProperties
    {
        /// <summary>
        /// Current axis range, kept in separate fields from the default range below so the two can
        /// differ.
        /// </summary>
        public double m_MinX;
        public double m_MinY;
        public double m_MaxX;
        public double m_MaxY;
        public double m_MinXdefault;
        public double m_MinYdefault;
        public double m_MaxXdefault;
        public double m_MaxYdefault;
        public bool m_AutoScale;
        public bool m_isLogY;
        public int m_comboboxIndex;		//the selected item of combobox select normalization/lin/log
        /// <summary>
        /// All ranges start at zero with autoscale on and linear Y, so a new instance describes an
        /// unscaled pane until the caller fills in real limits.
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
            m_AutoScale = true;
            m_isLogY = false;
            m_comboboxIndex = 0;
        }
    }

    //=======================================================================================
    // Structure containing necessary properties to set coordinates and draw limit bars
    // on Quant QC Criteria chemstation.
    //=======================================================================================
    struct QCCriteriaLimitLine
    {
        double m_upperLimit1QC;
        double m_lowerLimit1QC;
        double m_upperLimit2QC;
        double m_lowerLimit2QC;
        int m_colorIndex;
        Int16 m_compoundID;

        /// <summary>
        /// Stores the arguments unchanged; nothing checks that a lower limit is below its upper
        /// limit or that the color index is in range.
        /// </summary>
        public QCCriteriaLimitLine(double upperLimit1QC, double lowerLimit1QC, double upperLimit2QC, double lowerLimit2QC, int colorIndex, Int16 compoundID)
        {
            m_upperLimit1QC = upperLimit1QC;
            m_lowerLimit1QC = lowerLimit1QC;
            m_upperLimit2QC = upperLimit2QC;
            m_lowerLimit2QC = lowerLimit2QC;
            m_colorIndex = colorIndex;
            m_compoundID = compoundID;
        }

        public double UpperLimit1QC
        {
            get { return m_upperLimit1QC; }
        }
        public double LowerLimit1QC
        {
            get { return m_lowerLimit1QC; }
        }
        public double UpperLimit2QC
        {
            get { return m_upperLimit2QC; }
        }
        public double LowerLimit2QC
        {
            get { return m_lowerLimit2QC; }
        }
        public int ColorIndex
        {
            get { return m_colorIndex; }
        }
        /// <summary>
        /// This is the only property with a setter; because the type is a struct, setting it on a
        /// copy read from a collection or another property leaves the stored value unchanged.
        /// </summary>
        public Int16 CompoundID
        {
            get { return m_compoundID; }
            set { m_compoundID = value; }
        }
    }
    
    //==============================================
    // Structure containint necessary properties
    // to create the color legend showing which
    // file is assigned to which color.
    //=============================================
    struct SpectrumLegend
    {
        string m_description;
        System.Drawing.Color m_color;
        /// <summary>
        /// A default-constructed instance has a null description and an empty color, because this
        /// constructor is bypassed.
        /// </summary>
        public SpectrumLegend(string description, System.Drawing.Color color)
        {
            m_description = description;
            m_color = color;
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        public System.Drawing.Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }
    }
}
