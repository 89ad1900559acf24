/*
 * Sorts a list of grid groups in place into ascending order of the MZ value taken from each
 * group's first-column descriptor key, using a recursive quicksort. ascendingSort skips an empty
 * list, quickSort recurses over index ranges, pivot chooses a split value and partition moves the
 * groups around it.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class AnalyteSort
    {
        internal static void ascendingSort(List<UltraGridGroup> g)
        {
            if (g.Count != 0)
            {
                quickSort(g, 0, g.Count - 1);
            }
        }

        private static void quickSort(List<UltraGridGroup> g, int i, int j)
        {
            if (i == j)
            {
                return;
            }

            // -1 means every MZ in i..j is equal, so the range is already sorted and recursion
            // stops there.
            int p = pivot(g, i, j);

            if (p != -1)
            {
                // Each group's first column must carry a FlatTablePropertyDescriptor, or this cast
                // throws InvalidCastException.
                double pivotValue = ((FlatTablePropertyDescriptor)g[p].Columns[0].PropertyDescriptor).RowPath.CompoundKey.MZ;

                int m = partition(g, i, j, pivotValue);

                // The pivot value is the larger of two distinct MZ values, so both halves are
                // non-empty and smaller than i..j. For example, MZ 7,7,3 gives x=7, partition
                // rearranges to 3,7,7 and returns m=1.
                quickSort(g, i, m - 1);
                quickSort(g, m, j);
            }
        }

        private static int pivot(List<UltraGridGroup> g, int i, int j)
        {
            int k = i + 1;

            while ((k <= j) && (((FlatTablePropertyDescriptor)g[i].Columns[0].PropertyDescriptor).RowPath.CompoundKey.MZ == ((FlatTablePropertyDescriptor)g[k].Columns[0].PropertyDescriptor).RowPath.CompoundKey.MZ))
            {
                k++;
            }

            if (k > j)
            {
                return -1;
            }
            else
            {
                double mzi = ((FlatTablePropertyDescriptor)g[i].Columns[0].PropertyDescriptor).RowPath.CompoundKey.MZ;
                double mzki = ((FlatTablePropertyDescriptor)g[k].Columns[0].PropertyDescriptor).RowPath.CompoundKey.MZ;
                // Picking the larger value keeps at least one element below x.
                if (mzi >= mzki)
                    return i; 
                else
                    return k;
            }
        }

        private static int partition(List<UltraGridGroup> s, int i, int j, double x)
        {
            int k = i;

            int l = j;

            while (k <= l)
            {
                while ((k <= j) && (((FlatTablePropertyDescriptor)s[k].Columns[0].PropertyDescriptor).RowPath.CompoundKey.MZ < x))
                {
                    k++;
                }

                while ((l >= i)&&(((FlatTablePropertyDescriptor)s[l].Columns[0].PropertyDescriptor).RowPath.CompoundKey.MZ >= x))
                {
                    l--;
                }

                if (k <= l)
                {
                    UltraGridGroup temp = null;

                    temp = s[k];
                    s[k] = s[l];
                    s[l] = temp;
                    k++;
                    l--;
                }
            }

            // k is the first index of the part holding values >= x.
            return k;
        }
    }
}
