/*
 * Element editing commands of the semi-quant table. Each add command opens an ElementDialog seeded
 * with the session's current atomic numbers. When the user confirms, the dialog's added and
 * removed elements are applied to the element grid or the internal standard grid. The remove
 * commands and their Can… flags pass through to those grids.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class SemiQuantTable
    {
        /// <summary>
        /// add standard element
        /// </summary>
        public void AddStandardElement()
        {
            // The session is looked up through m_state.Context, so SetPresentationState must have
            // been called before this command is used.
            List<int> activeElements = SemiQMethodSetupSession.GetInstance(m_state.Context).AtomicNumbers;

            using (ElementDialog dlg = new ElementDialog(activeElements))
            using (new ControlHelpMap(dlg, (int)IcpmsHelpMap.SemiQ_SetupAdvanced_AddDialog))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Additions are applied before removals.
                    m_elementGrid.AddStandardElement(dlg.AddedElements);
                    m_elementGrid.RemoveElement(dlg.RemovedElements);
                }
            }
        }

        /// <summary>
        /// add internal standard element
        /// </summary>
        public void AddISTDElement()
        {
            List<int> activeElements = SemiQMethodSetupSession.GetInstance(m_state.Context).ISTDAtomicNumbers;
            // This records whether the internal standard list was empty before the dialog opened.
            // When the first elements are added to an empty table, the concentration and unit
            // columns are set up.
            bool blank = (activeElements.Count == 0) ? true : false;

            using (ElementDialog dlg = new ElementDialog(activeElements))
            using (new ControlHelpMap(dlg, (int)IcpmsHelpMap.SemiQ_SetupAdvanced_AddDialog))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_istdGrid.AddStandardElement(dlg.AddedElements);
                    m_istdGrid.RemoveElement(dlg.RemovedElements);

                    if (blank)
                    {
                        m_istdGrid.SetISTDConcColumnsDisplay();
                    }
                    if (blank)
                    {
                        m_istdGrid.SetISTDConcUnitColumnsDisplay();
                    }
                }
            }
        }

        public bool CanRemoveElement
        {
            get { return m_elementGrid.CanRemoveElement; }
        }

        public void RemoveElement()
        {
            m_elementGrid.RemoveElement();
        }

        public bool CanRemoveISTD
        {
            // m_istdGrid is null while the internal standard table is hidden, so this returns
            // false then.
            get { return m_istdGrid != null && m_istdGrid.CanRemoveISTD; }
        }

        public void RemoveISTD()
        {
            // This goes through m_istdGrid, which exists only while the internal standard table is
            // shown; CanRemoveISTD reports that condition.
            m_istdGrid.RemoveISTD();
        }
    }
}
