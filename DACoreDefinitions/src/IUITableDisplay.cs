/*
 * Table view operations per nesting level: showing, hiding and sorting columns, copying to the
 * clipboard, printing and exporting reports, and keeping its layout as a memory stream. Column
 * names are passed as string arrays along with the level they belong to.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IUITableDisplay
	{
		/// <summary>
		/// Browsable(false) keeps the layout stream out of designer property grids.
		/// </summary>
		[Browsable(false)]
		MemoryStream TableLayout { get; set; }
		bool ShowHiddenItems{ get; set; } // whether or not to show the nodes/records that are declared as hidden.
		bool AutoFitHeaders { get; set; }
		IPSetLineDefinitions TableTextDefinitions { get; set; }
		void ShowColumns(int level, string[] columns);
		void ShowAllColumns(int level);

		[Obsolete("Remove once Print and Export are implemented within DATable")]
		string[] VisibleColumns();

		[Obsolete("Remove once Print and Export are implemented within DATable")]
		SortedTableColumns[] SortedColumns();

		void ColumnSortAscending(int level, string column);
		void ColumnSortDescending(int level, string columns);
		void UnsortAllColumns(int level);
		void HideColumns(int level, string[] columns);
		bool HasEverHadData();
        void CopySelectedToClipboard();
        /// <summary>
        /// useNewlineSeparator chooses the separator placed between copied values.
        /// </summary>
        void CopyColumnsToClipboard(int level, string[] columns, bool useNewlineSeparator);

        void Print(IPSetWindowReportOptions psetReportOptions, IPSetReportCommand psetReportCommand);
        void Export(IPSetReportCommand psetReportCommand);
	}
}
