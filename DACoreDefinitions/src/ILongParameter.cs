#region Using directives

using System;

#endregion

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
  /// <summary>
  /// Store and process a long valued parameter, e.g. handle copy, compare
  /// for equality and get static default.
  /// </summary>
  public interface ILongParameter : IParameter, ICloneable, IConvertibleValueContainer
  {
     /// <summary>
     /// Check the passed value against the limits define via SetLimits().
     /// </summary>
     Boolean IsValueValid(long value);

     /// <summary>
     /// Get the valid range (limits) for this parameter.
     /// </summary>
     LongParameterLimit Limits
     {
         // Read-only. Limits change only through SetLimits, and IsValueValid checks against them.
         get;
     }

     /// <summary>
     /// Set the given range (limits) for this parameter.
     /// </summary>
     void SetLimits(LongParameterLimit limits);

     /// <summary>
     /// Get or set the (long) integer value.
     /// </summary>
     long Value
     {
         get;
         // Check candidate values with IsValueValid before assigning them, because the limits are
         // a separate contract.
         set;
     }

     /// <summary>
     /// Get or set the static default value of that parameter.
     /// </summary>
     long DefaultValue
     {
         get;
         // The static default, distinct from Value. Equals compares the parameters.
         set;
     }

     /// <summary>
     /// Compare method.
     /// </summary>
     Boolean Equals(ILongParameter other);

     /// <summary>
     /// Create a deep copy of this object.
     /// </summary>
     new
     ILongParameter Clone();
  }
}
