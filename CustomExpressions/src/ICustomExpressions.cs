namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Interface that provides custom expressions to the report engine
	/// </summary>
	public interface ICustomExpressions
	{
		/// <summary>
		/// Takes a single peak row, so each override works on one peak at a time.
		/// </summary>
		void _UpdateFinalConcentration(QuantitationDataSet.PeakRow peakRow);
		void _UpdateAccuracy(QuantitationDataSet.PeakRow peakRow);

	}
}
