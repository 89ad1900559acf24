/*
 * Declares an internal enum of three units: PPB, PPM, PPT.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal enum SQFactorUnit { PPB, PPM, PPT };
}
