// Stands in for Microsoft.Office.Interop.Excel.Application, the Excel application object of the
// Excel primary interop assembly, and ApplicationClass, the class that starts Excel to drive it.
// The application object can be created, so the callers' Excel check (ExcelExistChecker) finds
// Excel present and the helpers that only need it present go on and write their own files.
// Excel itself does not run here: creating ApplicationClass, which the callers do to open a file
// in Excel, fill it and show it, fails as it does where Excel's automation server cannot be
// started. (A created object would be no COM object, which Mono's Marshal.ReleaseComObject
// refuses in each caller's cleanup, on a worker thread for the open-export helper.)
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; private set; }
        public object ActiveSheet { get; private set; }
        public Window ActiveWindow { get; private set; }
        public AddIns AddIns { get; private set; }
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }

        /// <summary>Ends Excel; no Excel runs here, so nothing is left to end.</summary>
        public void Quit() { }
    }

    /// <summary>The class that starts Excel; Excel cannot be started here.</summary>
    public class ApplicationClass : Application
    {
        private const int ServerExecutionFailed = unchecked((int)0x80080005);

        public ApplicationClass()
        {
            throw new COMException("Excel cannot be started on this machine.", ServerExecutionFailed);
        }
    }
}
