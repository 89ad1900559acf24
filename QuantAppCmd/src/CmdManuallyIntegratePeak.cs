/*
 * Applies a manual integration, given as start and end points, to a compound's quantifier peak in
 * one sample, and describes the change for display. Do marks the batch dirty, records which peaks
 * lay in the x range and whether a peak existed, checks the sample type, and then integrates.
 * GetActionString later reads that recorded state together with the commandDone flag. Before Do
 * has run, the description only names the compound and data file; afterwards it chooses a template
 * by how many peaks were recorded.
 */
using System;
using System.Globalization;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;
using AQ=Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    // Manually integrate compound's quantifier - end values
    [CommandClass("QuantManuallyIntegratePeak")]
    public class CmdManuallyIntegratePeak : AppCommandBase
    {
        /// <summary>
        /// Batch, sample and compound ids are combined into one row id. GetParameters splits them
        /// back out in constructor order, followed by the four coordinates.
        /// </summary>
        private TargetCompoundRowId compoundRowId;
        private double xStart;
        private double yStart;
        private double xEnd;
        private double yEnd;

        /// <summary>
        /// Filled by SavePreviousResult during Do, before integration touches the quantifier, and
        /// still null if Do failed before reaching that step.
        /// </summary>
        private IChromPeak[] peaksInRange;
        private bool previousResponseExists;
        /// <summary>
        /// Set in Do's finally block, so it becomes true even when the integration throws.
        /// </summary>
        private bool commandDone;

        [CommandEntry]
        public CmdManuallyIntegratePeak(AppCommandContext context, short batchId, short sampleId, short compoundId,
            double xStart, double yStart, double xEnd, double yEnd)
            : base(context)
        {
            this.compoundRowId = new TargetCompoundRowId(batchId, sampleId, compoundId);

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
                // The batch is marked dirty first, so it stays dirty even if a later step throws.
                this.Context.SetBatchDirty(this.compoundRowId.BatchId, true);
                // Runs before ManualIntegrate so the captured peaks and peak row reflect the state
                // before this integration.
                this.SavePreviousResult();

                BatchAnalysisContext.GetActiveBatch().
                                     CheckSampleTypeForAnalysis(this.compoundRowId.SampleId);

                Compound compound = BatchAnalysisContext.GetCompound(this.compoundRowId);
                compound.Quantifier.ManualIntegrate(this.xStart, this.yStart, this.xEnd, this.yEnd);
                return null;
            }
            catch (Exception ex)
            {
                // Every failure, including the sample type check, is rethrown as one
                // ApplicationCommandException that keeps the original as its inner exception.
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
                this.compoundRowId.BatchId, this.compoundRowId.SampleId, this.compoundRowId.CompoundId,
                this.xStart, this.yStart, this.xEnd, this.yEnd
            };
        }

        public override string GetActionString()
        {
            string str = null;

            // This lookup and the name reads sit outside the try, so a failure here propagates
            // instead of producing the unknown-compound text.
            Compound compound = BatchAnalysisContext.GetCompound(this.compoundRowId);

            string compoundName = compound.CompoundRow.CompoundName;
            string dataFileName = compound.Sample.SampleRow.DataFileName;

            if (!this.commandDone)
            {
                str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrate_BeforeCommand,
                    compoundName, dataFileName);
            }
            else
            {
                // localized number format for input asks for one after
                // the decimal point (cps or minutes)
                string xUnit = this.Context.NumberFormat.GetFormat(NumericColumnCategory.OneDigitAfterDecimalPoint);

                string yUnit = this.Context.NumberFormat.GetFormat(NumericColumnCategory.DecimalValued);

                string xStartStr = StringUtil.FormatValue(this.xStart, xUnit);
                string yStartStr = StringUtil.FormatValue(this.yStart, yUnit);
                string xEndStr = StringUtil.FormatValue(this.xEnd, xUnit);
                string yEndStr = StringUtil.FormatValue(this.yEnd, yUnit);
                try
                {
                    // Reads the quantifier's current peak row and response, which after Do reflect
                    // the integrated result. With no peak row, the plain template with only the
                    // coordinates is used.
                    if (compound.Quantifier.PeakRow != null)
                    {
                        double previousResponse = compound.Quantifier.Response;
                        string previousResponseStr =
                            previousResponse.ToString(yUnit, CultureInfo.CurrentUICulture);

                        // Worked case: peaksInRange of length 2 with previousResponseExists true
                        // reaches the many-peaks branch and reports the count 2. Length 1 reports
                        // that peak's value, while a null or empty array, or no earlier peak,
                        // picks the no-peaks text.
                        if (this.peaksInRange == null ||
                            this.peaksInRange.Length == 0 ||
                            !this.previousResponseExists) // no area or no peak before
                        {
                            str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateNoPeaks,
                                compoundName, dataFileName, xStartStr, yStartStr, xEndStr, yEndStr, previousResponseStr);
                        }
                        else if (this.peaksInRange.Length == 1) // one peak before
                        {
                            string peakResponse;
                            // The single recorded peak is reported as area or height according to
                            // the compound row's QuantitateByHeight flag, formatted like the y
                            // values.
                            if (!compound.CompoundRow.QuantitateByHeight)
                            {
                                double peakArea = this.peaksInRange[0].Area;
                                peakResponse =
                                    peakArea.ToString(yUnit, CultureInfo.CurrentUICulture);
                            }
                            else
                            {
                                // QuantitateByHeight
                                double peakHeight = this.peaksInRange[0].Height;
                                peakResponse =
                                    peakHeight.ToString(yUnit, CultureInfo.CurrentUICulture);
                            }
                            
                            str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateOnePeak,
                                compoundName, dataFileName,
                                peakResponse,
                                xStartStr, yStartStr, xEndStr, yEndStr, previousResponseStr);
                        }
                        else // many peaks before
                        {
                            str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateManyPeaks,
                                compoundName, dataFileName,
                                this.peaksInRange.Length,
                                xStartStr, yStartStr, xEndStr, yEndStr, previousResponseStr);
                        }
                    }
                    else
                    {
                        str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrate,
                            compoundName, dataFileName, xStartStr, yStartStr, xEndStr, yEndStr);
                    }
                }
                catch (Exception)
                {
                    // The fallback uses the raw compound and sample ids with the already formatted
                    // coordinates.
                    str = string.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdManualIntegrateUnknown,
                        this.compoundRowId.CompoundId, this.compoundRowId.SampleId, xStartStr, yStartStr, xEndStr, yEndStr);
                }
            }

            return str;
        }


        private void SavePreviousResult()
        {
            Compound compound = BatchAnalysisContext.GetCompound(this.compoundRowId);
            // Peaks are gathered over xStart to xEnd only, so the y values play no part in this
            // capture.
            this.peaksInRange = compound.Quantifier.GetPeaksInRange(this.xStart, this.xEnd);
            this.previousResponseExists = compound.Quantifier.PeakRow != null;
        }
    }
}
