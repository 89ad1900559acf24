namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Handler for ValidationSetEvent.
	/// </summary>
	public delegate void ValidationSetEventHandler( object sender, ValidationSetEventArgs args );

}
