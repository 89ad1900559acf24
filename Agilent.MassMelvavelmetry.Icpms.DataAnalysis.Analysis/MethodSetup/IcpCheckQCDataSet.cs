/*
 * Checks a QC configuration XML file for sample types whose QC settings are incomplete, and writes
 * the findings as keys in an INI-style result file. DoCheck clears the lists, deletes any old
 * result file and records whether the QC file exists. It then runs Evaluate for each requested
 * sample type and writes both lists with WrireResult. Evaluate lists a type as not found when no
 * QC sample matches it. It lists a type as an error when the type has no analytes, or when a
 * checked analyte lacks a limit or expected value that the sample's reference settings require.
 * The lists stay filled after DoCheck until the next call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Windows.Forms;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary> Class for checking QC-DataSet : IcpCheckQCDataSet </summary>
	public class IcpCheckQCDataSet
	{
		#region privateMember
		internal string m_resultFile;
		/// <summary>
		/// Sample types with no matching QC sample, each listed once, in the order found.
		/// </summary>
		internal List<string> m_notFound;
		/// <summary>
		/// Sample types with incomplete settings, each listed once, in the order found.
		/// </summary>
		internal List<string> m_error;
		internal QCDataSetWrapper m_datasetWrapper;
		#endregion

		#region public method
		/// <summary> constructor of IcpCheckQCDataSet class</summary>
		public IcpCheckQCDataSet()
		{
			m_notFound = new List<string>();
			m_error = new List<string>();
		}

		/// <summary> do check </summary>
		public void DoCheck(string qcXmlPath,string[] sampleTypes, string resultFile)
		{
			m_notFound.Clear();
			m_error.Clear();
			m_resultFile = resultFile;
			// Deleting first means the result file holds only keys written by this run.
			if (File.Exists(resultFile))
			{
				File.Delete(resultFile);
			}
			if (File.Exists(qcXmlPath))
			{
				// NoDAMath is 0 when the QC file exists. When it is 1, the method returns at once
				// and writes no NotFound or Error keys.
				IcpIniFile.WritePrivateProfileString("Result", "NoDAMath", "0", m_resultFile);
			}
			else
			{
				IcpIniFile.WritePrivateProfileString("Result", "NoDAMath", "1", m_resultFile);
				return;
			}
			m_datasetWrapper = new QCDataSetWrapper(qcXmlPath);
			new QCDataSetWrapper( qcXmlPath );

			foreach (string sampleType in sampleTypes)
			{
				this.Evaluate(sampleType );
			}
			this.WrireResult();
		}
		#endregion
		#region private method

		internal void Evaluate(string sampleType)
		{
			// A null row means no QC sample matches this type. The type is recorded as not found
			// and nothing else is checked.
			QCConfigDataSet.QCSampleRow qcSampleRow = m_datasetWrapper.GetQCSample(sampleType);
			if (qcSampleRow == null)
			{
				this.AddNotFoundTypes(sampleType);
				return;
			}

			QCConfigDataSet.AnalyteRow[] analyteRows = 
				(QCConfigDataSet.AnalyteRow[])m_datasetWrapper.QCDataSet.Analyte.Select("QCSampleID=" + qcSampleRow.QCSampleID.ToString());
			if (analyteRows.Length == 0)
			{
				this.AddErrorTypes(sampleType);
				return;
			}

			// Filter limits are checked only when FilterCheckOn is set and not null. Each side is
			// checked only when its reference value is set and is not None.
			if ((!qcSampleRow.IsFilterCheckOnNull()) && qcSampleRow.FilterCheckOn)
			{
				if (!qcSampleRow.IsFilterUpperReferenceValueNull() && qcSampleRow.FilterUpperReferenceValue != RefValue.None.ToString())
				{
					foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
					{
						// Only analytes with QCCheck set are held to these rules. The first
						// missing value adds the type to m_error and ends the evaluation, so later
						// checks for that type are skipped.
						if ((!analyteRow.IsQCCheckNull()) && analyteRow.QCCheck)
						{
							if (analyteRow.IsFilterUpperErrorLimitNull())
							{
								this.AddErrorTypes(sampleType);
								return;
							}
							// These six reference kinds also need an expected value per analyte.
							// For example, an upper reference of ISTDConc with a null
							// FilterUpperExpectedValue is an error, while any other non-None
							// reference needs only the error limit.
							if (qcSampleRow.FilterUpperReferenceValue == RefValue.ISTDConc.ToString()
							 || qcSampleRow.FilterUpperReferenceValue == RefValue.ISTDECPS.ToString()
							 || qcSampleRow.FilterUpperReferenceValue == RefValue.ISTDRCPS.ToString()
							 || qcSampleRow.FilterUpperReferenceValue == RefValue.ISTDICPS.ToString()
							 || qcSampleRow.FilterUpperReferenceValue == RefValue.ISTDIntegrated.ToString()
							 || qcSampleRow.FilterUpperReferenceValue == RefValue.DACalcB.ToString())
							{
								if (analyteRow.IsFilterUpperExpectedValueNull())
								{
									this.AddErrorTypes(sampleType);
									return;
								}
							}
						}
					}
				}
				if (!qcSampleRow.IsFilterLowerReferenceValueNull() && qcSampleRow.FilterLowerReferenceValue != RefValue.None.ToString())
				{
					foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
					{
						if ((!analyteRow.IsQCCheckNull()) && analyteRow.QCCheck)
						{
							if (analyteRow.IsFilterLowerErrorLimitNull())
							{
								this.AddErrorTypes(sampleType);
								return;
							}
							if (qcSampleRow.FilterLowerReferenceValue == RefValue.ISTDConc.ToString()
							 || qcSampleRow.FilterLowerReferenceValue == RefValue.ISTDECPS.ToString()
							 || qcSampleRow.FilterLowerReferenceValue == RefValue.ISTDRCPS.ToString()
							 || qcSampleRow.FilterLowerReferenceValue == RefValue.ISTDICPS.ToString()
							 || qcSampleRow.FilterLowerReferenceValue == RefValue.ISTDIntegrated.ToString()
							 || qcSampleRow.FilterLowerReferenceValue == RefValue.DACalcB.ToString())
							{
								if (analyteRow.IsFilterLowerExpectedValueNull())
								{
									this.AddErrorTypes(sampleType);
									return;
								}
							}
						}
					}
				}
			}

			// Main limits are checked whatever the filter switch says, following the same pattern
			// as the filter limits.
			if (!qcSampleRow.IsMainUpperReferenceValueNull() && qcSampleRow.MainUpperReferenceValue != RefValue.None.ToString())
			{
				foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
				{
					if ((!analyteRow.IsQCCheckNull()) && analyteRow.QCCheck)
					{
						if (analyteRow.IsMainUpperError1LimitNull())
						{
							this.AddErrorTypes(sampleType);
							return;
						}
						// When UseError2 is set, each main side also needs its second error limit.
						if ((!qcSampleRow.IsUseError2Null()) && qcSampleRow.UseError2)
						{
							if (analyteRow.IsMainUpperError2LimitNull())
							{
								this.AddErrorTypes(sampleType);
								return;
							}
						}
						if (qcSampleRow.MainUpperReferenceValue == RefValue.ISTDConc.ToString()
							|| qcSampleRow.MainUpperReferenceValue == RefValue.ISTDECPS.ToString()
							|| qcSampleRow.MainUpperReferenceValue == RefValue.ISTDRCPS.ToString()
							|| qcSampleRow.MainUpperReferenceValue == RefValue.ISTDICPS.ToString()
							|| qcSampleRow.MainUpperReferenceValue == RefValue.ISTDIntegrated.ToString()
							|| qcSampleRow.MainUpperReferenceValue == RefValue.DACalcB.ToString())
						{
							if (analyteRow.IsMainUpperExpectedValueNull())
							{
								this.AddErrorTypes(sampleType);
								return;
							}
						}
					}
				}
			}
			if (!qcSampleRow.IsMainLowerReferenceValueNull() && qcSampleRow.MainLowerReferenceValue != RefValue.None.ToString())
			{
				foreach (QCConfigDataSet.AnalyteRow analyteRow in analyteRows)
				{
					if ((!analyteRow.IsQCCheckNull()) && analyteRow.QCCheck)
					{
						if (analyteRow.IsMainLowerError1LimitNull())
						{
							this.AddErrorTypes(sampleType);
							return;
						}
						if ((!qcSampleRow.IsUseError2Null()) && qcSampleRow.UseError2)
						{
							if (analyteRow.IsMainLowerError2LimitNull())
							{
								this.AddErrorTypes(sampleType);
								return;
							}
						}
						if (qcSampleRow.MainLowerReferenceValue == RefValue.ISTDConc.ToString()
							|| qcSampleRow.MainLowerReferenceValue == RefValue.ISTDECPS.ToString()
							|| qcSampleRow.MainLowerReferenceValue == RefValue.ISTDRCPS.ToString()
							|| qcSampleRow.MainLowerReferenceValue == RefValue.ISTDICPS.ToString()
							|| qcSampleRow.MainLowerReferenceValue == RefValue.ISTDIntegrated.ToString()
							|| qcSampleRow.MainLowerReferenceValue == RefValue.DACalcB.ToString())
						{
							if (analyteRow.IsMainLowerExpectedValueNull())
							{
								this.AddErrorTypes(sampleType);
								return;
							}
						}
					}
				}
				// Runs only when a main lower reference is set and all its checks passed. The
				// internal standard sample with ISTDTypeID in the same group is then evaluated by
				// its short name, and its findings go into the same lists.
				if (!qcSampleRow.IsISTDTypeIDNull())
				{
					QCConfigDataSet.QCSampleRow istdSample = m_datasetWrapper.GetQCSample(qcSampleRow.GroupID,qcSampleRow.ISTDTypeID);
					if (istdSample != null)
					{
						this.Evaluate(istdSample.ShortName);
					}
				}
			}
		}
		internal void AddErrorTypes(string sampleType)
		{
			// The Contains check keeps a type from being listed twice, for example when it fails
			// again through an ISTD evaluation or appears twice in sampleTypes.
			if (!m_error.Contains(sampleType))
			{
				m_error.Add(sampleType);
			}
		}
		internal void AddNotFoundTypes(string sampleType)
		{
			if (!m_notFound.Contains(sampleType))
			{
				m_notFound.Add(sampleType);
			}
		}
		internal void WrireResult()
		{
			// Keys are numbered from 1 in each list. For example, two not-found types give
			// NotFound1 and NotFound2 under section Result, and an empty list writes no keys.
			int i = 1;
			foreach (string sampleType in m_notFound)
			{
				IcpIniFile.WritePrivateProfileString("Result", "NotFound" + i.ToString(), sampleType, m_resultFile);
				i++;
			}
			i = 1;
			foreach (string sampleType in m_error)
			{
				IcpIniFile.WritePrivateProfileString("Result", "Error" + i.ToString(), sampleType, m_resultFile);
				i++;
			}
		}
		#endregion
	}
}
