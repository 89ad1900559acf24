/*
 * Gives typed get and set access to one block of columns of a TargetCompound row in the strongly
 * typed quantitation data set, mapping each column to a double, string, bool or int property. Each
 * getter fetches the boxed value through the DataRow indexer, using a column object held by the
 * owning table, then casts it to the property type. A failed cast, which is what an empty (DBNull)
 * column produces, is rethrown as StrongTypingException naming the column and table. Each setter
 * writes through the same indexer, so the row's change tracking, events and column checks govern
 * the write. The properties share only the row's stored values and its table reference, and no
 * call order is needed beyond filling a column before reading it.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuantitationDataSet : global::System.Data.DataSet 
    {

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TargetCompoundRow : global::System.Data.DataRow 
        {
            /// <summary>
            ///Gets or sets the MaximumQCLevel2 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumQCLevel2
            {
                // Reads go through the DataRow indexer with the column object taken from the
                // owning table, so no lookup by name happens on each access. While an edit is open
                // on the row, the indexer yields the proposed value; otherwise it yields the
                // current one.
                get
                {
                    try
                    {
                        // The cast is an unboxing conversion, so it succeeds only when the stored
                        // object is a boxed double: a stored 7.5 comes back as 7.5, while
                        // DBNull.Value, or even a boxed int 7, raises InvalidCastException.
                        return ((double)(this[this.tableTargetCompound.MaximumQCLevel2Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The cast failure is rethrown as StrongTypingException, a DataException,
                        // with the column and table named in the message and the original
                        // exception kept as the inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumQCLevel2\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // Writing boxes the double and stores it through the same indexer. This raises
                    // the table's ColumnChanging and ColumnChanged events and, for an unchanged
                    // row outside an edit, moves its RowState to Modified.
                    this[this.tableTargetCompound.MaximumQCLevel2Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MaximumQCLevel3 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MaximumQCLevel3
            {
                get
                {
                    // Only InvalidCastException is handled here; anything else the indexer throws,
                    // such as DeletedRowInaccessibleException for a deleted row, reaches the
                    // caller unchanged.
                    try
                    {
                        return ((double)(this[this.tableTargetCompound.MaximumQCLevel3Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // A caller that may meet an empty column can avoid this exception by
                        // testing DataRow.IsNull with the same column before reading.
                        throw new global::System.Data.StrongTypingException("The value for column \'MaximumQCLevel3\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // The setter accepts any double and adds no range check of its own; NaN or a
                    // negative value goes straight to the indexer, and only rules set on the
                    // column itself can refuse it.
                    this[this.tableTargetCompound.MaximumQCLevel3Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MethodRetentionTime value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MethodRetentionTime
            {
                get
                {
                    // The try covers just the indexer read and the cast, so the catch below can
                    // only see failures from those two steps.
                    try
                    {
                        // A round trip is exact when the column stores doubles: after the setter
                        // below writes 3.25, this line unboxes the same 3.25.
                        return ((double)(this[this.tableTargetCompound.MethodRetentionTimeColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The message says DBNull whatever made the cast fail; the inner exception
                        // holds the actual cast error.
                        throw new global::System.Data.StrongTypingException("The value for column \'MethodRetentionTime\' in table \'TargetCompound\' is DBNu" +
                                "ll.", e);
                    }
                }
                set
                {
                    // Because this property takes a plain double, it cannot put the column back to
                    // DBNull; that needs a write of DBNull.Value through the row indexer.
                    this[this.tableTargetCompound.MethodRetentionTimeColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MinimumCalStabilityCheck value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumCalStabilityCheck
            {
                // Each getter here follows one shape: an indexer read, a cast to the property type
                // inside a try, and a catch that converts only cast failures.
                get
                {
                    try
                    {
                        // No numeric conversion is tried before the unboxing, so a stored decimal
                        // 0.8m would fail this cast just as DBNull does.
                        return ((double)(this[this.tableTargetCompound.MinimumCalStabilityCheckColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumCalStabilityCheck\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set
                {
                    // If the column is read-only, the indexer throws ReadOnlyException here, and
                    // on a deleted row it throws DeletedRowInaccessibleException; this setter
                    // passes both through.
                    this[this.tableTargetCompound.MinimumCalStabilityCheckColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MinimumConcentrationToReport value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MinimumConcentrationToReport
            {
                // The getter keeps no cache; each access reads the row again, so a write made
                // through the same column elsewhere is seen at once.
                get
                {
                    try
                    {
                        // This property is typed string, so the cast is a reference conversion: a
                        // stored string is returned as is, while DBNull.Value, not being a string,
                        // fails the cast.
                        return ((string)(this[this.tableTargetCompound.MinimumConcentrationToReportColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Cast failures become the same exception type as in the numeric
                        // properties, so a caller handles one exception type whatever the column
                        // type.
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumConcentrationToReport\' in table \'TargetCompound" +
                                "\' is DBNull.", e);
                    }
                }
                set
                {
                    // The string is stored through the indexer with the same change events and
                    // row-state update as the other setters.
                    this[this.tableTargetCompound.MinimumConcentrationToReportColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MinimumCurveFitR value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumCurveFitR
            {
                get
                {
                    try
                    {
                        // A value written as 0.995 by the setter below reads back here as 0.995; a
                        // column that was never filled holds DBNull.Value and ends in the catch.
                        return ((double)(this[this.tableTargetCompound.MinimumCurveFitRColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Chaining the cast error as the inner exception keeps its stack trace for
                        // diagnosis.
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumCurveFitR\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    // Inside a BeginEdit block this write lands in the proposed version and
                    // becomes current only at EndEdit; outside one it applies at once.
                    this[this.tableTargetCompound.MinimumCurveFitRColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MinimumISTDRecoveryPercent value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumISTDRecoveryPercent
            {
                get
                {
                    try
                    {
                        // The code neither scales nor bounds the stored number: 85.0 is returned
                        // as 85.0 and 0.85 as 0.85, whatever scale the writer used.
                        return ((double)(this[this.tableTargetCompound.MinimumISTDRecoveryPercentColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reached when the column is empty or holds an object that is not a boxed
                        // double.
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumISTDRecoveryPercent\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set
                {
                    // Any double written here, 0 included, is stored without change by this
                    // setter.
                    this[this.tableTargetCompound.MinimumISTDRecoveryPercentColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MinimumQCLevel1 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumQCLevel1
            {
                get
                {
                    // A debugger using Just My Code steps over this getter, because the property
                    // carries DebuggerNonUserCodeAttribute.
                    try
                    {
                        // Reads the row's default version: the proposed value during an open edit,
                        // otherwise the current value.
                        return ((double)(this[this.tableTargetCompound.MinimumQCLevel1Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // A row added with this column left unset, and with no default value on
                        // the column, makes every read throw here until a value is written.
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumQCLevel1\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // Writing here also raises RowChanging and RowChanged unless an edit is open,
                    // in which case those wait for EndEdit.
                    this[this.tableTargetCompound.MinimumQCLevel1Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MinimumQCLevel2 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumQCLevel2
            {
                get
                {
                    try
                    {
                        // Unboxing demands the exact type, so a stored 2.0 works but a boxed float
                        // 2.0f throws InvalidCastException.
                        return ((double)(this[this.tableTargetCompound.MinimumQCLevel2Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The new exception replaces the cast error for the caller but keeps it
                        // reachable through InnerException.
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumQCLevel2\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // A handler on ColumnChanging can inspect or reject this value before it is
                    // stored, since the indexer raises that event first.
                    this[this.tableTargetCompound.MinimumQCLevel2Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the MinimumQCLevel3 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double MinimumQCLevel3
            {
                get
                {
                    try
                    {
                        // Returns the boxed double unboxed; there is no fallback default, so an
                        // empty column never yields 0 here but throws.
                        return ((double)(this[this.tableTargetCompound.MinimumQCLevel3Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The column name is fixed text in the message, so it stays correct only
                        // while it matches the column this getter reads.
                        throw new global::System.Data.StrongTypingException("The value for column \'MinimumQCLevel3\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // The value is boxed and passed to the indexer; the setter returns nothing, so
                    // a rejected write is reported only by an exception.
                    this[this.tableTargetCompound.MinimumQCLevel3Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OriginalCalibConcs value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OriginalCalibConcs
            {
                get
                {
                    // Guards the cast so that an empty string column does not escape as a bare
                    // InvalidCastException.
                    try
                    {
                        // Returns the stored string reference; when the column holds DBNull.Value
                        // the cast fails and control moves to the catch.
                        return ((string)(this[this.tableTargetCompound.OriginalCalibConcsColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Converts the cast failure into StrongTypingException with this column
                        // named in the message.
                        throw new global::System.Data.StrongTypingException("The value for column \'OriginalCalibConcs\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set
                {
                    // Stores whatever string the caller passes; this setter does not parse or
                    // check its content.
                    this[this.tableTargetCompound.OriginalCalibConcsColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierBlankConcCheck value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierBlankConcCheck
            {
                get
                {
                    try
                    {
                        // The stored object must be a string; a boxed number in this column would
                        // fail the cast exactly like DBNull.
                        return ((string)(this[this.tableTargetCompound.OutlierBlankConcCheckColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The inner exception is the original InvalidCastException.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierBlankConcCheck\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set
                {
                    // Marks the row modified when it was unchanged and no edit is open.
                    this[this.tableTargetCompound.OutlierBlankConcCheckColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierCalStabilityCheck value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierCalStabilityCheck
            {
                get
                {
                    // The catch below covers this single read and cast only.
                    try
                    {
                        // Returns the current or proposed string for this column, depending on
                        // whether an edit is open.
                        return ((string)(this[this.tableTargetCompound.OutlierCalStabilityCheckColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Turns an empty column into StrongTypingException naming this column.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierCalStabilityCheck\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set
                {
                    // Stored through the indexer, which raises the column change events for this
                    // column.
                    this[this.tableTargetCompound.OutlierCalStabilityCheckColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierISTDRecoveryPercent value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierISTDRecoveryPercent
            {
                get
                {
                    try
                    {
                        // Any non-string object, DBNull.Value included, fails this reference cast.
                        return ((string)(this[this.tableTargetCompound.OutlierISTDRecoveryPercentColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Keeps the cast error as the inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierISTDRecoveryPercent\' in table \'TargetCompound\' " +
                                "is DBNull.", e);
                    }
                }
                set
                {
                    // The string goes into the row with no parsing, so any numeric meaning must be
                    // parsed by whoever reads it later.
                    this[this.tableTargetCompound.OutlierISTDRecoveryPercentColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierMaximumCountRSD value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMaximumCountRSD
            {
                get
                {
                    try
                    {
                        // Returns the stored string unchanged, so any text written through the
                        // setter comes back identical.
                        return ((string)(this[this.tableTargetCompound.OutlierMaximumCountRSDColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reports an empty column as StrongTypingException rather than
                        // InvalidCastException.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMaximumCountRSD\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set
                {
                    // Writes through the indexer; a deleted row makes this throw
                    // DeletedRowInaccessibleException.
                    this[this.tableTargetCompound.OutlierMaximumCountRSDColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierMinimumCurveFitR value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierMinimumCurveFitR
            {
                get
                {
                    try
                    {
                        // Reads with the column object, so renaming the column in the table schema
                        // does not break this lookup, though the message text below would still
                        // show the old name.
                        return ((string)(this[this.tableTargetCompound.OutlierMinimumCurveFitRColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Message and inner exception follow the same pattern as every other
                        // getter here.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierMinimumCurveFitR\' in table \'TargetCompound\' i" +
                                "s DBNull.", e);
                    }
                }
                set
                {
                    // A read-only column makes this write throw ReadOnlyException.
                    this[this.tableTargetCompound.OutlierMinimumCurveFitRColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierQCLevel1 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQCLevel1
            {
                get
                {
                    try
                    {
                        // Fails on DBNull.Value, since it is not a string.
                        return ((string)(this[this.tableTargetCompound.OutlierQCLevel1Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Rethrows as StrongTypingException with the cast error inside.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCLevel1\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    // Raises ColumnChanging and ColumnChanged before and after storing the string.
                    this[this.tableTargetCompound.OutlierQCLevel1Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierQCLevel2 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQCLevel2
            {
                get
                {
                    try
                    {
                        // The three level properties read three separate columns, so filling level
                        // 2 does not fill levels 1 or 3.
                        return ((string)(this[this.tableTargetCompound.OutlierQCLevel2Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Signals that this column holds no string yet.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCLevel2\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    // Stores the string for level 2 only.
                    this[this.tableTargetCompound.OutlierQCLevel2Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the OutlierQCLevel3 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OutlierQCLevel3
            {
                get
                {
                    try
                    {
                        // Returns the stored text, or throws through the catch when the column is
                        // empty.
                        return ((string)(this[this.tableTargetCompound.OutlierQCLevel3Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Keeps the original exception as inner.
                        throw new global::System.Data.StrongTypingException("The value for column \'OutlierQCLevel3\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    // Updates only this column; the other level columns stay as they were.
                    this[this.tableTargetCompound.OutlierQCLevel3Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QC1StabilityPercent value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QC1StabilityPercent
            {
                get
                {
                    // Each access unboxes anew; no value is held between calls.
                    try
                    {
                        // A stored 98.5 returns 98.5; the value is not checked against any range.
                        return ((double)(this[this.tableTargetCompound.QC1StabilityPercentColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Rethrows the cast failure with this column named.
                        throw new global::System.Data.StrongTypingException("The value for column \'QC1StabilityPercent\' in table \'TargetCompound\' is DB" +
                                "Null.", e);
                    }
                }
                set
                {
                    // Boxes the double and stores it; values above 100 or below 0 are not refused
                    // by this setter.
                    this[this.tableTargetCompound.QC1StabilityPercentColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QC2StabilityPercent value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QC2StabilityPercent
            {
                get
                {
                    try
                    {
                        // Reads its own column, separate from the QC1 and QC3 percentages.
                        return ((double)(this[this.tableTargetCompound.QC2StabilityPercentColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reports an empty column through StrongTypingException.
                        throw new global::System.Data.StrongTypingException("The value for column \'QC2StabilityPercent\' in table \'TargetCompound\' is DB" +
                                "Null.", e);
                    }
                }
                set
                {
                    // Writes the double through the indexer with the usual change events.
                    this[this.tableTargetCompound.QC2StabilityPercentColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QC3StabilityPercent value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QC3StabilityPercent
            {
                get
                {
                    try
                    {
                        // Unboxes a double; a boxed int 100 would fail here even though the number
                        // is whole.
                        return ((double)(this[this.tableTargetCompound.QC3StabilityPercentColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Inner exception keeps the failing cast.
                        throw new global::System.Data.StrongTypingException("The value for column \'QC3StabilityPercent\' in table \'TargetCompound\' is DB" +
                                "Null.", e);
                    }
                }
                set
                {
                    // Stores the double for the third level without checks.
                    this[this.tableTargetCompound.QC3StabilityPercentColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCCheckedFlag value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QCCheckedFlag
            {
                get
                {
                    try
                    {
                        // Unboxes to bool, so a stored true or false returns directly; a boxed int
                        // 1, or the string "true", fails the cast as DBNull does.
                        return ((bool)(this[this.tableTargetCompound.QCCheckedFlagColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // An empty flag column therefore cannot be read as false; it throws
                        // instead.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCCheckedFlag\' in table \'TargetCompound\' is DBNull." +
                                "", e);
                    }
                }
                set
                {
                    // Stores the boxed bool; there is no third state through this property, so
                    // only a raw indexer write can return the column to DBNull.
                    this[this.tableTargetCompound.QCCheckedFlagColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCFailedFlag value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QCFailedFlag
            {
                get
                {
                    try
                    {
                        // Same exact-type rule as the other flag: only a boxed bool unboxes.
                        return ((bool)(this[this.tableTargetCompound.QCFailedFlagColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The whole message sits in one literal here, but the wording matches the
                        // other getters.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFailedFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Writing false is a real stored value, distinct from the empty state that
                    // makes the getter throw.
                    this[this.tableTargetCompound.QCFailedFlagColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCFilterCriteriaErrorFlag value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCFilterCriteriaErrorFlag
            {
                get
                {
                    try
                    {
                        // Although the name ends in Flag, the column is read as a string, not a
                        // bool; a boxed bool stored here would fail the cast.
                        return ((string)(this[this.tableTargetCompound.QCFilterCriteriaErrorFlagColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Raised when the column is empty or holds a non-string object.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaErrorFlag\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set
                {
                    // Stores the string through the indexer.
                    this[this.tableTargetCompound.QCFilterCriteriaErrorFlagColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCFilterCriteriaLowerExpectedValue value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaLowerExpectedValue
            {
                get
                {
                    try
                    {
                        // Unboxes the double held for this column; DBNull.Value ends in the catch.
                        return ((double)(this[this.tableTargetCompound.QCFilterCriteriaLowerExpectedValueColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The inner exception records which cast failed.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaLowerExpectedValue\' in table \'TargetCo" +
                                "mpound\' is DBNull.", e);
                    }
                }
                set
                {
                    // The setter does not compare this value with the upper expected value; a
                    // lower value greater than the upper one is stored as given.
                    this[this.tableTargetCompound.QCFilterCriteriaLowerExpectedValueColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCFilterCriteriaUpperExpectedValue value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaUpperExpectedValue
            {
                get
                {
                    try
                    {
                        // Reads its own column, independent of the lower expected value.
                        return ((double)(this[this.tableTargetCompound.QCFilterCriteriaUpperExpectedValueColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Converts the cast failure for this column.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaUpperExpectedValue\' in table \'TargetCo" +
                                "mpound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stored as given, with no ordering check against the lower value.
                    this[this.tableTargetCompound.QCFilterCriteriaUpperExpectedValueColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCFilterCriteriaLowerLimit value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaLowerLimit
            {
                get
                {
                    try
                    {
                        // Returns the boxed double for the lower limit column.
                        return ((double)(this[this.tableTargetCompound.QCFilterCriteriaLowerLimitColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reports an empty column as StrongTypingException.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaLowerLimit\' in table \'TargetCompound\' i" +
                                "s DBNull.", e);
                    }
                }
                set
                {
                    // No comparison with the measured value or upper limit happens on write; the
                    // limits and the measured value are simply stored.
                    this[this.tableTargetCompound.QCFilterCriteriaLowerLimitColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCFilterCriteriaMeasuredValue value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaMeasuredValue
            {
                get
                {
                    try
                    {
                        // Returns the stored measurement; a filled 12.4 reads back as 12.4.
                        return ((double)(this[this.tableTargetCompound.QCFilterCriteriaMeasuredValueColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Keeps the cast error as inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaMeasuredValue\' in table \'TargetCompound" +
                                "\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stores the double without range checks.
                    this[this.tableTargetCompound.QCFilterCriteriaMeasuredValueColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCFilterCriteriaUpperLimit value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCFilterCriteriaUpperLimit
            {
                get
                {
                    try
                    {
                        // Unboxes the upper limit; a boxed int would fail the cast.
                        return ((double)(this[this.tableTargetCompound.QCFilterCriteriaUpperLimitColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Names this column in the rethrown exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCFilterCriteriaUpperLimit\' in table \'TargetCompound\'" +
                                " is DBNull.", e);
                    }
                }
                set
                {
                    // Writes the limit through the indexer, raising the column change events.
                    this[this.tableTargetCompound.QCFilterCriteriaUpperLimitColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaErrorFlag value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCMainCriteriaErrorFlag
            {
                get
                {
                    try
                    {
                        // Read as a string, like the filter criteria error flag, not as a bool.
                        return ((string)(this[this.tableTargetCompound.QCMainCriteriaErrorFlagColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // An empty column lands here.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaErrorFlag\' in table \'TargetCompound\' is" +
                                " DBNull.", e);
                    }
                }
                set
                {
                    // Stores the string unchanged.
                    this[this.tableTargetCompound.QCMainCriteriaErrorFlagColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaLowerExpectedValue value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaLowerExpectedValue
            {
                get
                {
                    try
                    {
                        // Unboxes the double for this column; an empty column throws.
                        return ((double)(this[this.tableTargetCompound.QCMainCriteriaLowerExpectedValueColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Inner exception is the cast failure.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaLowerExpectedValue\' in table \'TargetComp" +
                                "ound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stored with no check against the upper expected value.
                    this[this.tableTargetCompound.QCMainCriteriaLowerExpectedValueColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaUpperExpectedValue value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaUpperExpectedValue
            {
                get
                {
                    try
                    {
                        // Reads the upper expected value from its own column.
                        return ((double)(this[this.tableTargetCompound.QCMainCriteriaUpperExpectedValueColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Rethrows with this column's name.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaUpperExpectedValue\' in table \'TargetComp" +
                                "ound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stored as given.
                    this[this.tableTargetCompound.QCMainCriteriaUpperExpectedValueColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaLowerError1Limit value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaLowerError1Limit
            {
                get
                {
                    try
                    {
                        // The two lower limits are separate columns; this one reads only limit 1.
                        return ((double)(this[this.tableTargetCompound.QCMainCriteriaLowerError1LimitColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reports an empty column.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaLowerError1Limit\' in table \'TargetCompo" +
                                "und\' is DBNull.", e);
                    }
                }
                set
                {
                    // The setter does not order limit 1 against limit 2; each is stored as given.
                    this[this.tableTargetCompound.QCMainCriteriaLowerError1LimitColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaLowerError2Limit value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaLowerError2Limit
            {
                get
                {
                    try
                    {
                        // Reads lower limit 2, independent of limit 1.
                        return ((double)(this[this.tableTargetCompound.QCMainCriteriaLowerError2LimitColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Keeps the cast error inside.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaLowerError2Limit\' in table \'TargetCompo" +
                                "und\' is DBNull.", e);
                    }
                }
                set
                {
                    // Boxed and stored with no check against the other limits.
                    this[this.tableTargetCompound.QCMainCriteriaLowerError2LimitColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaMeasuredValue value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaMeasuredValue
            {
                get
                {
                    try
                    {
                        // Returns the measured value for the main criteria, separate from the
                        // filter criteria measured value.
                        return ((double)(this[this.tableTargetCompound.QCMainCriteriaMeasuredValueColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Thrown when the column holds DBNull.Value or a non-double.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaMeasuredValue\' in table \'TargetCompound" +
                                "\' is DBNull.", e);
                    }
                }
                set
                {
                    // Writes the measurement through the indexer.
                    this[this.tableTargetCompound.QCMainCriteriaMeasuredValueColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaUpperError1Limit value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaUpperError1Limit
            {
                get
                {
                    try
                    {
                        // Unboxes upper limit 1; a stored 120.0 returns 120.0.
                        return ((double)(this[this.tableTargetCompound.QCMainCriteriaUpperError1LimitColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Names this column in the exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaUpperError1Limit\' in table \'TargetCompo" +
                                "und\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stored without comparing it with the lower limits or limit 2.
                    this[this.tableTargetCompound.QCMainCriteriaUpperError1LimitColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCMainCriteriaUpperError2Limit value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double QCMainCriteriaUpperError2Limit
            {
                get
                {
                    try
                    {
                        // Reads upper limit 2 from its own column.
                        return ((double)(this[this.tableTargetCompound.QCMainCriteriaUpperError2LimitColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Inner exception preserved.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCMainCriteriaUpperError2Limit\' in table \'TargetCompo" +
                                "und\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stored as given, with the usual change events.
                    this[this.tableTargetCompound.QCMainCriteriaUpperError2LimitColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCReportFlag value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool QCReportFlag
            {
                get
                {
                    try
                    {
                        // Needs a boxed bool; any other object fails the unboxing.
                        return ((bool)(this[this.tableTargetCompound.QCReportFlagColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // An unset report flag throws rather than reading as false.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCReportFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stores the bool; use the indexer with DBNull.Value to empty the column
                    // again.
                    this[this.tableTargetCompound.QCReportFlagColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the QCTotalErrorFlag value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string QCTotalErrorFlag
            {
                get
                {
                    try
                    {
                        // Read as a string column, like the other error flags.
                        return ((string)(this[this.tableTargetCompound.QCTotalErrorFlagColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Raised when no string is stored.
                        throw new global::System.Data.StrongTypingException("The value for column \'QCTotalErrorFlag\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    // The text is stored without validation.
                    this[this.tableTargetCompound.QCTotalErrorFlagColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the RAmount value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double RAmount
            {
                get
                {
                    try
                    {
                        // Unboxes the double for this column; DBNull.Value goes to the catch.
                        return ((double)(this[this.tableTargetCompound.RAmountColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The whole message is one literal; behaviour matches the other getters.
                        throw new global::System.Data.StrongTypingException("The value for column \'RAmount\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Boxed and stored through the indexer.
                    this[this.tableTargetCompound.RAmountColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the ReferenceQCLevel1 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ReferenceQCLevel1
            {
                get
                {
                    try
                    {
                        // Each reference level has its own column; this one reads level 1 only.
                        return ((double)(this[this.tableTargetCompound.ReferenceQCLevel1Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Rethrows with the cast error inside.
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceQCLevel1\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set
                {
                    // Stores the level 1 value with no range check.
                    this[this.tableTargetCompound.ReferenceQCLevel1Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the ReferenceQCLevel2 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ReferenceQCLevel2
            {
                get
                {
                    try
                    {
                        // Reads level 2 independently.
                        return ((double)(this[this.tableTargetCompound.ReferenceQCLevel2Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reports an empty column.
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceQCLevel2\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set
                {
                    // Stored as given.
                    this[this.tableTargetCompound.ReferenceQCLevel2Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the ReferenceQCLevel3 value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ReferenceQCLevel3
            {
                get
                {
                    try
                    {
                        // Reads level 3; a stored 50.0 returns 50.0.
                        return ((double)(this[this.tableTargetCompound.ReferenceQCLevel3Column]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Inner exception is the cast failure.
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceQCLevel3\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set
                {
                    // Writes level 3 through the indexer.
                    this[this.tableTargetCompound.ReferenceQCLevel3Column] = value;
                }
            }

            /// <summary>
            ///Gets or sets the ReferenceBlank value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ReferenceBlank
            {
                get
                {
                    try
                    {
                        // Unboxes the double for this column.
                        return ((double)(this[this.tableTargetCompound.ReferenceBlankColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Raised when the column is empty.
                        throw new global::System.Data.StrongTypingException("The value for column \'ReferenceBlank\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // Stored without checks.
                    this[this.tableTargetCompound.ReferenceBlankColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the ROrRPDRefValue value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double ROrRPDRefValue
            {
                get
                {
                    try
                    {
                        // Unboxes the stored double; a boxed int fails here just as DBNull does.
                        return ((double)(this[this.tableTargetCompound.ROrRPDRefValueColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Names this column in the message.
                        throw new global::System.Data.StrongTypingException("The value for column \'ROrRPDRefValue\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // Boxed and written with the usual events.
                    this[this.tableTargetCompound.ROrRPDRefValueColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQAtomicNumber value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int SQAtomicNumber
            {
                get
                {
                    try
                    {
                        // The unboxing needs a boxed int exactly: a stored 26 returns 26, but a
                        // boxed long 26L or a short fails, even though the value fits.
                        return ((int)(this[this.tableTargetCompound.SQAtomicNumberColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reached on DBNull.Value or any non-int object.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQAtomicNumber\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // The int is boxed before storage; no range check is made, so 0 or a negative
                    // number is accepted by this setter.
                    this[this.tableTargetCompound.SQAtomicNumberColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQBkgCPS value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQBkgCPS
            {
                get
                {
                    try
                    {
                        // Read as a string although neighbouring count columns are doubles; a
                        // boxed double here would fail the cast.
                        return ((string)(this[this.tableTargetCompound.SQBkgCPSColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // The whole message is one literal; same behaviour as the other getters.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQBkgCPS\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stores the text unchanged; turning it into a number is left to the reader.
                    this[this.tableTargetCompound.SQBkgCPSColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQBlankConc value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQBlankConc
            {
                get
                {
                    try
                    {
                        // Unboxes a double; an empty column throws.
                        return ((double)(this[this.tableTargetCompound.SQBlankConcColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Inner exception holds the cast failure.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQBlankConc\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stored with no range check.
                    this[this.tableTargetCompound.SQBlankConcColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQCPS value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQCPS
            {
                get
                {
                    try
                    {
                        // Returns the stored double for this column; a stored 1500.0 reads back as
                        // 1500.0.
                        return ((double)(this[this.tableTargetCompound.SQCPSColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // One-literal message; behaviour as elsewhere.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQCPS\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Written through the indexer with change events.
                    this[this.tableTargetCompound.SQCPSColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQDuplicatedRow value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SQDuplicatedRow
            {
                get
                {
                    try
                    {
                        // Unboxes a bool; an unset column throws rather than reading false.
                        return ((bool)(this[this.tableTargetCompound.SQDuplicatedRowColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Keeps the cast error as inner exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQDuplicatedRow\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    // Setting true only stores the flag; this setter does not look at or change
                    // other rows.
                    this[this.tableTargetCompound.SQDuplicatedRowColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQElementName value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQElementName
            {
                get
                {
                    try
                    {
                        // Returns the stored string; non-string objects fail the cast.
                        return ((string)(this[this.tableTargetCompound.SQElementNameColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reports an empty column.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQElementName\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // Stores the text as given.
                    this[this.tableTargetCompound.SQElementNameColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQFactor value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQFactor
            {
                get
                {
                    try
                    {
                        // Unboxes the double; no default of 1 or 0 is supplied for an empty
                        // column.
                        return ((double)(this[this.tableTargetCompound.SQFactorColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Raised for an empty column or a non-double value.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQFactor\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stored without range check; a 0 is accepted by this setter.
                    this[this.tableTargetCompound.SQFactorColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQFinalResult value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQFinalResult
            {
                get
                {
                    try
                    {
                        // Read as a string, so any numeric meaning is parsed elsewhere.
                        return ((string)(this[this.tableTargetCompound.SQFinalResultColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Inner exception preserved.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQFinalResult\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // Stores the string through the indexer.
                    this[this.tableTargetCompound.SQFinalResultColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQIntegrationTime value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SQIntegrationTime
            {
                get
                {
                    try
                    {
                        // Unboxes the stored double; a boxed int fails.
                        return ((double)(this[this.tableTargetCompound.SQIntegrationTimeColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Names this column in the rethrown exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQIntegrationTime\' in table \'TargetCompound\' is DBN" +
                                "ull.", e);
                    }
                }
                set
                {
                    // No check for zero or negative values on write.
                    this[this.tableTargetCompound.SQIntegrationTimeColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQISTDFlag value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SQISTDFlag
            {
                get
                {
                    try
                    {
                        // Needs a boxed bool.
                        return ((bool)(this[this.tableTargetCompound.SQISTDFlagColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // One-literal message; same behaviour as the other flags.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQISTDFlag\' in table \'TargetCompound\' is DBNull.", e);
                    }
                }
                set
                {
                    // Stores the flag; emptying it again needs a raw DBNull.Value write.
                    this[this.tableTargetCompound.SQISTDFlagColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQOutlierArgide value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierArgide
            {
                get
                {
                    try
                    {
                        // Returns the stored string; DBNull.Value fails the cast.
                        return ((string)(this[this.tableTargetCompound.SQOutlierArgideColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Rethrows with the cast error inside.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierArgide\' in table \'TargetCompound\' is DBNul" +
                                "l.", e);
                    }
                }
                set
                {
                    // Stores the text unchanged.
                    this[this.tableTargetCompound.SQOutlierArgideColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQOutlierBackground value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierBackground
            {
                get
                {
                    try
                    {
                        // Reads this outlier column independently of the other outlier columns.
                        return ((string)(this[this.tableTargetCompound.SQOutlierBackgroundColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Reports an empty column.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierBackground\' in table \'TargetCompound\' is D" +
                                "BNull.", e);
                    }
                }
                set
                {
                    // Writes through the indexer with change events.
                    this[this.tableTargetCompound.SQOutlierBackgroundColumn] = value;
                }
            }

            /// <summary>
            ///Gets or sets the SQOutlierDimer value.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SQOutlierDimer
            {
                get
                {
                    try
                    {
                        // As with every getter here, the value comes from the indexer and the cast
                        // decides success.
                        return ((string)(this[this.tableTargetCompound.SQOutlierDimerColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        // Converts the cast failure for this column, keeping it as inner
                        // exception.
                        throw new global::System.Data.StrongTypingException("The value for column \'SQOutlierDimer\' in table \'TargetCompound\' is DBNull" +
                                ".", e);
                    }
                }
                set
                {
                    // Stores the string; no other column is touched.
                    this[this.tableTargetCompound.SQOutlierDimerColumn] = value;
                }
            }
        }
    }
}
