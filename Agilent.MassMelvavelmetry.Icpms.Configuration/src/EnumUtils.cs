/*
 * Maps enum values to localized display text and back. The enum type must carry exactly one
 * DisplayTextResourceAssemblyAttribute, whose AssemblyName is the resource base name. Each member
 * field must carry exactly one DisplayTextResourceAttribute naming its string resource.
 * ConvertToRestrictEnumKey reverses the mapping by localizing every value and comparing.
 */
using System;
using System.Text;
using System.Reflection;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Diagnostics;
using System.Resources;

namespace Agilent.MassMelvavelmetry.Icpms
{
    ///<summary>
    /// Tool class to process Enum type
    ///</summary>
    public static class EnumUtils
    {

        /// <summary>
        /// Convert an enum value into valie of string resource in the specified assembly. 
        /// </summary>
        public static string LocalizeEnumString(this Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            Type type = value.GetType();
            string assemblyName = null;
            string resourceName = null;
            object[] attrArray =
                type.GetCustomAttributes(typeof(DisplayTextResourceAssemblyAttribute), false);
            // Zero or more than one attribute both throw.
            if (1 != attrArray.Length)
            {
                throw new MissingAttributeException(
                    value.ToString(),
                    typeof(DisplayTextResourceAssemblyAttribute).ToString()
                    );
            }
            else
            {
                assemblyName = ((DisplayTextResourceAssemblyAttribute)attrArray[0]).AssemblyName;
            }
            // A value that is not a single named member, such as an undefined number or a
            // combination of flags, has no matching field, so this throws.
            FieldInfo info = type.GetField(value.ToString());
            if (null == info)
            {
                throw new MissingFieldException(type.ToString(), value.ToString());
            }
            attrArray = info.GetCustomAttributes(typeof(DisplayTextResourceAttribute), false);
            if (1 != attrArray.Length)
            {
                throw new MissingAttributeException(info.ToString(), typeof(DisplayTextResourceAttribute).ToString());
            }
            else
            {
                resourceName = ((DisplayTextResourceAttribute)attrArray[0]).ResourceName;
            }
            // The resources are looked up in the enum's own assembly.
            ResourceManager manager = new ResourceManager(assemblyName, type.Assembly);
            string result = manager.GetString(resourceName);
            // The assertion runs only in debug builds; otherwise a missing resource returns null.
            Debug.Assert(!string.IsNullOrEmpty(result), type.Assembly.FullName);
            return result;
        }

        /// <summary>
        /// Convert the displayed value into key string of Enum type.
        /// </summary>
        public static bool ConvertToRestrictEnumKey(ref string displayedValue, Type enumType)
        {
            bool result = false;
            // Every value is localized in declaration order, so one member without attributes
            // throws. The first value whose text matches wins, and on no match displayedValue is
            // left unchanged and false is returned.
            foreach (Enum value in Enum.GetValues(enumType))
            {
                if (LocalizeEnumString(value) == displayedValue)
                {
                    displayedValue = value.ToString();
                    result = true;
                    break;
                }
            }

            return result;
        }
    }
}
