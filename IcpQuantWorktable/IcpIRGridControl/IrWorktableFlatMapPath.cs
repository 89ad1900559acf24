/*
 * Describes how each band of the flat IR grid finds its data row for a given batch grid row. The
 * sample path returns the batch row itself. The target compound path searches that batch row's
 * target compound rows for the one matching its compound key. Denominator and replicate paths
 * first resolve their parent target compound path, then look up an IR denominator row by m/z or a
 * peak row by replicate number. Each path also supplies the band, group name and caption that
 * label its column group. The compound-based lookups return null while the view is suspended or
 * running a command, NotFoundValue when no row matches, and DuplicatedValue when more than one
 * does.
 */
using System;
using System.Globalization;
using System.Text;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
	#region IrFlatTableRowPath base
	/// <summary>
	/// Base for all row paths. m_view is the flat view whose suspend and command-running flags the
	/// derived lookups check. By default a path has no parent and an empty CompoundKey.
	/// </summary>
	internal abstract class FlatTableRowPath
	{
		#region Constructors
		internal FlatTableRowPath( FlatView view )
		{
			this.m_view = view;
		}
		#endregion

		internal FlatView m_view;

		#region Members
		internal virtual FlatTableRowPath Parent
		{
			get { return null; }
		}

		internal virtual CompoundKey CompoundKey
		{
			get { return new CompoundKey(); }
		}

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
		#endregion

		#region Methods
		/// <summary>
		/// IsCompoundRelated and MatchesTuneStep let callers filter paths by compound and tune
		/// step. GetRow maps a grid row view to this band's data row, or to a marker value.
		/// </summary>
		internal abstract bool IsCompoundRelated( CompoundKey key );
		internal abstract bool MatchesTuneStep( TuneStepFilterInfo tsfi ); 
		internal abstract object GetRow( DataRowView rowView );
		#endregion

		#region IrRowPath members
		internal abstract RowPathType RowPathType { get; }
		#endregion
	}
	#endregion

	#region IrFlatTableSampleRowPath
	internal class FlatTableSampleRowPath : FlatTableRowPath
	{
		#region Constructors
		internal FlatTableSampleRowPath( FlatView view )
			: base( view )
		{
			// The caption is read once, at construction, from the grid configuration for the batch
			// table.
			m_groupCaption = GridConfiguration.GetColumnGroupCaption( SchemaConsts.BatchTableName );
		}
		#endregion

		private string m_groupCaption;

		#region Members
		internal override string BandName
		{
			get { return SchemaConsts.BatchTableName; }
		}

		internal override string GroupName
		{
			get { return SchemaConsts.BatchTableName; }
		}

		internal override string GroupCaption
		{
			get { return m_groupCaption; }
		}

		/// <summary>
		/// The sample band has no compound or tune step, so both filters always return false for
		/// it.
		/// </summary>
		internal override bool IsCompoundRelated( CompoundKey key )
		{
			return false;
		}

		internal override bool MatchesTuneStep( TuneStepFilterInfo tsfi     )
		{
			return false;
		}

		internal override string RowPathName
		{
			get { return ""; }
		}
		#endregion

		#region Methods
		internal override object GetRow( DataRowView rowView )
		{
			try
			{
				DataRow row = rowView.Row;
				// Deleted or detached rows yield null, as does any exception, which is traced.
				if (!((DataRowState.Deleted == row.RowState) || (DataRowState.Detached == row.RowState)))
				{
					return row;
				}
			}
			catch (System.Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex.Message, "[Error] FlatTableSampleRowPath GetRow");
			}

			return null;
		}
		#endregion

		#region IrRowPath members
		internal override RowPathType RowPathType
		{
			get { return RowPathType.Sample; }
		}
		#endregion
	}
	#endregion

	#region IrFlatTableTargetCompoundRowPath
	internal class FlatTableTargetCompoundRowPath : FlatTableRowPath
	{
		#region Constructors
		internal FlatTableTargetCompoundRowPath( FlatView view, CompoundKey compoundKey )
			: base( view )
		{
			this.m_compoundKey = compoundKey;

			// Invariant culture keeps the name the same in every locale. Example: tune step 1,
			// compound "Fe" and m/z 56 give "TargetCompound[1:Fe:56]". Child paths append to this
			// name.
			this.m_rowPathName = String.Format(CultureInfo.InvariantCulture, "TargetCompound[{0}:{1}:{2}]", 
														m_compoundKey.TuneStep, m_compoundKey.CompoundName, m_compoundKey.MZ);

			m_groupCaption = compoundKey.ToString(WorktableTabKey.Target);
		}
		#endregion

		protected CompoundKey m_compoundKey;
		protected string m_rowPathName;
		protected string m_groupCaption;
		/// <summary>
		/// Index of the last matching row found, used as the start of the next search; it begins at
		/// 0.
		/// </summary>
		private int m_cachedCompoundIndex;

		/// <summary>
		/// Fills the $(TuneStep), $(CompoundName) and $(MZ) placeholders in a caption template
		/// supplied by the caller, using current-culture formatting for the numbers.
		/// </summary>
		internal void BuildGroupCaption(StringBuilder builder)
		{
			builder.Replace("$(TuneStep)", m_compoundKey.TuneStep.ToString());
			builder.Replace("$(CompoundName)", m_compoundKey.CompoundName);
			builder.Replace("$(MZ)", m_compoundKey.MZ.ToString());
		}

		#region Members
		internal override CompoundKey CompoundKey
		{
			get { return this.m_compoundKey; }
		}

		internal override string BandName
		{
			get { return SchemaConsts.RelationFkBatchTargetCompound; }
		}

		internal override string GroupName
		{
			get { return this.m_rowPathName; }
		}

		internal override string GroupCaption
		{
			get { return this.m_groupCaption; }
		}

		internal override string RowPathName
		{
			get { return this.m_rowPathName; }
		}
		#endregion

		#region Methods
		internal override bool IsCompoundRelated( CompoundKey key )
		{
			return m_compoundKey.Equals(key);
		}

		internal override bool MatchesTuneStep( TuneStepFilterInfo tsfi )
		{
			// The filter decides tune-step matching against this path's compound key; denominator
			// and replicate paths delegate to this method.
			return tsfi.Matches(this.m_compoundKey);
		}
		#endregion

		#region Properties
		internal double Mz
		{
			get { return this.m_compoundKey.MZ; }
		}

		internal string MassName
		{
			get { return this.m_compoundKey.IRElementName; }
		}

		#endregion

		#region IrRowPath members
		internal override object GetRow( DataRowView rowView )
		{
			// While the view suspends list-changed events or runs a command, the lookup is skipped
			// and null is returned instead of a marker.
			if (base.m_view.SuspendListChangedEvent)
			{
				return null;
			}

			if (base.m_view.IsCommandRunning)
			{
				Trace.WriteLineIf(ts.TraceInfo, "IsCommandRunning", "IrFlatTableTargetCompoundRowPath");
				return null;
			}

			QuantitationDataSet.TargetCompoundRow targetCompoundRow = null;
			try
			{
				// rowView must wrap a BatchRow. Otherwise batchRow is null, and the exception that
				// follows is traced and gives NotFoundValue.
				QuantitationDataSet.BatchRow batchRow = rowView.Row as QuantitationDataSet.BatchRow;
				QuantitationDataSet.TargetCompoundRow[] rows = batchRow.GetTargetCompoundRows();

				if (0 == rows.Length)
				{
					return NotFoundValue.Instance;
				}

				// The search spreads outward from the cached index, one step each way per pass, so
				// the row at last time's position is checked first. It does not stop at the first
				// match: every row is visited so a second match can be reported. Example: 5 rows
				// with cache 3 visit 3 and 4, then 2, 1 and 0. A cache past the end is clamped to
				// the last row.
				int left = Math.Min(this.m_cachedCompoundIndex, rows.Length - 1);
				int right = left + 1;
				while (0 <= left || right < rows.Length)
				{
					if (0 <= left && this.m_compoundKey.Matches(rows[left]))
					{
						if (null != targetCompoundRow)
						{
							// A second match returns DuplicatedValue at once; the cache keeps the
							// index of the first match.
							return DuplicatedValue.Instance;
						}

						targetCompoundRow = rows[left];
						this.m_cachedCompoundIndex = left;
					}

					if (right < rows.Length && this.m_compoundKey.Matches(rows[right]))
					{
						if (null != targetCompoundRow)
						{
							return DuplicatedValue.Instance;
						}

						targetCompoundRow = rows[right];
						this.m_cachedCompoundIndex = right;
					}

					--left;
					++right;
				}
			}
			catch (System.Exception ex)
			{
				Trace.WriteLineIf(ts.TraceError, ex.Message, "[Error] FlatTableTargetCompoundRowPath GetRow");
			}

			// Reached with no match, or after an exception raised before any match; if an
			// exception comes after a match, that match is still returned.
			if (null == targetCompoundRow)
			{
				return NotFoundValue.Instance;
			}
			else
			{
				return targetCompoundRow;
			}
		}

		internal override RowPathType RowPathType
		{
			get { return RowPathType.Numerator; }
		}
		#endregion
	}
	#endregion

	#region IrFlatTableIRDenominatorRowPath
	internal class FlatTableIRDenominatorRowPath : FlatTableRowPath
	{
		#region Constructors
		/// <summary>
		/// mz is the denominator m/z; an mz of -1 is captioned with the Caption_Total resource
		/// instead of a number.
		/// </summary>
		internal FlatTableIRDenominatorRowPath( FlatView view, FlatTableTargetCompoundRowPath targetCompoundRowPath, double mz )
			: base( view )
		{
			this.m_targetCompoundRowPath = targetCompoundRowPath;
			// Extends the parent's name. The "R" format keeps full double precision, so distinct
			// m/z values give distinct names; it uses the current culture.
			this.m_rowPathName = this.m_targetCompoundRowPath.RowPathName + "/IRDenominator[" + mz.ToString("R") + "]";
			this.m_mz = mz;

			BuildGroupCaption();
		}
		#endregion

		private FlatTableTargetCompoundRowPath m_targetCompoundRowPath;
		private string m_groupCaption;
		private string m_rowPathName;
		private double m_mz;

		#region Group caption
		private void BuildGroupCaption()
		{
			CultureInfo culture = CultureInfo.CurrentUICulture;

			StringBuilder sb = new StringBuilder(
				GridConfiguration.GetColumnGroupCaption(IRDenominator.RelationFKTargetCompoundIRDenominator));

			// Numerator m/z and tune step use current-culture ToString. The $(CompoundName)
			// placeholder is filled with the IR element name, not CompoundName.
			sb.Replace("$(NumeratorMZ)", this.m_targetCompoundRowPath.CompoundKey.MZ.ToString());
			sb.Replace("$(DenominatorMZ)", 
				this.m_mz == -1.00D ? Properties.Resources.Caption_Total : this.m_mz.ToString("R", culture));
			sb.Replace("$(TuneStep)", this.m_targetCompoundRowPath.CompoundKey.TuneStep.ToString());
			sb.Replace("$(CompoundName)", this.m_targetCompoundRowPath.CompoundKey.IRElementName);

			this.m_groupCaption = sb.ToString();
		}
		#endregion

		#region Members
		internal override FlatTableRowPath Parent
		{
			get { return this.m_targetCompoundRowPath; }
		}

		internal override string BandName
		{
			get { return IRDenominator.RelationFKTargetCompoundIRDenominator; }
		}

		internal override string GroupName
		{
			get { return this.m_rowPathName; }
		}

		internal override string GroupCaption
		{
			get { return this.m_groupCaption; }
		}

		internal override string RowPathName
		{
			get { return this.m_rowPathName; }
		}
		#endregion

		#region Properties
		internal double Mz
		{
			get { return this.m_mz; }
		}

		internal double NumeratorMZ
		{
			get { return this.m_targetCompoundRowPath.Mz; }
		}

		internal string NumeratorMassName
		{
			get { return this.m_targetCompoundRowPath.MassName; }
		}
		#endregion

		#region Methods
		internal override bool IsCompoundRelated( CompoundKey key )
		{
			// Denominator paths take compound and tune-step matching from their target compound
			// parent.
			return this.m_targetCompoundRowPath.IsCompoundRelated(key);
		}

		internal override bool MatchesTuneStep( TuneStepFilterInfo tsfi )
		{
			return this.m_targetCompoundRowPath.MatchesTuneStep(tsfi);
		}
		#endregion

		#region IrRowPath members
		internal override object GetRow( DataRowView rowView )
		{
			if (base.m_view.SuspendListChangedEvent)
			{
				return null;
			}

			if (base.m_view.IsCommandRunning)
			{
				return null;
			}

			try
			{
				// Resolves the parent target compound row first. A marker from the parent,
				// including DuplicatedValue, fails the cast and ends as NotFoundValue here.
				QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.m_targetCompoundRowPath.GetRow(rowView) as QuantitationDataSet.TargetCompoundRow;
				if (null != targetCompoundRow)
				{
					QuantitationDataSet quantDataSet = targetCompoundRow.Table.DataSet as QuantitationDataSet;
					StringBuilder sb = new StringBuilder();
					// The filter matches batch, sample and compound IDs plus m/z, with the shape
					// "A=1 AND B=2 AND C=3 AND D=56.5". Invariant culture gives '.' decimals for
					// the expression parser, and "R" compares against the exact double.
					sb.AppendFormat(CultureInfo.InvariantCulture, "{0}={1} AND {2}={3} AND {4}={5}",
							Batch.BatchID,
							targetCompoundRow.BatchID,
							Batch.SampleID,
							targetCompoundRow.SampleID,
							TargetCompound.CompoundID,
							targetCompoundRow.CompoundID
							);

					sb.AppendFormat(CultureInfo.InvariantCulture, " AND {0}={1:R}", TargetCompound.MZ, this.m_mz);
					QuantitationDataSet.IRDenominatorRow[] rows = quantDataSet.IRDenominator.Select(sb.ToString()) as QuantitationDataSet.IRDenominatorRow[];

					// One match returns the row and several give DuplicatedValue. No match, a null
					// cast result or any exception give NotFoundValue.
					if (null != rows)
					{
						if (1 == rows.Length)
						{
							return rows[0];
						}
						else if (1 < rows.Length)
						{
							return DuplicatedValue.Instance;
						}
					}
				}
			}
			catch
			{
			}

			return NotFoundValue.Instance;
		}

		internal override RowPathType RowPathType
		{
			get { return RowPathType.Denominator; }
		}
		#endregion
	}
	#endregion

	#region IrFlatTableNumeratorReplicatRowPath
	internal class FlatTableNumeratorReplicateRowPath : FlatTableRowPath
	{
		#region Constructors
		/// <summary>
		/// replicateCount serves both as the peak ID for the lookup and as the "_Rep" suffix.
		/// Example: replicate 2 under "TargetCompound[1:Fe:56]" gives
		/// "TargetCompound[1:Fe:56]_Rep2".
		/// </summary>
		internal FlatTableNumeratorReplicateRowPath( FlatView view, FlatTableTargetCompoundRowPath targetCompoundRowPath, short replicateCount )
			: base( view )
		{
			this.m_targetCompoundRowPath = targetCompoundRowPath;
			this.m_rowPathName = this.m_targetCompoundRowPath.RowPathName + "_Rep" + replicateCount.ToString();
			this.m_peakID = replicateCount;

			// Caption template from the resources, with $(GroupCap) replaced by the parent's group
			// caption.
			StringBuilder sb = new StringBuilder(Properties.Resources.RepGroupCaptionFormat);
			this.BuildGroupCaption(sb);
			this.m_groupCaption = sb.ToString();
		}
		#endregion

		private FlatTableTargetCompoundRowPath m_targetCompoundRowPath;
		protected string m_groupCaption;
		private string m_rowPathName;
		private short m_peakID;

		#region Group caption
		internal void BuildGroupCaption(StringBuilder builder)
		{
			builder.Replace("$(GroupCap)", this.m_targetCompoundRowPath.GroupCaption);
		}
		#endregion

		#region Members
		internal override FlatTableRowPath Parent
		{
			get { return this.m_targetCompoundRowPath; }
		}

		internal override string BandName
		{
			get { return SchemaConsts.RelationFkTargetCompoundPeak; }
		}

		internal override string GroupName
		{
			// Every replicate of one target compound shares this group name, while each replicate
			// keeps a distinct RowPathName.
			get { return this.m_targetCompoundRowPath.RowPathName + "/NumeratorRep"; }
		}

		internal override string GroupCaption
		{
			get { return this.m_groupCaption; }
		}

		internal override string RowPathName
		{
			get { return this.m_rowPathName; }
		}
		#endregion

		#region Methods
		internal override bool IsCompoundRelated( CompoundKey key )
		{
			return this.m_targetCompoundRowPath.IsCompoundRelated(key);
		}

		internal override bool MatchesTuneStep( TuneStepFilterInfo tsfi )
		{
			return this.m_targetCompoundRowPath.MatchesTuneStep(tsfi);
		}
		#endregion

		#region IrRowPath members
		internal override RowPathType RowPathType
		{
			get { return RowPathType.Numerator; }
		}

		internal short Replicate
		{
			get { return m_peakID; }
		}

		internal override object GetRow( DataRowView rowView )
		{
			// Same suspend and command-running checks as the parent path, returning null.
			if (base.m_view.SuspendListChangedEvent)
			{
				return null;
			}

			if (base.m_view.IsCommandRunning)
			{
				return null;
			}

			try
			{
				QuantitationDataSet.TargetCompoundRow targetCompoundRow = this.m_targetCompoundRowPath.GetRow(rowView) as QuantitationDataSet.TargetCompoundRow;
				if (null != targetCompoundRow)
				{
					QuantitationDataSet quantDataSet = targetCompoundRow.Table.DataSet as QuantitationDataSet;
					// Finds the peak row by its full key: the target compound row's batch, sample
					// and compound IDs plus the replicate number. No peak, a failed parent lookup
					// or any exception give NotFoundValue.
					QuantitationDataSet.PeakRow peak = 
						quantDataSet.Peak.FindByBatchIDSampleIDCompoundIDPeakID(
						targetCompoundRow.BatchID, targetCompoundRow.SampleID, targetCompoundRow.CompoundID, m_peakID);
					if (null != peak)
					{
						return peak;
					}
				}
			}
			catch
			{
			}

			return NotFoundValue.Instance;
		}
		#endregion
	}
	#endregion
}
