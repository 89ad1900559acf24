namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class that provides custom expressions to the report engine
	/// </summary>
	public class CustomExpressions : ICustomExpressions
	{
		/// <summary>
		/// Does nothing by default, so the report's final concentration stays unchanged unless a
		/// script overrides this.
		/// </summary>
		public virtual void _UpdateFinalConcentration(QuantitationDataSet.PeakRow peakRow)
		{
		}
		public virtual void _UpdateAccuracy(QuantitationDataSet.PeakRow peakRow)
		{
		}
	}
}
