/*
 * Turns an enum value into display text using two attributes. An attribute on the enum type
 * supplies the resource base name, and an attribute on the value's field supplies the resource
 * key. The key is then looked up with a ResourceManager over the enum's own assembly.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    using System;
    using System.Reflection;
    using System.Resources;

    public sealed class EnumUtils
    {
        private EnumUtils()
        {
        }

        /// <summary>
        /// Localizes the string representation of an enum value.
        /// </summary>
        /// <param name="value">The enum value</param>
        /// <returns>The localized string</returns>
        public static string LocalizeEnumString(Enum value)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            Type enumType = value.GetType();

            //read assembly from attribute:
            string resAssemblyName = null;
            string resName = null;
            object[] attr = enumType.GetCustomAttributes(typeof(DisplayTextResourceAssemblyAttribute), false);
            // Exactly one attribute is required here; zero or several both throw.
            if (1 != attr.Length)
                throw new MissingAttributeException(value.ToString(), typeof(DisplayTextResourceAssemblyAttribute).ToString());

            resAssemblyName = ((DisplayTextResourceAssemblyAttribute)attr[0]).AssemblyName;

            //read resname from attribute
            FieldInfo field = enumType.GetField(value.ToString());
            // A combined flags value or an undefined number has a ToString such as "A, B" or "5",
            // which names no field and lands here.
            if (null == field)
                throw new MissingFieldException(enumType.ToString(), value.ToString());

            attr = field.GetCustomAttributes(typeof(DisplayTextResourceAttribute), false);
            // Each value's field needs its own single attribute, so a newly added enum member
            // without one throws here.
            if (1 != attr.Length)
                throw new MissingAttributeException(field.ToString(), typeof(DisplayTextResourceAttribute).ToString());

            resName = ((DisplayTextResourceAttribute)attr[0]).ResourceName;

            //read resource
            ResourceManager rm = new ResourceManager(resAssemblyName, enumType.Assembly);
            // The lookup uses the current UI culture, and a missing key returns null rather than
            // throwing.
            return rm.GetString(resName);
        }
    }
}
