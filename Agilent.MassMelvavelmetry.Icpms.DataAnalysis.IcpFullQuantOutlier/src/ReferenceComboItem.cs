/*
 * Declares a combo choice enumeration whose only member, Always, is stored as 0.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    enum ReferenceComboItem: int
    {
        Always = 0,
    }
}
