/*
 * Declares per-compound hooks, each receiving a TargetCompoundRow, with the calibration pair also
 * taking an average flag. Two members return a bool instead of void: _IgnoreQuantitationErrors is
 * told whether the compound was manually integrated, and _IgnorePeakNotFoundException also
 * receives the ApplicationException involved. All other members here return nothing.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	public interface IScriptableCompound
	{
		#region IScriptableCompound members
		void _OnCompoundIntegrationStarting(QuantitationDataSet.TargetCompoundRow compoundRow);
		void _OnCompoundIntegrated( QuantitationDataSet.TargetCompoundRow compoundRow);
		void _OnCompoundCalibrationStarting(QuantitationDataSet.TargetCompoundRow compoundRow, bool average);
		void _OnCompoundCalibrated( QuantitationDataSet.TargetCompoundRow compoundRow, bool average);
		void _OnCompoundQuantitationStarting(QuantitationDataSet.TargetCompoundRow compoundRow);
		void _OnCompoundQuantitated( QuantitationDataSet.TargetCompoundRow compoundRow);
		void _OnCompoundQuantitationFailed( QuantitationDataSet.TargetCompoundRow compoundRow);
		bool _IgnoreQuantitationErrors( QuantitationDataSet.TargetCompoundRow compoundRow, bool manuallyIntegrated);
		bool _IgnorePeakNotFoundException( QuantitationDataSet.TargetCompoundRow compoundRow, ApplicationException e, bool manuallyIntegrated);
		#endregion
	}
}
