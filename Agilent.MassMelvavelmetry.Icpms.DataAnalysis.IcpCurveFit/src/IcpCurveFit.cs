/*
 * Fits response against amount by weighted least squares, either with its own solver for linear
 * and quadratic curves or by handing the whole job to a CurveFit instance. Each Fit overload maps
 * the ICP fit type, weighting and origin enums onto the quant enums and sets the shared state:
 * m_UseBase, fit type, origin, weighting and blank offset. It then calls either m_curveFit.Fit or
 * FitImpl, which copies and weights the points and solves for the coefficients. Blank-offset fits
 * subtract the mean blank response and fix the constant term to it. The properties and evaluators
 * check m_UseBase to choose between m_curveFit and the coefficients kept here, so a Fit call must
 * come first. Static helpers validate fit combinations and evaluate or bound a curve from given
 * coefficients.
 */
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System;
using System.Collections.Generic;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class IcpCurveFit
    {
        /// <summary>
        /// Marks "no value". m_blankOffset holds it when a fit has no blank offset, and
        /// FindBestQuadraticRoot returns it when a downward quadratic never reaches the response.
        /// </summary>
        private const double Invalid = double.MaxValue;

        /// <summary>
        /// Number of points copied by the last FillDataPoints. The solvers divide by it as the
        /// total weight, which is correct only because the weights are normalised to sum to it.
        /// </summary>
        private int m_DataLength;
        /// <summary>
        /// Own-solver result. Only CalculateLinearFit and CalculateQuadraticFit set it true, and
        /// each own-solver Fit clears it first, so a failed fit reads as unsolved.
        /// </summary>
        private bool m_IsSolved;
        /// <summary>
        /// Copied from m_curveFit.IsSolved after a delegated fit; the R getter in delegated mode
        /// checks it before returning m_r.
        /// </summary>
        private bool m_IsBaseSolved;
        /// <summary>
        /// Every public member branches on this first. Delegating Fit overloads set it true and the
        /// FitImpl overloads set it false, so the mode follows the last Fit call.
        /// </summary>
        private bool m_UseBase;

        /// <summary>
        /// Own-solver coefficients. The linear model is y = A·x + B and the quadratic is y = A·x² +
        /// B·x + C. A forced origin leaves the constant at 0 and a blank offset fixes it to
        /// m_blankOffset.
        /// </summary>
        private double modelA;
        private double modelB;
        private double modelC;
        /// <summary>
        /// Correlation coefficient. R returns it in both modes, so the delegating linear fits also
        /// compute it here.
        /// </summary>
        private double m_r;
        /// <summary>
        /// R² for own-solver fits only; in delegated mode R2 reads m_curveFit instead.
        /// </summary>
        private double m_r2;
        /// <summary>
        /// Copies of the fitted points and their normalised weights from FillDataPoints;
        /// GetResiduals and MaxPercentResidual run over these.
        /// </summary>
        private double[] m_x;
        private double[] m_y;
        private double[] m_w;
        /// <summary>
        /// Range of the fitted amounts. FindBestQuadraticRoot uses it to prefer a root inside the
        /// calibrated range; the response range is tracked alongside.
        /// </summary>
        private double m_maxX;
        private double m_maxY;
        private double m_minX;
        private double m_minY;
        /// <summary>
        /// Used for every query while m_UseBase is true, for fit names at any time, and for the
        /// amount inversion in CalculateDL in both modes.
        /// </summary>
        private CurveFit m_curveFit;
        private CurveFitOrigin m_fitOrigin;
        private CurveFitType m_fitType;
        private CurveFitType m_baseFitType;
        private CurveFitWeighting m_fitWeighting;
        /// <summary>
        /// Own-solver status; delegated mode reports m_curveFit's status instead.
        /// </summary>
        private CurveFitStatus m_fitStatus;
        /// <summary>
        /// Mean blank response subtracted from every response in blank-offset fits, or Invalid when
        /// the fit has none.
        /// </summary>
        private double m_blankOffset;
        /// <summary>
        /// Number format used by EquationWithNumberFormat for all three coefficients.
        /// </summary>
        private String m_FormatStr;

        /// <summary>
        /// Starts unsolved in own-solver mode with a linear fit, origin ignored and equal weights;
        /// the G4 format applies until ForamtString is set.
        /// </summary>
        public IcpCurveFit()
        {
            m_IsSolved = false;
            m_IsBaseSolved = false;
            m_UseBase = false;
            modelA = 0.0;
            modelB = 0.0;
            modelC = 0.0;
            m_maxX = 0;
            m_maxY = 0;
            m_minX = 0;
            m_minY = 0;
            m_r = 0.0;
            m_r2 = 0.0;
            m_curveFit = new CurveFit();
            m_fitOrigin = CurveFitOrigin.originIgnore;
            m_fitType = CurveFitType.fitLinear;
            m_baseFitType = CurveFitType.fitLinear;
            m_fitWeighting = CurveFitWeighting.weightEqual;
            m_fitStatus = CurveFitStatus.notCalculated;
            m_blankOffset = 0.0;
            m_FormatStr = "G4";
        }

        /// <summary>
        /// Own-solver fit with 1/SD² weights and no blank offset. Excluded fits and blank-offset or
        /// include origins end with a status, not an exception, while fit types other than linear
        /// and quadratic throw. When the fit is solved, R and R² are computed from the points
        /// alone.
        /// </summary>
        public void Fit(double[] amounts, double[] responses, double[] SD, IcpCurveFitType icpFitType, IcpCurveFitOrigin icpOrigin)
        {
            // Exclusion is reported as NotEnoughDataPoints and leaves the object unsolved in
            // own-solver mode.
            if (icpFitType == IcpCurveFitType.fitExclude)
            {
                m_UseBase = false;
                m_IsSolved = false;
                m_fitStatus = CurveFitStatus.NotEnoughDataPoints;
                return;
            }

            CurveFitType fitType = ConvetToCurveFitType(icpFitType);
            // Linear (with zero) becomes a forced origin whatever icpOrigin says.
            CurveFitOrigin fitOrigin = ConvetToCurveFitOrigin(icpOrigin, icpFitType);

            m_IsSolved = false;

            // This overload has no blank responses to offset by, and the solver has no
            // include-origin path, so both origins stop here with illegalData and no coefficients.
            if (fitOrigin == CurveFitOrigin.originBlankOffset || fitOrigin == CurveFitOrigin.originInclude)
            {
                m_fitStatus = CurveFitStatus.illegalData;
                return;
            }

            if ((fitType != CurveFitType.fitLinear) && (fitType != CurveFitType.fitQuadratic))
            {
                throw new NotImplementedException();
            }

            m_UseBase = false;
            // Setting the offset to Invalid makes FitImpl reject a blank-offset origin, and it
            // keeps an offset from an earlier blank fit out of this one.
            m_blankOffset = Invalid;

            m_fitOrigin = fitOrigin;
            m_fitType = fitType;
            // The SD array is always read as 1/SD² weights here, and FillDataPoints throws if any
            // SD is 0.
            m_fitWeighting = CurveFitWeighting.weightOneOverSDSquared;

            FitImpl(amounts, responses, SD);

            // IsSolved is read after FitImpl because a short data set returns from FitImpl without
            // solving.
            if (IsSolved)
            {
                CalculateR(amounts, responses, false, 0.0);
                CalculateR2(amounts, responses, false, 0.0);
            }
        }

        /// <summary>
        /// Own-solver fit with the constant term fixed to the mean blank response and 1/SD²
        /// weights. Example: blanks 10 and 12 give an offset of 11, so the responses are fitted as
        /// y − 11 = A·x and B becomes 11. R and R² count each blank as an extra point at amount 0.
        /// </summary>
        public void Fit(double[] amounts, double[] responses, double[] SD, double[] blankOffsetArray, IcpCurveFitType icpFitType)
        {
            // Linear (with zero) goes through the origin, not through the mean of the blanks.
            if (icpFitType == IcpCurveFitType.Linear_With_Zero)
            {
                Fit(amounts, responses, SD, icpFitType, IcpCurveFitOrigin.originForce);
                return;
            }

            CurveFitType fitType;
            double averageBlankOffset = 0;
           
            // Plain mean of the blank responses, with each entry counted, repeated values
            // included.
            if (blankOffsetArray != null && blankOffsetArray.Length > 0)
            {
                foreach (double offset in blankOffsetArray)
                {
                    averageBlankOffset += offset;
                }
                averageBlankOffset /= blankOffsetArray.Length;
            }
            else
            {
                Fit(amounts, responses, SD, icpFitType, IcpCurveFitOrigin.originBlankOffset);
            }

            if (icpFitType == IcpCurveFitType.fitExclude)
            {
                m_UseBase = false;
                m_IsSolved = false;
                m_fitStatus = CurveFitStatus.NotEnoughDataPoints;
                return;
            }

            fitType = ConvetToCurveFitType(icpFitType);

            m_IsSolved = false;

            if ((fitType != CurveFitType.fitLinear) && (fitType != CurveFitType.fitQuadratic))
            {
                throw new NotImplementedException();
            }

            m_UseBase = false;
            // Set before FitImpl, which subtracts this offset from every response and keeps it as
            // the intercept.
            m_blankOffset = averageBlankOffset;

            m_fitType = fitType;
            // The origin is fixed to blank offset here; no ICP origin argument is taken.
            m_fitOrigin = CurveFitOrigin.originBlankOffset;
            m_fitWeighting =  CurveFitWeighting.weightOneOverSDSquared;

            FitImpl(amounts, responses, SD);

            if (IsSolved)
            {
                // Blanks join the R and R² data as (0, blank) points, so the correlation covers
                // the blank level as well as the standards.
                CalculateR(amounts, responses, blankOffsetArray);
                CalculateR2(amounts, responses, blankOffsetArray);
            }
        }

        /// <summary>
        /// Delegated fit on an IXYData set. m_curveFit solves it and every later query forwards to
        /// it. For a solved linear fit the points are copied out to compute m_r here, because R
        /// returns m_r even in delegated mode.
        /// </summary>
        public void Fit(IXYData points, IcpCurveFitType icpFt, IcpCurveFitWeighting icpWt, IcpCurveFitOrigin icpOr)
        {
            if (icpFt == IcpCurveFitType.fitExclude)
            {
                m_UseBase = false;
                m_IsSolved = false;
                m_fitStatus = CurveFitStatus.NotEnoughDataPoints;
                return;
            }

            CurveFitType fitType = ConvetToCurveFitType(icpFt);

            CurveFitWeighting fitWeighting = ConvetToCurveFitWeighting(icpWt);
            CurveFitOrigin fitOrigin = ConvetToCurveFitOrigin(icpOr, icpFt);

            // Switching to delegated mode before the fit means A, B, Equation and the rest read
            // from m_curveFit from here on, even if the fit fails.
            m_UseBase = true;
            m_baseFitType = fitType;

            m_curveFit.Fit(points, fitType, fitWeighting, fitOrigin);

            m_IsBaseSolved = m_curveFit.IsSolved;

            // Only linear fits get an R; the R getter throws for other types.
            if (m_IsBaseSolved && (m_baseFitType == CurveFitType.fitLinear))
            {
                int i;
                double[] x = new double[points.Count];
                double[] y = new double[points.Count];

                for (i = 0; i < points.Count; i++)
                {
                    x[i] = points.XYStore.GetX(i);
                    y[i] = points.XYStore.GetY(i);
                }

                CalculateR(x, y, false, 0.0);
            }
        }

        /// <summary>
        /// Own-solver blank-offset fit like the SD overload with blanks, but with the caller's
        /// weighting and no SDs. Only R is computed afterwards, with each blank counted as a point
        /// at amount 0.
        /// </summary>
        public void Fit(double[] amounts, double[] responses, double[] blankOffsetArray, IcpCurveFitType icpFitType, IcpCurveFitWeighting icpWeighting)
        {
            // Linear (with zero) goes through the origin, not through the mean of the blanks.
            if (icpFitType == IcpCurveFitType.Linear_With_Zero)
            {
                Fit(amounts, responses, icpFitType, icpWeighting, IcpCurveFitOrigin.originForce);
                return;
            }

            double averageBlankOffset = 0;
            double eachBlankOffset;
            int i;
            double[] weight;

            if (blankOffsetArray != null && blankOffsetArray.Length > 0)
            {
                foreach (double offset in blankOffsetArray)
                {
                    eachBlankOffset = offset;
                    averageBlankOffset += eachBlankOffset;
                }

                averageBlankOffset /= blankOffsetArray.Length;
            }
            else
            {
                Fit(amounts, responses, icpFitType, icpWeighting, IcpCurveFitOrigin.originBlankOffset);
            }

            if (icpFitType == IcpCurveFitType.fitExclude)
            {
                m_UseBase = false;
                m_IsSolved = false;
                m_fitStatus = CurveFitStatus.NotEnoughDataPoints;
                return;
            }

            CurveFitType fitType = ConvetToCurveFitType(icpFitType);
            CurveFitWeighting fitWeighting = ConvetToCurveFitWeighting(icpWeighting);

            // An array of ones is passed as the SD argument. 1/SD² weighting then gives every
            // point weight 1, and FillDataPoints' zero-SD check never fires.
            weight = new double[amounts.Length];
            for (i = 0; i < amounts.Length; i++)
            {
                weight[i] = 1;
            }

            m_UseBase = false;
            m_blankOffset = averageBlankOffset;

            m_fitType = fitType;
            m_fitOrigin = CurveFitOrigin.originBlankOffset;
            // Unlike the SD overloads, the caller's weighting is kept, so ValidateFit in FitImpl
            // judges this combination.
            m_fitWeighting = fitWeighting;

            FitImpl(amounts, responses, weight);

            if (IsSolved)
            {
                CalculateR(amounts, responses, blankOffsetArray);
            }
        }

        /// <summary>
        /// Delegated array fit: same as the IXYData overload, with m_curveFit working on the arrays
        /// directly and m_r computed here for solved linear fits.
        /// </summary>
        public void Fit(double[] amounts, double[] responses, IcpCurveFitType icpFitType, IcpCurveFitWeighting icpWeighting, IcpCurveFitOrigin icpOrigin)
        {
            if (icpFitType == IcpCurveFitType.fitExclude)
            {
                m_UseBase = false;
                m_IsSolved = false;
                m_fitStatus = CurveFitStatus.NotEnoughDataPoints;
                return;
            }

            CurveFitType fitType = ConvetToCurveFitType(icpFitType);
            CurveFitWeighting fitWeighting = ConvetToCurveFitWeighting(icpWeighting);
            CurveFitOrigin fitOrigin = ConvetToCurveFitOrigin(icpOrigin, icpFitType);

            m_UseBase = true;
            m_baseFitType = fitType;

            m_curveFit.Fit(amounts, responses, fitType, fitWeighting, fitOrigin);

            m_IsBaseSolved = m_curveFit.IsSolved;

            // m_baseFitType is the converted type, so Linear (with zero) and the other linear ICP
            // names count as linear here.
            if (m_IsBaseSolved && (m_baseFitType == CurveFitType.fitLinear))
            {
                CalculateR(amounts, responses, false, 0.0);
            }
        }

        /// <summary>
        /// Slope for linear fits, x² coefficient for quadratics. In own-solver mode it throws until
        /// a fit succeeds.
        /// </summary>
        public double A
        {
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.A;
                }

                if (IsSolved)
                {
                    return modelA;
                }

                throw new ArgumentException(String.Format(Resources.ErrMsg_ParamNotDefined, "A"));
            }
        }
        /// <summary>
        /// Intercept for linear fits, x coefficient for quadratics. A fixed constant can make it 0
        /// or the blank offset, so callers use IsDefinedB to tell whether it is free.
        /// </summary>
        public double B
        {
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.B;
                }

                if (IsSolved)
                {
                    return modelB;
                }

                throw new ArgumentException(String.Format(Resources.ErrMsg_ParamNotDefined, "B"));
            }
        }
        /// <summary>
        /// Constant term of a quadratic. In own-solver mode it exists only for quadratic and
        /// second-order log fits, and the two throws below tell an unsolved fit from a type with no
        /// C.
        /// </summary>
        public double C
        {
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.C;
                }

                if (IsSolved)
                {
                    if (CurveFitType.fitQuadratic == m_fitType || CurveFitType.fitSecondOrderLog == m_fitType)
                    {
                        return modelC;
                    }
                }

                if (!IsSolved)
                {
                    throw new ArgumentException(String.Format(Resources.ErrMsg_ParamNotDefined, "C"));
                }
                
                throw new ArgumentException(Resources.ErrMsg_CNotDefined + m_fitType);
            }
        }

        /// <summary>
        /// Defined only for a solved linear fit in either mode; both modes read m_r, which the Fit
        /// overloads fill.
        /// </summary>
        public double R
        {
            get 
            {
                if (m_UseBase)
                {
                    if (m_IsBaseSolved && (m_baseFitType == CurveFitType.fitLinear))
                    {
                        return m_r;
                    }

                    throw new ArgumentException(Resources.ErrMsg_RNotDefined);
                }

                if (m_IsSolved && (m_fitType == CurveFitType.fitLinear))
                {
                    return m_r;
                }

                throw new ArgumentException(Resources.ErrMsg_RNotDefined);
            }
        }

        /// <summary>
        /// Delegated mode takes R² from m_curveFit without a type check; own mode returns m_r2 only
        /// for a solved linear fit.
        /// </summary>
        public double R2
        {
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.R2;
                }

                if (m_IsSolved && (m_fitType == CurveFitType.fitLinear))
                {
                    return m_r2;
                }

                throw new ArgumentException(Resources.ErrMsg_RNotDefined);
            }
        }

       
        /// <summary>
        /// Excluded fits get the exclude text from resources; other types are named by m_curveFit
        /// after mapping to the quant type.
        /// </summary>
        public String GetFitName(IcpCurveFitType icpFt, bool localized)
        {
            if (icpFt == IcpCurveFitType.fitExclude)
            {
                return Resources.Str_fitExclude;
            }
            CurveFitType fitType = ConvetToCurveFitType(icpFt);
           
            return m_curveFit.GetFitName(fitType, localized);
        }

        /// <summary>
        /// Same as the overload above with localized names, except that an excluded fit is named by
        /// its enum member name.
        /// </summary>
        public String GetFitName(IcpCurveFitType icpFt)
        {
            if (icpFt == IcpCurveFitType.fitExclude)
            {
                return icpFt.ToString();
            }
            CurveFitType fitType = ConvetToCurveFitType(icpFt);
            return m_curveFit.GetFitName(fitType, true);
        }
        /// <summary>
        /// Own-solver mode formats with the F4 or E4 choice made per coefficient in
        /// FormatFitFormula.
        /// </summary>
        public String Equation
        { 
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.Equation;
                }
                return FormatFitFormula("");
            }
        }
        /// <summary>
        /// Uses ForamtString (G4 by default) for every coefficient. FormatFitFormula checks the
        /// mode itself, so this works in both modes.
        /// </summary>
        public String EquationWithNumberFormat
        {
            get
            {
                return FormatFitFormula(ForamtString);
            }
        }
        /// <summary>
        /// Solves the linear model for x: x = (1/A)·y − B/A. Example: A = 2, B = 1 gives newA =
        /// 0.5, newB = −0.5 and "x = 0.5000 * y - 0.5000"; a forced origin drops the second term.
        /// Quadratic and other types throw.
        /// </summary>
        public string InverseLinearEquation
        {
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.InverseLinearEquation;
                }

                if (!IsSolved)
                {
                    throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
                }

                double newA = 1 / modelA;
                double newB = -(modelB / modelA);
                // Magnitudes at or below 0.001 switch to exponent notation so that values too
                // small for four decimal places keep their digits.
                String formatA = Math.Abs(newA) > 0.001 ? "F4" : "E4";
                String formatB = Math.Abs(newB) > 0.001 ? "F4" : "E4";
             
                switch (m_fitType)  // only for linear
                {
                    case CurveFitType.fitLinear:
                    case CurveFitType.fitAverageOfResponseFactors:
                        if (CurveFitOrigin.originForce == m_fitOrigin)
                        {
                            return String.Format("x = {0} * y", newA.ToString(formatA));
                        }
                        else
                        {
                            return String.Format("x = {0} * y {1}", newA.ToString(formatA), FormatParam(newB, formatB));
                        }
                }
                throw new ApplicationException(Resources.Msg_NoInverseEquation);
            }
        }

        /// <summary>
        /// Evaluates the fitted curve at one amount; in own-solver mode through
        /// EvaluateFitFunction, so only linear and quadratic fits work.
        /// </summary>
        public double Response(double amount)
        {
            if (m_UseBase)
            {
                return m_curveFit.Response(amount);
            }

            if (m_IsSolved)
            {
                return EvaluateFitFunction(amount);
            }
            throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
        }

        /// <summary>
        /// Same as the single-amount overload, point by point, with output order matching the
        /// input.
        /// </summary>
        public double[] Response(double[] amountArray)
        {
            if (m_UseBase)
            {
                return m_curveFit.Response(amountArray);
            }

            if (m_IsSolved)
            {
                int i;
                double[] responseArray;
                responseArray = new double[amountArray.Length];

                for (i = 0; i < amountArray.Length; i++)
                {
                    responseArray[i] = EvaluateFitFunction(amountArray[i]);
                }
                return responseArray;
            }
            throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
        }

        /// <summary>
        /// Finds the amount for a response from the given coefficients, not the stored ones. A
        /// linear fit gives (response − b)/a, or response/a through the origin. A quadratic picks a
        /// root with FindBestQuadraticRoot, which uses the amount range of the last own-solver fit.
        /// Example: a = 2, b = 1 and response 5 give 2.
        /// </summary>
        public double EvaluateInverseFitFunction(double response, IcpCurveFitType icpCurveFitType, IcpCurveFitOrigin icpOriginType, double a, double b, double c)
        {
            if (icpCurveFitType == IcpCurveFitType.fitExclude)
            {
                throw new NotImplementedException();
            }

            // The conversion runs before the delegated branch, so a name with no quant match
            // throws in either mode.
            CurveFitType curveFitType = ConvetToCurveFitType(icpCurveFitType);
            CurveFitOrigin originType = ConvetToCurveFitOrigin(icpOriginType, icpCurveFitType);

            double amount = 0;

            if (m_UseBase)
            {
                return m_curveFit.EvaluateInverseFitFunction(response, curveFitType, originType, a, b, c);
            }

            switch (curveFitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == originType)
                    {
                        amount = response / a; 
                    }
                    else
                    {
                        amount = ((response - b) / a);
                    }
                    break;

                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == originType)
                    {
                        // Through the origin the constant is taken as 0 whatever c holds.
                        amount = FindBestQuadraticRoot(a, b, 0, response);
                    }
                    else
                    {
                        amount = FindBestQuadraticRoot(a, b, c, response);
                    }
                    break;

                default:
                    throw new NotImplementedException();
            }
            return amount;
        }

        /// <summary>
        /// Each residual is observed minus fitted response, in the order the points were passed to
        /// the last fit.
        /// </summary>
        public double[] GetResiduals()
        {
            if (m_UseBase)
            {
                return m_curveFit.GetResiduals();
            }

            if (m_IsSolved)
            {
                int i;
                double[] residualArray;

                residualArray = new double[m_x.Length];

                for (i = 0; i < m_x.Length; i++)
                {
                    residualArray[i] = m_y[i] - EvaluateFitFunction(m_x[i]);
                }

                return residualArray;
            }
            throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
        }

        /// <summary>
        /// Reports the fit type in ICP terms through ConvetByName, from m_curveFit in delegated
        /// mode. Linear (with zero) comes back as the plain linear name.
        /// </summary>
        public IcpCurveFitType CurveFitTypeProp
        {
            get
            {
                if (m_UseBase)
                {
                    return ConvetToIcpCurveFitType(m_curveFit.CurveFitType);
                }
                return ConvetToIcpCurveFitType(m_fitType);
            }
        }

        public IcpCurveFitOrigin CurveFitOriginProp
        {
            get
            {
                if (m_UseBase)
                {
                    return ConvetToIcpCurveFitOrigin(m_curveFit.CurveFitOrigin);
                }
                return ConvetToIcpCurveFitOrigin(m_fitOrigin);
            }
        }

        public IcpCurveFitWeighting CurveFitWeightingProp
        {
            get
            {
                if (m_UseBase)
                {
                    return ConvetToIcpCurveFitWeighting(m_curveFit.CurveFitWeighting);
                }
                return ConvetToIcpCurveFitWeighting(m_fitWeighting);
            }
        }

        /// <summary>
        /// Largest |observed − fitted| / |observed| as a percentage over the fitted points.
        /// Example: observed 10 and fitted 9.5 give 5.
        /// </summary>
        public double MaxPercentResidual
        {
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.MaxPercentResidual;
                }

                if (m_IsSolved)
                {
                    int i;
                    double maxPercentResidual = 0.0;
                    double[] percentResidual;
                    
                    percentResidual = new double[m_x.Length];

                    for (i = 0; i < m_x.Length; i++)
                    {
                        percentResidual[i] = (Math.Abs((m_y[i] - EvaluateFitFunction(m_x[i])) / m_y[i])) * 100;
                        if (percentResidual[i] > maxPercentResidual)
                        {
                            maxPercentResidual = percentResidual[i];
                        }
                    }

                    return maxPercentResidual;
                }
                throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
            }
        }

        /// <summary>
        /// Delegated mode reports m_curveFit's state, not m_IsBaseSolved, so the two can differ
        /// only until the next delegated Fit.
        /// </summary>
        public bool IsSolved
        { 
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.IsSolved;
                }
                return this.m_IsSolved;
            }
        }

        public CurveFitStatus CurveFitStatus
        {
            get 
            {
                if (m_UseBase)
                {
                    return m_curveFit.CurveFitStatus;
                }
                return this.m_fitStatus;
            }
        }

        /// <summary>
        /// B is free except for linear fits through the origin and for average response factors.
        /// BEC and CalculateDL use this to pass 0 instead of reading B.
        /// </summary>
        public bool IsDefinedB()
        {
            if (m_UseBase)
            {
                return m_curveFit.IsDefinedB();
            }

            return !(((CurveFitOrigin.originForce == m_fitOrigin) && (m_fitType == CurveFitType.fitLinear)) || (CurveFitType.fitAverageOfResponseFactors == m_fitType));
        }

        /// <summary>
        /// C is free for quadratic and second-order log fits not forced through the origin, and for
        /// power fits with a blank offset.
        /// </summary>
        public bool IsDefinedC()
        {
            if (m_UseBase)
            {
                return m_curveFit.IsDefinedC();
            }

            return (((CurveFitType.fitQuadratic == m_fitType) || (CurveFitType.fitSecondOrderLog == m_fitType)) && (CurveFitOrigin.originForce != m_fitOrigin))
                || ((CurveFitType.fitPower == m_fitType) && (m_fitOrigin == CurveFitOrigin.originBlankOffset));
        }

        /// <summary>
        /// Own-solver mode lists the quant enum names of the stored fit settings.
        /// </summary>
        public String GetFitTypeString()
        {
            if (m_UseBase)
            {
                return m_curveFit.GetFitTypeString();
            }
            else
            {
                return String.Format("Fit type = {0}, Origin type = {1}, Weighting = {2}",
                    m_fitType,
                    m_fitOrigin,
                    m_fitWeighting);
            }
        }

        /// <summary>
        /// Checks a weighting against the data. Equal weights pass, and any other weighting needs a
        /// linear fit with the origin ignored. 1/x and 1/x² need every amount above 0, 1/y and 1/y²
        /// need every response above 0, and other weightings pass without a data check. Excluded
        /// fits pass.
        /// </summary>
        public bool IsWeightingPossible(
            double[] x,
            double[] y,
            IcpCurveFitType icpFt,
            IcpCurveFitWeighting icpWt,
            IcpCurveFitOrigin icpOr)
        {
            if (icpFt == IcpCurveFitType.fitExclude)
            {
                return true;
            }

            CurveFitType fitType = ConvetToCurveFitType(icpFt);
            CurveFitWeighting fitWeighting = ConvetToCurveFitWeighting(icpWt);
            CurveFitOrigin fitOrigin = ConvetToCurveFitOrigin(icpOr, icpFt);

            if (fitWeighting == CurveFitWeighting.weightEqual)
            {
                return true;
            }

            // Linear (with zero) maps to a forced origin, so it fails here for every weighting but
            // equal.
            if ((fitType == CurveFitType.fitLinear) && (fitOrigin == CurveFitOrigin.originIgnore))
            {
                if ((fitWeighting == CurveFitWeighting.weightOneOverXSquared) || (fitWeighting == CurveFitWeighting.weightOneOverX))
                {
                    for (int i = 0; i < x.Length; i++)
                    {
                        if (x[i] <= 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                else if ((fitWeighting == CurveFitWeighting.weightOneOverYSquared) || (fitWeighting == CurveFitWeighting.weightOneOverY))
                {
                    for (int i = 0; i < y.Length; i++)
                    {
                        if (y[i] <= 0)
                        {
                            return false;
                        }
                    }
                    return true;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Passes only a linear fit with the origin ignored and every SD above 0, plus excluded
        /// fits. The weighting only has to convert; its value doesn't enter the decision.
        /// </summary>
        public bool IsWeightingPossible(
            double[] SD,
            IcpCurveFitType icpFt,
            IcpCurveFitWeighting icpWt,
            IcpCurveFitOrigin icpOr)
        {
            if (icpFt == IcpCurveFitType.fitExclude)
            {
                return true;
            }

            CurveFitType fitType = ConvetToCurveFitType(icpFt);
            CurveFitWeighting fitWeighting = ConvetToCurveFitWeighting(icpWt);
            CurveFitOrigin fitOrigin = ConvetToCurveFitOrigin(icpOr, icpFt);

            if ((fitType == CurveFitType.fitLinear) && (fitOrigin == CurveFitOrigin.originIgnore))
            {
                for (int i = 0; i < SD.Length; i++)
                {
                    if (SD[i] <= 0)
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Negated amount at response 0, from the current coefficients with any undefined B or C
        /// passed as 0. Example: linear A = 2 and B = 1 give amount −0.5 at response 0, so BEC is
        /// 0.5; through the origin it is 0.
        /// </summary>
        public double BEC
        {
            get 
            {
                if (m_UseBase)
                {
                    return -m_curveFit.EvaluateInverseFitFunction(0,
                        m_curveFit.CurveFitType,
                        m_curveFit.CurveFitOrigin,
                        m_curveFit.A,
                        m_curveFit.IsDefinedB() ? m_curveFit.B : 0,
                        m_curveFit.IsDefinedC() ? m_curveFit.C : 0);
                }

                return -EvaluateInverseFitFunction(0,
                    this.CurveFitTypeProp,
                    this.CurveFitOriginProp,
                    this.A,
                    this.IsDefinedB() ? this.B : 0,
                    this.IsDefinedC() ? this.C : 0);
            }
        }
     
        /// <summary>
        /// Three times the blank SD is added to the curve's constant term, and the sum is turned
        /// back into an amount. Example: BlankSD 0.5 with linear A = 2, B = 1 gives response 2.5
        /// and amount 0.75. Types other than linear take C as the constant. An origin other than
        /// force, ignore or blank offset leaves the response at 0.
        /// </summary>
        public double CalculateDL(double BlankSD)
        {
           double responseValue = 0;    // We first estimate DL in response. This response DL is then backward calculated to concentration DL correcting fit type and offset

           if (m_UseBase)
           {
                if (m_curveFit.CurveFitOrigin == CurveFitOrigin.originForce)
                {
                    responseValue = BlankSD * 3;
                }
                else if (m_curveFit.CurveFitOrigin == CurveFitOrigin.originIgnore || m_curveFit.CurveFitOrigin == CurveFitOrigin.originBlankOffset)
                {
                    if (m_curveFit.CurveFitType == CurveFitType.fitLinear)
                   {
                        responseValue = BlankSD * 3 + m_curveFit.B;
                   }
                  else // quadratic
                  {
                        responseValue = BlankSD * 3 + m_curveFit.C;
                  }
                }

                return m_curveFit.EvaluateInverseFitFunction(responseValue, 
                    m_curveFit.CurveFitType,
                    m_curveFit.CurveFitOrigin,
                    m_curveFit.A,
                    m_curveFit.IsDefinedB() ? m_curveFit.B : 0,
                    m_curveFit.IsDefinedC() ? m_curveFit.C : 0);
           }

           // The own-solver path reads A, B and C through the properties, which throw if the fit
           // is unsolved, and inverts with m_curveFit's routine rather than this class's
           // EvaluateInverseFitFunction.
           if (m_fitOrigin == CurveFitOrigin.originForce)
            {
                responseValue = BlankSD * 3;
            }
            else if (m_fitOrigin == CurveFitOrigin.originIgnore || m_fitOrigin == CurveFitOrigin.originBlankOffset)
            {
                if (m_fitType == CurveFitType.fitLinear)
                {
                    responseValue = BlankSD * 3 + B;
                }
                else // quadratic
                {
                    responseValue = BlankSD * 3 + C;
                }
            }

            return m_curveFit.EvaluateInverseFitFunction(responseValue, 
                m_fitType,
                m_fitOrigin,
                A,
                IsDefinedB() ? B : 0,
                IsDefinedC() ? C : 0);
        }

        /// <summary>
        /// Format applied by EquationWithNumberFormat to every coefficient; no check is made on the
        /// value set.
        /// </summary>
        public String ForamtString
        {
            get
            {
                return m_FormatStr;
            }
            set
            {
                m_FormatStr = value;
            }
        }

        /// <summary>
        /// Core of the own-solver overloads. Callers must first set m_UseBase false and the fit
        /// type, origin, weighting and blank offset, because validation and the solvers read those
        /// fields. Invalid combinations and a missing blank offset throw, while too few points set
        /// NotEnoughDataPoints and return unsolved.
        /// </summary>
        private void FitImpl(double[] amounts, double[] responses, double[] SD)
        {
            // The properties turn the stored quant settings back into ICP terms so the public
            // ValidateFit rules apply. m_UseBase is already false, so they read this object's
            // fields.
            string fitError = ValidateFit(CurveFitTypeProp, CurveFitWeightingProp, CurveFitOriginProp);
            if (fitError != null)
            {
                throw new ArgumentException(fitError);
            }

            if ((m_blankOffset == Invalid) && (CurveFitOrigin.originBlankOffset == m_fitOrigin))
            {
                throw new ArgumentException(Resources.Msg_NoBlankOffset);
            }

            // FillDataPoints must run before the solvers, because they read m_x, m_y, m_w and
            // m_DataLength from it.
            if (!FillDataPoints(amounts, responses, SD))
            {
                m_IsSolved = false;
                m_fitStatus = CurveFitStatus.NotEnoughDataPoints;
                return;
            }

            // Only linear and quadratic are solved; every caller rejects other types before
            // reaching here.
            if (m_fitType == CurveFitType.fitLinear)
            {
                CalculateLinearFit();
            }

            if (m_fitType == CurveFitType.fitQuadratic)
            {
                CalculateQuadraticFit();
            }
        }

        /// <summary>
        /// Solves a·x² + b·x + c = response by the quadratic formula. It takes the root inside
        /// [m_minX, m_maxX], or the smaller one if both are inside; with neither inside it takes
        /// the root nearer the range. Example: a = 1, b = 0, c = 0, response 4 and range 0 to 5
        /// give roots −2 and 2, so it returns 2.
        /// </summary>
        private double FindBestQuadraticRoot(double a, double b, double c, double response)
        {
            double largestBelowX = double.MinValue;
            // Moving the response into the constant turns the lookup into a root search of a·x² +
            // b·x + c0 = 0.
            double c0 = c - response;
            double discriminant = (b * b) - 4.0 * a * c0;
            if (discriminant >= 0)
            {
                double squareRootDisc = Math.Sqrt(discriminant);
                double root1 = (-b - squareRootDisc) / (2.0 * a);
                double root2 = (-b + squareRootDisc) / (2.0 * a);

                double rangeHigh = m_maxX;
                double rangeLow = m_minX;

                if (root1 >= rangeLow && root1 <= rangeHigh)
                {
                    if (root2 >= rangeLow && root2 <= rangeHigh)
                    {
                        largestBelowX = (root1 < root2) ? root1 : root2;
                    }
                    else
                    {
                        largestBelowX = root1;
                    }
                }
                else if (root2 >= rangeLow && root2 <= rangeHigh)
                {
                    largestBelowX = root2;
                }
                else // outside of the range, look for closest root
                {
                    // Distance from each root to the nearer end of the range; on a tie root2 is
                    // taken.
                    double distanceToNeg = root1 > rangeHigh ? root1 - rangeHigh : rangeLow - root1;
                    double distanceToPos = root2 > rangeHigh ? root2 - rangeHigh : rangeLow - root2;
                    largestBelowX = (distanceToNeg < distanceToPos) ? root1 : root2;
                }
            }
            else if (a >= 0)
            {
                // With no real root the result is double.MinValue for a ≥ 0 and Invalid
                // (double.MaxValue) for a < 0.
                largestBelowX = double.MinValue;
            }
            else // a < 0
            {
                largestBelowX = Invalid;
            }

            return largestBelowX;
        }

        /// <summary>
        /// Weighted least squares for a straight line. The weights from FillDataPoints sum to
        /// m_DataLength, which lets the count serve as the total weight in the standard formulas.
        /// Sets the model and marks the fit solved.
        /// </summary>
        private void CalculateLinearFit()
        {
            double SigXY = 0.0;
            double SigX2 = 0.0;
            double SigY2 = 0.0;
            double SigX = 0.0;
            double SigY = 0.0;

            for (int i = 0; i < m_DataLength; i++)
            {
                // Blank-offset fits work on y − m_blankOffset, so a line through the origin of the
                // shifted data becomes y = A·x + offset.
                if (CurveFitOrigin.originBlankOffset == this.m_fitOrigin)
                {
                    SigXY = SigXY + m_x[i] * (m_y[i] - m_blankOffset) * m_w[i];
                    SigX2 = SigX2 + m_x[i] * m_x[i] * m_w[i];
                    SigY2 = SigY2 + (m_y[i] - m_blankOffset) * (m_y[i] - m_blankOffset) * m_w[i];
                    SigX = SigX + m_x[i] * m_w[i];
                    SigY = SigY + (m_y[i] - m_blankOffset) * m_w[i];
                }
                else
                {
                    SigXY = SigXY + m_x[i] * m_y[i] * m_w[i];
                    SigX2 = SigX2 + m_x[i] * m_x[i] * m_w[i];
                    SigY2 = SigY2 + m_y[i] * m_y[i] * m_w[i];
                    SigX = SigX + m_x[i] * m_w[i];
                    SigY = SigY + m_y[i] * m_w[i];
                }
            }

            if ((CurveFitOrigin.originBlankOffset == m_fitOrigin) || (CurveFitOrigin.originForce == m_fitOrigin))
            {
                // With the constant fixed, least squares gives A = Σw·x·y / Σw·x², with y already
                // shifted. Example: points (1, 12) and (2, 15), offset 10 and equal weights give
                // (1·2 + 2·5)/(1 + 4) = 2.4.
                modelA = SigXY / SigX2;

                if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                {
                    modelB = m_blankOffset;
                }
                else
                {
                    modelB = 0.0;
                }
            }
            else
            {
                // Free line. Example: (1, 3) and (2, 5) with equal weights give SigX 3, SigY 8,
                // SigXY 13 and SigX2 5, so A = (26 − 24)/(10 − 9) = 2 and B = 4 − 2·1.5 = 1.
                modelA = (m_DataLength * SigXY - SigX * SigY) / (m_DataLength * SigX2 - SigX * SigX);
                modelB = SigY / m_DataLength - modelA * (SigX / m_DataLength);
                m_r = (m_DataLength * SigXY - SigX * SigY) / (Math.Sqrt((m_DataLength * SigX2 - SigX * SigX) * (m_DataLength * SigY2 - SigY * SigY)));
            }

            m_IsSolved = true;
            m_fitStatus = CurveFitStatus.Success;
        }

        /// <summary>
        /// Weighted least squares for y = A·x² + B·x + C. The sums are used as named: SigXXYY holds
        /// Σw·x⁴, SigXXY Σw·x³, SigXX Σw·x², SigXY Σw·x, SigXYY Σw·x²·y, SigXXX Σw·x·y and SigX
        /// Σw·y. y is shifted by the blank offset where one applies.
        /// </summary>
        private void CalculateQuadraticFit()
        {
            double SigXXYY = 0.0;
            double SigXXY = 0.0;
            double SigXXX = 0.0;
            double SigXYY = 0.0;
            double SigXX = 0.0;
            double SigXY = 0.0;
            double SigX = 0.0;

            double SigX2OdM = 0.0;
            double SigXYOdM = 0.0;
            double SigXX2OdM = 0.0;
            double SigYY2OdM = 0.0;
            double SigXXX2OdM = 0.0;

            for (int i = 0; i < m_DataLength; i++)
            {
                if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                {
                    SigXXYY = SigXXYY + m_x[i] * m_x[i] * m_x[i] * m_x[i] * m_w[i];
                    SigXXY = SigXXY + m_x[i] * m_x[i] * m_x[i] * m_w[i];
                    SigXYY = SigXYY + m_x[i] * m_x[i] * (m_y[i] - m_blankOffset) * m_w[i];
                    SigXXX = SigXXX + m_x[i] * (m_y[i] - m_blankOffset) * m_w[i];
                    SigXX = SigXX + m_x[i] * m_x[i] * m_w[i];
                    SigXY = SigXY + m_x[i] * m_w[i];
                    SigX = SigX + (m_y[i] - m_blankOffset) * m_w[i];
                }
                else
                {
                    SigXXYY = SigXXYY + m_x[i] * m_x[i] * m_x[i] * m_x[i] * m_w[i];
                    SigXXY = SigXXY + m_x[i] * m_x[i] * m_x[i] * m_w[i];
                    SigXYY = SigXYY + m_x[i] * m_x[i] * m_y[i] * m_w[i];
                    SigXXX = SigXXX + m_x[i] * m_y[i] * m_w[i];
                    SigXX = SigXX + m_x[i] * m_x[i] * m_w[i];
                    SigXY = SigXY + m_x[i] * m_w[i];
                    SigX = SigX + m_y[i] * m_w[i];
                }
            }

            if ((CurveFitOrigin.originBlankOffset == m_fitOrigin) || (CurveFitOrigin.originForce == m_fitOrigin))
            {
                // Fixed constant term (the blank offset, or 0 through the origin): this solves the
                // 2×2 normal equations for A (x²) and B (x) directly.
                modelA = (SigXXY * SigXXX - SigXX * SigXYY) / (SigXXY * SigXXY - SigXX * SigXXYY);
                modelB = (SigXXX - modelA * SigXXY) / SigXX;
                modelC = (CurveFitOrigin.originBlankOffset == m_fitOrigin) ? m_blankOffset : 0.0;
            }
            else
            {
                // Centred sums: each one subtracts the product of two totals over m_DataLength.
                // This removes C from the normal equations and leaves a 2×2 system in A and B.
                SigX2OdM = SigXX - SigXY * SigXY / m_DataLength;
                SigXYOdM = SigXXX - SigXY * SigX / m_DataLength;
                SigXX2OdM = SigXXY - SigXX * SigXY / m_DataLength;
                SigYY2OdM = SigXYY - SigXX * SigX / m_DataLength;
                SigXXX2OdM = SigXXYY - SigXX * SigXX / m_DataLength;

                // Cramer's rule on the centred system. Both coefficients share one determinant,
                // which is 0 when the amounts take fewer than three distinct values.
                modelA = (SigYY2OdM * SigX2OdM - SigXYOdM * SigXX2OdM) / (SigX2OdM * SigXXX2OdM - SigXX2OdM * SigXX2OdM);
                modelB = (SigXYOdM * SigXXX2OdM - SigYY2OdM * SigXX2OdM) / (SigX2OdM * SigXXX2OdM - SigXX2OdM * SigXX2OdM);
                // C then follows from the weighted means: mean y − B·mean x − A·mean x².
                modelC = SigX / m_DataLength - modelB * SigXY / m_DataLength - modelA * SigXX / m_DataLength;
            }

            this.m_IsSolved = true;
            this.m_fitStatus = CurveFitStatus.Success;
        }

        /// <summary>
        /// Checks sizes and point counts, then copies the points into m_x, m_y and m_w, records the
        /// amount and response ranges and computes the weights. It returns false without copying
        /// when there are too few points: none at all, fewer than 2 for a linear fit with the
        /// origin ignored, fewer than 3 for a quadratic with it ignored, or fewer than 2 for a
        /// quadratic with a fixed constant. A linear fit with a fixed constant accepts one point.
        /// </summary>
        private bool FillDataPoints(double[] amounts, double[] responses, double[] SD)
        {
            int i;
            double totalWeight;

            bool isSufficient = false;

            // Mismatched lengths throw after setting illegalData, before any point is copied.
            if (amounts.Length != responses.Length || responses.Length != SD.Length)
            {
                this.m_fitStatus = CurveFitStatus.illegalData;
                throw new ArgumentException(Resources.ErrMsg_InputLengthMismatch);
            }

            this.m_DataLength = amounts.Length;

            if (this.m_DataLength == 0)
            {
                isSufficient = true;
            }

            if ((m_fitType == CurveFitType.fitLinear) && (CurveFitOrigin.originIgnore == m_fitOrigin) && (m_DataLength < 2))
            {
                isSufficient = true;
            }

            if (m_fitType == CurveFitType.fitQuadratic)
            {
                if (CurveFitOrigin.originIgnore == m_fitOrigin)
                {
                    if (m_DataLength < 3)
                    {
                        isSufficient = true;
                    }
                }
                else if (m_DataLength < 2)
                {
                    isSufficient = true;
                }
            }

            if (isSufficient)
            {
                return false;
            }
            else
            {
                // Fresh arrays each call, so no point from an earlier fit survives.
                this.m_x = new double[this.m_DataLength];
                this.m_y = new double[this.m_DataLength];
                this.m_w = new double[this.m_DataLength];

                totalWeight = 0;

                // totalWeight adds each weight after the loop body computes it, so it holds the
                // sum of all weights for the normalisation below.
                for (i = 0; i < m_DataLength; totalWeight += m_w[i], i++)
                {
                    if (0 == i)
                    {
                        this.m_maxX = amounts[i];
                        this.m_maxY = responses[i];
                        this.m_minX = amounts[i];
                        this.m_minY = responses[i];
                    }
                    else
                    {
                        if (this.m_maxX < amounts[i])
                        {
                            this.m_maxX = amounts[i];
                        }

                        if (this.m_maxY < responses[i])
                        {
                            this.m_maxY = responses[i];
                        }

                        if (this.m_minX > amounts[i])
                        {
                            this.m_minX = amounts[i];
                        }

                        if (this.m_minY > responses[i])
                        {
                            this.m_minY = responses[i];
                        }
                    }

                    this.m_x[i] = amounts[i];
                    this.m_y[i] = responses[i];

                    // A zero SD throws whatever the weighting, because every own-solver overload
                    // passes an SD array; earlier points are already copied at that moment.
                    if (SD[i] == 0)
                    {
                        this.m_fitStatus = CurveFitStatus.illegalData;
                        throw new ArgumentException(Resources.ErrMsg_SDZero);
                    }

                    // A weighting with no case here leaves the point's weight at the array default
                    // of 0.
                    switch (m_fitWeighting)
                    {
                        case CurveFitWeighting.weightEqual:
                            m_w[i] = 1.0;
                            break;
                        case CurveFitWeighting.weightOneOverX:
                            m_w[i] = 1.0 / amounts[i];
                            break;
                        case CurveFitWeighting.weightOneOverY:
                            m_w[i] = 1.0 / responses[i];
                            break;
                        case CurveFitWeighting.weightOneOverYSquared:
                            m_w[i] = 1.0 / (responses[i] * responses[i]);
                            break;
                        case CurveFitWeighting.weightOneOverXSquared:
                            m_w[i] = 1.0 / (amounts[i] * amounts[i]);
                            break;
                        case CurveFitWeighting.weightOneOverSDSquared:
                            m_w[i] = 1.0 / (SD[i] * SD[i]);
                            break;
                    }
                }

                // Dividing by the mean weight keeps the ratios between weights and makes them sum
                // to m_DataLength. Example: SDs 1 and 2 give raw weights 1 and 0.25 with a mean of
                // 0.625, so the weights become 1.6 and 0.4.
                for (i = 0; i < m_DataLength; i++)
                {
                    m_w[i] = m_w[i] / (totalWeight / m_DataLength);
                }

                return true;
            }
        }

        /// <summary>
        /// Writes the sign as its own operator, so a negative term reads " - 0.5000" rather than "
        /// + -0.5000".
        /// </summary>
        private String FormatParam(double param, String format)
        {
            if (param >= 0)
            {
                return " + " + param.ToString(format);
            }
            return " - " + Math.Abs(param).ToString(format);
        }

        private void CalculateR(double[] x, double[] y)
        {
            CalculateR(x, y, false, 0.0);
        }

        /// <summary>
        /// Appends each blank response as a point at amount 0 and computes r over the combined set;
        /// with no blanks it uses the points alone.
        /// </summary>
        private void CalculateR(double[] x, double[] y, double[] blankArray)
        {
            if (x.Length != y.Length)
            {
                this.m_fitStatus = CurveFitStatus.illegalData;
                throw new ArgumentException(Resources.ErrMsg_InputLengthMismatch);
            }

            if (blankArray == null || blankArray.Length == 0)
            {
                CalculateR(x, y);
                return;
            }

            List<double> newX = new List<double>();
            List<double> newY = new List<double>();
            int i;
            for (i = 0; i < x.Length; i++)
            {
                newX.Add(x[i]);
                newY.Add(y[i]);
            }
            // include blank data in correlation coefficient
            for (i = 0; i < blankArray.Length; i++)
            {
                newX.Add(0);
                newY.Add(blankArray[i]);
            }

            CalculateR(newX.ToArray(), newY.ToArray());
        }

        /// <summary>
        /// Unweighted Pearson r from means and deviations; HasBlank adds one point (0,
        /// BlankResponse) to both the means and the sums. Example: (1, 3) and (2, 5) give means 1.5
        /// and 4, SigXY 1, SigXX 0.5 and SigYY 2, so r = 1/√1 = 1.
        /// </summary>
        private void CalculateR(double[] x, double[] y, bool HasBlank, double BlankResponse)
        {
            double SigX = 0.0;
            double SigY = 0.0;
            double SigXY = 0.0;
            double SigXX = 0.0;
            double SigYY = 0.0;

            if (x.Length != y.Length)
            {
                this.m_fitStatus = CurveFitStatus.illegalData;
                throw new ArgumentException(Resources.ErrMsg_InputLengthMismatch);
            }

            for (int i = 0; i < x.Length; i++)
            {
                SigX = SigX + x[i];
                SigY = SigY + y[i];
            }

            if (HasBlank) // R value should include blank data (zero concentration)
            {
                SigX = (SigX + 0) / (x.Length + 1);  // do not need to multiply 0, keep the formula for convenient visual
                SigY = (SigY + BlankResponse) / (y.Length + 1);
            }
            else
            {
                SigX = SigX / (x.Length);
                SigY = SigY / (x.Length);
            }

            for (int i = 0; i < x.Length; i++)
            {
                SigXY = SigXY + (x[i] - SigX) * (y[i] - SigY);
                SigXX = SigXX + (x[i] - SigX) * (x[i] - SigX);
                SigYY = SigYY + (y[i] - SigY) * (y[i] - SigY);
            }

            if (HasBlank)
            {
                SigXY = SigXY + (0 - SigX) * (BlankResponse - SigY);
                SigXX = SigXX + (0 - SigX) * (0 - SigX);
                SigYY = SigYY + (BlankResponse - SigY) * (BlankResponse - SigY);
            }

            // Identical amounts make SigXX 0 and identical responses make SigYY 0; either way the
            // divisor is 0.
            m_r = SigXY / Math.Sqrt(SigXX * SigYY);
        }

        private void CalculateR2(double[] x, double[] y)
        {
            CalculateR2(x, y, false, 0.0);
        }

        /// <summary>
        /// Blanks are appended as (0, blank) points, as in the matching CalculateR overload.
        /// </summary>
        private void CalculateR2(double[] x, double[] y, double[] blankArray)
        {
            if (x.Length != y.Length)
            {
                this.m_fitStatus = CurveFitStatus.illegalData;
                throw new ArgumentException(Resources.ErrMsg_InputLengthMismatch);
            }

            if (blankArray == null || blankArray.Length == 0)
            {
                CalculateR2(x, y);
                return;
            }

            List<double> newX = new List<double>();
            List<double> newY = new List<double>();
            int i;
            for (i = 0; i < x.Length; i++)
            {
                newX.Add(x[i]);
                newY.Add(y[i]);
            }
            // include blank data in correlation coefficient
            for (i = 0; i < blankArray.Length; i++)
            {
                newX.Add(0);
                newY.Add(blankArray[i]);
            }

            CalculateR2(newX.ToArray(), newY.ToArray());
        }

        /// <summary>
        /// R² as the squared correlation between fitted and observed responses, so it calls
        /// Response and needs a solved fit. For a linear fit this equals r² whatever the weights,
        /// because the fitted values are a straight-line function of x. HasBlank adds the point (0,
        /// BlankResponse) with Response(0) as its fitted value.
        /// </summary>
        private void CalculateR2(double[] x, double[] y, bool HasBlank, double BlankResponse)
        {
            double SigXX = 0.0;
            double SigXY = 0.0;
            double SigYY = 0.0;
            double SigY = 0.0;
            double SigResponse = 0.0;

            if (x.Length != y.Length)
            {
                this.m_fitStatus = CurveFitStatus.illegalData;
                throw new ArgumentException(Resources.ErrMsg_InputLengthMismatch);
            }

            // Fitted values are kept so the second pass can use their deviations from the mean.
            double[] Response = new double[x.Length];

            for (int i = 0; i < x.Length; i++)
            {
                Response[i] = this.Response(x[i]);
                SigResponse = SigResponse + Response[i];
                SigY = SigY + y[i];
            }

            if (HasBlank) // R2 value should include blank data (zero concentration)
            {
                SigResponse = (SigResponse + this.Response(0)) / (x.Length + 1);
                SigY = (SigY + BlankResponse) / (x.Length + 1);
            }
            else
            {
                SigResponse = SigResponse / (x.Length);
                SigY = SigY / (x.Length);
            }

            for (int i = 0; i < x.Length; i++)
            {
                SigXY = SigXY + (Response[i] - SigResponse) * (y[i] - SigY);
                SigXX = SigXX + (Response[i] - SigResponse) * (Response[i] - SigResponse);
                SigYY = SigYY + (y[i] - SigY) * (y[i] - SigY);
            }

            if (HasBlank)
            {
                SigXY = SigXY + (this.Response(0) - SigResponse) * (BlankResponse - SigY);
                SigXX = SigXX + (this.Response(0) - SigResponse) * (this.Response(0) - SigResponse);
                SigYY = SigYY + (BlankResponse - SigY) * (BlankResponse - SigY);
            }

            m_r2 = (SigXY * SigXY) / (SigXX * SigYY);
        }
        
        /// <summary>
        /// Evaluates the stored model; forced-origin fits drop the constant, and types other than
        /// linear and quadratic throw.
        /// </summary>
        private double EvaluateFitFunction(double amount)
        {
            double response = 0.0;
            switch  (m_fitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        response = amount * modelA;
                    }
                    else
                    {
                        response = amount * modelA + modelB;
                    }
                    break;

                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        response = amount * amount * modelA + amount * modelB;
                    }
                    else
                    {
                        response = amount * amount * modelA + amount * modelB + modelC;
                    }
                    break;

                default:
                    throw new NotImplementedException();
            }

            return response;
        }

        /// <summary>
        /// An empty format picks F4 or E4 for each coefficient by magnitude; any other format
        /// applies to all three. Example: A = 2 and B = −0.0005 with the empty format give "y =
        /// 2.0000 * x - 5.0000E-004".
        /// </summary>
        private String FormatFitFormula(String FormatStr)
        {
            String formatA;
            String formatB;
            String formatC;
            if (FormatStr == "")
            {
                formatA = Math.Abs(modelA) > 0.001 ? "F4" : "E4";
                formatB = Math.Abs(modelB) > 0.001 ? "F4" : "E4";
                formatC = Math.Abs(modelC) > 0.001 ? "F4" : "E4";
            }
            else
            {
                formatA = FormatStr;
                formatB = FormatStr;
                formatC = FormatStr;
            }

            // Delegated mode builds the same text from m_curveFit's coefficients, fit type and
            // origin.
            if (m_UseBase)
            {
                if (!m_curveFit.IsSolved)
                {
                    throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
                }

                switch (m_curveFit.CurveFitType)
                {
                    case CurveFitType.fitLinear:
                        if (CurveFitOrigin.originForce == m_curveFit.CurveFitOrigin)
                        {
                            return String.Format("y = {0} * x", m_curveFit.A.ToString(formatA));
                        }
                        else
                        {
                            return String.Format("y = {0} * x {1}",
                                m_curveFit.A.ToString(formatA),
                                FormatParam(m_curveFit.B, formatB));
                        }

                    case CurveFitType.fitQuadratic:
                        if (CurveFitOrigin.originForce == m_curveFit.CurveFitOrigin)
                        {
                            return String.Format("y = {0} * x ^ 2 {1} * x",
                                m_curveFit.A.ToString(formatA),
                                FormatParam(m_curveFit.B, formatB));
                        }
                        else
                        {
                            return String.Format("y = {0} * x ^ 2 {1} * x {2}",
                                m_curveFit.A.ToString(formatA),
                                FormatParam(m_curveFit.B, formatB),
                                FormatParam(m_curveFit.C, formatC));
                        }
                }
                throw new NotImplementedException();
            }

            // Own-solver mode needs a solved fit, because the model fields keep their last values
            // otherwise.
            if (!IsSolved)
            {
                throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
            }

            switch (m_fitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        return String.Format("y = {0} * x", modelA.ToString(formatA));
                    }
                    else
                    {
                        return String.Format("y = {0} * x {1}",
                            modelA.ToString(formatA),
                            FormatParam( modelB, formatB));
                    }

                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        return String.Format("y = {0} * x ^ 2 {1} * x",
                            modelA.ToString(formatA),
                            FormatParam(modelB, formatB));
                    }
                    else
                    {
                        return String.Format("y = {0} * x ^ 2 {1} * x {2}",
                            modelA.ToString(formatA),
                            FormatParam(modelB, formatB), 
                            FormatParam(modelC, formatC));
                    }
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// The enums are converted by member name. Every member name must exist in the target enum,
        /// or Enum.Parse throws ArgumentException. The ICP names of a fit that the quant enum holds
        /// under another name are converted to it: Quadratic (DS) is the quadratic fit, as the
        /// compound's quantitation fits it, and Linear (with zero), Linear (without zero),
        /// Non-zero and IS (the fit of an ISTD compound in the batch, linear in its method) are the
        /// linear fit, the first through the origin (ConvetToCurveFitOrigin).
        /// </summary>
        private static CurveFitType ConvetToCurveFitType(IcpCurveFitType icpCureveFit)
        {
            switch (icpCureveFit)
            {
                case IcpCurveFitType.QuadraticDS:
                    return CurveFitType.fitQuadratic;
                case IcpCurveFitType.Linear_With_Zero:
                case IcpCurveFitType.Linear_Without_Zero:
                case IcpCurveFitType.NonZero:
                case IcpCurveFitType.IS:
                    return CurveFitType.fitLinear;
            }
            // Every other member must have the same name in CurveFitType; all callers handle
            // fitExclude before reaching here.
            return (CurveFitType)Enum.Parse(typeof(CurveFitType), icpCureveFit.ToString());
        }

        /// <summary>
        /// Weighting values map one to one by member name.
        /// </summary>
        private static CurveFitWeighting ConvetToCurveFitWeighting(IcpCurveFitWeighting icpCureveFitWeighting)
        {
            return (CurveFitWeighting)Enum.Parse(typeof(CurveFitWeighting), icpCureveFitWeighting.ToString());
        }

        /// <summary>
        /// Origin values map one to one by member name, with no fit-type rule; the overload below
        /// adds the Linear (with zero) rule.
        /// </summary>
        private static CurveFitOrigin ConvetToCurveFitOrigin(IcpCurveFitOrigin icpCureveFitOrigin)
        {
            return (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), icpCureveFitOrigin.ToString());
        }

        /// <summary>
        /// The origin of a fit of the type: Linear (with zero) goes through the origin, whatever
        /// origin is set.
        /// </summary>
        private static CurveFitOrigin ConvetToCurveFitOrigin(IcpCurveFitOrigin icpCureveFitOrigin, IcpCurveFitType icpCureveFit)
        {
            return icpCureveFit == IcpCurveFitType.Linear_With_Zero ? CurveFitOrigin.originForce : ConvetToCurveFitOrigin(icpCureveFitOrigin);
        }

        /// <summary>
        /// Converts back through ConvetByName, because a quant value with several names can print a
        /// name the ICP enum lacks.
        /// </summary>
        private static IcpCurveFitType ConvetToIcpCurveFitType(CurveFitType cureveFit)
        {
            return ConvetByName<IcpCurveFitType>(cureveFit);
        }

        private static IcpCurveFitWeighting ConvetToIcpCurveFitWeighting(CurveFitWeighting cureveFitWeighting)
        {
            return ConvetByName<IcpCurveFitWeighting>(cureveFitWeighting);
        }

        private static IcpCurveFitOrigin ConvetToIcpCurveFitOrigin(CurveFitOrigin cureveFitOrigin)
        {
            return ConvetByName<IcpCurveFitOrigin>(cureveFitOrigin);
        }

        /// <summary>
        /// The quant enums give one value several names, and ToString may print any of them. The
        /// ICP member is the one whose name the quant enum declares for the same value; without
        /// one, Enum.Parse throws as before.
        /// </summary>
        private static T ConvetByName<T>(Enum value)
        {
            Type type = value.GetType();
            foreach (string name in Enum.GetNames(typeof(T)))
            {
                // IsDefined comes first, so Enum.Parse on the quant type only sees names it
                // declares.
                if (Enum.IsDefined(type, name) && value.Equals(Enum.Parse(type, name)))
                {
                    return (T)Enum.Parse(typeof(T), name);
                }
            }
            // No ICP name shares the value, so the quant name is parsed as is.
            return (T)Enum.Parse(typeof(T), value.ToString());
        }

        #region public static methods
        /// <summary>
        /// Static version: converts the ICP settings and evaluates with CurveFit's static routine,
        /// so no fitted object is needed. Linear (with zero) still forces the origin.
        /// </summary>
        public static double[] EvaluateFitFunction(double[] amounts,
            IcpCurveFitType icpCurveFitType,
            IcpCurveFitOrigin icpOriginType,
            double a,
            double b,
            double c)
        {
            if (icpCurveFitType == IcpCurveFitType.fitExclude)
            {
                throw new NotImplementedException();
            }

            CurveFitType curveFitType = ConvetToCurveFitType(icpCurveFitType);
            CurveFitOrigin originType = ConvetToCurveFitOrigin(icpOriginType, icpCurveFitType);
            return CurveFit.EvaluateFitFunction(amounts, curveFitType, originType, a, b, c);
        }

        /// <summary>
        /// Single-amount form of the static evaluator, with the same conversions and exclusion
        /// rule.
        /// </summary>
        public static double EvaluateFitFunction(double amount,
            IcpCurveFitType icpCurveFitType,
            IcpCurveFitOrigin icpOriginType,
            double a,
            double b,
            double c)
        {
            if (icpCurveFitType == IcpCurveFitType.fitExclude)
            {
                throw new NotImplementedException();
            }

            CurveFitType curveFitType = ConvetToCurveFitType(icpCurveFitType);
            CurveFitOrigin originType = ConvetToCurveFitOrigin(icpOriginType, icpCurveFitType);

            return CurveFit.EvaluateFitFunction(amount, curveFitType, originType, a, b, c);
        }

        /// <summary>
        /// Converts the settings and asks CurveFit for the bottom of the curve's range from
        /// quantRangeLow and the given coefficients.
        /// </summary>
        public static double GetFitFunctionRangeBottom(IcpCurveFitType icpCurveFitType, IcpCurveFitOrigin icpOriginType, double quantRangeLow, double a, double b, double c)
        {
            if (icpCurveFitType == IcpCurveFitType.fitExclude)
            {
                throw new NotImplementedException();
            }

            CurveFitType curveFitType = ConvetToCurveFitType(icpCurveFitType);
            CurveFitOrigin originType = ConvetToCurveFitOrigin(icpOriginType, icpCurveFitType);

            return CurveFit.GetFitFunctionRangeBottom(curveFitType, originType, quantRangeLow, a, b, c);
        }

        /// <summary>
        /// Get the default curve fit type
        /// </summary>
        public static IcpCurveFitType GetDefaultCurveFitType()
        {
            return IcpCurveFitType.fitLinear;
        }

        /// <summary>
        /// Get the default curve fit origin
        /// </summary>
        public static IcpCurveFitOrigin GetDefaultFitOriginType()
        {
            return IcpCurveFitOrigin.originBlankOffset;
        }

        /// <summary>
        /// Get the default curve fit weighting
        /// </summary>
        public static IcpCurveFitWeighting GetDefaultFitWeightType()
        {
            return IcpCurveFitWeighting.weightEqual;
        }

        /// <summary>
        /// Returns weither curve fit type, origin type and weighting combination is valid
        /// </summary>
        public static bool IsValidFit(IcpCurveFitType icpFitType,
            IcpCurveFitWeighting icpWeighting,
            IcpCurveFitOrigin icpOrigin)
        {
            // A combination is valid exactly when ValidateFit finds no message.
            return (ValidateFit(icpFitType, icpWeighting, icpOrigin) == null);
        }

        /// <summary>
        /// Returns a string describing why a fit combination is not valid, or null if it is valid
        /// </summary>
        public static string ValidateFit(IcpCurveFitType icpFitType,
            IcpCurveFitWeighting icpWeighting,
            IcpCurveFitOrigin icpOrigin)
        {
            // Excluded fits are valid with every weighting and origin.
            string ret = null;
            if (icpFitType == IcpCurveFitType.fitExclude)
            {
                return ret;
            }

            CurveFitType fitType = ConvetToCurveFitType(icpFitType);
            CurveFitWeighting weighting = ConvetToCurveFitWeighting(icpWeighting);
            CurveFitOrigin origin = ConvetToCurveFitOrigin(icpOrigin, icpFitType);

            // Within each origin the fit-type check runs after the weighting check, so a bad fit
            // type replaces a weighting message.
            if (CurveFitOrigin.originInclude == origin)
            {
                if (weighting == CurveFitWeighting.weightLog)
                    ret = Resources.Msg_CantIncludeOriginWithLogWeight;
                else if (weighting == CurveFitWeighting.weightOneOverSDSquared)
                    ret = Resources.Msg_CantIncludeOriginWithSD2Weight;

                if (CurveFitType.fitFirstOrderLog == fitType)
                    ret = Resources.Msg_CantIncludeOriginWithLogFit;
                else if (CurveFitType.fitSecondOrderLog == fitType)
                    ret = Resources.Msg_CantIncludeOriginWith2ndOrderLogFit;
            }
            else if (CurveFitOrigin.originForce == origin)
            {
                // Forcing the origin rules out only the two log fits.
                if (CurveFitType.fitFirstOrderLog == fitType)
                    ret = Resources.Msg_CantForceOriginWithLogFit;
                else if (CurveFitType.fitSecondOrderLog == fitType)
                    ret = Resources.Msg_CantForceOriginWith2ndOrderLogFit;
            }
            else if (CurveFitOrigin.originBlankOffset == origin)
            {
                // A blank offset rules out average response factors and both log fits. Ignoring
                // the origin passes every combination.
                if (CurveFitType.fitAverageOfResponseFactors == fitType) 
                    ret = Resources.Msg_CantUseBlankOffsetWithAvgRespFactors;
                else if (CurveFitType.fitFirstOrderLog == fitType)
                    ret = Resources.Msg_CantUseBlankOffsetWithLogFit;
                else if (CurveFitType.fitSecondOrderLog == fitType)
                    ret = Resources.Msg_CantUseBlankOffsetWith2ndOrderLogFit;
            }

            return ret;
        }
        #endregion
    }
}
