using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis
{
    /// <summary>
    /// What one compound's calibration produced, kept by the batch per calibration and compound
    /// (Batch.StoreChromCalibrationInfo) and copied onto the compound rows of the samples that use
    /// it. A value still equal to invalidValue was not computed and is not copied.
    /// </summary>
    internal class ChromCalInfo
    {
        public const double invalidValue = Double.MaxValue;

        public short CalibrationId = -1;
        public IcpCurveFit CurveFit = null;
        public bool WeightingPossible = true;
        public string CurveFitFormula = null;
        public double AvgRelativeRetentionTime = invalidValue;
        public double AvgRelativeResponseFactor = invalidValue;
        public double MaxConc = invalidValue;
        public double MinConc = invalidValue;
        public double CurveFitR = invalidValue;
        public double CurveFitDL = invalidValue;
        public double CurveFitBEC = invalidValue;
        public double CurveFitA = invalidValue;
        public double CurveFitB = invalidValue;
        public double CurveFitC = invalidValue;
        /// <summary>Level concentration by level name.</summary>
        public Dictionary<string, double> ExpectedConcByLevel = new Dictionary<string, double>();
        /// <summary>Concentration calculated back from the curve, by level number as text ("1", "2" ...).</summary>
        public Dictionary<string, double> CalcConcByLevel = new Dictionary<string, double>();
    }
}
