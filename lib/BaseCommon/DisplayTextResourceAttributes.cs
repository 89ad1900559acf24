using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Names the resource key that holds the display text of an enum value or property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class DisplayTextResourceAttribute : Attribute
    {
        private readonly string m_resourceName;

        public DisplayTextResourceAttribute(string resourceName)
        {
            m_resourceName = resourceName;
        }

        public string ResourceName
        {
            get { return m_resourceName; }
        }
    }

    /// <summary>
    /// Names the resource base name (a ResourceManager base name) that holds the display texts of an enum
    /// or a class whose members carry <see cref="DisplayTextResourceAttribute"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false)]
    public sealed class DisplayTextResourceAssemblyAttribute : Attribute
    {
        private readonly string m_assemblyName;

        public DisplayTextResourceAssemblyAttribute(string assemblyName)
        {
            m_assemblyName = assemblyName;
        }

        public string AssemblyName
        {
            get { return m_assemblyName; }
        }
    }

    /// <summary>
    /// Thrown when a member lacks an attribute that its reader requires.
    /// </summary>
    [Serializable]
    public class MissingAttributeException : Exception
    {
        public MissingAttributeException(string memberName, string attributeName)
            : base(string.Format("'{0}' has no attribute '{1}'.", memberName, attributeName))
        {
        }

        protected MissingAttributeException(System.Runtime.Serialization.SerializationInfo info,
                                            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
