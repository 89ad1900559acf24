/*
 * Adds strongly typed access to a quantitation DataSet: shared default IDs of -1, a lock object on
 * target compound rows, and typed properties on peak qualifier rows and peak rows. Each property
 * reads or writes one DataColumn through the row indexer and casts the stored object to its CLR
 * type. Key getters unbox directly, while measurement getters catch a failed cast and rethrow it
 * as StrongTypingException. Nullable columns come with IsXNull and SetXNull methods, and callers
 * test IsXNull before reading. Named relations connect a qualifier row to its peak and to its
 * target qualifier, and a peak row follows FK_Peak_PeakQualifier back to its qualifiers. Every
 * write in these accessors goes through the row indexer, so DataRow change tracking records it.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    using System;

    public partial class QuantitationDataSet : System.Data.DataSet {

        /// <summary>Batch and sample ID of the method's own rows, and a foreign key that names no row.</summary>
        public static readonly short DefaultBatchID = -1;
        /// <summary>
        /// These defaults are static readonly rather than const, so callers read the -1 from this
        /// field at run time and see a changed value without being rebuilt. The value -1 fits Int16
        /// and is below zero, so it never equals a non-negative ID.
        /// </summary>
        public static readonly short DefaultSampleID = -1;
        /// <summary>
        /// This is the same -1 as the batch and sample defaults but a separate field, so changing
        /// one leaves the others alone. Comparing against it needs a short or a widened int: an int
        /// key of -1 matches, and so does a ushort 65535 cast unchecked to short.
        /// </summary>
        public static readonly short DefaultForeignKeyID = -1;

        public partial class TargetCompoundRow {
            /// <summary>Guards reads and writes of PrimaryHitPeakID across threads.</summary>
            public readonly object PrimaryHitPeakIDLockObj = new object();
        }

        public partial class PeakQualifierRow : global::System.Data.DataRow {
            /// <summary>
            /// One row per qualifier peak, identified by five Int16 keys, each limited to
            /// -32768..32767. Nullable measurements throw StrongTypingException when read while
            /// DBNull, so pair each read with the matching IsXNull check.
            /// </summary>
            private PeakQualifierDataTable tablePeakQualifier;

            /// <summary>
            /// With Just My Code enabled, the debugger treats these members as non-user code and
            /// steps over them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PeakQualifierRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The typed table is cached once, so each accessor reaches its column objects
                // directly instead of looking columns up by name. The cast holds because rows are
                // only built through the table's row factory; DataRowBuilder has no public
                // constructor.
                this.tablePeakQualifier = ((PeakQualifierDataTable)(this.Table));
            }

            /// <summary>
            /// Keys have no null test of their own in this row. To check a key for DBNull before
            /// reading it, call the base IsNull with BatchIDColumn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short BatchID {
                get {
                    // Key columns are cast without a try block, so a DBNull here surfaces as a
                    // bare InvalidCastException rather than StrongTypingException. The row is
                    // expected to carry all five keys before any of them is read. Unboxing needs
                    // the stored object to be exactly Int16, so the column type must stay Int16 or
                    // every read fails.
                    return ((short)(this[this.tablePeakQualifier.BatchIDColumn]));
                }
                // Writing -1 here stores the same value as DefaultBatchID. The setter gives that
                // value no special meaning and performs no lookup against any batch.
                set {
                    // Assigning through the indexer converts the value to the column type, raises
                    // the column change events and marks an unchanged row as Modified. Reading or
                    // writing a deleted row throws.
                    this[this.tablePeakQualifier.BatchIDColumn] = value;
                }
            }

            /// <summary>
            /// SampleID does not pick out a row by itself. The keys are written one at a time, so a
            /// caller that changes a row's identity sets each key separately, and each write raises
            /// its own change events. Between those writes the row holds a mix of old and new keys.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short SampleID {
                get {
                    // Same rule as BatchID: DBNull throws InvalidCastException directly, and the
                    // stored type must be Int16.
                    return ((short)(this[this.tablePeakQualifier.SampleIDColumn]));
                }
                // If a foreign key constraint ties this column to a parent table and constraints
                // are enforced, the new value must already exist there, or the write is rejected.
                set {
                    // The short argument matches the Int16 column, so the stored value equals the
                    // argument exactly and the getter reads back the same number.
                    this[this.tablePeakQualifier.SampleIDColumn] = value;
                }
            }

            /// <summary>
            /// CompoundID follows the same pattern as BatchID: direct unboxing with no try block,
            /// and a setter that does not check whether a matching compound exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short CompoundID {
                get {
                    return ((short)(this[this.tablePeakQualifier.CompoundIDColumn]));
                }
                // Any short is accepted here, including the -1 defaults and negative numbers in
                // general.
                set {
                    this[this.tablePeakQualifier.CompoundIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short PeakID {
                get {
                    // PeakID is a plain Int16 column. A value outside -32768..32767 cannot be
                    // assigned through this setter, because the parameter is already a short.
                    return ((short)(this[this.tablePeakQualifier.PeakIDColumn]));
                }
                // A caller that holds an int of 40000 must cast it before calling. In an unchecked
                // context (short)40000 stores -25536, and in a checked context the cast throws
                // OverflowException. Either way the conversion happens at the call site, not in
                // this setter.
                set {
                    this[this.tablePeakQualifier.PeakIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short QualifierID {
                get {
                    // QualifierID is read like the other keys. Duplicate key combinations are not
                    // checked in this accessor.
                    return ((short)(this[this.tablePeakQualifier.QualifierIDColumn]));
                }
                // If a relation uses QualifierID as a child column, changing it can make
                // TargetQualifierRowParent return null, because no parent row may carry the new
                // value.
                set {
                    this[this.tablePeakQualifier.QualifierIDColumn] = value;
                }
            }

            /// <summary>
            /// Measurement getters differ from key getters: each one wraps the unbox in try/catch.
            /// A caller therefore sees StrongTypingException, which derives from DataException, and
            /// can catch that single type for every missing measurement.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Area {
                get {
                    try {
                        // Unboxing DBNull to double throws InvalidCastException, which the catch
                        // turns into StrongTypingException. Check IsAreaNull first to read without
                        // an exception. NaN is a stored value, not a missing one, and reads back
                        // normally.
                        return ((double)(this[this.tablePeakQualifier.AreaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message always names DBNull, but any InvalidCastException lands
                        // here, including one from a stored object of another type. The inner
                        // exception keeps the real cause.
                        throw new global::System.Data.StrongTypingException("The value for column \'Area\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                // The previous Area stays available as the Original version until AcceptChanges,
                // so RejectChanges can restore it. An Added row stays Added after this write.
                set {
                    this[this.tablePeakQualifier.AreaColumn] = value;
                }
            }

            /// <summary>
            /// BaselineEnd has the same shape as Area, and only the column and the message text
            /// differ. When adding a similar column, copy both parts and keep the column name in
            /// the message matching the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineEnd {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The message is literal text, so renaming the column does not change what
                        // the exception says.
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineEnd\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineEndColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStandardDeviation {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.BaselineStandardDeviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The two literals joined by + form one constant string, so breaking it
                        // across lines does not change the message text.
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStandardDeviation\' in table \'PeakQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.BaselineStandardDeviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double BaselineStart {
                get {
                    try {
                        // BaselineStart and BaselineEnd are separate values with no ordering
                        // enforced here, so a caller computing a span must check both for DBNull
                        // first.
                        return ((double)(this[this.tablePeakQualifier.BaselineStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BaselineStart\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                // Writing 1.35 here while BaselineEnd holds 1.20 is stored as given. A span
                // computed as end minus start would then come out as -0.15.
                set {
                    this[this.tablePeakQualifier.BaselineStartColumn] = value;
                }
            }

            /// <summary>
            /// Height and Area are separate columns. Writing one neither derives nor clears the
            /// other, so a row can hold a Height of 0 next to a non-null Area.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Height {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.HeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Height\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.HeightColumn] = value;
                }
            }

            /// <summary>
            /// IntegrationEndTime follows the Area pattern: a missing value surfaces as
            /// StrongTypingException, with the original InvalidCastException kept as the inner
            /// exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationEndTime {
                get {
                    try {
                        // Start and end times are independent columns. Nothing here keeps the
                        // start at or below the end, and either can be DBNull while the other is
                        // set.
                        return ((double)(this[this.tablePeakQualifier.IntegrationEndTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationEndTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                // With a start of 2.10 and an end of 2.50 the integration window is 0.40 wide. No
                // width is stored alongside, so whoever moves one bound also recomputes anything
                // derived from both.
                set {
                    this[this.tablePeakQualifier.IntegrationEndTimeColumn] = value;
                }
            }

            /// <summary>
            /// The flags are held as a string and are not parsed here. The getter returns the
            /// stored text unchanged, so the format is set entirely by the code that writes it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationMetricQualityFlags {
                get {
                    try {
                        // A reference cast of DBNull to string fails the same way as unboxing. So
                        // a missing value throws, while an empty string is a real value and reads
                        // back as empty.
                        return ((string)(this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationMetricQualityFlags\' in table \'PeakQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationMetricQualityFlagsColumn] = value;
                }
            }

            /// <summary>
            /// The metric is stored as a string. Comparing two metrics numerically therefore needs
            /// a parse by the caller, because the getter does none.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IntegrationQualityMetric {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.IntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationQualityMetric\' in table \'PeakQualifier\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.IntegrationQualityMetricColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double IntegrationStartTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.IntegrationStartTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IntegrationStartTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                // No check against IntegrationEndTime happens on write, so the order in which
                // start and end are assigned makes no difference to this row.
                set {
                    this[this.tablePeakQualifier.IntegrationStartTimeColumn] = value;
                }
            }

            /// <summary>
            /// This column is separate from the peak row's ManuallyIntegrated column of the same
            /// name. Writing one does not change the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ManuallyIntegrated {
                get {
                    try {
                        // Missing and false are different states. DBNull throws here rather than
                        // reading as false, so callers that need a default must supply it
                        // themselves after a null check.
                        return ((bool)(this[this.tablePeakQualifier.ManuallyIntegratedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ManuallyIntegrated\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                // A bool argument always stores true or false. Only storing DBNull produces the
                // missing state that makes the getter throw.
                set {
                    this[this.tablePeakQualifier.ManuallyIntegratedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQualifierIntegrationQualityMetric {
                get {
                    try {
                        // An empty string here is a stored value. Only DBNull makes the getter
                        // throw.
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The literal split falls in the middle of a word, but the parts join into
                        // one constant, so the message contains the table name whole.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierIntegrationQualityMetric\' in table \'PeakQualifie" +
                                "r\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierIntegrationQualityMetricColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQualifierOutOfLimits {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQualifierOutOfLimits\' in table \'PeakQualifier\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.OutlierQualifierOutOfLimitsColumn] = value;
                }
            }

            /// <summary>
            /// This getter returns whatever ratio was last stored. It performs no division, so the
            /// result can be stale with respect to the current response values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierResponseRatio {
                get {
                    try {
                        // The ratio is a stored column, not computed on read. Writing
                        // QualifierResponse or Area leaves it unchanged, so whoever updates one
                        // must update the other.
                        return ((double)(this[this.tablePeakQualifier.QualifierResponseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponseRatio\' in table \'PeakQualifier\' is DBNull." +
                                "", e);
                    }
                }
                // The setter takes the ratio as given. A caller deriving it, for example 2500 /
                // 10000 = 0.25, does the arithmetic itself, and a zero denominator in double
                // arithmetic gives infinity or NaN rather than an exception.
                set {
                    this[this.tablePeakQualifier.QualifierResponseRatioColumn] = value;
                }
            }

            /// <summary>
            /// QualifierResponse is stored separately from Area and Height, and nothing in this row
            /// chooses between them or copies one into the other.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QualifierResponse {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.QualifierResponseColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'QualifierResponse\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.QualifierResponseColumn] = value;
                }
            }

            /// <summary>
            /// A qualifier row's RetentionTime is its own column, separate from the peak row's
            /// RetentionTime and its IsRetentionTimeNull and SetRetentionTimeNull pair.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RetentionTime {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.RetentionTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RetentionTime\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    // RetentionTime accepts any double, including zero and negative values. No
                    // range is checked on write.
                    this[this.tablePeakQualifier.RetentionTimeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SignalToNoiseRatio {
                get {
                    try {
                        return ((double)(this[this.tablePeakQualifier.SignalToNoiseRatioColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SignalToNoiseRatio\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                // double.PositiveInfinity and NaN are accepted and read back unchanged. Neither is
                // treated as missing; only DBNull is.
                set {
                    this[this.tablePeakQualifier.SignalToNoiseRatioColumn] = value;
                }
            }

            /// <summary>
            /// This string column belongs to the qualifier row. The peak row has its own
            /// UserCustomCalculation column with a separate null state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UserCustomCalculation {
                get {
                    try {
                        return ((string)(this[this.tablePeakQualifier.UserCustomCalculationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UserCustomCalculation\' in table \'PeakQualifier\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePeakQualifier.UserCustomCalculationColumn] = value;
                }
            }

            /// <summary>
            /// Each read looks the relation up by name and searches the parent table. Code that
            /// needs several peak values should keep the returned PeakRow instead of reading this
            /// property repeatedly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakRow PeakRowParent {
                get {
                    // The relation is looked up by name on every access, so the string must match
                    // the relation name in the schema exactly. GetParentRow returns null when no
                    // Peak row matches this row's foreign key values, so callers must handle a
                    // missing parent.
                    return ((PeakRow)(this.GetParentRow(this.Table.ParentRelations["FK_Peak_PeakQualifier"])));
                }
                // Passing a row whose table is not the relation's parent table, or a row from
                // another DataSet, throws. Passing null sets this row's child columns for the
                // relation to DBNull. If those columns include key columns, the key getters then
                // throw InvalidCastException.
                set {
                    // Setting a parent copies that parent's key values into this row's columns for
                    // this relation.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Peak_PeakQualifier"]);
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetQualifierRow TargetQualifierRowParent {
                get {
                    // Same lookup rule as PeakRowParent: the name must match the schema, and the
                    // result is null when no TargetQualifier row matches.
                    return ((TargetQualifierRow)(this.GetParentRow(this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"])));
                }
                // If the two relations share a child column, setting this parent rewrites a value
                // that FK_Peak_PeakQualifier also matches on, so PeakRowParent can change or turn
                // null afterwards.
                set {
                    // Overwrites this row's columns for the TargetQualifier relation with the
                    // given parent's key values.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_TargetQualifier_PeakQualifier"]);
                }
            }

            /// <summary>
            /// The test reads the row's default version: the proposed value while the row is in
            /// edit mode, and the current value otherwise.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaNull() {
                // Returns true only for DBNull. Call it before reading Area, because the getter
                // throws on a missing value.
                return this.IsNull(this.tablePeakQualifier.AreaColumn);
            }

            /// <summary>
            /// If the Area column disallows null, storing DBNull is rejected with
            /// NoNullAllowedException instead of clearing the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaNull() {
                // Convert.DBNull is DBNull.Value. Storing it is how a value is cleared here;
                // assigning any number, including zero or NaN, keeps the column non-null.
                // Afterwards IsAreaNull returns true and the Area getter throws.
                this[this.tablePeakQualifier.AreaColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineEndNull() {
                // IsNull takes the DataColumn object itself, so no name lookup happens on each
                // test.
                return this.IsNull(this.tablePeakQualifier.BaselineEndColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineEndNull() {
                // Clearing raises the same column change events as any other write, so listeners
                // see DBNull as the proposed value.
                this[this.tablePeakQualifier.BaselineEndColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStandardDeviationNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineStandardDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStandardDeviationNull() {
                // Each SetXNull method touches exactly one column. BaselineStandardDeviation can
                // be cleared while BaselineStart and BaselineEnd keep their values.
                this[this.tablePeakQualifier.BaselineStandardDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBaselineStartNull() {
                return this.IsNull(this.tablePeakQualifier.BaselineStartColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBaselineStartNull() {
                // Clearing BaselineStart leaves BaselineEnd set. A span needs both values, so test
                // IsBaselineStartNull and IsBaselineEndNull, since either one returning true makes
                // the span unreadable.
                this[this.tablePeakQualifier.BaselineStartColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHeightNull() {
                return this.IsNull(this.tablePeakQualifier.HeightColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHeightNull() {
                // After this call IsHeightNull returns true, and the next Height read throws
                // StrongTypingException until a new value is written.
                this[this.tablePeakQualifier.HeightColumn] = global::System.Convert.DBNull;
            }
        }

        public partial class PeakRow : global::System.Data.DataRow {

            /// <summary>
            /// The peak row keeps an IsXNull and SetXNull pair for each nullable column. A cleared
            /// column holds DBNull, which is a separate state from zero, false or an empty string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationStartTimeNull() {
                // This clears the peak row's IntegrationStartTime only. The qualifier rows linked
                // to this peak keep their own IntegrationStartTime values.
                this[this.tablePeak.IntegrationStartTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDConcentrationRatioNull() {
                // ISTDConcentrationRatio and ISTDResponseRatio are tested and cleared separately.
                // Clearing the response ratio leaves the concentration ratio readable.
                return this.IsNull(this.tablePeak.ISTDConcentrationRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDConcentrationRatioNull() {
                this[this.tablePeak.ISTDConcentrationRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponseRatioNull() {
                return this.IsNull(this.tablePeak.ISTDResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponseRatioNull() {
                this[this.tablePeak.ISTDResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsManuallyIntegratedNull() {
                // For ManuallyIntegrated, DBNull is a third state alongside true and false. Code
                // that treats unset as false must check here first rather than rely on a default.
                return this.IsNull(this.tablePeak.ManuallyIntegratedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetManuallyIntegratedNull() {
                // After clearing, assigning false moves the column back to a stored value. Cleared
                // and false can be told apart only through IsManuallyIntegratedNull.
                this[this.tablePeak.ManuallyIntegratedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentRecoveryNull() {
                // MatrixSpikePercentRecovery and MatrixSpikePercentDeviation are separate columns,
                // each with its own null state and its own Is/Set pair.
                return this.IsNull(this.tablePeak.MatrixSpikePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentRecoveryNull() {
                this[this.tablePeak.MatrixSpikePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentDeviationNull() {
                return this.IsNull(this.tablePeak.MatrixSpikePercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentDeviationNull() {
                this[this.tablePeak.MatrixSpikePercentDeviationColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Each outlier column is tested on its own. Clearing one leaves the others as they
            /// are, so an all-clear state needs every column reset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierAccuracyNull() {
                return this.IsNull(this.tablePeak.OutlierAccuracyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierAccuracyNull() {
                this[this.tablePeak.OutlierAccuracyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBelowLimitOfDetectionNull() {
                // To learn whether any outlier flag is set, a caller checks each Is...Null method
                // in turn. A false from any one of them means that flag holds a value.
                return this.IsNull(this.tablePeak.OutlierBelowLimitOfDetectionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBelowLimitOfDetectionNull() {
                this[this.tablePeak.OutlierBelowLimitOfDetectionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBelowLimitOfQuantitationNull() {
                return this.IsNull(this.tablePeak.OutlierBelowLimitOfQuantitationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBelowLimitOfQuantitationNull() {
                // Below limit of detection and below limit of quantitation are two columns, so
                // clearing one leaves the other as it is.
                this[this.tablePeak.OutlierBelowLimitOfQuantitationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierBlankConcentrationOutsideLimitNull() {
                return this.IsNull(this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierBlankConcentrationOutsideLimitNull() {
                this[this.tablePeak.OutlierBlankConcentrationOutsideLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierOutOfCalibrationRangeNull() {
                return this.IsNull(this.tablePeak.OutlierOutOfCalibrationRangeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierOutOfCalibrationRangeNull() {
                this[this.tablePeak.OutlierOutOfCalibrationRangeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierIntegrationQualityMetricNull() {
                return this.IsNull(this.tablePeak.OutlierIntegrationQualityMetricColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierIntegrationQualityMetricNull() {
                // This flag is independent of each qualifier row's
                // OutlierQualifierIntegrationQualityMetric column. Clearing it here leaves the
                // qualifiers unchanged.
                this[this.tablePeak.OutlierIntegrationQualityMetricColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierISTDResponseNull() {
                return this.IsNull(this.tablePeak.OutlierISTDResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierISTDResponseNull() {
                this[this.tablePeak.OutlierISTDResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMatrixSpikeOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMatrixSpikeOutOfLimitsNull() {
                this[this.tablePeak.OutlierMatrixSpikeOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMatrixSpikeOutsidePercentDeviationNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMatrixSpikeOutsidePercentDeviationNull() {
                this[this.tablePeak.OutlierMatrixSpikeOutsidePercentDeviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierMatrixSpikePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierMatrixSpikePercentRecoveryNull() {
                // The matrix spike outlier state is spread over OutOfLimits,
                // OutsidePercentDeviation and PercentRecovery. Resetting it means calling each of
                // their SetXNull methods, not just this one.
                this[this.tablePeak.OutlierMatrixSpikePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQCOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierQCOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQCOutOfLimitsNull() {
                // OutlierQCOutOfLimits and OutlierQCOutsideRSD are two flags. Either can be clear
                // while the other is set.
                this[this.tablePeak.OutlierQCOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierQCOutsideRSDNull() {
                return this.IsNull(this.tablePeak.OutlierQCOutsideRSDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierQCOutsideRSDNull() {
                this[this.tablePeak.OutlierQCOutsideRSDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierRelativeRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierRelativeRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierRelativeRetentionTimeNull() {
                this[this.tablePeak.OutlierRelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierRetentionTimeNull() {
                return this.IsNull(this.tablePeak.OutlierRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierRetentionTimeNull() {
                // These outlier flags are separate from the RetentionTime and
                // RelativeRetentionTime values. Clearing a flag leaves the value in place, and
                // clearing a value leaves the flag in place.
                this[this.tablePeak.OutlierRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSampleAmountOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierSampleAmountOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSampleAmountOutOfLimitsNull() {
                this[this.tablePeak.OutlierSampleAmountOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSignalToNoiseRatioBelowLimitNull() {
                return this.IsNull(this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSignalToNoiseRatioBelowLimitNull() {
                this[this.tablePeak.OutlierSignalToNoiseRatioBelowLimitColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSurrogateOutOfLimitsNull() {
                return this.IsNull(this.tablePeak.OutlierSurrogateOutOfLimitsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSurrogateOutOfLimitsNull() {
                this[this.tablePeak.OutlierSurrogateOutOfLimitsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutlierSurrogatePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.OutlierSurrogatePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutlierSurrogatePercentRecoveryNull() {
                // The surrogate outlier flags are separate from SurrogatePercentRecovery itself,
                // which has its own Is/Set pair further down this row.
                this[this.tablePeak.OutlierSurrogatePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQValueComputedNull() {
                // Clearing QValueComputed does not touch QValueSort. Each column is nulled
                // independently.
                return this.IsNull(this.tablePeak.QValueComputedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQValueComputedNull() {
                // Only QValueComputed becomes DBNull here. Code reading QValueSort still sees the
                // old value until SetQValueSortNull is called or a new value is written.
                this[this.tablePeak.QValueComputedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsQValueSortNull() {
                return this.IsNull(this.tablePeak.QValueSortColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetQValueSortNull() {
                this[this.tablePeak.QValueSortColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRelativeRetentionTimeNull() {
                return this.IsNull(this.tablePeak.RelativeRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRelativeRetentionTimeNull() {
                this[this.tablePeak.RelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsResponseRatioNull() {
                return this.IsNull(this.tablePeak.ResponseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetResponseRatioNull() {
                // Clearing ResponseRatio does not clear TargetResponse or the ISTD ratios. Each
                // keeps its value until its own SetXNull method is called.
                this[this.tablePeak.ResponseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeNull() {
                // RetentionTime, RetentionTimeDifference and RelativeRetentionTime each carry
                // their own null state, so one being set says nothing about the others.
                return this.IsNull(this.tablePeak.RetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeNull() {
                this[this.tablePeak.RetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeDifferenceNull() {
                return this.IsNull(this.tablePeak.RetentionTimeDifferenceColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeDifferenceNull() {
                this[this.tablePeak.RetentionTimeDifferenceColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// The key column is cleared separately from RetentionTimeDifference, so clearing one
            /// leaves the other in place.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRetentionTimeDifferenceKeyNull() {
                return this.IsNull(this.tablePeak.RetentionTimeDifferenceKeyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRetentionTimeDifferenceKeyNull() {
                this[this.tablePeak.RetentionTimeDifferenceKeyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedGroupRetentionTimeNull() {
                return this.IsNull(this.tablePeak.SelectedGroupRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedGroupRetentionTimeNull() {
                // SelectedGroupRetentionTime and SelectedTargetRetentionTime are cleared
                // independently of each other and of RetentionTime.
                this[this.tablePeak.SelectedGroupRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedTargetRetentionTimeNull() {
                return this.IsNull(this.tablePeak.SelectedTargetRetentionTimeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedTargetRetentionTimeNull() {
                this[this.tablePeak.SelectedTargetRetentionTimeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSignalToNoiseRatioNull() {
                return this.IsNull(this.tablePeak.SignalToNoiseRatioColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSignalToNoiseRatioNull() {
                this[this.tablePeak.SignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSurrogatePercentRecoveryNull() {
                return this.IsNull(this.tablePeak.SurrogatePercentRecoveryColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSurrogatePercentRecoveryNull() {
                this[this.tablePeak.SurrogatePercentRecoveryColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTargetResponseNull() {
                return this.IsNull(this.tablePeak.TargetResponseColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTargetResponseNull() {
                this[this.tablePeak.TargetResponseColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserCustomCalculationNull() {
                return this.IsNull(this.tablePeak.UserCustomCalculationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserCustomCalculationNull() {
                this[this.tablePeak.UserCustomCalculationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWidthNull() {
                // A width of zero is a stored value, so IsWidthNull returns false for it. Only
                // SetWidthNull makes it report true.
                return this.IsNull(this.tablePeak.WidthColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWidthNull() {
                this[this.tablePeak.WidthColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCPSNull() {
                return this.IsNull(this.tablePeak.CPSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCPSNull() {
                this[this.tablePeak.CPSColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDetectorModeNull() {
                return this.IsNull(this.tablePeak.DetectorModeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDetectorModeNull() {
                this[this.tablePeak.DetectorModeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIDResultNull() {
                return this.IsNull(this.tablePeak.IDResultColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIDResultNull() {
                this[this.tablePeak.IDResultColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMassBiasCorrectedCountOrCPSNull() {
                return this.IsNull(this.tablePeak.MassBiasCorrectedCountOrCPSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMassBiasCorrectedCountOrCPSNull() {
                // CPS, RawCountOrCPS and MassBiasCorrectedCountOrCPS are three separate columns.
                // Clearing the corrected value leaves the raw count and CPS readable.
                this[this.tablePeak.MassBiasCorrectedCountOrCPSColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRawCountOrCPSNull() {
                return this.IsNull(this.tablePeak.RawCountOrCPSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRawCountOrCPSNull() {
                this[this.tablePeak.RawCountOrCPSColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// After SetRejectNull, the column reads as missing, not as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRejectNull() {
                return this.IsNull(this.tablePeak.RejectColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRejectNull() {
                // Once cleared, Reject holds neither true nor false. Code that filters on Reject
                // decides how to treat that state after calling IsRejectNull.
                this[this.tablePeak.RejectColumn] = global::System.Convert.DBNull;
            }

            /// <summary>
            /// Returns the qualifier rows linked to this peak through FK_Peak_PeakQualifier.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PeakQualifierRow[] GetPeakQualifierRows() {
                // Uses the same relation name as PeakQualifierRow.PeakRowParent, so both
                // directions of navigation agree. GetChildRows returns an empty array, not null,
                // when the peak has no qualifier rows.
                return ((PeakQualifierRow[])(this.GetChildRows(this.Table.ChildRelations["FK_Peak_PeakQualifier"])));
            }
        }
    }
}
