using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public partial class ScriptableOutlier : IScriptableOutlier
	{
	}
}
