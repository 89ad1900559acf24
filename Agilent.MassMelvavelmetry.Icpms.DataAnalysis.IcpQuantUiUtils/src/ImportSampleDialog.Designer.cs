using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
}
