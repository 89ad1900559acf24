#pragma warning disable 1591

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TargetCompoundRow : global::System.Data.DataRow {

            /// <summary>
            /// Reads and writes the SQOutlierDoublyChargedIon string column. DebuggerNonUserCode,
            /// present on every member here, makes the debugger treat the accessor as non-user
            /// code, so stepping passes over it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierDoublyChargedIon {
                get {
                    // The try wraps only the read and cast. The indexer returns DBNull.Value for
                    // an empty cell, and casting that object to string throws
                    // InvalidCastException, which the catch below turns into a clearer error.
                    try {
                        return ((string)(this[this.tableTargetCompound.SQOutlierDoublyChargedIonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The caught exception is kept as InnerException. DBNull is the case this
                        // message names, for example a new row whose SQOutlierDoublyChargedIon was
                        // never assigned and whose column has no default value.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierDoublyChargedIon\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning through the indexer checks the value against the column's DataType
                    // and constraints and raises the table's ColumnChanging and ColumnChanged
                    // events. Outside a BeginEdit/EndEdit block, it also marks an Unchanged row as
                    // Modified.
                    this[this.tableTargetCompound.SQOutlierDoublyChargedIonColumn] = value;
                }
            }
            /// <summary>
            /// Same read and write path for SQOutlierHydride: a string from the cell, or a
            /// StrongTypingException when the cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierHydride {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SQOutlierHydrideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierHydride\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SQOutlierHydrideColumn] = value;
                }
            }
            /// <summary>
            /// SQOutlierIsotope follows the same pattern. A caller that must tolerate an empty cell
            /// has to test it with the row's IsNull first, because this getter never returns a
            /// fallback value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierIsotope {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SQOutlierIsotopeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierIsotope\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SQOutlierIsotopeColumn] = value;
                }
            }
            /// <summary>
            /// SQOutlierOxide is a plain string accessor. The getter does no trimming or
            /// conversion, and the setter stores whatever string it is given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierOxide {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SQOutlierOxideColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierOxide\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SQOutlierOxideColumn] = value;
                }
            }
            /// <summary>
            /// SQRawCountOrCPS is a double. The (double) cast unboxes the cell's object, so it
            /// succeeds only for a boxed double, which the column holds when its DataType is
            /// double. A DBNull cell throws instead of reading as 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQRawCountOrCPS {
                get {
                    try {
                        // Example: a cell holding 1520.0 returns 1520.0; the same row after the
                        // cell is cleared to DBNull throws StrongTypingException here.
                        return ((double)(this[this.tableTargetCompound.SQRawCountOrCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQRawCountOrCPS\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SQRawCountOrCPSColumn] = value;
                }
            }
            /// <summary>
            /// SQResult is a double accessor with the same rules. After SQResult = 3.2 the getter
            /// returns 3.2, while on a row whose cell holds DBNull it throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQResult {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SQResultColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQResult\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    // The double argument is boxed on its way into the indexer, so this setter can
                    // never store DBNull. Emptying the cell needs a direct assignment of DBNull to
                    // SQResultColumn.
                    this[this.tableTargetCompound.SQResultColumn] = value;
                }
            }
            
            /// <summary>
            /// SQResultUnit is a string column separate from SQResult. The two are read and written
            /// independently, and nothing in these accessors keeps them consistent.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQResultUnit {
                get {
                    try {
                        return ((string)(this[this.tableTargetCompound.SQResultUnitColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQResultUnit\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SQResultUnitColumn] = value;
                }
            }
            
            /// <summary>
            /// SQStdCPS is a double accessor. Reading a DBNull cell throws, and any double,
            /// including 0 or NaN, is stored as a real value rather than as an empty cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQStdCPS {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SQStdCPSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQStdCPS\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SQStdCPSColumn] = value;
                }
            }
            
            /// <summary>
            /// SQUsedFlag unboxes a bool from the cell. A DBNull cell throws rather than reading as
            /// false, so code that treats a missing flag as unset must check for DBNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SQUsedFlag {
                get {
                    try {
                        // The cast requires the stored object to be a boxed bool; a cell holding
                        // DBNull.Value fails here and is rewrapped below.
                        return ((bool)(this[this.tableTargetCompound.SQUsedFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SQUsedFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SQUsedFlagColumn] = value;
                }
            }
            
            /// <summary>
            /// SpikeConc is a double accessor: it returns the stored number, or throws
            /// StrongTypingException when the cell holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SpikeConc {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.SpikeConcColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SpikeConc\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SpikeConcColumn] = value;
                }
            }
            
            /// <summary>
            /// SumPeaksIntegWindow is a bool accessor. As with SQUsedFlag, reading a DBNull cell
            /// throws, and writing true or false always stores a value, never DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SumPeaksIntegWindow {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.SumPeaksIntegWindowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SumPeaksIntegWindow\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.SumPeaksIntegWindowColumn] = value;
                }
            }
            
            /// <summary>
            /// TargetResponseSD is a double accessor. Reading it on a row where the column was
            /// never filled throws unless the column supplies a default value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double TargetResponseSD {
                get {
                    try {
                        return ((double)(this[this.tableTargetCompound.TargetResponseSDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TargetResponseSD\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TargetResponseSDColumn] = value;
                }
            }
            
            /// <summary>
            /// TuneStep unboxes an int, so the stored object must be a boxed int: a cell holding 3
            /// returns 3, and a DBNull cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int TuneStep {
                get {
                    try {
                        return ((int)(this[this.tableTargetCompound.TuneStepColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TuneStep\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.TuneStepColumn] = value;
                }
            }
            
            /// <summary>
            /// VISFlag is a bool accessor with the same DBNull rule as the other flags above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool VISFlag {
                get {
                    try {
                        return ((bool)(this[this.tableTargetCompound.VISFlagColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTargetCompound.VISFlagColumn] = value;
                }
            }
            
            /// <summary>
            /// Looks up the FK_Batch_TargetCompound relation by name in the table's ParentRelations
            /// on each call. GetParentRow returns the Batch row whose key matches this row's
            /// foreign-key values, or null when those values are DBNull or match no row, and the
            /// cast passes that null through.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BatchRow BatchRowParent {
                get {
                    return ((BatchRow)(this.GetParentRow(this.Table.ParentRelations["FK_Batch_TargetCompound"])));
                }
                set {
                    // SetParentRow copies the given parent's key values into this row's child-key
                    // columns of the relation. The parent passed in must belong to that relation's
                    // parent table.
                    this.SetParentRow(value, this.Table.ParentRelations["FK_Batch_TargetCompound"]);
                }
            }
            
            /// <summary>
            /// The parent reached through TargetCompound_ISTDCompoundID is itself a
            /// TargetCompoundRow, so this links one target compound row to another. As above, the
            /// getter returns null when no row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TargetCompoundRow TargetCompoundRowParent {
                get {
                    return ((TargetCompoundRow)(this.GetParentRow(this.Table.ParentRelations["TargetCompound_ISTDCompoundID"])));
                }
                set {
                    // Setting a parent overwrites this row's child-key columns in the
                    // TargetCompound_ISTDCompoundID relation with that parent's key values,
                    // changing which row the getter returns afterwards.
                    this.SetParentRow(value, this.Table.ParentRelations["TargetCompound_ISTDCompoundID"]);
                }
            }

            /// <summary>
            /// Returns true when the AccuracyLimitMultiplierLOQ cell of the row's current data
            /// holds DBNull. Test this before reading the cell as a typed value, because casting
            /// DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccuracyLimitMultiplierLOQNull() {
                return this.IsNull(this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccuracyLimitMultiplierLOQNull() {
                // Convert.DBNull is the same object as DBNull.Value. Storing it goes through the
                // indexer like any setter, so it raises the column-change events and throws
                // NoNullAllowedException if the column's AllowDBNull is false.
                this[this.tableTargetCompound.AccuracyLimitMultiplierLOQColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests whether AccuracyMaximumPercentDeviation holds DBNull; a 0 stored in the cell
            /// counts as a value and returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAccuracyMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn);
            }
            
            /// <summary>
            /// Clears AccuracyMaximumPercentDeviation to DBNull, the only way to empty it through
            /// this row, since a typed value assignment always stores a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAccuracyMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.AccuracyMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when AreaCorrectionFactor has no value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaCorrectionFactorNull() {
                return this.IsNull(this.tableTargetCompound.AreaCorrectionFactorColumn);
            }
            
            /// <summary>
            /// After this call, IsAreaCorrectionFactorNull returns true until a value is written to
            /// the column again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaCorrectionFactorNull() {
                this[this.tableTargetCompound.AreaCorrectionFactorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests AreaCorrectionMZ for DBNull. It is a separate column from
            /// AreaCorrectionFactor, so either can be empty while the other holds a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAreaCorrectionMZNull() {
                return this.IsNull(this.tableTargetCompound.AreaCorrectionMZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAreaCorrectionMZNull() {
                this[this.tableTargetCompound.AreaCorrectionMZColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when AverageRelativeRetentionTime holds DBNull; IsNull only inspects the cell
            /// and never throws for an empty one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageRelativeRetentionTimeNull() {
                return this.IsNull(this.tableTargetCompound.AverageRelativeRetentionTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageRelativeRetentionTimeNull() {
                this[this.tableTargetCompound.AverageRelativeRetentionTimeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests AverageResponseFactor for DBNull; the paired setter below empties the same
            /// column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.AverageResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAverageResponseFactorNull() {
                this[this.tableTargetCompound.AverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when BlankResponseOffset holds DBNull, which is distinct from an offset of 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBlankResponseOffsetNull() {
                return this.IsNull(this.tableTargetCompound.BlankResponseOffsetColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBlankResponseOffsetNull() {
                this[this.tableTargetCompound.BlankResponseOffsetColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when the CASNumber cell is DBNull. An empty string stored there is still a
            /// value and returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCASNumberNull() {
                return this.IsNull(this.tableTargetCompound.CASNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCASNumberNull() {
                this[this.tableTargetCompound.CASNumberColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CollisionEnergy for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCollisionEnergyNull() {
                return this.IsNull(this.tableTargetCompound.CollisionEnergyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCollisionEnergyNull() {
                this[this.tableTargetCompound.CollisionEnergyColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CompoundName holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompoundNameNull() {
                return this.IsNull(this.tableTargetCompound.CompoundNameColumn);
            }
            
            /// <summary>
            /// Emptying CompoundName throws NoNullAllowedException if the column disallows DBNull,
            /// as with every Set...Null method here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompoundNameNull() {
                this[this.tableTargetCompound.CompoundNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CompoundType for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCompoundTypeNull() {
                return this.IsNull(this.tableTargetCompound.CompoundTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCompoundTypeNull() {
                this[this.tableTargetCompound.CompoundTypeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when ConcentrationUnits is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsConcentrationUnitsNull() {
                return this.IsNull(this.tableTargetCompound.ConcentrationUnitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetConcentrationUnitsNull() {
                this[this.tableTargetCompound.ConcentrationUnitsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CurveFit holds DBNull; the curve-fit columns that follow are each tested
            /// and cleared on their own.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitNull() {
                this[this.tableTargetCompound.CurveFitColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CurveFitFormula; clearing CurveFit does not clear this column, and clearing
            /// this one does not clear CurveFit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitFormulaNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitFormulaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitFormulaNull() {
                this[this.tableTargetCompound.CurveFitFormulaColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CurveFitLimitHigh is DBNull. An empty high limit leaves CurveFitLimitLow
            /// unaffected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitLimitHighNull() {
                this[this.tableTargetCompound.CurveFitLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CurveFitLimitLow is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitLimitLowNull() {
                this[this.tableTargetCompound.CurveFitLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CurveFitMinimumR2 for DBNull; it is a separate column from CurveFitR2 below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitMinimumR2Null() {
                return this.IsNull(this.tableTargetCompound.CurveFitMinimumR2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitMinimumR2Null() {
                this[this.tableTargetCompound.CurveFitMinimumR2Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CurveFitOrigin holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitOriginNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitOriginColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitOriginNull() {
                this[this.tableTargetCompound.CurveFitOriginColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CurveFitR2 is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitR2Null() {
                return this.IsNull(this.tableTargetCompound.CurveFitR2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitR2Null() {
                this[this.tableTargetCompound.CurveFitR2Column] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests CurveFitStatus for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitStatusNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitStatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitStatusNull() {
                this[this.tableTargetCompound.CurveFitStatusColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when CurveFitWeight holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurveFitWeightNull() {
                return this.IsNull(this.tableTargetCompound.CurveFitWeightColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurveFitWeightNull() {
                this[this.tableTargetCompound.CurveFitWeightColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when DilutionHighestConcentration is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDilutionHighestConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.DilutionHighestConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDilutionHighestConcentrationNull() {
                this[this.tableTargetCompound.DilutionHighestConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests DilutionPattern for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDilutionPatternNull() {
                return this.IsNull(this.tableTargetCompound.DilutionPatternColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDilutionPatternNull() {
                this[this.tableTargetCompound.DilutionPatternColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when ExpectedConcentration holds DBNull, as opposed to a stored concentration
            /// of 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpectedConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.ExpectedConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpectedConcentrationNull() {
                this[this.tableTargetCompound.ExpectedConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when FragmentorVoltage is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFragmentorVoltageNull() {
                return this.IsNull(this.tableTargetCompound.FragmentorVoltageColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFragmentorVoltageNull() {
                this[this.tableTargetCompound.FragmentorVoltageColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests GraphicPeakChromatogram; this group of Graphic... columns is checked and
            /// cleared one column at a time.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakChromatogramNull() {
                return this.IsNull(this.tableTargetCompound.GraphicPeakChromatogramColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakChromatogramNull() {
                this[this.tableTargetCompound.GraphicPeakChromatogramColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when GraphicPeakQualifiers holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakQualifiersNull() {
                return this.IsNull(this.tableTargetCompound.GraphicPeakQualifiersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakQualifiersNull() {
                this[this.tableTargetCompound.GraphicPeakQualifiersColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when GraphicPeakSpectrum is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicPeakSpectrumNull() {
                return this.IsNull(this.tableTargetCompound.GraphicPeakSpectrumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicPeakSpectrumNull() {
                this[this.tableTargetCompound.GraphicPeakSpectrumColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests GraphicTargetCompoundCalibration for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGraphicTargetCompoundCalibrationNull() {
                return this.IsNull(this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGraphicTargetCompoundCalibrationNull() {
                this[this.tableTargetCompound.GraphicTargetCompoundCalibrationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when IntegrationParameters holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegrationParametersNull() {
                return this.IsNull(this.tableTargetCompound.IntegrationParametersColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegrationParametersNull() {
                this[this.tableTargetCompound.IntegrationParametersColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests Integrator for DBNull; it is independent of IntegrationParameters above.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIntegratorNull() {
                return this.IsNull(this.tableTargetCompound.IntegratorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIntegratorNull() {
                this[this.tableTargetCompound.IntegratorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when IonPolarity is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIonPolarityNull() {
                return this.IsNull(this.tableTargetCompound.IonPolarityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIonPolarityNull() {
                this[this.tableTargetCompound.IonPolarityColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when IonSource holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIonSourceNull() {
                return this.IsNull(this.tableTargetCompound.IonSourceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIonSourceNull() {
                this[this.tableTargetCompound.IonSourceColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// If ISTDCompoundID is the child key of the TargetCompound_ISTDCompoundID relation, a
            /// true result here means TargetCompoundRowParent returns null for this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDCompoundIDNull() {
                return this.IsNull(this.tableTargetCompound.ISTDCompoundIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDCompoundIDNull() {
                // Under that same condition, clearing ISTDCompoundID detaches this row from its
                // parent TargetCompoundRow without touching the parent row itself.
                this[this.tableTargetCompound.ISTDCompoundIDColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when ISTDConcentration holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.ISTDConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDConcentrationNull() {
                this[this.tableTargetCompound.ISTDConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests ISTDFlag for DBNull, a state separate from both true and false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDFlagNull() {
                return this.IsNull(this.tableTargetCompound.ISTDFlagColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDFlagNull() {
                this[this.tableTargetCompound.ISTDFlagColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when ISTDResponseLimitHigh is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponseLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.ISTDResponseLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponseLimitHighNull() {
                this[this.tableTargetCompound.ISTDResponseLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when ISTDResponseLimitLow is DBNull; the low and high limits are cleared
            /// independently.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsISTDResponseLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.ISTDResponseLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetISTDResponseLimitLowNull() {
                this[this.tableTargetCompound.ISTDResponseLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests LeftRetentionTimeDelta for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLeftRetentionTimeDeltaNull() {
                return this.IsNull(this.tableTargetCompound.LeftRetentionTimeDeltaColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLeftRetentionTimeDeltaNull() {
                this[this.tableTargetCompound.LeftRetentionTimeDeltaColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when LimitOfDetection holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLimitOfDetectionNull() {
                return this.IsNull(this.tableTargetCompound.LimitOfDetectionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLimitOfDetectionNull() {
                this[this.tableTargetCompound.LimitOfDetectionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when LimitOfQuantitation is DBNull; it is a separate column from
            /// LimitOfDetection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLimitOfQuantitationNull() {
                return this.IsNull(this.tableTargetCompound.LimitOfQuantitationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLimitOfQuantitationNull() {
                this[this.tableTargetCompound.LimitOfQuantitationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests MatrixAConcentrationLimitHigh. The four Matrix A and Matrix B limit columns
            /// that follow each have their own test and clear.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixAConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.MatrixAConcentrationLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixAConcentrationLimitHighNull() {
                this[this.tableTargetCompound.MatrixAConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MatrixAConcentrationLimitLow is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixAConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.MatrixAConcentrationLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixAConcentrationLimitLowNull() {
                this[this.tableTargetCompound.MatrixAConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MatrixBConcentrationLimitHigh holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixBConcentrationLimitHighNull() {
                return this.IsNull(this.tableTargetCompound.MatrixBConcentrationLimitHighColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixBConcentrationLimitHighNull() {
                this[this.tableTargetCompound.MatrixBConcentrationLimitHighColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests MatrixBConcentrationLimitLow for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixBConcentrationLimitLowNull() {
                return this.IsNull(this.tableTargetCompound.MatrixBConcentrationLimitLowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixBConcentrationLimitLowNull() {
                this[this.tableTargetCompound.MatrixBConcentrationLimitLowColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MatrixSpikeConcentration is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikeConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikeConcentrationNull() {
                this[this.tableTargetCompound.MatrixSpikeConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MatrixSpikePercentRecoveryMaximum holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentRecoveryMaximumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentRecoveryMaximumNull() {
                this[this.tableTargetCompound.MatrixSpikePercentRecoveryMaximumColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests MatrixSpikePercentRecoveryMinimum; clearing the maximum above leaves this
            /// column as it is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikePercentRecoveryMinimumNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikePercentRecoveryMinimumNull() {
                this[this.tableTargetCompound.MatrixSpikePercentRecoveryMinimumColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MatrixSpikeMaximumPercentDeviation is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMatrixSpikeMaximumPercentDeviationNull() {
                return this.IsNull(this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMatrixSpikeMaximumPercentDeviationNull() {
                this[this.tableTargetCompound.MatrixSpikeMaximumPercentDeviationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MaximumBlankConcentration holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumBlankConcentrationNull() {
                return this.IsNull(this.tableTargetCompound.MaximumBlankConcentrationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumBlankConcentrationNull() {
                this[this.tableTargetCompound.MaximumBlankConcentrationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests MaximumNumberOfHits for DBNull; a stored count of 0 is a value and returns
            /// false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumNumberOfHitsNull() {
                return this.IsNull(this.tableTargetCompound.MaximumNumberOfHitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumNumberOfHitsNull() {
                this[this.tableTargetCompound.MaximumNumberOfHitsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MaximumPercentResidual is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumPercentResidualNull() {
                return this.IsNull(this.tableTargetCompound.MaximumPercentResidualColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumPercentResidualNull() {
                this[this.tableTargetCompound.MaximumPercentResidualColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MinimumAverageResponseFactor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumAverageResponseFactorNull() {
                return this.IsNull(this.tableTargetCompound.MinimumAverageResponseFactorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumAverageResponseFactorNull() {
                this[this.tableTargetCompound.MinimumAverageResponseFactorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests MinimumSignalToNoiseRatio for DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumSignalToNoiseRatioNull() {
                return this.IsNull(this.tableTargetCompound.MinimumSignalToNoiseRatioColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumSignalToNoiseRatioNull() {
                this[this.tableTargetCompound.MinimumSignalToNoiseRatioColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when Multiplier is DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMultiplierNull() {
                return this.IsNull(this.tableTargetCompound.MultiplierColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMultiplierNull() {
                this[this.tableTargetCompound.MultiplierColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MZ holds DBNull. It is a separate column from the two extraction-window
            /// columns below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZNull() {
                return this.IsNull(this.tableTargetCompound.MZColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZNull() {
                this[this.tableTargetCompound.MZColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests MZExtractionWindowFilterLeft for DBNull; the left and right window values are
            /// stored and cleared independently.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterLeftNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowFilterLeftColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMZExtractionWindowFilterLeftNull() {
                // Clears only the left window column; MZExtractionWindowFilterRight keeps whatever
                // value it holds.
                this[this.tableTargetCompound.MZExtractionWindowFilterLeftColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// True when MZExtractionWindowFilterRight holds DBNull, so either side of the window
            /// can be empty while the other has a value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMZExtractionWindowFilterRightNull() {
                return this.IsNull(this.tableTargetCompound.MZExtractionWindowFilterRightColumn);
            }
        }
    }
}

#pragma warning restore 1591
