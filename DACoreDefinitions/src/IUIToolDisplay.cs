namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IUIToolDisplay
	{
		/// <summary>
		/// Check before calling Calculate.
		/// </summary>
		bool CalcAllowed { get; }
		PSetReferences[] ParameterSets { get; set; }
		void Calculate();
		bool HasData();
		void Refresh(); // rechecks parameter sets with data items, as needed
		void Reset();
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
	}
}
