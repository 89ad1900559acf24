 #region Using directives

 using System;

 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Store one line definition (color, pattern and weight).
   /// </summary>
   public interface ILineDefinitionParameter: IParameter, ICloneable
   {
     /// <summary>
     /// Get or set the value of the line definition.
     /// </summary>
     ILineDefinition Value
     {
         get;
         // Holds a reference to the line definition. Clone the returned value before changing it
         // if the parameter must stay as it is.
         set;
     }

     /// <summary>
     /// Get or set the static default value.
     /// </summary>
     ILineDefinition DefaultValue
     {
         get;
         // The static default, kept apart from Value, so resetting copies this into Value.
         set;
     }

     /// <summary>
     /// Value-based compare.
     /// </summary>
     Boolean Equals(ILineDefinitionParameter other);

     /// <summary>
     /// Create a deep copy of this object.
     /// </summary>
     ILineDefinitionParameter Clone();

     /// <summary>
     /// Get the color of the line definition (easy access).
     /// </summary>
     System.Drawing.Color ColorValue
     {
         // A shortcut to Value's color. It has no setter, so changes go through Value.
         get;
     }

     /// <summary>
     /// Get the line pattern of the line definition (easy access).
     /// </summary>
     LinePattern PatternValue
     {
         // A read-only shortcut to Value's pattern.
         get;
     }

     /// <summary>
     /// Get the line weight of the line definition (easy access).
     /// </summary>
     double WeightValue
     {
         // A read-only shortcut to Value's weight.
         get;
     }
   }
 }
