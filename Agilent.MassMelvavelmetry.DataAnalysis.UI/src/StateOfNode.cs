/*
 * Holds the per-node state kept in each tree node's Tag: the data item the node shows, a dirty
 * flag, an initiated-here flag and a list of pending DataAction entries. That list is emptied
 * whenever DirtyFlag is set to false.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    internal class StateOfNode
    {
        IDataItem m_DataItem;
        List<DataAction> m_DataActions;
        bool m_DirtyFlag;
        bool m_InitiatedHere;

        public StateOfNode()
        {
            m_DataActions = new List<DataAction>();
        }

        public IDataItem DataItem
        {
            get
            {
                return m_DataItem;
            }
            set
            {
                m_DataItem = value;
            }
        }

        public bool DirtyFlag
        {
            get
            {
                return m_DirtyFlag;
            }
            set
            {
                m_DirtyFlag = value;
                // Setting the flag to false throws away the collected actions, so read Actions
                // before clearing it. Setting it to true keeps whatever has been added.
                if (!value)
                {
                    m_DataActions.Clear();
                }
            }
        }

        public bool InitiatedHereFlag
        {
            get
            {
                return m_InitiatedHere;
            }
            set
            {
                m_InitiatedHere = value;
            }
        }

        public void AddItemActionToList(DataAction action)
        {
            m_DataActions.Add(action);
        }


        public List<DataAction> Actions
        {
            get
            {
                return m_DataActions;
            }
        }
    }

}
