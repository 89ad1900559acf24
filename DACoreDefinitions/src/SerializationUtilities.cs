using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Utilities to help when 2-step serializing of C# (=derived) serializable classes.
    /// </summary>
    /// <remarks>
    /// By 2-step serialization we mean:  
    /// ([Serializable] base 1)...([Serializable] base n) => [Serializable] c# derived class.
    /// Note that "step" means two levels of derivation.  That is, it applies only to 
    /// C# code where multiple layers of inheritance and serialization is used.
    /// </remarks>
    public class SerializationUtilities
    {
        /// <summary>
        /// Finds the version number that the derived class sets its corresponding version to during
        /// serialization.
        /// </summary>
        /// <param name="info">The serialization info to read from.</param>
        /// <param name="className">Name of the class whose version is read.</param>
        /// <param name="pfx">Receives the prefix under which the version was found.</param>
        /// <returns>The version used.</returns>
        /// <remarks>
        /// The member "m_version" is looked up with the prefix "className+", then with the
        /// prefix "className`1+" (generic types), and finally without any prefix.
        /// </remarks>
        public static int ReadVersion(SerializationInfo info, string className, out string pfx)
        {
            // Every path below either assigns this or throws, so -1 is never returned.
            int outputVersion = -1;

            // This is also used as the standard for writing the version number.
            pfx = className + "+";

            // See if any derived class declared it, rewriting the version number that we
            // should read.
            try
            {
                // GetInt32 throws SerializationException when the member is absent, so each catch
                // moves on to the next prefix. Whichever prefix succeeds is left in pfx for the
                // caller to read the remaining members with.
                outputVersion = info.GetInt32(pfx + "m_version");
            }
            catch
            {
                // Version is different when derived type is genericized.
                pfx = className + "`1+";

                // Generic derived types carry an arity suffix in their name, so "Foo" is looked up
                // a second time as "Foo`1+m_version".
                try
                {
                    outputVersion = info.GetInt32(pfx + "m_version");
                }
                catch
                {
                    // This is for backwards-serialization compatibility.  Version
                    // didn't exist before this code was in place, and probably
                    // still does not exist for graphics-objects whose design is
                    // not at least at the level of designs that were present in late
                    // 2005.
                    pfx = string.Empty;

                    // An empty prefix matches streams written before any prefix was used.
                    try
                    {
                        outputVersion = info.GetInt32(pfx + "m_version");
                    }
                    catch
                    {
                        // Reached only when none of the three names exist. pfx is then empty, but
                        // the exception means the caller never uses it.
                        throw new SerializationException(
                           string.Format(
                              CultureInfo.CurrentUICulture,
                              Resources.Cant_Find_Version_For_Deserialization,
                              className
                              ));
                    }
                }
            }
            return outputVersion;
        }
        #region SerializeDictionary
        /// <summary>
        /// Serializes dictionary to SerializationInfo in a way that allows it to be safely deserialized.
        /// </summary>
        /// <typeparam name="K">Key type.</typeparam>
        /// <typeparam name="V">Value type.</typeparam>
        /// <param name="info">Object used with iterface call.</param>
        /// <param name="memberName">Source that this is the serialization of.</param>
        /// <param name="dictionary">Dictionary to serialize.</param>
        public static void SerializeDictionary<K,V>(
            SerializationInfo info, string memberName, Dictionary<K,V> dictionary
            )
        {
             // The name becomes the prefix of two members, so an empty name would give the fixed
             // names "Key" and "Value", which could collide between dictionaries.
             if ( string.IsNullOrEmpty(memberName) ) {
                throw new ArgumentException(Resources.Name_Parameter_Cannot_Be_Null_Or_Empty);
            }
            // A null dictionary is written as two null arrays. DeserializeDictionary turns these
            // back into a null dictionary rather than an empty one.
            K[] keys = null;
            V[] vals = null;
            if ( dictionary != null ) {
                keys = new K[dictionary.Count];
                // Keys and Values of one Dictionary enumerate in the same order. Entry i of keys
                // therefore pairs with entry i of vals, which the reader relies on.
                dictionary.Keys.CopyTo(keys, 0);
                vals = new V[dictionary.Count];
                dictionary.Values.CopyTo(vals, 0);
            }
            // Member names are memberName + "Key" and memberName + "Value". DeserializeDictionary
            // must use the same suffixes.
            info.AddValue(memberName + "Key", keys);
            info.AddValue(memberName + "Value", vals);

        }

        /// <summary>
        /// Restores dictionary serialized with SerializeDictionary().
        /// </summary>
        /// <typeparam name="K">The key type.</typeparam>
        /// <typeparam name="V">The value type.</typeparam>
        /// <param name="info">The serialization info.</param>
        /// <param name="memberName">The memberName used in the matching SerializeDictionary().</param>
        /// <returns>The deserialized dictionary.</returns>
        public static Dictionary<K, V> DeserializeDictionary<K, V>(
            SerializationInfo info, string memberName
            )
        {
             Dictionary<K,V> dictionary = null;
             K[] keys = null;
             V[] vals = null;
             try {
                // A missing member or an array of another type throws here and is rethrown below
                // as a SerializationException naming the member.
                keys = (K[])info.GetValue(memberName + "Key", typeof(K[]));
                vals = (V[])info.GetValue(memberName + "Value", typeof(V[]));
                // If either array is null, the result is null. This mirrors the null dictionary
                // written by SerializeDictionary.
                if ( ( keys != null ) && ( vals != null ) ) {
                    dictionary = new Dictionary<K,V>();
                    for (int i = 0; i < keys.Length; ++i ) {
                        // A duplicate key makes Add throw, and that failure is also wrapped below.
                        dictionary.Add(keys[i], vals[i]);
                    }
                }
            } catch (Exception e) {
               // Every failure, including a missing member, leaves this method as a
               // SerializationException that keeps the original as its inner exception.
               throw new SerializationException(
                  string.Format(
                     System.Globalization.CultureInfo.CurrentUICulture,
                     Resources.Error_Deserializing_Dictionary,
                     memberName
                  ),
                  e
               );
            } 
            return dictionary;
        }
        #endregion // SerializeDictionary
        #region HasValuesDictionary
        /// <summary>
        /// Serializes specialized dictionary with <see cref="ResultAttribute" />s as keys and bool values.
        /// </summary>
        /// <param name="info">Parameter for iterface call.</param>
        /// <param name="memberName">Member name for the serialization.</param>
        /// <param name="dictionary">Dictionary to serialize.</param>
        /// <remarks>Only 128 keys are allowed.</remarks>
        public static void SerializeHasValuesDictionary(
            SerializationInfo info, string memberName, Dictionary<ResultAttribute, bool> dictionary
            )
        {
            if ( string.IsNullOrEmpty(memberName) ) {
                throw new ArgumentException(Resources.Name_Parameter_Cannot_Be_Null_Or_Empty);
            }
            // There are four 32-bit words, so keys must have enum values from 0 to 127. A key of
            // 128 or more, or below 0, indexes past the array and throws.
            uint[] k = new uint[4];
            uint[] v = new uint[4];

            // Start with no keys and no values.
            for ( int j = 0; j < 4; ++j ) {
                k[j] = 0;
                v[j] = 0;
            }
            // Interpret the keys in dictionary as a 128 bit set.
            foreach ( KeyValuePair<ResultAttribute, bool> kvp in dictionary ) {
                // Interpret each key as an index into a 128 bit set, identifying
                // with the bit whether there's a key inside the dictionary.
                int i = (int)kvp.Key;
                // Example: key value 37 gives w = 1 and b = 5, so the mask is 0x20 in word 1.
                int w = i / 32; // Pick 32 bit word from key array.
                int b = i % 32; // Pick bit from within 32 bit word.
                uint m = (uint)1 << b; // Mask to set or unset this position.

                // The key bit is set even when the value is false. That is how a false entry is
                // told apart from an absent key.
                k[w] |= m; // Set bit for key position in key array.

                // Repeat for values array.
                if ( kvp.Value ) {
                    v[w] |= m;
                }
            }
            // Concatenate the two bit sets to form a 256 bit set, keys first,
            // then values.
            uint[] t = new uint[8];
            // Layout of the eight words: t[0..3] are key bits and t[4..7] are value bits. The bit
            // positions match in both halves.
            int n;
            for ( n=0; n<4; ++n ) {
                t[n] = k[n];
                t[n+4] = v[n];
            }
            // A null dictionary throws NullReferenceException in the foreach above before anything
            // is written.
            info.AddValue( memberName, t );
        }

        /// <summary>
        /// Restores <see cref="ResultAttribute" />-keyed bool valued dictionary set with <see cref="SerializeHasValuesDictionary" />.
        /// </summary>
        /// <param name="info">Passed from iterface call.</param>
        /// <param name="memberName">Member name used to serialize.</param>
        /// <returns>The restored dictionary.</returns>
        public static Dictionary<ResultAttribute,bool> DeserializeHasValuesDictionary(
            SerializationInfo info, string memberName
            )
        {
            Dictionary<ResultAttribute, bool> dictionary = null;
            try {
                // A fresh dictionary is always built here. Entries come back in ascending enum
                // value order, whatever order they were written in.
                dictionary = new Dictionary<ResultAttribute,bool>();
                // If the member is missing or is not a uint[], this throws and the catch tries the
                // older format.
                uint[] t = (uint[])info.GetValue(memberName, typeof(uint[]));
                uint[] k = new uint[4];
                uint[] v = new uint[4];
                // Separate the data into two bit sets, one to represent keys, and one to
                // represent values.
                for ( int j=0; j<4; ++j) {
                    k[j] = t[j];
                    v[j] = t[j+4];
                }
                // Loop over key array to find set bits.
                for ( int i=0; i<128; ++i ) {
                    // Interpret each key as an index into a 128 bit set, identifying
                    // with the bit whether there's a key inside the dictionary.
                    int w = i / 32; // Pick 32 bit word from key array.
                    int b = i % 32; // Pick bit from within 32 bit word.
                    uint m = (uint)1 << b; // Mask to set or unset this position.

                    // Only positions whose key bit is set become entries. The value bit at the
                    // same position gives true or false.
                    if ( (k[w] & m) > 0 ) {
                        ResultAttribute key = (ResultAttribute)i;
                        bool val = ( v[w] & m ) != 0u;
                        dictionary.Add(key, val);
                    }
                }
            }
            catch // Maybe an old graphics object with the simpler set of bits for dictionaries.
            {
                // The older format stored the Dictionary object itself under the same member name.
                // If that also fails, the exception propagates to the caller.
                dictionary = (Dictionary<ResultAttribute, bool>)info.GetValue(
                    memberName, typeof(Dictionary<ResultAttribute, bool>)
                    );
            }
            return dictionary;
        }
        #endregion // HasValuesDictionary
        #region UnitsDictionary
        /// <summary>
        /// Serialize a dictionary from <see cref="DataValueType" /> to <see cref="IUnitsAndPrecision" />.
        /// </summary>
        /// <param name="info">Passed from iterface call.</param>
        /// <param name="memberName">Passed from call site.</param>
        /// <param name="dictionary">The dictionary to be serialized.</param>
        public static void SerializeUnitsDictionary(
            SerializationInfo info, string memberName,
            Dictionary<DataValueType, IUnitsAndPrecision> dictionary
            )
        {
            // Replaces soon obsolete deserializer.
            // Now we allow different base types.  We'll serialize DataValueTypes and DataUnits as bytes, so use them for array dimension.
            int byteCount = dictionary.Count;
            // We can store only up to 255 digits (none of which should even come close to 255).
            // However, we should still use the dictionary count for the remainder.
            byte[] typeArray = new byte[byteCount];
            // Each entry is packed as four bytes, one per field. Enum values above 255 are cut to
            // their low byte by the cast.
            byte[] unitArray = new byte[byteCount];
            byte[] dispArray = new byte[byteCount];
            byte[] preqArray = new byte[byteCount];
            // count walks the parallel arrays in dictionary enumeration order, so index j
            // describes the same entry in all four arrays.
            int count = 0;

            foreach ( var kvp in dictionary ) {
                IUnitsAndPrecision iu = kvp.Value;
                // Widening to long lets the comparison run without overflow before the value is
                // clamped to fit in a byte.
                long unclippedLongPrecision = iu.PrecisionDigits;
                // Values above 255 are stored as 255. A reader therefore never sees more than 255
                // digits.
                if ( unclippedLongPrecision > byte.MaxValue) {
                    // nobody needs more than 255 digits.
                    unclippedLongPrecision = byte.MaxValue; 
                }
                preqArray[count] = (byte)unclippedLongPrecision;
                // Each value is written under its own DataValueType. The dictionary key itself is
                // not written, so the reader rebuilds the key from this field.
                unitArray[count] = (byte)(int)iu.DataUnit;
                typeArray[count] = (byte)(int)iu.DataValueType;
                dispArray[count++] = (byte)(int)iu.PrecisionType;
            }

            // The leading bytes are value types, the next bytes are precision/unit types and the last bytes are the precision value
            // (which are all capped at 255 before serialization).
            byte[] t = new byte[4 * byteCount];
            for ( int j=0; j<byteCount; ++j) {
                t[j] = typeArray[j];
                t[j+byteCount] = unitArray[j];
                t[j+2*byteCount] = dispArray[j];
                t[j+3*byteCount] = preqArray[j];
            }

            // An empty dictionary writes an empty byte array. It reads back as an empty
            // dictionary, not null.
            info.AddValue( memberName, t );
        }

        /// <summary>
        /// Reconstruct dictionary object serialized by <see cref="SerializeUnitsDictionary" />.
        /// </summary>
        /// <param name="info">For iterface call.</param>
        /// <param name="memberName">Passed from call site.</param>
        /// <returns>The restored dictionary.</returns>
        public static Dictionary<DataValueType,IUnitsAndPrecision> DeserializeUnitsDictionary(
            SerializationInfo info, string memberName
            )
        {
            Dictionary<DataValueType,IUnitsAndPrecision> output = null;
            try {
                byte[] bytes = null;
                bytes = (byte[])info.GetValue(memberName, typeof(byte[]));
                // The entry count is the length divided by 4, because each entry takes one byte in
                // each of the four blocks.
                int byteCount = bytes.Length / 4; // Due to serialization format.
                int remainder = bytes.Length % 4;
                
                output = new Dictionary<DataValueType,IUnitsAndPrecision>();
                for ( int i=0; i < byteCount; ++i ) {
                    // Field i of each block is found at offset i, i + n, i + 2n and i + 3n, where
                    // n = byteCount.
                    DataValueType type = (DataValueType)bytes[i];
                    DataUnit unit = (DataUnit)bytes[i+byteCount];
                    DisplayPrecisionType dispType = (DisplayPrecisionType)bytes[i+2*byteCount];
                    int precision = (int)bytes[i+3*byteCount];

                    IUnitsAndPrecision iu = new UnitsAndPrecision(type, unit, dispType, precision);
                    // The key is the stored value type. Two entries with the same type make Add
                    // throw ArgumentException, which the catch below does not handle.
                    output.Add(type, iu);
                }

            } catch (SerializationException) { // Old serialization format.
                output = (Dictionary<DataValueType, IUnitsAndPrecision>)info.GetValue(
                       memberName, typeof(Dictionary<DataValueType, IUnitsAndPrecision>)
                       );
            } catch (InvalidCastException) { // Old serialization format.
                output = (Dictionary<DataValueType, IUnitsAndPrecision>)info.GetValue(
                       memberName, typeof(Dictionary<DataValueType, IUnitsAndPrecision>)
                       );
            }
            return output;
        }
        #endregion // UnitsDictionary
    }
}
