using System;
using System.Windows.Forms;
using System.Text;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpIRGridControl
{
   //--------------------------------------------------------------------------------
   // FlatTableIRDenomReplicateRowPath
   //   for the flat table view we need to have a row-path level that corresponds to "replicates"
   //   i.e. For each analyte, we see four replicates.   There is not an irDenominator
   //   corresponding to the four.   This DenomRep is a pseudo-IRDenominator.   Again, it exists only
   //   as a parent for purposes of grrabbing rows via a relation from an irReplicate-denominator
   //   row path.
   internal class FlatTableIRDenomReplicateRowPath : FlatTableRowPath
   {
      // --------------------------------------------------------------------------------
      internal FlatTableIRDenomReplicateRowPath(FlatView view, FlatTableIRDenominatorRowPath irDenomRowPath, Int16 replicateID)
         : base(view)
      {
         m_irDenomRowPath = irDenomRowPath;
         // The name appends the replicate number to the parent denominator's name, so each
         // replicate path under one denominator is distinct, e.g. parent "Cu63" with replicate 2
         // gives "Cu63_Rep2".
         m_rowPathName = m_irDenomRowPath.RowPathName + "_Rep" + replicateID.ToString();
         m_replicateID = replicateID;

         // The caption is built once here from the resource format with the parent's caption
         // substituted, so later changes to the parent caption are not picked up.
         System.Text.StringBuilder builder = new System.Text.StringBuilder(Properties.Resources.RepGroupCaptionFormat);
         this.BuildGroupCaption(builder);
         m_groupCaption = builder.ToString();
      }

      internal void BuildGroupCaption(StringBuilder builder)
      {
         // Only the "$(GroupCap)" token is replaced; any other text in the format is kept as it
         // stands.
         builder.Replace("$(GroupCap)", m_irDenomRowPath.GroupCaption);
      }

      // --------------------------------------------------------------------------------
      internal override FlatTableRowPath Parent { get { return m_irDenomRowPath; } }

      // --------------------------------------------------------------------------------
      // Represents this row relation -> the DbDesign relation that points from this
      // row view to the parent row view: i.e.   From an IrReplicate row path, I have a
      // FK relation to the DbDesign relation pointing to its parent irREplicate
      //
      internal override string BandName
      {
         // The band is reached through the foreign-key relation from the denominator table to the
         // replicate table, so rows come from the parent denominator row.
         get { return IRReplicate.RelationFKIRDenominatorIRReplicate; }
      }

      // --------------------------------------------------------------------------------
      internal override string GroupName
      {
         // All replicate paths under one denominator share this group name, unlike RowPathName,
         // which differs per replicate.
         get { return m_irDenomRowPath.RowPathName + "/DenominatorRep"; }
      }

      // --------------------------------------------------------------------------------
      internal override string GroupCaption
      {
         get { return m_groupCaption; }
      }

      // --------------------------------------------------------------------------------
      internal override string RowPathName
      {
         get { return m_rowPathName; }
      }

      // --------------------------------------------------------------------------------
      internal override bool IsCompoundRelated(CompoundKey key)
      {
         // Compound and tune-step matching is deferred to the parent denominator, since a
         // replicate has no compound or tune step of its own.
         return m_irDenomRowPath.IsCompoundRelated(key);
      }

      // --------------------------------------------------------------------------------
      internal override bool MatchesTuneStep(TuneStepFilterInfo tsfi)
      {
         return m_irDenomRowPath.MatchesTuneStep(tsfi);
      }

      internal override RowPathType RowPathType
      {
         // Reported as a denominator type, not a replicate type, because this path stands in as a
         // pseudo-denominator.
         get { return RowPathType.Denominator; }
      }

      internal Int16 Replicate
      {
         get { return m_replicateID; }
      }

      // --------------------------------------------------------------------------------
      internal override object GetRow(DataRowView rowView)
      {
         // While list-change events are suspended or a command is running, null is returned
         // instead of NotFoundValue, so callers can tell "not looked up now" from "no such
         // replicate".
         if (m_view.SuspendListChangedEvent)
            return null;

         if (m_view.IsCommandRunning)
            return null;

         // Any exception from the parent lookup or the key search is swallowed and treated as not
         // found.
         try
         {
            QuantitationDataSet.IRDenominatorRow irDenomRow = m_irDenomRowPath.GetRow(rowView) as QuantitationDataSet.IRDenominatorRow;
            if (irDenomRow != null)
            {
               // The replicate row is found by the parent row's full key plus this path's
               // replicate ID; it is null when that denominator has fewer replicates.
               QuantitationDataSet.IRReplicateRow irReplicateRow = ((QuantitationDataSet)irDenomRow.Table.DataSet).IRReplicate.FindByBatchIDSampleIDCompoundIDDenominatorIDReplicateID(
                  irDenomRow.BatchID, irDenomRow.SampleID, irDenomRow.CompoundID, irDenomRow.DenominatorID, m_replicateID);
               if (irReplicateRow != null)
                  return irReplicateRow;
            }
         }
         catch { }

         // Reached when the parent row is missing, no replicate matches, or the lookup threw.
         return NotFoundValue.Instance;
      }

      // --------------------------------------------------------------------------------
      protected string m_groupCaption;
      private FlatTableIRDenominatorRowPath m_irDenomRowPath;
      private string m_rowPathName;
      private Int16 m_replicateID;
   }

}
