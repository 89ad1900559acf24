/*
 * Identifies a calibration level by the level name copied from a calibration row, so the rows of a
 * target compound can be grouped and ordered by level. Equality and hashing use the name as it is,
 * with a null name hashing to zero. Ordering maps null to an empty string first, and Matches tests
 * a key against a row.
 */
using System;
using System.Text;
using QuantDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{

/// <summary>
/// Key of a calibration level, identified by its level name
/// </summary>
public struct CalibrationCompoundKey : IComparable<CalibrationCompoundKey>
{
//=========================================================
//  Member variables
//

	private string m_levelName;

//=========================================================
//  Constructor
//

	public CalibrationCompoundKey( QuantDataSet.CalibrationRow row )
	{
		m_levelName = row.LevelName;
	}

//=========================================================
//  Properties
//

	public string LevelName
	{
		get { return m_levelName; }
	}

//=========================================================
//  Methods
//

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.AppendFormat( m_levelName, new object[0] );
		return builder.ToString();
	}

	public override int GetHashCode()
	{
		int hashCode = 0;
		if ( m_levelName != null )
			hashCode = m_levelName.GetHashCode();
		return hashCode;
	}

	public override bool Equals( object obj )
	{
		if ( !( obj is CalibrationCompoundKey ) )
			return false;

		CalibrationCompoundKey other = (CalibrationCompoundKey)obj;
		// This is ordinal string equality: two null names are equal, but null and empty are not,
		// even though Compare ranks them the same.
		return m_levelName == other.m_levelName;
	}

	public bool Matches( QuantDataSet.CalibrationRow row )
	{
		// IsLevelNameNull is checked first because the typed LevelName getter throws on a null
		// column. A row with a null name matches a key whose name is null or empty.
		if ( row.IsLevelNameNull() )
		{
			if ( m_levelName != null && m_levelName != String.Empty )
				return false;
		}
		else
		{
			if ( row.LevelName != m_levelName )
				return false;
		}

		return true;
	}

	public static int Compare( CalibrationCompoundKey k1, CalibrationCompoundKey k2 )
	{
		// Null names become empty, so CompareTo is never called on null. The string comparison is
		// culture-sensitive, so "10" sorts before "2".
		string levelName1 = ( k1.m_levelName == null ) ? String.Empty : k1.m_levelName;
		string levelName2 = ( k2.m_levelName == null ) ? String.Empty : k2.m_levelName;
		return levelName1.CompareTo( levelName2 );
	}

	int IComparable<CalibrationCompoundKey>.CompareTo( CalibrationCompoundKey key )
	{
		return Compare( this, key );
	}
}  // CalibrationCompoundKey


}  // namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
