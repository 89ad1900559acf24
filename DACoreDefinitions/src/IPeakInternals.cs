namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Setters kept off IPeak, so only owning code such as a peak list or hiding implementation
	/// changes identity, numbering and visibility.
	/// </summary>
	public interface IPeakInternals
	{
		/// <summary>
		/// The PeakList.
		/// </summary>
		IPeakList PeakList { set; }

		/// <summary>
		/// Used in PeakList.Clone()
		/// </summary>
		IUnitDictionary UnitDictionary { get; set; }

		/// <summary>
		/// The peak ID.
		/// </summary>
		int ID { set; }

		/// <summary>
		/// The peak number.
		/// </summary>
		int PeakNumber { set; }

		/// <summary> 
		/// Used by PeakHiding interface
		/// </summary>
		bool Visible { set; }
	}
}
