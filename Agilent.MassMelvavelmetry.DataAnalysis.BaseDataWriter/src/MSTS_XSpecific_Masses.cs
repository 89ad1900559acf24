/*
 * Holds one mass entry for an X-specific time segment: an X value, a name and an accumulation
 * time. The setters reject negative X values, negative accumulation times and null names. The
 * internal validate re-checks only the two numbers; the name cannot become null, since it starts
 * empty and its setter refuses null.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [ProgId("BaseDataWriter.MSTS_XSpecific_Masses")]
    [Guid("083791D3-3EEA-43bc-A42A-D4C9D53877B5")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MSTS_XSpecific_Masses
    {
        public MSTS_XSpecific_Masses()
        {
            //dummy
        }

        /// <summary>
        /// Zero is allowed and negatives throw; for example, -0.5 raises ArgumentException. A NaN
        /// passes, because NaN &lt; 0 is false.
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

        public string Name
        {
            get
            {
                return m_Name;
            }
            // Null throws, but an empty string is accepted.
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(BaseUtilities.GetResourceString("MSTSXSpecific_InvalidName", true));
                }
                m_Name = value;
            }

        }

        public double AccumulationTime
        {
            get
            {
                return m_AccumulationTime;
            }
            // Same rule as XValue: 0 is accepted and any negative value throws.
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
                }
                m_AccumulationTime = value;
            }

        }

        /// <summary>
        /// Both numeric fields start at 0, so a freshly created entry passes.
        /// </summary>
        internal void validate()
        {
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
        string m_Name = string.Empty;
        double m_AccumulationTime; 
    }
}
