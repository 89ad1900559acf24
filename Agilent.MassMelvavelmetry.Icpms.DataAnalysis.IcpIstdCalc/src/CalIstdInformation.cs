/*
 * Holds a two-dimensional double array and a two-dimensional boolean array, both null until
 * assigned.
 */
using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal struct CalIstdInformation
    {
        public Double[,] Conc;
        public Boolean[,] Rejected;
    };
}
