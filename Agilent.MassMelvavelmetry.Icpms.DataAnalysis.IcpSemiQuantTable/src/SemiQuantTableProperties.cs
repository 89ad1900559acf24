/*
 * Finds which of the three grids has focus by looking at the Name of ActiveControl. When focus is
 * inside the splitter, which exists only while the internal standard table is shown, the element
 * grid is returned if it is focused and the internal standard grid otherwise. Any other name
 * yields null.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class SemiQuantTable
    {
        /// <summary>
        /// Return the currently active grid control
        /// </summary>
        public GridControlBase GridControl
        {
            get
            {
                System.Windows.Forms.Control activeControl = this.ActiveControl;
                if (null == activeControl) return null;
                if (null == activeControl.Name) return null;

                GridControlBase retVal = null;
                // These strings must match the Name values set in InitializeComponent and
                // ShowISTDTable; renaming a control breaks this mapping.
                switch (activeControl.Name)
                {
                    case "m_elementGrid":
                        retVal = m_elementGrid;
                        break;
                    case "m_globalGrid":
                        retVal = m_globalGrid;
                        break;
                    case "m_istdGrid":
                        retVal = m_istdGrid;
                        break;
                    case "m_spliter":
                        // In the splitter case the result falls back to the internal standard grid
                        // whenever the element grid lacks focus.
                        if (m_spliter.Panel1.Controls["m_elementGrid"].Focused)
                        {
                            retVal = m_elementGrid;
                        }
                        else
                        {
                            retVal = m_istdGrid;
                        }
                        break;
                }
                return retVal;
            }
        }
    }
}
