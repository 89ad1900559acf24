using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
	/// <summary>
	/// This is the main interface to an XYStore, which contains the positional data values.
	/// </summary>
	public interface IXYStore : IConsistency, ICloneable, IConvertibleValueContainer
		{
		/// <summary>
		/// Describes the relationship between the X values of this store.
		/// </summary>
		XSamplingType XSamplingType
			{
			// The sampling type tells callers how the X values relate to one another, so it may be
			// changed after creation.
			get;
			set;
			}
		/// <summary>
		/// Describes the XY extent of data.
		/// </summary>
		IXYLimits Limits
			{
			// Read-only here; the extent follows from the stored points rather than being set
			// directly.
			get;
			}
		/// <summary>
		/// Index is zero-based into the stored points; GetX and GetY at the same index form one
		/// point.
		/// </summary>
		double GetX(int index);
		/// <summary>
		/// Returns the Y paired with GetX at the same index.
		/// </summary>
		double GetY(int index);
    /// <summary>
    /// Accumulation time for cross-section chromatograms. Nan if unspecified.
    /// </summary>
    double GetAccumulationTime(int index);
		/// <summary>
		/// Returns both coordinates of one point in a single call, matching GetX and GetY at that
		/// index.
		/// </summary>
		void GetPoint(int index, out double x, out double y);
		/// <summary>
		/// Returns the index of the largest Y among points whose X falls in the range from xMin to
		/// xMax.
		/// </summary>
		int IndexOfMaximumY(double xMin, double xMax);
		/// <summary>
		/// Hides ICloneable.Clone so callers get an IXYStore without casting from object.
		/// </summary>
		new IXYStore Clone();

    //////////////////////////////////////
    // members that have been formerly also defined in IYStore
    //////////////////////////////////////
		/// <summary>
    /// UnitsAndPrecision of the conceptual Y data type.
		/// </summary>
		IDataUnits DataUnits
			{
			// Units of the Y values as stored, as opposed to YUnitsAndPrecision, which describes
			// them after transformations.
			get;
      // Settable so the units can be reassigned after the store is filled.
      set;
			}
    /// <summary>
    /// Describes the conceptual X data type.
    /// UnitsAndPrecision may differ from those in the X store.  The X store describes the
    /// type of data as encoded, whereas this UnitsAndPrecision describes the conceptual data type
    /// after all transformations are accounted for.
    /// This value is not actually enforced by the IXYStore, but rather is passed in
    /// read-only form up to the IXYData instance, which enforces this value.
    /// </summary>
    IUnitsAndPrecision XUnitsAndPrecision { get; }
    /// <summary>
    /// Describes the conceptual Y data type.
    /// UnitsAndPrecision may differ from those in the Y store.  The Y store describes the
    /// type of data as encoded, whereas this UnitsAndPrecision describes the conceptual data type
    /// after all transformations are accounted for.
    /// This value is not actually enforced by the IXYStore, but rather is passed in
    /// read-only form up to the IXYData instance, which enforces this value.
    /// </summary>
    IUnitsAndPrecision YUnitsAndPrecision { get; }
    /// <summary>
    /// Determines how many of the leading number placess are displayed with great precision;
    /// for example, using 1.23456789e-16, three sig digits yields 1.23e-16, while three decimal
    /// places yields 1.234e-16.
    /// The enum could be defined with named constants, but then client code would have to know
    /// or "guess" the actual values.  This way, client code can still make easily readable
    /// code setting the values.
    /// </summary>
    DisplayPrecisionType PrecisionType { get; set; }
    /// <summary>
    /// Number of digits displayed with this precision
    /// </summary>
    Int64 PrecisionDigits { get; set; }
		}
	}
