// Stands in for Microsoft.Office.Interop.Excel.Application, the Excel application object of the
// Excel primary interop assembly. Excel does not run on this machine: creating the object fails as
// the interop does where Excel is not installed (class not registered), so the callers' Excel check
// (ExcelExistChecker) reports Excel as missing.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private const int ClassNotRegistered = unchecked((int)0x80040154);

        public Application()
        {
            throw new COMException("Excel is not installed.", ClassNotRegistered);
        }
    }
}
