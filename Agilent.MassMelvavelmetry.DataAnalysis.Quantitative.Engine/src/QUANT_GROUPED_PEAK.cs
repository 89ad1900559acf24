/*
 * Plain record of a peak group: shared retention time, signal, member count, component index and
 * class.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   public class QUANT_GROUPED_PEAK
    {
       public uint unique_rt;
       public MassSpectralSignal signal;
       public ushort num_peaks;
       public ushort component_index;
       public short group_class;
    }
}
