/*
 * Decides which compounds in a batch carry a QC error, and which grid cell should be highlighted
 * for each. SummaryMatch walks a sample's target compound rows and keeps those matching any of the
 * given compound keys. For each kept row whose total QC error flag is set, it appends a "mz name :
 * flag" line. QCMatch works per cell: it requires the same flag, then asks the grid's data
 * navigator for the measurement value configured for the sample type and maps that value to one
 * column name, the only column that gets the QC colors. Colors are read once at construction, and
 * Dispose drops the grid reference, so QCMatch must not reach the navigator afterwards.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class QCMessageManager : IDisposable
	{
		internal QCMessageManager( WorktableGridControl grid )
		{
			m_grid = grid;

			// get corresponding colors
			s_backColorHigh = WorktableConfiguration.QCFlagBackColor;
			s_foreColorHigh = WorktableConfiguration.QCFlagForeColor;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Only releases the grid reference; with disposing false nothing happens.
		/// </summary>
		void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( null != m_grid )
				{
					m_grid = null;
				}
			}
		}
		#endregion

		/// <summary>
		/// Returns true when at least one key-matched compound has a total QC error flag; messages
		/// may be null, in which case only the result is computed.
		/// </summary>
		public bool SummaryMatch( QuantitationDataSet.BatchRow sampleRow,   CompoundKey[] compoundKeys, StringBuilder messages  )
		{
            return SampleMatch(sampleRow, compoundKeys, messages);
		}

		/// <summary>
		/// Gets condition that has met QC message criteria for given sample row and given target row(s).
		/// Populates the messages param stringBuilder.
		/// </summary>
		private bool SampleMatch(QuantitationDataSet.BatchRow sampleRow, CompoundKey[] compoundKeys, StringBuilder messages)
		{
			bool foundMatch = false;

			// The loop does not stop at the first hit, so every flagged matching compound adds its
			// own message line.
			foreach (QuantitationDataSet.TargetCompoundRow compoundRow in sampleRow.GetTargetCompoundRows())
			{
				if ( Matches( compoundKeys, compoundRow ) == true )
				{
					if (CompoundMatch( compoundRow, messages ) == true)
					{
						foundMatch = true;
					}
				}
			}
			return foundMatch;
		}

		/// <summary>
		/// Any-of test that returns on the first matching key; an empty key array matches nothing,
		/// so SampleMatch returns false.
		/// </summary>
		private bool Matches( CompoundKey[] keys, QuantitationDataSet.TargetCompoundRow row )
		{
			for( int i = 0; i < keys.Length; i++ )
			{
				if( keys[i].Matches( row ) == true ) return true;
			}
			return false;
		}

		/// <summary>
		/// Determines if the given target row has met QC message criteria.
		/// Appends the QC message of the row to messages.
		/// </summary> 
		static private bool CompoundMatch( QuantitationDataSet.TargetCompoundRow compoundRow, StringBuilder messages )
		{
			// found a match
			bool foundMatch = false;

			if (CheckQCMessage( compoundRow, messages ) == true)			
			{
				foundMatch = true;
			}
			
			return foundMatch;
		}

		/// <summary>
		/// Null rows and rows that are not target compound rows are never highlighted and leave the
		/// colors and message untouched.
		/// </summary>
		public bool QCMatch( string columnName, DataRow row, ref Color backColor, ref Color foreColor, StringBuilder message )
		{
			if (row is QuantitationDataSet.TargetCompoundRow)
			{
				return _Match(columnName, row, ref backColor, ref foreColor, message);
			}
			return false;
		}

		private bool _Match( string columnName, DataRow row, ref Color backColor, ref Color foreColor, StringBuilder message  )
		{
			QuantitationDataSet.TargetCompoundRow compoundRow = null;

			if( null != row )
			{
				compoundRow = row as QuantitationDataSet.TargetCompoundRow;
			}
			
			if (null == compoundRow )
			{
				return false;
			}

			// keep going only if match found, since this criteria is an AND condition
			if (CheckQCMessage(compoundRow, message) == false)
			{
				return false;
			}		

			// The parent batch row supplies the sample type used for all measurement value lookups
			// below.
			QuantitationDataSet.BatchRow sampleRow = (QuantitationDataSet.BatchRow)compoundRow.GetParentRow(SchemaConsts.RelationFkBatchTargetCompound);

			bool checkIstd = (compoundRow.IsISTDFlagNull() == false && compoundRow.ISTDFlag);

			// The branch depends on which criteria flag is null: a null main flag leads to the
			// filter measurement value, otherwise a null filter flag leads to the main value; when
			// both are set, no cell is highlighted.
			if( compoundRow.IsQCMainCriteriaErrorFlagNull() == true )
			{
				// main 
				string filterMeasValue = m_grid.DataNavigator.GetFilterMeasValue(sampleRow.SampleType);

				if(string.IsNullOrEmpty(filterMeasValue) == true)
				{
					return false;
				}

				// ISTD rows switch to the ISTD-specific value, but only after the plain filter
				// value was found non-empty.
				string measVal = checkIstd ? m_grid.DataNavigator.GetISTDFilterMeasValue(sampleRow.SampleType) : filterMeasValue ;

				// does it match the contents of the cell
				if(string.IsNullOrEmpty(measVal) == true)
				{
					return false;
				}
         
				string measColumn = string.Empty;
				if( MatchMeasValue(measVal, ref measColumn ) == true )
				{
					// Only the one mapped column is colored; e.g. AveragedNetInt maps to
					// FinalAverageConcWrapper, so the CPSRSD cell of the same row returns false,
					// although the message was already appended by CheckQCMessage.
					if( columnName != measColumn )
					{
						return false;
					}

					backColor = s_backColorHigh;
					foreColor = s_foreColorHigh;

					return true;
				}
			}
			else if (compoundRow.IsQCFilterCriteriaErrorFlagNull() == true)
			{
				// filter
				string mainMeasValue = m_grid.DataNavigator.GetMainMeasValue(sampleRow.SampleType);

				if(string.IsNullOrEmpty(mainMeasValue) == true)
				{
					return false;
				}

				string mainOrIstdMeasVal = checkIstd ? m_grid.DataNavigator.GetISTDMainMeasValue(sampleRow.SampleType) : mainMeasValue;


				// does it match the contents of the cell
				if(string.IsNullOrEmpty(mainOrIstdMeasVal) == true)
				{
					return false;
				}

				string measColumn = string.Empty;
				if( MatchMeasValue(mainOrIstdMeasVal, ref measColumn ) == true )
				{
					if( columnName != measColumn )
					{
						return false;
					}

					backColor = s_backColorHigh;
					foreColor = s_foreColorHigh;

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Maps a measurement value's enum name to the grid column that shows it: the ten averaged,
		/// raw, normalized and corrected variants share FinalAverageConcWrapper, the two
		/// total-count variants use the raw count or CPS column, and CPSRSD has its own column. Any
		/// other string returns false and leaves measColumn unchanged.
		/// </summary>
		private bool MatchMeasValue(string measValue, ref string measColumn)
		{
			if(  measValue == MeasValue.AveragedConcentration.ToString() ||
				measValue == MeasValue.AveragedConcentrationWithNormUnknowns.ToString() ||
				measValue == MeasValue.AveragedNetInt.ToString() ||
				measValue == MeasValue.AveragedNetIntWithNormUnknowns.ToString() ||
				measValue == MeasValue.RawIntensity.ToString() ||
				measValue == MeasValue.RawIntensityWithNormUnknowns.ToString() ||
				measValue == MeasValue.NormalizedResponse.ToString() ||
				measValue == MeasValue.NormlizedResponseWithNormUnknowns.ToString() ||
				measValue == MeasValue.AveragedCorrectedInt.ToString() ||
				measValue == MeasValue.AveragedCorrectedIntWithNormUnknowns.ToString() )
			{
				measColumn = "FinalAverageConcWrapper";
				return true;
			}
			else if ( measValue == MeasValue.TotalCounts.ToString() ||
					measValue == MeasValue.TotalCountsWithNormUnknowns.ToString() )
			{
				measColumn = TargetCompound.AverageRawCountOrCPS;
				return true;
			}
			else if (measValue == MeasValue.CPSRSD.ToString())
			{
				measColumn = "CPSRSD";
				return true;
			}

			return false;
		}

		static private bool CheckQCMessage(QuantitationDataSet.TargetCompoundRow compoundRow, StringBuilder messages)
		{
			bool foundMatch = false;
			if (compoundRow == null)
			{
				return foundMatch;
			}

			// A non-null total error flag alone counts as a QC hit; its value is the text that
			// GetMessage prints.
			if (compoundRow.IsQCTotalErrorFlagNull() == false)
			{
				foundMatch = true;

                if (null != messages)
                {
                    string message = GetMessage(compoundRow);
                    if (null != message && 0 < message.Length)
                    {
                        // The separator goes before each entry after the first, so the text never
                        // ends with a line break.
                        if (0 < messages.Length) messages.AppendLine();
                        messages.Append(message);
                    }
                }
			}

			return foundMatch;
		}

		static private string GetMessage(QuantitationDataSet.TargetCompoundRow targetRow)
		{
			if (null == targetRow) return string.Empty;

			string compoundName = targetRow.IsCompoundNameNull() ? string.Empty : targetRow.CompoundName;
			string mzText = targetRow.IsMZNull() ? string.Empty : targetRow.MZ.ToString();

			// Null parts become empty strings, e.g. a row with MZ 75 and no compound name gives
			// "75  : " followed by the flag.
			return string.Format("{0} {1} : {2}", mzText, compoundName, targetRow.QCTotalErrorFlag);
		}

		Color s_backColorHigh;
		Color s_foreColorHigh;

		WorktableGridControl m_grid = null;
	}
}
