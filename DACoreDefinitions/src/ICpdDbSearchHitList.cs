/*
 * Groups search hits for one m/z value and records the database name, version and hit counts. The
 * best hit and its compound name, species and formulas are read-only, and SetAsBest picks the best
 * hit by compound id.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICpdDbSearchHitList : ICoreList<ICpdDbSearchHit>, 
        IConsistency, IChangeNotify, ICloneable, IConvertibleValueContainer
    {
        string BestCompoundName { get; }
        string BestIonSpecies { get; }
        string BestFormulaOfMz { get; }
        int CommonHitCount { get; set;}
        string DatabaseName { get; set;}
        string DatabaseVersion { get; set;}
        int HitCount { get; set;}
        int ID { get; set;}
        double Mz { get; set;}
        int UniqueHitCount { get; set;}
        string BestFormulaOfM { get;}

        IResultAttributeDefinitions ItemAttributeDefinitions {get;}
        IResultAttributeDefinitions ListAttributeDefinitions {get;}

        ICpdDbSearchHitList Clone();

        /// <summary>
        /// Finds a hit in this list by its ID.
        /// </summary>
        ICpdDbSearchHit GetById(int id);

        ICpdDbSearchHit BestHit { get;}

        void SetAsBest(int cpdId);

        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
    }
}
