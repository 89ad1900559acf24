// Stands in for Microsoft.Office.Interop.Excel.Application, the Excel application object of the
// Excel primary interop assembly. Excel does not run on this machine: creating the object fails as
// the interop does where Excel is not installed (class not registered), so the callers' Excel check
// (ExcelExistChecker) reports Excel as missing. The members that the callers reach through an
// application object are declared so that their code builds; no instance is ever made.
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

        public Workbooks Workbooks { get; private set; }
        public object ActiveSheet { get; private set; }
        public Window ActiveWindow { get; private set; }
        public AddIns AddIns { get; private set; }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
    }

    /// <summary>The creatable application class; it fails as Application does.</summary>
    public class ApplicationClass : Application
    {
    }
}
