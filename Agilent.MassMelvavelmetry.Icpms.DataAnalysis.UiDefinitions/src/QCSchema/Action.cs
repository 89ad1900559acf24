/*
 * Names the QC action table's columns; GroupID and QCSampleID reuse the QCSample and QCGroup
 * strings, so action rows match their sample and group.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.QCSchema
{
    public class Action
    {
        private Action()
        {

        }

        public static readonly string GroupID = "GroupID";
        public static readonly string QCSampleID = "QCSampleID";
        public static readonly string ActionID = "ActionID";
        public static readonly string Title = "Title";
        public static readonly string SelectedAction = "SelectedAction";
        public static readonly string NumberAllowed = "NumberAllowed";
    }  
}
