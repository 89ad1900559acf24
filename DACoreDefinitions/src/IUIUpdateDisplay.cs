using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Host-to-view contract for adding, updating, removing and ordering data items; initiatedHere
	/// is true when this view started the change.
	/// </summary>
	public interface IUIUpdateDisplay
	{
		void AddItem(IDataItem dataItem, bool initiatedHere);
        void UpdateItem(IDataActionItem dataActionItem, bool initiatedHere);

        [Obsolete]
        void ChangeHighlight(IDataItem dataItem, bool initiatedHere);

        [Obsolete]
		void ChangeDisplayState(IDataItem dataItem, bool initiatedHere);

		/// <summary>
		/// Called by ChromTool to remove a display view
		/// </summary>
		/// <param name="dataItem"></param>
		void DeleteItem(IDataItem dataItem);
		/// <summary>
		/// Pause and Resume bracket batches of updates.
		/// </summary>
		void Pause();
		void Reset();
		void Resume();
		void Reorder(IDataItem[] items);  // display/report ORDER of items; used to organize display and reports
		string GetTitle();		// returns text for titles, formatted etc.
		bool HasData();		// true if the analysis has data
		bool HasHighlightedData();		// true if the analysis has highlighted data

        // Add these methods to allow the parent container to respond to user actions
        event UIUpdateHighlightEventHandler ChangeHighlightEvent;
        event UIUpdateMarkEventHandler ChangeMarkEvent;
        event UIUpdateDeleteEventHandler DeleteEvent;
        event UIUpdateHighlightManyEventHandler ChangeHighlightManyEvent;
        event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
        event UIUpdateHighlightPeaksEventHandler HighlightPeaksEvent;
	}
}
