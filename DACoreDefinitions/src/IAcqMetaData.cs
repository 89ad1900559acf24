/*
 * Holds acquisition metadata as paired retention time and base peak mass values, set together by
 * SetData or one index at a time, and read by index or nearest retention time.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IAcqMetaData : IUnitsConverter, IConsistency
    {
        int Count {get;}
        void SetData(double [] rt, double [] bpm, int pointCount);
        void SetRT(int index, double rt);
        void SetBPM(int index, double bpMass);
        double GetRT(int index);
        double GetBPM(int index);
        double FindBPM(DataUnit currentUnit, double value);
        int GetClosestIndexAtRT(double rt);
    }
}
