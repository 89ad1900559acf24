using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	/// <summary>
	/// The audit trail entries: one row of the AuditTrail table per command run while trailing.
	/// </summary>
	[Serializable]
	public class AuditTrailDataSet : DataSet
	{
		internal const string TableName = "AuditTrail";

		public AuditTrailDataSet()
			: base("AuditTrailDataSet")
		{
			DataTable table = Tables.Add(TableName);
			table.Columns.Add("TimeStamp", typeof(DateTime));
			table.Columns.Add("User", typeof(string));
			table.Columns.Add("Command", typeof(string));
			table.Columns.Add("Action", typeof(string));
			table.Columns.Add("Reason", typeof(string));
			table.Columns.Add("UserValidated", typeof(bool));
			table.Columns.Add("Error", typeof(string));
		}
	}
}
