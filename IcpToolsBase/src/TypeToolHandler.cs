/*
 * Names a handler class by type name in XML, and creates an instance of it from a given assembly
 * when the handler is requested.
 */
namespace Agilent.MassMelvavelmetry.Icpms
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Reflection;

    /// <summary>
    /// Serializable anchor to a IToolHandler implementer.
    /// </summary>
    public class TypeToolHandler : ToolHandlerBase
    {
        public TypeToolHandler()
        {
        }

        public TypeToolHandler(IToolHandler handler)
            : base(handler)
        {
        }

        [XmlAttribute("type")]
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        internal Assembly Assembly
        {
            set { m_assembly = value; }
        }

        #region Overrides
        /// <summary>
        /// Assembly must be set first. Each call creates a new instance through the type's public
        /// parameterless constructor, and returns null when the type is not found or does not
        /// implement IToolHandler.
        /// </summary>
        internal override IToolHandler GetHandler()
        {
            System.Type type = m_assembly.GetType(m_type);
            if (null != type)
            {
                return Activator.CreateInstance(type) as IToolHandler;
            }
            Trace.WriteLineIf(ts.TraceError, "Failed to create handler object:" + m_type, CatError);
            return null;
        }    
        #endregion Overrides

        private const string CatBase = "TypeToolHandler";
        private const string CatError = "[ERROR] TypeToolHandler";

        private Assembly m_assembly;
        private string m_type;
    }
}
