namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// An interface to the data analysis method.
    /// </summary>
    public interface IDAMethod : System.ICloneable
    {
        /// <summary>
        /// Compares method contents, apart from reference identity.
        /// </summary>
        bool ContentEquals(IDAMethod toComapre);

        /// <summary>
        /// Set/get; Says from where this method was copied, if it was.
        /// </summary>
        string OriginalMethodLocation { get; set; }

        /// <summary>
        /// Set/get; can tell if this is an exact copy of the original (it could have been modified).
        /// </summary>
        bool ExactCopyOfOriginal { get; set; }

        /// <summary>
        /// Set/get; The name of this method.
        /// </summary>
        string MethodName { get; set; }

        /// <summary>
        /// Loads the method from a directory. WriteMethod saves to the same layout.
        /// </summary>
        void ReadMethod(string methodDirPath);

        /// <summary>
        /// Save the method to the indicated location.
        /// </summary>
        void WriteMethod(string methodDirPath);

        /// <summary>
        /// Get, The method directory this method should be persisted to.
        /// </summary>
        string MethodDirectoryPath { get; }

        /// <summary>
        /// Get, True id this method has been persisted.
        /// </summary>
        bool Persisted { get; }

        /// <summary>
        /// Parameter sets are indexed by usage key.
        /// </summary>
        IParameterSet this[string usageKey] { get; set; }

        /// <summary>
        /// True for a method installed with the application and not one created by the user.
        /// </summary>
        bool IsFactoryInstalledMethod { get; }
    }
}
