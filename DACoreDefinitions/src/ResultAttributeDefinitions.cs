/*
 * Holds a struct that pairs a result attribute with its display string, and a static key string
 * for print setup.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class ResultAttributeDefinitions
    {
        public struct ResultAttributeInfo
        {
            public ResultAttribute attributeName;
            public string displayString;
            /// <summary>
            /// Sets both public fields; a default-constructed struct instead has a null display
            /// string.
            /// </summary>
            public ResultAttributeInfo(ResultAttribute attributeName, string displayString)
            {
                this.attributeName = attributeName;
                this.displayString = displayString;
            }
        }
        public static string DATxPrinterSetup = "PrintSetup";

    }
}
