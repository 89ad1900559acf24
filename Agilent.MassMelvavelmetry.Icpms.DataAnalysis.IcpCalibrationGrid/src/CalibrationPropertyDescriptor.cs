/*
 * Read-only computed columns for the calibration band of the grid, each a PropertyDescriptor that
 * the grid queries with a DataRowView of a calibration row. Detector mode and calculated
 * concentration get their display values from the underlying CalibrationRow through DataNavigator
 * helpers. The ratio column yields DBNull for every row, and the Rjct column shows the inverse of
 * the level's enable flag. Every GetValue catches DataException and returns DBNull. A component
 * that is not a calibration row view gives DBNull, or false for Rjct. SetValue throws
 * NotSupportedException in each class, so values are never written back.
 */
using System;
using System.Data;
using System.ComponentModel;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Schema = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	#region CalibrationDetectorModePropertyDescriptor
	internal class CalibrationDetectorModePropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// Static so other code can key off the same column name; SampleInfoView uses it to look up
		/// the detector mode column width.
		/// </summary>
		internal static string ColName = Schema.Calibration.DetectorMode;
		private CalibrationGridControl m_grid;

		internal CalibrationDetectorModePropertyDescriptor(CalibrationGridControl grid) : base(ColName, null)
		{
			m_grid = grid;
		}
		/// <summary>
		/// BandName and ColumnName together place this descriptor's column in the grid layout: the
		/// calibration table band, under ColName.
		/// </summary>
		internal string BandName
		{
			get { return Schema.Calibration.CalibrationTableName; }
		}

		internal string ColumnName
		{
			get { return ColName; }
		}

		public override Type ComponentType
		{
			get { throw new NotImplementedException(); }
		}



		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override Type PropertyType
		{
			get { return typeof(string); }
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Unwraps the DataRowView to its CalibrationRow; anything else, null included, gives
		/// DBNull.
		/// </summary>
		public override object GetValue(object component)
		{
			try
			{
				DataRowView rowView = component as DataRowView;
				QuantitationDataSet.CalibrationRow calRow = rowView == null ? null : rowView.Row as QuantitationDataSet.CalibrationRow;
				if (null == calRow)
				{
					return DBNull.Value;
				}

				// The mode text comes from DataNavigator rather than from a raw field of the row.
				return DataNavigator.GetEllipticalDetecotrMode(calRow);
			}
			catch (DataException)
			{
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException();
		}
    }
    #endregion CalibrationDetectorModePropertyDescriptor

    #region Calculated Concentration
    internal class CalculatedConcPropertyDescriptor : PropertyDescriptor
	{
		internal static string ColName = Schema.Calibration.CalculatedConc;
		private CalibrationGridControl m_grid;

		internal CalculatedConcPropertyDescriptor(CalibrationGridControl grid) : base(ColName, null)
		{
			m_grid = grid;
		}
		internal string BandName
		{
			get { return Schema.Calibration.CalibrationTableName; }
		}

		internal string ColumnName
		{
			get { return ColName; }
		}

		public override Type ComponentType
		{
			get { return typeof(DataRowView); }
		}



		public override bool IsReadOnly
		{
			get { return true; }
		}
		public override Type PropertyType
		{
			get { return typeof(double); }
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override object GetValue(object component)
		{
			try
			{
				DataRowView rowView = component as DataRowView;
				QuantitationDataSet.CalibrationRow calRow = rowView == null ? null : rowView.Row as QuantitationDataSet.CalibrationRow;
				if (null == calRow)
				{
					return DBNull.Value;
				}
                // Tested before the null check, so an over-range row shows the over-range caption
                // even when CalculatedConc is null. In that case the returned value is the caption
                // string, not a double.
                if (DataNavigator.IsORValue(calRow))
                {
                    return GridConfiguration.OverRangeCaption;
                }

				// A null concentration shows as an empty cell through DBNull.
				if (calRow.IsCalculatedConcNull())
				{
					return DBNull.Value;
				}

				return calRow.CalculatedConc;
			}
			catch (DataException)
			{
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException();
		}
	}
	#endregion Calculated Concentration

	#region Calibration Ratio
	internal class CalibrationRatioPropertyDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// The column key is this literal rather than a schema column name.
		/// </summary>
		internal const string ColName = "CalibrationRatio";
		private CalibrationGridControl m_grid;

		internal CalibrationRatioPropertyDescriptor(CalibrationGridControl grid) : base(ColName, null)
		{
			m_grid = grid;
		}
		internal string BandName
		{
			get { return Schema.Calibration.CalibrationTableName; }
		}

		internal string ColumnName
		{
			get { return ColName; }
		}

		public override Type ComponentType
		{
			get { throw new NotImplementedException(); }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}
		public override Type PropertyType
		{
			get { return typeof(double); }
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns DBNull whatever the component, so this column is empty for every row.
		/// </summary>
		public override object GetValue(object component)
		{
			try
			{
				return DBNull.Value;
			}
			catch (DataException)
			{
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException();
		}
	}
	#endregion Calibration Ratio

	#region Rjct
	internal class RjctPropertyDescriptor : PropertyDescriptor
	{
		internal const string ColName = "Rjct";
		private CalibrationGridControl m_grid;

		internal RjctPropertyDescriptor(CalibrationGridControl grid) : base(ColName, null)
		{
			m_grid = grid;
		}

		internal string BandName
		{
			get { return Schema.Calibration.CalibrationTableName; }
		}

		internal string ColumnName
		{
			get { return ColName; }
		}
		public override Type ComponentType
		{
			get { throw new NotImplementedException(); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override Type PropertyType
		{
			get { return typeof(bool); }
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gives false for a component that is not a calibration row view and DBNull when
		/// LevelEnable is null. Otherwise it gives the negation of LevelEnable, so a level with
		/// LevelEnable false shows as true.
		/// </summary>
		public override object GetValue(object component)
		{
			try
			{
				DataRowView rowView = component as DataRowView;
				QuantitationDataSet.CalibrationRow calRow = rowView == null ? null : rowView.Row as QuantitationDataSet.CalibrationRow;
				if (null == calRow)
				{
					return false;
				}

				return calRow.IsLevelEnableNull() ? (object)DBNull.Value : (object)!calRow.LevelEnable;
			}
			catch (DataException)
			{
				return DBNull.Value;
			}
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException();
		}
	}
	#endregion Rjct
}
