using System;
using System.Collections.Generic;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  public class IcpBatchUtilities
  {
    public static bool IsSampleDisabled( QuantitationDataSet.BatchRow sampleRow )
    {
      bool disabled = false;

      // Check if a sample is missing
      if ( sampleRow.IsDataFileNameNull() )
      {
        disabled = true;
        return disabled;
      }

      if (!sampleRow.IsDisabledNull())
      {
        disabled = sampleRow.Disabled;
      }

      // Raw-data samples are forced off in Mean or Each_Replicate mode; any other data mode is
      // forced off only in None mode. Either way this overrides Disabled = false.
      if (sampleRow.DataModeOfSample == DataModeOfSample.Raw.ToString())
      {
        // If analysis mode is 'Mean' or 'Each Replicate', the forced disable is handled
        if (sampleRow.AnalysisMode == AnalysisMode.Each_Replicate.ToString() ||
             sampleRow.AnalysisMode == AnalysisMode.Mean.ToString())
        {
          disabled = true;
        }
      }
      else
      {
        if (sampleRow.AnalysisMode == AnalysisMode.None.ToString())
        {
          disabled = true;
        }
      }
      return disabled;
    }

    /// <summary>
    /// Return true when SampleType is included in Calibration-category
    /// </summary>
    /// <param name="sampleType"></param>
    /// <returns></returns>
    public static bool IsCalibCaregorySample(string sampleType,
                                            QCDataSetWrapper qcWrapper)
    {
      return GetSampleTypeCatrgory(sampleType,qcWrapper) == QCCategory.Calib;
    }

    /// <summary>
    /// Return true when SampleType is included in internalstandard
    /// </summary>
    /// <param name="sampleType"></param>
    /// <returns></returns>
    public static bool IsSQCalibLikeCategorySample(string sampleType)
    {
      if (sampleType == SampleType.ISTD.ToString()
        || sampleType == SampleType.ISTD_Check.ToString())
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Return true when SampleType is included in Std or ISTD
    /// </summary>
    /// <param name="sampleType"></param>
    /// <returns></returns>
    public static bool IsStandardSample( string sampleType,
                                          QCDataSetWrapper qcWrapper )
    {
      // Search standard sample
      if ( GetSampleTypeCatrgory( sampleType ,qcWrapper) == QCCategory.Calib )
      {
        return true;
      }
      if ( sampleType == SampleType.Std.ToString() ||
            sampleType == SampleType.Tune.ToString() ||
            sampleType == SampleType.ISTD.ToString() ||
            sampleType == SampleType.ISTD_Check.ToString() ||
            sampleType == SampleType.GlobalISTD.ToString() )
      {
        return true;
      }
      return false;
    }
    /// <summary>
    /// Return SampleType caregory enum
    /// </summary>
    /// <param name="sampleType"></param>
    /// <returns></returns>
    public static QCCategory GetSampleTypeCatrgory( string sampleType,
                                                        QCDataSetWrapper qcWrapper)
    {
      QCCategory category = QCCategory.None;

      // In case of 'None'
      if ( sampleType == UnassingnedKey.None.ToString() )
      {
        return category;
      }

      // Check the category remaining sample types
      QCConfigDataSet.QCSampleRow sampleRow = qcWrapper.GetQCSample(sampleType);
      if (null != sampleRow && null != sampleRow.Category )
      {
        try
        {
          // An unrecognized category string falls back to None instead of throwing.
          category = (QCCategory)Enum.Parse(typeof(QCCategory),sampleRow.Category);
        }
        catch { } // If failed,'None' as it is
      }

      return category;
    }

    // About Global
    /// <summary>
    /// Compare version information
    /// </summary>
    /// <param name="sampleRow"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static bool IsSQGlobFileUpdated(
      QuantitationDataSet.BatchRow sampleRow,
      AppCommandContext context)
    {
      bool bNew = false;
      // Defaults to true, meaning "updated": a missing record, missing keys, a path mismatch or a
      // version mismatch all report a change.
      bool bRet = true;
      Dictionary<string, string> dic;
      if (!sampleRow.IsSQGlobFileInfoNull())
      {
        dic = XmlUtil.ParseXMLMethodItem(
          sampleRow.SQGlobFileInfo);
        if (dic.ContainsKey(SQGlobFileInfoXmlItems.Path.ToString())
            && dic.ContainsKey(SQGlobFileInfoXmlItems.Version.ToString())
        )
        {
          try
          {
            SQGlobDataSetWrapper sqGlobDS = SQGlobDataSetWrapper.GetInstance(context);
            if (null == sqGlobDS)
            {
              // When no instance exists, one is opened temporarily for the comparison and closed
              // in finally, even if the comparison throws.
              bNew = true;
              SQGlobDataSetWrapper.StartEditSQGlob(SQGlobDataSetWrapper.CurrentQCGlobPath, context);
              sqGlobDS = SQGlobDataSetWrapper.GetInstance(context);
            }
            // The path is compared case-insensitively through ToUpper; the version string must
            // match exactly.
            if (null != sqGlobDS && null != sqGlobDS.XmlPath && sqGlobDS.XmlPath.ToUpper() == dic[SQGlobFileInfoXmlItems.Path.ToString()].ToUpper())
            {
              if (sqGlobDS.SQGlobAttributes.DataVersion.ToString() == dic[SQGlobFileInfoXmlItems.Version.ToString()])
              {
                bRet = false;
              }
            }
          }
          finally
          {
            if (bNew)
            {
              SQGlobDataSetWrapper.EndEditSQGlob(context);
            }
          }
        }
      }
      return bRet;
    }
  }
}
