using System;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis {

    /// <summary>
    /// A sample of the calibration category. When one of its compounds is quantitated or
    /// integrated again, the calibration built from it has changed: it raises CalibrationChanged,
    /// and the batch invalidates the results of the samples it calibrates.
    /// </summary>
    public class CalibrationSample : Sample {

        public event CalibrationChangedEventHandler CalibrationChanged;

        internal CalibrationSample(Batch batch, QuantitationDataSet.BatchRow sampleRow)
            : base(batch, sampleRow) {
            foreach (Compound compound in GetCompounds()) {
                compound.QuantitationChanged += new CompoundQuantitationEventHandler(CompoundChangedEventHandler);
                compound.CompoundIntegrated += new CompoundQuantitationEventHandler(CompoundChangedEventHandler);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                foreach (Compound compound in GetCompounds()) {
                    compound.QuantitationChanged -= new CompoundQuantitationEventHandler(CompoundChangedEventHandler);
                    compound.CompoundIntegrated -= new CompoundQuantitationEventHandler(CompoundChangedEventHandler);
                }
            }
            base.Dispose(disposing);
        }

        private void CompoundChangedEventHandler(object sender, EventArgs args) {
            if (CalibrationChanged != null) {
                CalibrationChanged(this, EventArgs.Empty);
            }
        }
    }
}
