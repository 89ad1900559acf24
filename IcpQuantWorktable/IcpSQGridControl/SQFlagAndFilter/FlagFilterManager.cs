/*
 * Holds an ordered list of flag filters that decide whether grid cells and samples count as
 * semi-quant outliers, and gathers their messages. Initialize fills the list from the dataset's
 * semi-quant outliers and sorts it by descending priority. FlagMatch tests one cell, and
 * SummaryMatch and SampleFilterMatch test a sample's target compound rows that match given keys.
 * Explicit Dispose writes each filter's enabled state back to the worktable configuration, and
 * EndEdit raises Changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.SQFlagAndFilter
{
	public sealed class FlagFilterManager : IDisposable
	{
		/// <summary>
		/// After Initialize this list is in descending priority order, but Add appends to the end
		/// without re-sorting.
		/// </summary>
		private List<IFlagFilter> m_list;
		private bool m_flag = true;
		private bool m_filter;
		/// <summary>
		/// Decides what SampleFilterMatch tests for; the default is the enum's zero value.
		/// </summary>
		private SQOutlierFilterType m_filterType;

		public FlagFilterManager()
		{
			m_list = new List<IFlagFilter>();
		}

		~FlagFilterManager()
		{
			this.Dispose(false);
		}

		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the explicit Dispose path saves state, and the finalizer path does nothing. After
		/// disposal m_list is null, so Count, the indexer and Add throw.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (null != m_list)
				{
					foreach (IFlagFilter ff in m_list)
					{
						WorktableConfiguration.SetOutlierEnabled(ff.Name, ff.Enabled);
					}
					m_list.Clear();
					m_list = null;
				}
			}
		}

		#endregion

		public bool Flag
		{
			get
			{
				return m_flag;
			}
			set
			{
				m_flag = value;
			}
		}

		public bool Filter
		{
			get
			{
				return m_filter;
			}
			set
			{
				m_filter = value;
			}
		}
		public SQOutlierFilterType FilterType
		{
			get { return m_filterType; }
			set { m_filterType = value; }
		}


		public void BeginEdit()
		{
		}

		/// <summary>
		/// Raises Changed once per call; no pairing with BeginEdit is tracked.
		/// </summary>
		public void EndEdit()
		{
			if ( null != m_changed )
			{
				m_changed( this, EventArgs.Empty );
			}
		}

		public event EventHandler Changed
		{
			add
			{
				m_changed += value;
			}
			remove
			{
				m_changed -= value;
			}
		}
		private event EventHandler m_changed;

		public int Count
		{
			get
			{
				return m_list.Count;
			}
		}

		public IFlagFilter this[int index]
		{
			get
			{
				return m_list[index];
			}
		}

		public void Add(IFlagFilter ff)
		{
			m_list.Add(ff);
		}

		// don't provide Insert method because it's not clear what this would mean
		// in terms of priority and the SortByPriorityNumber method...
		public void RemoveAt(int index)
		{
			// Filters created by Initialize cannot be removed. An index out of range throws from
			// the list itself.
			if (m_list[index] is OutlierFlagFilter)
			{
				throw new ApplicationException("Cannot remove system flagfilter");
			}
			m_list.RemoveAt(index);
		}

		public void Initialize(PresentationState state)
		{
			// Clears every earlier filter, including any added through Add.
			m_list.Clear();

			IcpOutlierDetector icpOutlierDetector = IcpOutlierDetector.GetInstance(state.Context.QuantitationDataSet);
			Dictionary<OutlierColumns, IOutlier> qualFlagDict = icpOutlierDetector.GetDefinedOutliers(OutlierCategories.SemiQuant);

			// just quality flags for now
			foreach (IOutlier ol in qualFlagDict.Values)
			{
				OutlierFlagFilter ff = new OutlierFlagFilter();
				ff.Initialize(ol);
				m_list.Add(ff); // use IFlagFilter version (no sorting)
			}

			// The comparer reverses CompareTo, so priorities 1, 5, 3 become 5, 3, 1 and the
			// highest priority filter sets the cell colors first; the order of equal priorities is
			// not guaranteed.
			m_list.Sort(SortByPriorityNumber);
			
		}

		private static int SortByPriorityNumber(IFlagFilter iff1, IFlagFilter iff2)
		{
			return iff2.PriorityNumber.CompareTo(iff1.PriorityNumber);	// in descending order
		}

		public bool FlagMatch(string relation, string column, DataRow row, ref Color backColor, ref Color foreColor, StringBuilder messages)
		// user must also check visibility, etc
		{
			if (null == row)
			{
				return false;
			}
			// if we find a match, set the colors and get out early
			// unless we find two (then set the duplicate colors and get out)
			bool animal = false;
			// The first enabled match sets the colors through Match, and a second match replaces
			// them with the duplicate colors. Without a message builder the loop stops at the
			// second match; with one it goes on so that every match adds its message.
			foreach (IFlagFilter ff in m_list)
			{
				if (ff.Enabled && ff.RelationName == relation && ff.ColumnName == column && ff.Match(row, SQOutlierFilterType.OCC_All, ref backColor, ref foreColor))
				{
					AppendMessage(messages, ff, row);
					if (animal)
					{
						backColor = WorktableConfiguration.OutlierDuplicateBackColor;
						foreColor = WorktableConfiguration.OutlierDuplicateForeColor;
						if (null != messages)		// keep going until no messages left
						{
							continue;				// otherwise can break and save CPU cycles
						}
						break;
					}
					else
					{
						animal = true;
					}
				}
			}

			return animal;
		}

		private static bool AppendMessage(StringBuilder builder, IFlagFilter ff, DataRow row)
		{
			// False only when there is no builder, which callers use to stop early. A null or
			// empty message adds nothing but still returns true.
			if (null == builder)
			{
				return false;
			}

			string msg = ff.GetMessage(row);
			if (null != msg && 0 < msg.Length)
			{
				// A newline goes only between messages, never before the first one.
				if (0 < builder.Length)
				{
					builder.AppendLine();
				}
				builder.Append(msg);
			}
			return true;
		}

		private bool Matches(CompoundKey[] keys, QuantitationDataSet.TargetCompoundRow row)
		{
			// An empty key array matches no compound, so that sample never matches.
			for (int i = 0; i < keys.Length; i++)
			{
				if (keys[i].Matches(row))
				{
					return true;
				}
			}
			return false;
		}

		public bool SummaryMatch(QuantitationDataSet.BatchRow sampleRow, CompoundKey[] compoundKeys, StringBuilder messages)
		{
			return SampleMatch(sampleRow, compoundKeys, SQOutlierFilterType.OCC_All, messages);
		}

		public bool SampleFilterMatch(QuantitationDataSet.BatchRow sampleRow, CompoundKey[] compoundKeys)
		{
			// OCC_NoOutliers inverts the test: it is true only when no enabled compound filter
			// finds any outlier of type OCC_All in the selected compounds.
			if (SQOutlierFilterType.OCC_NoOutliers == this.m_filterType) // reverse logic and check
			{
				return !SampleMatch(sampleRow, compoundKeys, SQOutlierFilterType.OCC_All, null);
			}
			else
			{
				return SampleMatch(sampleRow, compoundKeys, this.m_filterType, null);
			}
	
		}

		private bool SampleMatch(QuantitationDataSet.BatchRow sampleRow, CompoundKey[] compoundKeys, SQOutlierFilterType type, StringBuilder messages)
		{

			bool animal = false;
			Color backColor = Color.Empty;	// not used
			Color foreColor = Color.Empty;	// not used
			// Only filters on the batch to target compound relation are tried. With no builder the
			// first hit returns at once; otherwise every hit is visited so its message is
			// collected.
			foreach (QuantitationDataSet.TargetCompoundRow ctRow in sampleRow.GetTargetCompoundRows())
			{
				if (Matches(compoundKeys, ctRow))
				{
					// at least one combo matches, continue
					foreach (IFlagFilter ff in m_list)
					{
						if (ff.Enabled && SchemaConsts.RelationFkBatchTargetCompound == ff.RelationName &&
							CompoundMatch(ctRow, ff, type, messages))
						{
							if (null == messages)
								return true;
							else
								animal = true;	// keep going until no messages left
						}
					}
				}
			}
			return animal;
		}

		private static bool CompoundMatch(QuantitationDataSet.TargetCompoundRow compoundRow, IFlagFilter filter, SQOutlierFilterType type, StringBuilder messages)
		{
			Color backColor = Color.Empty;	// not used
			Color foreColor = Color.Empty;	// not used
			bool animal = false;
			// Whenever Match succeeds the result is true, and the message is added only if a
			// builder was passed in.
			if (filter.Match(compoundRow, type, ref backColor, ref foreColor))
			{
				animal = true;
				if (!AppendMessage(messages, filter, compoundRow))
				{
					return true;
				}
			}
			return animal;
		}
	}
}
