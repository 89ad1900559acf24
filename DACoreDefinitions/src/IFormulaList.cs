 #region Using directives

 using System;
 using System.Collections.Generic;

 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Store a list of formula information (name, formula...).
   /// </summary>
   public interface IFormulaList :
     ICoreList<IFormula>, IConvertibleValueContainer
   {
     /// <summary>
     /// Attribute definitions for the List items.
     /// </summary>
     IResultAttributeDefinitions ItemAttributeDefinitions
     {
         // Describes the attributes of each formula in the list, not of the list itself.
         get;
     }

     /// <summary>
     /// Attribute definitions for the List itself.
     /// </summary>
     IResultAttributeDefinitions ListAttributeDefinitions
     {
         // Describes the attributes of the list as a whole; the item attributes are in
         // ItemAttributeDefinitions.
         get;
     }

     /// <summary>
     /// Return units, min and max for the given result attribute
     /// of list items.
     /// </summary>
     IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);

     /// <summary>
     /// Returns the abundance of the parent.
     /// </summary>
     Double Abundance
     {
         // Read-only. The value belongs to the parent, not to any single formula item.
         get;
     }

     /// <summary>
     /// Get the representative molecular formula of all items.
     /// </summary>
     String MolecularFormula
     {
         // One representative value for all items. Per-item formulas can differ from it.
         get;
     }

     /// <summary>
     /// Get the representative formula of M of all items.
     /// </summary>
     String FormulaOfM
     {
         get;
     }


     /// <summary>
     /// Random generated ID
     /// </summary>
     long ID
     {
         // The ID is randomly generated, so it carries no order. GetById looks items up by their
         // Int32 Id, not by this value.
         get;
         set;
     }

     /// <summary>
     /// Get or set mass to charge.
     /// </summary>
     Double Mz
     {
         // Settable independently of the items, so it can drift from the items' own m/z values.
         get;
         set;
     }

     /// <summary>
     /// Get the representative ion species of all items.
     /// </summary>
     String IonSpecies
     {
         get;
     }

     /// <summary>
     /// Clone the formula list.
     /// </summary>
     IFormulaList Clone();

     /// <summary>
     /// Search in SubLists for a Res with the given ID.
     /// </summary>
     /// <param name="id">ID of the List to search for.</param>
     /// <returns>Reference to the searched list or a <c>null</c> reference
     /// if the specified ID is absent in this ResultSet.</returns>
     /// <remarks>The 'Id' is uniquely assigned to each created derived <c>IResult</c>.
     /// A cloned result has the same Id.
     /// </remarks>
     IFormula GetById(Int32 id);

     /// <summary>
     /// Set a reference to given formula as 'current best'.
     /// </summary>
     void SetAsBest(String formula);

     /// <summary>
     /// Return a reference to current best formula or a <c>null</c> 
     /// reference (if no list item is marked as 'current best').
     /// </summary>
     IFormula BestFormula
     {
         // Stays null until SetAsBest has marked an item. Callers must check for null before use.
         get;
     }
   }
 }
