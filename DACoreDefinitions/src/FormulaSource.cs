/*
 * Flags enumeration of formula sources; each value is its own bit, so Formulas | Worklist gives
 * 0x05, and None (0) means no source.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
    [Flags]
    public enum FormulaSource
    {
        [DisplayTextResource("FormulaSource_None")]
        None = 0,
        [DisplayTextResource("FormulaSource_Formulas")]
        Formulas = 0x01,
        [DisplayTextResource("FormulaSource_Database")]
        Database = 0x02,
        [DisplayTextResource("FormulaSource_Worklist")]
        Worklist = 0x04,
    }
}
