// NestedView.ICollection.cs
using System.Collections;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal partial class NestedView : ITypedList, ICollection
    {
        #region ICollection implementation
        /// <summary>
        /// Reports zero rows when there is no grid or the grid is suspending, so a binding that
        /// asks for Count then sees an empty list; otherwise the base count is used.
        /// </summary>
        int System.Collections.ICollection.Count
        {
            get
            {
                if (m_grid == null)
                    return 0;
                else if (m_grid.IsSuspending)
                    return 0;

                return base.Count;
            }
        }
        #endregion ICollection implementation
    }
}
