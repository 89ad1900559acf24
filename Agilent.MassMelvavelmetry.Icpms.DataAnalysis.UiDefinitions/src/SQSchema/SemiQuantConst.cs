namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema
{
    /// <summary>
    /// Constants
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Private because the class only supplies names and is never created.
        /// </summary>
        private Consts()
        { }
        /// <summary>
        /// These are the table names for the semi-quant method tables. Any code that creates or
        /// looks up those tables by name depends on these exact strings.
        /// </summary>
        public static readonly string SQMethodGlobalTableName = "SQMethodGlobal";
        public static readonly string SQElementInfoTable = "SQElementInfo";
        public static readonly string SQISTDGlobalTable = "SQISTDGlobal";
        public static readonly string SQISTDInfoTable = "SQISTDInfo";
        /// <summary>
        /// Built from the two table names above it, so it only yields "FK_SQISTDGlobal_SQISTDInfo"
        /// while those fields stay declared first. Static readonly fields initialize in textual
        /// order, and moving them below would leave them null at this point.
        /// </summary>
        public static readonly string RelationFkSQISTDGlobalSQISTDInfo = "FK_"+SQISTDGlobalTable+"_"+SQISTDInfoTable;

    }
    /// <summary>
    /// SQMethodGlobal DataTable simply typed class
    /// </summary>
    public class SQMethodGlobal
    {
        /// <summary>
        /// Private so this class only carries the column names of the SQMethodGlobal table.
        /// </summary>
        private SQMethodGlobal()
        { }
        /// <summary>
        /// Tune step field name.
        /// </summary>
        public static readonly string SQTuneStep = "SQTuneStep";
        /// <summary>
        /// Detection limit Concentration field name.
        /// </summary>
        public static readonly string Data = "Data";
        /// <summary>
        /// Advanced flag field name.
        /// </summary>
        public static readonly string AdvancedFlag = "AdvancedFlag";
    }
    /// <summary>
    /// SQElementInfo DataTable simply typed class
    /// </summary>
    public class SQElementInfo
    {
        /// <summary>
        /// Private so this class only carries column names. SQElementName and SQAtomicNumber are
        /// spelled the same as the TargetCompound fields of the same name.
        /// </summary>
        private SQElementInfo()
        { }
        /// <summary>
        /// Element name field name.
        /// </summary>
        public const string SQElementName = "SQElementName";
        /// <summary>
        /// Factor value field name.
        /// </summary>
        public const string SQFactorConcentration = "SQFactorConcentration";
        /// <summary>
        /// Factor unit field name.
        /// </summary>
        public const string SQFactorUnit = "SQFactorUnit";
        /// <summary>
        /// AtomicNumber field name.
        /// </summary>
        public const string SQAtomicNumber = "SQAtomicNumber";
    }
}
