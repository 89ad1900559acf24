/*
 * Holds the run-time calibration coefficients as a double array for COM clients. The setter
 * refuses null, and the internal Validate covers the case where the array was never assigned.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [ProgId("BaseDataWriter.RunTimeCalibCoeff")]
    [Guid("D4DA8C62-6ACA-434a-8840-ED7C6DA2B388")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class RunTimeCalibCoeff
    {
        public RunTimeCalibCoeff()
        {
            //dummy
        }

        public double[] CalibCoeff
        {
            get
            {
                return m_CalibCoeff;
            }
            set
            {
                if (value == null)
                {
                    // Thrown without a resource message, unlike the null check in Validate.
                    throw new System.ArgumentNullException();
                }
                m_CalibCoeff = value;
            }
        }

        /// <summary>
        /// Needed because the field has no initializer. An empty array is accepted; only null
        /// fails.
        /// </summary>
        internal void Validate()
        {
            if (m_CalibCoeff == null)
            {
                throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidCalibrationDataArray", true));
            }
        }

        double[] m_CalibCoeff;
    }
}
