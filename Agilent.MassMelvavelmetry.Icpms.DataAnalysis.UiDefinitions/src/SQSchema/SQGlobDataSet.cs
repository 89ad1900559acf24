namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQSchema
{
    /// <summary>
    /// The DataSet that represents the global parameter settings for semi-quantitative analysis.
    /// </summary>
    public class SQGlobDataSet
    {
        /// <summary>
        /// Private because the type only groups name constants for tables that are built elsewhere;
        /// it holds no data of its own.
        /// </summary>
        private SQGlobDataSet()
        { 
        }
        
        /// <summary>
        /// DataSet constant value
        /// </summary>
        public class Consts
        {
            private Consts()
            { }

            /// <summary>
            /// These are the table names for the semi-quant globals DataSet. The relation names
            /// below are built from them, so renaming a table renames its relation as well.
            /// </summary>
            public static readonly string SqGlobalInfoTableName = "SqGlobalInfo";
            public static readonly string ElemParamTableName = "ElemParam";
            public static readonly string OutlierParamTableName = "OutlierParam";
            /// <summary>
            /// The relation names are built from the table-name fields declared just above. Static
            /// readonly fields initialize in textual order, so the table names must stay above
            /// these two lines; moved below, they would still be null here and the relation names
            /// would come out as "FK__".
            /// </summary>
            public static readonly string RelationFKSqGlobalInfoElemParam = "FK_" + SqGlobalInfoTableName + "_" + ElemParamTableName;
            public static readonly string RelationFKSqGlobalInfoOutlierParam = "FK_" + SqGlobalInfoTableName + "_" + OutlierParamTableName;
        }

        /// <summary>
        /// SqGlobalInfo DataTable simply typed class
        /// </summary>
        public class SqGlobalInfo
        { 
            /// <summary>
            /// Private so this class only carries the column names of the SqGlobalInfo table.
            /// GlobalInfoID is the key that ElemParam and OutlierParam rows refer back to.
            /// </summary>
            private SqGlobalInfo()
            {}
            /// <summary>
            /// Globals ID field name.
            /// </summary>
            public static readonly string GlobalInfoID = "GlobalInfoID";
            /// <summary>
            /// Globals title field name.
            /// </summary>
            public static readonly string Title = "Title";
            /// <summary>
            /// Minimum peak height field name.
            /// </summary>
            public static readonly string MinimumPeak = "MinimumPeak";
            /// <summary>
            /// Reported CPS/Concentration replacement value field name.
            /// </summary>
            public static readonly string ConcUnit = "ConcUnit";
        }
        
        /// <summary>
        /// ElemParam DataTable simply typed class
        /// </summary>
        public class ElemParam
        { 
            /// <summary>
            /// Private so this class only carries column names. GlobalInfoID here must keep the
            /// same spelling as in SqGlobalInfo, because the FK relation joins on it.
            /// </summary>
            private ElemParam()
            {}
            /// <summary>
            /// Global ID field name.
            /// </summary>
            public static readonly string GlobalInfoID = "GlobalInfoID";
            /// <summary>
            /// Element parameters ID field name.
            /// </summary>
            public static readonly string ElemParamID = "ElemParamID";
            /// <summary>
            /// Atomic number field name.
            /// </summary>
            public static readonly string AtomicNumber = "AtomicNumber";
            /// <summary>
            /// Base mass field name.
            /// </summary>
            public static readonly string BaseMass = "BaseMass";
            /// <summary>
            /// Semi-quant factor field name.
            /// </summary>
            public static readonly string SemiqFactor = "SemiqFactor";
            /// <summary>
            /// Reported mass field name.
            /// </summary>
            public static readonly string ReportedMass = "ReportedMass";
        }

        /// <summary>
        /// OutlierParam DataTable simply typed class
        /// </summary>
        public class OutlierParam
        {
            /// <summary>
            /// Private so this class only carries column names. As with ElemParam, GlobalInfoID
            /// must match the SqGlobalInfo column so that the FK relation can join them.
            /// </summary>
            private OutlierParam()
            { 
            }
            /// <summary>
            /// Global ID field name.
            /// </summary>
            public static readonly string GlobalInfoID = "GlobalInfoID";
            /// <summary>
            /// Outlier parameters ID field name.
            /// </summary>
            public static readonly string OutlierParamID = "OutlierParamID";
            /// <summary>
            /// Outlier flag field name.
            /// </summary>
            public static readonly string OutlierFlag = "OutlierFlag";
            /// <summary>
            /// Reference type field name.
            /// </summary>
            public static readonly string ReferenceType = "ReferenceType";
            /// <summary>
            /// Allowance field name.
            /// </summary>
            public static readonly string Allowance = "Allowance";
            /// <summary>
            /// Rejected mass field name.
            /// </summary>
            public static readonly string RejectedMass = "RejectedMass";
        }
    }
}
