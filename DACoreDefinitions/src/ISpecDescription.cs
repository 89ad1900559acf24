namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Describes a spectrum: its kind, the acquisition time ranges that make it up, and identifiers
	/// for compound, scan method and group.
	/// </summary>
	public interface ISpecDescription : IDescription
	{
        SpecType SpecType { get; set; }
        RangeCollection AcqTimeRanges { get; set; }
        IRange OverallAcqTimeRange { get; set; }
        int CompoundNumber { get; set; }       // <remarks> set to zero if no compound number exists.</remarks>
        int ScanMethodNumber { get; set; }     // <remarks> set to zero if no scan method number exists.</remarks>
        int GroupID { get; set; }
	}
}
