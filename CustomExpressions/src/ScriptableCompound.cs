/*
 * Supplies empty virtual bodies for compound hooks from IScriptableCompound, so a subclass
 * overrides just the stages it cares about. Calling base from an override does nothing.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public partial class ScriptableCompound : IScriptableCompound
	{
		#region IScriptableCompound
		public virtual void _OnCompoundIntegrationStarting(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}

		public virtual void _OnCompoundIntegrated( QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}

		/// <summary>
		/// The average flag reaches overrides unchanged; the default body ignores it.
		/// </summary>
		public virtual void _OnCompoundCalibrationStarting(QuantitationDataSet.TargetCompoundRow compoundRow, bool average)
		{
		}

		public virtual void _OnCompoundCalibrated( QuantitationDataSet.TargetCompoundRow compoundRow, bool average)
		{
		}

		public virtual void _OnCompoundQuantitationStarting(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}

		public virtual void _OnCompoundQuantitated( QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}

		/// <summary>
		/// Empty by default, so this notification has no effect unless a subclass overrides it.
		/// </summary>
		public virtual void _OnCompoundQuantitationFailed( QuantitationDataSet.TargetCompoundRow compoundRow)
		{
		}

		#endregion
	}
}
