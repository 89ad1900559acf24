/*
 * Lets an assembly name several add-in types, one attribute per type; each stores its
 * constructor's Type, null included, for AddinType to return.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    [AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true )]
    public class AddinAttribute : Attribute
    {
        public AddinAttribute( Type type )
        {
            m_type = type;
        }

        public Type AddinType
        {
            get { return m_type; }
        }

        private Type m_type;
    }
}
