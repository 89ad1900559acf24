using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Disposable, so dispose the accessor to close the opened database. OpenDatabase must succeed
    /// before any search.
    /// </summary>
    public interface ICpdDbAccessor : IDisposable, IResultAttributeDefinitions, ICloneable
    {
        /// <summary>
        /// Open the compound database.
        /// </summary>
        /// <param name="fullPath">The full path for the database.</param>
        /// <returns>True if opens.  False otherwise.</returns>
        bool OpenDatabase(string fullPath);

        /// <summary>
        /// Get the database's name.
        /// </summary>
        string DatabaseName { get; }

        /// <summary>
        /// Get the database version.
        /// </summary>
        string DatabaseVersion { get; }

        
        /// <summary>
        /// General purpose search capability.  This method takes the search
        /// criterea, passed as formula, performs the search and returns the
        /// results.
        /// </summary>
        /// <param name="formulaToMatch">The formula to match.</param>
        DataSet SearchByFormula(RadicalSearchMode dbFilter, string formulaToMatch);



        /// <summary>
        /// Searches the compound database for matches of the given mass.
        /// </summary>
        /// <param name="massToMatch">The mass to match.</param>
        /// <param name="massTolerance">The mass tolerance to search.</param>
        DataSet SearchByMass(RadicalSearchMode dbFilter, double massToMatch, double massTolerance);

        /// <summary>
        /// Performs a search of the compound database with the given parameters.
        /// </summary>
        /// <param name="massToMatch">The mass to match.</param>
        /// <param name="massTolerance">The mass tolerance to search.</param>
        /// <param name="retentionTimeToMatch">REtention time of the peak.</param>
        /// <param name="retentionTimeTolerance">The search time tolerance.</param>
        /// <returns>The database results.</returns>
        DataSet SearchByMassAndTime(
            RadicalSearchMode dbFilter, 
            double massToMatch, 
            double massTolerance,
            bool allowEntriesWithoutTimes,
            double retentionTimeToMatch, 
            double retentionTimeTolerance);

        /// <summary>
        /// This method will retrieve all of the entries of the DB.
        /// </summary>
        DataSet GetAllDBEntries();
    }
}
