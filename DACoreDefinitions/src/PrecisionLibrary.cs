/*
 * Keeps one process-wide table of display precisions, keyed first by value type and then by unit,
 * and formats numbers with it. The public static members forward to a single PLib instance. PLib
 * seeds defaults on construction and guards every lookup and update with one lock. It stamps a
 * time on each entry and on the table as a whole, so callers can compare against those times.
 * Lookups return copies and updates copy their input, so no caller ever shares an entry object
 * with the table.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class provides a global, static precision library, so that clients do not
    /// have to deal with conveying this value from point-to-point throughout their software.
    /// </summary>
    public class PrecisionLibrary
    {

        /// <summary>
        /// Created by the static field initializer before first use of the class, so the seeded
        /// defaults are in place for the first Format or GetPrecision call.
        /// </summary>
        static PLib m_plib = new PLib();

        /// <summary>
        /// Returns the last time (on this computer) that any precision was modified
        /// in this library.
        /// </summary>
        public static DateTime LastChangeOfAny
        {
            // Read without taking the table lock.
            get { return m_plib.LastChangeOfAny; }
        }

        /// <summary>
        /// Returns the last time (on this computer) that the precision used to reprsent
        /// the specified units of the specifid value type was modified.
        /// If there is no precision stored for the requested units, DateTime.MinValue is returned.
        /// </summary>
        /// <param name="dvType">DataValueType to fetch info for</param>
        /// <param name="units">DataUnit to fetch info for</param>
        /// <returns>Last time that the precision in question was set</returns>
        public static DateTime LastChange(DataValueType dvType, DataUnit units)
        {
            // Gives DateTime.MinValue for a pair that was never set, which compares earlier than
            // any real change time.
            return m_plib.LastChange(dvType, units);
        }

        /// <summary>
        /// Fetches the precision stored in the specified units for the specified
        /// value type. If there is none, null is returned.
        /// </summary>
        /// <param name="dvType">DataValueType to fetch info for</param>
        /// <param name="units">DataUnit to fetch info for</param>
        /// <returns>Precision information as an instance of IPrecisionInfo. Or null if not set previously.</returns>
        public static IPrecisionInfo GetPrecision(DataValueType dvType, DataUnit units)
        {
            // Returns a new PrecisionInfo copy, so changing it alters nothing until it is passed
            // back to SetPrecision.
            return m_plib.GetPrecisionInfo(dvType, units);
        }

        /// <summary>
        /// Sets a global value for the specified data value type expressed in the
        /// specified units.
        /// </summary>
        /// <param name="dvType">DataValueType to store info for</param>
        /// <param name="units">DataUnit to store info for</param>
        /// <param name="info">IPrecisionInfo holding the precision information</param>
        public static void SetPrecision(DataValueType dvType, DataUnit units, IPrecisionInfo info)
        {
            // Copies info's values, so later changes to the caller's object don't reach the table.
            m_plib.SetPrecisionInfo(dvType, units, info);
        }

        /// <summary>
        /// Sets a global value for the specified data value type expressed in the
        /// specified units.
        /// </summary>
        /// <param name="dvType">DataValueType to store info for</param>
        /// <param name="units">DataUnit to store info for</param>
        /// <param name="precisionType">DisplayPrecisionType enum</param>
        /// <param name="digits">Number of digits</param>
        public static void SetPrecision(DataValueType dvType, DataUnit units, DisplayPrecisionType precisionType, long digits)
        {
            m_plib.SetPrecisionValues(dvType, units, precisionType, digits);
        }

        /// <summary>
        /// Updates the precisions based on informtion found in an IPSetPrecision object.
        /// </summary>
        /// <param name="pset">PSet containing precision info (NOT NULL, NOT VALIDATED!)</param>
        public static void UpdatePrecisions(IPSetPrecision pset)
        {

            // Every child must be an IPrecisionParameter, since its Value is read directly. Its
            // usage key must also parse into a value type and unit through pset.ParseKey.
            foreach (IParameter p in pset)
            {
                IPrecisionParameter pp = p as IPrecisionParameter;
                DataValueType dvType;
                DataUnit units;
                pset.ParseKey(p.UsageKey, out dvType, out units);
                IPrecisionInfo prec = pp.Value;
                // Existing pairs are updated in place and new pairs are added, each with a fresh
                // timestamp.
                m_plib.SetPrecisionInfo(dvType, units, prec);
            }
        }

        /// <summary>
        /// This method formats a double value using the precision in question.
        /// If the precision has not been set, it is formatted with "{0}".
        /// </summary>
        /// <param name="dValue">double value</param>
        /// <param name="dvType">DataValueType providing context for the value.</param>
        /// <param name="units">DataUnit providing units for the value.</param>
        /// <returns>Nicely formatted (hopefully) string</returns>
        public static String Format(double dValue, DataValueType dvType, DataUnit units)
        {
            // With the seeded DVT_MASS in DU_MASS_UNITS entry (F, 5), the format is {0:F5}, so
            // 123.4 prints as 123.40000. A pair that was never set uses {0}, the plain double
            // text. The number is formatted with the current culture, so the decimal separator
            // follows it.
            IPrecisionInfo p = m_plib.GetPrecisionInfo(dvType, units);
            string formatStr = @"{0}";
            if (p != null)
            {
                formatStr = CompositeFormatString(p.PrecisionType, p.Digits);
            }
            System.Text.StringBuilder sb = new StringBuilder();
            sb.AppendFormat(formatStr, dValue);
            
            return sb.ToString();
        }

        /// <summary>
        /// This method formats a long value using the precision in question.
        /// The value is converted to a double and formatted as such.
        /// If the precision has not been set, it is formatted with "{0}".
        /// </summary>
        /// <param name="lValue">long value</param>
        /// <param name="dvType">DataValueType providing context for the value.</param>
        /// <param name="units">DataUnit providing units for the value.</param>
        /// <returns>Nicely formatted (hopefully) string</returns>
        public static String Format(long lValue, DataValueType dvType, DataUnit units)
        {
            // Goes through the double overload, so a long uses the same precision entry and format
            // string.
            double doubValue = (double)lValue;
            return Format(doubValue, dvType, units);
        }

        private static string CompositeFormatString(DisplayPrecisionType precisionType, long numDigits)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            sb.Append("{0:");
            // Builds a composite format item such as {0:F3} or {0:E4}; with E4, 12345.678 becomes
            // 1.2346E+004.
            if (precisionType == DisplayPrecisionType.DP_FFormatPrecision)
            {
                sb.Append("F");
            }
            else if (precisionType == DisplayPrecisionType.DP_ESFormatPrecision)
            {
                sb.Append("E");
            }
            // The digit count is written with CurrentUICulture.
            sb.Append(numDigits.ToString(CultureInfo.CurrentUICulture));
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Holds the table and its lock; only the static members of the outer class reach it.
        /// </summary>
        private class PLib
        {
            /// <summary>
            /// Map of precision entries indexed by units, which is itself indexed
            /// by the DataValueType..
            /// </summary>
            Dictionary<DataValueType, Dictionary<DataUnit, PrecisionEntry>> m_dict = 
                new Dictionary<DataValueType, Dictionary<DataUnit, PrecisionEntry>>();

            /// <summary>
            /// Starts at construction time and is moved forward by every set, including the seeded
            /// defaults.
            /// </summary>
            private DateTime m_lastChangeTime = DateTime.Now;

            /// <summary>
            /// This lock object protects reads and writes of the precision library.
            /// </summary>
            protected object m_myLock = new object();

            /// <summary>
            /// Seeds defaults for known value type and unit pairs. Each call goes through
            /// SetPrecisionInfo, so a pair listed twice would end with the later entry's values.
            /// </summary>
            public PLib()
            {
                // COUNT default is three decimals..
                SetPrecisionValues(DataValueType.DVT_COUNT, DataUnit.DU_COUNT_UNITS, DisplayPrecisionType.DP_FFormatPrecision, 3);
                SetPrecisionValues(DataValueType.DVT_COUNT, DataUnit.DU_PERCENT_FULL_SCALE, DisplayPrecisionType.DP_FFormatPrecision, 1);
                SetPrecisionValues(DataValueType.DVT_COUNT, DataUnit.DU_CPS, DisplayPrecisionType.DP_FFormatPrecision, 0);
                SetPrecisionValues(DataValueType.DVT_TIC, DataUnit.DU_COUNT_UNITS, DisplayPrecisionType.DP_FFormatPrecision, 3);
                SetPrecisionValues(DataValueType.DVT_TIC, DataUnit.DU_PERCENT_FULL_SCALE, DisplayPrecisionType.DP_FFormatPrecision, 1);
                SetPrecisionValues(DataValueType.DVT_ADDUCT_ERROR, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE, DataUnit.DU_PERCENT, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE_ERROR, DataUnit.DU_PERCENT, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_WEIGHTED_MASS_ACCURACY, DataUnit.DU_PERCENT, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_ATOM_COMPOSITION_ERROR, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_PERCENT_FULL_SCALE, DataUnit.DU_PERCENT_FULL_SCALE, DisplayPrecisionType.DP_FFormatPrecision, 3);
                SetPrecisionValues(DataValueType.DVT_ADDUCT_MASS, DataUnit.DU_MASS_CHARGE_UNITS, DisplayPrecisionType.DP_FFormatPrecision, 1);
                SetPrecisionValues(DataValueType.DVT_LC_TIME, DataUnit.DU_SECONDS, DisplayPrecisionType.DP_FFormatPrecision, 0);
                SetPrecisionValues(DataValueType.DVT_LC_TIME, DataUnit.DU_MINUTES, DisplayPrecisionType.DP_FFormatPrecision, 1);
                SetPrecisionValues(DataValueType.DVT_MASS_CHARGE, DataUnit.DU_MASS_CHARGE_UNITS, DisplayPrecisionType.DP_FFormatPrecision, 5);
                SetPrecisionValues(DataValueType.DVT_MASS, DataUnit.DU_MASS_UNITS, DisplayPrecisionType.DP_FFormatPrecision, 5);
                SetPrecisionValues(DataValueType.DVT_MASS, DataUnit.DU_PPM, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_ATOM_COMPOSITION, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_MASS_RESOLUTION, DataUnit.DU_MASS_UNITS, DisplayPrecisionType.DP_FFormatPrecision, 5);
                SetPrecisionValues(DataValueType.DVT_MASS_RESOLUTION, DataUnit.DU_MASS_RESOLUTION, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_ION_ENERGY, DataUnit.DU_VOLTS, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_SPECTRUM_TYPE, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 0);
                SetPrecisionValues(DataValueType.DVT_ABUNDANCE_FLAG, DataUnit.DU_RELATIVE, DisplayPrecisionType.DP_FFormatPrecision, 0);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE, DataUnit.DU_RELATIVE, DisplayPrecisionType.DP_FFormatPrecision, 0);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE_ERROR, DataUnit.DU_RELATIVE, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_WEIGHTED_MASS_ACCURACY, DataUnit.DU_RELATIVE, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE, DataUnit.DU_PERCENT_MAX, DisplayPrecisionType.DP_FFormatPrecision, 3);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE_ERROR, DataUnit.DU_PERCENT_MAX, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_WEIGHTED_MASS_ACCURACY, DataUnit.DU_PERCENT_MAX, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_HV, DataUnit.DU_MILLIVOLT, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_ABUNDANCE_FLAG, DataUnit.DU_PERCENT_MAX, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_INTEGER, DataUnit.DU_INTEGER, DisplayPrecisionType.DP_FFormatPrecision, 0);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE, DataUnit.DU_FRACTION, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_RELATIVE_ABUNDANCE_ERROR, DataUnit.DU_FRACTION, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_WEIGHTED_MASS_ACCURACY, DataUnit.DU_FRACTION, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_ABUNDANCE_FLAG, DataUnit.DU_FRACTION, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_ATOM_MASS_COMPOSITION, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 3);
                SetPrecisionValues(DataValueType.DVT_RETENTION_TIME, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 1);
                SetPrecisionValues(DataValueType.DVT_ATOM_MASS_COMPOSITION_ERROR, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_ABUNDANCE_FLAG, DataUnit.DU_PERCENT, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_SPECTRUM_SUBTYPE, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 0);
                SetPrecisionValues(DataValueType.DVT_CHEMICAL_FORMULA_ERROR, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_TIME, DataUnit.DU_MICROSECONDS, DisplayPrecisionType.DP_FFormatPrecision, 2);
                SetPrecisionValues(DataValueType.DVT_CHEMICAL_FORMULA, DataUnit.DU_UNITLESS, DisplayPrecisionType.DP_FFormatPrecision, 1);
                SetPrecisionValues(DataValueType.DVT_TEMPERATURE, DataUnit.DU_DEGREES_C, DisplayPrecisionType.DP_FFormatPrecision, 2);
            }


            /// <summary>
            /// Returns the last time (on this computer) that any of our internal values
            /// has been changed in any way.
            /// </summary>
            public DateTime LastChangeOfAny
            {
                get { return m_lastChangeTime; }
            }


            /// <summary>
            /// Returns the last time any precision was set for the requested units and valuetype
            /// combination stored in this PrecisionLibrary instance or DateTime.MinValue
            /// if the units or valuetype has not been stored in this precision library.
            /// </summary>
            /// <param name="dvType">Value type to return data for.</param>
            /// <param name="units">Units to return data for.</param>
            /// <returns>Last time when data for the value type and units combination changed.</returns>
            public DateTime LastChange(DataValueType dvType, DataUnit units)
            {
                lock (m_myLock)
                {
                    // A missing value type and a missing unit both give MinValue.
                    DateTime dt = DateTime.MinValue;
                    Dictionary<DataUnit, PrecisionEntry> li;
                    if (m_dict.ContainsKey(dvType))
                    {
                        li = m_dict[dvType];
                        if (li.ContainsKey(units))
                        {
                            dt = li[units].LastChangeTime;
                        }
                    }

                    return dt;
                }
            }

            /// <summary>
            /// This method gets the precision in a given unit for a given class of values (volts, currents, voltages, etc.)
            /// </summary>
            /// <param name="dvType">DataValueType for precision</param>
            /// <param name="units">Concrete DataUnit for for precision (e.g. millivolts)</param>
            /// <returns>PrecisionInfo object describing precision, or null if no precision set for these types and units</returns>
            public IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit units)
            {
                lock (m_myLock)
                {
                    IPrecisionInfo result = null;

                    Dictionary<DataUnit, PrecisionEntry> li;
                    if (m_dict.ContainsKey(dvType))
                    {
                        li = m_dict[dvType];
                        if (li.ContainsKey(units))
                        {
                            PrecisionEntry pe = li[units];
                            // Hands out a copy of the stored info, never the stored instance.
                            result = new PrecisionInfo(pe.PrecisionInfo);
                        }
                    }
                    return result;
                }
            }

            /// <summary>
            /// This method sets the precision for a given set of types and units.
            /// </summary>
            /// <param name="dvType">DataValueType for precision</param>
            /// <param name="units">Concrete DataUnit for for precision (e.g. millivolts)</param>
            /// <param name="info">Precision infomation to store</param>
            public void SetPrecisionInfo(DataValueType dvType, DataUnit units, IPrecisionInfo info)
            {
                lock (m_myLock)
                {
                    bool found = false;
                    Dictionary<DataUnit, PrecisionEntry> li;
                    if (m_dict.ContainsKey(dvType))
                    {
                        li = m_dict[dvType];
                        if (li.ContainsKey(units))
                        {
                            // For an existing entry, digits and type are copied onto the stored
                            // info. The caller's object is never kept, and copies handed out
                            // earlier stay unchanged.
                            found = true;
                            PrecisionEntry pe = li[units];
                            IPrecisionInfo pe_pinfo = pe.PrecisionInfo;
                            pe_pinfo.Digits = info.Digits;
                            pe_pinfo.PrecisionType = info.PrecisionType;

                            // Record new time.
                            m_lastChangeTime = DateTime.Now;
                            // The table stamp and the entry stamp get the same value, so
                            // LastChangeOfAny always equals the newest entry's LastChange.
                            pe.LastChangeTime = m_lastChangeTime;
                        }
                    }

                    // For a new pair, a copy of info is stored, and the unit table for this value
                    // type is created if it is absent.
                    if (!found)
                    {
                        // Record new time.
                        m_lastChangeTime = DateTime.Now;

                        PrecisionEntry pe = new PrecisionEntry();
                        pe.PrecisionInfo = new PrecisionInfo(info);
                        pe.LastChangeTime = m_lastChangeTime;

                        // Create a library for this data value type if it doesn't already exist.
                        Dictionary<DataUnit, PrecisionEntry> li2 = null;
                        if (m_dict.ContainsKey(dvType))
                        {
                            li2 = m_dict[dvType];
                            li2.Add(units, pe);
                        }
                        else
                        {
                            li2 = new Dictionary<DataUnit, PrecisionEntry>();
                            li2.Add(units, pe);
                            // The unit table is added to the outer table only once it already
                            // holds its first entry.
                            m_dict.Add(dvType, li2);
                        }
                    }
                }
            }

            /// <summary>
            /// This method sets the precision parameters for a given set of types and units.
            /// </summary>
            /// <param name="dvType">DataValueType for precision</param>
            /// <param name="units">Concrete DataUnit for for precision (e.g. millivolts)</param>
            /// <param name="precisionType">DisplayPrecisionInfo enum</param>
            /// <param name="digits">Number of precision digits</param>
            public void SetPrecisionValues(DataValueType dvType, DataUnit units, DisplayPrecisionType precisionType, long digits)
            {
                lock (m_myLock)
                {
                    // Builds a temporary info and reuses SetPrecisionInfo, which copies it. Taking
                    // the same lock again inside is allowed because Monitor locks are reentrant.
                    IPrecisionInfo info = new PrecisionInfo();
                    info.Digits = digits;
                    info.PrecisionType = precisionType;
                    this.SetPrecisionInfo(dvType, units, info);
                }
            }

            /// <summary>
            /// Used initernally to organize storage.
            /// </summary>
            private class PrecisionEntry
            {
                DateTime m_lastChangeTime;
                IPrecisionInfo m_precisionInfo;

                /// <summary>
                /// The constructor's time is replaced by the caller's stamp right after creation,
                /// and the info stays null until the caller assigns it.
                /// </summary>
                public PrecisionEntry()
                {
                    m_lastChangeTime = DateTime.Now;
                    m_precisionInfo = null;
                }

                public DateTime LastChangeTime
                {
                    get { return m_lastChangeTime; }
                    set { m_lastChangeTime = value; }
                }

                public IPrecisionInfo PrecisionInfo
                {
                    get { return m_precisionInfo; }
                    set { m_precisionInfo = value; }
                }

            }
        }
    }
}
