/*
 * Holds the display state of one entry in a multi-sample or multi-mass plot list, pairing a
 * selection flag and a plot colour with either a data file path or a mass. Each struct's ToString
 * returns only that path or mass, which is the text a list control shows for an object item. Both
 * are value types, so changing a property on a copy taken from a list or array leaves the stored
 * element unchanged until the copy is written back.
 */
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using IWin32Window = System.Windows.Forms.IWin32Window;
using VBMsgBox = Microsoft.VisualBasic.MsgBoxResult;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// One sample entry, where FullPath doubles as the displayed text; a default instance has a
    /// null path and an empty colour.
    /// </summary>
    internal struct MultiSampleItem
    {
        bool m_isSelected;
        string m_fullPath;
        Color m_color;

        public MultiSampleItem(bool isSelected, string fullPath, Color color)
        {
            m_isSelected = isSelected;
            m_fullPath = fullPath;
            m_color = color;
        }

        public override string ToString()
        {
            return m_fullPath;
        }

        public bool IsSelected
        {
            get
            {
                return m_isSelected;
            }
            set
            {
                m_isSelected = value;
            }
        }

        public string FullPath
        {
            get
            {
                return m_fullPath;
            }
            set
            {
                m_fullPath = value;
            }
        }

        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }
    }

    /// <summary>
    /// Lightweight struct to encapsulate all info related to mass(s) being plotted in Multimass page.
    /// </summary>
    internal struct MultiMassItem
    {
        Color m_color;
        double m_mass;
        bool m_isSelected;
        public MultiMassItem(double mass, Color color, bool isSelected)
        {
            m_mass = mass;
            m_color = color;
            m_isSelected = isSelected;
        }
        /// <summary>
        /// Formats the mass with the current culture, so the decimal separator in the shown text
        /// follows the user's regional settings.
        /// </summary>
        public override string ToString()
        {
            return m_mass.ToString();
        }
        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }
        public double Mass
        {
            get
            {
                return m_mass;
            }
            set
            {
                m_mass = value;
            }
        }
        public bool IsSelected
        {
            get
            {
                return m_isSelected;
            }
            set
            {
                m_isSelected = value;
            }
        }
    }  
}
