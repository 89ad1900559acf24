/*
 * Helpers for an isotope grouper that works on raw memory at fixed byte offsets. Constructors lay
 * out cluster, follower and peak-list records: a cluster keeps its charge at offset 0, a slot
 * count at 4, a peak count at 8 and a pointer at 12 to an array of peak pointers from arw. Scoring
 * routines choose between clusters, test mass fractions, and bound peak-height ratios and carbon
 * counts; po chains pp, pr and pu and stops at the first rejection. The remaining helpers build,
 * compare and dereference vector, list and deque iterators. Each bounds check that fails calls
 * _invalid_parameter_noinfo.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    // Methods

    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// External release routine. pg passes it the peak array stored at offset 12 of a discarded
    /// cluster, before freeing the cluster itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void arv(void* p0);

    /// <summary>
    /// External routine called by every bounds or container check in this class when the check
    /// fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();

    /// <summary>
    /// External allocator. lh passes 16 for a four-slot peak array and 4 for a one-slot array, so
    /// the argument is a byte count at four bytes per peak pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* arw(uint p0);

    /// <summary>
    /// The body is empty, so calling it over any Peak range changes nothing.
    /// </summary>
    internal static unsafe void nt(IsotopeGrouper.Peak* _First, IsotopeGrouper.Peak* _Last, std.ad* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Ignores both pointers and returns a default tag. The tag's type is what picks an overload
    /// such as nx.
    /// </summary>
    internal static unsafe std._Scalar_ptr_iterator_tag od(IsotopeGrouper.Peak*** first, IsotopeGrouper.Peak*** last)
    {
        std._Scalar_ptr_iterator_tag tag = new std._Scalar_ptr_iterator_tag();
        return tag;
    }

    /// <summary>
    /// Empty body: a scalar-pointer range is left untouched.
    /// </summary>
    internal static unsafe void nx(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, std.ai* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe void of(std.ad* allocator, IsotopeGrouper.Peak* _Ptr)
    {
    }

    internal static unsafe void oh(IsotopeGrouper.Peak* _Ptr)
    {
    }

    /// <summary>
    /// Placement form of delete with an empty body. sx and ti call it only when in-place
    /// construction does not finish, so it releases nothing.
    /// </summary>
    internal static unsafe void delete(void* ptr, void* place)
    {
    }

    /// <summary>
    /// Builds an empty cluster with four reserved peak slots (16 bytes) and a count of zero. The
    /// charge word at offset 0 is not written here, so the caller must set it.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* lh(IsotopeGrouper.IsotopeCluster* cluster)
    {
        *(int*)((int)cluster + 4) = 4;
        *(int*)((int)cluster + 8) = 0;
        *(int*)((int)cluster + 12) = (int)arw(16u);
        return cluster;
    }

    /// <summary>
    /// Builds a cluster holding exactly one peak: charge z at offset 0, one slot, count one, and a
    /// 4-byte array whose only entry is singlePeak.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* lh(IsotopeGrouper.IsotopeCluster* cluster, IsotopeGrouper.Peak* singlePeak, int z)
    {
        *(int*)cluster = z;
        *(int*)((int)cluster + 4) = 1;
        *(int*)((int)cluster + 8) = 1;
        void* peaks = arw(4u);
        *(int*)((int)cluster + 12) = (int)peaks;
        *(int*)peaks = (int)singlePeak;
        return cluster;
    }

    /// <summary>
    /// Sets the 16-bit field at offset 0 to short.MaxValue (32767) and the byte at offset 2 to
    /// zero. rm and atj step through these records 4 bytes apart.
    /// </summary>
    internal static unsafe IsotopeGrouper.FirstFollower* oo(IsotopeGrouper.FirstFollower* follower)
    {
        *(short*)follower = 32767;
        *(sbyte*)((int)follower + 2) = 0;
        return follower;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool op(IsotopeGrouper* grouper)
    {
        int flag;
        // Returns true when the mode word at offset 28 of the grouper is non-zero. pw reads the
        // same word and treats the value 2 specially.
        if (*(int*)((int)grouper + 28) == 0)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        return flag != 0;
    }

    /// <summary>
    /// Initializes the list part by storing sl's result at offset 4 and a size of zero at offset 8.
    /// qb later reads that size.
    /// </summary>
    internal static unsafe IsotopeGrouper.PeakList* ox(IsotopeGrouper.PeakList* list)
    {
        *(int*)((int)list + 4) = (int)sl((std.bl*)list);
        *(int*)((int)list + 8) = 0;
        return list;
    }

    internal static unsafe void oy(IsotopeGrouper.PeakList* list)
    {
        // Hands teardown of the underlying list to sm.
        sm((std.bl*)list);
    }

    /// <summary>
    /// Returns true when c2 should be kept over c1, which is how pg uses it. An empty c1 loses to
    /// any non-empty c2, and if both are empty the result is false. A non-empty c1 beats an empty
    /// c2. Otherwise the cluster with more peaks wins, so counts 2 and 5 give true and 5 and 2 give
    /// false. Equal counts are settled by om: c2 wins unless om(c1) is larger.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pe(IsotopeGrouper.IsotopeCluster* c1, IsotopeGrouper.IsotopeCluster* c2)
    {
        int secondCount;
        int firstCount = *(int*)((int)c1 + 8);
        secondCount = *(int*)((int)c2 + 8);
        if (firstCount == 0)
        {
            int flag;
            if (secondCount != 0)
            {
                flag = 1;
            }
            else
            {
                flag = 0;
            }
            return flag != 0;
        }
        if (secondCount == 0)
        {
            return false;
        }
        if (firstCount == 2 && secondCount > 2)
        {
            return true;
        }
        if (secondCount == 2 && firstCount > 2)
        {
            return false;
        }
        bool result;
        if (firstCount == secondCount)
        {
            if (om(c1) > om(c2))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }
        int smaller;
        if (firstCount <= secondCount)
        {
            smaller = 1;
        }
        else
        {
            smaller = 0;
        }
        bool isSmaller = smaller != 0;
        return isSmaller;
    }

    /// <summary>
    /// Keeps the cluster pe prefers and frees the other one: first its peak array through arv, then
    /// the cluster through delete. The caller must not touch the discarded pointer afterwards. A
    /// null loser is skipped, and the result can be null if the preferred cluster is null.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* pg(IsotopeGrouper.IsotopeCluster* c1, IsotopeGrouper.IsotopeCluster* c2)
    {
        if (pe(c1, c2))
        {
            if (c1 != null)
            {
                arv((void*)*(int*)((int)c1 + 12));
                delete((void*)c1);
            }
            return c2;
        }
        else if (c2 != null)
        {
            arv((void*)*(int*)((int)c2 + 12));
            delete((void*)c2);
        }
        return c1;
    }

    /// <summary>
    /// Accepts a mass when its fractional part lies in a window centred at mass*0.00048 with
    /// half-width mass*0.00013+0.2. For mass 1000 the centre is 0.48, the half-width 0.33 and the
    /// window [0.15, 0.81], so 1000.5 passes and 1000.9 fails.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ph(double mass)
    {
        // At 2307.69... the half-width reaches 0.5, so the window is a full unit wide and would
        // accept any fraction anyway.
        if (mass >= 2307.6923076923076)
        {
            return true;
        }
        double fraction;
        double lower;
        double upper;
        double center;
        bool accepted;
        int n;
        int p;
        int t;
        double tolerance = mass*0.00013 + 0.2;
        center = mass*0.00048;
        upper = center + tolerance;
        lower = center - tolerance;
        fraction = mass - ((int)mass);
        // The window starts below zero, so it wraps. For mass 100 the window is [-0.165, 0.261],
        // which accepts fractions up to 0.261 or from 0.835 upward.
        if (lower <= 0)
        {
            if (!(fraction <= upper) && !(fraction - 1 >= lower))
            {
                t = 0;
            }
            else
            {
                t = 1;
            }
            accepted = t != 0;
        }
        else
        {
            // The window lies inside one unit, so a plain range test is enough.
            if (upper <= 1)
            {
                if (fraction <= upper && fraction >= lower)
                {
                    p = 1;
                }
                else
                {
                    p = 0;
                }
                accepted = p != 0;
            }
            else
            {
                // The window runs past 1 and wraps the other way. For mass 2000 it is [0.5, 1.42],
                // which accepts fractions from 0.5 up or at most 0.42.
                if (!(fraction <= upper - 1) && !(fraction >= lower))
                {
                    n = 0;
                }
                else
                {
                    n = 1;
                }
                accepted = n != 0;
            }
        }
        return accepted;
    }

    internal static int pj(float locationError)
    {
        // Returns the largest whole n with n(n+1) no more than 1/locationError, taken from the
        // positive root of n²+n-1/e=0. For e=0.01 the root is (sqrt(401)-1)/2 ≈ 9.51, giving 9.
        return ((int)((Math.Sqrt(4d / locationError + 1d) - 1d)*0.5));
    }

    internal static unsafe float pl(IsotopeGrouper* grouper, double mz)
    {
        // Computes a linear function of mz (slope at offset 16, intercept at offset 8 of the
        // grouper) and triples it before narrowing to float.
        return ((float)(*(double*)((int)grouper + 16)*mz + *(double*)((int)grouper + 8))*3f);
    }

    internal static int pn(float m, float maxMassSpan)
    {
        int bySpan;
        // Two caps are taken and the smaller is returned. For m=1000 and a span of 10, the mass
        // cap is 900/78.918 → 11 and the span cap is 10/1.9979 → 5, so the result is 5. Both
        // divisions truncate toward zero.
        int byMass = (int)(m*0.8999999761581421/78.9183379);
        bySpan = (int)(maxMassSpan/1.9979000091552734);
        int count;
        if (byMass < bySpan)
        {
            count = byMass;
        }
        else
        {
            count = bySpan;
        }
        return count;
    }

    internal static unsafe IsotopeGrouper.PeakInClusterStatus po(IsotopeGrouper.IsotopeCluster* cluster, IsotopeGrouper.Peak* pk, [MarshalAs(UnmanagedType.U1)] bool carbonIsotopeAssumed, float locationError, int maxCarbonCount,
        int minCarbonCount, int maxBromineCount)
    {
        float height;
        // Placement is checked first. Any status other than Accepted is passed back unchanged, so
        // the caller can tell why a peak failed and not just that it was rejected.
        IsotopeGrouper.PeakInClusterStatus status = pp(cluster, pk, locationError, carbonIsotopeAssumed);
        if (status != IsotopeGrouper.PeakInClusterStatus.Accepted)
        {
            return status;
        }
        // The peak height is read as a double at offset 8 of the peak and narrowed to float for
        // the ratio checks.
        height = (float)(*(double*)((int)pk + 8));
        // The upper-bound check (pr, which uses the maximum carbon and bromine counts) runs before
        // the lower-bound check (pu, which uses the minimum carbon count). Failing either one
        // gives Rejected.
        if (!pr(cluster, carbonIsotopeAssumed, height, maxCarbonCount, maxBromineCount))
        {
            return IsotopeGrouper.PeakInClusterStatus.Rejected;
        }
        if (!pu(cluster, height, minCarbonCount))
        {
            return IsotopeGrouper.PeakInClusterStatus.Rejected;
        }
        return IsotopeGrouper.PeakInClusterStatus.Accepted;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool pq(IsotopeGrouper.IsotopeCluster* cluster, int z, [MarshalAs(UnmanagedType.U1)] bool carbonIsotopeAssumed, float height, int maxCarbonCount, int minCarbonCount, int maxBromineCount)
    {
        // Runs the same two height checks as po, in the same order, but skips the placement test
        // done by pp.
        if (!pr(cluster, carbonIsotopeAssumed, height, maxCarbonCount, maxBromineCount))
        {
            return false;
        }
        int flag;
        if (pu(cluster, height, minCarbonCount))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return flag != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ps(float prevHeight, float thisPeakHeight, float maxPredictedRatio)
    {
        float ratio;
        // The slack is 15% of the two heights combined. It makes the ratio smaller in both
        // branches, so the test leans toward accepting.
        float tolerance = (float)(((double)prevHeight + (double)thisPeakHeight)*0.15000000596046448);
        // For prev 100 and this 120 the slack is 33, so the ratio is 120/133 ≈ 0.90. For this 80
        // the slack is 27, so the ratio is (80-27)/100 = 0.53. Either way, the peak passes when
        // the ratio is no more than maxPredictedRatio.
        if ((double)thisPeakHeight > (double)prevHeight)
        {
            ratio = (float)(thisPeakHeight/((double)tolerance + (double)prevHeight));
        }
        else
        {
            ratio = (float)(((double)thisPeakHeight - (double)tolerance)/prevHeight);
        }
        int flag;
        if ((double)ratio <= (double)maxPredictedRatio)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return flag != 0;
    }

    internal static float pt(int n, int m, float pOver1_p)
    {
        // Gives (n-m)·pOver1_p/(m+1), which is the ratio of binomial term m+1 to term m over n
        // trials when pOver1_p is p/(1-p). For n=50, m=0 and 0.011 the result is 0.55.
        return (float)((double)(float)(n - m)*(double)pOver1_p/(float)(m + 1));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool pv(float prevHeight, float thisPeakHeight, float minPredictedRatio)
    {
        // The same 15% slack as ps, but capped at gr times thisPeakHeight. Adding the slack to
        // this peak then makes the minimum-ratio test easier to pass.
        float tolerance = (float)(((double)prevHeight + (double)thisPeakHeight)*0.15000000596046448);
        double limit = (double)gr*(double)thisPeakHeight;
        if (tolerance > limit)
        {
            tolerance = (float)limit;
        }
        int flag;
        if ((double)(float)(((double)tolerance + (double)thisPeakHeight)/prevHeight) >= (double)minPredictedRatio)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }
        return flag != 0;
    }

    /// <summary>
    /// Writes both carbon bounds through pointers: the maximum comes from pm and the minimum starts
    /// at 1.
    /// </summary>
    internal static unsafe void pw(IsotopeGrouper* grouper, float mass, float maxMassSpan, int* minCarbonCount, int* maxCarbonCount)
    {
        *maxCarbonCount = pm(mass, maxMassSpan);
        *minCarbonCount = 1;
        // In mode 2 the maximum is also capped at mass*0.9/12 and the minimum rises to
        // mass*0.49/12. For mass 1200 that is a cap of 90 and a minimum of 49.
        if (*(int*)((int)grouper + 28) == 2)
        {
            int limit;
            int current;
            int byMass = (int)(mass*0.8999999761581421/12);
            current = *maxCarbonCount;
            if (current <= byMass)
            {
                limit = current;
            }
            else
            {
                limit = byMass;
            }
            *maxCarbonCount = limit;
            *minCarbonCount = (int)(mass*0.49000000953674316/12);
        }
        else
        {
            // In any other mode the minimum changes only from mass 800 upward, to mass*0.1/12. For
            // mass 1200 that is 10.
            if (mass >= 800)
            {
                *minCarbonCount = (int)(mass*0.10000000149011612/12);
            }
        }
    }

    /// <summary>
    /// Same start-up as ox: sl's result goes at offset 4 and the size at offset 8 starts at zero.
    /// </summary>
    internal static unsafe std.bl* px(std.bl* list)
    {
        *(int*)((int)list + 4) = (int)sl(list);
        *(int*)((int)list + 8) = 0;
        return list;
    }

    internal static unsafe void py(std.bl* list)
    {
        sm(list);
    }

    /// <summary>
    /// Builds a list iterator whose word 0 is the list and word 4 is the node stored at offset 4 of
    /// the list. The overload below fills the other iterator type the same way.
    /// </summary>
    internal static unsafe std.bl.bn* qa(std.bl* list, std.bl.bn* result)
    {
        *(int*)((int)result + 4) = *(int*)((int)list + 4);
        *(int*)result = (int)list;
        return result;
    }

    internal static unsafe std.bl.bm* qa(std.bl* list, std.bl.bm* result)
    {
        *(int*)((int)result + 4) = *(int*)((int)list + 4);
        *(int*)result = (int)list;
        return result;
    }

    internal static unsafe uint qb(std.bl* list)
    {
        // Returns the element count kept at offset 8, which ox and px set to zero.
        return (uint)(*(int*)((int)list + 8));
    }

    internal static unsafe void qf(std.aa* vector, uint _Newsize)
    {
        // Forwards to the three-argument overload with 0 as its last argument.
        qf(vector, _Newsize, 0);
    }

    /// <summary>
    /// Bounds-checked element address. Storage begins at offset 4 and ends at offset 8, and the
    /// count is the byte span shifted right by two for 4-byte pointers. With first 0x1000 and last
    /// 0x1010 there are four elements, so position 4 fails the check.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** ati(std.aa* vector, uint _Pos)
    {
        uint first = (uint)(*(int*)((int)vector + 4));
        if (first == 0 || _Pos >= (uint)((*(int*)((int)vector + 8) - (int)first) >> 2))
        {
            _invalid_parameter_noinfo();
        }
        return (IsotopeGrouper.Peak**)((int)(_Pos*4u) + *(int*)((int)vector + 4));
    }

    internal static unsafe std.s* lq(std.q* deque, std.s* result)
    {
        uint position;
        // Deques keep their start offset at 12 and their size at 16. A begin iterator records the
        // deque and the start offset.
        uint offset = (uint)(*(int*)((int)deque + 12));
        position = offset;
        *(int*)result = 0;
        if (position > (uint)(*(int*)((int)deque + 16) + ((int)offset)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    internal static unsafe std.s* lr(std.q* deque, std.s* result)
    {
        uint position;
        uint offset = (uint)(*(int*)((int)deque + 12));
        // The end position is start plus size. If that sum wraps below the start, the check fails.
        position = (uint)(*(int*)((int)deque + 16)) + offset;
        *(int*)result = 0;
        if (offset > position)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    internal static unsafe void qj(std.q* deque)
    {
        // Teardown is delegated entirely to mh.
        mh(deque);
    }

    internal static unsafe IsotopeGrouper.IsotopeCluster* qk(std.s* iterator)
    {
        // Dereferencing is delegated to ne, which returns the cluster the iterator refers to.
        return ne(iterator);
    }

    /// <summary>
    /// Clears the four words from offset 4 to 16. Offsets 12 and 16 are the start and size read by
    /// qn, qo and qp, so a new deque begins and ends at position 0.
    /// </summary>
    internal static unsafe std.bw* ql(std.bw* deque)
    {
        *(int*)((int)deque + 4) = 0;
        *(int*)((int)deque + 8) = 0;
        *(int*)((int)deque + 12) = 0;
        *(int*)((int)deque + 16) = 0;
        return deque;
    }

    internal static unsafe void qm(std.bw* deque)
    {
        sz(deque);
    }

    internal static unsafe std.bx* qn(std.bw* deque, std.bx* result)
    {
        uint position;
        // Same begin-iterator logic as lq, applied to this deque type.
        uint offset = (uint)(*(int*)((int)deque + 12));
        position = offset;
        *(int*)result = 0;
        if (position > (uint)(*(int*)((int)deque + 16) + ((int)offset)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    internal static unsafe std.bx* qo(std.bw* deque, std.bx* result)
    {
        uint position;
        uint offset = (uint)(*(int*)((int)deque + 12));
        // End iterator: start offset plus size, with the same wrap check as lr.
        position = (uint)(*(int*)((int)deque + 16)) + offset;
        *(int*)result = 0;
        if (offset > position)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    internal static unsafe uint qp(std.bw* deque)
    {
        // Returns the size word at offset 16.
        return (uint)(*(int*)((int)deque + 16));
    }

    /// <summary>
    /// A null iterator: the owner word at 0 is clear, the container word at 4 is clear and the
    /// position at 8 is clear.
    /// </summary>
    internal static unsafe std.bz* qr(std.bz* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = 0;
        *(int*)((int)iterator + 8) = 0;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool qu(std.bz* iterator, std.bz* _Right)
    {
        // Both iterators must point at the same non-null container, or the invalid-parameter
        // routine is called. Only the positions at offset 8 are then compared.
        uint container = (uint)(*(int*)((int)iterator + 4));
        if (container == 0 || (int)container != *(int*)((int)_Right + 4))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((int)iterator + 8) != *(int*)((int)_Right + 8);
    }

    /// <summary>
    /// Same zeroing as ql, for this deque type.
    /// </summary>
    internal static unsafe std.ca* qv(std.ca* deque)
    {
        *(int*)((int)deque + 4) = 0;
        *(int*)((int)deque + 8) = 0;
        *(int*)((int)deque + 12) = 0;
        *(int*)((int)deque + 16) = 0;
        return deque;
    }

    internal static unsafe void qw(std.ca* deque)
    {
        // Teardown is delegated to te.
        te(deque);
    }

    internal static unsafe std.cb* qx(std.ca* deque, std.cb* result)
    {
        uint position;
        // Begin iterator built from the start offset at 12.
        uint offset = (uint)(*(int*)((int)deque + 12));
        position = offset;
        *(int*)result = 0;
        if (position > (uint)(*(int*)((int)deque + 16) + ((int)offset)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    internal static unsafe std.cb* qy(std.ca* deque, std.cb* result)
    {
        uint position;
        uint offset = (uint)(*(int*)((int)deque + 12));
        // End iterator built from start plus size.
        position = (uint)(*(int*)((int)deque + 16)) + offset;
        *(int*)result = 0;
        if (offset > position)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    internal static unsafe std.cb* rb(std.cb* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = 0;
        *(int*)((int)iterator + 8) = 0;
        return iterator;
    }

    internal static unsafe IsotopeGrouper.PeakList* rc(std.cb* iterator)
    {
        // This iterator is handed to tl as the other iterator type, which relies on the two having
        // the same word layout.
        return tl((std.cc*)iterator);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool re(std.cc* iterator, std.cc* _Right)
    {
        // Inequality test: same container required, then the positions are compared.
        uint container = (uint)(*(int*)((int)iterator + 4));
        if (container == 0 || (int)container != *(int*)((int)_Right + 4))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((int)iterator + 8) != *(int*)((int)_Right + 8);
    }

    /// <summary>
    /// A null list iterator: word 0 is the list and word 4 is the node, and both are cleared.
    /// </summary>
    internal static unsafe std.bl.bm* rf(std.bl.bm* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = 0;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ri(std.bl.bm* iterator, std.bl.bm* _Right)
    {
        // List iterators keep their container in word 0, not word 4, so this check reads offset 0
        // before comparing the nodes at offset 4.
        uint container = (uint)(*(int*)iterator);
        if (container == 0 || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((int)iterator + 4) != *(int*)((int)_Right + 4);
    }

    /// <summary>
    /// Empty vector: the first, last and end words at 4, 8 and 12 are all cleared.
    /// </summary>
    internal static unsafe std.bv* rj(std.bv* vector)
    {
        *(int*)((int)vector + 4) = 0;
        *(int*)((int)vector + 8) = 0;
        *(int*)((int)vector + 12) = 0;
        return vector;
    }

    internal static unsafe void rk(std.bv* vector)
    {
        // Storage is freed only when present. All three pointers are then cleared, so a second
        // call finds no storage and frees nothing.
        uint first = (uint)(*(int*)((int)vector + 4));
        if (first != 0)
        {
            delete((void*)first);
        }
        *(int*)((int)vector + 4) = 0;
        *(int*)((int)vector + 8) = 0;
        *(int*)((int)vector + 12) = 0;
    }

    internal static unsafe IsotopeGrouper.FirstFollower* rm(std.bv* vector, uint _Pos)
    {
        // Bounds-checked address of a 4-byte follower record. This is the same arithmetic as ati.
        uint first = (uint)(*(int*)((int)vector + 4));
        if (first == 0 || _Pos >= (uint)((*(int*)((int)vector + 8) - (int)first) >> 2))
        {
            _invalid_parameter_noinfo();
        }
        return (IsotopeGrouper.FirstFollower*)((int)(_Pos*4u) + *(int*)((int)vector + 4));
    }

    internal static unsafe IsotopeGrouper.FirstFollower* atj(std.bv* vector, uint _Pos)
    {
        // Identical to rm, with the same bounds check and the same 4-byte stride.
        uint first = (uint)(*(int*)((int)vector + 4));
        if (first == 0 || _Pos >= (uint)((*(int*)((int)vector + 8) - (int)first) >> 2))
        {
            _invalid_parameter_noinfo();
        }
        return (IsotopeGrouper.FirstFollower*)((int)(_Pos*4u) + *(int*)((int)vector + 4));
    }

    /// <summary>
    /// Clears word 0, then treats offset 4 as nested storage and clears its words at +4, +8 and
    /// +12, which are offsets 8, 12 and 16 of the whole record.
    /// </summary>
    internal static unsafe std.cd* rn(std.cd* vector)
    {
        *(int*)vector = 0;
        std.db* storage = (std.db*)((int)vector + 4);
        *(int*)((int)storage + 4) = 0;
        *(int*)((int)storage + 8) = 0;
        *(int*)((int)storage + 12) = 0;
        return vector;
    }

    /// <summary>
    /// Sets or clears one bit in the word uf returns, using the bit index stored at offset 8. With
    /// index 5, setting ORs in 0x20 and clearing ANDs with its complement.
    /// </summary>
    internal static unsafe std.ce* rr(std.ce* reference, [MarshalAs(UnmanagedType.U1)] bool _Val)
    {
        if (_Val)
        {
            uint* word = uf(reference);
            *(int*)word = *(int*)word | (1 << *(int*)((int)reference + 8));
        }
        else
        {
            uint* word = uf(reference);
            *(int*)word = *(int*)word & ~(1 << *(int*)((int)reference + 8));
        }
        return reference;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool rs(std.ce* reference)
    {
        // Reads the same bit that rr writes and reports whether it is set.
        uint mask = 1u << *(int*)((int)reference + 8);
        int flag;
        if ((*(int*)uf(reference) & (int)mask) == 0)
        {
            flag = 0;
        }
        else
        {
            flag = 1;
        }
        return flag != 0;
    }

    /// <summary>
    /// Same zeroing pattern as ql and qv, for this deque type.
    /// </summary>
    internal static unsafe std.cf* rt(std.cf* deque)
    {
        *(int*)((int)deque + 4) = 0;
        *(int*)((int)deque + 8) = 0;
        *(int*)((int)deque + 12) = 0;
        *(int*)((int)deque + 16) = 0;
        return deque;
    }

    internal static unsafe void ru(std.cf* deque)
    {
        // Teardown is delegated to uj.
        uj(deque);
    }

    internal static unsafe std.cg* rv(std.cf* deque, std.cg* result)
    {
        uint position;
        // Begin iterator built from the start offset at 12.
        uint offset = (uint)(*(int*)((int)deque + 12));
        position = offset;
        *(int*)result = 0;
        if (position > (uint)(*(int*)((int)deque + 16) + ((int)offset)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    internal static unsafe std.cg* rw(std.cf* deque, std.cg* result)
    {
        uint position;
        uint offset = (uint)(*(int*)((int)deque + 12));
        // End iterator built from start plus size, with the usual wrap check.
        position = (uint)(*(int*)((int)deque + 16)) + offset;
        *(int*)result = 0;
        if (offset > position)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)result + 4) = (int)deque;
        *(int*)((int)result + 8) = (int)position;
        return result;
    }

    /// <summary>
    /// A null deque iterator with all three words cleared.
    /// </summary>
    internal static unsafe std.ch* ry(std.ch* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = 0;
        *(int*)((int)iterator + 8) = 0;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool sb(std.ch* iterator, std.ch* _Right)
    {
        // Inequality test with the same-container requirement.
        uint container = (uint)(*(int*)((int)iterator + 4));
        if (container == 0 || (int)container != *(int*)((int)_Right + 4))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((int)iterator + 8) != *(int*)((int)_Right + 8);
    }

    /// <summary>
    /// Only the first word is cleared. sd and se below do the same for their iterator types.
    /// </summary>
    internal static unsafe std.cj* sc(std.cj* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    /// <summary>
    /// Copies the container and position but leaves word 0 cleared.
    /// </summary>
    [SpecialName]
    internal static unsafe std.cb* rb(std.cb* iterator, std.cb* source)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = *(int*)((int)source + 4);
        *(int*)((int)iterator + 8) = *(int*)((int)source + 8);
        return iterator;
    }

    internal static unsafe std.cn* sd(std.cn* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    internal static unsafe std.cu* se(std.cu* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    [SpecialName]
    internal static unsafe std.cq* sf(std.cq* iterator, std.cq* source)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = *(int*)((int)source + 4);
        *(int*)((int)iterator + 8) = *(int*)((int)source + 8);
        // The copy is allowed only when the source's word 0 is set. That word is written into the
        // new iterator only after the check.
        if (*(int*)source == 0)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)source;
        return iterator;
    }

    [SpecialName]
    internal static unsafe std.cv* sg(std.cv* iterator, std.cv* source)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = *(int*)((int)source + 4);
        *(int*)((int)iterator + 8) = *(int*)((int)source + 8);
        // Same copy-then-check order as sf.
        if (*(int*)source == 0)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = *(int*)source;
        return iterator;
    }

    internal static unsafe std.cw._Node** sh(std.cw._Node* _Pnode)
    {
        // Reinterprets the node as a pointer to its own first word, which holds a link to another
        // node.
        return ((std.cw._Node**)_Pnode);
    }

    internal static unsafe IsotopeGrouper.Peak** si(std.cw._Node* _Pnode)
    {
        // The stored Peak pointer sits 8 bytes into the node, after the node's leading words.
        return (IsotopeGrouper.Peak**)((int)_Pnode + 8);
    }

    internal static unsafe std.cx* sn(std.cx* allocator, std.ai* _Al)
    {
        // Returns the target unchanged. The allocator argument is not used. ta, tf and tg follow
        // the same pattern.
        return allocator;
    }

    internal static unsafe void so(std.ai* allocator, IsotopeGrouper.Peak** _Ptr, IsotopeGrouper.Peak** _Val)
    {
        // Constructs in place: it copies the pointer value only when the target slot is non-null.
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    internal static unsafe uint sp(std.aa* vector)
    {
        // Capacity is (end at 12 minus first at 4) divided by four. A vector with no storage
        // reports 0.
        uint first = (uint)(*(int*)((int)vector + 4));
        int capacity;
        if (first == 0)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((int)vector + 12) - (int)first) >> 2;
        }
        return (uint)capacity;
    }

    internal static unsafe std.bp* sq(std.aa* vector, std.bp* result)
    {
        IsotopeGrouper.Peak** first = (IsotopeGrouper.Peak**)(*(int*)((int)vector + 4));
        *(int*)result = 0;
        // A begin iterator holds the vector in word 0 and the element pointer in word 4. The check
        // requires first not to lie past last.
        if ((uint)first > (uint)(*(int*)((int)vector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((int)result + 4) = (int)first;
        return result;
    }

    internal static unsafe std.bo* sq(std.aa* vector, std.bo* result)
    {
        // Same as the overload above, for the other iterator type.
        IsotopeGrouper.Peak** first = (IsotopeGrouper.Peak**)(*(int*)((int)vector + 4));
        *(int*)result = 0;
        if ((uint)first > (uint)(*(int*)((int)vector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((int)result + 4) = (int)first;
        return result;
    }

    internal static unsafe std.bp* sr(std.aa* vector, std.bp* result)
    {
        // End iterator pointing at the last word from offset 8, with the same ordering check.
        IsotopeGrouper.Peak** last = (IsotopeGrouper.Peak**)(*(int*)((int)vector + 8));
        *(int*)result = 0;
        if ((uint)(*(int*)((int)vector + 4)) > (uint)last)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((int)result + 4) = (int)last;
        return result;
    }

    internal static unsafe std.bo* sr(std.aa* vector, std.bo* result)
    {
        // Same as the overload above, for the other iterator type.
        IsotopeGrouper.Peak** last = (IsotopeGrouper.Peak**)(*(int*)((int)vector + 8));
        *(int*)result = 0;
        if ((uint)(*(int*)((int)vector + 4)) > (uint)last)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((int)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// Fills _Count consecutive slots with *_Val and returns the address just past them. Three
    /// slots from 0x2000 return 0x200C, and a count of 0 writes nothing and returns _Ptr.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** su(std.aa* vector, IsotopeGrouper.Peak** _Ptr, uint _Count, IsotopeGrouper.Peak** _Val)
    {
        IsotopeGrouper.Peak** current;
        uint remaining = _Count;
        current = _Ptr;
        if (0 < _Count)
        {
            do
            {
                *(int*)current = *(int*)_Val;
                remaining = remaining - 1;
                current = (IsotopeGrouper.Peak**)((int)current + 4);
            }
            while (remaining > 0);
        }
        return (IsotopeGrouper.Peak**)((int)(_Count*4u) + (int)_Ptr);
    }

    internal static unsafe void sx(std.af* allocator, IsotopeGrouper.IsotopeCluster* _Ptr, IsotopeGrouper.IsotopeCluster* _Val)
    {
        IsotopeGrouper.IsotopeCluster* target;
        void* place = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)((int)_Ptr + 12) = 0;
                lj(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            // If lj throws, constructed stays false and the placement delete runs before the
            // exception continues. That delete has an empty body.
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    internal static unsafe std.cy* ta(std.cy* allocator, std.ai* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Copy constructor: the container and position are copied, and the owner word stays cleared.
    /// </summary>
    [SpecialName]
    internal static unsafe std.bz* qr(std.bz* iterator, std.bz* _Right)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = *(int*)((int)_Right + 4);
        *(int*)((int)iterator + 8) = *(int*)((int)_Right + 8);
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tb(std.bz* iterator, std.bz* _Right)
    {
        uint container = (uint)(*(int*)((int)iterator + 4));
        if (container == 0 || (int)container != *(int*)((int)_Right + 4))
        {
            _invalid_parameter_noinfo();
        }
        // Equality test. It has the same container check as qu but returns the opposite result.
        return *(int*)((int)iterator + 8) == *(int*)((int)_Right + 8);
    }

    internal static unsafe std.bx* tc(std.bx* iterator, uint _Off, std._Container_base* _Pdeque)
    {
        *(int*)iterator = 0;
        // The offset must lie between the deque's start and start plus size, inclusive. With start
        // 3 and size 5, offsets 3 through 8 are accepted.
        if (_Pdeque == null
            || (uint)(*(int*)((int)_Pdeque + 12)) > _Off
            || _Off > (uint)(*(int*)((int)_Pdeque + 16) + *(int*)((int)_Pdeque + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)iterator + 4) = (int)_Pdeque;
        *(int*)((int)iterator + 8) = (int)_Off;
        return iterator;
    }

    internal static unsafe std.cz* tf(std.cz* allocator, std.ck* _Al)
    {
        return allocator;
    }

    internal static unsafe std.ck* tg(std.ck* allocator)
    {
        return allocator;
    }

    [SpecialName]
    internal static unsafe std.ck* tg(std.ck* allocator, std.ck* source)
    {
        // Copying this allocator changes nothing and returns the target.
        return allocator;
    }

    internal static unsafe void ti(std.ck* allocator, IsotopeGrouper.PeakList* _Ptr, IsotopeGrouper.PeakList* _Val)
    {
        IsotopeGrouper.PeakList* target;
        void* place = (void*)_Ptr;
        target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                // Copies _Val into the new list through the two-argument px. If that throws, the
                // empty placement delete runs.
                px((std.bl*)_Ptr, (std.bl*)_Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    internal static unsafe std.cb* rb(std.cb* iterator, uint _Off, std._Container_base* _Pdeque)
    {
        *(int*)iterator = 0;
        // Same range rule as tc, building this iterator type.
        if (_Pdeque == null
            || (uint)(*(int*)((int)_Pdeque + 12)) > _Off
            || _Off > (uint)(*(int*)((int)_Pdeque + 16) + *(int*)((int)_Pdeque + 12)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)((int)iterator + 4) = (int)_Pdeque;
        *(int*)((int)iterator + 8) = (int)_Off;
        return iterator;
    }

    /// <summary>
    /// A null iterator of the type that rc and tl share.
    /// </summary>
    internal static unsafe std.cc* tk(std.cc* iterator)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = 0;
        *(int*)((int)iterator + 8) = 0;
        return iterator;
    }

    [SpecialName]
    internal static unsafe std.cc* tk(std.cc* iterator, std.cc* _Right)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = *(int*)((int)_Right + 4);
        *(int*)((int)iterator + 8) = *(int*)((int)_Right + 8);
        // Copies the container and position. The owner word stays cleared.
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool tn(std.cc* iterator, std.cc* _Right)
    {
        // Equality test with the same-container requirement.
        uint container = (uint)(*(int*)((int)iterator + 4));
        if (container == 0 || (int)container != *(int*)((int)_Right + 4))
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((int)iterator + 8) == *(int*)((int)_Right + 8);
    }

    internal static unsafe std.bl.bm* rf(std.bl.bm* iterator, std.cw._Node* _Pnode, std.bl* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = (int)_Pnode;
        // The node is stored first. The list must be non-null, and only after that check is it
        // written into word 0.
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool to(std.bl.bm* iterator, std.bl.bm* _Right)
    {
        // Equality of list iterators: same non-null list, then compare the nodes.
        uint container = (uint)(*(int*)iterator);
        if (container == 0 || (int)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((int)iterator + 4) == *(int*)((int)_Right + 4);
    }

    internal static unsafe std.bl.bn* tp(std.bl.bn* iterator, std.cw._Node* _Pnode, std.bl* _Plist)
    {
        *(int*)iterator = 0;
        *(int*)((int)iterator + 4) = (int)_Pnode;
        // Same construction as rf, for the other list iterator type.
        if (_Plist == null)
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Plist;
        return iterator;
    }
}
