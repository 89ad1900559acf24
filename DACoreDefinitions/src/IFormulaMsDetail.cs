using System;

using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Store detail formula information.
    /// </summary>
    public interface IFormulaMsDetail:
      IConsistency, IChangeNotify, IConvertibleValueContainer, ICloneable
    {
        /// <summary>
        /// Attribute definitions for the List items.
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions
        {
            // Describes the attributes of the detail entries, not of the owning list.
            get;
        }

        /// <summary>
        /// Attribute definitions for the List itself.
        /// </summary>
        IResultAttributeDefinitions ListAttributeDefinitions
        {
            get;
        }

        /// <summary>
        /// Return units, min and max for the given result attribute.
        /// </summary>
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);

        /// <summary>
        /// Get or set the matched calculated height.
        /// </summary>
        Double CalculatedHeight
        {
            // Setting this changes CalculatedHeightPercent, which is derived and has no setter.
            get;
            set;
        }

        /// <summary>
        /// Return the calculated height percentage.
        /// </summary>
        Double CalculatedHeightPercent
        {
            get;
        }

        /// <summary>
        /// Get or set the calculated mz.
        /// </summary>
        Double CalculatedMz
        {
            get;
            // Difference and RelativeDifference are derived from this value and Mz, so set both
            // before reading either.
            set;
        }

        /// <summary>
        /// Get the mass difference between measured Mz and calculated Mz (Daltons).
        /// </summary>
        Double Difference
        {
            // Measured Mz minus calculated Mz in daltons. For example, 500.001 - 500.000 = 0.001
            // Da.
            get;
        }

        /// <summary>
        /// Get or set the measured height.
        /// </summary>
        Double Height
        {
            get;
            set;
        }

        /// <summary>
        /// Return the height percentage.
        /// </summary>
        Double HeightPercent
        {
            // Read-only here and derived from Height. Set Height instead.
            get;
        }

        /// <summary>
        /// Random generated ID.
        /// </summary>
        long ID
        {
            get;
            // Randomly generated, so it is not usable for ordering or as a position.
            set;
        }

        /// <summary>
        /// Get or set the measured mz.
        /// </summary>
        Double Mz
        {
            get;
            set;
        }

        /// <summary>
        /// Get the mass RelativeDifference  between measured Mz and calculated Mz (in ppm).
        /// </summary>
        Double RelativeDifference
        {
            // Difference expressed in parts per million of the mass. For example, 0.001 Da at m/z
            // 500 gives 2 ppm.
            get;
        }

        /// <summary>
        /// Clone one detail result.
        /// </summary>
        IFormulaMsDetail Clone();
    }
}
