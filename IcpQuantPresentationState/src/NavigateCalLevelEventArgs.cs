using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class NavigateCalLevelEventArgs : EventArgs
    {
        Int16 m_levelID;
        List<Int16> m_levelIDList;

        /// <summary>
        /// The single-level form starts with an empty list, so SelectedLevels returns an empty
        /// array.
        /// </summary>
        public NavigateCalLevelEventArgs(Int16 levelID)
        {
            m_levelID = levelID;

            //The collection has a capacity equal to the specified capacity of the levelID.
            m_levelIDList = new List<Int16>(levelID);
        }

        public NavigateCalLevelEventArgs(Int16 levelID, Int16[] levelIDs)
        {
            m_levelID = levelID;

            //The collection has a capacity equal to the number of elements in the levelIDs.           
            m_levelIDList = new List<short>(levelIDs);
        }

        public Int16 LevelID
        {
            get { return m_levelID; }
        }

        public Int16[] SelectedLevels
        {
            get
            {
                // A new array each call; callers cannot change the stored levels.
                return m_levelIDList.ToArray();
            }
        }
    }
}
