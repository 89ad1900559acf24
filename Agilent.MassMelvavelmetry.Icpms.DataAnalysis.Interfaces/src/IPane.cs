/*
 * Base of the pane interfaces: visibility, activation, toolbars by id, copy, delete, paste and
 * print commands that each sit beside a Can flag, plus page setup and preview.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IPane
    {
        bool Visible { get; set; }
        void Activate();
        string[] GetToolbarIds();
        IToolbar GetToolbar( string id );
        bool CanCopy { get; }
        void Copy();
        bool CanDelete { get; }
        void Delete();
        bool CanPaste { get; }
        void Paste();
        bool CanPrint { get; }
        void PageSetup();
        void PrintPreview();
        void Print( bool displayDialog ); 
    }
}
