/*
 * QC configuration UI state and the SQ basic-parameter contract, both built on IPane and IGrid.
 * The QC side repeats IUiState's dialog and message members, tracks the current group and QC
 * sample ids, and handles a QC sample file through open, close, save and save-as calls, with
 * dirty, title and comment state.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IQCConfigUIState : IPane, IGrid
    {
        DialogResult ShowDialog( Form dialogForm );
        DialogResult ShowDialog( CommonDialog dialog );
        DialogResult ShowMessage( string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon );
        void ShowMessage( Exception e );
        void CloseMainForm();
        short CurrentGroupId { get; }
        short CurrentQCSampleId { get; }
        void FillDown();
        bool CanFillDown { get; }
        void EditSample();
        bool CanEditSample { get; }

        bool IsQCSampleDirty { get; }
        bool HasQCSample { get; }
        string QCSampleFileName { get; }
        void OpenQCSample( string fileName );
        void CloseQCSample();
        void SaveQCSample();
        void SaveQCSampleAs( string fileName );
        void AddQCSample();
        bool CanAddQCSmaple { get; }
        void RemoveQCSample();
        bool CanRemoveQCSample { get; }
        string QCSampleTitle { get; set; }
        string QCSampleComment { get; set; }

        // Internal functions used by the view
        void ProcessTabKey();
        /// <summary>
        /// Takes an IQCConfigUIState, which may be the same object it is called on.
        /// </summary>
        void ShowHeaderDialog( IQCConfigUIState uiState );
        /// <summary>
        /// Returns nothing, so the caller's StringBuilder is the only output its signature offers.
        /// </summary>
        void ValidateSavedData( StringBuilder errorMessage );
        bool ShowISTDRow { get; set; }
    }

    /// <summary>
    /// Also an IWin32Window, so an implementation can be passed as the owner when dialogs are
    /// shown.
    /// </summary>
    public interface ISQBasicParameter : IPane, IGrid, IWin32Window
    {
        void FillDown();
        bool CanFillDown { get; }
        bool IsSQFileDirty { get; }
        bool HasSQFile { get; }
        string CurrentSQPFilePath { get; }
    }
}
