/*
 * Table codes for the top byte, the part TableMask selects in OutlierColumns values.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    [Flags()]
    public enum OutlierTables : uint
    {
        TargetCompound = 0x01000000,
        Peak = 0x02000000,
        PeakQualifier = 0x03000000
    }
}
