using System.Data;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQFlagAndFilter
{
	/// <summary>
	/// Contract for a filter that can both flag a grid row and colour it.
	/// </summary>
	public interface IFlagFilter
	{
		bool Enabled { get; set; }
		
        /// <summary>
        /// ShortName of IFlagFilter
        /// </summary>
        string Category { get; }
        /// <summary>
        /// LongName of IFlagFilter
        /// </summary>
        string Name { get; }
        /// <summary>
        /// ColumnName displaying flag or to check filter
        /// </summary>
        string ColumnName { get; }
        /// <summary>
        /// RelationName displaying flag or to check filter
        /// </summary>
        string RelationName { get; }

		bool Available(System.Data.DataSet dataset, short batchId);
		/// <summary>
		/// The colours are passed by ref, so a matching filter can override the colours the caller
		/// passes in.
		/// </summary>
		bool Match(DataRow row,  SQOutlierFilterType type, ref Color backColor, ref Color foreColor);

		string GetMessage(DataRow row);

		/// <summary>
		/// Priority to display this filter
		/// </summary>
		int PriorityNumber { get; }
    }
}
