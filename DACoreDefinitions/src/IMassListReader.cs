namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Interface to retrieve mass line list from an outside source.
  /// </summary>
  public interface IMassListReader
  {
    /// <summary>
    /// Open a predefined file.
    /// </summary>
    /// <returns>True if successful, otherwise false</returns>
    bool OpenMassListFile(string fileFullPath);

    /// <summary>
    /// Get all the mass list names from the mass line list file.
    /// </summary>
    string[] GetMassListNames();

    /// <summary>
    /// Get the masses belonging to a given named list.
    /// </summary>
    /// <param name="massListName">Name of the  mass list to use.</param>
    /// <returns>An array of double values containing the masses.</returns>
    double[] GetMasses(string massListName);

    /// <summary>
    /// Set or get the default file name for read-ahead.
    /// </summary>
    string DefaultMasslistFile
    {
        // A default file for read-ahead. OpenMassListFile still takes its own path and returns
        // false on failure.
        get; set;
    }
  }
}
