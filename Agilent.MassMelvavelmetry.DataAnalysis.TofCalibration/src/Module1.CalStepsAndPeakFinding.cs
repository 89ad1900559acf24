/*
 * Reads and writes fields of native calibration steps, peak-finder parameter blocks and a vector
 * of 80-byte peak records through fixed byte offsets, and runs the numeric core of peak detection.
 * The polynomial step setters clear every stored fit result whenever a setting really changes. The
 * traditional step keeps two coefficients and maps an input through its square root. The
 * peak-record vector keeps first, last and end pointers at offsets 4, 8 and 12, and its iterators
 * pair a container pointer with an element pointer. For peak finding, EstimateBaselineNoise
 * refines a baseline passed in, such as the minimum from FindBaselineAndMax; ComputePeakThreshold
 * combines filter settings with spectrum statistics; and ComputePeakMetrics fills centroid, area
 * and width of one located peak.
 */
using System.Runtime.InteropServices;
using NativeCppSupport;

internal partial class Module1
{
    #region TofCalStepPolynomial

    // Property for the TMin
    internal static unsafe void SetPolynomialTMin(TofCalStepPolynomial* step, double tminValue)
    {
        *(int*)((byte*)step + 4) = 0;
        // The value at offset 4 is cleared on every call. The results are cleared only when the
        // new value differs by exact floating-point comparison, so setting the same TMin again
        // keeps an existing fit.
        if (*(double*)((byte*)step + 8) != tminValue)
        {
            // Remove any existing results
            *(double*)((byte*)step + 64) = 0d;
            *(double*)((byte*)step + 72) = 0d;
            *(int*)((byte*)step + 80) = 0;
            *((byte*)step + 84) = 0;
            // The blocks at offsets 92 and 52 are freed and their pointers zeroed along with the
            // neighbouring fields, so a later reset does not free them a second time.
            delete((void*)*(int*)((byte*)step + 92));
            *(int*)((byte*)step + 92) = 0;
            *(int*)((byte*)step + 88) = 0;
            *(double*)((byte*)step + 96) = 0d;
            *(double*)((byte*)step + 104) = 0d;
            delete((void*)*(int*)((byte*)step + 52));
            *(int*)((byte*)step + 52) = 0;
            *(int*)((byte*)step + 44) = 0;
            *(int*)((byte*)step + 48) = 0;
            *((byte*)step + 56) = 0;
        }
        *(double*)((byte*)step + 8) = tminValue;
    }

    internal static unsafe double GetPolynomialTMin(TofCalStepPolynomial* step)
    {
        return *(double*)((byte*)step + 8);
    }

    // Property for the TMax
    internal static unsafe void SetPolynomialTMax(TofCalStepPolynomial* step, double tmaxValue)
    {
        *(int*)((byte*)step + 4) = 0;
        // Same reset sequence as SetPolynomialTMin, keyed on the value at offset 16.
        if (*(double*)((byte*)step + 16) != tmaxValue)
        {
            // Remove any existing results
            *(double*)((byte*)step + 64) = 0d;
            *(double*)((byte*)step + 72) = 0d;
            *(int*)((byte*)step + 80) = 0;
            *((byte*)step + 84) = 0;
            delete((void*)*(int*)((byte*)step + 92));
            *(int*)((byte*)step + 92) = 0;
            *(int*)((byte*)step + 88) = 0;
            *(double*)((byte*)step + 96) = 0d;
            *(double*)((byte*)step + 104) = 0d;
            delete((void*)*(int*)((byte*)step + 52));
            *(int*)((byte*)step + 52) = 0;
            *(int*)((byte*)step + 44) = 0;
            *(int*)((byte*)step + 48) = 0;
            *((byte*)step + 56) = 0;
        }
        *(double*)((byte*)step + 16) = tmaxValue;
    }

    internal static unsafe double GetPolynomialTMax(TofCalStepPolynomial* step)
    {
        return *(double*)((byte*)step + 16);
    }

    /// <summary>
    /// Offset 24 is not written by any setter here, so changing TMin, TMax, power or weighting
    /// leaves the order as it was.
    /// </summary>
    internal static unsafe int GetPolynomialOrder(TofCalStepPolynomial* step)
    {
        return *(int*)((byte*)step + 24);
    }

    // Property for the polynomial power
    internal static unsafe void SetPolynomialPower(TofCalStepPolynomial* step, int powerFlags)
    {
        *(int*)((byte*)step + 4) = 0;
        // The flags are compared as one integer, so flipping any single bit counts as a change and
        // discards the fit.
        if (*(int*)((byte*)step + 28) != powerFlags)
        {
            // Remove any existing results
            *(double*)((byte*)step + 64) = 0d;
            *(double*)((byte*)step + 72) = 0d;
            *(int*)((byte*)step + 80) = 0;
            *((byte*)step + 84) = 0;
            delete((void*)*(int*)((byte*)step + 92));
            *(int*)((byte*)step + 92) = 0;
            *(int*)((byte*)step + 88) = 0;
            *(double*)((byte*)step + 96) = 0d;
            *(double*)((byte*)step + 104) = 0d;
            delete((void*)*(int*)((byte*)step + 52));
            *(int*)((byte*)step + 52) = 0;
            *(int*)((byte*)step + 44) = 0;
            *(int*)((byte*)step + 48) = 0;
            *((byte*)step + 56) = 0;
        }
        *(int*)((byte*)step + 28) = powerFlags;
    }

