using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// This is the command interface for the RemoveSQElements command. 
    /// </summary>
    [CommandClass("RemoveSQElements")]
    public sealed class CmdRemoveSQElements : IcpAppCommandBase
    {

        /// <summary>
        /// Atomic numbers; a null array throws in Do, and an empty one does nothing.
        /// </summary>
        private int[] m_atomicNumber;
        private bool m_istd;

        /// <summary>
        /// The constructor of the RemoveSQElements command. 
        /// </summary>
        /// <param name="context">The application context.</param>
        /// <param name="atomicNumber">the atomic number array to be removed</param>
        /// <param name="isIstd">the flag of ISTD</param>
        /// <returns>Null.</returns>
        [CommandEntry()]
        public CmdRemoveSQElements(AppCommandContext context, int[] atomicNumber, bool isIstd)
            : base(context)
        {
            // Construct the Command
            m_atomicNumber = atomicNumber;
            m_istd = isIstd;
        }

        /// <summary>
        /// The type of the RemoveSQElements command. 
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.Normal; }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <returns> Null.</returns>
        public override object Do()
        {
            foreach (int i in m_atomicNumber)
            {
                // One flag covers the whole array, so ISTD and non-ISTD elements can't be removed
                // in one command.
                if (m_istd)
                {
                    SemiQMethodSetupSession.GetInstance(Context).RemoveMethodSQISTD(i);
                }
                else
                {
                    SemiQMethodSetupSession.GetInstance(Context).RemoveMethodSQElement(i);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        /// <returns>The parameters of the command.</returns>
        public override object[] GetParameters()
        {
            object[] pars = new object[] {m_atomicNumber, m_istd};
            return pars; // the constructor parameters
        }
    }
}
