using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// A target compound of one sample: its quantifier and qualifier ions, found in the sample's
    /// data and quantitated by the quant engine against the compound's calibration.
    /// </summary>
    public class Compound
    {
        private readonly Sample sample;
        private readonly short compoundId;
        private readonly QuantifierIon quantifier;
        private readonly Dictionary<short, QualifierIon> qualifiers = new Dictionary<short, QualifierIon>();

        internal Compound(Sample sample, short compoundId)
        {
            this.sample = sample;
            this.compoundId = compoundId;
            this.quantifier = new QuantifierIon(this);
        }

        public Sample Sample
        {
            get { return sample; }
        }

        public short CompoundID
        {
            get { return compoundId; }
        }

        internal BatchDataSet DataSet
        {
            get { return sample.Batch.DataSet; }
        }

        /// <summary>The compound's row in the batch; throws when the row is gone.</summary>
        public QuantitationDataSet.TargetCompoundRow CompoundRow
        {
            get
            {
                QuantitationDataSet.TargetCompoundRow row = DataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
                    sample.Batch.BatchID, sample.SampleID, compoundId);
                if (row == null)
                {
                    throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
                }
                return row;
            }
        }

        public QuantifierIon Quantifier
        {
            get { return quantifier; }
        }

        /// <summary>The qualifier ions of the compound's qualifier rows, in qualifier ID order.</summary>
        public List<QualifierIon> Qualifiers
        {
            get
            {
                List<QualifierIon> list = new List<QualifierIon>();
                foreach (QuantitationDataSet.TargetQualifierRow row in CompoundRow.GetTargetQualifierRows())
                {
                    list.Add(GetQualifier(row.QualifierID));
                }
                list.Sort(delegate(QualifierIon a, QualifierIon b) { return a.QualifierID.CompareTo(b.QualifierID); });
                return list;
            }
        }

        public QualifierIon GetQualifier(short qualifierId)
        {
            QualifierIon qualifier;
            if (!qualifiers.TryGetValue(qualifierId, out qualifier))
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow;
                if (null == DataSet.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                    row.BatchID, row.SampleID, row.CompoundID, qualifierId))
                {
                    throw new ApplicationCommandException(ExceptionMessages.TargetQualifierNotFound);
                }
                qualifier = new QualifierIon(this, qualifierId);
                qualifiers.Add(qualifierId, qualifier);
            }
            return qualifier;
        }

        public bool IsISTD
        {
            get
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow;
                return !row.IsISTDFlagNull() && row.ISTDFlag;
            }
        }

        internal bool QuantitateByHeight
        {
            get
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow;
                return !row.IsQuantitateByHeightNull() && row.QuantitateByHeight;
            }
        }

        internal IonPolarity IonPolarity
        {
            get
            {
                QuantitationDataSet.TargetCompoundRow row = CompoundRow;
                return (!row.IsIonPolarityNull() && row.IonPolarity == IonPolarity.Negative.ToString())
                    ? IonPolarity.Negative : IonPolarity.Positive;
            }
        }

        /// <summary>
        /// Finds the peaks of the compound's ions and writes them to the batch without
        /// concentrations. With clearResults the user's peaks and manual integrations are dropped
        /// first.
        /// </summary>
        public void Integrate(bool clearResults)
        {
            if (clearResults)
            {
                ClearResults();
            }
            sample.Quantitate(new Compound[] { this }, false);
        }

        /// <summary>
        /// Quantitates the compound (with its internal standard) against its calibration.
        /// </summary>
        public void Quantitate()
        {
            sample.Quantitate(new Compound[] { this }, true);
        }

        /// <summary>
        /// After a peak choice or integration changed: quantitate again.
        /// </summary>
        internal void Requantitate()
        {
            Quantitate();
        }

        internal void ClearResults()
        {
            quantifier.ClearResults();
            foreach (QualifierIon qualifier in qualifiers.Values)
            {
                qualifier.ClearResults();
            }
        }
    }
}
