/*
 * Names the columns of the QC analyte table as static readonly strings, each value equal to its
 * member name. GroupID and QCSampleID repeat the strings used by QCSample, so an analyte row can
 * be tied to its QC sample through those columns.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema
{
    public class Analyte
    {
        private Analyte()
        {

        }

        public static readonly string GroupID = "GroupID";
        public static readonly string QCSampleID = "QCSampleID";
        public static readonly string AnalyteID = "AnalyteID";
        public static readonly string MZ = "MZ";
        public static readonly string TuneStep = "TuneStep";
        public static readonly string Name = "Name";
        public static readonly string QCCheck = "QCCheck";
        public static readonly string Report = "Report";
        public static readonly string SpikeAmount = "SpikeAmount";
        /// <summary>
        /// Limits come in a Filter set and a Main set. The Filter set has one error-limit pair and
        /// one expected-value pair, while the Main set has its expected-value pair plus two
        /// error-limit pairs, Error1 and Error2.
        /// </summary>
        public static readonly string FilterLowerErrorLimit = "FilterLowerErrorLimit";
        public static readonly string FilterUpperErrorLimit = "FilterUpperErrorLimit";
        public static readonly string FilterLowerExpectedValue = "FilterLowerExpectedValue";
        public static readonly string FilterUpperExpectedValue = "FilterUpperExpectedValue";
        public static readonly string MainLowerExpectedValue = "MainLowerExpectedValue";
        public static readonly string MainUpperExpectedValue = "MainUpperExpectedValue";
        public static readonly string MainLowerError1Limit = "MainLowerError1Limit";
        public static readonly string MainUpperError1Limit = "MainUpperError1Limit";
        public static readonly string MainLowerError2Limit = "MainLowerError2Limit";
        public static readonly string MainUpperError2Limit = "MainUpperError2Limit";
        public static readonly string RSDCheckMinCPS = "RSDCheckMinCPS";
    }
}
