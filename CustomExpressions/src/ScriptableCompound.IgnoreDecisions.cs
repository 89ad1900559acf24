using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public partial class ScriptableCompound
	{
		#region IScriptableCompound
		/// <summary>
		/// The ignore decisions of the interface: a script ignores no quantitation error and no
		/// missing peak unless it overrides these.
		/// </summary>
		public virtual bool _IgnoreQuantitationErrors( QuantitationDataSet.TargetCompoundRow compoundRow, bool manuallyIntegrated)
		{
			return false;
		}

		public virtual bool _IgnorePeakNotFoundException( QuantitationDataSet.TargetCompoundRow compoundRow, ApplicationException e, bool manuallyIntegrated)
		{
			return false;
		}
		#endregion
	}
}
