/*
 * Holds a display precision as a format kind plus a digit count, and supplies copy construction,
 * cloning and value equality for it. Both clone paths go through the copying constructor. Every
 * equality path funnels into the typed Equals(PrecisionInfo), which compares both fields.
 */
#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{

    /// <summary>
    /// PrecisionInfo is the implementation class for IPrecisionInfo
    /// </summary>
    [Serializable]
    public class PrecisionInfo : IPrecisionInfo, ICloneable
    {
        // Version accounting
        private readonly int m_version;

        private DisplayPrecisionType m_type;

        private long m_digits;

        /// <summary>
        /// Constructs a new PrecisionInfo
        /// </summary>
        public PrecisionInfo()
        {
            // Defaults to fixed-point with zero digits, the F0 form, in which 2.6 is shown as 3.
            m_type = DisplayPrecisionType.DP_FFormatPrecision;
            m_digits = 0;
        }

        /// <summary>
        /// Constructs a new PrecisionInfo
        /// </summary>
        /// <param name="pType">Precision type</param>
        /// <param name="pDigits">Number of precision digits</param>
        public PrecisionInfo(DisplayPrecisionType pType, long pDigits)
        {
            m_type = pType;
            m_digits = pDigits;
        }

        /// <summary>
        /// Constructs a new PrecisionInfo from an existing one
        /// </summary>
        /// <param name="source">PrecisionInfo to copy from</param>
        public PrecisionInfo(IPrecisionInfo source)
        {
            m_type = source.PrecisionType;
            m_digits = source.Digits;
        }

        /// <summary>
        /// See IPrecisionInfo.Clone()
        /// </summary>
        /// <returns>New clone of this object instance</returns>
        IPrecisionInfo IPrecisionInfo.Clone()
        {
            // Copies both fields into a new instance, so the clone and this object change
            // independently.
            return new PrecisionInfo(this);
        }

        /// <summary>
        /// See IPrecisionInfo.Digits
        /// </summary>
        long IPrecisionInfo.Digits
        {
            get { return m_digits; }
            set { m_digits = value; }
        }

        /// <summary>
        /// See IPrecisionInfo.Equals
        /// </summary>
        /// <param name="other">Object to compare with</param>
        /// <returns>True if the objects are value-equal</returns>
        bool IPrecisionInfo.Equals(IPrecisionInfo other)
        {
            // Only another PrecisionInfo can compare equal. A different IPrecisionInfo
            // implementation with the same digits and type becomes null here and gives false.
            PrecisionInfo p = other as PrecisionInfo;
            return Equals(p);
        }

        /// <summary>
        /// See IPrecisionInfo.PrecisionType
        /// </summary>
        DisplayPrecisionType IPrecisionInfo.PrecisionType
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Part of the ICloneable protocol
        /// </summary>
        /// <returns>A clone of this object instance</returns>
        object ICloneable.Clone()
        {
            return new PrecisionInfo(this);
        }

        /// <summary>
        /// See object.Equals
        /// </summary>
        /// <param name="other">Object to compare with</param>
        /// <returns>True if the objects are value-equal</returns>
        override public bool Equals(object other)
        {
            // A non-IPrecisionInfo argument becomes null and ends up false through the typed
            // Equals.
            return ((IPrecisionInfo) this).Equals(other as IPrecisionInfo);
        }

        /// <summary>
        /// This is the concrete PrecisionInfo Equals method
        /// </summary>
        /// <param name="other">Other PrecisionInfo to compare with</param>
        /// <returns>True if the objects are value-equal</returns>
        public bool Equals(PrecisionInfo other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Value equality needs both the digit count and the kind to match, so F2 and E2 are
            // different, and so are F2 and F3.
            if ((m_digits == other.m_digits) && (m_type == other.m_type))
            {
                return true;
            }

            return false;
        }
    }
}
