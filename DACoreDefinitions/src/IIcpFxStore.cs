 #region Using directives

 using System;

 #endregion

 namespace Agilent.MassMelvavelmetry.DataAnalysis
 {
   /// <summary>
   /// Extend the interface <c>IFXStore</c> so we can return the standard deviation
   /// of each y value if it is part of a series of ICP data.
   /// </summary>
   public interface IIcpFxStore : IFXStore, ICloneable
   {
     /// <summary>
     /// Get the standard deviation of the y value at the specified index
     /// </summary>
     /// <param name="index">index with which to access the standard deviation value</param>
     /// <returns>Returns the standard deviation of the y value at the specified index.</returns>
     double GetStandardDeviation(int index);

     /// <summary>
     /// Get the detector mode at the specified index
     /// </summary>
     /// <param name="index">index with which to access the detecotr mode</param>
     /// <returns>Returns the detector mode of the y value at the specified index.</returns>
     IonDetectorMode GetDetectorMode(int index);

    /// <summary>
    /// Clone the store.
    /// </summary>
    new IIcpFxStore Clone();
  }
}
