namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Represents a Pane dictionary key.
    /// </summary>
    internal struct PaneDictionaryKey
    {
        /// <summary>
        /// Store a instance of <see cref="PaneType"/> to get PaneType
        /// </summary>
        private PaneType m_paneType;

        /// <summary>
        /// Store a value to get RowNumber
        /// </summary>
        private int m_rowNumber;

        /// <summary>
        /// Store a value to get ColumnNumber
        /// </summary>
        private int m_columnNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="PaneDictionaryKey"/> struct.
        /// </summary>
        /// <param name="paneType">pane type</param>
        /// <param name="rowNumber">sort the row number</param>
        /// <param name="columnNumber">sort the column number</param>
        public PaneDictionaryKey(PaneType paneType, int rowNumber, int columnNumber)
        {
            this.m_paneType = paneType;
            this.m_rowNumber = rowNumber;
            this.m_columnNumber = columnNumber;
        }

        /// <summary>
        /// Gets the value which indicate which pane type the key belongs to.
        /// </summary>
        /// <value>type of current pane</value>
        internal PaneType PaneType
        {
            get { return this.m_paneType; }
        }

        /// <summary>
        /// Gets the value of row number.
        /// </summary>
        /// <value>row number of current pane</value>
        internal int RowNumber
        {
            get { return this.m_rowNumber; }
        }

        /// <summary>
        /// Gets the value of column number.
        /// </summary>
        /// <value>coloum number of current pane</value>
        internal int ColumnNumber
        {
            get { return this.m_columnNumber; }
        }
    }
}
