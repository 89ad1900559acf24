using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The batch-wide values of a report that IcpReportDataSetWriter writes as attributes of the
    /// root element of report.results.xml; ReportGraphicsGenerator declares one schema attribute
    /// per public property. Only the values that were set are written.
    /// </summary>
    public class IcpReportAttributes
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public string AnalysisFileName
        {
            get { return (string)Get("AnalysisFileName", null); }
            set { m_values["AnalysisFileName"] = value; }
        }

        public string BatchFolder
        {
            get { return (string)Get("BatchFolder", null); }
            set { m_values["BatchFolder"] = value; }
        }

        public DateTime AnalysisTimeStamp
        {
            get { return (DateTime)Get("AnalysisTimeStamp", DateTime.MinValue); }
            set { m_values["AnalysisTimeStamp"] = value; }
        }

        public string DAOperatorName
        {
            get { return (string)Get("DAOperatorName", null); }
            set { m_values["DAOperatorName"] = value; }
        }

        public DateTime CalibLastUpdated
        {
            get { return (DateTime)Get("CalibLastUpdated", DateTime.MinValue); }
            set { m_values["CalibLastUpdated"] = value; }
        }

        public DateTime DAMethodLastSaved
        {
            get { return (DateTime)Get("DAMethodLastSaved", DateTime.MinValue); }
            set { m_values["DAMethodLastSaved"] = value; }
        }

        public double CorrelationWindow__Chromatogram__
        {
            get { return (double)Get("CorrelationWindow__Chromatogram__", double.NaN); }
            set { m_values["CorrelationWindow__Chromatogram__"] = value; }
        }

        public double ReferenceWindow__Chromatogram__
        {
            get { return (double)Get("ReferenceWindow__Chromatogram__", double.NaN); }
            set { m_values["ReferenceWindow__Chromatogram__"] = value; }
        }

        public RTRecognitionWindowUnits ReferenceWindowUnit__Chromatogram__
        {
            get { return (RTRecognitionWindowUnits)Get("ReferenceWindowUnit__Chromatogram__", RTRecognitionWindowUnits.Minutes); }
            set { m_values["ReferenceWindowUnit__Chromatogram__"] = value; }
        }

        public double NonReferenceWindow__Chromatogram__
        {
            get { return (double)Get("NonReferenceWindow__Chromatogram__", double.NaN); }
            set { m_values["NonReferenceWindow__Chromatogram__"] = value; }
        }

        public RTRecognitionWindowUnits NonReferenceWindowUnit__Chromatogram__
        {
            get { return (RTRecognitionWindowUnits)Get("NonReferenceWindowUnit__Chromatogram__", RTRecognitionWindowUnits.Minutes); }
            set { m_values["NonReferenceWindowUnit__Chromatogram__"] = value; }
        }

        /// <summary>
        /// The values that were set, by property name.
        /// </summary>
        internal IDictionary<string, object> SetValues
        {
            get { return m_values; }
        }

        private object Get(string name, object defaultValue)
        {
            object value;
            return m_values.TryGetValue(name, out value) ? value : defaultValue;
        }
    }
}
