using System.Collections.Generic;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// What a report needs to know: batch, samples, folders and report templates.
    /// </summary>
    public interface IReportInfo
    {
        short BatchID { get; }
        short[] SampleIDs { get; }
        string BatchFolder { get; }
        string BatchFileName { get; }
        string ReportFolder { get; }
        short[] SelectedSampleIDs { get; }
        Dictionary<ReportTemplateXmlItems, string> BatchTemplate { get; }
        Dictionary<ReportTemplateXmlItems, string> GetSampleTemplate(short sampleID);
        object GetAppCommandContext();
        DataSet GetQCConfigDataSet();
    }
}
