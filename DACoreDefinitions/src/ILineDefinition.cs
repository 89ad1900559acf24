 using System;
 using System.Drawing;

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Definition of a chart line (color, pattern and weight).
   /// </summary>
   public interface ILineDefinition : ICloneable
   {
     /// <summary>
     /// Get or set the line color.
     /// </summary>
     Color Color
     {
         get;
         // Equals(ILineDefinition) compares by value, so a changed color makes two definitions
         // unequal.
         set;
     }

     /// <summary>
     /// Get or set the line weight (thickness).
     /// </summary>
     double Weight
     {
         get;
         // A thickness value of type double, so fractional weights are allowed.
         set;
     }

     /// <summary>
     /// Get or set the line pattern (i.e. solid line, dash,...).
     /// </summary>
     LinePattern Pattern
     {
         get;
         // Together with Color and Weight, this forms the value compared by Equals.
         set;
     }

     /// <summary>
     /// Create a deep copy of this ILineDefinition.
     /// </summary>
     ILineDefinition Clone();

     /// <summary>
     /// Value-based compare.
     /// </summary>
     Boolean Equals(ILineDefinition other);
   }
 }
