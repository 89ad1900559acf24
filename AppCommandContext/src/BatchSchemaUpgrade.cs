/*
 * Upgrades a loaded QuantitationDataSet in place from an older schema version to the target
 * version. It applies one conversion per version step, in order, and then records the target
 * version in the SchemaVersion extended property. Each step fills the columns introduced at that
 * version with default values for the existing rows.
 */
using System.Data;
using System.Globalization;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  public static class BatchSchemaUpgrade
  {
    public static void ConvertDataSet(QuantitationDataSet dataSet, int fromVersion, int toVersion)
    {
      if (IncompatibleSchemaVersion(fromVersion, toVersion))
      {
        throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, fromVersion, toVersion));
      }

      //limitation: only include upgrades from one minor version step to the next
      while (fromVersion < toVersion)
      {
        // For example, going from 0x10001 to 0x10003 runs the 0x10001 step and then the 0x10002
        // step. A version with no case only increments. When fromVersion is not below toVersion,
        // no step runs and only the property is set.
        switch (fromVersion)
        {
          case 0x10000:
            BatchSchemaUpgrade.Convert_0x10000_0x10001(dataSet);
            break;
          case 0x10001:
            BatchSchemaUpgrade.Convert_0x10001_0x10002(dataSet);
            break;
          case 0x10002:
            BatchSchemaUpgrade.Convert_0x10002_0x10003(dataSet);
            break;
          case 0x10003:
            BatchSchemaUpgrade.Convert_0x10003_0x10004(dataSet);
            break;
        }
        ++fromVersion;
      }
      // Stored after conversion so the data set reports the version it now matches.
      dataSet.ExtendedProperties["SchemaVersion"] = toVersion;
    }

    public static bool IncompatibleSchemaVersion(int fromVersion, int toVersion)
    {
      bool incompatible = false;
      return incompatible;
    }

    //data set structure change from schema version 0x10000 to 0x10001
    private static void Convert_0x10000_0x10001(QuantitationDataSet dataSet)
    {
      // Select() with no filter returns every row of the table.
      QuantitationDataSet.TargetCompoundRow[] compoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
      foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
      {
        compoundRow.AccuracyLimitMultiplierLOQ = 1.0;
      }
    }

    private static void Convert_0x10001_0x10002(QuantitationDataSet dataSet)
    {
      QuantitationDataSet.TargetCompoundRow[] compoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
      foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
      {
        compoundRow.SignalType = "MS";
      }
    }

    private static void Convert_0x10002_0x10003(QuantitationDataSet dataSet)
    {
      // Walks from batch rows through their child compounds and qualifiers, so only compounds and
      // qualifiers related to a batch row are converted.
      QuantitationDataSet.BatchRow[] batchRows = (QuantitationDataSet.BatchRow[])dataSet.Batch.Select();
      string units;

      foreach (QuantitationDataSet.BatchRow batchRow in batchRows)
      {
        batchRow.SampleApproved = false;
        // Both compounds and qualifiers get the mDa unit name for their extraction window.
        units = MZDeltaUnits.mDa.ToString();
        foreach (QuantitationDataSet.TargetCompoundRow compoundRow in batchRow.GetTargetCompoundRows())
        {
          compoundRow.MZExtractionWindowUnits = units;
          foreach (QuantitationDataSet.TargetQualifierRow qualifierRow in compoundRow.GetTargetQualifierRows())
          {
            qualifierRow.MZExtractionWindowUnits = units;
            if (!compoundRow.IsSelectedMZNull())
              qualifierRow.SelectedMZ = compoundRow.SelectedMZ;
            MethodDataSet.UpdateQualifierTransition(qualifierRow);
          }
        }
      }
    }

    private static void Convert_0x10003_0x10004(QuantitationDataSet dataSet)
    {
      QuantitationDataSet.TargetCompoundRow[] compoundRows = (QuantitationDataSet.TargetCompoundRow[])dataSet.TargetCompound.Select();
      
      // Initialize new columns to their default values
      foreach (QuantitationDataSet.TargetCompoundRow compoundRow in compoundRows)
      { 
        // Sets defaults for the smoothing columns: no smoothing, function width 15 and Gaussian
        // width 5.
        compoundRow.Smoothing = SmoothingType.None.ToString();
        compoundRow.SmoothingFunctionWidth = 15;
        compoundRow.SmoothingGaussianWidth = 5;
      }
    }
  }
}
