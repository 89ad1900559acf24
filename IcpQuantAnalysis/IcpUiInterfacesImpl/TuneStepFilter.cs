/*
 * Wraps a TuneStepFilterInfo behind ITuneStepFilter and delegates text, equality and hashing to
 * it, so two wrappers of equal info compare equal.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	#region TuneStepFilter class
	/// <summary>
	/// The definition of a tune step filter.
	/// </summary>
	internal sealed class TuneStepFilter : MarshalByRefObject, ITuneStepFilter
	{
		private TuneStepFilterInfo m_info;

		internal TuneStepFilter(TuneStepFilterInfo info)
		{
			m_info = info;
		}

		public override string ToString()
		{
			return m_info.ToString();
		}

		public override bool Equals(object obj)
		{
			// Only another TuneStepFilter can be equal, and null gives false.
			TuneStepFilter tsf = obj as TuneStepFilter;
			if (tsf == null)
			{
				return false;
			}
			return m_info.Equals(tsf.m_info);
		}

		public override int GetHashCode()
		{
			// Matches Equals, so equal wrappers hash alike in dictionaries.
			return m_info.GetHashCode();
		}

		TuneStepFilterType ITuneStepFilter.FilterType
		{
			get
			{
				return m_info.Type;
			}
		}
		int ITuneStepFilter.TuneStep
		{
			get
			{
				return m_info.TuneStep;
			}
		}
	}
	#endregion

}
