/*
 * Groups run-wide quantitation settings: report selection and output targets, window sizes,
 * default calibration values, file and directory names, and per-level identifiers, most with fixed
 * starting defaults.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
   public  class QUANT_ENVIRONMENT
    {
       /// <summary>
       /// Five report-kind codes, 0 through 4, of the same short type as outputType.
       /// </summary>
       public const short QUANT_SUMMARY_REP = 0;
       public const short QUANT_DETAILED_NOGR_REP = 1;
       public const short QUANT_DETAILED_REP = 2;
       public const short QUANT_DETAILED_SNGL_REP = 3;
       public const short QUANT_AREAPCT_UNCALIB_REP = 4;


       public double defSampleAmt;
       /// <summary>
       /// Starting window values are 1000 for the reference window, 500 for the non-reference
       /// window and 1200 for corrWin, and rt_radius starts at 30000.
       /// </summary>
       public uint refWin = 1000;
       public ushort refWinType = 1;

       public uint nonRefWin = 500;
       public ushort nonRefWinType = 1;
       public uint corrWin = 1200;
       public short outputType;
       public double multiplier = 1.000;
       public bool toScreen = true;
       public bool toPrinter;
       public bool toFile;
       public bool runMethod;
       /// <summary>
       /// Holds QDBMS.QUANT_NUM_CALIB_LEVELS entries that start null, unlike the scalar string
       /// fields, which start empty.
       /// </summary>
       public string[] level_id = new string[QDBMS.QUANT_NUM_CALIB_LEVELS];
       public bool quantByHeight;
       public CurveFitType defCurveFit;
       public CurveFitWeighting defCurveFitWeight;
       public CurveFitOrigin defCurveFitOrigin;
       public short internalVersionNum = 6;
       public string rptFileName = "";
       public short singleCpndNum= 1;
       public string title = "";
       public string db_timestamp = "";
       public string[] calStdFileName = new string[QDBMS.QUANT_NUM_CALIB_LEVELS];
       public string defUnitsStr = "";

       public uint rt_radius = 30000;
       public string paramFile = "";

       public string calStdDirName = "";
       public ushort rteint;
       public double defIstdConc;

    }
}
