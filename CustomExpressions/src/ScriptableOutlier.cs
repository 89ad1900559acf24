using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public partial class ScriptableOutlier : IScriptableOutlier
	{
	}
}
