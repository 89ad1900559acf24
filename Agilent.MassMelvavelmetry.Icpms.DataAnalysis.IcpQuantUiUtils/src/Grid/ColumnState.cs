/*
 * Attaches a lazily created ColumnState to a grid column's Tag to record whether its attributes
 * and width have been updated and the width at that moment. The getters report false when no state
 * is attached; the setters create one, asserting in debug builds that Tag was empty.
 * SetWidthUpdated snapshots column.Width when it is called.
 */
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid
{
	/// <summary>
	/// Added to a column as its tag to record its state
	/// only used in GridConfigBase
	///
	/// <seealso cref="GridConfigBase"/>
	/// </summary>
	public sealed class ColumnState
	{
		private bool m_attributesUpdates;
		private bool m_widthUpdated;
		private int m_width;

		public static bool AttributesUpdated(UltraGridColumn column)
		{
			ColumnState state = column.Tag as ColumnState;
			return (state != null && state.m_attributesUpdates);
		}

		public static void SetAttributesUpdated(UltraGridColumn column, bool updated)
		{
			ColumnState state = column.Tag as ColumnState;
			if (state == null)
			{
				System.Diagnostics.Debug.Assert(null == column.Tag);
				state = new ColumnState();
				column.Tag = state;
			}
			state.m_attributesUpdates = updated;
		}

		public static bool WidthUpdated(UltraGridColumn column)
		{
			ColumnState state = column.Tag as ColumnState;
			return (state != null && state.m_widthUpdated);
		}

		public static void SetWidthUpdated(UltraGridColumn column, bool updated)
		{
			ColumnState state = column.Tag as ColumnState;
			if (state == null)
			{
				System.Diagnostics.Debug.Assert(null == column.Tag);
				state = new ColumnState();
				column.Tag = state;
			}
			state.m_widthUpdated = updated;
			// The stored width is the column's width at this call, whether updated is true or
			// false.
			state.m_width = column.Width;
		}

		public static int Width(UltraGridColumn column)
		{
			ColumnState state = column.Tag as ColumnState;
			if (state == null)
			{
				// Fixed fallback returned for a column that has never been given a state.
				return 84;
			}
			return state.m_width;
		}
	}
}
