/*
 * Groups outlier keys by analysis type in the nested FullQuant and SemiQuant classes, each string
 * equal to its member name. Private constructors on the outer and nested classes keep every one of
 * them from being instantiated.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class OutlierKeys
    {
        private OutlierKeys() { }

        public class FullQuant
        {
            public const string CurveFitR = "CurveFitR";
            public const string IstdRecoveryPercent = "IstdRecoveryPercent";
            public const string QCLevel = "QCLevel";
            public const string CountRSD = "CountRSD";
            public const string BlankConcCheck = "BlankConcCheck";
			public const string CalibConc = "CalibConc";
            /// <summary>
            /// Three numbered QC-level keys exist alongside the unnumbered QCLevel, each a distinct
            /// string, so a lookup must use the exact one.
            /// </summary>
            public const string QCLevel1 = "QCLevel1";
            public const string QCLevel2 = "QCLevel2";
            public const string QCLevel3 = "QCLevel3";

            private FullQuant() { }
        }

        public class SemiQuant
        {
            public const string BKG = "BKG";
            public const string ARGIDE = "ARGIDE";
            public const string OXIDE = "OXIDE";
            public const string DCHARGE = "DCHARGE";
            public const string DIMER = "DIMER";
            public const string HYDRIDE = "HYDRIDE";
            public const string ISOTOPE = "ISOTOPE";

            private SemiQuant() { }
        }

    }
}
