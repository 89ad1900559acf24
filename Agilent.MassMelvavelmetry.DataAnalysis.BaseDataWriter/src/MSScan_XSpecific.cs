/*
 * Holds three per-scan values (an X value, an ion detector mode and an accumulation time) for COM
 * and .NET callers. Each setter rejects bad input with an ArgumentException whose message comes
 * from a resource lookup, so the private fields can't be set to a negative X or time. The internal
 * validate method repeats the numeric checks for callers inside the assembly.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The fixed Guid and ProgId give COM clients a stable identity, and AutoDual exposes the
    /// public members through a generated dual interface.
    /// </summary>
    [Guid("77E31687-E2EF-49d1-94E1-FF07E46B6371")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("BaseDataWriter.MSScan_XSpecific")]
    [ComVisible(true)]
    public class MSScan_XSpecific
    {
        public MSScan_XSpecific()
        {
            //Dummy implementation        
        }

        /// <summary>
        /// Accepts zero. A negative value throws and leaves the previous value in place, since the
        /// assignment comes after the check.
        /// </summary>
        public double XValue
        {
            get
            {
                return m_XValue;
            }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));
                }
                m_XValue = value;
            }

        }
        
        public IonDetectorMode IonDetectorMode
        {
            get
            {
                return m_IonDetectorMode;
            }
            set
            {
                // Unspecified may not be assigned, but the field's default value is left unchecked
                // by validate.
                if (value == IonDetectorMode.Unspecified)
                {
                    throw new System.ArgumentException(BaseUtilities.GetResourceString("UnspecifiedIonDetectorMode", true));
                }
                m_IonDetectorMode = value;
            }

        }
        
        public float AccumulationTime
        {
            get
            {
                return m_AccumulationTime;
            }
            set
            {
                // Zero is allowed; only negative times are rejected.
                if (value < 0)
                {
                    throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
                }
                m_AccumulationTime = value;
            }

        }
        
        /// <summary>
        /// Recheck of the non-negative rules; the detector mode is not checked here.
        /// </summary>
        internal void validate()
        {
            // Both numeric fields start at zero and pass these checks, so a freshly constructed
            // object validates without any setter being called.
            if (m_XValue < 0)
            {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));
            }
            if (m_AccumulationTime < 0)
            {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
            }
        }

        double m_XValue;
        IonDetectorMode m_IonDetectorMode;
        float m_AccumulationTime;
    }
}
