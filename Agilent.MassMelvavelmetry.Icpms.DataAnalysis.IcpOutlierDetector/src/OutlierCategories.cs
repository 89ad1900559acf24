/*
 * Category codes filling bits 16 to 23, the CategoryMask byte; as consecutive numbers they overlap
 * bitwise, so compare after masking.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    [Flags()]
    public enum OutlierCategories : uint
    {
        PeakResult = 0x00010000,
        Qualifier = 0x00020000,
        Calibration = 0x00030000,
        QC = 0x00040000,
        Matrix = 0x00050000,
        Surrogate = 0x00060000,
        Blank = 0x00070000,
        ISTD = 0x00080000,
        ResponseCheck = 0x00090000,
        SemiQuant = 0x000A0000
    }
}
