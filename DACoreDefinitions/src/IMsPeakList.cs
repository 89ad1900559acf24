using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
 /// <summary>
 /// Interface for a mass peak list (IList(List(Of IPeak))).
 /// </summary>
 /// <remarks>Its important, that we use an index based access.
 /// This is useful to access the peaks in a sorted manner (not based on x-axis).
 /// Additionally that makes it possible, to update peaks in the collection.</remarks>
 ///
 public interface IMsPeakList : IPeakList, IResult, IList<IPeak>
 {
    /// <summary>
    /// Get the maximum Area.
    /// </summary>
    Double MaxArea
    {
        // Read-only and taken over the peaks currently in the list.
        get;
    }

    /// <summary>
    /// Get the maximum Height.
    /// </summary>
    Double MaxHeight
    {
        // Read-only, and the reference for height-percentage values.
        get;
    }
 }
}
