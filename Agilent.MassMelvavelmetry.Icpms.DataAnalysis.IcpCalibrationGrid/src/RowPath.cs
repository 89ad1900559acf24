/*
 * Maps a grid band to the data rows behind it. Each RowPath names the band, its column group and
 * caption, and resolves a DataRowView to the row object the band shows. The calibration
 * implementation is a root path, with no parent and an empty path name, whose band and group are
 * both the calibration table.
 */
using System.Data;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal abstract class RowPath
	{
		internal CalibrationTableViewBase m_view;

		internal abstract string BandName
		{
			get;
		}

		internal abstract string GroupName
		{
			get;
		}

		internal abstract string GroupCaption
		{
			get;
		}

		internal abstract string RowPathName
		{
			get;
		}

		internal RowPath(CalibrationTableViewBase view)
		{
			m_view = view;
		}

		internal virtual RowPath Parent
		{
			get { return null; }
		}

		/// <summary>
		/// Implementations return null when the row can't be shown.
		/// </summary>
		internal abstract object GetRow(DataRowView rowView);
	}

	#region Calibration
	// Calibration
	internal class CalibrationTableRowPath : RowPath
	{
		string m_groupCaption;

		internal CalibrationTableRowPath(CalibrationTableViewBase view) : base(view)
		{
			// The caption is looked up once here and cached for GroupCaption.
			m_groupCaption = GridConfiguration.GetColumnGroupCaption(SchemaConsts.CalibrationTableName);
		}

		internal override string BandName
		{
			get { return SchemaConsts.CalibrationTableName; }
		}

		internal override string GroupName
		{
			get { return SchemaConsts.CalibrationTableName; }
		}

		internal override string GroupCaption
		{
			get { return m_groupCaption; }
		}

		internal override string RowPathName
		{
			get { return ""; }
		}

		internal override object GetRow(DataRowView rowView)
		{
			DataRow row = rowView.Row;
			// Deleted or detached rows resolve to null, so callers must handle a null result.
			if ((row.RowState == DataRowState.Deleted) || (row.RowState == DataRowState.Detached))
			{
				return null;
			}

			return row;
		}

	}
	#endregion Calibration
}
