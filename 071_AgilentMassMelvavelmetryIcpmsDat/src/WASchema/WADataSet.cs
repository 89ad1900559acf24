namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.WASchema
{
    public class WADataSet
    {
        private WADataSet()
        {
        }

        public class Consts
        {
            private Consts() { }
            /// <summary>
            /// Table name looked up in the data set; renaming it breaks lookups of existing
            /// worklist data.
            /// </summary>
            public static readonly string WorklistTableName = "Worklist";
        }

        public class Worklist
        {
            private Worklist() { }
            /// <summary>
            /// Column names for the worklist table; they must match the schema text exactly.
            /// </summary>
            public static readonly string ListID = "ListID";
            public static readonly string Category = "Category";
            public static readonly string Enabled = "Enabled";
            public static readonly string Path = "Path";
        }
    }
}
