/*
 * Presents the Windows Open File dialog, relabelled through its hook as a create dialog, so the
 * user can pick or name a *.b batch folder. The constructor builds the filter, zeroes two 520-byte
 * unmanaged buffers, and fills OpenFileName with a hook and an empty in-memory template.
 * ShowDialog then blocks in GetOpenFileName while DialogHookProc renames the buttons and labels,
 * widens the file list and copies the current path into the file-name buffer. BatchFolder reads
 * that buffer, and BatchFileName derives a file name from it with BatchAnalysisFileExt. Dispose
 * frees the buffers and the template.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Agilent.MassMelvavelmetry.Icpms.Properties;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms.CustomDlg
{
    public class NewBatchDialog:IDisposable
    {              
        #region Public Members;
        public NewBatchDialog()
        {
            // Passed as lpstrDefExt, which the dialog appends when a typed name has no extension.
            string defaultExtension = "b";
            string fileName = "";
            // The filter is pairs of zero-terminated strings, display text then pattern, ended by
            // an extra zero: the resource text plus " (*.b)" is shown, and *.b limits the list.
            string filter = Resources.Filter_NewBatchFolder + " (*.b)\0*.b\0\0";
            
            m_fileNameBuffer = Marshal.AllocCoTaskMem( 520 );
            m_fileTitleBuffer = Marshal.AllocCoTaskMem( 520 );
            byte[] fileNameByte = new byte[522];
            for ( int i = 0; i < 522; i++ )
            {
                fileNameByte[i] = 0;
            }
            // 512 + 8 = 520 bytes, the whole of each buffer, so both start as empty strings and
            // the name copied below ends at the first unused zero byte.
            Marshal.Copy( fileNameByte, 0, m_fileNameBuffer, 512 + 8 );
            Marshal.Copy( fileNameByte, 0, m_fileTitleBuffer, 512 + 8 );
            m_ipTemplate = BuildDialogTemplate();
            m_openFileName.lStructSize = Marshal.SizeOf( m_openFileName );
            m_openFileName.lpstrFile = m_fileNameBuffer;
            // s_MAX_PATH is 260 characters, which exactly fill the 520-byte buffers.
            m_openFileName.nMaxFile = s_MAX_PATH;
            m_openFileName.lpstrDefExt = Marshal.StringToCoTaskMemUni( defaultExtension );
            m_openFileName.lpstrFileTitle = m_fileTitleBuffer;
            m_openFileName.nMaxFileTitle = s_MAX_PATH;
            m_openFileName.lpstrFilter = Marshal.StringToCoTaskMemUni( filter );
            // The hook and template flags route the dialog's messages to DialogHookProc and build
            // its child dialog from m_ipTemplate; OFN_SHOWHELP is added later, and only by
            // HelpFile.
            m_openFileName.Flags = (int)( OpenFileNameFlag.OFN_EXPLORER | 
                                        OpenFileNameFlag.OFN_ENABLEHOOK | 
                                        OpenFileNameFlag.OFN_ENABLETEMPLATEHANDLE |  
                                        OpenFileNameFlag.OFN_HIDEREADONLY |
                                        OpenFileNameFlag.OFN_ENABLESIZING);
            m_openFileName.hInstance = m_ipTemplate;
            // Storing the delegate in the structure keeps it referenced by this object during the
            // native calls.
            m_openFileName.lpfnHook = new OfnHookProc( DialogHookProc );
            UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
            byte[] fileNameBytes = unicodeEncoding.GetBytes( fileName );
            // fileName is empty, so this copies no bytes and the buffer stays an empty string.
            Marshal.Copy( fileNameBytes, 0, m_fileNameBuffer, fileNameBytes.Length );
        }

        ~NewBatchDialog()
        {
            Dispose( false );
        }

        public void Dispose() 
        {
            Dispose(true);
        }

        /// <summary>
        /// Both Dispose and the finalizer free the three unmanaged blocks; only the explicit path
        /// suppresses finalization.
        /// </summary>
        public void Dispose(bool disposing) 
        {
            if (disposing) 
            {
                System.GC.SuppressFinalize(this);
            }
            // Release unmanaged memory.
            Marshal.FreeCoTaskMem( m_fileNameBuffer );
            Marshal.FreeCoTaskMem( m_fileTitleBuffer );
            Marshal.FreeCoTaskMem( m_ipTemplate );
        }

        /// <summary>
        /// Uses whatever hwndOwner holds, zero unless ShowDialog set it; the result is true when
        /// the user confirmed.
        /// </summary>
        public bool Show()
        {
            return NativeMethods.GetOpenFileName( ref m_openFileName );
        }
        
        public bool ShowDialog( IWin32Window parent )
        {
            // A null parent gives an ownerless dialog.
            m_openFileName.hwndOwner = parent == null ? IntPtr.Zero : parent.Handle;
            return NativeMethods.GetOpenFileName( ref m_openFileName );
        }

        public string InitDir
        {
            set
            {
                // A null folder (NewBatchHelper passes one when the data folder is missing) is a
                // null pointer, as Marshal gives it on .NET; Mono's StringToCoTaskMemUni throws.
                m_openFileName.lpstrInitialDir = null == value ? IntPtr.Zero : Marshal.StringToCoTaskMemUni( value );
            }
        }

        public string Title
        {
            set
            {
                m_openFileName.lpstrTitle = Marshal.StringToCoTaskMemUni( value );
            }
        }

        public string BatchAnalysisFileExt
        {
            set
            {
                m_batchAnalysisFileExt = value;
            }
        }

        public string BatchFolder
        {
            get
            {
                // Reads the buffer up to its first zero character: the last path the hook wrote,
                // or an empty string before any selection.
                return Marshal.PtrToStringUni( m_fileNameBuffer ); 
            }
        }

        public string BatchFileName
        {
            get
            {
                // Example: BatchFolder "C:\Data\Run1.b" with the default extension gives "Run1" +
                // "." + "batch.xml" = "Run1.batch.xml".
                string fileName = Path.GetFileNameWithoutExtension( BatchFolder );
                return string.Format(fileName + "." + m_batchAnalysisFileExt);
            }
        }

        


        public string HelpFile
        {
            set
            {
                // OFN_SHOWHELP adds the Help button, whose CDN_HELP notification opens this file
                // through HtmlHelpDisplayTopic.
                m_openFileName.Flags |= (int)OpenFileNameFlag.OFN_SHOWHELP;
                m_helpFile = value;
            }
        }

        public int HelpID
        {
            set
            {
                m_helpId = value;
            }
        }

        #endregion

        #region Private Members;
        private IntPtr BuildDialogTemplate()
        {
            // Copies a default DlgTemplate into CoTaskMem; the pointer becomes hInstance and is
            // freed in Dispose.
            DlgTemplate dlgTemplate = new DlgTemplate();
            IntPtr ipTemplate = Marshal.AllocCoTaskMem( Marshal.SizeOf( dlgTemplate ) );
            Marshal.StructureToPtr( dlgTemplate, ipTemplate, true );
            return ipTemplate;
        }

        /// <summary>
        /// Windows calls this for each message to the hook's child dialog; GetParent of hWnd is the
        /// Open dialog whose controls it edits. Every branch returns zero, which keeps the dialog's
        /// default processing.
        /// </summary>
        public IntPtr DialogHookProc(
            IntPtr hWnd,
            ushort msg,
            int    wParam,
            int    lParam )
        {
            if( hWnd == IntPtr.Zero )
            {
                return IntPtr.Zero;
            }
            const int WM_SIZE = 0x0005;
            const int WM_NOTIFY = 0x004E;
            const int CDN_FILEOK = 0xFDA2;
            const int CDN_SELCHANGE = 0xFDA6;
            const int CDN_HELP = 0xFDA3;
            const int CDM_GETFILEPATH = 1125;

            switch ( msg )
            {
            case WM_SIZE:
                {
                    // Re-runs the layout on each resize so the file list keeps its width relative
                    // to the dialog's client area.
                    FindAndResizePanels( hWnd );
                    return IntPtr.Zero;
                }
            case WM_NOTIFY:
                {
                    IntPtr ptrNMHdr = new IntPtr( lParam );
                    // lParam points to an OfNotify whose header code names the CDN_ notification.
                    OfNotify ofn = (OfNotify)Marshal.PtrToStructure( ptrNMHdr, typeof( OfNotify ) );
                    ushort usNotifyCode = ofn.hdr.code;
                    if ( usNotifyCode == CDN_SELCHANGE )
                    {
                        // A selection change also re-runs the layout before the path is read.
                        FindAndResizePanels( hWnd );
                        IntPtr hParent = NativeMethods.GetParent( hWnd );
                        StringBuilder filePath = new StringBuilder( s_MAX_PATH );
                        // CDM_GETFILEPATH fills filePath with the Open dialog's current path, up
                        // to s_MAX_PATH characters.
                        NativeMethods.SendMessage( hParent, CDM_GETFILEPATH, s_MAX_PATH, filePath );
                        string unsIndirName = filePath.ToString();
                        UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                        // The trailing "\0" ends the new path in the buffer, so leftovers of a
                        // longer earlier path are not read by BatchFolder.
                        byte[] fileNameBytes = unicodeEncoding.GetBytes( unsIndirName + "\0" );
                        Marshal.Copy( fileNameBytes, 0, m_fileNameBuffer, fileNameBytes.Length );
                    }
                    else if ( usNotifyCode == CDN_FILEOK )
                    {
                        IntPtr hParent = NativeMethods.GetParent( hWnd );
                        StringBuilder filePath = new StringBuilder( s_MAX_PATH );
                        NativeMethods.SendMessage( hParent, CDM_GETFILEPATH, s_MAX_PATH, filePath );
                        string unsIndirName = filePath.ToString();
                        UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                        byte[] fileNameBytes = unicodeEncoding.GetBytes( unsIndirName + "\0" );
                        // On OK the confirmed path is written the same way, before the dialog
                        // closes, so BatchFolder reports it.
                        Marshal.Copy( fileNameBytes, 0, m_fileNameBuffer, fileNameBytes.Length );
                    }
                    else if ( usNotifyCode == CDN_HELP )
                    {
                        // Opens m_helpFile, empty unless HelpFile was set, with the Open dialog as
                        // the HTML Help parent.
                        HtmlHelpDisplayTopic( NativeMethods.GetParent( hWnd ) );
                    }
                    return IntPtr.Zero;
                }

            case 272:
                {
                    // Replaces the texts of the Open dialog's OK and Cancel buttons and its three
                    // labels with resource strings, using the item IDs declared as constants
                    // below.
                    IntPtr hHostWindow = NativeMethods.GetParent( hWnd );
                    NativeMethods.SetDlgItemText( hHostWindow, IDOK, Resources.Dlg_CreateButton);
                    NativeMethods.SetDlgItemText( hHostWindow, IDCANCEL, Resources.Dlg_Cancel );
                    NativeMethods.SetDlgItemText( hHostWindow, IDFilterLabel, Resources.Dlg_SaveAsType );
                    NativeMethods.SetDlgItemText( hHostWindow, IDFileNameLabel, Resources.Dlg_FileName );
                    NativeMethods.SetDlgItemText( hHostWindow, IDFilePlaceLabel, Resources.Dlg_SaveIn );
                    return IntPtr.Zero;
                }
            default:
                return IntPtr.Zero;
			}
        }
        
        private void FindAndResizePanels(IntPtr hWnd)
        {
            // Sizes are worked out in the Open dialog's client coordinates, and item
            // s_CONTENT_PANEL_ID is the panel that gets widened.
            IntPtr ptrMyParent = NativeMethods.GetParent( hWnd );     // HWND of the open dialog
            IntPtr ptrContentPanel = NativeMethods.GetDlgItem( ptrMyParent, s_CONTENT_PANEL_ID );    // HWND of the content panel
            Rectangle rectMyParent = new Rectangle( 0, 0, 0, 0 );
            Rectangle rectContentPanel = new Rectangle( 0, 0, 0, 0 );
            RECT myParentRect = new RECT();
            NativeMethods.GetClientRect( ptrMyParent, ref myParentRect );
            rectMyParent.X = myParentRect.left;
            rectMyParent.Y = myParentRect.top;
            rectMyParent.Width = myParentRect.right - myParentRect.left;
            rectMyParent.Height = myParentRect.bottom - myParentRect.top;

            if( ptrContentPanel != IntPtr.Zero )
            {
                RECT contentPanelRect = new RECT(); 
                NativeMethods.GetWindowRect( ptrContentPanel, ref contentPanelRect );
                POINT tmpPnt;
                tmpPnt.X = contentPanelRect.left;
                tmpPnt.Y = contentPanelRect.top;
                // GetWindowRect gives screen coordinates, so both corners are converted to the
                // dialog's client space.
                NativeMethods.ScreenToClient( ptrMyParent, ref tmpPnt );
                POINT contentPanelPnt;
                contentPanelPnt.X = contentPanelRect.right;
                contentPanelPnt.Y = contentPanelRect.bottom;
                NativeMethods.ScreenToClient( ptrMyParent, ref contentPanelPnt );
                rectContentPanel.X = tmpPnt.X;
                rectContentPanel.Width = contentPanelPnt.X - tmpPnt.X;
                rectContentPanel.Y = tmpPnt.Y;
                rectContentPanel.Height = contentPanelPnt.Y - tmpPnt.Y;
                int maxWidth = rectMyParent.Right - rectContentPanel.Left;
                // Example: client right 600 and panel left 10 give maxWidth 590, so the panel
                // becomes 584 wide and ends 6 pixels short of the client edge; its top and height
                // are kept.
                rectContentPanel.Width = maxWidth - 6;
                NativeMethods.MoveWindow( ptrContentPanel, 
                                          rectContentPanel.Left, 
                                          rectContentPanel.Top, 
                                          rectContentPanel.Width,
                                          rectContentPanel.Height, 
                                          true );
            }
        }

        private int HtmlHelpDisplayTopic( IntPtr hParent )
        {
            return NativeMethods.HtmlHelp( hParent, m_helpFile, HH_DISPLAY_COMMAND.HH_DISPLAY_TOPIC, 0 );
        }
        #endregion

        #region Fields;
        private string m_helpFile = string.Empty;
        /// <summary>
        /// Used by BatchFileName; the BatchAnalysisFileExt setter replaces it.
        /// </summary>
        private string m_batchAnalysisFileExt = "batch.xml";
        /// <summary>
        /// 260 characters, matching the 520-byte buffers.
        /// </summary>
        private const int s_MAX_PATH = 0x104;
        private const int s_CONTENT_PANEL_ID = 1121;
        private const int s_PANEL_GAP_FACTOR = 3;
        private const int IDOK = 1;
        private const int IDCANCEL = 2;
        /// <summary>
        /// Dialog item IDs whose texts the initialization branch of DialogHookProc replaces.
        /// </summary>
        private const int IDFilePlaceLabel = 1091;
        private const int IDFileNameLabel = 1090;
        private const int IDFilterLabel = 1089;
        private IntPtr m_fileNameBuffer;
        private IntPtr m_fileTitleBuffer;
        private OpenFileName m_openFileName;
        private IntPtr m_ipTemplate;
        private int m_helpId;
        #endregion
    }
}
