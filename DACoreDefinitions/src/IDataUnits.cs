using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDataUnits : IConsistency, ICloneable
    {
        /// <summary>
        /// Unit type for X axis.
        /// </summary>
        DataUnit XUnit { get; set;}

        /// <summary>
        /// Unit type for Y axis.
        /// </summary>
        DataUnit YUnit { get; set;}

        /// <summary>
        /// Value type for X axis data.
        /// </summary>
        DataValueType XValueType { get; set;}

        /// <summary>
        /// Value type for Y axis data.
        /// </summary>
        DataValueType YValueType { get; set;}

        /// <summary>
        /// The typed Clone hides ICloneable.Clone.
        /// </summary>
        IDataUnits Clone();
    }
}
