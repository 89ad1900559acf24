/*
 * Describes the X-specific settings for one time segment for COM clients. These are a positive
 * segment id, an expand flag with a low and a high X limit, and a non-empty array of mass entries.
 * Setters reject a bad id or mass array when assigned. The internal validate repeats those checks
 * because the id starts at 0 and the mass array starts null when their setters are never called.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [ProgId("BaseDataWriter.MSTS_XSpecific")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("CFD3A0F9-BAAB-48d5-8410-30515BFC057D")]
    public class MSTS_XSpecific
    {
        public MSTS_XSpecific()
        {
            //dummy
        }

        /// <summary>
        /// Zero and negatives throw ArgumentException, unlike the ArgumentOutOfRangeException used
        /// by the other segment classes.
        /// </summary>
        public int TimeSegmentID
        {
            get
            {
                return m_TimeSegmentID;
            }
            set
            {
                if (value <= 0)
                {
                    throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));
                }
                m_TimeSegmentID = value;
            }

        }
        
        public bool ExpandXValues
        {
            get
            {
                return m_ExpandXValues;
            }
            set
            {
                m_ExpandXValues = value;
            }

        }
        
        /// <summary>
        /// The low and high limits have no range check, and nothing here compares them with each
        /// other or with ExpandXValues.
        /// </summary>
        public double LowXExpandLimit
        {
            get
            {
                return m_LowXExpandLimit;
            }
            set
            {
                m_LowXExpandLimit = value;
            }

        }
        
        public double HighXExpandLimit
        {
            get
            {
                return m_HighXExpandLimit;
            }
            set
            {
                m_HighXExpandLimit = value;
            }

        }

        /// <summary>
        /// The array must be non-null and hold at least one entry. Its elements are not inspected
        /// by this setter.
        /// </summary>
        public MSTS_XSpecific_Masses[] Masses
        {
            get
            {
                return m_Masses;
            }
            // The array is stored by reference, so later edits to its elements by the caller show
            // through this property.
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(BaseUtilities.GetResourceString("Err_MSTSXSpecificMass", true));
                }
                if (value.Length <= 0) 
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectMassArraySize", true));
                }
                m_Masses = value;
            }
        }

        /// <summary>
        /// Required because the id field defaults to 0: an object created without setting
        /// TimeSegmentID always fails the first check. Only the array's presence and length are
        /// checked, not the individual mass entries.
        /// </summary>
        internal void validate()
        {
            if (m_TimeSegmentID <= 0)
            {
                throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));
            }
            if (m_Masses == null)
            {
                throw new System.ArgumentNullException(BaseUtilities.GetResourceString("Err_MSTSXSpecificMass", true));
            }
            if (m_Masses.Length <= 0)
            {
                throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectMassArraySize", true));
            }
        }

        int m_TimeSegmentID;
        bool m_ExpandXValues;
        double m_LowXExpandLimit;
        double m_HighXExpandLimit;
        MSTS_XSpecific_Masses[] m_Masses;
    }
}
