/*
 * Copies every row of one table of a quantitation or QC configuration dataset as tab-separated
 * text, hands the text on through a temporary file and an external program, and reports the
 * outcome in a message box. Each public Clip method selects all rows of its table with an
 * unfiltered Select, writes a header line of column names before the first row, then one line per
 * row. It calls SendToClipboard only when some text was produced, and otherwise shows a "no row"
 * message. All methods share the two static writers and the sender.
 */
using System.IO;
using System.Text;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Windows.Forms;
using System.Data;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Summary description for ClipDataSet.
	/// </summary>
	public class ClipDataSet
	{
		
		/// <summary>
		/// A null dataset only writes a trace line and returns, with no message box.
		/// </summary>
		public static void ClipBatch( QuantitationDataSet q, short batchId)
		{			
			StringBuilder sBuilder = new StringBuilder();
			string selString = string.Format("BatchID={0}", batchId);
			if (q == null)
			{
				System.Diagnostics.Trace.WriteLine( "Dataset is null.");
				return ; 
			}
	
			QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])q.Batch.Select();

			foreach (QuantitationDataSet.BatchRow r in rows)
			{
				// The builder is empty only before the first row, so the header is written exactly
				// once. An empty table leaves the builder empty and leads to the "No batchRow"
				// message.
				if (sBuilder.ToString() == "")
				{
					WriteDataRowName(r, ref sBuilder);
				}
				WriteDataRow(r, ref sBuilder);
			}		

			// Length is nonzero whenever at least one row exists, since each row also brings the
			// header.
			if (sBuilder.Length > 0)
			{
				SendToClipboard(sBuilder.ToString());
				System.Windows.Forms.MessageBox.Show("BatchRows are copied to clipboard");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("No batchRow");
			}
		}
		
		
		public static void ClipTargetCompound( QuantitationDataSet q, short batchId)
		{			
			StringBuilder sBuilder = new StringBuilder();
			string selString = string.Format("BatchID={0}", batchId);
			if (q == null)
			{
				System.Diagnostics.Trace.WriteLine( "Dataset is null.");
				return ; 
			}

			// Same pattern as ClipBatch, applied to the TargetCompound table.
			QuantitationDataSet.TargetCompoundRow[] rows = (QuantitationDataSet.TargetCompoundRow[])q.TargetCompound.Select();

			int count = 1;
			foreach (QuantitationDataSet.TargetCompoundRow r in rows)
			{
				if (sBuilder.ToString() == "")
				{
					WriteDataRowName(r, ref sBuilder);
				}
				WriteDataRow(r, ref sBuilder);
				
				count = count + 1;
			}
					

			if (sBuilder.Length > 0)
			{
				SendToClipboard(sBuilder.ToString());
				System.Windows.Forms.MessageBox.Show("TargetCompounsRows are copied to clipboard");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("No TargetCompound Row");
			}
		}
		
		
		public static void ClipCalib( QuantitationDataSet q, short batchId)
		{			
			StringBuilder sBuilder = new StringBuilder();
			string selString = string.Format("BatchID={0}", batchId);
			if (q == null)
			{
				System.Diagnostics.Trace.WriteLine( "Dataset is null.");
				return ; 
			}

			// Same pattern, applied to the Calibration table.
			QuantitationDataSet.CalibrationRow[] rows = (QuantitationDataSet.CalibrationRow[])q.Calibration.Select();

			foreach (QuantitationDataSet.CalibrationRow r in rows)
			{
				if (sBuilder.ToString() == "")
				{
					WriteDataRowName(r, ref sBuilder);
				}
				WriteDataRow(r, ref sBuilder);
			}		
	

			if (sBuilder.Length > 0)
			{
				SendToClipboard(sBuilder.ToString());
				System.Windows.Forms.MessageBox.Show("CalibRows are copied to clipboard");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("No Calib Row");
			}
		}
		
		public static void ClipPeak( QuantitationDataSet q, short batchId)
		{			
			StringBuilder sBuilder = new StringBuilder();
			string selString = string.Format("BatchID={0}", batchId);
			if (q == null)
			{
				System.Diagnostics.Trace.WriteLine( "Dataset is null.");
				return ; 
			}
	

			// Same pattern, applied to the Peak table.
			QuantitationDataSet.PeakRow[] rows = (QuantitationDataSet.PeakRow[])q.Peak.Select();

			foreach (QuantitationDataSet.PeakRow r in rows)
			{
				if (sBuilder.ToString() == "")
				{
					WriteDataRowName(r, ref sBuilder);
				}
				WriteDataRow(r, ref sBuilder);
			}		

			if (sBuilder.Length > 0)
			{
				SendToClipboard(sBuilder.ToString());
				System.Windows.Forms.MessageBox.Show("PeakRows are copied to clipboard");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("No Peak Row");
			}
		}
		
		public static void ClipTargetQualifier( QuantitationDataSet q, short batchId)
		{			
			StringBuilder sBuilder = new StringBuilder();
			string selString = string.Format("BatchID={0}", batchId);
			if (q == null)
			{
				System.Diagnostics.Trace.WriteLine( "Dataset is null.");
				return ; 
			}

			// Same pattern, applied to the TargetQualifier table.
			QuantitationDataSet.TargetQualifierRow[] rows = (QuantitationDataSet.TargetQualifierRow[])q.TargetQualifier.Select();

			foreach (QuantitationDataSet.TargetQualifierRow r in rows)
			{
				if (sBuilder.ToString() == "")
				{
					WriteDataRowName(r, ref sBuilder);
				}
				WriteDataRow(r, ref sBuilder);
			}		
	
			
			if (sBuilder.Length > 0)
			{
				SendToClipboard(sBuilder.ToString());
				System.Windows.Forms.MessageBox.Show("TargetQualifierRows are copied to clipboard");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("No TargetQualifier Row");
			}
		}
		
		/// <summary>
		/// Takes a QC configuration dataset instead of a quantitation dataset. A null dataset is
		/// also reported in a message box, not only traced.
		/// </summary>
		public static void ClipQCAnalyte( QCConfigDataSet q)
		{			
			StringBuilder sBuilder = new StringBuilder();
			if (q == null)
			{
				System.Windows.Forms.MessageBox.Show("Dataset is null.");
				System.Diagnostics.Trace.WriteLine( "Dataset is null.");
				return ; 
			}

			QCConfigDataSet.AnalyteRow[] rows = (QCConfigDataSet.AnalyteRow[])q.Analyte.Select();

			foreach (QCConfigDataSet.AnalyteRow r in rows)
			{
				if (sBuilder.ToString() == "")
				{
					WriteDataRowName(r, ref sBuilder);
				}
				WriteDataRow(r, ref sBuilder);
			}		
	

			if (sBuilder.Length > 0)
			{
				SendToClipboard(sBuilder.ToString());
				System.Windows.Forms.MessageBox.Show("PeakRows are copied to clipboard");
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("No Peak Row");
			}
		}

		
		/// <summary>
		/// Appends each column's value in column order, each followed by a tab, so every line ends
		/// with a tab before CRLF. Values go in through their string form, so DBNull gives empty
		/// text.
		/// </summary>
		private static void WriteDataRow( DataRow r, ref StringBuilder s )
		{
			foreach (DataColumn col in r.Table.Columns)
			{
				s.Append(r[col.ColumnName]);
				s.Append("\t");
			}
			s.Append("\r\n");
		}
		
		/// <summary>
		/// Uses the same layout as WriteDataRow with column names instead of values, so header and
		/// data columns line up.
		/// </summary>
		private static void WriteDataRowName ( DataRow r, ref StringBuilder s )
		{
			foreach (DataColumn col in r.Table.Columns)
			{
				s.Append(col.ColumnName);
				s.Append("\t");
			}
			s.Append("\r\n");
		}
		
		
		/// <summary>
		/// Overwrites a fixed text file in Shift_JIS encoding, then starts an external program. It
		/// does not wait for that program or check its result.
		/// </summary>
		private static void SendToClipboard(string argument)
		{
			StreamWriter sw = new StreamWriter( @"c:\cliptemp.txt", false, Encoding.GetEncoding("Shift_JIS")  );
			sw.Write(argument);
			sw.Close();
			System.Diagnostics.Process p = System.Diagnostics.Process.Start( @"c:\sendtocb2.exe" );
		}
	}
}
