/*
 * Plain record of auxiliary reporting data for one compound entry, with fixed-size arrays.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    internal sealed class QUANT_AUX_REPORTING_INFO
    {
        internal string cpndType = "";
        internal int entryNo;
        internal string casNo = "";
        internal string msDBname = "";
        internal double[] auxRep;
        internal string[] userDefString;

        public QUANT_AUX_REPORTING_INFO()
        {
            // Sizes are fixed here: 18 doubles start at 0, and 3 strings start at null.
            auxRep = new double[18];
            userDefString = new string[3];
        }
    }
}
