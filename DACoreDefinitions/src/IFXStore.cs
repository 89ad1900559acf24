using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IFXStore : IXYStore, IConsistency, ICloneable, IConvertibleValueContainer
    {
        IFXLimits Limits { get; }
        
        /// <summary>
        /// Read and write the value of the signal the instrument detected <b>when no
        /// analyte is present</b>.
        /// </summary>
        float DefaultYValue { get; set; }

        /// <summary>
        /// The length of the X data uncertainty zone around the specified point.
        /// </summary>
        double XUncertainty { get; set; }

        /// <summary>
        /// The type of uncertainty domain that the data has in the x direction.
        /// </summary>
        UncertaintyType UncertaintyType { get; set; }

        /// <summary>
        /// Get, an ordered collection of the x ranges that contain discrete runs
        /// of contiguous data points in the x direction.
        /// </summary>
        RangeCollection ContiguousXRanges { get; }

        /// <summary>
        /// Return the index of the point just lower or higher than the specified
        /// x value, as indicated by the ClosestType enum.
        /// </summary>
        /// <param name="x">The x value to search for.</param>
        /// <param name="closeType">Whether the lower or the higher point is wanted.</param>
        int IndexAtX(double x, ClosestType closeType);

        /// <summary>
        /// Given default or actual Range values, pick the index into the XYStore
        /// that describes a point that fits at the lower end of the calculated actual range.
        /// </summary>
        /// <param name="minPoint">Low range value</param>
        /// <param name="maxPoint">High range value</param>
        int YMinIndex(int minPoint, int maxPoint);

        /// <summary>
        /// Given the max and min, pick the index into the XYStore
        /// that describes a point that fits at the higher end of the calculated actual range.
        /// </summary>
        /// <param name="minPoint">Low range value</param>
        /// <param name="maxPoint">High range value</param>
        int YMaxIndex(int minPoint, int maxPoint);

        /// <summary>
        /// The typed Clone hides ICloneable.Clone.
        /// </summary>
        IFXStore Clone();
    }
}
