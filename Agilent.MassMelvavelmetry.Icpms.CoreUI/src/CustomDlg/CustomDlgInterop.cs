using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.Icpms.CustomDlg
{
    /// <summary>
    /// Flags of the Win32 OPENFILENAME structure used by the hooked file dialogs.
    /// </summary>
    [Flags]
    public enum OpenFileNameFlag
    {
        OFN_HIDEREADONLY = 0x00000004,
        OFN_SHOWHELP = 0x00000010,
        OFN_ENABLEHOOK = 0x00000020,
        OFN_ENABLETEMPLATEHANDLE = 0x00000080,
        OFN_EXPLORER = 0x00080000,
        OFN_ENABLESIZING = 0x00800000
    }

    /// <summary>
    /// HtmlHelp commands.
    /// </summary>
    public enum HH_DISPLAY_COMMAND
    {
        HH_DISPLAY_TOPIC = 0
    }

    /// <summary>
    /// Hook procedure of an Explorer-style file dialog.
    /// </summary>
    public delegate IntPtr OfnHookProc(IntPtr hWnd, ushort msg, int wParam, int lParam);

    /// <summary>
    /// Win32 OPENFILENAME (Unicode); strings are passed as unmanaged buffers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct OpenFileName
    {
        public int lStructSize;
        public IntPtr hwndOwner;
        public IntPtr hInstance;
        public IntPtr lpstrFilter;
        public IntPtr lpstrCustomFilter;
        public int nMaxCustFilter;
        public int nFilterIndex;
        public IntPtr lpstrFile;
        public int nMaxFile;
        public IntPtr lpstrFileTitle;
        public int nMaxFileTitle;
        public IntPtr lpstrInitialDir;
        public IntPtr lpstrTitle;
        public int Flags;
        public short nFileOffset;
        public short nFileExtension;
        public IntPtr lpstrDefExt;
        public IntPtr lCustData;
        public OfnHookProc lpfnHook;
        public IntPtr lpTemplateName;
        public IntPtr pvReserved;
        public int dwReserved;
        public int FlagsEx;
    }

    /// <summary>
    /// Win32 NMHDR; only the low 16 bits of the notification code are read.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NMHDR
    {
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public ushort code;
    }

    /// <summary>
    /// Win32 OFNOTIFY, the lParam of a file dialog's WM_NOTIFY.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct OfNotify
    {
        public NMHDR hdr;
        public IntPtr lpOFN;
        public IntPtr pszFile;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// In-memory DLGTEMPLATE of the empty child dialog the file dialog hosts (no controls); the
    /// trailing zeros are the empty menu, class and title.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public class DlgTemplate
    {
        private const int WS_CHILD = 0x40000000;
        private const int WS_VISIBLE = 0x10000000;
        private const int WS_CLIPSIBLINGS = 0x04000000;
        private const int DS_3DLOOK = 0x0004;
        private const int DS_CONTROL = 0x0400;

        public int style = WS_CHILD | WS_VISIBLE | WS_CLIPSIBLINGS | DS_3DLOOK | DS_CONTROL;
        public int dwExtendedStyle;
        public short cdit;
        public short x;
        public short y;
        public short cx;
        public short cy;
        public short menu;
        public short windowClass;
        public short title;
    }
}
