/*
 * Holds default calibration coefficients for COM clients. The values are plain stored numbers plus
 * a polynomial coefficient array, and none of the setters check their input. An internal Validate
 * call enforces the single cross-field rule, which is that the flight-time range must not be
 * inverted.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [Guid("3D2F2D0A-1E1E-4fcf-8DC7-35BCF7B2AD80")]
    [ComVisible(true)]
    [ProgId("BaseDataWriter.DefaultCalibCoeff")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class DefaultCalibCoeff
    {
        public DefaultCalibCoeff()
        {
            //dummy
        }

        public double A
        {
            get
            {
                return m_A;
            }
            set
            {
                m_A = value;
            }
        }

        public double To
        {
            get
            {
                return m_To;
            }
            set
            {
                m_To = value;
            }
        }

        public double MinFlightTime
        {
            get
            {
                return m_MinFlightTime;
            }
            set
            {
                m_MinFlightTime = value;
            }
        }

        public double MaxFlightTime
        {
            get
            {
                return m_MaxFlightTime;
            }
            set
            {
                m_MaxFlightTime = value;
            }
        }

        /// <summary>
        /// The setter stores the caller's array reference as given, so later changes to that array
        /// are seen through this property, and null is accepted.
        /// </summary>
        public double[] PolynomialCoeff
        {
            get
            {
                return m_PolynomialCoeff;
            }
            set
            {
                m_PolynomialCoeff = value;
            }
        }
        /// <summary>
        /// Exposed as long and backed by an Int64 field, so the full 64-bit range round-trips
        /// unchanged.
        /// </summary>
        public long ValueUseFlag
        {
            get
            {
                return m_ValueUseFlag;
            }
            set
            {
                m_ValueUseFlag = value;
            }
        }

        /// <summary>
        /// Only the flight-time order is checked. Equal bounds pass; for example, min 5.0 and max
        /// 3.0 throws, while 4.0 and 4.0 does not.
        /// </summary>
        internal void Validate()
        {
            if (m_MinFlightTime > m_MaxFlightTime)
            {
                throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidFlightTime", true));
            }
        }

        double m_A;
        double m_To;
        double m_MinFlightTime;
        double m_MaxFlightTime;
        double[] m_PolynomialCoeff;
        Int64 m_ValueUseFlag;
    }
}
