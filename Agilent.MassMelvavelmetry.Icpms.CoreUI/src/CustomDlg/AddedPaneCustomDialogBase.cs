/*
 * Shows the Windows Open File dialog through GetOpenFileName, with a hook procedure and an empty
 * in-memory template, and docks a caller-supplied WinForms control beside the dialog's file list.
 * The constructor allocates two zeroed 520-byte unmanaged buffers and fills the OpenFileName
 * structure. Show or ShowDialog then blocks in GetOpenFileName while DialogHookProc handles the
 * dialog's messages. The hook reparents the control on WM_INITDIALOG and resizes the file list and
 * the control on size and notify messages. On selection change or OK it copies the current path
 * into the shared file-name buffer that SelectedPath reads, and Dispose frees the buffers and the
 * template.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Agilent.MassMelvavelmetry.Icpms.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.CustomDlg
{
    public class AddedPaneCustomDialogBase:IDisposable
    {
        #region Public Members;
        /// <summary>
        /// Receives the full path read from the dialog each time the selection changes.
        /// </summary>
        public delegate void SelectionChangedHandler( string path );
        public event SelectionChangedHandler SelectionChanged;

        public AddedPaneCustomDialogBase( string defaultExtension, 
                                          string fileName, 
                                          string filter, 
                                          Control userControl )
        {
            // 520 bytes hold MAX_PATH (260) UTF-16 characters, the count given to nMaxFile and
            // nMaxFileTitle.
            m_fileNameBuffer = Marshal.AllocCoTaskMem( 520 );
            m_fileTitleBuffer = Marshal.AllocCoTaskMem( 520 );
            byte[] fileNameByte = new byte[522];
			for( int i = 0; i < 522; i++ )
            {
                fileNameByte[i] = 0;
            }
            // Zero-filling both buffers means the name copied in below needs no terminator of its
            // own, and an empty fileName leaves an empty string.
            Marshal.Copy( fileNameByte, 0, m_fileNameBuffer, 520 );
            Marshal.Copy( fileNameByte, 0, m_fileTitleBuffer, 520 );
            m_ipTemplate = BuildDialogTemplate();
			m_openFileName.lStructSize = Marshal.SizeOf( m_openFileName );
            m_openFileName.lpstrFile = m_fileNameBuffer;
            m_openFileName.nMaxFile = MAX_PATH;
			m_openFileName.lpstrDefExt = Marshal.StringToCoTaskMemUni( defaultExtension );
            m_openFileName.lpstrFileTitle = m_fileTitleBuffer;
            m_openFileName.nMaxFileTitle = MAX_PATH;
			m_openFileName.lpstrFilter = Marshal.StringToCoTaskMemUni( filter );
			// OFN_EXPLORER with OFN_ENABLEHOOK makes Windows call DialogHookProc for a child
			// dialog built from the template; OFN_ENABLETEMPLATEHANDLE makes it read hInstance as
			// that template's memory rather than as a module.
			m_openFileName.Flags = (int)(OpenFileNameFlag.OFN_EXPLORER | 
										OpenFileNameFlag.OFN_ENABLEHOOK | 
										OpenFileNameFlag.OFN_ENABLETEMPLATEHANDLE |  
										OpenFileNameFlag.OFN_HIDEREADONLY |
										OpenFileNameFlag.OFN_ENABLESIZING);
			m_openFileName.hInstance = m_ipTemplate;
			// The delegate lives in m_openFileName, so it stays referenced by this object while
			// the native dialog calls it.
			m_openFileName.lpfnHook = new OfnHookProc( DialogHookProc );
			UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
			byte[] fileNameBytes = unicodeEncoding.GetBytes( fileName );
            // Example: "a.txt" encodes to 10 bytes here; bytes 10 and beyond stay zero, ending the
            // string for the dialog and for SelectedPath.
            Marshal.Copy( fileNameBytes, 0, m_fileNameBuffer, fileNameBytes.Length );
            _userControl = userControl;
        }

        ~AddedPaneCustomDialogBase()
        {
            Dispose( false );
        }

        public void Dispose() 
        {
            Dispose(true);
        }

        /// <summary>
        /// The unmanaged buffers are freed on both the Dispose and finalizer paths; only the
        /// explicit path suppresses finalization.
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
        /// Blocks until the dialog closes and returns true when the user confirmed a file; the
        /// owner is whatever hwndOwner already holds, zero unless ShowDialog set it.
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
                m_openFileName.lpstrInitialDir = Marshal.StringToCoTaskMemUni( value );
            }
        }

        public string Title
        {
            set
            {
                m_openFileName.lpstrTitle = Marshal.StringToCoTaskMemUni( value );
            }
        }

        public string HelpFile
        {
            set
            {
                // OFN_SHOWHELP adds the Help button, whose CDN_HELP notification opens this file
                // in DialogHookProc.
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

        public string SelectedPath
        {
            get
            {
                // Reads up to the first zero character, so after a selection change it returns the
                // latest path the hook wrote, not only a confirmed one.
                return Marshal.PtrToStringUni( m_fileNameBuffer );
            }
        }

        public int FilterIndex
        {
            get
            {
                return m_openFileName.nFilterIndex;
            }
        }

        #endregion

        #region Private Members
        /// <summary>
        /// Copies a default DlgTemplate into CoTaskMem; the pointer becomes hInstance and is freed
        /// in Dispose.
        /// </summary>
        private IntPtr BuildDialogTemplate()
        {
            DlgTemplate dlgTemplate = new DlgTemplate();
            IntPtr ipTemplate = Marshal.AllocCoTaskMem( Marshal.SizeOf( dlgTemplate ) );
            Marshal.StructureToPtr( dlgTemplate, ipTemplate, true );
            return ipTemplate;
        }

        /// <summary>
        /// Windows calls this for each message to the hook's child dialog, whose parent from
        /// GetParent is the real Open dialog. Returning zero in every case leaves the common
        /// dialog's default handling in place.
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
            const int WM_INITDIALOG = 0x0110;
            const int WM_SIZE = 0x0005;
            const int WM_NOTIFY = 0x004E;
            const int CDN_FILEOK = 0xFDA2;
            const int CDN_SELCHANGE = 0xFDA6;
            const int CDN_HELP = 0xFDA3;
            const int CDM_GETFILEPATH = 1125;

            switch ( msg )
            {
            case WM_INITDIALOG:
                // The user control becomes a child of the Open dialog itself so it can sit next to
                // the file list, and the OK and Cancel captions come from resources.
                IntPtr hHostWindow = NativeMethods.GetParent( hWnd );
                NativeMethods.SetParent( _userControl.Handle, hHostWindow );
                NativeMethods.SetDlgItemText( hHostWindow, ID_OK, Resources.Dlg_OK );
                NativeMethods.SetDlgItemText( hHostWindow, ID_CANCEL, Resources.Dlg_Cancel );
                return IntPtr.Zero;

            case WM_SIZE:
                FindAndResizePanels( hWnd );
                return IntPtr.Zero;

            case WM_NOTIFY:
                // Until FindAndResizePanels has found the content panel once, every notification
                // retries the layout; after that, only WM_SIZE and selection changes do.
                if( !m_onceChildControlPass )
                {
                    FindAndResizePanels( hWnd );
                }
                // lParam points to an OfNotify whose header code tells which CDN_ notification
                // arrived.
                IntPtr ptrNMHdr = new IntPtr( lParam );
                OfNotify ofn = (OfNotify)Marshal.PtrToStructure( ptrNMHdr, typeof( OfNotify ) );
                ushort usNotifyCode = ofn.hdr.code;
                if( usNotifyCode == CDN_SELCHANGE )
                {
                    FindAndResizePanels( hWnd );
                    IntPtr hParent = NativeMethods.GetParent( hWnd );
                    StringBuilder filePath = new StringBuilder( MAX_PATH );
                    // CDM_GETFILEPATH asks the Open dialog for the current path, up to MAX_PATH
                    // characters, into filePath.
                    NativeMethods.SendMessage( hParent, CDM_GETFILEPATH, MAX_PATH, filePath );
                    string unsIndirName = filePath.ToString();
                    UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                    // The appended "\0" ends the new path in the buffer, so a shorter path does
                    // not run into the tail of an earlier, longer one.
                    byte[] fileNameBytes = unicodeEncoding.GetBytes( unsIndirName + "\0" );
                    Marshal.Copy( fileNameBytes, 0, m_fileNameBuffer, fileNameBytes.Length );
                    if ( SelectionChanged != null )
                    {
                        // Subscribers get the path after it is already in the buffer, so
                        // SelectedPath agrees with the argument.
                        SelectionChanged( unsIndirName );
                    }
                }
                else if( usNotifyCode == CDN_FILEOK )
                {
                    IntPtr hParent = NativeMethods.GetParent( hWnd );
                    StringBuilder filePath = new StringBuilder( MAX_PATH );
                    NativeMethods.SendMessage( hParent, CDM_GETFILEPATH, MAX_PATH, filePath );
                    string unsIndirName = filePath.ToString();
                    UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
                    byte[] fileNameBytes = unicodeEncoding.GetBytes( unsIndirName + "\0" );
                    // On OK the confirmed path overwrites the buffer before the dialog closes, so
                    // SelectedPath reports it after Show returns.
                    Marshal.Copy( fileNameBytes, 0, m_fileNameBuffer, fileNameBytes.Length );
                }
                else if( usNotifyCode == CDN_HELP )
                {
                    // Opens m_helpFile, empty unless HelpFile was set, in HTML Help with the Open
                    // dialog as parent.
                    HtmlHelpDisplayTopic( NativeMethods.GetParent( hWnd ) );
                }
                return IntPtr.Zero;

            default:
                return IntPtr.Zero;
			}
        }

        private void FindAndResizePanels(IntPtr hWnd)
        {
            // All sizes are worked out in the Open dialog's client coordinates, and item
            // CONTENT_PANEL_ID is the panel that gets narrowed.
            IntPtr ptrMyParent = NativeMethods.GetParent( hWnd );     // HWND of the open dialog
            IntPtr ptrContentPanel = NativeMethods.GetDlgItem( ptrMyParent, CONTENT_PANEL_ID );    // HWND of the content panel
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
                // Marks that the panel was found, which stops the per-notification retries in
                // DialogHookProc.
                m_onceChildControlPass = true;
                RECT contentPanelRect = new RECT(); 
                NativeMethods.GetWindowRect( ptrContentPanel, ref contentPanelRect );
                POINT tmpPnt;
                tmpPnt.X = contentPanelRect.left;
                tmpPnt.Y = contentPanelRect.top;
                // GetWindowRect gives screen coordinates, so both corners are converted to the
                // dialog's client space before width and height are taken.
                NativeMethods.ScreenToClient( ptrMyParent, ref tmpPnt );
                POINT contentPanelPnt;
                contentPanelPnt.X = contentPanelRect.right;
                contentPanelPnt.Y = contentPanelRect.bottom;
                NativeMethods.ScreenToClient( ptrMyParent, ref contentPanelPnt );
                rectContentPanel.X = tmpPnt.X;
                rectContentPanel.Width = contentPanelPnt.X - tmpPnt.X;
                rectContentPanel.Y = tmpPnt.Y;
                rectContentPanel.Height = contentPanelPnt.Y - tmpPnt.Y;
                const int GAP_OF_PANELS = 3;
                int maxWidth = rectMyParent.Right - rectContentPanel.Left;
                // Example: client right 600 and panel left 10 give maxWidth 590, so the panel
                // becomes 590*2/3 + 3 = 393 + 3 = 396 wide and ends at x 406.
                rectContentPanel.Width = maxWidth * 2 / 3 + GAP_OF_PANELS;
                NativeMethods.MoveWindow( ptrContentPanel, rectContentPanel.Left, rectContentPanel.Top, 
                                                rectContentPanel.Width,
                                                rectContentPanel.Height, true );
            }
            // The user control starts 6 pixels right of the panel and ends 3 pixels short of the
            // client edge, at the panel's top and height; with the numbers above it gets x 412 and
            // width 600 - 406 - 9 = 185.
            Rectangle rectUserControl = new Rectangle( rectContentPanel.Right + PANEL_GAP_FACTOR * 2,
                                                       rectContentPanel.Top,
                                                       (rectMyParent.Right - rectContentPanel.Right - PANEL_GAP_FACTOR * 3),
                                                       (rectContentPanel.Bottom - rectContentPanel.Top) );
            NativeMethods.MoveWindow( _userControl.Handle, rectUserControl.X, rectUserControl.Y,
                                            rectUserControl.Width, rectUserControl.Height, true );
        }

        private int HtmlHelpDisplayTopic( IntPtr hParent )
        {
            return NativeMethods.HtmlHelp( hParent, m_helpFile, HH_DISPLAY_COMMAND.HH_DISPLAY_TOPIC, 0 );
        }
        #endregion

        #region Fields;
        private string m_helpFile = string.Empty;
        /// <summary>
        /// 260 characters, matching the 520-byte buffers.
        /// </summary>
        private const int MAX_PATH = 0x104;
        private const int CONTENT_PANEL_ID = 1121;
        private const int ID_OK = 1;
        private const int ID_CANCEL = 2;
        private IntPtr m_fileNameBuffer;
        private IntPtr m_fileTitleBuffer;
        private OpenFileName m_openFileName;
        private System.Windows.Forms.Control _userControl;
        private IntPtr m_ipTemplate;
        private int m_helpId;
        /// <summary>
        /// Becomes true the first time FindAndResizePanels finds the content panel.
        /// </summary>
        private bool m_onceChildControlPass = false;
        private const int PANEL_GAP_FACTOR = 3;
        #endregion
    }
}
