using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Builds a table of the masses measured per tune step, with the columns TuneStep, Mass and
    /// Name.
    /// </summary>
    internal class ElementTableMgr
    {
        DataTable m_tableFormat;
        DataTable m_elementTable;
        int m_updateCounter;

        /// <summary>
        /// Get the element table from current instance of the class.
        /// </summary>
        public DataTable ElementTable
        {
            get { return m_elementTable; }
        }

        /// <summary>
        /// Create a table manager, the element table created when construct is empty.
        /// </summary>
        public ElementTableMgr()
        {
            // build up a table template
            CreateElementTableFormat();

            // clone a new table based on the template
            m_elementTable = CreateNewElementTable();
            m_updateCounter = 0;
        }

        /// <summary>
        /// Update element table using element info retrieved from acq method
        /// </summary>
        /// <param name="tunestep">current tune step when read the element info from acq method</param>
        /// <param name="elemRecArray">all elements info for current tune step</param>
        public void UpdateElementTable(int tunestep, RunElemRec[] elemRecArray)
        {
            if (elemRecArray == null)
            {
                return;
            }
            if (elemRecArray.Length < 1)
            {
                return;
            }

            DataRow drCurrentRow = null;
            m_updateCounter++;
            bool bUpdated = false;
            if (tunestep == 1 && m_updateCounter >= 2)
            {
                bUpdated = true;
            }

            // Update element table, avoid repeat info
            foreach (RunElemRec elem in elemRecArray)
            {
                if (bUpdated)
                {
                    string selection = string.Format("{0} = {1} AND {2} = {3}",
                                            ElementTableConstants.TuneStep, tunestep,
                                            ElementTableConstants.Mass, elem.mass);
                    DataRow[] selectedRows = this.m_elementTable.Select(selection);

                    if (selectedRows.Length > 0)
                    {
                        continue;
                    }
                }
                
                drCurrentRow = this.m_elementTable.NewRow();
                drCurrentRow[ElementTableConstants.TuneStep] = tunestep;
                drCurrentRow[ElementTableConstants.Mass] = elem.mass;
                drCurrentRow[ElementTableConstants.Name] = elem.name;
                this.m_elementTable.Rows.Add(drCurrentRow);
            }
        }

        private void CreateElementTableFormat()
        {
            m_tableFormat = new DataTable("ElementTable");

            int tmpInt = 0;
            Type intType = tmpInt.GetType();
            DataColumn colTuneStep = new DataColumn(ElementTableConstants.TuneStep, intType);
            m_tableFormat.Columns.Add(colTuneStep);

            DataColumn colMass = new DataColumn(ElementTableConstants.Mass, intType);
            m_tableFormat.Columns.Add(colMass);

            DataColumn colName = new DataColumn(ElementTableConstants.Name, typeof(string));
            m_tableFormat.Columns.Add(colName);
        }

        private DataTable CreateNewElementTable()
        {
            // Clone copies the schema only and no rows, so each manager starts with an empty
            // table.
            DataTable elementTable = m_tableFormat.Clone();
            return elementTable;
        }
    } // end ElementTableMgr
}
