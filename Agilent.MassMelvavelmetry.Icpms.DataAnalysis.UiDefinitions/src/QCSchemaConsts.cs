namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class QCSchemaConsts
    {
        private QCSchemaConsts()
        {

        }

        /// <summary>
        /// Table names of the QC schema; the QCSchema classes hold the column names for each.
        /// </summary>
        public static readonly string QCGroupTableName = "QCGroup";
        public static readonly string QCSampleTableName = "QCSample";
        public static readonly string AnalyteTableName = "Analyte";
        public static readonly string ActionTableName = "Action";

        //group and sampletype relation
        public static readonly string RelationFKQCGroupQCType = "FK_QCGroup_QCType";

        // sample type and ISTDFlag relation
        public static readonly string RelationISTDTypeQCType = "ISTDType_QCType";

        //sample and analyte relation
        public static readonly string RelationFKQCSampleAnalyte = "FK_QCSample_Analyte";

        // sample and action relation name
        public static readonly string RelationFKQCSampleAction ="FK_QCSample_Action";
        
        // sample type and ISTDFlag relation , sample and analyte
        public static readonly string RelationISTDTypeQCTypeFKQCSampleAnalyte = string.Concat(RelationISTDTypeQCType, '_', RelationFKQCSampleAnalyte);        
    }
}
