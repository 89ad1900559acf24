/*
 * Per-attribute value access for a result: which attributes hold values, each one's raw, string
 * and rounded value, clearing one or all, and units and precision per data value type.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IResultAttributes
	{
		List<ResultAttribute> ValuedAttributes { get; }
		IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
		bool HasValue(ResultAttribute attribute);

		/// <summary>
		/// Clears the selected attribute to "nothing"
		/// </summary>
		/// <param name="attribute"></param>
		void ClearValues(ResultAttribute attribute);

		void ClearAllValues();

		object Value(ResultAttribute attribute);
		string ValueString(ResultAttribute attribute);
		object RoundedValue(ResultAttribute attribute);
	}
}
