/*
 * Bundles a value type, its unit, a precision kind and a digit count into one settable record. All
 * four properties, CopyFrom and the value comparison are explicit IUnitsAndPrecision
 * implementations, so they can only be reached through an interface reference. This class doesn't
 * override object.Equals, so ordinary Equals and hashing stay reference-based. The constructors
 * start from unknown type and unit, take a type and unit, copy another record, or set all four
 * fields.
 */
#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// IUnitsAndPrecision provides an interface which allows large algorithms to
    /// manage their properties in a generic way. For example, a large search algorithm
    /// will probably have many hundreds of tunable properties. Many of these will naturally
    /// relate to the same real-world concept -- e.g., there could be dozens of voltages
    /// swept during optimization, inlet Vcc, TOF flight tube voltages, multipliers, etcetera.
    /// This makes it inconvenient to allow individual rows in UI tables to deal with all of
    /// the unique sources for each value. This interface allows algorithms to
    /// provide generic ways to set precision details, and to get back an instance of the table.
    /// </summary>
	[Serializable]
	public class UnitsAndPrecision: IUnitsAndPrecision
	{
        // Version accounting
        private int m_version;

        /// <summary>
        /// The value type. This is the key into the long list of all possible
        /// data values. For example, mz or count... each supported by an enumerator.
        /// </summary>
        private DataValueType m_dataValueType;

        /// <summary>
        /// The data value's units.
        /// </summary>
        private DataUnit m_dataUnit;

        /// <summary>
        /// The precision type. decimal or scientific.
        /// </summary>
        private DisplayPrecisionType m_displayPrecisionType;

        /// <summary>
        /// The number of significant digits.
        /// </summary>
        private long m_precisionDigits;

        #region ctor, cctor, dtor, etc.

        /// <summary>
        /// This constructor initializes the object to unknown value but with default
        /// precision of 0.00.
        /// </summary>
		public UnitsAndPrecision()
        {
            // Unknown type and unit with fixed-point and two digits, the F2 form, in which 3.14159
            // is shown as 3.14.
            m_dataValueType = DataValueType.DVT_UNKNOWN;
            m_dataUnit = DataUnit.DU_UNKNOWN;
            m_displayPrecisionType = DisplayPrecisionType.DP_FFormatPrecision;
            m_precisionDigits = 2;
        }

        /// <summary>
        /// This constructor initializes the unit value with the passed value type
        /// and sets the unit value with the passed unit.  The precision is initialized
        /// to the default 2 decimal places.
        /// </summary>
        /// <param name="dvType">
        /// data-value type to be initialized
        /// </param>
        /// <param name="dUnit">
        /// data-unit to be initialized
        /// </param>
        public UnitsAndPrecision(DataValueType dvType,DataUnit dUnit)
        {
            // Uses the same two-digit fixed-point default as the parameterless constructor; only
            // the type and unit come from the caller.
            m_dataValueType = dvType;
            m_dataUnit = dUnit;
            m_displayPrecisionType = DisplayPrecisionType.DP_FFormatPrecision;
            m_precisionDigits = 2;
        }

        /// <summary>
        /// This constructor initializes the object as a copy of the passed object
        /// </summary>
        /// <param name="source">
        /// object to copy into this object
        /// </param>
        public UnitsAndPrecision(IUnitsAndPrecision source)
        {
            // Reads through source's interface properties, so any IUnitsAndPrecision
            // implementation works as the source. A null source throws NullReferenceException.
            m_dataUnit = source.DataUnit;
            m_dataValueType = source.DataValueType;
            m_displayPrecisionType = source.PrecisionType;
            m_precisionDigits = source.PrecisionDigits;

        }

        /// <summary>
        /// This constructor allows setting of every value in the object
        /// </summary>
        /// <param name="dataValueType">
        /// data-value type to be initialized
        /// </param>
        /// <param name="dataUnit">
        /// data-unit to be initialized
        /// </param>
        /// <param name="precisionType">
        /// display precision-type to be initialized
        /// </param>
        /// <param name="precisionDigits">
        /// precision-digits to be initialized
        /// </param>
        public UnitsAndPrecision(DataValueType dataValueType, DataUnit dataUnit,
            DisplayPrecisionType precisionType, long precisionDigits)
        {
            // Every value is stored as given; nothing checks that the unit suits the value type.
            m_dataValueType = dataValueType;
            m_dataUnit = dataUnit;
            m_displayPrecisionType = precisionType;
            m_precisionDigits = precisionDigits;
        }

        #endregion

        #region IUnitsAndPrecision Methods
        /// <summary>
        /// This method copies the passed values into this object.
        /// </summary>
        /// <param name="source">
        /// The source object to be copied in to this object
        /// </param>
        void IUnitsAndPrecision.CopyFrom(IUnitsAndPrecision source)
        {
            // Overwrites all four fields on an existing instance, making the same copy the copying
            // constructor makes.
            m_dataValueType = source.DataValueType;
            m_dataUnit = source.DataUnit;           
            m_displayPrecisionType = source.PrecisionType;
            m_precisionDigits = source.PrecisionDigits;
        }

        /// <summary>
        /// This method gets/sets the current data-unit
        /// </summary>
        DataUnit IUnitsAndPrecision.DataUnit
        {
            // A plain setter: no check ties the unit to the value type, so any pairing is
            // accepted.
            get { return m_dataUnit; }
            set { m_dataUnit = value; }
        }

        /// <summary>
        /// This property gets/sets the m_dataValueType
        /// </summary>
        DataValueType IUnitsAndPrecision.DataValueType
        {
            get { return m_dataValueType; }
            set { m_dataValueType = value; }
        }

        /// <summary>
        /// This method compares to values of the class
        /// </summary>
        /// <param name="other">
        /// object to compare against
        /// </param>
        /// <returns>
        /// True if all of the data members are equal
        /// </returns>
        bool IUnitsAndPrecision.Equals(IUnitsAndPrecision other)
        {
            // All four fields must match, and a null other gives false. Two records differing only
            // in digits, such as 2 and 3, are unequal.
            if ( other != null &&
                m_dataValueType == other.DataValueType && 
                m_dataUnit == other.DataUnit && 
                m_displayPrecisionType == other.PrecisionType &&
                m_precisionDigits == other.PrecisionDigits )
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// This method gets/sets the precision digits
        /// </summary>
        long IUnitsAndPrecision.PrecisionDigits
        {
            // The digit count is stored as given, with no range check.
            get { return m_precisionDigits; }
            set { m_precisionDigits = value; }
        }

        /// <summary>
        /// This method gets/sets the current precision-type
        /// </summary>
        DisplayPrecisionType IUnitsAndPrecision.PrecisionType
        {
            get { return m_displayPrecisionType; }
            set { m_displayPrecisionType = value; }
        }

        #endregion
    }
}
