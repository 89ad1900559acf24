using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A formula candidate that holds one MS detail per matched peak. Differences and
    /// AbsoluteRelativeDifference are derived.
    /// </summary>
    public interface IFormula : ICoreList<IFormulaMsDetail>, IConsistency,
        IChangeNotify, IConvertibleValueContainer, ICloneable
    {
        // Read-only
        IResultAttributeDefinitions ItemAttributeDefinitions { get; }
        /// <summary>
        /// There are separate attribute definitions for the formula row and for its detail items.
        /// </summary>
        IResultAttributeDefinitions ListAttributeDefinitions { get; }
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);

        double AbsoluteRelativeDifference { get; }
        double Coverage { get; set; }
        double CalculatedMass { get;set;}
        double CrossSpeciesScore { get; set;}
        double Difference { get; }
        double DoubleBondEquivalent { get; set;}
        string MolecularFormula { get; set;}
        long ID { get; set;}
        string IonFormula { get; set;}
        double IsotopeAbundanceScore { get; set;}
        double IsotopeSpacingScore { get; set;}
        double MassScore { get; set;}
        double Mass { get; set;}
        double FragmentMatchScore { get; set;}
        double MatchScore { get; set;}
        double OverallMatchScore { get; set;}
        double RelativeDifference { get;}
        /// <summary>
        /// Best marks the chosen candidate among formulas.
        /// </summary>
        bool Best { get; set; }

        /// <summary>
        /// Give this object an ion species (like H plus) and it returns the
        /// molecular formula adjusted for that species.
        /// </summary>
        string MolecularFormulaOfSpecies(ISpeciesDefinition ionSpecies);
        /// <summary>
        /// HIghlight.
        /// </summary>
        bool Highlighted { get; set;}

        /// <summary>
        /// The typed Clone hides ICloneable.Clone.
        /// </summary>
        IFormula Clone();

        /// <summary>
        /// Looks up an MS detail by its ID.
        /// </summary>
        IFormulaMsDetail GetById(int id);

        /// <summary>
        /// Get/Set the Ms/Ms Details list
        /// </summary>
        System.Collections.Generic.List<IFormulaMsMsDetail> MsMsDetails { get; set; }

        /// <summary>
        /// Get the message content as a dataset from a well defined schema.
        /// </summary>
        DataSet MsMsDataSet { get; }
    }
}
