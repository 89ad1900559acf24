namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// An interface to the objects that create IFXData lists.
    /// </summary>
    public interface ICreateFXDataList
    {
        /// <summary>
        /// Lets a find algorithm obtain list instances from the host instead of creating them
        /// itself.
        /// </summary>
        ICoreList<IFXData> CreateFXCoreList();
    }
}