    internal static unsafe int GetPolynomialPower(TofCalStepPolynomial* step)
    {
        return *(int*)((byte*)step + 28);
    }

    // Property for the weighting scheme
    internal static unsafe void SetPolynomialWeighting(TofCalStepPolynomial* step, TofCal_CalWtEnum weighting)
    {
        *(int*)((byte*)step + 4) = 0;
        // The enum is stored and compared as its int value at offset 32.
        if (*(int*)((byte*)step + 32) != (int)weighting)
        {
            // Remove any existing results
            *(double*)((byte*)step + 64) = 0d;
            *(double*)((byte*)step + 72) = 0d;
            *(int*)((byte*)step + 80) = 0;
            *((byte*)step + 84) = 0;
            delete((void*)*(int*)((byte*)step + 92));
            *(int*)((byte*)step + 92) = 0;
            *(int*)((byte*)step + 88) = 0;
            *(double*)((byte*)step + 96) = 0d;
            *(double*)((byte*)step + 104) = 0d;
            delete((void*)*(int*)((byte*)step + 52));
            *(int*)((byte*)step + 52) = 0;
            *(int*)((byte*)step + 44) = 0;
            *(int*)((byte*)step + 48) = 0;
            *((byte*)step + 56) = 0;
        }
        *(int*)((byte*)step + 32) = (int)weighting;
    }

    internal static unsafe TofCal_CalWtEnum GetPolynomialWeighting(TofCalStepPolynomial* step)
    {
        return (TofCal_CalWtEnum)(*(int*)((byte*)step + 32));
    }

    /// <summary>
    /// Returns the field at offset 4. Each polynomial setter resets it to zero, as do
    /// AssignTraditional, GetTraditionalDerivatives and GetTraditionalMassForTime.
    /// </summary>
    internal static unsafe int GetPolynomialNumMeasurements(TofCalStepPolynomial* step)
    {
        return *(int*)((byte*)step + 4);
    }

    /// <summary>
    /// The result does not depend on the step; the pointer is not read.
    /// </summary>
    internal static unsafe TofCalFormula GetPolynomialFormulaType(TofCalStepPolynomial* step)
    {
        return TofCalFormula.Polynomial;
    }

    /// <summary>
    /// Offset 36 is neither cleared nor set by the setters above.
    /// </summary>
    internal static unsafe int GetPolynomialFormulaSpecificFlags(TofCalStepPolynomial* step)
    {
        return *(int*)((byte*)step + 36);
    }

    #endregion

    #region TofCalStepTraditional

    /// <summary>
    /// Copies A (offset 8) and To (offset 16) from rhs and returns step so assignments can chain.
    /// Offset 4 of the target is zeroed even on self-assignment, and rhs's offset 4 is never
    /// copied.
    /// </summary>
    internal static unsafe TofCalStepTraditional* AssignTraditional(TofCalStepTraditional* step, TofCalStepTraditional* rhs)
    {
        *(int*)((byte*)step + 4) = 0;
        if (step != rhs)
        {
            *(double*)((byte*)step + 8) = *(double*)((byte*)rhs + 8);
            *(double*)((byte*)step + 16) = *(double*)((byte*)rhs + 16);
        }
        return step;
    }

    /// <summary>
    /// Unlike the polynomial setters, the traditional setters write the value directly and clear
    /// nothing.
    /// </summary>
    internal static unsafe void SetTraditionalA(TofCalStepTraditional* step, double aValue)
    {
        *(double*)((byte*)step + 8) = aValue;
    }

    internal static unsafe double GetTraditionalA(TofCalStepTraditional* step)
    {
        return *(double*)((byte*)step + 8);
    }

    internal static unsafe void SetTraditionalTo(TofCalStepTraditional* step, double toValue)
    {
        *(double*)((byte*)step + 16) = toValue;
    }

    internal static unsafe double GetTraditionalTo(TofCalStepTraditional* step)
    {
        return *(double*)((byte*)step + 16);
    }

    internal static unsafe int GetTraditionalNumMeasurements(TofCalStepTraditional* step)
    {
        return *(int*)((byte*)step + 4);
    }

    internal static unsafe TofCalFormula GetTraditionalFormulaType(TofCalStepTraditional* step)
    {
        return TofCalFormula.Traditional;
    }

    /// <summary>
    /// A fixed value; the step's fields are not consulted.
    /// </summary>
    internal static unsafe int GetTraditionalFormulaSpecificFlags(TofCalStepTraditional* step)
    {
        return 2;
    }

