/*
 * Applies a manual integration between two points to one qualifier ion of a compound in a sample,
 * and builds display text for it. Do marks the batch dirty, captures the qualifier's peaks in the
 * x range and whether it had a peak qualifier row, checks the sample type, and then integrates.
 * Those captured values and commandDone are shared with GetActionString. The text names the
 * qualifier by its transition, and once Do has run it picks a template by the captured peak count.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using AQ=Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    // Manually integrate Qualifier peak - end values
    [CommandClass("QuantManuallyIntegrateQualifierPeak")]
    public class CmdManuallyIntegrateQualifierPeak : AppCommandBase
    {
        /// <summary>
        /// Four ids address the qualifier. GetParameters returns them in constructor order,
        /// followed by the coordinates.
        /// </summary>
        private TargetQualifierRowId qualifierRowId;
        private double xStart;
        private double yStart;
        private double xEnd;
        private double yEnd;

        /// <summary>
        /// Captured in SavePreviousResult from the qualifier itself, not from the compound's
        /// quantifier, and null when Do failed before the capture.
        /// </summary>
        private Agilent.MassMelvavelmetry.DataAnalysis.IChromPeak[] peaksInRange;
        private bool previousResponseExists;
        /// <summary>
        /// Becomes true in Do's finally block, whether the integration succeeded or threw.
        /// </summary>
        private bool commandDone;

        [CommandEntry]
        public CmdManuallyIntegrateQualifierPeak(AppCommandContext context, short batchId, short sampleId, 
            short compoundId, short qualifierId, double xStart, double yStart, double xEnd, double yEnd)
            : base(context)
        {
            this.qualifierRowId = new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId);

            this.xStart = xStart;
            this.yStart = yStart;
            this.xEnd = xEnd;
            this.yEnd = yEnd;
        }

        public override CommandType Type { get { return CommandType.QuantMethod; } }

        public override object Do()
        {
            try
            {
                // The dirty flag is set before anything else can fail, so a failed integration
                // still leaves the batch marked.
                this.Context.SetBatchDirty(this.qualifierRowId.BatchId, true);
                // The capture precedes ManualIntegrate so it records the qualifier as it was
                // before this command.
                this.SavePreviousResult();

                BatchAnalysisContext.GetActiveBatch().
                                     CheckSampleTypeForAnalysis(this.qualifierRowId.SampleId);

                AQ.QualifierIon qual = BatchAnalysisContext.GetQualifier(this.qualifierRowId);
                qual.ManualIntegrate(this.xStart, 
                    this.yStart, this.xEnd, this.yEnd);
                return null;
            }
            catch (Exception ex)
            {
                // Any exception here, whether from the lookup, the sample check or the
                // integration, surfaces as ApplicationCommandException with the cause kept as its
                // inner exception.
                throw new ApplicationCommandException(ExceptionMessages.ManualIntegrationFailed, ex);
            }
            finally
            {
                this.commandDone = true;
            }
        }

        public override object[] GetParameters()
        {
            return new object[]
            {
                this.qualifierRowId.BatchId, this.qualifierRowId.SampleId, this.qualifierRowId.CompoundId, 
                this.qualifierRowId.QualifierId, this.xStart, this.yStart, this.xEnd, this.yEnd
            };
        }

        public override string GetActionString()
        {
            string str = null;

            // This lookup is outside the try, so a qualifier that cannot be found makes
            // GetActionString throw rather than return the unknown text.
            AQ.QualifierIon qual = BatchAnalysisContext.GetQualifier(this.qualifierRowId);
            // The owning compound is reached by viewing the qualifier as a MeasuredIon. It
            // supplies the compound name, the data file name and, later, the QuantitateByHeight
            // flag.
            AQ.Compound compound = (qual as AQ.MeasuredIon).Compound;
            string compoundName = compound.CompoundRow.CompoundName;
            string dataFileName = compound.Sample.SampleRow.DataFileName;

            // A null transition is shown as an empty string in the templates that take it.
            string transition = qual.TargetQualifierRow.IsTransitionNull() ? String.Empty : qual.TargetQualifierRow.Transition;

            if (!this.commandDone)
            {
                str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateQualifier_BeforeCommand,
                    transition, compoundName, dataFileName);
            }
            else
            {
                // localized number format for input asks for one after
                // the decimal point (cps or minutes)
                string xFmt = this.Context.NumberFormat.GetFormat(NumericColumnCategory.OneDigitAfterDecimalPoint);
                // x values use the one-decimal format, while y values and responses use the
                // decimal-valued format from the context's number format.
                string yFmt = this.Context.NumberFormat.GetFormat(NumericColumnCategory.DecimalValued);

                string xStartStr = StringUtil.FormatValue(this.xStart, xFmt);
                string yStartStr = StringUtil.FormatValue(this.yStart, yFmt);
                string xEndStr = StringUtil.FormatValue(this.xEnd, xFmt);
                string yEndStr = StringUtil.FormatValue(this.yEnd, yFmt);
                try
                {
                    // Tests the qualifier's current peak qualifier row. Without one, the plain
                    // qualifier template with just the transition, names and coordinates is used.
                    if (qual.PeakQualifierRow != null)
                    {
                        double previousResponse = qual.Response;
                        string previousResponseStr =
                            previousResponse.ToString(yFmt, CultureInfo.CurrentUICulture);

                        // Example: with previousResponseExists false, the no-peaks text is chosen
                        // even if three peaks were captured. Otherwise one captured peak gives the
                        // one-peak text, and three give the many-peaks text with the count 3.
                        if (this.peaksInRange == null ||
                            this.peaksInRange.Length == 0 ||
                            !this.previousResponseExists) // no area or no peak before
                        {
                            str = string.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdManualIntegrateQualifierNoPeaks,
                                transition, compoundName, dataFileName, xStartStr, yStartStr, xEndStr, yEndStr, previousResponseStr);
                        }
                        else if (this.peaksInRange.Length == 1) // one peak before
                        {

                            string peakResponse;
                            // Whether area or height is shown comes from the compound row's
                            // setting, not from anything on the qualifier row.
                            if (!compound.CompoundRow.QuantitateByHeight)
                            {
                                double peakArea = this.peaksInRange[0].Area;
                                peakResponse =
                                    peakArea.ToString(yFmt, CultureInfo.CurrentUICulture);
                            }
                            else
                            {
                                // QuantitateByHeight
                                double peakHeight = this.peaksInRange[0].Height;
                                peakResponse =
                                    peakHeight.ToString(yFmt, CultureInfo.CurrentUICulture);
                            }

                            str = string.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdManualIntegrateQualifierOnePeak,
                                transition, compoundName, dataFileName,
                                peakResponse,
                                xStartStr, yStartStr, xEndStr, yEndStr, previousResponseStr);
                        }
                        else // many peaks before
                        {
                            str = string.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdManualIntegrateQualifierManyPeaks,
                                transition, compoundName, dataFileName,
                                this.peaksInRange.Length,
                                xStartStr, yStartStr, xEndStr, yEndStr, previousResponseStr);
                        }
                    }
                    else
                    {
                        str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateQualifier,
                            transition, compoundName, dataFileName, xStartStr, yStartStr, xEndStr, yEndStr);
                    }
                }
                catch (Exception)
                {
                    // The fallback lists the qualifier, compound and sample ids in that order,
                    // followed by the formatted coordinates.
                    str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateQualifierUnknown,
                        this.qualifierRowId.QualifierId, this.qualifierRowId.CompoundId, this.qualifierRowId.SampleId,
                        xStartStr, yStartStr, xEndStr, yEndStr);
                }
            }

            return str;
        }

        private void SavePreviousResult()
        {
            AQ.QualifierIon qual = BatchAnalysisContext.GetQualifier(this.qualifierRowId);
            // Only xStart and xEnd are passed, so the y coordinates do not affect which peaks are
            // captured.
            this.peaksInRange = qual.GetPeaksInRange(this.xStart, this.xEnd);
            this.previousResponseExists = qual.PeakQualifierRow != null;
        }
    }
}
