/*
 * Exposes one named entry of a target compound's IntegrationParameters text as its own grid
 * column. The enum member passed in gives both the descriptor name and the dictionary key to read.
 * For each row, the descriptor resolves the TargetCompoundRow through the row path and parses the
 * stored text with XmlUtil.ParseXMLMethodItem. It then converts the entry for its key to int for
 * CHWindowOverlap and to double for the other items. Any missing, unparsable or unconvertible
 * value shows as DBNull. All instances share the fixed "IntegrationGroup" group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// CH Mean X1,CH Mean X2,CH Window Overlapのグリッドセル表示に関するもの
    /// </summary>
	internal class TimeChartIntegParamPropertyDescriptor : AnalyteListTablePropertyDescriptor
	{
		private AnalyteRowPath m_rowPath;
		private string m_name;
        internal TimeChartIntegParamPropertyDescriptor(AnalyteRowPath rowPath, TimechartIntegParamXmlItems columnName)
			: base(columnName.ToString(), null)
		{
			m_rowPath = rowPath;
			// The enum member name is both Name and the dictionary key, so CHMeanX1 reads the
			// entry keyed "CHMeanX1".
			m_name = columnName.ToString();

		}
		internal AnalyteRowPath RowPath
		{
			get { return m_rowPath; }
		}

		#region - Properties -

		internal override string BandName
		{
			get { return m_rowPath.BandName; }
		}

		internal override string ColumnName
		{
			get
			{
				return m_name;
			}
		}
		internal override string GroupName
		{
			get
			{
				// The group is fixed rather than taken from the row path, so every CH column lands
				// in the integration group whatever path it was built with.
				return "IntegrationGroup";
			}
		}
		internal override string GroupCaption
		{
			get
			{
				return MethodTableConfiguration.GetMethodGroupcaption(GroupName);
			}
		}
		#endregion

		#region - Methods -

		internal DataRow GetRow(DataRowView rowView)
		{
			return m_rowPath.GetRow(rowView) as DataRow;
		}
		#endregion

		#region AnalyteListTablePropertyDescriptor Members

		public override string Name { get { return m_name; } }

		public override Type ComponentType
		{
			get { throw new NotImplementedException(); }
		}

		public override Type PropertyType
		{
            get
            {
                // CHWindowOverlap is an integer count, and every other item is a double; GetValue
                // converts with the same rule.
                if (ColumnName == TimechartIntegParamXmlItems.CHWindowOverlap.ToString())
                {
                    return typeof(int);
                }
                else
                {
                    return typeof(double);
                }
            }
            
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}
		public override bool CanResetValue(object component)
		{
			throw new NotImplementedException();
		}

		public override bool ShouldSerializeValue(object component)
		{
			throw new NotImplementedException();
		}

		public override object GetValue(object component)
		{
			try
			{
				object row = GetRow(component as DataRowView);
				QuantitationDataSet.TargetCompoundRow tc = row == null ? null : row as QuantitationDataSet.TargetCompoundRow;
				if (tc == null)
				{
					return DBNull.Value;
				}
				// Reading IntegrationParameters on a null field throws, so the null check must
				// come first.
				if (tc.IsIntegrationParametersNull())
				{
					return DBNull.Value;
				}

				string str = tc.IntegrationParameters;
				Dictionary<string, string> dic;
				// A parse failure is logged through the trace switch and shows as DBNull, so one
				// bad parameter string doesn't break the grid.
				try
				{
                    dic = XmlUtil.ParseXMLMethodItem(str);
				}
				catch (Exception e)
				{
					Trace.WriteLineIf(ts.TraceError, e.Message);
					return DBNull.Value;
				}

				string name = ColumnName;
				// A missing key and an empty value both give an empty string, which leads to
				// DBNull below.
				string prop = dic.ContainsKey(name) ? dic[name] : string.Empty;
				if (!string.IsNullOrEmpty(prop))
				{
                    // Conversion uses the current culture. "1.5" becomes 1.5 for CHMeanX1 and "3"
                    // becomes 3 for CHWindowOverlap. "2.5" for CHWindowOverlap throws
                    // FormatException and shows DBNull. A value too large for int raises
                    // OverflowException, which none of the catches below handle.
                    if (ColumnName == TimechartIntegParamXmlItems.CHWindowOverlap.ToString())
                    {
                        return (int)System.Convert.ChangeType(prop, typeof(int));
                    }
                    else
                    {
                        return (double)System.Convert.ChangeType(prop, typeof(double));
                    }
				}
				else
				{
					return DBNull.Value;
				}
			}
			catch (DataException)
			{
				// DataException, FormatException and InvalidCastException all collapse to DBNull,
				// so a bad value shows as an empty cell.
				return DBNull.Value;
			}
            catch (FormatException)
            {
                return DBNull.Value;
            }
            catch (InvalidCastException)
            {
                return DBNull.Value;
            }
		}

		public override void SetValue(object component, object value)
		{
			throw new NotImplementedException();
		}

		public override void ResetValue(object component)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