    /// <summary>
    /// coefficients must have room for two doubles: index 0 receives A and index 1 receives To.
    /// </summary>
    internal static unsafe void GetTraditionalDerivatives(TofCalStepTraditional* step, double* coefficients)
    {
        *(int*)((byte*)step + 4) = 0;
        coefficients[0] = *(double*)((byte*)step + 8);
        coefficients[1] = *(double*)((byte*)step + 16);
    }

    /// <summary>
    /// For inputs of zero or more the result is Sqrt(mass) / A + To; for example A = 2, To = 1 and
    /// mass = 16 give 4 / 2 + 1 = 3.
    /// </summary>
    internal static unsafe double GetTraditionalMassForTime(TofCalStepTraditional* step, double mass)
    {
        *(int*)((byte*)step + 4) = 0;
        // A negative input returns To alone instead of taking the square root of a negative
        // number, which Math.Sqrt would turn into NaN.
        if (mass < 0d)
        {
            return *(double*)((byte*)step + 16);
        }
        return System.Math.Sqrt(mass) / *(double*)((byte*)step + 8) + *(double*)((byte*)step + 16);
    }

    #endregion

    #region Parameter structures

    /// <summary>
    /// Zeroes five doubles; ComputePeakThreshold later reads the ones at offsets 8, 24 and 32.
    /// </summary>
    internal static unsafe S_SpecInfo* InitSpecInfo(S_SpecInfo* specInfo)
    {
        *(double*)specInfo = 0d;
        *(double*)((byte*)specInfo + 8) = 0d;
        *(double*)((byte*)specInfo + 16) = 0d;
        *(double*)((byte*)specInfo + 24) = 0d;
        *(double*)((byte*)specInfo + 32) = 0d;
        return specInfo;
    }

    /// <summary>
    /// Zeroes the int indices at offsets 0, 4 and 8 and the doubles from 16 to 64.
    /// ComputePeakMetrics treats the ints as start, apex and end index and writes centroid, area
    /// and width at 48, 56 and 64.
    /// </summary>
    internal static unsafe S_PeakInfo* InitPeakInfo(S_PeakInfo* peak)
    {
        *(int*)peak = 0;
        *(int*)((byte*)peak + 4) = 0;
        *(int*)((byte*)peak + 8) = 0;
        *(double*)((byte*)peak + 16) = 0d;
        *(double*)((byte*)peak + 24) = 0d;
        *(double*)((byte*)peak + 32) = 0d;
        *(double*)((byte*)peak + 40) = 0d;
        *(double*)((byte*)peak + 48) = 0d;
        *(double*)((byte*)peak + 56) = 0d;
        *(double*)((byte*)peak + 64) = 0d;
        return peak;
    }

    /// <summary>
    /// Writes three int defaults and three double defaults; bytes 12 to 15 are not touched.
    /// </summary>
    internal static unsafe S_BaselineParameters* InitBaselineParameters(S_BaselineParameters* parameters)
    {
        *(int*)parameters = 200;
        *(int*)((byte*)parameters + 4) = 4;
        *(int*)((byte*)parameters + 8) = 10;
        *(double*)((byte*)parameters + 16) = 0.02;
        *(double*)((byte*)parameters + 24) = 0.05;
        *(double*)((byte*)parameters + 32) = 0.25;
        return parameters;
    }

    /// <summary>
    /// With these defaults ComputePeakThreshold gets a relative term of 1 percent of the range, an
    /// absolute term of 100 × 1 = 100, a noise term of 0, and an offset term equal to minus the
    /// value at specInfo offset 24.
    /// </summary>
    internal static unsafe S_PeakFilterParameters* InitPeakFilterParameters(S_PeakFilterParameters* parameters)
    {
        *(int*)parameters = 20;
        *(int*)((byte*)parameters + 4) = 1;
        *(double*)((byte*)parameters + 8) = 100d;
        *(double*)((byte*)parameters + 16) = 1d;
        *(double*)((byte*)parameters + 24) = 0d;
        *(double*)((byte*)parameters + 32) = 0d;
        return parameters;
    }

    /// <summary>
    /// Only offsets 0 and 8 are written; InitPeakFinderContext places this block at offset 80 and
    /// its own double at 96.
    /// </summary>
    internal static unsafe S_PeakLocateParameters* InitPeakLocateParameters(S_PeakLocateParameters* parameters)
    {
        *(int*)parameters = 2;
        *(double*)((byte*)parameters + 8) = 0.4;
        return parameters;
    }

    /// <summary>
    /// The context is three consecutive blocks: baseline parameters at 0, filter parameters at 40
    /// and locate parameters at 80, then a double at 96. Each Init call must get the matching
    /// interior pointer, since a shifted offset would overwrite a neighbouring block's defaults.
    /// </summary>
    internal static unsafe PeakFinderContext* InitPeakFinderContext(PeakFinderContext* context)
    {
        InitBaselineParameters((S_BaselineParameters*)context);
        InitPeakFilterParameters((S_PeakFilterParameters*)((byte*)context + 40));
        InitPeakLocateParameters((S_PeakLocateParameters*)((byte*)context + 80));
        *(double*)((byte*)context + 96) = 20d;
        return context;
    }

