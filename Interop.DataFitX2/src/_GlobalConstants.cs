/*
 * Declares a COM dual interface whose parameterless methods return the component's version numbers
 * and identifying strings; the strings arrive as BSTRs converted to managed strings, and member
 * order fixes the vtable layout.
 */
using System;
using System.Runtime.InteropServices;

namespace DataFitX2
{
    [ComImport]
    [TypeLibType(4304)]
    [Guid("B852F8A4-E5C4-4636-8970-45D659576DDF")]
    public interface _GlobalConstants
    {
        [DispId(0X60010000)]
        int dfxMajorVersion();

        [DispId(0X60010001)]
        int dfxMinorVersion();

        [DispId(0X60010002)]
        int dfxRevision();

        [DispId(0X60010003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string dfxDeveloper();

        [DispId(0X60010004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string dfxURL();

        [DispId(0X60010005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string dfxCopyright();
    }
}
