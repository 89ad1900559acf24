// Stand-in for the DataFitX2 curve-fitting COM server (its NonlinearRegression object): fits a model
// y = f(x; a, b, c...) to the "X"/"Y" series of a DataCollection, weighted by an optional "SD" series
// (weight 1/sd^2), by Levenberg-Marquardt least squares, and reports the parameters with their
// covariance, R^2, the standard error and the residuals.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DataFitX2
{
    /// <summary>How the numbers in a user model definition are written.</summary>
    public enum InputLocaleEnum
    {
        dlfLocaleInvariant
    }

    /// <summary>Built-in models: a*x+b, a*x^2+b*x+c, a*x^b and a+b*ln(x).</summary>
    public enum InternalModelEnum
    {
        dlfLinear = 1,
        dlfQuadratic = 2,
        dlfPower = 3,
        dlfLog = 4
    }

    public class NonlinearRegression
    {
        private const int MaxIterations = 500;

        private ModelExpression model;
        private double[] xs;
        private double[] ys;
        private double[] ws;
        private double[] parameters;
        private double r2;
        private double standardError;

        public NonlinearRegression()
        {
            RegressionParameters = new RegressionParameters();
            ResultTables = new DataCollection();
            LastSolveError = string.Empty;
        }

        public RegressionParameters RegressionParameters { get; private set; }

        /// <summary>Result series; "Residuals" holds observed minus predicted, one per observation.</summary>
        public DataCollection ResultTables { get; private set; }

        public bool IsSolved { get; private set; }

        public string LastSolveError { get; private set; }

        public double R2
        {
            get { CheckSolved(); return r2; }
        }

        /// <summary>
        /// Standard error of the fit: sqrt(weighted residual sum of squares / degrees of freedom),
        /// with the weights scaled to average one so that it is in response units.
        /// </summary>
        public double StandardError
        {
            get { CheckSolved(); return standardError; }
        }

        public void DefineUserModel(string Definition, InputLocaleEnum Locale, string Description)
        {
            SetModel(ModelExpression.Parse(Definition, CultureInfo.InvariantCulture));
        }

        public void DefineInternalModel(int ModelID)
        {
            string definition;
            switch ((InternalModelEnum)ModelID)
            {
                case InternalModelEnum.dlfLinear: definition = "a*x+b"; break;
                case InternalModelEnum.dlfQuadratic: definition = "a*x^2+b*x+c"; break;
                case InternalModelEnum.dlfPower: definition = "a*x^b"; break;
                case InternalModelEnum.dlfLog: definition = "a+b*ln(x)"; break;
                default: throw new ArgumentOutOfRangeException("ModelID", ModelID, "Unknown internal model.");
            }
            SetModel(ModelExpression.Parse(definition, CultureInfo.InvariantCulture));
        }

        public double PredictValue(double XValue)
        {
            CheckSolved();
            return model.Evaluate(XValue, parameters);
        }

        public void FitCollection(DataCollection ObservedData)
        {
            if (model == null)
            {
                throw new InvalidOperationException("No model is defined.");
            }
            DataSeries x = ObservedData.FindByKey("X");
            DataSeries y = ObservedData.FindByKey("Y");
            DataSeries sd = ObservedData.FindByKey("SD");
            if (x == null || y == null)
            {
                throw new ArgumentException("The data collection needs series with the regression keys X and Y.");
            }
            int n = x.NumObservations;
            if (y.NumObservations != n || (sd != null && sd.NumObservations != n))
            {
                throw new ArgumentException("The X, Y and SD series must have the same number of observations.");
            }

            ClearFit();
            xs = new double[n];
            ys = new double[n];
            ws = new double[n];
            int weighted = 0;
            for (int i = 0; i < n; i++)
            {
                xs[i] = x[i];
                ys[i] = y[i];
                ws[i] = sd == null ? 1.0 : 1.0 / (sd[i] * sd[i]);
                if (double.IsNaN(ws[i]) || double.IsInfinity(ws[i]) || ws[i] < 0)
                {
                    Fail("A standard deviation is zero, negative or not a number; it cannot weight an observation.");
                    return;
                }
                if (ws[i] > 0)
                {
                    weighted++;
                }
            }

            int nParams = model.ParameterNames.Count;
            int dof = weighted - nParams;
            if (dof < 1)
            {
                Fail(string.Format(CultureInfo.InvariantCulture,
                    "There are not enough data points to solve the model: {0} weighted points for {1} parameters.",
                    weighted, nParams));
                return;
            }

            double[] best = null;
            double bestS = double.PositiveInfinity;
            bool anyConverged = false;
            foreach (double[] start in StartingPoints(nParams))
            {
                double[] p;
                double s;
                bool converged;
                if (Minimize(WeightedResiduals, start, out p, out s, out converged)
                    && (converged && !anyConverged || converged == anyConverged && s < bestS))
                {
                    best = p;
                    bestS = s;
                    anyConverged |= converged;
                }
            }
            if (best == null)
            {
                Fail("The model gives no finite values at the observations; the fit is poor.");
                return;
            }
            if (!anyConverged)
            {
                Fail(string.Format(CultureInfo.InvariantCulture,
                    "The fit is poor: it did not converge in {0} iterations.", MaxIterations));
                return;
            }

            parameters = best;
            Solve(bestS, dof);
        }

        private void SetModel(ModelExpression expression)
        {
            model = expression;
            ClearFit();
        }

        private void ClearFit()
        {
            IsSolved = false;
            LastSolveError = string.Empty;
            parameters = null;
            RegressionParameters = new RegressionParameters();
            ResultTables = new DataCollection();
        }

        private void Fail(string message)
        {
            IsSolved = false;
            LastSolveError = message;
        }

        private void CheckSolved()
        {
            if (!IsSolved)
            {
                throw new InvalidOperationException("The model is not solved. " + LastSolveError);
            }
        }

        /// <summary>
        /// Starts from all parameters 1, and from the least-squares fit of ln(y) to ln(f) started
        /// there when every weighted response is positive: that fit is linear or nearly so for the
        /// power and logarithmic forms and lands close to the solution.
        /// </summary>
        private IEnumerable<double[]> StartingPoints(int nParams)
        {
            double[] ones = new double[nParams];
            for (int j = 0; j < nParams; j++)
            {
                ones[j] = 1.0;
            }
            yield return ones;

            for (int i = 0; i < ys.Length; i++)
            {
                if (ws[i] > 0 && !(ys[i] > 0))
                {
                    yield break;
                }
            }
            double[] p;
            double s;
            bool converged;
            if (Minimize(LogResiduals, ones, out p, out s, out converged))
            {
                yield return p;
            }
        }

        private double[] WeightedResiduals(double[] p)
        {
            double[] r = new double[xs.Length];
            for (int i = 0; i < xs.Length; i++)
            {
                r[i] = ws[i] == 0 ? 0 : Math.Sqrt(ws[i]) * (ys[i] - model.Evaluate(xs[i], p));
            }
            return r;
        }

        private double[] LogResiduals(double[] p)
        {
            double[] r = new double[xs.Length];
            for (int i = 0; i < xs.Length; i++)
            {
                r[i] = ws[i] == 0 ? 0 : Math.Log(ys[i]) - Math.Log(model.Evaluate(xs[i], p));
            }
            return r;
        }

        /// <summary>
        /// Levenberg-Marquardt on the sum of squares of residuals(p), with a central-difference
        /// Jacobian. False when the residuals are not finite at the start.
        /// </summary>
        private static bool Minimize(Func<double[], double[]> residuals, double[] start,
            out double[] p, out double s, out bool converged)
        {
            p = (double[])start.Clone();
            double[] r = residuals(p);
            s = SumOfSquares(r);
            converged = false;
            if (!IsFinite(s))
            {
                return false;
            }
            double lambda = 1e-3;
            for (int iteration = 0; iteration < MaxIterations; iteration++)
            {
                if (s == 0)
                {
                    converged = true;
                    return true;
                }
                double[,] jacobian = Jacobian(residuals, p, r);
                int m = p.Length;
                double[,] a = new double[m, m];
                double[] g = new double[m];
                Normal(jacobian, r, a, g);

                bool improved = false;
                while (!improved)
                {
                    double[,] damped = (double[,])a.Clone();
                    for (int j = 0; j < m; j++)
                    {
                        damped[j, j] += lambda * (a[j, j] > 0 ? a[j, j] : 1.0);
                    }
                    double[] step = SolveLinear(damped, g);
                    if (step != null)
                    {
                        double[] trial = new double[m];
                        for (int j = 0; j < m; j++)
                        {
                            trial[j] = p[j] - step[j];
                        }
                        double[] trialR = residuals(trial);
                        double trialS = SumOfSquares(trialR);
                        if (IsFinite(trialS) && trialS <= s)
                        {
                            // Converged once an undamped step no longer lowers the sum noticeably.
                            bool done = lambda < 1 && s - trialS <= 1e-13 * s;
                            p = trial;
                            r = trialR;
                            s = trialS;
                            lambda = Math.Max(lambda / 10, 1e-12);
                            improved = true;
                            if (done)
                            {
                                converged = true;
                                return true;
                            }
                            break;
                        }
                    }
                    lambda *= 10;
                    if (lambda > 1e20)
                    {
                        // No step lowers the sum of squares any more: this is the minimum.
                        converged = true;
                        return true;
                    }
                }
            }
            return true;
        }

        private static double[,] Jacobian(Func<double[], double[]> residuals, double[] p, double[] r)
        {
            int n = r.Length, m = p.Length;
            double[,] jacobian = new double[n, m];
            for (int j = 0; j < m; j++)
            {
                double h = 1e-6 * Math.Max(Math.Abs(p[j]), 1e-3);
                double[] up = (double[])p.Clone();
                double[] down = (double[])p.Clone();
                up[j] += h;
                down[j] -= h;
                double[] rUp = residuals(up);
                double[] rDown = residuals(down);
                for (int i = 0; i < n; i++)
                {
                    double d = (rUp[i] - rDown[i]) / (2 * h);
                    if (!IsFinite(d))
                    {
                        d = IsFinite(rUp[i]) ? (rUp[i] - r[i]) / h : (r[i] - rDown[i]) / h;
                    }
                    jacobian[i, j] = IsFinite(d) ? d : 0;
                }
            }
            return jacobian;
        }

        /// <summary>a = J'J and g = J'r.</summary>
        private static void Normal(double[,] jacobian, double[] r, double[,] a, double[] g)
        {
            int n = r.Length, m = g.Length;
            for (int j = 0; j < m; j++)
            {
                for (int k = 0; k < m; k++)
                {
                    double sum = 0;
                    for (int i = 0; i < n; i++)
                    {
                        sum += jacobian[i, j] * jacobian[i, k];
                    }
                    a[j, k] = sum;
                }
                double gs = 0;
                for (int i = 0; i < n; i++)
                {
                    gs += jacobian[i, j] * r[i];
                }
                g[j] = gs;
            }
        }

        /// <summary>Gaussian elimination with partial pivoting; null when the matrix is singular.</summary>
        private static double[] SolveLinear(double[,] a, double[] b)
        {
            int m = b.Length;
            double[,] t = (double[,])a.Clone();
            double[] v = (double[])b.Clone();
            for (int col = 0; col < m; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < m; row++)
                {
                    if (Math.Abs(t[row, col]) > Math.Abs(t[pivot, col]))
                    {
                        pivot = row;
                    }
                }
                if (t[pivot, col] == 0 || !IsFinite(t[pivot, col]))
                {
                    return null;
                }
                if (pivot != col)
                {
                    for (int k = 0; k < m; k++)
                    {
                        double tmp = t[col, k]; t[col, k] = t[pivot, k]; t[pivot, k] = tmp;
                    }
                    double tv = v[col]; v[col] = v[pivot]; v[pivot] = tv;
                }
                for (int row = col + 1; row < m; row++)
                {
                    double f = t[row, col] / t[col, col];
                    for (int k = col; k < m; k++)
                    {
                        t[row, k] -= f * t[col, k];
                    }
                    v[row] -= f * v[col];
                }
            }
            double[] x = new double[m];
            for (int row = m - 1; row >= 0; row--)
            {
                double sum = v[row];
                for (int k = row + 1; k < m; k++)
                {
                    sum -= t[row, k] * x[k];
                }
                x[row] = sum / t[row, row];
            }
            return x;
        }

        /// <summary>Statistics of the solution: R^2, standard error, covariance, residuals.</summary>
        private void Solve(double s, int dof)
        {
            double sumW = 0, sumWy = 0, weighted = 0;
            for (int i = 0; i < ys.Length; i++)
            {
                sumW += ws[i];
                sumWy += ws[i] * ys[i];
                if (ws[i] > 0)
                {
                    weighted++;
                }
            }
            double mean = sumWy / sumW;
            double total = 0;
            for (int i = 0; i < ys.Length; i++)
            {
                total += ws[i] * (ys[i] - mean) * (ys[i] - mean);
            }
            r2 = 1.0 - s / total;
            standardError = Math.Sqrt(s * weighted / (sumW * dof));

            // Covariance = (S / dof) * (J'WJ)^-1, column by column.
            double[] r = WeightedResiduals(parameters);
            int m = parameters.Length;
            double[,] a = new double[m, m];
            double[] g = new double[m];
            Normal(Jacobian(WeightedResiduals, parameters, r), r, a, g);
            double[,] covariance = new double[m, m];
            for (int j = 0; j < m; j++)
            {
                double[] unit = new double[m];
                unit[j] = 1;
                double[] column = SolveLinear(a, unit);
                for (int k = 0; k < m; k++)
                {
                    covariance[k, j] = column == null ? double.NaN : column[k] * s / dof;
                }
            }

            RegressionParameters = new RegressionParameters();
            for (int j = 0; j < m; j++)
            {
                RegressionParameters.Add(new RegressionParameter(model.ParameterNames[j], parameters[j], covariance[j, j], dof));
            }

            DataSeries residuals = ResultTables.AddSeries("Residuals", ys.Length);
            for (int i = 0; i < ys.Length; i++)
            {
                residuals.AddObservation(ys[i] - model.Evaluate(xs[i], parameters));
            }
            IsSolved = true;
            LastSolveError = string.Empty;
        }

        private static double SumOfSquares(double[] r)
        {
            double s = 0;
            foreach (double v in r)
            {
                s += v * v;
            }
            return s;
        }

        private static bool IsFinite(double v)
        {
            return !double.IsNaN(v) && !double.IsInfinity(v);
        }
    }
}
