/*
 * One database search hit, carrying ids, names, CAS, HMP and KEGG ids, formula and structure,
 * along with reference mass and retention time, several scores and read-only differences. The hit
 * is itself a list of MS detail entries, and any entry can be found by id through GetById. A hit
 * can also be marked best or highlighted.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Reflect the data in a database entry.
    /// </summary>
    public interface ICpdDbSearchHit : ICoreList<ICpdDbSearchMsDetail>, 
        IConsistency, IChangeNotify, ICloneable, IConvertibleValueContainer
    {
        int ID { get; set;}
        bool Best { get; set;}
        int CompoundId { get; set;}
        string CompoundName { get; set;}
        string CasId { get; set;}
        double ReferenceMass { get; set;}
        string FormulaOfM { get; set;}
        string HmpId { get; set;}
        string IonSpecies { get; set;}
        string KeggId { get; set;}
        string Notes { get; set;}
        double ReferenceRetentionTime { get; set;}
        double IsotopeAbundanceScore { get;set;}
        double IsotopeSpacingScore { get; set;}
        double MatchScore { get; set;}
        double OverallScore { get; set;}
        double Mass { get; set;}
        double MassDifference { get; }
        double RelativeMassDifference { get;}
        double RetentionTime { get;set;}
        double RetentionTimeDifference { get; }
        bool Highlighted { get; set;}
        string Structure { get; set;}

        string FormulaOfMz { get;}

        IResultAttributeDefinitions ItemAttributeDefinitions {get;}
        IResultAttributeDefinitions ListAttributeDefinitions {get;}

        ICpdDbSearchHit Clone();

        /// <summary>
        /// Looks up one of this hit's own MS detail entries by its ID, not by its list position.
        /// </summary>
        ICpdDbSearchMsDetail GetById(int id);
        
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
    }
}
