using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  /// <summary>
  /// The batch-wide settings and state of a batch (or method). In a file they are the attributes
  /// of the QuantitationDataSet element; in a data set they are its extended properties, under the
  /// same names as the properties here.
  /// </summary>
  [Serializable]
  public class BatchAttributes : ICloneable
  {
    private const string CatWarning = "[WARNING] AppCommand.BatchAttributes";

    /// <summary>
    /// The schema version this application writes; BatchSchemaUpgrade converts older data to it.
    /// </summary>
    private const int CurrentSchemaVersion = 0x10004;

    private static readonly string[] AttributeNames =
    {
      SchemaConsts.BatchAttrSchemaVersion, SchemaConsts.BatchAttrDataVersion, SchemaConsts.BatchAttrBatchState,
      "AuditTrail", "AnalystName", "AnalysisTimeStamp", "CalibrationLastUpdatedTimeStamp",
      "DAMethodLastAppliedTimeStamp", "ReportGenerationStartedTimeStamp", "DAMethodPathFileNameOrigin",
      "BatchDataPathFileName", "LibraryPathFileName", "ReportGeneratorName", "ReferenceWindow",
      "ReferenceWindowPercentOrMinutes", "NonReferenceWindow", "NonReferenceWindowPercentOrMinutes",
      "CorrelationWindow", "ApplyMultiplierTarget", "ApplyMultiplierSurrogate", "ApplyMultiplierISTD",
      "IgnorePeaksNotFound", "BracketingType", "QuantitateUsingCC", "RelativeISTD",
      "HashCode"
    };

    private string hashCode;

    public BatchAttributes()
    {
      SchemaVersion = CurrentSchemaVersion;
    }

    public int AppSchemaVersion
    {
      get { return CurrentSchemaVersion; }
    }

    public int SchemaVersion { get; set; }
    public int DataVersion { get; set; }
    public BatchState BatchState { get; set; }
    public bool AuditTrail { get; set; }
    public string AnalystName { get; set; }
    public DateTime AnalysisTimeStamp { get; set; }
    public DateTime CalibrationLastUpdatedTimeStamp { get; set; }
    public DateTime DAMethodLastAppliedTimeStamp { get; set; }
    public DateTime ReportGenerationStartedTimeStamp { get; set; }
    public string DAMethodPathFileNameOrigin { get; set; }
    public string BatchDataPathFileName { get; set; }
    public string LibraryPathFileName { get; set; }
    public string ReportGeneratorName { get; set; }
    public double ReferenceWindow { get; set; }
    public RTRecognitionWindowUnits ReferenceWindowPercentOrMinutes { get; set; }
    public double NonReferenceWindow { get; set; }
    public RTRecognitionWindowUnits NonReferenceWindowPercentOrMinutes { get; set; }
    public double CorrelationWindow { get; set; }
    public bool ApplyMultiplierTarget { get; set; }
    public bool ApplyMultiplierSurrogate { get; set; }
    public bool ApplyMultiplierISTD { get; set; }
    public bool IgnorePeaksNotFound { get; set; }
    public BracketingType BracketingType { get; set; }
    public bool QuantitateUsingCC { get; set; }
    public bool RelativeISTD { get; set; }

    /// <summary>
    /// The hash of the saved batch file (see BatchWriter).
    /// </summary>
    public string HashCode
    {
      get { return hashCode; }
    }

    public void SetHashCode(string hash)
    {
      hashCode = hash;
    }

    public object Clone()
    {
      return MemberwiseClone();
    }

    /// <summary>
    /// Writes the attributes into the element just started and returns the stream position of
    /// the blank before the HashCode attribute, which is written last.
    /// </summary>
    public long WriteXml(XmlTextWriter writer)
    {
      long hashPosition = 0;
      foreach (string name in AttributeNames)
      {
        if ("HashCode" == name)
        {
          writer.Flush();
          hashPosition = writer.BaseStream.Position;
        }
        writer.WriteAttributeString(name, GetText(name));
      }
      return hashPosition;
    }

    /// <summary>
    /// Reads the attributes of the element the reader is on into the data set's extended
    /// properties and into this object. The reader is not moved.
    /// </summary>
    public void ReadXml(XmlReader reader, DataSet dataset)
    {
      foreach (string name in AttributeNames)
      {
        string text = reader.GetAttribute(name);
        if (null != text)
        {
          dataset.ExtendedProperties[name] = text;
        }
      }
      LoadFromExtendedProperties(dataset);
    }

    /// <summary>
    /// Takes every attribute the data set's extended properties hold; the others keep their
    /// values.
    /// </summary>
    public void LoadFromExtendedProperties(DataSet dataset)
    {
      foreach (string name in AttributeNames)
      {
        if (dataset.ExtendedProperties.ContainsKey(name))
        {
          SetText(name, Convert.ToString(dataset.ExtendedProperties[name], CultureInfo.InvariantCulture));
        }
      }
    }

    public void ApplyToExtendedProperties(DataSet dataset)
    {
      foreach (string name in AttributeNames)
      {
        // An enum keeps its type: the quant engine (QDBMS) casts these values back to the enum.
        object value = ("HashCode" == name) ? null : GetProperty(name).GetValue(this, null);
        dataset.ExtendedProperties[name] = (value is Enum) ? value : GetText(name);
      }
    }

    /// <summary>
    /// The value of an attribute as text that SetText reads back: invariant culture, round-trip
    /// date and number formats, enum names.
    /// </summary>
    internal string GetText(string name)
    {
      object value = ("HashCode" == name) ? hashCode : GetProperty(name).GetValue(this, null);
      if (value is DateTime)
      {
        return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
      }
      if (value is double)
      {
        return ((double)value).ToString("R", CultureInfo.InvariantCulture);
      }
      return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Sets an attribute from its text; text that does not fit the attribute's type leaves the
    /// value as it was.
    /// </summary>
    internal void SetText(string name, string text)
    {
      if ("HashCode" == name)
      {
        hashCode = string.IsNullOrEmpty(text) ? null : text;
        return;
      }
      PropertyInfo property = GetProperty(name);
      Type type = property.PropertyType;
      try
      {
        object value;
        if (typeof(string) == type)
        {
          value = string.IsNullOrEmpty(text) ? null : text;
        }
        else if (type.IsEnum)
        {
          value = Enum.Parse(type, text, true);
        }
        else if (typeof(DateTime) == type)
        {
          value = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
        }
        else
        {
          value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
        property.SetValue(this, value, null);
      }
      catch (Exception e)
      {
        if (e is FormatException || e is ArgumentException || e is OverflowException)
        {
          Trace.WriteLineIf(ts.TraceWarning, "Ignored batch attribute " + name + "='" + text + "': " + e.Message, CatWarning);
        }
        else
        {
          throw;
        }
      }
    }

    /// <summary>
    /// True when name is one of the batch attributes.
    /// </summary>
    internal static bool IsAttribute(string name)
    {
      return 0 <= Array.IndexOf(AttributeNames, name);
    }

    private static PropertyInfo GetProperty(string name)
    {
      return typeof(BatchAttributes).GetProperty(name);
    }
  }
}