    internal static unsafe PeakSummary* InitPeakSummary(PeakSummary* summary)
    {
        *(float*)summary = 0f;
        *(int*)((byte*)summary + 4) = 0;
        *(int*)((byte*)summary + 8) = 0;
        *(int*)((byte*)summary + 12) = 0;
        *(int*)((byte*)summary + 16) = 0;
        return summary;
    }

    #endregion

    #region Peak info storage

    /// <summary>
    /// Frees the element buffer first; bit 0 of flags also frees the vector object itself, after
    /// which the returned pointer no longer refers to live memory.
    /// </summary>
    internal static unsafe void* DeletingDestructPeakInfoVector(PeakInfoVector* vector, uint flags)
    {
        PeakInfoVectorTidy(vector);
        if ((flags & 1u) != 0u)
        {
            delete((void*)vector);
        }
        return (void*)vector;
    }

    /// <summary>
    /// Releases the element buffer but not the vector object.
    /// </summary>
    internal static unsafe void DestructPeakInfoVector(PeakInfoVector* vector)
    {
        PeakInfoVectorTidy(vector);
    }

    /// <summary>
    /// The iterator stores the vector in its first word and the element pointer in its second. A
    /// pointer outside first..last leads to _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe PeakInfoIterator* PeakInfoVectorBegin(PeakInfoVector* vector, PeakInfoIterator* result)
    {
        S_PeakInfo* first = (S_PeakInfo*)*(int*)((byte*)vector + 4);
        ku((_Iterator_base*)result);
        if (vector == null || (uint)*(int*)((byte*)vector + 4) > (uint)first || !((uint)first <= (uint)*(int*)((byte*)vector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((byte*)result + 4) = (int)first;
        return result;
    }

    /// <summary>
    /// Same check as PeakInfoVectorBegin, using the last pointer at offset 8, which marks one past
    /// the final stored record.
    /// </summary>
    internal static unsafe PeakInfoIterator* PeakInfoVectorEnd(PeakInfoVector* vector, PeakInfoIterator* result)
    {
        S_PeakInfo* last = (S_PeakInfo*)*(int*)((byte*)vector + 8);
        ku((_Iterator_base*)result);
        if (vector == null || (uint)*(int*)((byte*)vector + 4) > (uint)last || !((uint)last <= (uint)*(int*)((byte*)vector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)result = (int)vector;
        *(int*)((byte*)result + 4) = (int)last;
        return result;
    }

    /// <summary>
    /// A vector with no buffer reports zero without subtracting pointers.
    /// </summary>
    internal static unsafe uint PeakInfoVectorSize(PeakInfoVector* vector)
    {
        if (*(int*)((byte*)vector + 4) == 0)
        {
            return 0u;
        }
        // The byte distance is divided by the 80-byte record size; for example a first of 1000 and
        // a last of 1240 give 3 records.
        return (uint)((*(int*)((byte*)vector + 8) - *(int*)((byte*)vector + 4)) / 80);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PeakInfoIteratorNotEquals(PeakInfoConstIterator* iterator, PeakInfoConstIterator* right)
    {
        // Both iterators must belong to the same non-null container; only then is comparing their
        // element pointers meaningful.
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) != *(int*)((byte*)right + 4);
    }

    /// <summary>
    /// Frees the buffer only when one exists, then zeroes first, last and end, so a second call
    /// finds no buffer and frees nothing.
    /// </summary>
    internal static unsafe void PeakInfoVectorTidy(PeakInfoVector* vector)
    {
        if (*(int*)((byte*)vector + 4) != 0)
        {
            delete((void*)*(int*)((byte*)vector + 4));
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Same range rule as PeakInfoVectorBegin: ptr must lie within the container's first and last
    /// pointers.
    /// </summary>
    internal static unsafe PeakInfoIterator* InitPeakInfoIterator(PeakInfoIterator* iterator, S_PeakInfo* ptr, _Container_base* container)
    {
        ku((_Iterator_base*)iterator);
        if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)ptr || !((uint)ptr <= (uint)*(int*)((byte*)container + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)container;
        *(int*)((byte*)iterator + 4) = (int)ptr;
        return iterator;
    }

    /// <summary>
    /// Only the element pointer is written here, to null.
    /// </summary>
    internal static unsafe PeakInfoIterator* InitPeakInfoIterator(PeakInfoIterator* iterator)
    {
        ku((_Iterator_base*)iterator);
        *(int*)((byte*)iterator + 4) = 0;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PeakInfoIteratorEquals(PeakInfoConstIterator* iterator, PeakInfoConstIterator* right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((byte*)iterator + 4) == *(int*)((byte*)right + 4);
    }

    /// <summary>
    /// Has no body. As InitPeakInfo shows, the records hold only ints and doubles, so their memory
    /// goes back only when the buffer is freed.
    /// </summary>
    internal static unsafe void DestroyPeakInfoVectorRange(PeakInfoVector* vector, S_PeakInfo* first, S_PeakInfo* last)
    {
    }

    /// <summary>
    /// Frees the whole block at ptr; count and allocator are ignored.
    /// </summary>
    internal static unsafe void DeallocatePeakInfo(NativeAlignedRecord* allocator, S_PeakInfo* ptr, uint count)
    {
        delete((void*)ptr);
    }

    internal static unsafe PeakInfoConstIterator* InitPeakInfoConstIterator(PeakInfoConstIterator* iterator, S_PeakInfo* ptr, _Container_base* container)
    {
        ku((_Iterator_base*)iterator);
        if (container == null || (uint)*(int*)((byte*)container + 4) > (uint)ptr || !((uint)ptr <= (uint)*(int*)((byte*)container + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)container;
        *(int*)((byte*)iterator + 4) = (int)ptr;
        return iterator;
    }

    internal static unsafe PeakInfoConstIterator* InitPeakInfoConstIterator(PeakInfoConstIterator* iterator)
    {
        ku((_Iterator_base*)iterator);
        *(int*)((byte*)iterator + 4) = 0;
        return iterator;
    }

    internal static unsafe PeakInfoRandomIterator* InitPeakInfoRandomIterator(PeakInfoRandomIterator* iterator)
    {
        ku((_Iterator_base*)iterator);
        return iterator;
    }

    internal static unsafe void DestroyPeakInfoRange(S_PeakInfo* first, S_PeakInfo* last, NativeAlignedRecord* allocator)
    {
    }

    internal static unsafe void DestroyPeakInfoRange(S_PeakInfo* first, S_PeakInfo* last, NativeAlignedRecord* allocator, _Nonscalar_ptr_iterator_tag category)
    {
    }

    /// <summary>
    /// Resets the vector to empty before anything else, so a false return for zero capacity leaves
    /// first, last and end all zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool BuyPeakInfoVector(PeakInfoVector* vector, uint capacity)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        if (capacity == 0u)
        {
            return false;
        }
        uint maxSize = 53687091u;
        // Capacities above 53687091 go to amh and allocate nothing here, yet the method still
        // reaches the true return with all pointers zero.
        if (maxSize < capacity)
        {
            amh();
        }
        else
        {
            *(int*)((byte*)vector + 4) = (int)amt(capacity, 0);
            *(int*)((byte*)vector + 8) = *(int*)((byte*)vector + 4);
            *(int*)((byte*)vector + 12) = *(int*)((byte*)vector + 4) + (int)capacity * 80;
        }
        // On the allocating path amt's result becomes both first and last, so size is 0 and
        // capacity equals the request; capacity 3 puts end 240 bytes past first.
        return true;
    }

    internal static unsafe PeakInfoVectorValue* InitPeakInfoVectorValue(PeakInfoVectorValue* value, NativeAlignedRecord* allocator)
    {
        return value;
    }

    internal static unsafe NativeAlignedRecord* InitAlignedRecord(NativeAlignedRecord* record)
    {
        return record;
    }

    internal static unsafe NativeAlignedRecord* AssignAlignedRecord(NativeAlignedRecord* record, NativeAlignedRecord* other)
    {
        return record;
    }

    /// <summary>
    /// Same limit as the one checked in BuyPeakInfoVector and returned by AlignedRecordMaxSize.
    /// </summary>
    internal static unsafe uint PeakInfoVectorMaxSize(PeakInfoVector* vector)
    {
        return 53687091u;
    }

    /// <summary>
    /// The result is used as the start of a peak-record buffer, as BuyPeakInfoVector does with its
    /// own amt call.
    /// </summary>
    internal static unsafe S_PeakInfo* AllocatePeakInfo(NativeAlignedRecord* allocator, uint count)
    {
        return amt(count, 0);
    }

    internal static unsafe uint AlignedRecordMaxSize(NativeAlignedRecord* allocator)
    {
        return 53687091u;
    }

    internal static unsafe _Nonscalar_ptr_iterator_tag GetPeakInfoIteratorCategory(S_PeakInfo** first, S_PeakInfo** last)
    {
        return default(_Nonscalar_ptr_iterator_tag);
    }

    internal static unsafe void DestroyPeakInfo(NativeAlignedRecord* allocator, S_PeakInfo* ptr)
    {
    }

    /// <summary>
    /// Uses the end pointer at offset 12, so capacity minus size is the number of records that fit
    /// before the buffer is full.
    /// </summary>
    internal static unsafe uint PeakInfoVectorCapacity(PeakInfoVector* vector)
    {
        if (*(int*)((byte*)vector + 4) == 0)
        {
            return 0u;
        }
        return (uint)((*(int*)((byte*)vector + 12) - *(int*)((byte*)vector + 4)) / 80);
    }

    /// <summary>
    /// Requires both iterators on one non-null container and returns the distance in records,
    /// positive when iterator lies past right.
    /// </summary>
    internal static unsafe int PeakInfoIteratorDifference(PeakInfoIterator* iterator, PeakInfoConstIterator* right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) / 80;
    }

    internal static unsafe PeakInfoIterator* PeakInfoIteratorAdvance(PeakInfoIterator* iterator, int offset)
    {
        anh((PeakInfoConstIterator*)iterator, offset);
        return iterator;
    }

    internal static unsafe int PeakInfoConstIteratorDifference(PeakInfoConstIterator* iterator, PeakInfoConstIterator* right)
    {
        if (*(int*)iterator == 0 || *(int*)iterator != *(int*)right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((byte*)iterator + 4) - *(int*)((byte*)right + 4)) / 80;
    }

    /// <summary>
    /// Returns the pointer stored in the first word with no range check; the tag overload below
    /// does the same.
    /// </summary>
    internal static unsafe S_PeakInfo* CheckedPeakInfoBase(S_PeakInfo** iterator)
    {
        return (S_PeakInfo*)*(int*)iterator;
    }

    internal static unsafe S_PeakInfo* CheckedPeakInfoBase(S_PeakInfo** iterator, _Unchanged_checked_iterator_base_type_tag tag)
    {
        return (S_PeakInfo*)*(int*)iterator;
    }

    internal static unsafe random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* category, S_PeakInfo** first, S_PeakInfo** last)
    {
        return category;
    }

    internal static unsafe void ValidatePeakInfoPointer(S_PeakInfo* ptr)
    {
    }

    /// <summary>
    /// Passes the vector itself as the allocator argument to aoa.
    /// </summary>
    internal static unsafe S_PeakInfo* UninitializedCopyPeakInfo(PeakInfoVector* vector, S_PeakInfo* first, S_PeakInfo* last, S_PeakInfo* ptr)
    {
        return aoa(first, last, ptr, (NativeAlignedRecord*)vector);
    }

    /// <summary>
    /// Reads the iterator's element word without checking it against the container.
    /// </summary>
    internal static unsafe S_PeakInfo* UncheckedPeakInfoPointer(PeakInfoIterator* iterator)
    {
        return (S_PeakInfo*)*(int*)((byte*)iterator + 4);
    }

    internal static unsafe _Undefined_move_tag GetPeakInfoMoveCategory(S_PeakInfo** iterator)
    {
        return default(_Undefined_move_tag);
    }

    #endregion

    #region Peak finding

    /// <summary>
    /// Takes the largest of four candidate thresholds and returns 0 in every case; context is not
    /// read. With the default filter values and spectrum values 1000 at offset 8, 100 at 24 and 5
    /// at 32: relative 900 × 1 / 100 = 9, absolute 100, offset −100, noise 0, so the threshold is
    /// 100.
    /// </summary>
    internal static unsafe int ComputePeakThreshold(PeakFinderContext* context, S_PeakFilterParameters* parameters, S_SpecInfo* specInfo, double* threshold)
    {
        *threshold = 0d;
        double range = *(double*)((byte*)specInfo + 8) - *(double*)((byte*)specInfo + 24);
        double relativeThreshold = range * *(double*)((byte*)parameters + 16) / 100d;
        double absoluteThreshold = *(double*)((byte*)parameters + 8) * *(int*)((byte*)parameters + 4);
        double offsetThreshold = *(double*)((byte*)parameters + 32) * *(int*)((byte*)parameters + 4) - *(double*)((byte*)specInfo + 24);
        double noiseThreshold = *(double*)((byte*)parameters + 24) * *(double*)((byte*)specInfo + 32);
        double result = relativeThreshold;
        if (absoluteThreshold > result)
        {
            result = absoluteThreshold;
        }
        if (offsetThreshold > result)
        {
            result = offsetThreshold;
        }
        if (noiseThreshold > result)
        {
            result = noiseThreshold;
        }
        // A result below the value at offset 32 is replaced by three times that value, not by the
        // value itself; with 200 there and a result of 100, the threshold becomes 600.
        if (result < *(double*)((byte*)specInfo + 32))
        {
            result = *(double*)((byte*)specInfo + 32) * 3d;
        }
        *threshold = result;
        return 0;
    }

    /// <summary>
    /// Needs start ≤ apex ≤ end indices into yArray and the peak height at offset 40. Positions
    /// come from xArray when it is given, otherwise from firstX + index × deltaX. When centroid or
    /// area is requested and no point rises above the floor, it returns false before writing any
    /// output or applying the summed-spectrum scaling.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComputePeakMetrics(PeakFinderContext* context, S_PeakInfo* loc, double* xArray, double firstX, double deltaX, float* yArray, int summedSpectrumCount, double minMassAssignThreshold, [MarshalAs(UnmanagedType.U1)] bool doCentroid, [MarshalAs(UnmanagedType.U1)] bool doWidth, [MarshalAs(UnmanagedType.U1)] bool doArea)
    {
        int startIndex = *(int*)loc;
        int apexIndex = *(int*)((byte*)loc + 4);
        int endIndex = *(int*)((byte*)loc + 8);
        double peakHeight = *(double*)((byte*)loc + 40);
        double startY = yArray[startIndex];
        double endY = yArray[endIndex];
        // Each side's half height is the midpoint between that edge's y and the apex height; start
        // 10, end 20 and height 100 give 55 and 60.
        double leftHalfHeight = (startY + peakHeight) / 2d;
        double rightHalfHeight = (peakHeight + endY) / 2d;

        if (doCentroid || doArea)
        {
            // The floor is the lower edge value, raised to minMassAssignThreshold but never above
            // the lower half height. With the numbers above, a threshold of 30 gives 30, and a
            // threshold of 70 is capped at 55.
            double halfHeight = leftHalfHeight;
            if (rightHalfHeight < halfHeight)
            {
                halfHeight = rightHalfHeight;
            }
            double floor = startY;
            if (floor > endY)
            {
                floor = endY;
            }
            if (floor < minMassAssignThreshold)
            {
                floor = minMassAssignThreshold;
            }
            if (floor > halfHeight)
            {
                floor = halfHeight;
            }

            double weightedPosition = 0d;
            double area = 0d;
            double totalWeight = 0d;
            // area sums every raw y from start to end, including the part below the floor. The
            // centroid weights only points above the floor.
            for (int i = startIndex; i <= endIndex; i++)
            {
                double y = yArray[i];
                area += y;
                if (y > floor)
                {
                    double excess = y - floor;
                    // Cubing the excess lets points near the top dominate; a point 10 above the
                    // floor weighs 1000, one 2 above weighs 8.
                    double weight = excess * excess * excess;
                    weightedPosition += (xArray == null ? i : xArray[i]) * weight;
                    totalWeight += weight;
                }
            }

            if (totalWeight <= 0d)
            {
                return false;
            }
            if (doCentroid)
            {
                // Without xArray the weighted mean is an index, converted with firstX and deltaX;
                // a mean index of 12.5, firstX 100 and deltaX 0.5 give 106.25.
                if (xArray == null)
                {
                    *(double*)((byte*)loc + 48) = firstX + weightedPosition / totalWeight * deltaX;
                }
                else
                {
                    *(double*)((byte*)loc + 48) = weightedPosition / totalWeight;
                }
            }
            if (doArea)
            {
                *(double*)((byte*)loc + 56) = area;
            }
        }

        // Width is the distance between the two interpolated half-height crossings, not a count of
        // points.
        if (doWidth)
        {
            int left = apexIndex - 1;
            // Walks outward from the apex until a point falls below the half height; the crossing
            // then lies between left and left + 1.
            while (left >= startIndex && !(yArray[left] < leftHalfHeight))
            {
                left--;
            }
            double leftLowY = yArray[left];
            double leftHighY = yArray[left + 1];

            int right = apexIndex + 1;
            while (right <= endIndex && !(yArray[right] < rightHalfHeight))
            {
                right++;
            }
            double rightHighY = yArray[right - 1];
            double rightLowY = yArray[right];

            double leftLowX, leftHighX, rightHighX, rightLowX;
            if (xArray == null)
            {
                leftLowX = left;
                leftHighX = leftLowX + 1d;
                rightHighX = right - 1;
                rightLowX = rightHighX + 1d;
            }
            else
            {
                leftLowX = xArray[left];
                leftHighX = xArray[left + 1];
                rightHighX = xArray[right - 1];
                rightLowX = xArray[right];
            }
            // Linear interpolation: with index 5 at y 40, index 6 at y 80 and a half height of 55,
            // leftX = 5 + 15 × 1 / 40 = 5.375.
            double leftX = leftLowX + (leftHalfHeight - leftLowY) * (leftHighX - leftLowX) / (leftHighY - leftLowY);
            double rightX = rightHighX + (rightHalfHeight - rightHighY) * (rightLowX - rightHighX) / (rightLowY - rightHighY);
            *(double*)((byte*)loc + 64) = rightX - leftX;
        }

        // Intensities are divided by the number of summed spectra; the centroid at 48 and the
        // width at 64 are left as they are. The half heights above used the summed height, read
        // before this division.
        if (summedSpectrumCount > 1)
        {
            *(double*)((byte*)loc + 24) = *(double*)((byte*)loc + 24) / summedSpectrumCount;
            *(double*)((byte*)loc + 16) = *(double*)((byte*)loc + 16) / summedSpectrumCount;
            *(double*)((byte*)loc + 32) = *(double*)((byte*)loc + 32) / summedSpectrumCount;
            *(double*)((byte*)loc + 40) = *(double*)((byte*)loc + 40) / summedSpectrumCount;
            *(double*)((byte*)loc + 56) = *(double*)((byte*)loc + 56) / summedSpectrumCount;
        }
        return true;
    }

    /// <summary>
    /// One pass finds the minimum and the first index holding the maximum; the baseline output is
    /// simply the minimum. Empty input returns 1 with all outputs zero.
    /// </summary>
    internal static unsafe int FindBaselineAndMax(SpectrumScanState* state, float* yArray, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
    {
        *bline = 0d;
        *minY = 0d;
        *maxY = 0d;
        *idxAtMaxY = 0;
        if (numPoints <= 0)
        {
            return 1;
        }

        double min = yArray[0];
        double max = min;
        int maxIndex = 0;
        // The else is enough because a value below the running minimum can never also exceed the
        // running maximum.
        for (int i = 1; i < numPoints; i++)
        {
            if (yArray[i] < min)
            {
                min = yArray[i];
            }
            else if (yArray[i] > max)
            {
                max = yArray[i];
                maxIndex = i;
            }
        }
        *bline = min;
        *minY = min;
        *maxY = max;
        *idxAtMaxY = maxIndex;
        return 0;
    }

    /// <summary>
    /// Scans the nonzero span in windows of noiseWindow points and keeps windows whose sum is close
    /// to window × *baseline, so *baseline must hold a starting estimate on entry. On success
    /// *numPoints becomes the count of accepted points, *baseline their mean and *noise three times
    /// their standard deviation.
    /// </summary>
    internal static unsafe int EstimateBaselineNoise(SpectrumScanState* state, float* yArray, int* numPoints, int numZeroes, int noiseWindow, double initTol, double* baseline, double* noise)
    {
        int status = 0;
        *noise = 0d;
        if (*numPoints <= 0 || yArray == null)
        {
            return 1;
        }
        // Two zeros of each long zero run are kept, so numZeroes below 2 is raised to 2.
        if (numZeroes < 2)
        {
            numZeroes = 2;
        }

        // Leading and trailing zeros are trimmed; first and last bound the span that is scanned.
        int first = 0;
        while (first < *numPoints && yArray[first] == 0d)
        {
            first++;
        }
        int last = *numPoints - 1;
        while (last >= first && yArray[last] == 0d)
        {
            last--;
        }

        // Input that is all zeros, or has a single nonzero point, yields zero baseline, noise and
        // point count with status 0.
        if (first >= last)
        {
            *numPoints = 0;
            *baseline = 0d;
            *noise = 0d;
            return 0;
        }

        int count = 0;
        double sumSquares = 0d;
        double sum = 0d;
        double tolerance = initTol;
        while (count == 0)
        {
            int window = noiseWindow;
            double windowTolerance = tolerance * noiseWindow;
            double expectedSum = window * *baseline;
            int zeroEnd = first;
            int pointsInWindow = 0;
            double windowSum = 0d;
            double windowSquares = 0d;
            for (int i = first; i <= last; i++)
            {
                // A zero run longer than numZeroes is collapsed: i jumps to the second-to-last
                // zero, so the run adds exactly two zeros. For zeros at 10 to 15 with numZeroes 2,
                // zeroEnd is 16 and only indices 14 and 15 are used.
                if (yArray[i] == 0d && zeroEnd <= i)
                {
                    zeroEnd = i + 1;
                    while (zeroEnd <= last && yArray[zeroEnd] == 0d)
                    {
                        zeroEnd++;
                    }
                    if (zeroEnd - i > numZeroes)
                    {
                        i = zeroEnd - 2;
                    }
                }
                double y = yArray[i];
                windowSum += y;
                windowSquares += y * y;
                pointsInWindow++;
                // At the last point the window shrinks to the points already gathered, so a final
                // partial window is judged with a tolerance scaled to its own size.
                if (i >= last)
                {
                    window = pointsInWindow;
                    windowTolerance = tolerance * window;
                    expectedSum = window * *baseline;
                }
                if (pointsInWindow >= window)
                {
                    // A window is accepted when its average lies within tolerance of the baseline;
                    // 10 points with baseline 5 and tolerance 0.5 accept sums strictly between 45
                    // and 55.
                    if (System.Math.Abs(windowSum - expectedSum) < windowTolerance)
                    {
                        count += window;
                        sum += windowSum;
                        sumSquares += windowSquares;
                    }
                    pointsInWindow = 0;
                    windowSum = 0d;
                    windowSquares = 0d;
                }
            }
            // If no window was accepted, the whole span is scanned again with twice the tolerance.
            // Status 5 is recorded once the tolerance exceeds 1024 × initTol, and scanning still
            // repeats until some window is accepted.
            tolerance *= 2d;
            if (tolerance > 1024d * initTol)
            {
                status = 5;
            }
        }

        // Mean and variance come from the sum and sum of squares of accepted points only, so
        // points in rejected windows do not affect the noise.
        double mean = sum / count;
        double variance = sumSquares / count - mean * mean;
        // Rounding can make sumSquares / count - mean^2 slightly negative. The variance is then
        // reset to zero so that Sqrt never sees a negative value.
        if (variance < 0d)
        {
            variance = 0d;
        }
        *noise = 3d * System.Math.Sqrt(variance);
        *numPoints = count;
        *baseline = mean;
        return status;
    }

    #endregion
}
