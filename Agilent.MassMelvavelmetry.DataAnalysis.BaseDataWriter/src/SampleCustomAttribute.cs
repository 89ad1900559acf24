/*
 * Defines one name/value pair attached to a sample, plus a system name prefix that defaults to
 * UserDefined. Each setter treats bad input differently. An empty name throws, a null value is
 * ignored, and a null or empty prefix is ignored, keeping the previous prefix.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class defines a custom name/value attribute associated with a sample.
    /// </summary>
    [Guid("62926462-028F-404b-B329-04CD6209E389")]
    [ProgId("BaseDataWriter.SampleCustomAttribute")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class SampleCustomAttribute
    {
        #region DataMembers
        /// <summary>
        /// No initializer, so AttributeValue reads null until a non-null value is assigned.
        /// </summary>
        private string m_AttribValue;
        private string m_AttribName = string.Empty;
        private string m_SystemNamePrefix = System.Convert.ToString("UserDefined", CultureInfo.InvariantCulture);
        #endregion

        #region Properties
        public string AttributeName
        {
            get
            {
                return m_AttribName;
            }
            set
            {
                // Null and empty both throw; the name starts empty, so an unassigned name stays
                // empty.
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidCustomColName", true));
                }
                m_AttribName = value;
            }
        }
        public string AttributeValue
        {
            get
            {
                return m_AttribValue;
            }
            set
            {
                // A null assignment leaves the current value unchanged, so after a first non-null
                // assignment the value can no longer return to null.
                if (value != null)
                {
                    m_AttribValue = value;
                }
            }
        }
        public string SystemNamePrefix
        {
            get
            {
                return m_SystemNamePrefix;
            }
            set
            {
                // Null or empty is ignored instead of rejected, so the prefix is never empty; it
                // keeps UserDefined unless a non-empty text replaces it.
                if (!string.IsNullOrEmpty(value))
                {
                    m_SystemNamePrefix = value;
                }
            }

        }

        #endregion
    }
}
