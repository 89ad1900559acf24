namespace Agilent.MassMelvavelmetry.Icpms.Quant
{
    /// <summary>
    /// The ISTD m/z that a compound without an internal standard holds.
    /// </summary>
    internal enum VirtualISTD
    {
        None
    }
}
