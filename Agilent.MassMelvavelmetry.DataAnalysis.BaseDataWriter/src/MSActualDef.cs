/*
 * Describes one actual for COM clients: its kind, id, category, value data type, display settings
 * and unit. Setters reject out-of-range values as they are assigned. Because a client may never
 * call some setters, the internal Validate re-checks the fields whose starting state is not
 * acceptable. Those are the actual type, the data type and the display name, which starts empty.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [Guid("88B6BFE5-8BF6-4e16-AB79-AB427D330BA1")]
    [ComVisible(true)]
    [ProgId("BaseDataWriter.MSActualDef")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MSActualDef
    {
        public MSActualDef()
        {
            //dummy
        }

        /// <summary>
        /// No range check is done here; an actual type other than Timed or Fixed is only rejected
        /// later by Validate.
        /// </summary>
        public ActualType ActualType
        {
            get
            {
                return m_ActualType;
            }
            set
            {
                m_ActualType = value;
            }
        }

        /// <summary>
        /// Ids must be positive: 0 or -3 throws, 1 passes. The field starts at 1, so an object
        /// whose id is never set still holds a legal id.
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
        /// The setter accepts any value, including null, which replaces the empty-string default.
        /// </summary>
        public string Category
        {
            get
            {
                return m_Category;
            }
            set
            {
                m_Category = value;
            }

        }

        /// <summary>
        /// Unspecified is rejected at assignment. Validate repeats the check because the field's
        /// starting value is whatever the enum default is.
        /// </summary>
        public DataFileValueDataType DataType
        {
            get
            {
                return m_DataType;
            }
            set
            {
                if (value == DataFileValueDataType.Unspecified)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("UnspecifiedDataType", true));
                }
                m_DataType = value;
            }

        }

        /// <summary>
        /// Zero is allowed and negatives throw. The default is 2 digits.
        /// </summary>
        public int DisplayDigits
        {
            get
            {
                return m_DisplayDigits;
            }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidDisplayDigits", true));
                }
                m_DisplayDigits = value;
            }

        }

        public DisplayEffectType DisplayEffects
        {
            get
            {
                return m_DisplayEffects;
            }
            set
            {
                m_DisplayEffects = value;
            }

        }

        public DisplayPrecisionType DisplayFormat
        {
            get
            {
                return m_DisplayFormat;
            }
            set
            {
                m_DisplayFormat = value;
            }
        }

        /// <summary>
        /// Null and empty both throw, so once set, the name is never empty.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return m_DisplayName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidDisplayName", true));
                }
                m_DisplayName = value;
            }

        }
       
        public string Unit
        {
            get
            {
                return m_Unit;
            }
            set
            {
                m_Unit = value;
            }

        }

        /// <summary>
        /// Order of checks: actual type, then data type, then display name. The first failure
        /// decides which message is raised.
        /// </summary>
        internal void Validate()
        {
            if((m_ActualType!= ActualType.Timed)&&(m_ActualType!= ActualType.Fixed))
            {
                throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidActualType", true));
            }
            if (m_DataType == DataFileValueDataType.Unspecified)
            {
                throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("UnspecifiedDataType", true));
            }
            // The field can't be null here, because it starts as an empty string and its setter
            // refuses null. An object whose DisplayName was never assigned fails at this check.
            if (m_DisplayName.Length <= 0)
            {
                throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidDisplayName", true));
            }
        }
        ActualType m_ActualType;
        int m_ActualId = 1;
        string m_Category = string.Empty;
        DataFileValueDataType m_DataType;
        int m_DisplayDigits = 2;
        DisplayEffectType m_DisplayEffects;
        DisplayPrecisionType m_DisplayFormat;
        string m_DisplayName = string.Empty;
        string m_Unit = string.Empty;
    }
}
