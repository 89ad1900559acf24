/*
 * Stores an interference equation as paired integer masses and double coefficients with an
 * effective flag, and captures trace levels for the IcpCorrection switch. AddMassCoefficient
 * appends to both lists and increments the count, so one index reads a matching pair;
 * ClearMassCoefficient empties both lists and resets the flag.
 */
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	class InterferenceEquation
	{
        private System.Collections.ArrayList m_mass;
        private System.Collections.ArrayList m_coefficient;
        private int m_coefficientNumber;
        private bool m_Effective;

        public InterferenceEquation()
        {
            m_mass = new System.Collections.ArrayList();
            m_coefficient = new System.Collections.ArrayList();
            m_coefficientNumber = 0;
        }

        public int CoefficientNumber
        {
            get { return m_coefficientNumber; }
        }

        public bool Effective
        {
            get { return (m_Effective); }
            set { m_Effective = value; }
        }

        /// <summary>
        /// The index must be below CoefficientNumber, and the stored boxes unbox only as int and
        /// double, which is how AddMassCoefficient adds them.
        /// </summary>
        public void GetMassCoefficient(int index, ref int mass, ref double coefficient)
        {
            mass = (int)m_mass[index];
            coefficient = (double)m_coefficient[index];
        }

        public void AddMassCoefficient(int mass, double coefficient)
        {
            m_mass.Add(mass);
            m_coefficient.Add(coefficient);
            m_coefficientNumber++;
        }

        public void ClearMassCoefficient()
        {
            m_mass.Clear();
            m_coefficient.Clear();
            m_coefficientNumber = 0;
            // Clearing also drops the effective flag, so it must be set again after refilling.
            m_Effective = false;
        }
	}

	internal class TraceSwitches
	{
		private const string TraceSwitchName = "IcpCorrection";

		/// <summary>
		/// This runs once on first use, so later changes to the switch level never reach these
		/// fields.
		/// </summary>
		static TraceSwitches()
		{
			TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "IcpCorrection trace switch");
			TraceError = traceSwitch.TraceError;
			TraceWarning = traceSwitch.TraceWarning;
			TraceInfo = traceSwitch.TraceInfo;
			TraceVerbose = traceSwitch.TraceVerbose;
		}

		public TraceSwitches()
		{
		}

		internal static readonly bool TraceError;
		internal static readonly bool TraceWarning;
		internal static readonly bool TraceInfo;
		internal static readonly bool TraceVerbose;
	}
}
