namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
 public class CurveFit { public double A,B,C,R2; public bool IsSolved; public string Equation; public CurveFitType CurveFitType; public CurveFitOrigin CurveFitOrigin;
 public bool IsDefinedB(){return true;} public bool IsDefinedC(){return true;}
 public static double GetFitFunctionRangeBottom(CurveFitType t, CurveFitOrigin o, double x, double a, double b, double c){return 0;}
 public void Fit(double[] x,double[] y,double i,CurveFitType t,CurveFitWeighting w){} public void Fit(double[] x,double[] y,CurveFitType t,CurveFitWeighting w,CurveFitOrigin o){}
 public double[] Response(double[] x){return x;} public double EvaluateInverseFitFunction(double y,CurveFitType t,CurveFitOrigin o,double a,double b,double c){return 0;}
 public static CurveFitType GetDefaultCurveFitType(){return default(CurveFitType);} public static CurveFitOrigin GetDefaultFitOriginType(){return default(CurveFitOrigin);} public static CurveFitWeighting GetDefaultFitWeightType(){return default(CurveFitWeighting);} }
}
