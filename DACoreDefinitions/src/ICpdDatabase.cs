namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// All searches return ICpdDbSearchResults and take the database and search criteria as
    /// parameter sets.
    /// </summary>
    public interface ICpdDatabase
    {
        /// <summary>
        /// Search on the given mass for match/es in the given database with the given constraints.
        /// </summary>
        /// <param name="mass">Mass to search for match/es</param>
        /// <param name="psetDatabase">Database to use in search</param>
        /// <param name="psetSearch">Search criteria settings.</param>
        /// <param name="psetSpecies">The probable ion species.</param>
        ICpdDbSearchResults SearchMass(
            double mass,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetProbableSpecies psetSpecies
        );

        /// <summary>
        /// Search on the given mass and rt for match/es in the given database with the given constraints.
        /// </summary>
        /// <param name="mass">Mass to search for match/es.</param>
        /// <param name="retentionTime">RetentionTime to search for match/es.</param>
        /// <param name="psetDatabase">Database to use in search.</param>
        /// <param name="psetSearch">Search criteria settings.</param>
        ICpdDbSearchResults SearchMassAndRT(
            double mass,
            double retentionTime,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetProbableSpecies psetSpecies
        );

        /// <summary>
        /// Search with the compound mass and retention time (if present) for matches in the given database.
        /// Use the given parameters as constraints.
        /// </summary>
        /// <param name="cpdToSearch">The compound to search and uses to get its mass and rt.</param>
        /// <param name="psetDatabase">The database to use for matches.</param>
        /// <param name="psetSearch">The search criteria settings.</param>
        ICpdDbSearchResults SearchCompound(
            ICompound cpdToSearch,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetProbableSpecies psetPositiveSpecies,
            IPSetProbableSpecies psetNegativeSpecies
        );

        /// <summary>
        /// Search a compound, i.e., using its mass and retentiontime, for matches in the given database.
        /// Params define how to search and how to score, i.e., constrain, matches.
        /// </summary>
        /// <param name="cpdToSearch">The compound to get the mass and retentiontime for.</param>
        /// <param name="spectrum">The compound's spectrum which may be used for scoring.</param>
        /// <param name="psetDatabase">The database to search.</param>
        /// <param name="psetSearch">The search parameters to use.</param>
        /// <param name="psetPositiveSpecies">The probable positive ion species.</param>
        /// <param name="psetNegativeSpecies">The probable negative ion species.</param>
        /// <param name="psetCharge">Charge states to use when score.</param>
        ICpdDbSearchResults SearchCompound(
            ICompound cpdToSearch,
            IMassSpectrum spectrum,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearch,
            IPSetProbableSpecies psetPositiveSpecies,
            IPSetProbableSpecies psetNegativeSpecies,
            IPSetChargeStateAssignment psetCharge
        );

        /// <summary>
        /// Using the given spectrum and mzValues, search the database for matching peaks (mass)
        /// and, if applicable, filter those results by species detection and charge states.
        /// </summary>
        /// <param name="spectrumToSearch">The spectrum to use as a contraint by species detection and charge states.</param>
        /// <param name="mzValuesToSearch">The mz values to search for.</param>
        /// <param name="psetDatabase">The database to use for matches.</param>
        /// <param name="psetSearchParameters">The search criteria settings.</param>
        /// <param name="psetPositiveSpecies">The probable positive ion species.</param>
        /// <param name="psetNegativeSpecies">The probable negative ion species.</param>
        /// <param name="psetChargeState">Charge states.</param>
        ICpdDbSearchResults SearchPeak(
            IMassSpectrum spectrumToSearch,
            double[] mzValuesToSearch,
            IPSetCpdDatabase psetDatabase,
            IPSetCpdDbSearch psetSearchParameters,
            IPSetProbableSpecies psetPositiveSpecies,
            IPSetProbableSpecies psetNegativeSpecies,
            IPSetChargeStateAssignment psetChargeState
        );
    }
}
