/*
 * Names the columns of the QC sample table, each value equal to its member name. QCSampleID is
 * repeated in Analyte and Action, and GroupID in QCGroup, so rows in those tables can be matched
 * to a sample through them. The private constructor keeps the class from being instantiated.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema
{
    public class QCSample
    {
        private QCSample()
        {

        }

        public static readonly string GroupID = "GroupID";
        public static readonly string QCSampleID = "QCSampleID";
        public static readonly string ShortName = "ShortName";
        public static readonly string FullName = "FullName";
        public static readonly string Suffix = "Suffix";
        public static readonly string Category = "Category";
        public static readonly string CountAsSample = "CountAsSample";
        public static readonly string ISTDFlag = "ISTDFlag";
        public static readonly string ISTDTypeID = "ISTDTypeID";
        public static readonly string ReferenceSampleID = "ReferenceSampleID";
        /// <summary>
        /// The filter and main checks each store a measured value plus a lower and an upper
        /// reference, and each reference has a paired Sign column. That gives five Filter columns
        /// after FilterCheckOn and five matching Main columns.
        /// </summary>
        public static readonly string FilterCheckOn = "FilterCheckOn";
        public static readonly string FilterMeasuredValue = "FilterMeasuredValue";
        public static readonly string FilterLowerReferenceValue = "FilterLowerReferenceValue";
        public static readonly string FilterLowerReferenceSign = "FilterLowerReferenceSign";
        public static readonly string FilterUpperReferenceValue = "FilterUpperReferenceValue";
        public static readonly string FilterUpperReferenceSign = "FilterUpperReferenceSign";
        public static readonly string MainMeasuredValue = "MainMeasuredValue";
        public static readonly string MainLowerReferenceValue = "MainLowerReferenceValue";
        public static readonly string MainLowerReferenceSign = "MainLowerReferenceSign";
        public static readonly string MainUpperReferenceValue = "MainUpperReferenceValue";
        public static readonly string MainUpperReferenceSign = "MainUpperReferenceSign";
        public static readonly string UseError2 = "UseError2";
        public static readonly string Enable2ndAOF = "Enable2ndAOF";
        public static readonly string Enable3rdAOF = "Enable3rdAOF";
        /// <summary>
        /// There is one error flag for the filter check and two for the main check, matching the
        /// single Filter error-limit pair and the Error1 and Error2 pairs named in Analyte.
        /// </summary>
        public static readonly string FilterErrorFlag = "FilterErrorFlag";
        public static readonly string MainError1Flag = "MainError1Flag";
        public static readonly string MainError2Flag = "MainError2Flag";
		public static readonly string PrepBlankSampleID = "PrepBlankSampleID";
        public static readonly string ReportTemplate = "ReportTemplate";
       
    }
}
