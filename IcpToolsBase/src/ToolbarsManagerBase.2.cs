namespace Agilent.MassMelvavelmetry.Icpms
{
    using Infragistics.Win.UltraWinToolbars;
}
