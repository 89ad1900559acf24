namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The units chosen for showing data: chromatogram x axis, MS x axis and abundance.
    /// </summary>
    public interface IPSetUnits : IParameterSet
    {
        /// <summary>Unit of chromatogram x values (minutes, seconds or scan number).</summary>
        DataUnit ChromXValueUnitType { get; set; }

        /// <summary>Unit of MS spectrum x values.</summary>
        DataUnit MsXValueUnitType { get; set; }

        /// <summary>Unit of ion abundances.</summary>
        DataUnit IonAbundanceUnitType { get; set; }

        /// <summary>The chosen unit for values of the given kind.</summary>
        DataUnit GetUnits(DataValueType dvType);

        new IPSetUnits Clone();
    }
}
