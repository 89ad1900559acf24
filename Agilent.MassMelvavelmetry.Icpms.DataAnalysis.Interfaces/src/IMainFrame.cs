/*
 * Main window contract. As an IWin32Window it can own dialogs; it saves and loads its layout
 * through streams the caller provides, and it hands out toolbars by string id.
 */
using System.Windows.Forms;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IMainFrame : IWin32Window
    {
        bool IsLastFrame { get; }
        void LoadLayout( Stream stream );
        void SaveLayout( Stream stream );
        void ResetLayout();
        void Layout( int pattern );
        void MaximizePane( string paneKey );
        void ShowHelpContents();
        void ShowHelpIndex();
        void ShowHelpSearch();
        string[] GetToolbarIds();
        IToolbar GetToolbar( string id );
    }
}
