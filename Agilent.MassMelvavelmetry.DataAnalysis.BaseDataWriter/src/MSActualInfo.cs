/*
 * Carries one recorded actual for COM clients: a positive id, a time and a raw value that must be
 * exactly eight bytes long. The setters check the id and the value on assignment. Validate repeats
 * the value check because the value field starts null when the setter is never called.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [ComVisible(true)]
    [Guid("30F98B82-8773-486d-8EC0-61B4ABCB7ECC")]
    [ProgId("BaseDataWriter.MSActualInfo")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MSActualInfo
    {
        public MSActualInfo()
        {
            //dummy code
        }

        /// <summary>
        /// Must be positive; the field starts at 1, so an unset id is still valid.
        /// </summary>
        public int ActualId
        {
            get
            {
                return m_ActualId;
            }
            set
            {
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidActualID", true));
                }
                m_ActualId = value;
            }
        }
        
        /// <summary>
        /// No range check is made on the time; any double, negative included, is stored.
        /// </summary>
        public double Time
        {
            get
            {
                return m_Time;
            }
            set
            {
                m_Time = value;
            }
        }
        
        public byte[] Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                // Null is reported as ArgumentNullException, separately from a wrong length.
                if (value == null)
                {
                    throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidActualValue", true));
                }
                // The value must be exactly eight bytes: a 4- or 16-byte array throws
                // ArgumentOutOfRangeException, while an 8-byte array is stored by reference.
                int dataSize = 8;
                if (value.Length != dataSize)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectActualsArraySize", true));
                }
                m_Value = value;
            }
        }

        internal void Validate()
        {
            // Covers the case where Value was never assigned, since the field has no initializer.
            if (m_Value == null)
            {
                throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidActualValue", true));
            }
            int dataSize = 8;
            if (m_Value.Length != dataSize)
            {
                throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectActualsArraySize", true));
            }
        }
        int m_ActualId = 1;
        double m_Time;
        byte[] m_Value;
    }
}
