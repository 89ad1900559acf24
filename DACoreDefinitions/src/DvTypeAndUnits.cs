/*
 * Pairs a data value type with a data unit behind IUnitsAndPrecision, and reports a fixed display
 * precision of two decimals that cannot be changed. Every interface member is implemented
 * explicitly, so callers reach them only through an IUnitsAndPrecision reference. The three
 * constructors set both fields directly: to Unspecified, to the given values, or from another
 * IUnitsAndPrecision.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [Serializable]
    public class DvTypeAndUnits : IUnitsAndPrecision
    {
        private short m_version;
        private DataValueType m_dataValueType;
        private DataUnit m_dataUnit;
        
        /// <summary>
        /// default constructor
        /// </summary>
        public DvTypeAndUnits()
        {
            this.m_dataValueType = DataValueType.Unspecified;
            this.m_dataUnit = DataUnit.Unspecified;
        }

        /// <summary>
        /// constructor with value type and unit
        /// </summary>
        /// <param name="dvType"></param>
        /// <param name="dUnit"></param>
        public DvTypeAndUnits(DataValueType dvType, DataUnit dUnit)
        {
            this.m_dataValueType = dvType;
            this.m_dataUnit = dUnit;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="source"></param>
        public DvTypeAndUnits(IUnitsAndPrecision source)
        {
            // Only the unit and value type are taken from source, because this class reports a
            // fixed precision; a null source throws NullReferenceException at the first property
            // read.
            this.m_dataUnit = source.DataUnit;
            this.m_dataValueType = source.DataValueType;
        }

        #region IUnitsAndPrecision Members

        void IUnitsAndPrecision.CopyFrom(IUnitsAndPrecision source)
        {
            this.m_dataValueType = source.DataValueType;
            this.m_dataUnit = source.DataUnit;
        }

        DataUnit IUnitsAndPrecision.DataUnit
        {
            get
            {
                return this.m_dataUnit;
            }
            set
            {
                this.m_dataUnit = value;
            }
        }

        DataValueType IUnitsAndPrecision.DataValueType
        {
            get
            {
                return this.m_dataValueType;
            }
            set
            {
                this.m_dataValueType = value;
            }
        }

        /// <summary>
        /// True only when the other object is itself a DvTypeAndUnits with the same value type and
        /// unit; null, or another IUnitsAndPrecision carrying matching values, gives false.
        /// </summary>
        bool IUnitsAndPrecision.Equals(IUnitsAndPrecision otherUP)
        {
            DvTypeAndUnits d = otherUP as DvTypeAndUnits;
            if (d != null)
            {
                if ((this.m_dataValueType == otherUP.DataValueType) && (this.m_dataUnit == otherUP.DataUnit))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Always 2, and assignments are ignored; PrecisionType below works the same way and always
        /// reports Decimals.
        /// </summary>
        long IUnitsAndPrecision.PrecisionDigits
        {
            get
            {
                return 2L;
            }
            set
            {
                //nothing
            }
        }

        DisplayPrecisionType IUnitsAndPrecision.PrecisionType
        {
            get
            {
                return DisplayPrecisionType.Decimals;
            }
            set
            {
                //nothing
            }
        }

        #endregion
    }
}
