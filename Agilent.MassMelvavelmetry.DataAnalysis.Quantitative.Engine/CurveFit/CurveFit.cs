using System;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Resources;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis;
using DataFitX2;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// One instance holds one fit at a time; every call to the array Fit overload overwrites all of
    /// the fields below.
    /// </summary>
    public class CurveFit
    {
        /// <summary>
        /// Percent confidence passed to Statistics.GetTValue by TValue95, which the closed-form
        /// confidence intervals multiply in.
        /// </summary>
        private const double PERCENT_CONFIDENCE_95 = 95;


        /// <summary>
        /// Created anew by each Fit that is not handled in closed form; it stays null until the
        /// first such fit, and IsSolved and CurveFitStatus test for that null.
        /// </summary>
        private DataFitX2.NonlinearRegression nlr;
        // fit parameters
        private double modelA;
        /// <summary>
        /// With modelA these are the coefficients from the highest power down: y = A*x + B for
        /// linear, y = A*x^2 + B*x + C for quadratic; for DataFit models they are copied from the
        /// parameters named a, b and c. InitFields zeroes all three.
        /// </summary>
        private double modelB;
        private double modelC;

        /// <summary>
        /// Count of points actually used, including the prepended origin point for originInclude;
        /// it equals the lengths of amounts, responses and weights.
        /// </summary>
        private int nPoints;
        /// <summary>
        /// Copies owned by this object; with originInclude, index 0 holds amount 0 and response 0,
        /// and the caller's points start at index 1.
        /// </summary>
        private double[] amounts;
        private double[] responses;

        /// <summary>
        /// These three are set only by InitFields and choose the formulas used by every later
        /// query.
        /// </summary>
        private CurveFitOrigin m_fitOrigin;
        private CurveFitType m_fitType;
        private CurveFitWeighting m_fitWeighting;

        // used for blank offset origin type
        private double blankOffset;

        // special cases not solved by DataFit
        private bool specialCaseSolved;
        /// <summary>
        /// True when the current fit type is solved in this class rather than by DataFit;
        /// specialCaseSolved then stands in for nlr.IsSolved.
        /// </summary>
        private bool specialCase;
        /// <summary>
        /// Set when a closed-form parameter came out NaN; CurveFitStatus then reports Overflow
        /// instead of NotConverged.
        /// </summary>
        private bool overflow;
        // used for confidence interval on slope
        private double varianceA;
        /// <summary>
        /// Diagonal entries of the inverse of the weighted normal matrix; times TValue95 and the
        /// standard error, their square roots give confidence half-widths.
        /// </summary>
        private double varianceB;
        private double varianceC;
        // weights
        private double[] weights;


        // for inverse solution
        private double maxAmount;
        /// <summary>
        /// Smallest and largest stored amount, the included origin point counting;
        /// FindBestQuadraticRoot uses this range to choose between two roots.
        /// </summary>
        private double minAmount;
        /// <summary>
        /// Cached statistics; -1 means not yet computed and InitFields sets all three back to -1.
        /// </summary>
        private double r;
        private double r2;
        private double standardError;
        /// <summary>
        /// Filled lazily by FindOutlier; 0 and -1 are the not-yet-computed markers tested by
        /// MaxPercentResidual and OutlierIndex.
        /// </summary>
        private double maxPercentResidual;
        private short outlierIndex;


        //#########
        // Special Cases:	Least Squares
        //#########

        /// <summary>
        /// Least squares - final results are stored in member variables modelA, modelB, varianceA, varianceB.
        /// </summary>
        private void FitLinearLeastSquares()
        {
            // Number of free parameters of the chosen model; the fit counts as solved only when
            // nPoints reaches it, e.g. linear with intercept needs 2 points.
            int minNumPoints = 0;

            if (CurveFitType.fitLinear == m_fitType)
            {
                // Forced origin and blank offset share the fixed-intercept formulas: InitFields
                // sets blankOffset to 0 for a forced origin, so the same code gives a line or
                // parabola through the origin.
                if (CurveFitOrigin.originForce == m_fitOrigin || CurveFitOrigin.originBlankOffset == m_fitOrigin)
                {
                    minNumPoints = 1;
                    FitLinearAx();
                }
                else
                {
                    minNumPoints = 2;
                    FitLinearAxPlusB();
                }
            }
            else if (CurveFitType.fitQuadratic == m_fitType)
            {
                if (CurveFitOrigin.originForce == m_fitOrigin || CurveFitOrigin.originBlankOffset == m_fitOrigin)
                {
                    minNumPoints = 2;
                    FitQuadraticAx2PlusBx();
                }
                else
                {
                    minNumPoints = 3;
                    FitQuadraticAx2PlusBxPlusC();
                }
            }

            // Degenerate data yields NaN from 0/0; for example all amounts equal in a linear fit
            // with intercept makes both the determinant and the numerator zero.
            overflow = double.IsNaN(modelA) || double.IsNaN(modelB) || double.IsNaN(modelC);
            // Overflow is judged first, and finite parameters still count as unsolved when there
            // are fewer points than parameters.
            specialCaseSolved = (!overflow && (nPoints >= minNumPoints));
        }

        /// <summary>
        /// Weighted least squares for y = A*x + blankOffset: A = (Σw·x·y − blankOffset·Σw·x) /
        /// Σw·x²; the variable named W accumulates Σw·x. Example with weights 1, points (1,3),(2,5)
        /// and blankOffset 1: Σwx² = 5, Σwxy = 13, Σwx = 3, so A = (13 − 3)/5 = 2 and varianceA =
        /// 0.2.
        /// </summary>
        private void FitLinearAx()
        {
			double X2W = 0.0, XYW = 0.0, W = 0.0;
            for (int i = 0; i < nPoints; i++)
            {
                double x = amounts[i];
                double wx = weights[i] * x;
                W += wx;
                X2W += wx * x;
                XYW += wx * responses[i];
            }

			modelA = (XYW - blankOffset * W) / X2W;
			modelB = blankOffset;
			varianceA = 1.0 / X2W;
        }

        /// <summary>
        /// Solves the 2×2 weighted normal equations by Cramer's rule. Example with weights 1 and
        /// points (0,1),(1,3),(2,5): Σw=3, Σwx=3, Σwy=9, Σwxy=13, Σwx²=5, determinant 6, so A =
        /// (39−27)/6 = 2, B = (45−39)/6 = 1, varianceA = 0.5, varianceB = 5/6.
        /// </summary>
        private void FitLinearAxPlusB()
        {
            double sum_w = 0.0, sum_wx = 0.0, sum_wy = 0.0, sum_wxy = 0.0, sum_wx2 = 0.0;
			int i;
			double w, x, y, wx;
            for (i = 0; i < nPoints; i++)
            {
                w = weights[i];
                x = amounts[i];
                y = responses[i];
                wx = w * x;
                sum_w += w;
                sum_wx += wx;
                sum_wy += w * y;
                sum_wxy += wx * y;
                sum_wx2 += wx * x;
            }

            // The determinant is zero when every amount is the same (with equal weights), which
            // leads to the NaN check in FitLinearLeastSquares.
            double denom_a = sum_wx2 * sum_w - sum_wx * sum_wx;
            modelA = (sum_w * sum_wxy - sum_wx * sum_wy) / denom_a;
            modelB = (sum_wx2 * sum_wy - sum_wx * sum_wxy) / denom_a;
            varianceA = sum_w / denom_a;
            varianceB = sum_wx2 / denom_a;
        }

        /// <summary>
        /// Fits y = A*x^2 + B*x + blankOffset by solving the 2×2 system in A and B. Example with
        /// weights 1, points (1,2),(2,6) and blankOffset 0: Σwx²=5, Σwx³=9, Σwx⁴=17, Σwxy=14,
        /// Σwx²y=26, determinant 4, so A = (130−126)/4 = 1 and B = (238−234)/4 = 1.
        /// </summary>
        private void FitQuadraticAx2PlusBx()
        {
            double sum_wx = 0.0, sum_wx2 = 0.0, sum_wx3 = 0.0, sum_wx4 = 0.0, sum_wxy = 0.0, sum_wx2y = 0.0;
			int i;
			double w, x, y, wx, wx2, wx3;
			for (i = 0; i < nPoints; i++)
            {
                w = weights[i];
                x = amounts[i];
                y = responses[i];
                wx = w * x;
                wx2 = wx * x;
                wx3 = wx2 * x;
                sum_wx += wx;
                sum_wx2 += wx2;
                sum_wx3 += wx3;
                sum_wx4 += wx3 * x;
                sum_wxy += wx * y;
                sum_wx2y += wx2 * y;
            }

            // Subtracting blankOffset times these sums equals fitting y − blankOffset, so it must
            // come after the loop and before the solve.
            sum_wx2y -= blankOffset * sum_wx2;
            sum_wxy -= blankOffset * sum_wx;
            double denom_a = sum_wx4 * sum_wx2 - sum_wx3 * sum_wx3;
            modelA = (sum_wx2 * sum_wx2y - sum_wx3 * sum_wxy) / denom_a;
            modelB = (sum_wx4 * sum_wxy - sum_wx3 * sum_wx2y) / denom_a;
            modelC = blankOffset;
            varianceA = sum_wx2 / denom_a;
            varianceB = sum_wx4 / denom_a;
        }

        /// <summary>
        /// Inverts the symmetric 3×3 normal matrix [[Σwx⁴,Σwx³,Σwx²],[Σwx³,Σwx²,Σwx],[Σwx²,Σwx,Σw]]
        /// by cofactors: the denom_ values are its cofactors and det_m is its determinant expanded
        /// along the first row. The right-hand side is (Σwx²y, Σwxy, Σwy). Fewer than three
        /// distinct amounts make det_m zero.
        /// </summary>
        private void FitQuadraticAx2PlusBxPlusC()
        {
			double sum_w = 0.0, sum_wx = 0.0, sum_wx2 = 0.0, sum_wx3 = 0.0, sum_wx4 = 0.0, sum_wy = 0.0, sum_wxy = 0.0, sum_wx2y = 0.0;
			int i;
			double w, x, y, wx, wx2, wx3;
			for (i = 0; i < nPoints; i++)
            {
                w = weights[i];
                x = amounts[i];
                y = responses[i];
                wx = w * x;
                wx2 = wx * x;
                wx3 = wx2 * x;
                sum_w += w;
                sum_wx += wx;
                sum_wx2 += wx2;
                sum_wx3 += wx3;
                sum_wx4 += wx3 * x;
                sum_wy += w * y;
                sum_wxy += wx * y;
                sum_wx2y += wx2 * y;
            }

            // Example with weights 1 and points (0,1),(1,2),(2,5): denom_a=6, denom_b=−12,
            // denom_c=2, denom_va=26, denom_vb=−6, denom_vc=4, det_m=4, giving A=1, B=0, C=1, i.e.
            // y = x^2 + 1.
            double denom_a = sum_w * sum_wx2 - sum_wx * sum_wx;
            double denom_b = sum_wx * sum_wx2 - sum_w * sum_wx3;
            double denom_c = sum_wx * sum_wx3 - sum_wx2 * sum_wx2;
            double denom_va = sum_w * sum_wx4 - sum_wx2 * sum_wx2;
            double denom_vb = sum_wx2 * sum_wx3 - sum_wx * sum_wx4;
            double denom_vc = sum_wx2 * sum_wx4 - sum_wx3 * sum_wx3;
            double det_m = denom_a * sum_wx4 + denom_b * sum_wx3 + denom_c * sum_wx2;
			modelA = (denom_a * sum_wx2y + denom_b * sum_wxy + denom_c * sum_wy) / det_m;
			modelB = (denom_b * sum_wx2y + denom_va * sum_wxy + denom_vb * sum_wy) / det_m;
			modelC = (denom_c * sum_wx2y + denom_vb * sum_wxy + denom_vc * sum_wy) / det_m;
            varianceA = denom_a / det_m;
            varianceB = denom_va / det_m;
            varianceC = denom_vc / det_m;
        }

        /// <summary>
        /// Linear and quadratic models are linear in their parameters, so FitSpecialCase routes
        /// them to FitLinearLeastSquares instead of DataFit.
        /// </summary>
        private bool IsLinearRegression()
        {
            return (CurveFitType.fitLinear == m_fitType || CurveFitType.fitQuadratic == m_fitType);
        }

        //#########
        // Special Cases:	Least Squares - Confidence Intervals
        //#########

        private double GetConfidenceIntervalA_SpecialCase(double confidence)
        {
            // Half-width = t-value × standard error × sqrt(variance); e.g. t = 2, standard error
            // 0.5 and varianceA 0.04 give 2 × 0.5 × 0.2 = 0.2. StandardError requires a solved
            // fit, which the public caller has already checked.
            return TValue95 * StandardError * System.Math.Sqrt(varianceA);
        }

        private double GetConfidenceIntervalB_SpecialCase(double confidence)
        {
            return TValue95 * StandardError * System.Math.Sqrt(varianceB);
        }

        private double GetConfidenceIntervalC_SpecialCase(double confidence)
        {
            return TValue95 * StandardError * System.Math.Sqrt(varianceC);
        }

        //#########
        // Special Cases:	Least Squares - Response
        //#########

        private double[] GetResponses_SpecialCase(double[] amountArray)
        {
            // This local array shadows the responses field, which keeps the measured values.
            double[] responses = new double[amountArray.Length];

            // Average of response factors shares the linear form because its modelB is 0, so A*x +
            // 0 is its prediction.
            if (CurveFitType.fitLinear == m_fitType || CurveFitType.fitAverageOfResponseFactors == m_fitType)
            {
                for (int i = 0; i < amountArray.Length; i++)
                    responses[i] = GetResponse_Linear(amountArray[i]);
            }
            else
            {
                for (int i = 0; i < amountArray.Length; i++)
                    responses[i] = GetResponse_Quadratic(amountArray[i]);
            }

            return responses;
        }

        private double GetResponse_Linear(double amount)
        {
            return modelA * amount + modelB;
        }

        private double GetResponse_Quadratic(double amount)
        {
            return modelA * amount * amount + modelB * amount + modelC;
        }


        //#########
        // Special Cases:	Average of Response Factors
        //#########

        private void FitAverageResponseFactor()
        {
            double X2W = 0.0, W = 0.0;
            try
            {
                // With originInclude, index 0 is the prepended (0,0) point; skipping it avoids the
                // 0/0 response factor.
                int start = (CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0;
                for (int i = start; i < nPoints; i++)
                {
                    // Weighted mean of the response factors y/x. Example with weights 1 and points
                    // (1,2),(2,6): factors 2 and 3, so modelA = 5/2 = 2.5.
                    X2W += weights[i] * responses[i] / amounts[i];
                    W += weights[i];
                }

                modelA = (X2W / W);
                modelB = 0.0;
                // If no point is summed, W is 0 and 0/0 gives NaN, which is flagged as overflow.
                overflow = double.IsNaN(modelA);
                specialCaseSolved = (!overflow);
            }
            catch (Exception e)
            {
                // Marks the fit unsolved and traces the message before rethrowing, so the caller
                // still receives the original exception.
                specialCaseSolved = false;
                Trace.WriteLine("Average-of-Response-Factors fit failed: " + e.Message);
                throw;
            }
        }


        //#########
        // Special Cases:	Average of Response Factors - Inverse solution
        //#########

        private bool IsFitAverageRF()
        {
            return CurveFitType.fitAverageOfResponseFactors == m_fitType;
        }

        //#########
        // Special Cases:	Residuals
        //#########
        private double[] GetResiduals_SpecialCase()
        {
            // Observed minus predicted for each stored point, the included origin point counting;
            // Response requires IsSolved, which GetResiduals has checked.
            double[] residuals = new double[nPoints];

            for (int i = 0; i < nPoints; i++)
                residuals[i] = responses[i] - Response(amounts[i]);

            return residuals;
        }

        //#########
        // Special Cases:	R2
        //#########
        private double GetR2_SpecialCase()
        {
            // A single point has no spread, so R² is defined as 1 here rather than dividing zero
            // by zero.
            if (nPoints == 1)
            {
                r2 = 1.0;
            }
            else
            {
                // Weighted R² = 1 − Σw(y−ŷ)² / Σw(y−ȳ)², with ȳ the weighted mean. Example with
                // weights 1, responses 1,3,5 and predictions 1.5,3,4.5: total 8, residual 0.5, so
                // R² = 0.9375. Equal responses make the total zero and the division gives NaN or
                // negative infinity.
                double meanResponse = GetWeightedMean(responses, weights);
                double sss = 0.0;
                double tss = 0.0;
                double diff;
                for (int i = 0; i < nPoints; i++)
                {
                    diff = responses[i] - meanResponse;
                    tss += weights[i] * diff * diff;

                    diff = responses[i] - Response(amounts[i]);
                    sss += weights[i] * diff * diff;
                }
                // The result is cached in r2 so GetR2 returns it without recomputation until the
                // next Fit.
                r2 = 1.0 - sss / tss;
            }
            return r2;
        }

        //#########
        // Special Cases:	Standard Error
        //#########
        private double GetStandardError_SpecialCase()
        {
            // -1 marks not yet computed; the value is then kept until InitFields resets it.
            if (-1 == standardError)
            {
                int dof = DegreesOfFreedom;
                // No residual degrees of freedom, e.g. two points with a linear fit and intercept,
                // gives a standard error of 0 instead of dividing by zero.
                if (0 >= dof)
                {
                    standardError = 0.0;
                }
                else
                {
                    double sss = 0.0;
                    double weightSum = 0.0;
                    double diff;
                    for (int i = 0; i < nPoints; i++)
                    {
                        diff = responses[i] - Response(amounts[i]);
                        sss += weights[i] * diff * diff;
                        weightSum += weights[i];
                    }
                    // Divides by Σw·dof/n, which rescales the weights to mean 1 so multiplying
                    // every weight by a constant leaves the result unchanged. Example: 5 points
                    // with weights 1 and dof 3 give SSE/3; doubling all weights doubles both SSE
                    // and Σw.
                    double variance = sss / (weightSum * dof / nPoints);

                    standardError = System.Math.Sqrt(variance);
                }
            }
            return standardError;
        }

        /// <summary>
        /// Points minus fitted parameters, e.g. 6 points with a quadratic with intercept gives 3.
        /// The count includes the prepended origin point, and fit types not listed here keep dof
        /// equal to nPoints.
        /// </summary>
        private int DegreesOfFreedom //for standard error calculation
        {
            get
            {
                int dof = nPoints;

                if (CurveFitType.fitLinear == m_fitType)
                {
                    switch (m_fitOrigin)
                    {
                        case CurveFitOrigin.originIgnore:
                        case CurveFitOrigin.originInclude:
                            dof -= 2;
                            break;

                        case CurveFitOrigin.originForce:
                        case CurveFitOrigin.originBlankOffset:
                            dof -= 1;
                            break;
                    }
                }
                else if (CurveFitType.fitQuadratic == m_fitType)
                {
                    switch (m_fitOrigin)
                    {
                        case CurveFitOrigin.originIgnore:
                        case CurveFitOrigin.originInclude:
                            dof -= 3;
                            break;

                        case CurveFitOrigin.originForce:
                        case CurveFitOrigin.originBlankOffset:
                            dof -= 2;
                            break;
                    }
                }
                else if (CurveFitType.fitAverageOfResponseFactors == m_fitType)
                {
                    dof -= 1;
                }

                return dof;
            }
        }

        //#########
        //## helper methods
        //#########

        private static double GetMean(double[] data)
        {
            // An empty array gives 0/0, i.e. NaN.
            int n = data.Length;
            double total = 0.0;

            for (int i = 0; i < n; i++)
            {
                total += data[i];
            }

            return (total / n);
        }

        /// <summary>
        /// weights is indexed by the positions of data, so it must be at least as long.
        /// </summary>
        private static double GetWeightedMean(double[] data, double[] weights)
        {
            double total = 0.0;
            double weightSum = 0.0;

            for (int i = 0; i < data.Length; i++)
            {
                total += weights[i] * data[i];
                weightSum += weights[i];
            }

            return (total / weightSum);
        }

        /// <summary>
        /// Sample variance with the n − 1 divisor; a single value gives 0/0. GetSD2Weights requires
        /// two or more replicates before calling it.
        /// </summary>
        private static double GetVariance(double[] data, double mean)
        {
            int n = data.Length;
            double diffSum = 0.0, diff = 0.0;

            for (int i = 0; i < n; i++)
            {
                diff = data[i] - mean;
                diffSum += diff * diff;
            }

            return (diffSum / (n - 1));
        }

        /// <summary>
        /// Uses the same n − 1 divisor as GetVariance so that it cancels in the correlation
        /// computed by R.
        /// </summary>
        private static double GetCovariance(double[] amounts, double[] responses, double meanAmount, double meanResponse)
        {
            int n = amounts.Length;
            double covSum = 0.0;
            double xDiff, yDiff;

            for (int i = 0; i < n; i++)
            {
                xDiff = amounts[i] - meanAmount;
                yDiff = responses[i] - meanResponse;
                covSum += xDiff * yDiff;
            }

            return (covSum / (n - 1));
        }

        /// <summary>
        /// Holds no fit yet: IsSolved is false because specialCase is false and nlr is null, and
        /// CurveFitStatus reports notCalculated until Fit is called.
        /// </summary>
        public CurveFit()
        {
        }

        /// <summary>
        /// This is the original curve fit with a relative response and 
        /// origin force parameters.
        /// </summary>
        public void Fit(IXYData points, CurveFitType ft, CurveFitWeighting wt, CurveFitOrigin or)
        {
            // Copies X values as amounts and Y values as responses from the point store, then
            // hands them to the array overload.
            double[] amounts = new double[points.Count];
            double[] responses = new double[points.Count];
            for (int i=0; i<points.Limits.Count; ++i)
            {
                amounts[i]   = points.XYStore.GetX(i);
                responses[i] = points.XYStore.GetY(i);
            }

            Fit(amounts, responses, ft, wt, or);
        }

        public void Fit(double[] amounts, double[] responses, double blankOffset,
                        CurveFitType fitType, CurveFitWeighting weighting)
        {
            try
            {
                // Stored before the main Fit because InitFields keeps blankOffset only for the
                // blank-offset origin, and both the closed-form solvers and the DataFit model
                // strings read it.
                this.blankOffset = blankOffset;

                Fit(amounts, responses, fitType, weighting, CurveFitOrigin.originBlankOffset);
            }
            finally
            {
                // Runs even when the fit throws, writing the fixed intercept into the parameter
                // that holds it: modelB for linear, modelC for quadratic and power.
                if (CurveFitType.fitLinear == fitType)
                    modelB = blankOffset;
                else if (CurveFitType.fitQuadratic == fitType || CurveFitType.fitPower == fitType)
                    modelC = blankOffset;
            }
        }

        public void Fit(double[] amounts, double[] responses,
                        CurveFitType fitType, CurveFitWeighting weighting,
                        CurveFitOrigin origin)
        {
            // throws ArgumentException if input arrays length don't match
            if (amounts.Length != responses.Length)
                throw new ArgumentException(Properties.Resources.ErrMsg_InputLengthMismatch);

            // Any amount of exactly 0 is noted so ValidateFit can reject weightings that divide by
            // the amount or take its logarithm.
            bool zeroConc = false;
            foreach (double d in amounts)
            {
                double amt = (double)d;
                if (amt == 0.0)
                {
                    zeroConc = true;
                    break;
                }
            }

            // Verify that fit, weighting, and origin are a valid combination
            string errorMessage = ValidateFit(fitType, weighting, origin, zeroConc);
            // ValidateFit returns null for an allowed combination and the localized reason
            // otherwise.
            if (null != errorMessage)
            {
                throw new ArgumentException(errorMessage);
            }

            // initialize member fields
            InitFields(amounts, responses, fitType, weighting, origin);

            // Closed-form fits return here without creating a DataFit object; an nlr left from an
            // earlier fit is not consulted because specialCase is now true.
            if (FitSpecialCase())
               return;

            // Use DataFit control for other cases.
            DataFitX2.DataCollection dataCol = DefineDataSeriesForNLR();

            // A new regression object per fit; its model must be defined before FitCollection is
            // called.
            nlr = new DataFitX2.NonlinearRegression();
            DefineCurveFitModelForNLR();
            try
            {
                // A library exception is traced and rethrown; nlr still refers to the failed
                // object, so IsSolved and CurveFitStatus read its state.
                nlr.FitCollection(dataCol);
            }
            catch
            {
                Trace.WriteLine("DataFit control threw an exception");
                throw;
            }

            // When not solved, modelA..C stay at the zeros set by InitFields and the parameter
            // queries throw because IsSolved is false; CurveFitStatus interprets LastSolveError.
            if (nlr.IsSolved)
            {
                GetRegressionParametersFromNLR();
            }
            else
            {
                Trace.WriteLine("DataFit model not solved: last solve error: " + nlr.LastSolveError);
            }
        }

        /// <summary>
        /// Sets internal member fields from input parameters, and calculates weight array.
        /// </summary>
        private void InitFields(
            double[] amounts, double[] responses,
            CurveFitType fitType, CurveFitWeighting weighting,
            CurveFitOrigin origin)
        {
            // set origin point if it should be included
            int i = (CurveFitOrigin.originInclude == origin) ? 1 : 0;
            // Example: caller amounts {1,2,5} with originInclude give nPoints 4, stored amounts
            // {0,1,2,5} and responses with 0 at index 0; the copies start at offset i.
            nPoints = amounts.Length + i;   // number of points to use in computation
            this.amounts = new double[nPoints];
            this.responses = new double[nPoints];
            weights = new double[nPoints];
            Array.Copy(amounts, 0, this.amounts, i, amounts.Length);
            Array.Copy(responses, 0, this.responses, i, responses.Length);

            // initialize fields
            m_fitType = fitType;
            m_fitWeighting = weighting;
            m_fitOrigin = origin;
            modelA = modelB = modelC = 0.0;
            varianceA = varianceB = varianceC = 0.0;
            // Resetting the caches to their sentinels stops statistics of an earlier fit from
            // being returned for this one.
            r = r2 = standardError = -1.0;
            outlierIndex = -1;
            maxPercentResidual = 0.0;
            specialCase = false;
            specialCaseSolved = false;
            overflow = false;
            // Only the blank-offset origin keeps an intercept; the 0 used for every other origin
            // lets the forced-origin cases reuse the fixed-intercept formulas.
            if (CurveFitOrigin.originBlankOffset != origin)
            {
                blankOffset = 0.0;
            }

            // Both steps read the freshly copied arrays and m_fitOrigin or m_fitWeighting, so they
            // must follow the assignments above.
            InitMinMaxAmount();
            ComputeWeights();
        }

        private void InitMinMaxAmount()
        {
            // Starting from the opposite extremes lets the first amount set both bounds; an empty
            // array leaves them at these extremes.
            this.maxAmount = double.MinValue;
            this.minAmount = double.MaxValue;

            foreach (double d in amounts)
            {
                double w = (double)d;
                if (w > maxAmount)
                    maxAmount = w;
                if (w < minAmount)
                    minAmount = w;
            }
        }

        /// <summary>
        /// Average of response factors is tested first; linear and quadratic go to least squares;
        /// the return value tells Fit whether the fit is already finished.
        /// </summary>
        private bool FitSpecialCase()
        {
            bool specialCaseFitType = this.IsFitAverageRF();
            bool specialCaseAx2PlusBx = this.IsLinearRegression();

           this.specialCase = specialCaseFitType || specialCaseAx2PlusBx;
           if (this.specialCase)
           {
              if (specialCaseFitType)
              {
                 this.FitAverageResponseFactor();
              }
              else
              {
                 this.FitLinearLeastSquares();
              }
           }

           return specialCase;
        }

        /// <summary>
        /// Builds the amount and response series with the regression keys that DataFit uses to bind
        /// them to the model, plus a standard-deviation series for weighted fits.
        /// </summary>
        private DataFitX2.DataCollection DefineDataSeriesForNLR()
        {
            // create data collection
            DataFitX2.DataCollection dataCol = new DataFitX2.DataCollection();

            // if you must, make room for a fake origin point
            DataFitX2.DataSeries x, y;
            DataFitX2.DataSeries sd = null;
            if (CurveFitOrigin.originInclude == m_fitOrigin)
            {
                x = dataCol.AddSeries("Amount", nPoints + 1);
                y = dataCol.AddSeries("Response", nPoints + 1);
            }
            else
            {
                x = dataCol.AddSeries("Amount", nPoints);
                y = dataCol.AddSeries("Response", nPoints);
            }

            // DataFit receives the weighting as a standard deviation per point, so equal weighting
            // adds no such series.
            if (CurveFitWeighting.weightEqual != m_fitWeighting)
            {
                sd = dataCol.AddSeries("Standard Deviation", x.NumObservations);
                sd.RegressionKey = "SD";
            }


            // set regression keys
            x.RegressionKey = "X";
            y.RegressionKey = "Y";

            // An included origin is already point 0 of the stored arrays (see InitFields).
            for (int i = 0; i < responses.Length; i++)
            {
                y.AddObservation(responses[i]);
                x.AddObservation(amounts[i]);
                if (CurveFitWeighting.weightEqual != m_fitWeighting)
                {
                    // sd = sqrt(1/w), so a DataFit weight of 1/sd² reproduces w; e.g. w = 0.25
                    // gives sd = 2.
                    sd.AddObservation(Math.Sqrt(1.0 / weights[i]));
                }
            }

            return dataCol;
        }

        /// <summary>
        /// Fills the weights field in place and returns it. The array is new and zero-filled, so
        /// for every weighting except equal the included origin point at index 0 keeps weight 0.
        /// </summary>
        private double[] ComputeWeights()
        {
            double minAmtLogWeighting = double.MaxValue;  // used in log weighting case

            if (CurveFitWeighting.weightLog == m_fitWeighting)
            {
                // Only log weighting needs the reference amount; the other cases ignore
                // minAmtLogWeighting.
                minAmtLogWeighting = GetMinimumAmountForLogWeighting(amounts);
            }

            // set origin point if it should be included
            int originOffset = (CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0;

            try
            {
                switch (m_fitWeighting)
                {
                    case CurveFitWeighting.weightEqual:
                        for (int i = 0; i < nPoints; i++)
                             weights[i] = 1.0;
                        break;

                    // Example: amount 2 gets weight 0.25 under 1/x², 0.5 under 1/x; the
                    // response-based cases work the same way on the response.
                    case CurveFitWeighting.weightOneOverXSquared:
                        for (int i = originOffset; i < nPoints; i++)
                             weights[i] = 1.0 / (amounts[i] * amounts[i]);
                        break;

                    case CurveFitWeighting.weightOneOverX:
                        for (int i = originOffset; i < nPoints; i++)
                             weights[i] = 1.0 / amounts[i];
                        break;

                    case CurveFitWeighting.weightOneOverYSquared:
                        for (int i = originOffset; i < nPoints; i++)
                             weights[i] = 1.0 / (responses[i] * responses[i]);
                        break;

                    case CurveFitWeighting.weightOneOverY:
                        for (int i = originOffset; i < nPoints; i++)
                             weights[i] = 1.0 / responses[i];
                        break;

                    case CurveFitWeighting.weightLog:    // basically equal weighting but normalized against a "middle" point (where w = 0.0)
                        // Example: amounts 1 and 10 give a reference of 0.5, so weights ln 2 ≈
                        // 0.693 and ln 20 ≈ 3.0; dividing by half the smallest amount keeps every
                        // weight positive.
                        for (int i = originOffset; i < nPoints; i++)
                            weights[i] = Math.Log(amounts[i] / minAmtLogWeighting);   // each point must be divided by same value
                        break;

                    case CurveFitWeighting.weightOneOverSDSquared:
                        // GetSD2Weights writes into the same weights array and returns it.
                        weights = this.GetSD2Weights();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                // Exceptions, such as the missing-replicates error from GetSD2Weights, are traced
                // and rethrown, so Fit stops after InitFields has already reset the state.
                Trace.WriteLine("Error defining CurveFit weights: " + e.Message);
                throw;
            }

            return weights;
        }

        private double[] GetSD2Weights()
        {
            double[] retValue = null;

            // Create a list of arrays, one array for each unique amount in
            // the original points (not including origin point), each array 
            // will be used to compute the weighting for that particular amount.
            int arrSize = 3;
            // Points are grouped by exact amount value; each list holds the indices of the
            // replicates of one amount.
            Dictionary<double, List<int>> amountDataPoints = new Dictionary<double, List<int>>();
            int start = (CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0;
            for (int i = start; i < nPoints; ++i)
            {
                double amount = this.amounts[i];
                if (amountDataPoints.ContainsKey(amount))
                {
                    amountDataPoints[amount].Add(i);
                    ++arrSize;
                }
                else
                {
                    List<int> amts = new List<int>(arrSize);
                    amts.Add(i);
                    amountDataPoints.Add(amount, amts);
                    arrSize = 1;
                }
            }

            // Compute the weight for each amount and build dictionary with key = amount, value = 1.0 / (standard_deviation ^ 2)
            Dictionary<double, double> amountWeights = new Dictionary<double, double>();

            foreach (double amountKey in amountDataPoints.Keys)
            {
                double amount = (double)amountKey;
                List<int> dataPointIndices = amountDataPoints[amount];

                // From here arrSize is the replicate count of the current group.
                arrSize = dataPointIndices.Count;
                // A standard deviation needs two or more replicates per amount, so a single
                // measurement at any amount aborts the fit.
                if (arrSize < 2)
                {
                    throw new ApplicationException(Properties.Resources.Msg_NeedReplicatesForSD2Weighting);
                }

                // put all responses for this amount into an array
                double[] dataPoints = new double[arrSize];
                for (int i = 0; i < arrSize; ++i)
                {
                    dataPoints[i] = this.responses[dataPointIndices[i]];
                }

                double meanAmount = CurveFit.GetMean(dataPoints);

                double varianceAmount = CurveFit.GetVariance(dataPoints, meanAmount);

                // Weight = 1 / sample variance of the group's responses. Example: responses 10 and
                // 12 at one amount give mean 11, variance 2 and weight 0.5; identical responses
                // give variance 0 and an infinite weight.
                amountWeights.Add(amount, 1.0 / varianceAmount);
            }


            // Assign the weights based on the amounts
            for (int i = start; i < nPoints; ++i)
            {
                // The lookup uses the same amount values that built the dictionary, so every key
                // is present.
                weights[i] = amountWeights[this.amounts[i]];
            }

            retValue = weights;

            return retValue;
        }

        /// <summary>
        /// Chooses the DataFit model for the current type and origin; fixed intercepts are written
        /// into the model text with invariant culture so the number always uses '.' as decimal
        /// separator, e.g. blankOffset 1.5 gives "a*x^b+1.5".
        /// </summary>
        private void DefineCurveFitModelForNLR()
        {
            switch (m_fitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x", InputLocaleEnum.dlfLocaleInvariant, "Linear, force through origin");
                    }
                    else if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x+" + blankOffset.ToString(CultureInfo.InvariantCulture), InputLocaleEnum.dlfLocaleInvariant, "Linear, force through a given y-intercept");
                    }
                    else
                    {
                        nlr.DefineInternalModel((int)InternalModelEnum.dlfLinear);
                    }
                    break;

                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x^2+b*x", InputLocaleEnum.dlfLocaleInvariant, "Quadratic, force through origin");
                    }
                    else if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x^2+b*x+" + blankOffset.ToString(CultureInfo.InvariantCulture), InputLocaleEnum.dlfLocaleInvariant, "Quadratic, force through a given y-intercept");
                    }
                    else
                    {
                        nlr.DefineInternalModel((int)InternalModelEnum.dlfQuadratic);
                    }
                    break;

                case CurveFitType.fitPower:
                    if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x^b+" + blankOffset.ToString(CultureInfo.InvariantCulture), InputLocaleEnum.dlfLocaleInvariant, "Power law, force through a given y-intercept");
                    }
                    else
                    {
                        nlr.DefineInternalModel((int)InternalModelEnum.dlfPower);
                    }
                    break;

                case CurveFitType.fitFirstOrderLog:
                    nlr.DefineInternalModel((int)InternalModelEnum.dlfLog);
                    break;

                case CurveFitType.fitSecondOrderLog:
                    // The same family that EvaluateFitFunction computes as exp(a + b*ln x + c*(ln
                    // x)^2).
                    nlr.DefineUserModel("exp(a)*x^(b + c*log(x))", InputLocaleEnum.dlfLocaleInvariant, "Second-order log");
                    break;

                default:
                    break;
            }

        }


        private void GetRegressionParametersFromNLR()
        {
            // Parameters are matched by the names a, b and c used in the model text; any other
            // name is traced and ignored.
            foreach (DataFitX2.RegressionParameter parameter in nlr.RegressionParameters)
            {
                if ("a" == parameter.Name)
                {
                    modelA = parameter.Value;
                }
                else if ("b" == parameter.Name)
                {
                    modelB = parameter.Value;
                }
                else if ("c" == parameter.Name)
                {
                    modelC = parameter.Value;
                }
                else
                {
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture,
                        "Unknown model variable {0}, value = {1}",
                        parameter.Name, parameter.Value.ToString(CultureInfo.InvariantCulture)));
                }
            }

        }

        //#########
        // Channel Properties
        //#########

        public double A
        {
            get
            {
                // modelA is returned only for a solved fit; otherwise the localized not-defined
                // message is thrown.
                if (IsSolved)
                {
                    return modelA;
                }
                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                         Properties.Resources.ErrMsg_ParamNotDefined, "A"));
            }
        }


        public double B
        {
            get
            {
                // Three outcomes: a value for a solved fit whose model has B, a not-defined error
                // for an unsolved fit, and an error naming the fit type and origin when the model
                // has no B.
                if (IsSolved && IsDefinedB())
                {
                    return modelB;
                }

                if (!IsSolved)
                {
                    throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                         Properties.Resources.ErrMsg_ParamNotDefined, "B"));
                }

                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                     Properties.Resources.ErrMsg_ParamNotDefinedForFit, "B", m_fitType.ToString(), m_fitOrigin.ToString()));
            }
        }


        public double C
        {
            get
            {
                // Same three outcomes as B, with IsDefinedC deciding whether the model has a C
                // term.
                if (IsSolved && IsDefinedC())
                {
                    return modelC;
                }

                if (!IsSolved)
                {
                    throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                         Properties.Resources.ErrMsg_ParamNotDefined, "C"));
                }

                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                     Properties.Resources.ErrMsg_ParamNotDefinedForFit, "C", m_fitType.ToString(), m_fitOrigin.ToString()));
            }
        }

        /// <summary>
        /// Calculate the confidence interval for the slope, knowing that
        /// the confidence intervals are symmetric about the mean.
        /// </summary>
        /// <param name="confidence">The desired confidence; ie 95%.</param>
        /// <returns>The CI for slope "A"</returns>

        public double GetConfidenceIntervalA(double confidence)
        {
            if (!IsSolved)
            {
                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                     Properties.Resources.ErrMsg_CantComputeConfidenceInterval, "A"));
            }

            // Closed-form fits use t × standard error × sqrt(variance); DataFit fits ask the
            // library for the half-width at the given confidence.
            if (this.specialCase)
            {
                return GetConfidenceIntervalA_SpecialCase(confidence);
            }
            else
            {
                return nlr.RegressionParameters["A"].CalculateCIDelta(confidence);
            }
        }


        public double GetConfidenceIntervalB(double confidence)
        {
            double ciB;

            if (!IsSolved)
            {
                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                     Properties.Resources.ErrMsg_CantComputeConfidenceInterval, "B"));
            }

            if (this.specialCase)
            {
                return GetConfidenceIntervalB_SpecialCase(confidence);
            }
            else
            {
                try
                {
                    // A model without B, or a library exception, yields 0 rather than an error.
                    ciB = IsDefinedB() ? nlr.RegressionParameters["B"].CalculateCIDelta(confidence) : 0;
                }
                catch (Exception)
                {
                    ciB = 0;
                }
            }

            return ciB;
        }


        public double GetConfidenceIntervalC(double confidence)
        {
            double ciC;

            if (!IsSolved)
            {
                throw new ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                     Properties.Resources.ErrMsg_CantComputeConfidenceInterval, "C"));
            }

            if (this.specialCase)
            {
                return GetConfidenceIntervalC_SpecialCase(confidence);
            }
            else
            {
                try
                {
                    // As for B, a model without C or a library exception yields 0.
                    ciC = IsDefinedC() ? nlr.RegressionParameters["C"].CalculateCIDelta(confidence) : 0;
                }
                catch (Exception)
                {
                    ciC = 0;
                }
            }

            return ciC;
        }


        /// <summary>
        /// Correlation Coefficient.
        /// </summary>

        public double R
        {
            get
            {
                // -1 marks not computed, so a true correlation of exactly −1 is recalculated on
                // every read.
                if (-1.0 != r)
                    return r;

                // Unweighted Pearson correlation of the stored points, the included origin point
                // counting; it does not check IsSolved. Example: amounts 1,2,3 with responses
                // 2,4,6 give r = 1.
                double meanAmount = GetMean(amounts);
                double meanResponse = GetMean(responses);
                double ssx = GetVariance(amounts, meanAmount);
                double ssy = GetVariance(responses, meanResponse);
                double sxy = GetCovariance(amounts, responses, meanAmount, meanResponse);

                r = sxy / Math.Sqrt(ssx * ssy);

                return r;
            }
        }

        public double R2
        {
            get
            {
                if (IsSolved)
                {
                    // Throws for an unsolved fit; otherwise GetR2 chooses between the closed-form
                    // value and DataFit's.
                    return GetR2();
                }
                throw new ArgumentException(Properties.Resources.ErrMsg_R2NotDefined);
            }
        }

        private double GetR2()
        {
            // already got it?  send it back.
            if (-1 != r2)
                return r2;

            // Only the closed-form path fills the r2 cache; DataFit's value is read from nlr on
            // every call.
            if (this.specialCase)
            {
                return GetR2_SpecialCase();
            }
            else
            {
                return nlr.R2;
            }
        }

        /// <summary>
        /// Standard Error
        /// </summary>
        public double StandardError
        {
            get
            {
                if (IsSolved)
                {
                    // Throws for an unsolved fit; the confidence-interval helpers depend on this
                    // property.
                    return GetStandardError();
                }
                throw new ArgumentException(Properties.Resources.ErrMsg_StdErrNotDefined);
            }
        }
        
        private double GetStandardError()
        {
            if (-1 != standardError)
            {
                return standardError;
            }

            // Only the closed-form path fills the standardError cache; DataFit's value is read
            // from nlr each time.
            if (this.specialCase)
            {
                return GetStandardError_SpecialCase();
            }
            else
            {
                return nlr.StandardError;
            }
        }
        
        public double TValue95
        {
            get
            {
                // Depends on the current fit through DegreesOfFreedom, so it changes with each
                // Fit.
                return Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Statistics.GetTValue(PERCENT_CONFIDENCE_95, DegreesOfFreedom);
            }
        }


        /// <summary>
        /// Returns a localized name for the fit -- lets the user pick between
        /// different wordings, given different language preferences.
        /// </summary>
        public string GetFitName(CurveFitType ft, bool localized)
        {
            // The enum member name is the resource key; GetString returns null when no string
            // exists for that key.
            ResourceManager resourceManager = new ResourceManager("Agilent.MassMelvavelmetry.CurveFitStrings", this.GetType().Assembly);
            if (localized)
            {
                return resourceManager.GetString(ft.ToString(), Thread.CurrentThread.CurrentUICulture);
            }
            else
            {
                return resourceManager.GetString(ft.ToString());
            }
        }

        /// <summary>
        /// Returns a name for the fit -- lets the user pick between different
        /// wordings, given different language preferences.
        /// </summary>
        public string GetFitName(CurveFitType ft)
        {
            // The short overload always asks for the localized wording.
            return this.GetFitName(ft, true);
        }

        public string Equation
        {
            get
            {
                if (!this.IsSolved)
                {
                    throw new ArgumentException(Properties.Resources.ErrMsg_EqnNotDefined);
                }

                // Values above 0.001 in magnitude print with four decimals, smaller ones in
                // exponent form; e.g. 2 prints as 2.0000 and 0.0005 as 5.0000E-004.
                string f1 = Math.Abs(modelA) > .001 ? "F4" : "E4";
                string f2 = Math.Abs(modelB) > .001 ? "F4" : "E4";
                string f3 = Math.Abs(modelC) > .001 ? "F4" : "E4";
                switch (m_fitType)
                {
                    // FormatParam supplies the sign, so A = 2 and B = −1 print as "y = 2.0000 * x
                    // - 1.0000"; a blank-offset intercept appears here as B.
                    case CurveFitType.fitLinear:
                        if (CurveFitOrigin.originForce == m_fitOrigin)
                            return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "y = {0} * x", modelA.ToString(f1, CultureInfo.CurrentUICulture));
                        else
                            return string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "y = {0} * x {1}", modelA.ToString(f1, CultureInfo.CurrentUICulture),
                                this.FormatParam(modelB, f2));

                    case CurveFitType.fitQuadratic:
                        if (CurveFitOrigin.originForce == m_fitOrigin)
                            return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "y = {0} * x ^ 2 {1} * x", modelA.ToString(f1, CultureInfo.CurrentUICulture),
                                this.FormatParam(modelB, f2));
                        else
                            return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "y = {0} * x ^ 2 {1} * x {2}", modelA.ToString(f1, CultureInfo.CurrentUICulture),
                                this.FormatParam(modelB, f2), this.FormatParam(modelC, f3));

                    // With a blank offset the constant printed is C; B is the exponent and is
                    // printed without FormatParam.
                    case CurveFitType.fitPower:
                        if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                            return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "y = {0} * x ^ {1} {2}", modelA.ToString(f1, CultureInfo.CurrentUICulture),
                                modelB.ToString(f2, CultureInfo.CurrentUICulture), this.FormatParam(modelC, f3));
                        else
                            return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "y = {0} * x ^ {1}", modelA.ToString(f1, CultureInfo.CurrentUICulture),
                                modelB.ToString(f2, CultureInfo.CurrentUICulture));

                    case CurveFitType.fitFirstOrderLog:
                        return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                            "y = {0} {1} * ln (x)", modelA.ToString(f1, CultureInfo.CurrentUICulture),
                            this.FormatParam(modelB, f2));

                    // Printed in log form, matching the model ln y = a + b*ln x + c*(ln x)^2.
                    case CurveFitType.fitSecondOrderLog:
                        return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                            "ln (y) = {0} {1} * ln (x) {2} * ln (x) ^2", modelA.ToString(f1, CultureInfo.CurrentUICulture),
                            this.FormatParam(modelB, f2), this.FormatParam(modelC, f3));

                    // The response-factor model has no intercept, so only A is printed.
                    case CurveFitType.fitAverageOfResponseFactors:
                        return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                            "y = {0} * x", modelA.ToString(f1, CultureInfo.CurrentUICulture));

                    default:
                        return String.Empty;
                }
            }
        }

        public string InverseLinearEquation
        {
            get
            {
                if (!this.IsSolved)
                {
                    throw new ArgumentException(Properties.Resources.ErrMsg_EqnNotDefined);
                }

                //
                // Solve modelA*x + modelB = response => 
                //			x + k2 = k1 * response
                //		        where k1 = 1.0 / modelA, k2 = modelB / modelA
                //
                double k1 = 1.0 / modelA;
                // Inverse of y = A*x + B is x = k1*y + k2 with k2 = −B/A; e.g. A = 2, B = 1 give
                // "x = 0.5000 * y - 0.5000".
                double k2 = -(modelB / modelA);
                string f1 = Math.Abs(k1) > .001 ? "F4" : "E4";
                string f2 = Math.Abs(k2) > .001 ? "F4" : "E4";
                switch (m_fitType)
                {
                    case CurveFitType.fitLinear:
                    case CurveFitType.fitAverageOfResponseFactors:
                        // Only linear-shaped models have this inverse; every other type throws.
                        if (CurveFitOrigin.originForce == m_fitOrigin)
                            return String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "x = {0} * y", k1.ToString(f1, CultureInfo.CurrentUICulture));
                        else
                            return string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                                "x = {0} * y {1}", k1.ToString(f1, CultureInfo.CurrentUICulture),
                                this.FormatParam(k2, f2));

                    default:
                        throw new ApplicationException(Properties.Resources.Msg_NoInverseEquation);
                }
            }
        }

        public double Response(double amount)
        {
            if (IsSolved)
            {
                if (this.specialCase)
                {
                    // Average of response factors uses the linear form with its zero intercept;
                    // everything else in closed form is quadratic.
                    if (CurveFitType.fitLinear == m_fitType || CurveFitType.fitAverageOfResponseFactors == m_fitType)
                    {
                        return GetResponse_Linear(amount);
                    }
                    return GetResponse_Quadratic(amount);
                }
                // DataFit models are evaluated by the library.
                return nlr.PredictValue(amount);
            }
            throw new ArgumentException(Properties.Resources.ErrMsg_ResponseNotDefined);
        }

        public double[] Response(double[] amountArray)
        {
            if (IsSolved)
            {
                double[] predicted;
                // Same routing as the single-value overload, applied element by element.
                if (this.specialCase)
                {
                    predicted = GetResponses_SpecialCase(amountArray);
                }
                else
                {
                    predicted = new double[amountArray.Length];
                    for (int i = 0; i < amountArray.GetLength(0); i++)
                    {
                        predicted[i] = nlr.PredictValue(amountArray[i]);
                    }
                }
                return predicted;
            }
            throw new ArgumentException(Properties.Resources.ErrMsg_ResponseNotDefined);
        }


        /// <summary>
        /// Utility Funcions, for apps that don't have access to curve fit elements (concentration and response values)
        /// </summary>
        public static double[] EvaluateFitFunction(double[] amounts,
            CurveFitType curveFitType, CurveFitOrigin originType, double a, double b, double c)
        {
            // Static, so it works from stored parameters without a fitted instance; each amount is
            // evaluated independently.
            double[] responses = new double[amounts.Length];
            for (int i = 0; i < amounts.Length; i++)
            {
                responses[i] = EvaluateFitFunction( amounts[i], curveFitType, originType, a, b, c);
            }
            return responses;
        }


        /// <summary>
        /// Apply "response = Curve_Func(amount)" based on calibration parameters
        /// Just interpret data from param arrays
        /// </summary>
        public static double EvaluateFitFunction(double amount,
            CurveFitType curveFitType, CurveFitOrigin originType, double a, double b, double c)
        {
            // Unknown types return 0.
            double response = 0;

            switch (curveFitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == originType)
                    {
                        response = (a * amount);
                    }
                    else
                    {
                        response = a * amount + b;
                    }
                    break;

                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == originType)
                    {
                        // Horner form of a*x^2 + b*x; a forced origin drops c. Example a=1, b=0,
                        // c=1 at amount 2 gives 5 without a forced origin.
                        response = (a * amount + b) * amount;
                    }
                    else
                    {
                        response = (a * amount + b) * amount + c;
                    }
                    break;

                case CurveFitType.fitPower:
                    if (CurveFitOrigin.originBlankOffset == originType)
                    {
                        // Only the blank-offset power model adds c.
                        response = a * Math.Pow(amount, b) + c;
                    }
                    else
                    {
                        response = a * Math.Pow(amount, b);
                    }
                    break;

                case CurveFitType.fitFirstOrderLog:
                    response = (a + b * Math.Log(amount));
                    break;

                case CurveFitType.fitSecondOrderLog:
                    double logAmt = Math.Log(amount);
                    // Example a=0, b=1, c=0 at amount 3: ln 3 is exponentiated back to 3.
                    response = (a + logAmt * (b + c * logAmt));
                    response = Math.Exp(response);
                    break;

                case CurveFitType.fitAverageOfResponseFactors:
                    response = a * amount;
                    break;

                default:
                    break;
            }

            return response;
        }

        public double EvaluateInverseFitFunction(double response, CurveFitType curveFitType, CurveFitOrigin originType, double a, double b, double c)
        {
            // Instance method because the quadratic cases choose a root using minAmount and
            // maxAmount from the last fit; unknown types return −1.
            double amount = -1.0;

            switch (curveFitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == originType)
                    {
                        amount = response / a;
                    }
                    else
                    {
                        amount = (response - b) / a;
                    }
                    break;

                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == originType)
                    {
                        amount = FindBestQuadraticRoot(a, b, 0, response);
                    }
                    else
                    {
                        amount = FindBestQuadraticRoot(a, b, c, response);
                    }
                    break;

                case CurveFitType.fitPower:
                    // Solves y = a*x^b + c, with the given c subtracted for every origin; a
                    // non-positive ratio has no real power root and gives 0. Example a=2, b=2,
                    // c=0, y=8: ratio 4, amount 2.
                    double c2 = (response - c) / a;
                    if (c2 > 0.0)
                    {
                        amount = Math.Pow(c2, 1.0 / b);
                    }
                    else
                    {
                        amount = 0.0;
                    }
                    break;

                case CurveFitType.fitFirstOrderLog:
                    // Inverts y = a + b*ln x; e.g. a=1, b=2, y=5 gives e^2.
                    amount = Math.Exp( (response - a) / b );
                    break;

                case CurveFitType.fitSecondOrderLog:
                    double logResponse = Math.Log(response);
                    // The second-order log model is ln(y) = a + b*L + c*L^2 with L = ln(x). The
                    // coefficients are passed in the order (c, b, a) so the solver sees c*L^2 +
                    // b*L + (a - ln y) = 0, whose roots are log amounts.
                    amount = FindBestQuadraticRoot(c, b, a, logResponse, true);
                    // The no-real-root markers are passed back unchanged instead of being
                    // exponentiated.
                    if (amount != double.MaxValue && amount != double.MinValue)
                    {
                        amount = Math.Exp(amount);
                    }
                    break;

                case CurveFitType.fitAverageOfResponseFactors:
                    // Inverts y = a*x.
                    amount = response / a;
                    break;

                default:
                    break;
            }

            return amount;
        }

        //
        // if curve func undefined for c <= 0 use quantRange.low
        //
        public static double GetFitFunctionRangeBottom(CurveFitType curveFitType, CurveFitOrigin originType,
            double quantRangeLow, double a, double b, double c)
        {
            // Static lower bound of amounts at which the fit function is usable. Types not handled
            // below, such as power, return 0.
            double rangeBottom = 0.0;

            switch (curveFitType)
            {
                case CurveFitType.fitLinear:
                    // The x-intercept of a*x + b; e.g. a=2, b=−4 gives 2.
                    rangeBottom = -b / a;
                    break;

                case CurveFitType.fitQuadratic:
                    // A negative discriminant gives NaN here, and Math.Min then returns NaN.
                    // Otherwise the root is capped at 0: a=1, b=0, c=−4 give root 2 and a bottom
                    // of 0.
                    double b2 = Math.Sqrt(b * b - (4.0 * a * c));
                    if (a > 0.0)
                    {
                        rangeBottom = Math.Min(0.0, (-b + b2) / (2.0 * a));
                    }
                    else
                    {
                        rangeBottom = Math.Min(0.0, (-b - b2) / (2.0 * a));
                    }
                    break;

                case CurveFitType.fitFirstOrderLog:
                    if (a > 0.0)
                    {
                        // Amount where a + b*ln x = 0; e.g. a=2, b=1 gives e^−2 ≈ 0.135.
                        rangeBottom = Math.Exp(-a / b);
                    }
                    else
                    {
                        rangeBottom = quantRangeLow;
                    }
                    break;

                case CurveFitType.fitSecondOrderLog:
                    // −b/(2c) is the vertex of the quadratic in ln x; e.g. b=2, c=1 give tangent 1
                    // and bottom e^−1 ≈ 0.368.
                    double tangent = b / (2.0 * c);
                    if (tangent > 0.0)
                    {
                        rangeBottom = Math.Exp(-tangent);
                    }
                    else
                    {
                        rangeBottom = quantRangeLow;
                    }
                    break;

                default:
                    break;
            }

            return rangeBottom;
        }


        public double[] GetResiduals()
        {
            if (IsSolved)
            {
                if (this.specialCase)
                {
                    return GetResiduals_SpecialCase();
                }
                else
                {
                    // DataFit's residual table is exported as an array; the closed-form path
                    // computes residuals itself.
                    return (double[])nlr.ResultTables["Residuals"].ExportToArray();
                }
            }
            throw new ArgumentException(Properties.Resources.ErrMsg_ResidualsNotDefined);
        }


        public CurveFitType CurveFitType
        {
            get
            {
                return m_fitType;
            }
        }


        public CurveFitOrigin CurveFitOrigin
        {
            get
            {
                return m_fitOrigin;
            }
        }


        public CurveFitWeighting CurveFitWeighting
        {
            get
            {
                return m_fitWeighting;
            }
        }

        public double MaxPercentResidual
        {
            get
            {
                // 0 is both the not-computed marker and a possible result, so a fit with zero
                // residuals runs FindOutlier on every read.
                if (maxPercentResidual == 0.0)
                {
                    FindOutlier();
                }
                return maxPercentResidual;
            }
        }

        public short OutlierIndex
        {
            get
            {
                // The index counts the caller's points, so an included origin point is not
                // counted.
                if (-1 == outlierIndex)
                {
                    FindOutlier();
                }
                return outlierIndex;
            }
        }


        public bool IsSolved
        {
            get
            {
                // Before any fit both branches give false: specialCase is false and nlr is null.
                if (this.specialCase)
                {
                    return this.specialCaseSolved;
                }
                else
                {
                    return ((null != nlr) && nlr.IsSolved);
                }
            }
        }

        public CurveFitStatus CurveFitStatus
        {
            get
            {
                CurveFitStatus retValue = CurveFitStatus.Success;

                if (!this.IsSolved)
                {
                    if (specialCase)
                    {
                        // A closed-form fit fails either by NaN parameters (Overflow) or by having
                        // too few points (NotConverged).
                        retValue = this.overflow ? CurveFitStatus.Overflow : CurveFitStatus.NotConverged;
                    }
                    else if (null == nlr)
                    {
                        // No fit has reached DataFit yet: none was made, or the first was refused.
                        retValue = CurveFitStatus.notCalculated;
                    }
                    else
                    {
                        string lastError = nlr.LastSolveError;
                        // The reason is recovered by matching text in DataFit's last error
                        // message.
                        if (lastError.Contains("enough data points"))
                        {
                            retValue = CurveFitStatus.NotEnoughDataPoints;
                        }
                        else if (lastError.Contains("poor"))
                        {
                            retValue = CurveFitStatus.NotConverged;
                        }
                        else
                        {
                            retValue = CurveFitStatus.UnknownError;
                        }
                    }
                }

                return retValue;
            }

        }

        public bool IsDefinedB()
        {
            // False for a linear fit forced through the origin and for average of response
            // factors; true otherwise, including power where B is the exponent.
            return ((CurveFitOrigin.originForce != m_fitOrigin || CurveFitType.fitLinear != m_fitType)
                && CurveFitType.fitAverageOfResponseFactors != m_fitType);
        }


        public bool IsDefinedC()
        {
            // True for quadratic or second-order log without a forced origin, and for power with a
            // blank offset; a linear blank-offset fit holds its intercept in B, not C.
            return ((((CurveFitType.fitQuadratic == m_fitType || CurveFitType.fitSecondOrderLog == m_fitType) && CurveFitOrigin.originForce != m_fitOrigin)
                || (CurveFitType.fitPower == m_fitType && CurveFitOrigin.originBlankOffset == m_fitOrigin)));
        }

        public static CurveFitType GetDefaultCurveFitType()
        {
            CurveFitType defaultCurveFitType = CurveFitType.fitLinear;
            try
            {
                // The configured text must match an enum member name exactly; any parse failure
                // keeps the default and is traced.
                defaultCurveFitType = (CurveFitType)Enum.Parse(typeof(CurveFitType), CurveFitConfig.CurveFitType);
            }
            catch (Exception)
            { 
                Trace.WriteLine("Invalid default curve fit type: " + CurveFitConfig.CurveFitType);
            }
            return defaultCurveFitType;
        }

        public static CurveFitOrigin GetDefaultFitOriginType()
        {
            CurveFitOrigin defaultFitOriginType = CurveFitOrigin.originForce;
            try
            {
                // Same rule as the fit type, with forced origin as the fallback.
                defaultFitOriginType = (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), CurveFitConfig.CurveFitOrigin);
            }
            catch (Exception)
            { 
                Trace.WriteLine("Invalid default fit origin type: " + CurveFitConfig.CurveFitOrigin);
            }
            return defaultFitOriginType;
        }

        public static CurveFitWeighting GetDefaultFitWeightType()
        {
            CurveFitWeighting defaultFitWeightType = CurveFitWeighting.weightEqual;
            try
            {
                // Same rule, with equal weighting as the fallback.
                defaultFitWeightType = (CurveFitWeighting)Enum.Parse(typeof(CurveFitWeighting), CurveFitConfig.CurveFitWeight);
            }
            catch (Exception)
            { 
                Trace.WriteLine("Invalid default fit weight type: " + CurveFitConfig.CurveFitWeight);
            }
            return defaultFitWeightType;
        }

        public static bool IsValidFit(CurveFitType fitType, CurveFitWeighting weighting, CurveFitOrigin origin)
        {
            // Assumes no zero-amount point, so the zero-concentration checks are skipped.
            return (null == CurveFit.ValidateFit(fitType, weighting, origin, false));
        }

        public static bool IsValidFit(CurveFitType fitType, CurveFitWeighting weighting, CurveFitOrigin origin, bool zeroConc)
        {
            return (null == CurveFit.ValidateFit(fitType, weighting, origin, zeroConc));
        }

        public static string ValidateFit(CurveFitType fitType, CurveFitWeighting weighting, CurveFitOrigin origin, bool zeroConc)
        {
            // Later checks overwrite earlier messages, so originInclude with log weighting and a
            // first-order log fit reports the log-fit message; null means valid.
            string retErrString = null;

            if (CurveFitOrigin.originInclude == origin)
            {
                if (CurveFitWeighting.weightLog == weighting)
                {
                    retErrString = Properties.Resources.Msg_CantIncludeOriginWithLogWeight;
                }
                else if (CurveFitWeighting.weightOneOverSDSquared == weighting)
                {
                    retErrString = Properties.Resources.Msg_CantIncludeOriginWithSD2Weight;
                }

                if (CurveFitType.fitFirstOrderLog == fitType)
                {
                    retErrString = Properties.Resources.Msg_CantIncludeOriginWithLogFit;
                }
                else if (CurveFitType.fitSecondOrderLog == fitType)
                {
                    retErrString = Properties.Resources.Msg_CantIncludeOriginWith2ndOrderLogFit;
                }
            }
            else if (CurveFitOrigin.originForce == origin)
            {
                if (CurveFitType.fitFirstOrderLog == fitType)
                {
                    retErrString = Properties.Resources.Msg_CantForceOriginWithLogFit;
                }
                else if (CurveFitType.fitSecondOrderLog == fitType)
                {
                    retErrString = Properties.Resources.Msg_CantForceOriginWith2ndOrderLogFit;
                }
            }
            else if (CurveFitOrigin.originBlankOffset == origin)
            {
                if (CurveFitType.fitAverageOfResponseFactors == fitType)
                {
                    retErrString = Properties.Resources.Msg_CantUseBlankOffsetWithAvgRespFactors;
                }
                else if (CurveFitType.fitFirstOrderLog == fitType)
                {
                    retErrString = Properties.Resources.Msg_CantUseBlankOffsetWithLogFit;
                }
                else if (CurveFitType.fitSecondOrderLog == fitType)
                {
                    retErrString = Properties.Resources.Msg_CantUseBlankOffsetWith2ndOrderLogFit;
                }
            }

            // Zero-amount checks run only when the combination itself passed, so at most one
            // message is returned.
            if (zeroConc && (retErrString == null))
            {
                if (CurveFitWeighting.weightOneOverX == weighting)
                {
                    retErrString = Properties.Resources.Msg_CantHaveZeroConcPointWithOneOverXWeighting;
                }
                else if (CurveFitWeighting.weightOneOverXSquared == weighting)
                {
                    retErrString = Properties.Resources.Msg_CantHaveZeroConcPointWithOneOverX2Weighting;
                }
                else if (CurveFitWeighting.weightLog == weighting)
                {
                    retErrString = Properties.Resources.Msg_CantHaveZeroConcPointWithLogWeighting;
                }
            }

            return retErrString;
        }

        public string GetFitTypeString()
        {
            // Uses the enum member names, not localized text.
            return String.Format(System.Globalization.CultureInfo.CurrentUICulture, "Fit type = {0}, Origin type = {1}, Weighting = {2}"
                , m_fitType, m_fitOrigin, m_fitWeighting);
        }

        private static double GetMinimumAmountForLogWeighting(double[] amounts)
        {
            double minAmt = double.MaxValue;

            for (int i = 0; i < amounts.Length; i++)
            {
                minAmt = Math.Min(amounts[i], minAmt);
            }

            // Halving keeps the smallest weight at ln 2 instead of ln 1 = 0; e.g. smallest amount
            // 4 gives reference 2.
            minAmt /= 2.0;

            return minAmt;
        }

        private double FindBestQuadraticRoot(
            double a,
            double b,
            double c,
            double response,
            bool logAmount = false)
        {
            // Picks the root of a*x^2 + b*x + (c - response) = 0 that lies in the calibrated
            // amount range [minAmount, maxAmount], or in its log when x is a log amount
            // (logAmount). If both roots are in range, the smaller one
            // wins. If neither is, the root nearer to the range wins. If there is no real root, it
            // returns double.MinValue when a >= 0 and double.MaxValue otherwise, and callers test
            // for these values. Example: a=1, b=0, c=0, response=4 gives roots -2 and 2, and with
            // range [1,5] the result is 2.
            double conc = double.MinValue;
            // Moving the response into the constant term turns a*x^2 + b*x + c = response into a
            // root search.
            double solution = c - response;
            double rad = b * b - 4.0 * a * solution;
            if (rad >= 0.0)
            {
                double base2 = Math.Sqrt(rad);
                double minusRoot = (-b - base2) / (2.0 * a);
                double plusRoot = (-b + base2) / (2.0 * a);
                // For log amounts the range is compared in log space, matching roots that are
                // logarithms.
                double rangeMax = logAmount ? Math.Log(this.maxAmount) : this.maxAmount;
                double rangeMin = logAmount ? Math.Log(this.minAmount) : this.minAmount;
                if ((minusRoot >= rangeMin) && (minusRoot <= rangeMax))
                {
                    if ((plusRoot >= rangeMin) && (plusRoot <= rangeMax))
                    {
                        conc = minusRoot < plusRoot ? minusRoot : plusRoot;
                        return conc;
                    }
                    conc = minusRoot;
                    return conc;
                }
                if ((plusRoot >= rangeMin) && (plusRoot <= rangeMax))
                {
                    conc = plusRoot;
                    return conc;
                }
                // Distance outside the range on whichever side the root lies; e.g. range [1,5]
                // with roots −3 and 7 gives distances 4 and 2, so 7 is chosen.
                double minusRootDistance = (minusRoot > rangeMax) ? (minusRoot - rangeMax) : (rangeMin - minusRoot);
                double plusRootDistance = (plusRoot > rangeMax) ? (plusRoot - rangeMax) : (rangeMin - plusRoot);
                conc = (minusRootDistance < plusRootDistance) ? minusRoot : plusRoot;
                return conc;
            }
            if (a >= 0.0)
            {
                conc = double.MinValue;
                return conc;
            }
            conc = double.MaxValue;
            return conc;
        }

        private void FindOutlier()
        {
            // Uses the public residual path, so an unsolved fit throws from here.
            double[] resid = this.GetResiduals();
            double inv_res, maxRes = double.MinValue;
            // Skips the prepended origin point, whose residual is not one of the caller's points.
            int start = (short)((CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0);
            this.outlierIndex = -1;
            int index = -1;

            for (int i = start; i < resid.Length; i++)
            {
                inv_res = Math.Abs(resid[i]);
                if (inv_res > maxRes)
                {
                    maxRes = inv_res;
                    index = i;
                    // Stored relative to the caller's points by subtracting the origin offset.
                    this.outlierIndex = (short)(i - start);
                }
            }

            if (index >= 0 && maxRes > 0.0)
            {
                // Percent relative to the observed response at that point; e.g. responses 10 and
                // 20 with residuals 0.5 and −2 pick the second point and give 10%.
                maxPercentResidual = 100.0 * maxRes / responses[index];
            }
            else
            {
                this.maxPercentResidual = 0.0;
            }
        }

        private string FormatParam(double param, string format)
        {
            // Returns the sign with surrounding spaces so it can follow another term; e.g. −1.5
            // with "F4" gives " - 1.5000".
            if (param >= 0.0)
            {
                return " + " + param.ToString(format, CultureInfo.CurrentUICulture);
            }
            return " - " + Math.Abs(param).ToString(format, CultureInfo.CurrentUICulture);
        }
    }
}
