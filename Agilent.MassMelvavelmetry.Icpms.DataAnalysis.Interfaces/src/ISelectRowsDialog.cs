/*
 * Row-picking dialog. Callers set the title, table, filter, selection mode and columns, call
 * ShowDialog, then read SelectionCount and the batch, sample, compound, qualifier, peak and level
 * ids for each index. The AddColumn overload with format adds a display format string to the
 * column name and caption.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface ISelectRowsDialog
    {
        string LabelText { get; set; }
        string Title { get; set; }
        int HelpId { get; set; }
        bool MethodTable { get; set; }
        string Table { get; set; }
        string RowFilter { get; set; }
        string InitialSelectionCondition { get; set; }
        bool MultipleSelection { get; set; }
        void ClearColumns();
        void AddColumn( string columnName, string caption );
        void AddColumn( string columnName, string caption, string format );
        DialogResult ShowDialog();
        int SelectionCount { get; }
        short GetBatchId( int index );
        short GetSampleId( int index );
        short GetCompoundId( int index );
        short GetQualifierId( int index );
        short GetPeakId( int index );
        short GetLevelId( int index );
    }
}
