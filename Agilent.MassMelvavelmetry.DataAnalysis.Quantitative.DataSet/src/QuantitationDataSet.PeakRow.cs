/*
 * Gives typed read and write access to one row of the Peak table in the quantitation data set,
 * mapping each column to a C# property of type double, int, bool or string. Each getter reads the
 * row's boxed value through the column object held by the typed table in tablePeak and unboxes it.
 * A stored DBNull makes that cast fail, and the resulting InvalidCastException is rethrown as a
 * StrongTypingException that names the column. Each setter writes through the DataRow indexer, so
 * the table's column rules and change events apply. Paired IsXNull and SetXNull methods test for
 * and store DBNull, which the typed properties cannot express, so a caller should test a nullable
 * column before reading it; a parent accessor follows a named relation to the owning target
 * compound row.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        public partial class PeakRow : global::System.Data.DataRow {

            /// <summary>
            /// Typed view of the FinalConcentration cell. The DebuggerNonUserCode attribute makes
            /// the debugger step through this accessor instead of stopping in it, and the same
            /// attribute sits on each member below. Reading unboxes the stored object straight to
            /// double, so the cell must hold a boxed double; a DBNull cell fails the cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double FinalConcentration {
                get {
                    // Only InvalidCastException is caught here. Other failures of the indexer,
                    // such as an ArgumentException for a column that does not belong to this row's
                    // table, propagate unchanged rather than being reported as a null value.
                    try {
                        return ((double)(this[this.tablePeak.FinalConcentrationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The original cast exception is kept as InnerException. For example,
                        // after SetFinalConcentrationNull the cell holds DBNull, the cast throws,
                        // and the caller gets this StrongTypingException; calling
                        // IsFinalConcentrationNull first avoids the throw.
                        throw new global::System.Data.StrongTypingException("The value for column \'FinalConcentration\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning through the DataRow indexer boxes the double, raises the table's
                    // column-changing and column-changed events, and stores a proposed value while
                    // the row is inside BeginEdit. A double cannot carry DBNull, so clearing the
                    // cell goes through SetFinalConcentrationNull instead.
                    this[this.tablePeak.FinalConcentrationColumn] = value;
                }
            }

            /// <summary>
            /// Integer view of GroupNumber. The unbox demands a boxed Int32 exactly, so a DBNull
            /// cell raises InvalidCastException and reaches the catch below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupNumber {
                get {
                    try {
                        return ((int)(this[this.tablePeak.GroupNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Rethrown with the cast error kept inside. Use IsGroupNumberNull first
                        // whenever the cell may hold DBNull.
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupNumber\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    // The int is boxed and stored through the indexer with the usual change
                    // events. SetGroupNumberNull puts DBNull back when the number must be removed.
                    this[this.tablePeak.GroupNumberColumn] = value;
                }
            }

            /// <summary>
            /// Height follows the same double pattern: the getter unboxes, a DBNull cell throws
            /// StrongTypingException, and IsHeightNull is the check that avoids the throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tablePeak.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.HeightColumn] = value;
                }
            }

            /// <summary>
            /// IntegrationEndTime is read as a double. It is stored as an independent cell next to
            /// IntegrationStartTime, and neither accessor checks that the end lies after the start,
            /// so any ordering between the two is up to the code that writes them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationEndTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Reached when the cell holds DBNull; IsIntegrationEndTimeNull tests for
                        // that case without throwing.
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    // Writing the end time does not touch the start time or any other cell; each
                    // column is set on its own.
                    this[this.tablePeak.IntegrationEndTimeColumn] = value;
                }
            }

            /// <summary>
            /// String columns behave like the numeric ones when the cell is null. DBNull is not a
            /// string, so the cast throws instead of returning a null reference, and a caller must
            /// use IsIntegrationMetricQualityFlagsNull to detect an absent value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationMetricQualityFlags {
                get {
                    try {
                        return ((string)(this[this.tablePeak.IntegrationMetricQualityFlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is built from two adjoining literals that join into one
                        // sentence with the same wording as the single-literal messages elsewhere.
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationMetricQualityFlags\' in table \'Peak\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    // Stores the text as given through the indexer. Clearing uses
                    // SetIntegrationMetricQualityFlagsNull, which writes DBNull directly.
                    this[this.tablePeak.IntegrationMetricQualityFlagsColumn] = value;
                }
            }

            /// <summary>
            /// IntegrationQualityMetric is held as a string. The getter returns the stored text as
            /// it is and throws StrongTypingException on DBNull, which
            /// IsIntegrationQualityMetricNull detects beforehand.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeak.IntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationQualityMetric\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationQualityMetricColumn] = value;
                }
            }

            /// <summary>
            /// Start of the integration window as a double. Its null test is
            /// IsIntegrationStartTimeNull, and a DBNull cell makes this getter throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationStartTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IntegrationStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IntegrationStartTimeColumn] = value;
                }
            }

            /// <summary>
            /// Double column with the standard unbox-or-throw getter. A caller can test for DBNull
            /// with the row's IsNull on ISTDConcentrationRatioColumn before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDConcentrationRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDConcentrationRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDConcentrationRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    // Stored as given; nothing here derives this ratio from other cells, so
                    // changing a related value leaves it untouched.
                    this[this.tablePeak.ISTDConcentrationRatioColumn] = value;
                }
            }

            /// <summary>
            /// ISTDResponseRatio is a double read the same way. It is a separate cell from
            /// ISTDConcentrationRatio and from ResponseRatio, and writing one updates none of the
            /// others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ISTDResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ISTDResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ISTDResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ISTDResponseRatioColumn] = value;
                }
            }

            /// <summary>
            /// Boolean flag unboxed from the cell. A bool has no null state, so a DBNull cell does
            /// not read as false: it throws, and code that wants false for a missing value must
            /// check IsNull on ManuallyIntegratedColumn itself.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ManuallyIntegrated {
                get {
                    try {
                        return ((bool)(this[this.tablePeak.ManuallyIntegratedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    // Stores the boxed bool; with the indexer's change events, listeners on the
                    // table see the flag change like any other column write.
                    this[this.tablePeak.ManuallyIntegratedColumn] = value;
                }
            }

            /// <summary>
            /// MatrixSpikePercentRecovery is a raw double. The getter applies no scaling or
            /// rounding, so the number returned is exactly the one last stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixSpikePercentRecovery {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MatrixSpikePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MatrixSpikePercentRecoveryColumn] = value;
                }
            }

            /// <summary>
            /// MatrixSpikePercentDeviation is also a plain stored double, independent of the
            /// recovery value above, and it throws StrongTypingException on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MatrixSpikePercentDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MatrixSpikePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MatrixSpikePercentDeviation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MatrixSpikePercentDeviationColumn] = value;
                }
            }

            /// <summary>
            /// The Outlier properties from here through OutlierSurrogatePercentRecovery are all
            /// string columns with the same shape: return the stored text or throw
            /// StrongTypingException on DBNull. They do no parsing, so the meaning of their text
            /// lies with whatever code reads them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierAccuracy {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierAccuracyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierAccuracy\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierAccuracyColumn] = value;
                }
            }

            /// <summary>
            /// Text of the below-limit-of-detection outlier cell. A DBNull cell throws, so test
            /// with IsNull on OutlierBelowLimitOfDetectionColumn first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBelowLimitOfDetection {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBelowLimitOfDetectionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfDetection\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBelowLimitOfDetectionColumn] = value;
                }
            }

            /// <summary>
            /// Same string pattern for the below-limit-of-quantitation outlier; it is a separate
            /// cell from the detection-limit one above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBelowLimitOfQuantitation {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBelowLimitOfQuantitation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn] = value;
                }
            }

            /// <summary>
            /// String cell for the blank-concentration outlier. Reading a DBNull value raises the
            /// exception below rather than returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBlankConcentrationOutsideLimit {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Two adjoining literals form one message; the split falls inside the word
                        // DBNull, but the joined text reads whole.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBlankConcentrationOutsideLimit\' in table \'Peak\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn] = value;
                }
            }

            /// <summary>
            /// Out-of-calibration-range outlier text, read and written as a plain string through
            /// the indexer.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierOutOfCalibrationRange {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierOutOfCalibrationRangeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierOutOfCalibrationRange\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierOutOfCalibrationRangeColumn] = value;
                }
            }

            /// <summary>
            /// Outlier text for the integration quality metric. It is stored apart from
            /// IntegrationQualityMetric itself, so updating one leaves the other as it was.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierIntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierIntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierIntegrationQualityMetric\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierIntegrationQualityMetricColumn] = value;
                }
            }

            /// <summary>
            /// ISTD response outlier text, with the same throw-on-DBNull getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierISTDResponse {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierISTDResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierISTDResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierISTDResponseColumn] = value;
                }
            }

            /// <summary>
            /// Matrix spike out-of-limits outlier text. It is not derived from
            /// MatrixSpikePercentRecovery or MatrixSpikePercentDeviation, so all three are written
            /// separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMatrixSpikeOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn] = value;
                }
            }

            /// <summary>
            /// String cell for the matrix spike percent-deviation outlier.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMatrixSpikeOutsidePercentDeviation {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The literals split the word DBNull across two parts and join into one
                        // message.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikeOutsidePercentDeviation\' in table \'Peak\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn] = value;
                }
            }

            /// <summary>
            /// Matrix spike percent-recovery outlier text, a separate cell from the numeric
            /// MatrixSpikePercentRecovery.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMatrixSpikePercentRecovery {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMatrixSpikePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn] = value;
                }
            }

            /// <summary>
            /// QC out-of-limits outlier text; a DBNull cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQCOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierQCOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierQCOutOfLimitsColumn] = value;
                }
            }

            /// <summary>
            /// QC RSD outlier text, independent of the QC out-of-limits cell above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQCOutsideRSD {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierQCOutsideRSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCOutsideRSD\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierQCOutsideRSDColumn] = value;
                }
            }

            /// <summary>
            /// Relative retention time outlier text, stored apart from the numeric
            /// RelativeRetentionTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierRelativeRetentionTime {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierRelativeRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRelativeRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierRelativeRetentionTimeColumn] = value;
                }
            }

            /// <summary>
            /// Retention time outlier text, stored apart from the numeric RetentionTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierRetentionTime {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierRetentionTimeColumn] = value;
                }
            }

            /// <summary>
            /// Sample amount out-of-limits outlier text, read with the standard string cast.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSampleAmountOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSampleAmountOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSampleAmountOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSampleAmountOutOfLimitsColumn] = value;
                }
            }

            /// <summary>
            /// Signal-to-noise outlier text. It is separate from the numeric SignalToNoiseRatio, so
            /// setting the ratio does not refresh this flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSignalToNoiseRatioBelowLimit {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Two literals joined into one message, split inside the word DBNull.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSignalToNoiseRatioBelowLimit\' in table \'Peak\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn] = value;
                }
            }

            /// <summary>
            /// Surrogate out-of-limits outlier text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSurrogateOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSurrogateOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSurrogateOutOfLimits\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSurrogateOutOfLimitsColumn] = value;
                }
            }

            /// <summary>
            /// Surrogate percent-recovery outlier text, the last of the string outlier cells and
            /// independent of the numeric SurrogatePercentRecovery.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierSurrogatePercentRecovery {
                get {
                    try {
                        return ((string)(this[this.tablePeak.OutlierSurrogatePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierSurrogatePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.OutlierSurrogatePercentRecoveryColumn] = value;
                }
            }

            /// <summary>
            /// QValueComputed is unboxed as an Int32. A DBNull cell throws, so test with IsNull on
            /// QValueComputedColumn when the value may be absent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QValueComputed {
                get {
                    try {
                        return ((int)(this[this.tablePeak.QValueComputedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QValueComputed\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.QValueComputedColumn] = value;
                }
            }

            /// <summary>
            /// QValueSort is an independent int cell. Writing QValueComputed does not update it,
            /// nor the other way round.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int QValueSort {
                get {
                    try {
                        return ((int)(this[this.tablePeak.QValueSortColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QValueSort\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.QValueSortColumn] = value;
                }
            }

            /// <summary>
            /// RelativeRetentionTime is a stored double, not computed here from RetentionTime, so
            /// setting RetentionTime leaves this cell unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RelativeRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.RelativeRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RelativeRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RelativeRetentionTimeColumn] = value;
                }
            }

            /// <summary>
            /// ResponseRatio is read as a stored double with the same DBNull behaviour as the other
            /// numeric cells.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ResponseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.ResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ResponseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.ResponseRatioColumn] = value;
                }
            }

            /// <summary>
            /// RetentionTime is a double. RelativeRetentionTime, RetentionTimeDifference and the
            /// selected retention times are each their own cells and are not recalculated when this
            /// one changes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RetentionTimeColumn] = value;
                }
            }

            /// <summary>
            /// RetentionTimeDifference is stored as given; this class does not compute it from
            /// RetentionTime and SelectedTargetRetentionTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTimeDifference {
                get {
                    try {
                        return ((double)(this[this.tablePeak.RetentionTimeDifferenceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDifference\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RetentionTimeDifferenceColumn] = value;
                }
            }

            /// <summary>
            /// RetentionTimeDifferenceKey is unboxed as an Int32, separate from the double
            /// RetentionTimeDifference above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RetentionTimeDifferenceKey {
                get {
                    try {
                        return ((int)(this[this.tablePeak.RetentionTimeDifferenceKeyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTimeDifferenceKey\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RetentionTimeDifferenceKeyColumn] = value;
                }
            }

            /// <summary>
            /// SelectedGroupRetentionTime is a stored double; a DBNull cell throws on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SelectedGroupRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SelectedGroupRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedGroupRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SelectedGroupRetentionTimeColumn] = value;
                }
            }

            /// <summary>
            /// SelectedTargetRetentionTime is a stored double, independent of
            /// SelectedGroupRetentionTime.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SelectedTargetRetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SelectedTargetRetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedTargetRetentionTime\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SelectedTargetRetentionTimeColumn] = value;
                }
            }

            /// <summary>
            /// SignalToNoiseRatio is a double. The getter returns exactly the stored number, with
            /// no clamping or rounding.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SignalToNoiseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalToNoiseRatio\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SignalToNoiseRatioColumn] = value;
                }
            }

            /// <summary>
            /// SurrogatePercentRecovery is a raw double that is not scaled on read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SurrogatePercentRecovery {
                get {
                    try {
                        return ((double)(this[this.tablePeak.SurrogatePercentRecoveryColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SurrogatePercentRecovery\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.SurrogatePercentRecoveryColumn] = value;
                }
            }

            /// <summary>
            /// TargetResponse is a stored double with the standard unbox-or-throw getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TargetResponse {
                get {
                    try {
                        return ((double)(this[this.tablePeak.TargetResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetResponse\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.TargetResponseColumn] = value;
                }
            }

            /// <summary>
            /// UserCustomCalculation is held as text. A DBNull cell throws, so test with IsNull on
            /// UserCustomCalculationColumn before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserCustomCalculation {
                get {
                    try {
                        return ((string)(this[this.tablePeak.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.UserCustomCalculationColumn] = value;
                }
            }

            /// <summary>
            /// Width is a double cell that is not derived from the integration start and end times.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Width {
                get {
                    try {
                        return ((double)(this[this.tablePeak.WidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Width\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.WidthColumn] = value;
                }
            }

            /// <summary>
            /// CPS is a stored double, separate from RawCountOrCPS and MassBiasCorrectedCountOrCPS
            /// below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double CPS {
                get {
                    try {
                        return ((double)(this[this.tablePeak.CPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CPS\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.CPSColumn] = value;
                }
            }

            /// <summary>
            /// DetectorMode is stored as a string, and the getter returns it unparsed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DetectorMode {
                get {
                    try {
                        return ((string)(this[this.tablePeak.DetectorModeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DetectorMode\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.DetectorModeColumn] = value;
                }
            }

            /// <summary>
            /// IDResult is a stored double read with the same cast-and-rethrow pattern.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IDResult {
                get {
                    try {
                        return ((double)(this[this.tablePeak.IDResultColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IDResult\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.IDResultColumn] = value;
                }
            }

            /// <summary>
            /// MassBiasCorrectedCountOrCPS is its own double cell; writing RawCountOrCPS does not
            /// recompute it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MassBiasCorrectedCountOrCPS {
                get {
                    try {
                        return ((double)(this[this.tablePeak.MassBiasCorrectedCountOrCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MassBiasCorrectedCountOrCPS\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.MassBiasCorrectedCountOrCPSColumn] = value;
                }
            }

            /// <summary>
            /// RawCountOrCPS is a stored double, independent of the corrected value above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RawCountOrCPS {
                get {
                    try {
                        return ((double)(this[this.tablePeak.RawCountOrCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RawCountOrCPS\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeak.RawCountOrCPSColumn] = value;
                }
            }

            /// <summary>
            /// Reject is a boolean flag. As with ManuallyIntegrated, a DBNull cell throws instead
            /// of reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Reject {
                get {
                    try {
                        return ((bool)(this[this.tablePeak.RejectColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Reject\' in table \'Peak\' is DBNull.", e);
                    }
                }
                set {
                    // Stores the boxed bool through the indexer, so the row state and change
                    // events update like any other write.
                    this[this.tablePeak.RejectColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigates to the target compound row that owns this peak, through the relation named
            /// FK_TargetCompound_Peak.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    // The relation is looked up by name in this table's ParentRelations.
                    // GetParentRow returns null when no target compound row has a matching key,
                    // and the cast then yields null, so callers must handle a peak without a
                    // parent.
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetCompound_Peak"])));
                }
                set {
                    // SetParentRow copies the parent's key values into this row's linking columns,
                    // so the link lives in those column values. The parent must belong to the
                    // relation's parent table, or DataRow throws.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetCompound_Peak"]);
                }
            }
            
            /// <summary>
            /// IsNull reports whether the Accuracy cell holds DBNull, so a caller can skip a typed
            /// read that would otherwise throw.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccuracyNull() {
                return this.IsNull(this.tablePeak.AccuracyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccuracyNull() {
                // Convert.DBNull is the same object as DBNull.Value. Writing it through the
                // indexer raises the usual change events and marks an unchanged row as modified,
                // like any other write.
                this[this.tablePeak.AccuracyColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the Area cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                return this.IsNull(this.tablePeak.AreaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaNull() {
                // Clears Area by storing DBNull; any typed double read of this column will then
                // throw until a number is written again.
                this[this.tablePeak.AreaColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the AreaCorrectionResponse cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaCorrectionResponseNull() {
                return this.IsNull(this.tablePeak.AreaCorrectionResponseColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaCorrectionResponseNull() {
                // Stores DBNull in AreaCorrectionResponse through the indexer.
                this[this.tablePeak.AreaCorrectionResponseColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the BaselineDraw cell for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineDrawNull() {
                return this.IsNull(this.tablePeak.BaselineDrawColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineDrawNull() {
                // Clears BaselineDraw by storing DBNull.
                this[this.tablePeak.BaselineDrawColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the BaselineEnd cell for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineEndNull() {
                return this.IsNull(this.tablePeak.BaselineEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineEndNull() {
                // Clears BaselineEnd with DBNull; BaselineStart is cleared separately below.
                this[this.tablePeak.BaselineEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStandardDeviationNull() {
                // Tests the BaselineStandardDeviation cell for DBNull.
                return this.IsNull(this.tablePeak.BaselineStandardDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStandardDeviationNull() {
                // Stores DBNull in BaselineStandardDeviation.
                this[this.tablePeak.BaselineStandardDeviationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStartNull() {
                // Tests the BaselineStart cell for DBNull.
                return this.IsNull(this.tablePeak.BaselineStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStartNull() {
                // Clears BaselineStart; the baseline end cell keeps its value.
                this[this.tablePeak.BaselineStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalculatedConcentrationNull() {
                // Tests the CalculatedConcentration cell for DBNull.
                return this.IsNull(this.tablePeak.CalculatedConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalculatedConcentrationNull() {
                // Stores DBNull in CalculatedConcentration. FinalConcentration is a separate cell
                // and keeps its value.
                this[this.tablePeak.CalculatedConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFinalConcentrationNull() {
                // Guard for the FinalConcentration getter: when this returns true, reading the
                // property throws StrongTypingException.
                return this.IsNull(this.tablePeak.FinalConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFinalConcentrationNull() {
                // Puts DBNull into FinalConcentration, the one way to clear a column whose typed
                // setter accepts only a double.
                this[this.tablePeak.FinalConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupNumberNull() {
                // Guard for the GroupNumber getter, which throws on DBNull.
                return this.IsNull(this.tablePeak.GroupNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupNumberNull() {
                // Clears GroupNumber with DBNull, since the int setter cannot express an absent
                // value.
                this[this.tablePeak.GroupNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                // Guard for the Height getter.
                return this.IsNull(this.tablePeak.HeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeightNull() {
                // Clears Height with DBNull.
                this[this.tablePeak.HeightColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationEndTimeNull() {
                // Guard for the IntegrationEndTime getter.
                return this.IsNull(this.tablePeak.IntegrationEndTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationEndTimeNull() {
                // Clears IntegrationEndTime. The start time is untouched, so a row can hold a
                // start time with no end.
                this[this.tablePeak.IntegrationEndTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationMetricQualityFlagsNull() {
                // Guard for the IntegrationMetricQualityFlags getter, which throws on DBNull even
                // though its type is string.
                return this.IsNull(this.tablePeak.IntegrationMetricQualityFlagsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationMetricQualityFlagsNull() {
                // Stores DBNull, not an empty string, in IntegrationMetricQualityFlags;
                // IsIntegrationMetricQualityFlagsNull then returns true.
                this[this.tablePeak.IntegrationMetricQualityFlagsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationQualityMetricNull() {
                // Guard for the IntegrationQualityMetric getter.
                return this.IsNull(this.tablePeak.IntegrationQualityMetricColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationQualityMetricNull() {
                // Clears IntegrationQualityMetric with DBNull, after which its getter throws until
                // new text is written.
                this[this.tablePeak.IntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationStartTimeNull() {
                // Guard for the IntegrationStartTime getter: true means the cell holds DBNull and
                // a read would throw.
                return this.IsNull(this.tablePeak.IntegrationStartTimeColumn);
            }
        }
    }
}
