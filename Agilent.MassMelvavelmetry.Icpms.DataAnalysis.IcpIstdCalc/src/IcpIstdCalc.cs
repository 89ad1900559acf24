/*
 * Computes ISTD ratios (a peak's response divided by an ISTD concentration) for masses of samples
 * in one batch of a QuantitationDataSet. A ratio comes either straight from an ISTD peak or, when
 * the analyte's ISTD is "VIS", from a curve of ratio against mass. CalculateVisCoefficient builds
 * the curves per sample from the sample's own ISTD concentrations. CalculateCalVisCoefficient
 * builds them per standard sample and calibration level from the level concentrations. Both cache
 * the curves in two hashtables that the Get... methods only read, so the curves must be calculated
 * first or a VIS lookup throws ApplicationCommandException. Public repetition numbers are 1-based
 * and become 0-based peak indexes; tune steps run 1 to 6.
 */
#region using
using System;
using System.Data;
using System.Diagnostics;
using System.Collections;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
#endregion

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// 内部標準 (ISTD) 値の計算を行います。
	/// </summary>
	public class IcpIstdCalc
	{
		#region Constants
		private const string CatBase  = "IcpIstdCalc";
		private const string CatEnter  = "[Enter]" + CatBase;
		private const string CatFinish = "[Finish]" + CatBase;
		private const string CatError  = "[Error]"  + CatBase;
		#endregion

		#region Constants
		#region 定数
		/// <summary>
		/// Tune steps index arrays as tuneStep - 1 and m/z values as MZ - 1, so they must lie in
		/// 1..maxTuneStep and 1..maxMass. minMass and maxMass also bound the mass range of the
		/// outer VIS formulas.
		/// </summary>
		private const int maxTuneStep = 6;
		/// <summary>
		/// Levels 1..maxLevel are scanned by CalculateCalVisCoefficient and matched against
		/// LevelName as decimal strings, e.g. level 3 against '3'.
		/// </summary>
		private const int maxLevel = 20;
		private const int maxMass = 260;
		private const int minMass = 2;
		private const int maxRepetition = 100;
		private const short idUseAverage = -2;
		/// <summary>
		/// Sentinel returned by GetIstdCompoundID when a mass's ISTDMZ is "VIS", telling callers to
		/// take the curve path instead of a compound lookup.
		/// </summary>
		private const short idISTDMZ_VIS = -100;
		#endregion

		#endregion

        #region Members

        #region メンバ変数定義
        /// <summary>
        /// Every query below is restricted to m_batchID within this data set.
        /// </summary>
        private QuantitationDataSet m_quant;
		private short m_batchID;
		/// <summary>
		/// Sample curves: the key "sampleID_tuneStep" maps to a VisTuneStep. The curve builders
		/// write it when isCalib is false, and GetVisIstd reads it when isCalibIstd is false.
		/// </summary>
		private Hashtable m_visList;
		/// <summary>
		/// Calibration curves are keyed "sampleID_tuneStep_level_Rejected(masses)", where sampleID
		/// is the standard sample. One standard can therefore hold separate curves for each level
		/// and each set of disabled VIS masses.
		/// </summary>
		private Hashtable m_calVisList;
        /// <summary>
        /// VISFit names compared with the batch row's VISFit string. Point-to-point and quadratic
        /// are matched explicitly; CalculateVisCurveFit fits any other value as linear.
        /// </summary>
        private String visTypePointToPoint = VISFit.PointToPoint.ToString();
        private String visTypeLinear = VISFit.Linear.ToString();
        private String visTypeQuadric = VISFit.Quadratic.ToString();
		#endregion

		#endregion

        #region Constructor

        #region コンストラクタ
        /// <summary>
		/// コンストラクタ
		/// </summary>
		public IcpIstdCalc(QuantitationDataSet quant, short batchID)
		{
			m_quant = quant;
			m_batchID = batchID;
			m_visList = new Hashtable();
			m_calVisList = new Hashtable();
		}
		#endregion

		#endregion

        #region Methods

        #region GetInitialCalibIstdFromAnalyteMass
        /// <summary>
		/// GetCalibIstdFromAnalyteMass
		/// </summary>
		public double GetCalibIstdFromAnalyteMass (int mass, int tuneStep, short analyteSampleID, short calibSampleID, short newIstdCompoundID, bool visCorrection, int calLevel, int repetition)
		{
			// The caller chooses between the VIS curve and a given ISTD compound, so no compound
			// lookup happens here. mass is used only on the VIS path and newIstdCompoundID only on
			// the other.
			double ISTDValue=0;
			string RejectedMassString="";
			double calibIstdConc;
			try
			{
					if (visCorrection)
					{
						// The rejected-mass string must equal the one CalculateCalVisCoefficient
						// used when it stored the curve. Both are built from the analyte's level
						// settings; any difference makes the key lookup fail.
						RejectedMassString = this.GetRejectedMassString(analyteSampleID, calLevel, tuneStep);
						// Reads the curve of standard calibSampleID at calLevel from m_calVisList
						// and evaluates it at mass; repetition 1 becomes peak index 0.
						ISTDValue = this.GetVisIstd(calibSampleID, mass, 0, tuneStep, (short)(repetition - 1), true , calLevel, RejectedMassString);
					}
					else
					{
						calibIstdConc = 0; 
						// Level concentration of newIstdCompoundID in the analyte's calibration;
						// GetIstd divides the standard's peak by it.
						this.GetCalibIstdConc(analyteSampleID, newIstdCompoundID, calLevel, ref calibIstdConc); 
						ISTDValue = this.GetIstd(calibSampleID, 0, newIstdCompoundID, tuneStep, (short)(repetition - 1), false, true, calibIstdConc);
					}
				return ISTDValue;
			}
			finally
			{
				// The finally block runs on a throw too, and then logs the initial 0.
				Trace.WriteLineIf(TraceSettings.TraceInfo, string.Format("ISTDValue = {0}", ISTDValue));
			}
		}
		#endregion

        #region GetCalibIstdFromAnalyteMass
        /// <summary>
		/// GetCalibIstdFromAnalyteMass
		/// </summary>
		public double GetCalibIstdFromAnalyteMass (int mass, int tuneStep, short analyteSampleID, int calLevel, int repetition)
		{
			// -1 is the value the six-argument overload treats as "no calibration sample given".
			// The constant converts implicitly to short, so that overload is the one called.
			return GetCalibIstdFromAnalyteMass(mass, tuneStep, analyteSampleID, -1, calLevel, repetition);
		}

		/// <summary>
		/// Returns the standard's ISTD ratio for an analyte mass at a calibration level.
		/// calibIstdConc first gets the analyte mass's own level concentration from
		/// GetSampleIDFromLevel. The ISTD compound's level concentration then replaces it, unless
		/// the ISTD is VIS and the curve supplies the ratio.
		/// </summary>
		public double GetCalibIstdFromAnalyteMass (int mass, int tuneStep, short analyteSampleID, short calibSampleID, int calLevel, int repetition)
		{
			double 			ISTDValue=0;
			double 			calibIstdConc=0;
			short 			istdCompoundID;
			
			// -1 means no calibration sample was given. The sample is then looked up from the
			// level's standard file, and calibIstdConc receives the ISTD concentration at that level.
			if(calibSampleID == -1)
			{
				calibSampleID = this.GetSampleIDFromLevel(analyteSampleID, tuneStep, mass, calLevel, ref calibIstdConc);
				// Throws if the mass is missing from the analyte or is itself an ISTD mass.
				istdCompoundID = this.GetIstdCompoundID(analyteSampleID, mass, tuneStep);
				if( istdCompoundID != idISTDMZ_VIS)
				{
					this.GetCalibIstdConc(analyteSampleID, istdCompoundID, calLevel, ref calibIstdConc); 
				}
			}
			else
			{
				istdCompoundID = this.GetIstdCompoundID(analyteSampleID, mass, tuneStep);
				if( istdCompoundID != idISTDMZ_VIS)
				{
					this.GetCalibIstdConc(analyteSampleID, istdCompoundID, calLevel, ref calibIstdConc); 
				}
			}

			// The path is chosen again from the standard sample's own target row, so the
			// standard's ISTDMZ decides between curve and compound. The analyte's value above only
			// decides whether the level concentration is read.
			istdCompoundID = this.GetIstdCompoundID(calibSampleID, mass, tuneStep);				
			if( istdCompoundID == idISTDMZ_VIS)
			{
				string RejectedMassString = this.GetRejectedMassString( analyteSampleID, calLevel, tuneStep);
				ISTDValue = this.GetVisIstd(calibSampleID, mass, 0, tuneStep, (short)(repetition - 1), true , calLevel, RejectedMassString);
			}
			else
			{
				// Finds the standard's peak by ISTD compound and tune step and divides it by
				// calibIstdConc instead of the row's ISTDConcentration.
				ISTDValue = this.GetIstd(calibSampleID, 0, istdCompoundID, tuneStep, (short)(repetition - 1), false, true, calibIstdConc);
			}
			return ISTDValue;
		}
		#endregion

		#region GetCalibIstdFromIstdMass
		/// <summary>
		/// GetCalibIstdFromIstdMass
		/// </summary>
		public double GetCalibIstdFromIstdMass(int mass, int tuneStep, short analyteSampleID, int calLevel, int repetition)
		{
			// Here mass is an ISTD mass. GetSampleIDFromLevel reads the calibration row of the
			// target at that mass, so calibIstdConc is that ISTD's level concentration.
			short sampleID;
			double calibIstdConc = 0;
			sampleID = this.GetSampleIDFromLevel(analyteSampleID, tuneStep, mass, calLevel, ref calibIstdConc);
			// Searching by mass makes GetIstd throw if the standard's row at this mass is not
			// flagged as ISTD.
			return GetIstd(sampleID, mass, 0, tuneStep, (short)(repetition - 1), true, true, calibIstdConc);
		}
		#endregion

		#region GetIstdFromAnalyteMass
		/// <summary>
		/// GetIstdFromAnalyteMass
		/// </summary>
		public double GetIstdFromAnalyteMass (int mass, int tuneStep, short sampleID, int repetition)
		{
			double 	ISTDValue=0;
			short istdCompoundID;
		
			// Uses the sample's own ISTD setting; VIS ratios come from m_visList, which
			// CalculateVisCoefficient must have filled.
			istdCompoundID = this.GetIstdCompoundID(sampleID,mass,tuneStep);				
			if( istdCompoundID == idISTDMZ_VIS)
			{
				// calibLevel 0 and the empty rejected string are ignored when isCalibIstd is
				// false.
				ISTDValue = this.GetVisIstd(sampleID, mass, 0, tuneStep, (short)(repetition - 1), false, 0, "");
			}
			else
			{
				ISTDValue = this.GetIstd(sampleID, 0, istdCompoundID, tuneStep, (short)(repetition - 1), false, false, 0);
			}
			return ISTDValue;
		}
		#endregion
		
        #region GetIstdFromIstdMass
        /// <summary>
		/// GetIstdFromIstdMass
		/// </summary>
		public double GetIstdFromIstdMass(int mass, int tuneStep, short sampleID, int repetition)
		{
			// The ISTD mass is read directly and divided by its own ISTDConcentration; the call
			// throws if the mass is not flagged as ISTD.
			return GetIstd(sampleID, mass, 0, tuneStep, (short)(repetition - 1), true, false, 0);
		}
		#endregion

        #region CalculateVisCoefficient
        /// <summary>
		/// CalculateVisCoefficient
		/// </summary>
		public void CalculateVisCoefficient (short sampleID)
		{
			string curveType;
			int maxRepetition=0;
			CalIstdInformation istdInfo;
			// CalIstdInformation is a value type, because its fields are assigned without new. Its
			// arrays are read only when isCalib is true, so these 1x1 arrays just satisfy definite
			// assignment.
			istdInfo.Conc = new double[1,1];
			istdInfo.Rejected = new bool[1,1];
			string[,] RejectedMassString = new string[1,1];
			maxRepetition = 0;
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows;

			QuantitationDataSet.BatchRow batch=m_quant.GetSampleRow(m_batchID,sampleID);
			targetCompoundRows = batch.GetTargetCompoundRows();

			// maxRepetition is the largest peak count of any target. It sizes the second dimension
			// of the builders' arrays, so every PeakID must be below it.
			foreach (QuantitationDataSet.TargetCompoundRow target in targetCompoundRows)
			{
				QuantitationDataSet.PeakRow[] targetPeaks = target.GetPeakRowsByFK_TargetCompound_Peak();
				if (maxRepetition < targetPeaks.Length)
				{
					maxRepetition = targetPeaks.Length;
				}
			}

			// The sample's own VISFit chooses the curve type.
			curveType = batch.VISFit;
			if (curveType == visTypePointToPoint)
			{
				CalculateVisPointToPoint(sampleID , maxRepetition, false, istdInfo, 0 , RejectedMassString);
			}
			else
			{
				CalculateVisCurveFit(sampleID, maxRepetition, curveType,  false, istdInfo, 0 , RejectedMassString);
			}
		}
		#endregion

        #region CalculateCalVisCoefficient
        /// <summary>
		/// CalculateCalVisCoefficient
		/// </summary>
		/// <param name="sampleID">Analyte sample whose calibration levels are processed</param>
		/// <param name="calID">CalibrationID of the analyte sample</param>
		/// <param name="isCalib">true: calibration curves (m_calVisList) from the level ISTD
		/// concentrations; false: sample curves (m_visList) of the standard samples</param>
		/// <param name="useAverage">true: the level's CalibrationSTDPathName lists several
		/// standard files joined with commas</param>
		public void CalculateCalVisCoefficient (short sampleID, short calID, bool isCalib, bool useAverage)
		{
			QuantitationDataSet.BatchRow analyte = m_quant.GetSampleRow(m_batchID, sampleID);
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = analyte.GetTargetCompoundRows();

			// Each level is handled on its own; a level with no standard file is skipped.
			for (int level = 1; level <= maxLevel; level++)
			{
				// Level ISTD concentrations and disabled levels of the analyte's VIS masses. The
				// rejected-mass strings are built as GetVisIstd's callers build them.
				CalIstdInformation istdInfo;
				// Conc and Rejected are indexed [TuneStep - 1, MZ - 1] by the analyte's VIS ISTD
				// rows. The builders read them at the same positions for the standard's rows.
				istdInfo.Conc = new double[maxTuneStep, maxMass];
				istdInfo.Rejected = new bool[maxTuneStep, maxMass];
				// Only row level - 1 is filled, because the builders index it as [calibLevel - 1,
				// tune - 1].
				string[,] RejectedMassString = new string[maxLevel, maxTuneStep];
				string stdPathName = null;

				foreach (QuantitationDataSet.TargetCompoundRow target in targetCompoundRows)
				{
					if ((target.ISTDFlag == true) && (target.VISFlag == true) && (target.FQUsedFlag == true))
					{
						QuantitationDataSet.CalibrationRow[] calibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(
							string.Format("BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'", m_batchID, calID, target.CompoundID, level));
						// A VIS mass without a calibration row at this level contributes nothing.
						if (calibRows.Length == 0)
						{
							continue;
						}
						// A null concentration leaves 0 in Conc.
						if (!calibRows[0].IsLevelConcentrationNull())
						{
							istdInfo.Conc[target.TuneStep - 1, (int)target.MZ - 1] = calibRows[0].LevelConcentration;
						}
						// A mass counts as rejected only when LevelEnable is explicitly false;
						// null counts as enabled.
						istdInfo.Rejected[target.TuneStep - 1, (int)target.MZ - 1] = (!calibRows[0].IsLevelEnableNull() && calibRows[0].LevelEnable == false);
						// The first non-empty standard path among the VIS masses is used for the
						// level; paths on later masses are ignored.
						if (stdPathName == null && !calibRows[0].IsCalibrationSTDPathNameNull() && calibRows[0].CalibrationSTDPathName.Length > 0)
						{
							stdPathName = calibRows[0].CalibrationSTDPathName;
						}
					}
				}
				// No standard for this level (or no VIS mass): nothing to calculate.
				if (stdPathName == null)
				{
					continue;
				}
				for (int tune = 1; tune <= maxTuneStep; tune++)
				{
					// Built for all six tune steps because a standard may produce curves on any of
					// them.
					RejectedMassString[level - 1, tune - 1] = this.GetRejectedMassString(sampleID, level, tune);
				}

				// With useAverage a path such as "A,B" yields two standard files, and each gets
				// its own curves. The parts are used exactly as split.
				string[] stdFiles = useAverage ? stdPathName.Split(',') : new string[] { stdPathName };
				foreach (string stdFile in stdFiles)
				{
					QuantitationDataSet.BatchRow[] stdRows = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(
						string.Format("BatchID={0} AND DataFileName='{1}'", m_batchID, stdFile.Replace("'", "''")));
					foreach (QuantitationDataSet.BatchRow std in stdRows)
					{
						if (!isCalib)
						{
							// In sample mode the standard's own curves go into m_visList. A
							// standard named by several levels is recomputed each time, and the
							// latest result replaces the earlier one.
							this.CalculateVisCoefficient(std.SampleID);
							continue;
						}
						// Sized from the standard's own peak counts, as in
						// CalculateVisCoefficient.
						int maxRepetition = 0;
						foreach (QuantitationDataSet.TargetCompoundRow target in std.GetTargetCompoundRows())
						{
							int peakCount = target.GetPeakRowsByFK_TargetCompound_Peak().Length;
							if (maxRepetition < peakCount)
							{
								maxRepetition = peakCount;
							}
						}
						// The curve type is the analyte's, whose calibration uses the curves.
						if (analyte.VISFit == visTypePointToPoint)
						{
							// The curve is stored under the standard's SampleID, this level and
							// the level's rejected-mass string.
							CalculateVisPointToPoint(std.SampleID, maxRepetition, true, istdInfo, level, RejectedMassString);
						}
						else
						{
							CalculateVisCurveFit(std.SampleID, maxRepetition, analyte.VISFit, true, istdInfo, level, RejectedMassString);
						}
					}
				}
			}
		}
		#endregion

        #region RemoveVisCoefficient
        /// <summary>
		/// RemoveVisCoefficient
		/// </summary>
		public void RemoveVisCoefficient (short sampleID)
		{
			//データの削除
			for (int tune = 1; tune <= maxTuneStep; tune++)
			{
				// Only sample curves are removed; calibration curves in m_calVisList stay.
				string key = sampleID.ToString() + "_" + tune.ToString();
				if (m_visList.ContainsKey(key) == true)
				{
					m_visList.Remove(key);
				}
			}
		}
		#endregion

        #region CalculateVisCoefficientForAllSamples
        /// <summary>
		/// CalculateVisCoefficientForAllSamples
		/// </summary>
		public void CalculateVisCoefficientForAllSamples ()
		{
			// Clearing first drops curves of samples no longer in the batch.
			m_visList.Clear();	// m_visListをクリア
			QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(string.Format("BatchID={0}",m_batchID));
			foreach (QuantitationDataSet.BatchRow batch in batchRows)
			{
				// An exception for one sample, e.g. too few VIS masses, ends the loop. Samples
				// already done keep their curves and later ones have none.
				this.CalculateVisCoefficient(batch.SampleID);
			}
		}
		#endregion

        #region RemoveVisCoefficientForAllSamples
        /// <summary>
		/// RemoveVisCoefficientForAllSamples
		/// </summary>
		public void RemoveVisCoefficientForAllSamples ()
		{
			m_visList.Clear();
		}
		#endregion

		#endregion
		#region 各ルーチンの定義 (private)
		
        #region GetIstd
        /// <summary>
        /// Finds the first target row of the sample that matches by mass or by compound on the tune
        /// step. It returns that row's peak response at peakID divided by an ISTD concentration, or
        /// NaN when the peak is rejected.
        /// </summary>
        private double GetIstd (
			short sampleID, 
			int mass, 
			short compoundID, 
			int tuneStep, 
			short peakID, 
			bool serarchByMass, 
			bool isCalibIstd, 
			double calibIstdConc)
		{
			// Time-resolved samples use TargetResponse and all others use CPS.
			bool isTimeChart = this.IsTimeChart(sampleID);
			bool isSearchedByMass;
			QuantitationDataSet.BatchRow batch = m_quant.GetSampleRow(m_batchID, sampleID);
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batch.GetTargetCompoundRows();
			// データまでのパス

			foreach (QuantitationDataSet.TargetCompoundRow target in targetCompoundRows)
			{
				if (serarchByMass)
				{
					isSearchedByMass = ( target.MZ == mass && target.TuneStep == tuneStep );
				}
				else
				{
					isSearchedByMass = (( target.CompoundID == compoundID ) && ( target.TuneStep == tuneStep ));
				}

				if (isSearchedByMass == true)
				{
					// A mass search only accepts ISTD rows; a compound search does not check the
					// flag.
					if (serarchByMass && !target.ISTDFlag)
					{
                        throw new ApplicationCommandException(
                            string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_NotISTDMass,
                                          target.MZ,
                                          sampleID,
                                          tuneStep));
					}
					// peakID is the position in the target's peak array, so repetition n reads the
					// n-th peak row.
					QuantitationDataSet.PeakRow[] peaks = target.GetPeakRowsByFK_TargetCompound_Peak();
					// A rejected peak returns NaN before any division; callers get the NaN as
					// their value.
					if (!peaks[peakID].IsRejectNull() && peaks[peakID].Reject)
					{
						return double.NaN;
					}
					else if (!isCalibIstd)
					{
						if (isTimeChart)
						{
							// Non-calibration ratio: e.g. a CPS of 50000 with ISTDConcentration 10
							// gives 5000.
							return peaks[peakID].TargetResponse / target.ISTDConcentration;
						}
						else
						{
							return peaks[peakID].CPS / target.ISTDConcentration;
						}
					}
					else
					{
						if (isTimeChart)
						{
							return peaks[peakID].TargetResponse / calibIstdConc;
						}
						else
						{
							return peaks[peakID].CPS / calibIstdConc;
						}
					}
				}
			}

			// No row matched; the message shows the mass or the compound ID, whichever was
			// searched.
			if (serarchByMass)
			{
                throw new ApplicationCommandException(
                    string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_MZNotFound, mass, sampleID));
			}
			else
			{
                throw new ApplicationCommandException(
                    string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_MZNotFound, compoundID, sampleID));
			}
		}
		#endregion

        #region GetVisIstd
        /// <summary>
        /// Returns the cached VIS curve of the sample and tune step, chosen by peakID and evaluated
        /// at mass. compoundID is not read.
        /// </summary>
        private double GetVisIstd (	
			short 	sampleID, 
			int 	mass, 
			short	compoundID, 
			int 	tuneStep,  
			short	peakID,
			bool 	isCalibIstd, 
			int		calLevel, 
			string	RejectedMassString)
		{
			VisTuneStep	visTS=null;
			string key;
			if (isCalibIstd) 
			{
				// Example key: sample 7, tune step 1, level 3, with masses 45 and 89 disabled,
				// gives "7_1_3_Rejected(45,89)". With none disabled it is "7_1_3_Rejected()".
				key = sampleID.ToString() + "_" + tuneStep.ToString() + "_" + calLevel.ToString() + "_Rejected(" + RejectedMassString + ")"; 
				if (m_calVisList.ContainsKey(key))
				{
					visTS = (VisTuneStep)m_calVisList[key];
					return visTS.VisCurve[peakID].GetValue(mass);
				}
				throw new ApplicationCommandException(
                    string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_NoVISCoefficient,
					              sampleID,tuneStep,"Calib"));
			}
			else
			{
				// Sample curves ignore level and rejected masses.
				key = sampleID.ToString() + "_" + tuneStep.ToString() ;
				if (m_visList.ContainsKey(key))
				{
					visTS = (VisTuneStep)m_visList[key];
					return visTS.VisCurve[peakID].GetValue(mass);
				}
				throw new ApplicationCommandException(
                    string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_NoVISCoefficient,
					sampleID,tuneStep,"Sample"));
			}
		}
		#endregion

        #region GetIstdCompoundID
        /// <summary>
        /// Returns the ISTD compound ID for an analyte mass, or idISTDMZ_VIS. It throws if the mass
        /// is missing or is an ISTD mass itself, since an analyte cannot be its own ISTD.
        /// </summary>
        private short GetIstdCompoundID(short sampleID, int mass, int tuneStep)
		{
			QuantitationDataSet.BatchRow batch = m_quant.GetSampleRow(m_batchID, sampleID);
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batch.GetTargetCompoundRows();
			foreach (QuantitationDataSet.TargetCompoundRow target in targetCompoundRows)
			{
				if (target.MZ == mass && target.TuneStep == tuneStep)
				{
					if (target.ISTDFlag)
					{
                        throw new ApplicationCommandException(
                            string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_IsISTDMass,
                                          target.MZ,
                                          sampleID,
                                          tuneStep));
					}
					// The literal "VIS" in ISTDMZ marks masses corrected by the curve.
					if (target.ISTDMZ == "VIS")
					{
						return idISTDMZ_VIS;
					}
					return (target.ISTDCompoundID);
				}
			}
            throw new ApplicationCommandException(
                string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_ISTDNotFound,
                              sampleID,
                              mass,
                              tuneStep));
		}
		#endregion

        #region GetSampleIDFromLevel
        /// <summary>
        /// Finds the standard sample for a level: the analyte's target at mass, then its
        /// calibration row at calLevel. calibConc is set to that row's LevelConcentration. The
        /// sample returned is the Batch row whose DataFileName equals the row's
        /// CalibrationSTDPathName.
        /// </summary>
        private short GetSampleIDFromLevel(short analyteSampleID, int tuneStep, int mass, int calLevel, ref double calibConc)
		{
			QuantitationDataSet.BatchRow[] batch = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(string.Format("BatchID={0} AND SampleID={1}", m_batchID, analyteSampleID));
			QuantitationDataSet.TargetCompoundDataTable targetTable = m_quant.TargetCompound;
			QuantitationDataSet.TargetCompoundRow[] target = (QuantitationDataSet.TargetCompoundRow[])targetTable.Select(string.Format("BatchID={0} AND SampleID={1} AND MZ={2} AND TuneStep={3}", m_batchID, analyteSampleID, mass, tuneStep));

			if (target.Length > 0)
			{
				QuantitationDataSet.CalibrationDataTable calTable = m_quant.Calibration;
				QuantitationDataSet.CalibrationRow[] cal = (QuantitationDataSet.CalibrationRow[])calTable.Select(string.Format("BatchID={0} AND CalibrationID={1} AND CompoundID={2} AND LevelName='{3}'", m_batchID, batch[0].CalibrationID, target[0].CompoundID, calLevel));
				if (cal.Length > 0)
				{
					calibConc = cal[0].LevelConcentration;
					// Quotes are doubled for the Select filter; the whole path is matched, with no
					// comma splitting.
					batch = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(string.Format("BatchID={0} AND DataFileName='{1}'", m_batchID, cal[0].CalibrationSTDPathName.Replace("'", "''")));
					if (batch.Length > 0)
					{
						return (batch[0].SampleID);
					}
				}
			}
			// Any missing row along the chain ends here.
			throw new ApplicationCommandException(
                string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_NoSampleIDForCalibLevel, calLevel));
		}
		/// <summary>
		/// Writes the level concentration of istdCompoundID from the analyte's calibration into
		/// CalibIstdConc. No length checks are made, so an empty result throws
		/// IndexOutOfRangeException at [0] instead of ApplicationCommandException.
		/// </summary>
		public void GetCalibIstdConc(short analyteSampleID, short istdCompoundID, int calLevel, ref double CalibIstdConc)
		{
			QuantitationDataSet.BatchRow[] batchRows;
			QuantitationDataSet.CalibrationRow[] calibRows;
			string anExpress;
			short calibID;
	
			// Batchテーブルから検量線IDを取得
			batchRows = (QuantitationDataSet.BatchRow[])m_quant.Batch.Select(string.Format("BatchID={0} AND SampleID={1}", m_batchID, analyteSampleID));
			calibID = batchRows[0].CalibrationID;
			anExpress =	string.Format("BatchID={0} AND CalibrationID={1}  AND CompoundID = {2} AND LevelName='{3}'", m_batchID, calibID, istdCompoundID, calLevel);
			calibRows = (QuantitationDataSet.CalibrationRow[])m_quant.Calibration.Select(anExpress);
			CalibIstdConc = calibRows[0].LevelConcentration;
		}
		#endregion

        #region CalculateVisCurveFit
        /// <summary>
        /// Fits a least-squares line or parabola of ISTD ratio against MZ for each tune step and
        /// repetition, using the VIS ISTD masses. Each tune step with any points is stored as a
        /// VisTuneStep in m_visList or m_calVisList.
        /// </summary>
        private void CalculateVisCurveFit(
			short	sampleID, 
			int		maxRepetition, 
			string	CurveType,
			bool	isCalib, 
            CalIstdInformation	istdInfo, 
			int		calibLevel, 
			string[,] RejectedMassString)
		{
			// Per [tune - 1, PeakID], with x = MZ and y = ratio, these hold n, Σx², Σxy, Σx, Σy,
			// Σx³, Σx⁴ and Σx²y.
			int[,]		visCount				= new int[maxTuneStep, maxRepetition];
			double[,]	addSquare				= new double[maxTuneStep, maxRepetition];
			double[,]	addIntenRatioAndSquare	= new double[maxTuneStep, maxRepetition];
			double[,]	addMass					= new double[maxTuneStep, maxRepetition];
			double[,]	addIntenRatio			= new double[maxTuneStep, maxRepetition];
			double[,]	addCube					= new double[maxTuneStep, maxRepetition];			
			double[,]	addFourth				= new double[maxTuneStep, maxRepetition];
			double[,]	addIntenRatioAndCube	= new double[maxTuneStep, maxRepetition];
			bool		isTimeChart				= this.IsTimeChart(sampleID);
			int			tuneStep, peakID;
			string		key;
			string aExpress;
			// 指定したSampleIDの情報を抽出
			QuantitationDataSet.BatchRow batch = m_quant.GetSampleRow(m_batchID, sampleID);
			aExpress = string.Format("BatchID={0} AND SampleID={1}", batch.BatchID, batch.SampleID);
			// Sorted by MZ; the sums do not depend on order.
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = (QuantitationDataSet.TargetCompoundRow[])m_quant.TargetCompound.Select(aExpress, "MZ ASC");

			foreach (QuantitationDataSet.TargetCompoundRow target in targetCompoundRows)
			{
				if ((target.ISTDFlag == true) && (target.VISFlag == true) && (target.FQUsedFlag == true))
				{
					QuantitationDataSet.PeakRow[] peaks = target.GetPeakRowsByFK_TargetCompound_Peak();
					foreach (QuantitationDataSet.PeakRow peak in peaks)
					{
						QuantitationDataSet.CalibrationRow[] calib = target.GetCalibrationRows();
						double mass = (double)target.MZ;
						double intenRatio;
						// Rejection is per level and mass, so the break skips every peak of this
						// mass. It comes before counting, so a disabled mass does not count toward
						// the minimum.
						if (isCalib && istdInfo.Rejected[target.TuneStep - 1, (int)mass - 1])
						{
							break;
						}
						// The PeakID column picks the repetition slot.
						visCount[target.TuneStep - 1, peak.PeakID]++;
						if (false == isCalib)
						{
							if (isTimeChart)
							{
								intenRatio = peak.TargetResponse / target.ISTDConcentration;
							}
							else
							{
								intenRatio = peak.CPS / target.ISTDConcentration;
							}
						}
						else
						{
							if (isTimeChart)
							{
								intenRatio = peak.TargetResponse / istdInfo.Conc[target.TuneStep - 1 , (int)mass - 1];
							}
							else
							{
								intenRatio = peak.CPS / istdInfo.Conc[target.TuneStep - 1, (int)mass - 1];
							}
						}
						
						addSquare[target.TuneStep - 1, peak.PeakID] += mass * mass;
						// addIntenRatioAndSquare holds Σ mass·ratio, which the linear slope and
						// vwt use.
						addIntenRatioAndSquare[target.TuneStep - 1, peak.PeakID] += mass * intenRatio;
						addMass[target.TuneStep - 1, peak.PeakID] += mass;
						addIntenRatio[target.TuneStep - 1, peak.PeakID] += intenRatio;
						// Higher-order sums are only needed for the quadratic fit.
						if (CurveType == visTypeQuadric)
						{
							addCube[target.TuneStep - 1, peak.PeakID] += mass * mass * mass;
							addFourth[target.TuneStep - 1, peak.PeakID] += mass * mass * mass * mass;
							addIntenRatioAndCube[target.TuneStep - 1, peak.PeakID] += mass * mass * intenRatio;
						}
					}
					
				}
			}

			// Tune Step1から順に計算を行う
			for (tuneStep = 1; tuneStep <= maxTuneStep; tuneStep++)
			{
				// A tune step with no VIS points gets no entry, so a later lookup for it throws.
				int visCountTuneStep = 0;
				for(peakID=0; peakID < maxRepetition; peakID++)
				{
					visCountTuneStep += visCount[tuneStep - 1, peakID];
				}

				if (visCountTuneStep != 0)
				{
					VisTuneStep visTuneStep = new VisTuneStep(maxRepetition);
					visTuneStep.CurvefitType = CurveType;
					if (CurveType == visTypeQuadric)
					{
						for(peakID = 0; peakID < maxRepetition; peakID++)
						{
							// A parabola needs three points in every repetition; one short
							// repetition makes the whole sample throw.
							if (visCount[tuneStep - 1, peakID] < 3)
							{
                                throw new ApplicationCommandException(
                                    string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LackOfVISMass,
                                                  sampleID,
                                                  tuneStep,
                                                  (peakID + 1)));
							}
							double vswt, wywt, vwt, wswt, wwt;
							double paraA, paraB, paraC;
							// 計算に必要な足し合わせ
							wwt = addSquare[tuneStep - 1, peakID] - addMass[tuneStep - 1, peakID] * addMass[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID];
							vwt = addIntenRatioAndSquare[tuneStep - 1, peakID] - addMass[tuneStep - 1, peakID] * addIntenRatio[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID]; 
							wswt = addCube[tuneStep - 1, peakID] - addMass[tuneStep - 1, peakID] * addSquare[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID];
							vswt = addIntenRatioAndCube[tuneStep - 1, peakID] - addSquare[tuneStep - 1, peakID] * addIntenRatio[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID];
							wywt = addFourth[tuneStep - 1, peakID] - addSquare[tuneStep - 1, peakID] * addSquare[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID];
							// 連立方程式の計算
							paraA = (vswt*wwt-vwt*wswt)/(wwt*wywt-wswt*wswt);
							paraB = (vwt*wywt-vswt*wswt)/(wwt*wywt-wswt*wswt);
							paraC = (addIntenRatio[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID])-
								(paraB*addMass[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID])- 
								(paraA*addSquare[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID]);
							// 各値をVisCurveとVisFormulaに格納
							visTuneStep.VisCurve[peakID] = new VisCurve(1);
							visTuneStep.VisCurve[peakID].VisFormula[0] = new VisFormula();
							visTuneStep.VisCurve[peakID].VisFormula[0].CoeffA = paraA;
							visTuneStep.VisCurve[peakID].VisFormula[0].CoeffB = paraB;
							visTuneStep.VisCurve[peakID].VisFormula[0].CoeffC = paraC;
							// A single formula covers the whole range minMass..maxMass.
							visTuneStep.VisCurve[peakID].VisFormula[0].Maximum = maxMass;
							visTuneStep.VisCurve[peakID].VisFormula[0].Minimum = minMass;
							visTuneStep.VisCurve[peakID].VisFormula[0].Order = 2;
						}
					}
					else // visTypeLinear : Curve Type == "Linear"
					{
						for(peakID = 0; peakID < maxRepetition; peakID++)
						{
							// A line needs two points in every repetition.
							if (visCount[tuneStep - 1, peakID] < 2)
							{
                                throw new ApplicationCommandException(
                                    string.Format(Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources.Msg_LackOfVISMass,
                                                  sampleID,
                                                  tuneStep,
                                                  (peakID + 1)));
							}
							// Least-squares slope (nΣxy − ΣxΣy)/(nΣx² − (Σx)²) and intercept
							// mean(y) − A·mean(x). E.g. points (10,2) and (20,4) give A = (200 −
							// 180)/(1000 − 900) = 0.2 and B = 3 − 0.2·15 = 0.
							double paraA = ((visCount[tuneStep - 1, peakID]*addIntenRatioAndSquare[tuneStep - 1, peakID])-(addMass[tuneStep - 1, peakID]*addIntenRatio[tuneStep - 1, peakID]))/((visCount[tuneStep - 1, peakID]*addSquare[tuneStep - 1, peakID])-(addMass[tuneStep - 1, peakID]*addMass[tuneStep - 1, peakID]));
							double paraB = (addIntenRatio[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID])-(paraA*addMass[tuneStep - 1, peakID] / visCount[tuneStep - 1, peakID]);
							// 各値をVisCurveとVisFormulaに格納
							visTuneStep.VisCurve[peakID] = new VisCurve(1);
							visTuneStep.VisCurve[peakID].VisFormula[0] = new VisFormula();
							visTuneStep.VisCurve[peakID].VisFormula[0].CoeffA = paraA;
							visTuneStep.VisCurve[peakID].VisFormula[0].CoeffB = paraB;
							visTuneStep.VisCurve[peakID].VisFormula[0].Maximum = maxMass;
							visTuneStep.VisCurve[peakID].VisFormula[0].Minimum = minMass;
							visTuneStep.VisCurve[peakID].VisFormula[0].Order = 1;
						}
					}
					if (isCalib)
					{
						// RejectedMassString is read at [calibLevel - 1, tune - 1], so calibLevel
						// must be 1 or more in calibration mode.
						key = sampleID.ToString() + "_" +  System.Convert.ToString(tuneStep)+ "_" +  System.Convert.ToString(calibLevel) + "_Rejected(" + RejectedMassString[calibLevel - 1 , tuneStep- 1] + ")"; 
						// Hashtable.Add throws on a duplicate key, so an old entry is removed and
						// a recalculation replaces it.
						if (m_calVisList.ContainsKey(key))
						{
							m_calVisList.Remove(key);
						}
						m_calVisList.Add(key, visTuneStep);
					}
					else
					{
						key = sampleID.ToString() + "_" + tuneStep.ToString();
						if(m_visList.ContainsKey(key))
						{
							m_visList.Remove(key);
						}
						m_visList.Add(key, visTuneStep);
					}
				}
			}
		}
		#endregion

        #region CalculateVisPointToPoint
        /// <summary>
        /// Builds piecewise-linear curves through the VIS points of each tune step and repetition,
        /// with flat ends. They are stored under the same keys as CalculateVisCurveFit.
        /// </summary>
        private void CalculateVisPointToPoint(
			short	sampleID, 
			int 	maxRepetition,
			bool	isCalib, 
			CalIstdInformation	IstdInfo, 
			int		calibLevel, 
			string[,]	RejectedMassString)
		{
			int[,]			visCount = new int[maxTuneStep, maxRepetition];
			// Points are kept in arrival order, with visCount - 1 as the slot. Because rows arrive
			// by ascending MZ, the masses are ascending.
			double[,,]		intenRatio = new double[maxTuneStep, maxRepetition, maxMass];
			int[,,]			massArray = new int[maxTuneStep, maxRepetition, maxMass];
			string			key;
			bool			isTimeChart = this.IsTimeChart(sampleID);
			int tune, peakID, i;
			string aExpress;

			// 指定したSampleIDの情報を抽出
			QuantitationDataSet.BatchRow batch=m_quant.GetSampleRow(m_batchID,sampleID);
			aExpress = string.Format("BatchID={0} AND SampleID={1}",batch.BatchID,batch.SampleID);
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows=(QuantitationDataSet.TargetCompoundRow[])m_quant.TargetCompound.Select(aExpress, "MZ ASC");

			foreach (QuantitationDataSet.TargetCompoundRow target in targetCompoundRows)
			{
				if ((target.ISTDFlag == true) && (target.VISFlag == true) && (target.FQUsedFlag == true))
				{
					QuantitationDataSet.PeakRow[] peaks = target.GetPeakRowsByFK_TargetCompound_Peak();

					foreach (QuantitationDataSet.PeakRow peak in peaks)
					{
						// As in the curve fit, a mass disabled at this level is skipped and not
						// counted.
						if (isCalib && IstdInfo.Rejected[target.TuneStep - 1 , (int)target.MZ - 1])
						{
							break;
						}
						visCount[target.TuneStep - 1, peak.PeakID]++;
						QuantitationDataSet.CalibrationRow[] calib = target.GetCalibrationRows();
						if (isCalib)
						{
							if (isTimeChart)
							{
								intenRatio[target.TuneStep - 1, peak.PeakID, visCount[target.TuneStep - 1, peak.PeakID] - 1] = peak.TargetResponse / IstdInfo.Conc[target.TuneStep - 1 , (int)target.MZ - 1];
							}
							else
							{
								intenRatio[target.TuneStep - 1, peak.PeakID, visCount[target.TuneStep - 1, peak.PeakID] - 1] = peak.CPS / IstdInfo.Conc[target.TuneStep - 1 , (int)target.MZ - 1];
							}
						}
						else
						{
							if (isTimeChart)
							{
								intenRatio[target.TuneStep - 1, peak.PeakID, visCount[target.TuneStep - 1, peak.PeakID] - 1] = peak.TargetResponse / target.ISTDConcentration;
							}
							else
							{
								intenRatio[target.TuneStep - 1, peak.PeakID, visCount[target.TuneStep - 1, peak.PeakID] - 1] = peak.CPS / target.ISTDConcentration;
							}
						}
						massArray[target.TuneStep - 1, peak.PeakID, visCount[target.TuneStep - 1, peak.PeakID] - 1] = (int)target.MZ;
					}
				}
			}

			// Tune Step1から順に計算を行う
			for (tune = 1; tune <= maxTuneStep; tune++)
			{
				int visCountTune = 0;
				for(peakID=0; peakID < maxRepetition; peakID++)

				{
					visCountTune = visCountTune + visCount[tune - 1, peakID];
				}
				if (visCountTune != 0)
				{
					VisTuneStep visTuneStep = new VisTuneStep(maxRepetition);
					visTuneStep.CurvefitType = visTypePointToPoint;
					//１つのTuneStepに含まれる、繰り返しの数だけループ
					for(peakID=0; peakID < maxRepetition; peakID++)
					{
						// n points give n + 1 segments.
						visTuneStep.VisCurve[peakID] = new VisCurve(visCount[tune - 1, peakID]+1);
						//１つのTuneStepに含まれる、繰り返しの中のマススペクトラムのうち、レンジ数だけループ
						for(i=0; i <= visCount[tune - 1, peakID]; i++)
						{
							double coeffA, coeffB;
							visTuneStep.VisCurve[peakID].VisFormula[i] = new VisFormula();
							if (i == 0)
							{
								// The first segment holds the first point's ratio flat from mass 2
								// up to the first mass.
								visTuneStep.VisCurve[peakID].VisFormula[0].CoeffA = 0;
								visTuneStep.VisCurve[peakID].VisFormula[0].CoeffB = intenRatio[tune - 1, peakID, i];
								visTuneStep.VisCurve[peakID].VisFormula[0].Maximum = massArray[tune - 1, peakID, i];
								visTuneStep.VisCurve[peakID].VisFormula[0].Minimum = 2;
								visTuneStep.VisCurve[peakID].VisFormula[0].Order = 1;
							}
							else if (i == visCount[tune - 1, peakID])
							{
								// The last segment holds the last ratio flat from the last mass to
								// maxMass.
								visTuneStep.VisCurve[peakID].VisFormula[i].CoeffA = 0;
								visTuneStep.VisCurve[peakID].VisFormula[i].CoeffB = intenRatio[tune - 1, peakID, i - 1];
								visTuneStep.VisCurve[peakID].VisFormula[i].Maximum = maxMass;
								visTuneStep.VisCurve[peakID].VisFormula[i].Minimum = massArray[tune - 1, peakID, i - 1];
								visTuneStep.VisCurve[peakID].VisFormula[i].Order = 1;
							}
							else
							{
								// Interpolates between neighbours. E.g. (9, 100) and (89, 60) give
								// slope −0.5 and intercept 60 + 0.5·89 = 104.5, which yields 100
								// at mass 9.
								coeffA = (intenRatio[tune - 1, peakID, i] - intenRatio[tune - 1, peakID, i - 1]) / (massArray[tune - 1, peakID, i] - massArray[tune - 1, peakID, i - 1]);
								coeffB = intenRatio[tune - 1, peakID, i] - coeffA * massArray[tune - 1, peakID, i];
								visTuneStep.VisCurve[peakID].VisFormula[i].CoeffA = coeffA;
								visTuneStep.VisCurve[peakID].VisFormula[i].CoeffB = coeffB;
								visTuneStep.VisCurve[peakID].VisFormula[i].Maximum = massArray[tune - 1, peakID, i];
								visTuneStep.VisCurve[peakID].VisFormula[i].Minimum = massArray[tune - 1, peakID, i - 1];
								visTuneStep.VisCurve[peakID].VisFormula[i].Order = 1;
							}
						}
					}
					if (isCalib)
					{
						key = sampleID.ToString() + "_" +  System.Convert.ToString(tune)+ "_" +  System.Convert.ToString(calibLevel) + "_Rejected(" + RejectedMassString[calibLevel - 1 , tune - 1] + ")"; 
						if (m_calVisList.ContainsKey(key))
						{
							m_calVisList.Remove(key);
						}
						m_calVisList.Add(key, visTuneStep);
					}
					else
					{
						key = sampleID.ToString() + "_" + tune.ToString();
						if(m_visList.ContainsKey(key))
						{
							m_visList.Remove(key);
						}
						m_visList.Add(key, visTuneStep);
					}
				}
			}
		}
		#endregion

        #region GetRejectedMassString
        /// <summary>
        /// Joins, with commas, the MZ of every VIS ISTD mass on the tune step whose calibration row
        /// for calLevel has LevelEnable false, e.g. "45,89". It returns "" when none is disabled.
        /// The string becomes part of the m_calVisList keys.
        /// </summary>
        private string GetRejectedMassString( 
			short	analyteSampleID,  
			int		calLevel, 
			int 	tuneStep)
		{
			string RejectedMassString="";

			QuantitationDataSet.BatchRow batch=m_quant.GetSampleRow(m_batchID, analyteSampleID);
			QuantitationDataSet.TargetCompoundRow[] targetCompoundRows = batch.GetTargetCompoundRows();

			foreach (QuantitationDataSet.TargetCompoundRow target in targetCompoundRows)
			{
				if ((target.TuneStep == tuneStep) && (target.ISTDFlag == true) && (target.VISFlag == true) && (target.FQUsedFlag == true))
				{
					QuantitationDataSet.CalibrationRow[] calib = target.GetCalibrationRows();
					foreach (QuantitationDataSet.CalibrationRow levelenable in calib)
					{
						// LevelName is compared as the decimal string of calLevel.
						if ((levelenable.LevelName == System.Convert.ToString(calLevel))
							&& (levelenable.LevelEnable == false))
						{
							if (RejectedMassString.Length == 0)
							{
								RejectedMassString = System.Convert.ToString(target.MZ);
							}
							else
							{
								// Masses appear in the order GetTargetCompoundRows returns them,
								// so both key builders must call this same method to get equal
								// strings.
								RejectedMassString = RejectedMassString + "," + System.Convert.ToString(target.MZ);
							}
						}
						}
					}
				}
			return RejectedMassString;
		}
		#endregion

		#region IsTimeChart
		/// <summary>
		/// True when DataModeOfSample holds the name of DataModeOfSample.TimeResolved; any other
		/// value, including a differently cased name, gives false.
		/// </summary>
		private bool IsTimeChart(short sampleID)
		{
            QuantitationDataSet.BatchRow batchRow = m_quant.GetSampleRow(m_batchID, sampleID);
            if (batchRow.DataModeOfSample == DataModeOfSample.TimeResolved.ToString())
            {
                return true;
            }
            return false;
		}
		#endregion
		#endregion
	}
}
