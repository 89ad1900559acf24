/*
 * Names the QC group table's columns; GroupID is the same string that QCSample, Analyte and Action
 * use.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema
{
    public class QCGroup
    {
        private QCGroup()
        {

        }

        public static readonly string GroupID = "GroupID";
        public static readonly string GroupName = "GroupName";
        public static readonly string Title = "Title";
        public static readonly string Comment = "Comment";
        
    }
}
