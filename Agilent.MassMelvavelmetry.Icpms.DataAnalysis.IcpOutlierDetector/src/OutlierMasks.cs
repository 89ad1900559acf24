using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    [Flags()]
    public enum OutlierMasks : uint
    {
        /// <summary>
        /// Used to split an OutlierColumns value into its table, category and column parts.
        /// </summary>
        TableMask = 0xFF000000,   // 8 bit for table
        ColumnMask = 0x0000FFFF,  // 16 bit for Column
        CategoryMask = 0x00FF0000, // 8 bit for category  
    }
}
