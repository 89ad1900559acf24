/*
 * Converts values from one data unit to another for doubles, ints and longs, singly or in arrays,
 * and for ranges and range collections. The void overloads return nothing, so their result can
 * only appear in the array, range or collection passed in. Interpolate serves non-linear unit
 * scales.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IUnitsConverter
    {
        double Convert(DataUnit oldUnit, DataUnit newUnit, double value);
        void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values);

        int Convert(DataUnit oldUnit, DataUnit newUnit, int value);
        void Convert(DataUnit oldUnit, DataUnit newUnit, int[] values);

        long Convert(DataUnit oldUnit, DataUnit newUnit, long value);
        void Convert(DataUnit oldUnit, DataUnit newUnit, long[] values);

        void Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange);
        void Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection);

        // For interpolation when on a non-linear unit scale.
        double Interpolate(DataUnit oldUnit, DataUnit newUnit, double value);
        void Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values);
        void Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue);

    }

}
