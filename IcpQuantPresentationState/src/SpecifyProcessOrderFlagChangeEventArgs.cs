/*
 * Carries a single boolean, fixed at construction, that tells handlers whether process order is
 * specified.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class SpecifyProcessOrderFlagChangeEventArgs : EventArgs
    {
        bool m_flag;

        public SpecifyProcessOrderFlagChangeEventArgs(bool specifyProcessOrder)
        {
            m_flag = specifyProcessOrder;
        }

        public bool SpecifyProcessOrder { get { return m_flag; } }


    }
}
