namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// This class holds all the Column names, etc related to the elements table.
	/// </summary>
	public class ElementTableConstants
	{
		/// <summary>
		/// The Tune step column name
		/// </summary>
		public const string TuneStep = "TuneStep";
		/// <summary>
		/// The Mass column name
		/// </summary>
		public const string Mass = "Mass";
		/// <summary>
		/// The Name column name
		/// </summary>
		public const string Name = "Name";
	}
}
