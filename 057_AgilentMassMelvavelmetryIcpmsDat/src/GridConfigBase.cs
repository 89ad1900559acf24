using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Base of the grid configurations: the layout and value lists that a configuration applies to
    /// its grid.
    /// </summary>
    public abstract class GridConfigBase
    {
        /// <summary>
        /// Tells whether a column of this data type holds numbers.
        /// </summary>
        public static bool IsNumericType(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }
    }
}
