using System;
using System.Xml.Serialization;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using D = System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// MassInfo structure.
    /// </summary>
    public class MassInfo
    {
        /// <summary>
        /// Mass
        /// </summary>
        public int Mass;
        /// <summary>
        /// Tune step
        /// </summary>
        public int TuneStep;
        /// <summary>
        /// Element name
        /// </summary>
        public string ElementName;
        /// <summary>
        /// ISTD mass
        /// </summary>
        public int ISTDMass;
        /// <summary>
        /// Calibration curve fit type
        /// </summary>
        public string CFType;
        /// <summary>
        /// Calibration curve fit origin setting
        /// </summary>
        public string CFOrigin;
        /// <summary>
        /// Calibration curve fit weight setting
        /// </summary>
        public string CFWeight;
        /// <summary>
        /// Minimum concentration
        /// </summary>
        public Double MinConc;
        /// <summary>
        /// ISTD flag
        /// </summary>
        public Boolean ISTDFlag;
        /// <summary>
        /// Vertical interference shift
        /// </summary>
        public Boolean VISFlag;
        /// <summary>
        /// atomic number
        /// </summary>
        public int atomicNumber;
        /// <summary>
        /// atomic number of the duplicate source
        /// </summary>
        public int sqDuplicateSourceAtomicNumber;
        /// <summary>
        /// Unit
        /// </summary>
        public string Unit;
    }

    /// <summary>
    /// Implements a very simple default INumericFormat. This is a non-participating helper class.
    /// </summary>
    class DummyNumbetformat : INumericFormat
    {
        /// <summary>
        /// Construct a new instance.
        /// </summary>
        public DummyNumbetformat()
        {
        }

        #region IFormat Members

        /// <summary>
        /// Gets the 'G4' format string.
        /// </summary>
        /// <param name="category">column category.</param>
        /// <returns>"G4"</returns>
        public string GetFormat(NumericColumnCategory category)
        {
            // Returns the same format whatever the category, so every numeric column shows up to
            // four significant digits, for example 0.0012345 shows as 0.001235.
            return "G4";
        }

        #endregion
    }

    /// <summary>
    /// ICP-MS row id.
    /// </summary>
    [DebuggerDisplay("({BatchId},{SampleId}, {AtomicNumber}, {IsIstd})")]
    public class SQElementRowId : RowIdBase
    {
        private int m_atomicNumber;
        private bool m_isIstd;

        /// <summary>
        /// The constructor is private and the shown code never calls it, so instances can only be
        /// made from inside this class.
        /// </summary>
        private SQElementRowId(short batchId, short sampleId, int atomicNumber, bool isIstd)
            : base(batchId, sampleId)
        {
            // Batch and sample ids go to the base class; only the atomic number and the ISTD flag
            // are kept here.
            m_atomicNumber = atomicNumber;
            m_isIstd = isIstd;
        }

        #region public properites
        /// <summary>
        /// Get the atomic member of this element row.
        /// </summary>
        public int AtomicNumber
        {
            get { return m_atomicNumber; }
        }

        /// <summary>
        /// Get the isIstd member of this element row.
        /// </summary>
        public bool IsIstd
        {
            get
            {
                return m_isIstd;
            }
        }
        #endregion

        // SQ elements are held in the semi-quant session's element list, not in a data set table,
        // so no data-set row stands for this id.
        public override void AddRowTo(DataSetBase dataset)
        {
            throw new NotSupportedException("SQ elements are not rows of a data set.");
        }

        public override void RemoveRowFrom(DataSetBase dataset)
        {
            throw new NotSupportedException("SQ elements are not rows of a data set.");
        }

        public override D.DataRow FindRow(DataSetBase dataset)
        {
            return null;
        }
    }

    #region IcpValidation
    /// <summary>
    /// MVS equivalent object for {@link MethodActionMessage} in ICP
    /// </summary>
    public class MethodValidationMessage
    {
        /// <summary>
        /// Every constructor ends in the last overload, so these fields are set once there and only
        /// the task mode name can change afterwards.
        /// </summary>
        RowIdBase rowId;
        D.DataColumn column;
        ValidationMessageType messageType;
        string message;
        string helpId;
        MethodEditTaskMode taskmode;//tasktypemode
        private string m_taskModeName;  // task name 

        /// <summary>
        /// Overloads without a rowId pass null, so the message applies to the column as a whole;
        /// overloads without a type default to Error and those without a helpId pass null.
        /// </summary>
        internal MethodValidationMessage(D.DataColumn column, string message, MethodEditTaskMode taskmode)
            : this(null, column, message, ValidationMessageType.Error, null, taskmode)
        { }

        internal MethodValidationMessage(D.DataColumn column, string message, string helpId, MethodEditTaskMode taskmode)
            : this(null, column, message, ValidationMessageType.Error, helpId, taskmode)
        { }

        internal MethodValidationMessage(RowIdBase rowId, D.DataColumn column, string message, MethodEditTaskMode taskmode)
            : this(rowId, column, message, ValidationMessageType.Error, null, taskmode)
        { }

        internal MethodValidationMessage(RowIdBase rowId, D.DataColumn column, string message,
            string helpId, MethodEditTaskMode taskmode)
            : this(rowId, column, message, ValidationMessageType.Error, helpId, taskmode)
        { }

        /// <summary>
        /// The only short overload that lets a caller pick a type other than Error, for example a
        /// warning; helpId stays null.
        /// </summary>
        internal MethodValidationMessage(RowIdBase rowId, D.DataColumn column, string message,
            ValidationMessageType messageType, MethodEditTaskMode taskmode): this(rowId, column, message, messageType, null, taskmode)
        { }

        internal MethodValidationMessage(RowIdBase rowId, D.DataColumn column, string message,
            ValidationMessageType messageType, string helpId, MethodEditTaskMode taskmode)
        {
            this.rowId = rowId;
            this.column = column;
            this.messageType = messageType;
            this.message = message;
            this.helpId = helpId;
            this.taskmode = taskmode;
            // Starts as an empty string rather than null, so readers of TaskModeName need no null
            // check until a caller sets it.
            m_taskModeName = "";
        }

        /// <summary>
        /// Null when the message was built by an overload that takes no rowId.
        /// </summary>
        public RowIdBase RowId
        {
            get { return rowId; }
        }

        /// <summary>
        /// Get the column name
        /// </summary>
        public String ColumnName
        {
            // Column is never checked for null in the constructors, so a message built with a null
            // column throws here when its name is read.
            get { return column.ColumnName; }
        }

        /// <summary>
        /// Get the table name
        /// </summary>
        public String TableName
        {
            // Needs the column to be attached to a table; a column not yet added to a DataTable
            // has a null Table and this access throws.
            get { return column.Table.TableName; }
        }

        /// <summary>
        /// Get the message type
        /// </summary>
        public ValidationMessageType MessageType
        {
            get { return messageType; }
        }

        /// <summary>
        /// Get the message
        /// </summary>
        public String Message
        {
            get { return message; }
        }

        public MethodEditTaskMode TaskMode
        {
            get { return taskmode; }
        }

        public string TaskModeName
        {
            // Set from outside after construction, since no constructor takes a task mode name.
            get { return m_taskModeName; }
            set { m_taskModeName = value; }
        }
    }   // class MethodValidationMessage
    #endregion
}
