// Stands in for the workbook, sheet, range and window interfaces of the Excel primary interop
// assembly, with the members that this suite's Excel callers use. They are interfaces, as in the
// interop assembly; only a running Excel provides them, and none runs here (see Application).
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public interface Workbooks
    {
        _Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }
        void Save();
    }

    public interface Sheets
    {
        object this[object Index] { get; }
        object Add(object Before, object After, object Count, object Type);
    }

    public interface _Worksheet
    {
        string Name { get; set; }
        PageSetup PageSetup { get; }
        Range Cells { get; }
        Range UsedRange { get; }
        Range get_Range(object Cell1, object Cell2);
        void Delete();
    }

    public interface Worksheet : _Worksheet
    {
    }

    public interface Range : IEnumerable
    {
        object this[object RowIndex, object ColumnIndex] { get; set; }
        Range Cells { get; }
        Range EntireColumn { get; }
        Font Font { get; }
        object HorizontalAlignment { get; set; }
        object NumberFormatLocal { get; set; }
        object Value2 { get; set; }
        object Merge(object Across);
        object AutoFit();
        object Copy(object Destination);
        object PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation, object SkipBlanks, object Transpose);
    }

    public interface Font
    {
        object Bold { get; set; }
    }

    public interface PageSetup
    {
        string CenterHeader { get; set; }
        string CenterFooter { get; set; }
        string RightFooter { get; set; }
        object Zoom { get; set; }
        object FitToPagesWide { get; set; }
    }

    public interface Window
    {
        int SplitColumn { get; set; }
        int SplitRow { get; set; }
        bool FreezePanes { get; set; }
    }

    public interface AddIns : IEnumerable
    {
    }

    public interface AddIn
    {
        string FullName { get; }
        bool Installed { get; set; }
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignLeft = -4131,
        xlHAlignRight = -4152,
    }

    public enum XlPasteType
    {
        xlPasteValues = -4163,
    }

    public enum XlPasteSpecialOperation
    {
        xlPasteSpecialOperationNone = -4142,
    }

    public enum XlSheetType
    {
        xlWorksheet = -4167,
    }

    public enum XlTextParsingType
    {
        xlDelimited = 1,
    }

    public enum XlTextQualifier
    {
        xlTextQualifierSingleQuote = 2,
    }
}
