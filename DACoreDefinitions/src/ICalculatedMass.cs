/*
 * Mass calculation result holding calculated, monoisotopic and reference m/z, mass defect and ion
 * species, with read-only difference values; it can be cloned and converted between units.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICalculatedMass : IConvertibleValueContainer, ICloneable
    {
        double CalculatedMz { get; set; }
        double Difference { get; }
        double MassDefect { get; set; }
        double MonoisotopicMz { get; set; }
        double ReferenceMz { get; set; }
        double RelativeDifference { get; }
        string IonSpecies { get; set; }
    }
}
