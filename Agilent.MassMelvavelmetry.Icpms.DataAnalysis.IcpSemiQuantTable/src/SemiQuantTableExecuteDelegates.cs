/*
 * Routes the fill-down command to whichever grid currently has focus, as found by GridControl.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    partial class SemiQuantTable
    {
        #region Table operation delegates

        public void FillDown()
        {
            // GridControl is null when no known grid has focus; in that case the command does
            // nothing.
            if (this.GridControl == null) return;
            SemiQuantTableGridControl grid = this.GridControl as SemiQuantTableGridControl;
            grid.FillDown();
        }

        public bool CanFillDown
        {
            get
            {
                SemiQuantTableGridControl grid = this.GridControl as SemiQuantTableGridControl;
                // With no focused grid, fill-down is reported as unavailable.
                if (null == grid) return false;
                return grid.CanFillDown();
            }
        }

        #endregion
    }
}
