/*
 * Shared UI constants: the resource base name for display-text attributes, the product title, and
 * Excel identifiers.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using IcpmsProperties = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    public class UiDefinitions
    {
        internal const string ResourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources";
        /// <summary>
        /// Read from the resources once, during static initialization, not on each access.
        /// </summary>
        public static readonly string MetisProductName = IcpmsProperties.Resources.Product_Title;
        public const string ExcelProgID = "Excel.Application";
        public const string ExcelProcessName = "excel";
        private UiDefinitions() { }
    }
}
