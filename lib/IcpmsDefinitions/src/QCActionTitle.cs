using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Title of a QC action row. The action row stores the member name as Title and the number as
    /// ActionID. FirstQCCheck and SecondQCCheck are other spellings of the first and second QC
    /// error titles Error and EscalateSample. Nothing iterates this enum.
    /// </summary>
    [DisplayTextResourceAssembly(DefinitionsResources.BaseName)]
    public enum QCActionTitle
    {
        [DisplayTextResource("QCActionTitle_FilteredSampleProcess")] FilteredSampleProcess,
        [DisplayTextResource("QCActionTitle_UnfilteredSampleProcess1")] UnfilteredSampleProcess1,
        [DisplayTextResource("QCActionTitle_UnfilteredSampleProcess2")] UnfilteredSampleProcess2,
        [DisplayTextResource("QCActionTitle_UnfilteredSampleProcess3")] UnfilteredSampleProcess3,
        [DisplayTextResource("QCActionTitle_FilteredSample")] FilteredSample,
        [DisplayTextResource("QCActionTitle_RSD")] RSD,
        [DisplayTextResource("QCActionTitle_Unknown")] Unknown,
        [DisplayTextResource("QCActionTitle_Error")] Error,
        [DisplayTextResource("QCActionTitle_Error")] FirstQCCheck = Error,
        [DisplayTextResource("QCActionTitle_EscalateSample")] EscalateSample,
        [DisplayTextResource("QCActionTitle_EscalateSample")] SecondQCCheck = EscalateSample,
        [DisplayTextResource("QCActionTitle_IStdFilter")] IStdFilter,
        [DisplayTextResource("QCActionTitle_IStdMain")] IStdMain,
        [DisplayTextResource("QCActionTitle_IStdTotal")] IStdTotal,
        [DisplayTextResource("QCActionTitle_None")] None,
        [DisplayTextResource("QCActionTitle_QCSampleFilter")] QCSampleFilter,
        [DisplayTextResource("QCActionTitle_QCSampleMain")] QCSampleMain,
        [DisplayTextResource("QCActionTitle_QCSampleTotal")] QCSampleTotal,
        [DisplayTextResource("QCActionTitle_Reject")] Reject,
        [DisplayTextResource("QCActionTitle_WrongNumber")] WrongNumber
    }
}
