/*
 * Holds a display string and a value string, set once at construction and read-only after; the
 * value also serves as the text form.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    class ResultAttributeWrapper
    {
        private String m_strEnumDisplayName = String.Empty;
        private String m_strEnumValue = String.Empty;

        public ResultAttributeWrapper(String display, String enumValue)
        {
            m_strEnumDisplayName = display;
            m_strEnumValue = enumValue;
        }

        public String EnumDisplayName
        {
            get { return m_strEnumDisplayName; }
        }

        public String EnumValue
        {
            get { return m_strEnumValue; }
        }

        /// <summary>
        /// Returns the value, not the display name, so anything rendering the object through
        /// ToString shows the value.
        /// </summary>
        public override String ToString()
        {
            return m_strEnumValue;
        }
    }

}
