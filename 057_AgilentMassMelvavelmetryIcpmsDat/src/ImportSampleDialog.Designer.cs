using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.DataAccess.FormatUtilities;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Quantitation;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
}
