using System.Collections;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Per-calibration values held in the Hashtable passed to CpsDictAdd.
    /// </summary>
    public class CalInfo
    {
        public double CalY;
        public System.Collections.ArrayList CalYRep;
        public double SD;
        public double Conc;
        public double RawCalY;
        public double ISTDResp;
        public string DetMode;
        public string DataFileName;      

        /// <summary>
        /// This holds the current chromLevelRF value for the calibration.
        /// </summary>
        public double chromLevelRF;
    }
}
