/*
 * Holds a low and a high response for each qualifier ion, QDBMS.QUANT_NUM_QUALIFIER_IONS entries
 * each, starting at zero.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    public class QUANT_QRATIO_INFO
    {
        public double[] loResponse;
        public double[] hiResponse;
        public QUANT_QRATIO_INFO()
        {
            loResponse = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
            hiResponse = new double[QDBMS.QUANT_NUM_QUALIFIER_IONS];
        }
    }
}
