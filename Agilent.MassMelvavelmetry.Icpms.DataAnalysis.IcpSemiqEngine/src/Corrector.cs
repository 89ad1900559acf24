/*
 * Turns a list of standard elements, each holding an atomic number and a ratio, into one
 * correction coefficient per element, indexed by atomic number minus 1. ComputeCoefficient starts
 * from all-1 defaults. Elements below the first standard take its ratio, and elements above the
 * last standard take the last ratio. Elements between two neighbouring standards take a value from
 * the straight line that GetAB fits through that pair. GetCps separately sums, and in spectrum
 * mode averages, the SQCPS of compound rows that match a mass and a tune step.
 */
using System;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
//======================================================
    internal abstract class Corrector
    {
        /// <summary>
        /// Builds an array of MaxAtomicNumber slots, each set to 1. Slot i belongs to atomic number
        /// i+1, and a value of 1 is a correction that leaves the factor unchanged.
        /// </summary>
        internal double[] GetDefaultCoefficient()
        {
            double[] defaultCoef = new double[ConstNumber.MaxAtomicNumber];
            for (int i = 0; i < defaultCoef.Length; i++)
            {
                defaultCoef[i] = 1;
            }
            return defaultCoef;
        }
        //----------------------
        internal double[] ComputeCoefficient(SqStdElement[] stdArray)
        {
            // Null or empty input returns the all-1 defaults. The loops below expect the entries
            // in ascending atomic number. An entry that is not above the current position fills no
            // slots. Example: standards Z=10 ratio 1.2 and Z=20 ratio 0.8 give Z 1–9 = 1.2, Z
            // 10–19 on the line between them, and Z 20 to the maximum = 0.8.
            double[] coefArray = GetDefaultCoefficient();
            if (stdArray == null || stdArray.Length < 1)
            {
                return coefArray;
            }
            int currAtomic;
            int currSqStdIdx = 0;
            // Every element below the first standard copies that standard's ratio. currAtomic ends
            // at the first standard's atomic number and carries on into the next loops.
            for (currAtomic = TableConst.H_AtomicNumber; currAtomic < stdArray[currSqStdIdx].atomicNumber; currAtomic++)
            {
                coefArray[currAtomic - 1] = stdArray[0].ratio;
            }
            currSqStdIdx++;
            if (currSqStdIdx < stdArray.Length)
            {
                double coefA, coefB;
                for (; currSqStdIdx < stdArray.Length; currSqStdIdx++)
                {
                    coefA = 0;
                    coefB = 0;
                    // For the segment that ends at entry currSqStdIdx, the slope and intercept
                    // pass through that entry and the one before it. In the example, A =
                    // (0.8-1.2)/(20-10) = -0.04 and B = 1.2+0.4 = 1.6, so Z=15 gets 1.0.
                    GetAB(stdArray, currSqStdIdx, out coefA, out coefB);
                    for (; currAtomic < stdArray[currSqStdIdx].atomicNumber; currAtomic++)
                    {
                        coefArray[currAtomic - 1] = coefA * currAtomic + coefB;
                    }
                }
            }
            // The last standard's own atomic number, and every element above it up to
            // MaxAtomicNumber, take the last standard's ratio. With a single standard, this loop
            // and the first loop fill the whole array.
            for (; currAtomic <= ConstNumber.MaxAtomicNumber; currAtomic++)
            {
                coefArray[currAtomic - 1] = stdArray[stdArray.Length - 1].ratio;
            }
            return coefArray;
        }
        //----------------------
        internal bool GetCps(int mass, bool isSpectrum, QuantitationDataSet.TargetCompoundRow[] cmpndRows, out double avgCps, int sqTuneStep)
        {
            // A row counts only when its rounded MZ equals mass, its TuneStep equals sqTuneStep
            // and its SQCPS is set. Outside spectrum mode, several matches are summed rather than
            // averaged. If nothing matches, avgCps is 0 and the method returns false.
            avgCps = 0;
            bool bGetCps = false;
            int counter = 0;
            foreach (QuantitationDataSet.TargetCompoundRow row in cmpndRows)
            {
                if (mass == Convert.ToInt32(row.MZ) && sqTuneStep == row.TuneStep && !row.IsSQCPSNull())
                {
                    avgCps = avgCps + row.SQCPS;
                    counter += 1;
                    bGetCps = true;
                }
            }
            if (isSpectrum && counter > 1)
            {
                avgCps = avgCps / counter;
            }
            return bGetCps;
        }
        //=========================
        private void GetAB(SqStdElement[] stdArray, int order, out double coefA, out double coefB)
        {
            // Outside 1..Length-1 the result is the constant line A=0, B=1, which yields 1 for
            // every element. When two entries share an atomic number the slope divides by zero,
            // but the caller's inner loop then fills no slots for that segment.
            if (order <= 0 || order >= stdArray.Length)
            {
                coefA = 0;
                coefB = 1;
                return;
            }
            // Slope is the change in ratio per atomic number between the two standards. B anchors
            // the line so it returns the previous standard's ratio exactly at its atomic number.
            coefA = (stdArray[order].ratio - stdArray[order - 1].ratio) / (stdArray[order].atomicNumber - stdArray[order - 1].atomicNumber);
            coefB = stdArray[order - 1].ratio - coefA * stdArray[order - 1].atomicNumber;
        }
    }
}//  end of namespace
