/*
 * Declares the contract for a flag or filter rule: an on/off switch, descriptive and
 * column/relation names, a check of whether the rule applies to a batch, a per-row match that
 * returns colors by reference, and a row message.
 */
using System.Data;
using System.Drawing;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter
{
	#region IFlagFilter interface
	public interface IFlagFilter
	{
		bool Enabled
		{
			get;
			set;
		}

		string Category
		{
			get;
		}

		string Name
		{
			get;
		}

		string ColumnName
		{
			get;
		}

		string RelationName
		{
			get;
		}

		bool Available(DataSet dataset, short batchId);
		bool Match(DataRow row, OutlierFilterType type, ref Color backColor, ref Color foreColor);

		// Message of data flag
		string GetMessage(DataRow row);
	}

	#endregion
}
