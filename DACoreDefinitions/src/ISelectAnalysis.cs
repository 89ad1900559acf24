namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Link between a hosting analysis and a tool: the host pushes its displayed and highlighted
	/// items, and the tool reports what it selected.
	/// </summary>
	public interface ISelectAnalysis
	{
		/// <summary>
		/// Sets the DataItems that are currently displayed by the hosting analysis
		/// </summary>
		IDataItem[] AnalysisFiles
		{
			// Write-only, because the host owns the list and pushes it in.
			set;
		}

		/// <summary>
		/// Sets the DataItems that are currently Highlighted by the hosting analysis
		/// </summary>
		IDataItem[] HighlightFiles
		{
			// Write-only for the same reason as AnalysisFiles.
			set;
		}

		/// <summary>
		/// Gets the set of DataItems that this analysis is interested in. Gtets updated via the SelectionChanged event
		/// </summary>
		IDataItem[] SelectedFiles
		{
			// Read after SelectionChangeEvent fires to get the current selection.
			get;
		}

		/// <summary>
		/// Signals that new interest has been show
		/// </summary>
		event SelectionChangeEventHandler SelectionChangeEvent;
	}
}
