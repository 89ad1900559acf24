/*
 * Low-level helpers for Module1 that work on raw 32-bit memory by byte offset. They cover iterator
 * construction, comparison and stepping for deque, bit and pointer iterators; fill and copy
 * routines over arrays of 4-byte elements; and initializers for scan-record, index-format,
 * compression-request and calibration structures. Pointers are stored as 4-byte ints, so every
 * pointer array here advances in steps of 4. Range checks report through
 * _invalid_parameter_noinfo. The fitting section supplies a model function with parameter
 * derivatives, a power-basis generator, offset-indexed vector and matrix allocators, an
 * overflow-resistant hypotenuse, integer powers, and reset, assign and clone routines for a
 * polynomial calibration step.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Builds a checked iterator in self from _It. The container and position words at +4 and +8
    /// are copied first. The +0 word is copied after a check that it is nonzero, and a zero +0 in
    /// the source is reported through _invalid_parameter_noinfo. Returns self so the call can be
    /// chained.
    /// </summary>
    internal static unsafe std.cq* CopyCheckedIterator(std.cq* self, std.cq* _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = *(int*)((nint)_It + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_It + 8);
        if (*(int*)_It == 0)
        {
            Module1._invalid_parameter_noinfo();
        }

        *(int*)self = *(int*)_It;
        return self;
    }

    /// <summary>
    /// Reads the first 4-byte word at _It and returns it as the raw int** position; the tag
    /// argument only selects this overload.
    /// </summary>
    internal static unsafe int** UncheckedIntPointer(int*** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return (int**)(*(int*)_It);
    }

    /// <summary>
    /// Writes *_Val into _Count consecutive 4-byte slots starting at _First. For _Count 3, the
    /// slots at _First, _First+4 and _First+8 all receive the same pointer value.
    /// </summary>
    internal static unsafe void FillIntPointersRaw(int** _First, uint _Count, int** _Val)
    {
        int** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        // The guard is needed because the loop is do-while: with _Count 0 it would write once and
        // then decrement the unsigned count to 0xFFFFFFFF and keep going.
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (int**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Dest with memmove_s and returns the end of the
    /// written range. The byte count is element count times 4, so for 5 pointers 20 bytes move and
    /// _Dest+20 is returned. memmove_s tolerates overlapping ranges.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** MovePeakPointers(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.ai* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int _Count;
        // Shifting right by 2 turns the byte distance into a pointer count, since each pointer
        // occupies 4 bytes.
        uint NumObjsToCopy = (uint)(int)(((nint)_Last - (nint)_First) >> 2);
        _Count = (int)NumObjsToCopy * 4;
        nint end = _Count + (nint)_Dest;
        // An empty range skips memmove_s and returns _Dest unchanged.
        if (0u < NumObjsToCopy)
        {
            Module1.memmove_s(_Dest, (uint)_Count, _First, (uint)_Count);
        }

        return (IsotopeGrouper.Peak**)end;
    }

    /// <summary>
    /// Copies [_First, _Last) so that the copy ends exactly at _Dest, and returns the start of the
    /// written range. With 3 pointers and _Dest at D, bytes D-12 to D receive them and D-12 is
    /// returned. Because memmove_s handles overlap, a block can be shifted toward higher addresses
    /// within one array.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** CopyPeakPointersBackward(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.random_access_iterator_tag __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int _Count;
        IsotopeGrouper.Peak** _Last_1;
        int Count = (int)(((nint)_Last - (nint)_First) >> 2);
        _Count = Count * 4;
        _Last_1 = (IsotopeGrouper.Peak**)((nint)_Dest - _Count);
        // With an empty range nothing moves and _Dest itself is returned.
        if (Count > 0)
        {
            Module1.memmove_s(_Last_1, (uint)_Count, _First, (uint)_Count);
        }

        return _Last_1;
    }

    /// <summary>
    /// Same unwrap as UncheckedIntPointer, reading the first word at _It as a FirstFollower
    /// pointer.
    /// </summary>
    internal static unsafe IsotopeGrouper.FirstFollower* UncheckedFollower(IsotopeGrouper.FirstFollower** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return (IsotopeGrouper.FirstFollower*)(*(int*)_It);
    }

    /// <summary>
    /// Same first-word unwrap for a uint iterator.
    /// </summary>
    internal static unsafe uint* UncheckedUIntPointer(uint** _It, std._Unchanged_checked_iterator_base_type_tag __unnamed001)
    {
        return (uint*)(*(int*)_It);
    }

    /// <summary>
    /// uint counterpart of MovePeakPointers: moves 4-byte elements to _Dest with memmove_s and
    /// returns the end of the destination range. An empty range returns _Dest.
    /// </summary>
    internal static unsafe uint* MoveUInts(uint* _First, uint* _Last, uint* _Dest, std.df* _Al, std._Undefined_move_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int _Count;
        uint NumObjsToCopy = (uint)(int)(((nint)_Last - (nint)_First) >> 2);
        _Count = (int)NumObjsToCopy * 4;
        nint end = _Count + (nint)_Dest;
        if (0u < NumObjsToCopy)
        {
            Module1.memmove_s(_Dest, (uint)_Count, _First, (uint)_Count);
        }

        return (uint*)end;
    }

    /// <summary>
    /// uint counterpart of CopyPeakPointersBackward: the copied block ends at _Dest and its start
    /// is returned. For 2 elements and _Dest at D, the result is D-8.
    /// </summary>
    internal static unsafe uint* CopyUIntsBackward(uint* _First, uint* _Last, uint* _Dest, std.random_access_iterator_tag __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int _Count;
        uint* _Last_1;
        int Count = (int)(((nint)_Last - (nint)_First) >> 2);
        _Count = Count * 4;
        _Last_1 = (uint*)((nint)_Dest - _Count);
        if (Count > 0)
        {
            Module1.memmove_s(_Last_1, (uint)_Count, _First, (uint)_Count);
        }

        return _Last_1;
    }

    /// <summary>
    /// Raw fill of _Count uint slots with *_Val. The 0 &lt; _Count guard keeps the do-while from
    /// running on an empty request.
    /// </summary>
    internal static unsafe void FillUIntsRaw(uint* _First, uint _Count, uint* _Val)
    {
        uint* _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (uint*)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Returns the caller's tag unchanged; only the overload picked by the iterator type matters,
    /// and the iterator itself is not read.
    /// </summary>
    internal static unsafe std.bidirectional_iterator_tag* GetIteratorCategory(std.bidirectional_iterator_tag* tag, std.bl.bm* iterator)
    {
        return tag;
    }

    /// <summary>
    /// Has no body, so destroying a FirstFollower releases nothing.
    /// </summary>
    internal static unsafe void DestroyFollower(IsotopeGrouper.FirstFollower* _Ptr)
    {
    }

    /// <summary>
    /// Copies only the container word (+4) and offset (+8) from other, and clears +0 instead of
    /// copying it. Returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe std.dx* InitDequeIterator(std.dx* self, std.dx* other)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = *(int*)((nint)other + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)other + 8);
        return self;
    }

    /// <summary>
    /// Copies a single bit. The bit numbered by _Right's +8 field is tested in the word uf gives
    /// for _Right. The bit numbered by self's +8 field in self's word is then set or cleared to
    /// match. With _Right at index 3 the mask is 8; if that bit is on and self's index is 0, self's
    /// word gets |= 1. Other bits of self's word keep their values.
    /// </summary>
    internal static unsafe std.ce* AssignBitReference(std.ce* self, std.ce* _Right)
    {
        uint mask = (uint)(1 << *(int*)((nint)_Right + 8));
        bool flag = (*(int*)Module1.uf(_Right) & (int)mask) != 0;
        int bitSet;
        // bitSet is a plain 0/1 copy of flag, so the branch below depends only on whether the
        // source bit was on.
        if (!flag)
        {
            bitSet = 0;
        }
        else
        {
            bitSet = 1;
        }

        if (bitSet != 0)
        {
            uint* word = Module1.uf(self);
            *(int*)word = *(int*)word | (1 << *(int*)((nint)self + 8));
        }
        else
        {
            uint* word = Module1.uf(self);
            *(int*)word = *(int*)word & ~(1 << *(int*)((nint)self + 8));
        }
        return self;
    }

    /// <summary>
    /// Pre-decrement for the checked bit iterator. It reinterprets self as the plain bit iterator,
    /// which relies on both types sharing the +0/+4/+8 layout, steps it back through
    /// DecrementBitIterator and returns self.
    /// </summary>
    internal static unsafe std.cq* PredecrementCheckedBitIterator(std.cq* self)
    {
        Module1.DecrementBitIterator((std.cv*)self);
        return self;
    }

    /// <summary>
    /// Const-iterator twin of the copying InitDequeIterator: clears +0 and copies the container
    /// (+4) and offset (+8) from _Right.
    /// </summary>
    [SpecialName]
    internal static unsafe std.dy* InitConstDequeIterator(std.dy* self, std.dy* _Right)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_Right + 8);
        return self;
    }

    /// <summary>
    /// Pre-decrement for the plain bit iterator, delegating to DecrementBitIterator and returning
    /// self.
    /// </summary>
    internal static unsafe std.cv* PredecrementBitIterator(std.cv* self)
    {
        Module1.DecrementBitIterator(self);
        return self;
    }

    /// <summary>
    /// Moves a bit iterator one bit back. It holds a container link at +0, a word pointer at +4 and
    /// a bit index at +8. Within a word only the index drops; at index 0 it moves to bit 31 of the
    /// previous 4-byte word. For example, word W bit 5 becomes W bit 4, and word W bit 0 becomes
    /// W-4 bit 31.
    /// </summary>
    internal static unsafe void DecrementBitIterator(std.cv* self)
    {
        uint* first;
        std.db* container;
        uint bit = (uint)(*(int*)((nint)self + 8));
        if (bit != 0u)
        {
            *(int*)((nint)self + 8) = (int)bit - 1;
            return;
        }

        // Crossing into the previous word needs both a container link and a current word pointer.
        if (*(int*)self == 0 || *(int*)((nint)self + 4) == 0)
        {
            Module1._invalid_parameter_noinfo();
        }

        // The container record is taken 4 bytes past the address stored at +0. Its +4 and +8 words
        // serve as the first-word and end pointers checked below.
        container = (std.db*)(*(int*)self + 4);
        first = (uint*)(*(int*)((nint)container + 4));
        // Checks the container: its first-word pointer may not lie beyond its +8 pointer.
        if (!((nuint)first <= (uint)(*(int*)((nint)container + 8))))
        {
            Module1._invalid_parameter_noinfo();
        }

        // A current word equal to the first word is reported rather than silently stepping before
        // the storage.
        if (!((uint)(*(int*)((nint)self + 4)) > (nuint)first))
        {
            Module1._invalid_parameter_noinfo();
        }

        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + -4;
        *(int*)((nint)self + 8) = 31;
    }

    /// <summary>
    /// Adds the distance from _First to _Last into *_Off. Both iterators must refer to the same
    /// nonzero container word (+4), otherwise _invalid_parameter_noinfo is called. The +8 offsets
    /// are subtracted as unsigned values, and the wrapped result added to *_Off acts as a signed
    /// step. For example, _First at 7 and _Last at 4 give 0xFFFFFFFD, lowering *_Off by 3.
    /// </summary>
    internal static unsafe void AccumulateDistance(std.r* _First, std.r* _Last, uint* _Off, std.random_access_iterator_tag __unnamed003)
    {
        uint _Right;
        uint _Left;
        uint _Off_1;
        uint owner = (uint)(*(int*)((nint)_Last + 4));
        if ((owner == 0u) || ((int)owner != *(int*)((nint)_First + 4)))
        {
            Module1._invalid_parameter_noinfo();
        }

        _Left = (uint)(*(int*)((nint)_First + 8));
        _Right = (uint)(*(int*)((nint)_Last + 8));
        if (_Left <= _Right)
        {
            _Off_1 = _Right - _Left;
        }
        else
        {
            _Off_1 = _Right - _Left;
        }

        *(int*)_Off = *(int*)_Off + (int)_Off_1;
    }

    /// <summary>
    /// Converts a range-checked iterator into a deque iterator by taking its container (+4) and
    /// offset (+8) and clearing +0.
    /// </summary>
    internal static unsafe std.dx* MakeDequeIterator(std.dx* self, std.r* _It)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = *(int*)((nint)_It + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_It + 8);
        return self;
    }

    /// <summary>
    /// Tag passthrough used for overload selection over an iterator pair; neither iterator is read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* GetRangeCategory(std.random_access_iterator_tag* tag, std.r* first, std.r* last)
    {
        return tag;
    }

    /// <summary>
    /// Returns a default-initialized tag; first and last are not read.
    /// </summary>
    internal static unsafe std._Nonscalar_ptr_iterator_tag GetPointerCategory(std.r* first, std.r* last)
    {
        std._Nonscalar_ptr_iterator_tag result = default;
        return result;
    }

    /// <summary>
    /// Returns a default-initialized tag without reading the iterator.
    /// </summary>
    internal static unsafe std._Range_checked_iterator_tag GetCheckedCategory(std.r* iterator)
    {
        std._Range_checked_iterator_tag result = default;
        return result;
    }

    /// <summary>
    /// Unwraps a checked peak iterator by returning the raw pointer stored at +4, the same word
    /// GetPeakIteratorPointer reads.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** UncheckedPeakIterator(std.bo* _It, std._Different_checked_iterator_base_type_tag __unnamed001)
    {
        return (IsotopeGrouper.Peak**)(*(int*)((nint)_It + 4));
    }

    /// <summary>
    /// Tag passthrough; the iterator is not read.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* GetPeakIteratorCategory(std.random_access_iterator_tag* tag, IsotopeGrouper.Peak*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Range-checked fill: stores *_Val into _Count consecutive peak-pointer slots. The tags only
    /// select this overload and do not change the loop.
    /// </summary>
    internal static unsafe void FillPeakPointers(IsotopeGrouper.Peak** _First, uint _Count, IsotopeGrouper.Peak** _Val, std.random_access_iterator_tag __unnamed003, std._Range_checked_iterator_tag __unnamed004)
    {
        IsotopeGrouper.Peak** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.Peak**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag passthrough for cluster-pointer iterators.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* GetClusterIteratorCategory(std.random_access_iterator_tag* tag, IsotopeGrouper.IsotopeCluster*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Cluster-pointer fill: each of the _Count slots from _First gets *_Val, and a zero count
    /// writes nothing.
    /// </summary>
    internal static unsafe void FillClusterPointers(IsotopeGrouper.IsotopeCluster** _First, uint _Count, IsotopeGrouper.IsotopeCluster** _Val, std.random_access_iterator_tag __unnamed003, std._Range_checked_iterator_tag __unnamed004)
    {
        IsotopeGrouper.IsotopeCluster** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.IsotopeCluster**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag passthrough for Peak** iterators.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* GetPeakPointerIteratorCategory(std.random_access_iterator_tag* tag, IsotopeGrouper.Peak**** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Fills _Count Peak** slots with *_Val, stepping 4 bytes per slot.
    /// </summary>
    internal static unsafe void FillPeakPointerPointers(IsotopeGrouper.Peak*** _First, uint _Count, IsotopeGrouper.Peak*** _Val, std.random_access_iterator_tag __unnamed003, std._Range_checked_iterator_tag __unnamed004)
    {
        IsotopeGrouper.Peak*** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.Peak***)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag passthrough for PeakList-pointer iterators.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* GetPeakListIteratorCategory(std.random_access_iterator_tag* tag, IsotopeGrouper.PeakList*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Fills _Count PeakList-pointer slots with *_Val.
    /// </summary>
    internal static unsafe void FillPeakListPointers(IsotopeGrouper.PeakList** _First, uint _Count, IsotopeGrouper.PeakList** _Val, std.random_access_iterator_tag __unnamed003, std._Range_checked_iterator_tag __unnamed004)
    {
        IsotopeGrouper.PeakList** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.PeakList**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag passthrough for int-pointer iterators.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* GetIntPointerIteratorCategory(std.random_access_iterator_tag* tag, int*** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Same loop as FillIntPointersRaw, reached through the category-tag overload.
    /// </summary>
    internal static unsafe void FillIntPointers(int** _First, uint _Count, int** _Val, std.random_access_iterator_tag __unnamed003, std._Range_checked_iterator_tag __unnamed004)
    {
        int** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (int**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Copies pointers into uninitialized storage. Pointers need no construction, so this is a
    /// memmove_s of count×4 bytes that returns the destination end. _Al is not used.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** UninitializedCopyPeakPointers(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.ai* _Al)
    {
        int _Count;
        uint NumObjsToCopy = (uint)(int)(((nint)_Last - (nint)_First) >> 2);
        _Count = (int)NumObjsToCopy * 4;
        nint end = _Count + (nint)_Dest;
        if (0u < NumObjsToCopy)
        {
            Module1.memmove_s(_Dest, (uint)_Count, _First, (uint)_Count);
        }

        return (IsotopeGrouper.Peak**)end;
    }

    /// <summary>
    /// uint counterpart of UninitializedCopyPeakPointers, returning _Dest plus the bytes copied.
    /// </summary>
    internal static unsafe uint* UninitializedCopyUInts(uint* _First, uint* _Last, uint* _Dest, std.df* _Al)
    {
        int _Count;
        uint NumObjsToCopy = (uint)(int)(((nint)_Last - (nint)_First) >> 2);
        _Count = (int)NumObjsToCopy * 4;
        nint end = _Count + (nint)_Dest;
        if (0u < NumObjsToCopy)
        {
            Module1.memmove_s(_Dest, (uint)_Count, _First, (uint)_Count);
        }

        return (uint*)end;
    }

    /// <summary>
    /// Tag passthrough for uint iterators.
    /// </summary>
    internal static unsafe std.random_access_iterator_tag* GetUIntIteratorCategory(std.random_access_iterator_tag* tag, uint** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Fills _Count uint slots with *_Val.
    /// </summary>
    internal static unsafe void FillUInts(uint* _First, uint _Count, uint* _Val, std.random_access_iterator_tag __unnamed003, std._Range_checked_iterator_tag __unnamed004)
    {
        uint* _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (uint*)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Returns the raw position stored at +4 of a peak iterator.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** GetPeakIteratorPointer(std.bo* self)
    {
        return (IsotopeGrouper.Peak**)(*(int*)((nint)self + 4));
    }

    /// <summary>
    /// Returns the distance self minus _Right from the +8 offsets only; the containers are not
    /// compared. Unsigned subtraction wraps, and the cast back to int restores the sign. For
    /// example, self at 2 and _Right at 5 give 0xFFFFFFFD, returned as -3.
    /// </summary>
    internal static unsafe int IteratorDifference(std.dx* self, std.dy* _Right)
    {
        uint _Left;
        uint right = (uint)(*(int*)((nint)_Right + 8));
        _Left = (uint)(*(int*)((nint)self + 8));
        uint difference;
        if (right <= _Left)
        {
            difference = _Left - right;
        }
        else
        {
            difference = _Left - right;
        }

        return (int)difference;
    }

    /// <summary>
    /// Same offset difference for two const iterators, with the same wraparound giving negative
    /// results.
    /// </summary>
    internal static unsafe int ConstIteratorDifference(std.dy* self, std.dy* _Right)
    {
        uint _Left;
        uint right = (uint)(*(int*)((nint)_Right + 8));
        _Left = (uint)(*(int*)((nint)self + 8));
        uint difference;
        if (right <= _Left)
        {
            difference = _Left - right;
        }
        else
        {
            difference = _Left - right;
        }

        return (int)difference;
    }

    /// <summary>
    /// Same container and offset copy as MakeDequeIterator; the tag only selects the overload.
    /// </summary>
    internal static unsafe std.dx* MakeDequeIteratorChecked(std.dx* self, std.r* _It, std._Different_checked_iterator_base_type_tag __unnamed001)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = *(int*)((nint)_It + 4);
        *(int*)((nint)self + 8) = *(int*)((nint)_It + 8);
        return self;
    }

    /// <summary>
    /// Tag-less overload of the peak-pointer fill, with identical behaviour.
    /// </summary>
    internal static unsafe void FillPeakPointers(IsotopeGrouper.Peak** _First, uint _Count, IsotopeGrouper.Peak** _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        IsotopeGrouper.Peak** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.Peak**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag-less overload of the cluster-pointer fill.
    /// </summary>
    internal static unsafe void FillClusterPointers(IsotopeGrouper.IsotopeCluster** _First, uint _Count, IsotopeGrouper.IsotopeCluster** _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        IsotopeGrouper.IsotopeCluster** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.IsotopeCluster**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag-less overload of the Peak** fill.
    /// </summary>
    internal static unsafe void FillPeakPointerPointers(IsotopeGrouper.Peak*** _First, uint _Count, IsotopeGrouper.Peak*** _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        IsotopeGrouper.Peak*** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.Peak***)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag-less overload of the PeakList-pointer fill.
    /// </summary>
    internal static unsafe void FillPeakListPointers(IsotopeGrouper.PeakList** _First, uint _Count, IsotopeGrouper.PeakList** _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        IsotopeGrouper.PeakList** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (IsotopeGrouper.PeakList**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Tag-less overload of the int-pointer fill.
    /// </summary>
    internal static unsafe void FillIntPointers(int** _First, uint _Count, int** _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        int** _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (int**)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Scalar-pointer copy: a memmove_s of count×4 bytes from [_First, _Last) to _Dest, returning
    /// _Dest plus the bytes copied.
    /// </summary>
    internal static unsafe IsotopeGrouper.Peak** CopyPeakPointersScalar(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, IsotopeGrouper.Peak** _Dest, std.ai* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int _Count;
        uint NumObjsToCopy = (uint)(int)(((nint)_Last - (nint)_First) >> 2);
        _Count = (int)NumObjsToCopy * 4;
        nint end = _Count + (nint)_Dest;
        if (0u < NumObjsToCopy)
        {
            Module1.memmove_s(_Dest, (uint)_Count, _First, (uint)_Count);
        }

        return (IsotopeGrouper.Peak**)end;
    }

    /// <summary>
    /// uint version of CopyPeakPointersScalar.
    /// </summary>
    internal static unsafe uint* CopyUIntsScalar(uint* _First, uint* _Last, uint* _Dest, std.df* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005)
    {
        int _Count;
        uint NumObjsToCopy = (uint)(int)(((nint)_Last - (nint)_First) >> 2);
        _Count = (int)NumObjsToCopy * 4;
        nint end = _Count + (nint)_Dest;
        if (0u < NumObjsToCopy)
        {
            Module1.memmove_s(_Dest, (uint)_Count, _First, (uint)_Count);
        }

        return (uint*)end;
    }

    /// <summary>
    /// Tag-less uint fill.
    /// </summary>
    internal static unsafe void FillUInts(uint* _First, uint _Count, uint* _Val, std._Range_checked_iterator_tag __unnamed003)
    {
        uint* _First_1;
        uint _Count_1 = _Count;
        _First_1 = _First;
        if (0u < _Count)
        {
            do
            {
                *(int*)_First_1 = *(int*)_Val;
                _Count_1 = _Count_1 - 1u;
                _First_1 = (uint*)((nint)_First_1 + 4);
            }
            while (_Count_1 > 0u);
        }
    }

    /// <summary>
    /// Same conversion as MakeDequeIterator with the arguments in reverse order: result receives
    /// source's container and offset and a cleared +0.
    /// </summary>
    internal static unsafe std.dx* ToDequeIterator(std.r* source, std.dx* result)
    {
        *(int*)result = 0;
        *(int*)((nint)result + 4) = *(int*)((nint)source + 4);
        *(int*)((nint)result + 8) = *(int*)((nint)source + 8);
        return result;
    }

    /// <summary>
    /// Dereferences by treating the mutable iterator as a const one of the same layout and
    /// returning the cluster pointer ahk gives.
    /// </summary>
    internal static unsafe IsotopeGrouper.IsotopeCluster* DereferenceClusterIterator(std.dx* self)
    {
        return Module1.ahk((std.dy*)self);
    }

    /// <summary>
    /// Advances by incrementing the offset at +8. There is no bounds or container check, so the
    /// caller keeps it inside the deque.
    /// </summary>
    internal static unsafe std.dx* IncrementDequeIterator(std.dx* self)
    {
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
        return self;
    }

    /// <summary>
    /// Steps back one offset without any check, so decrementing at offset 0 stores -1.
    /// </summary>
    internal static unsafe std.dx* DecrementDequeIterator(std.dx* self)
    {
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + -1;
        return self;
    }

    /// <summary>
    /// True when the +8 offsets differ. The container words are not compared, so iterators into
    /// different deques with equal offsets count as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorNotEqual(std.dy* self, std.dy* _Right)
    {
        bool result;
        if ((*(uint*)((nint)self + 8) == *(uint*)((nint)_Right + 8)) == false)
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Positions a new iterator at offset _Off in _Pdeque: the container pointer, truncated to 4
    /// bytes, goes to +4, the offset to +8, and +0 is cleared.
    /// </summary>
    internal static unsafe std.dx* InitDequeIterator(std.dx* self, uint _Off, std._Container_base* _Pdeque)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)_Pdeque;
        *(int*)((nint)self + 8) = (int)_Off;
        return self;
    }

    /// <summary>
    /// Const version of IncrementDequeIterator, with no bounds check.
    /// </summary>
    internal static unsafe std.dy* IncrementConstDequeIterator(std.dy* self)
    {
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + 1;
        return self;
    }

    /// <summary>
    /// Const version of DecrementDequeIterator, with no check.
    /// </summary>
    internal static unsafe std.dy* DecrementConstDequeIterator(std.dy* self)
    {
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + -1;
        return self;
    }

    /// <summary>
    /// Compares the +8 offsets only; always the exact negation of ConstIteratorNotEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEqual(std.dy* self, std.dy* _Right)
    {
        return (*(uint*)((nint)self + 8) == *(uint*)((nint)_Right + 8)) != false;
    }

    /// <summary>
    /// Const version of the offset-and-container InitDequeIterator.
    /// </summary>
    internal static unsafe std.dy* InitConstDequeIterator(std.dy* self, uint _Off, std._Container_base* _Pdeque)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = (int)_Pdeque;
        *(int*)((nint)self + 8) = (int)_Off;
        return self;
    }

    /// <summary>
    /// Puts an index-format record in its starting state: 1 in the first int, and zero in the long
    /// at +8, the ints at +16 to +24, the four doubles at +32 to +56 and the int at +64. The same
    /// values at the same relative offsets are written at +136 by InitScanRecord.
    /// </summary>
    internal static unsafe idx_format_t* InitIndexFormat(idx_format_t* self)
    {
        *(int*)self = 1;
        *(long*)((nint)self + 8) = 0L;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 24) = 0;
        *(double*)((nint)self + 32) = 0.0;
        *(double*)((nint)self + 40) = 0.0;
        *(double*)((nint)self + 48) = 0.0;
        *(double*)((nint)self + 56) = 0.0;
        *(int*)((nint)self + 64) = 0;
        return self;
    }

    /// <summary>
    /// Sets a scan record's defaults: several ints start at 1, the int at +56 at 64 and the double
    /// at +88 at 1.0, while the rest are zero. The block from +136 receives exactly what
    /// InitIndexFormat writes, so an index-format-shaped record sits at that offset;
    /// InitCompressRequest reads fields from it.
    /// </summary>
    internal static unsafe ms_scan_rec_t* InitScanRecord(ms_scan_rec_t* self)
    {
        *(int*)self = 1;
        *(int*)((nint)self + 4) = 1;
        *(int*)((nint)self + 8) = 1;
        *(double*)((nint)self + 16) = 0.0;
        *(int*)((nint)self + 24) = 1;
        *(int*)((nint)self + 28) = 1;
        *(double*)((nint)self + 32) = 0.0;
        *(double*)((nint)self + 40) = 0.0;
        *(double*)((nint)self + 48) = 0.0;
        *(int*)((nint)self + 56) = 64;
        *(int*)((nint)self + 60) = 0;
        *(double*)((nint)self + 64) = 0.0;
        *(double*)((nint)self + 72) = 0.0;
        *(double*)((nint)self + 80) = 0.0;
        *(double*)((nint)self + 88) = 1.0;
        *(double*)((nint)self + 96) = 0.0;
        *(int*)((nint)self + 104) = 0;
        *(int*)((nint)self + 108) = 0;
        *(int*)((nint)self + 112) = 0;
        *(int*)((nint)self + 120) = 1;
        *(double*)((nint)self + 128) = 0.0;
        *(int*)((nint)self + 136) = 1;
        *(long*)((nint)self + 136 + 8) = 0L;
        *(int*)((nint)self + 136 + 16) = 0;
        *(int*)((nint)self + 136 + 20) = 0;
        *(int*)((nint)self + 136 + 24) = 0;
        *(double*)((nint)self + 136 + 32) = 0.0;
        *(double*)((nint)self + 136 + 40) = 0.0;
        *(double*)((nint)self + 136 + 48) = 0.0;
        *(double*)((nint)self + 136 + 56) = 0.0;
        *(int*)((nint)self + 136 + 64) = 0;
        return self;
    }

    /// <summary>
    /// Starts a start-delta record with 0.0 in its first double and 1.0 in its second.
    /// </summary>
    internal static unsafe archer_start_delta_t* InitStartDelta(archer_start_delta_t* self)
    {
        *(double*)self = 0.0;
        *(double*)((nint)self + 8) = 1.0;
        return self;
    }

    /// <summary>
    /// Copies four fields of in_rec into the request: the ints at +152, +156 and +160 go to +8, +12
    /// and +16, and the double at +168 goes to +24. These source offsets are +16, +20, +24 and +32
    /// inside the index-format block at +136. Words +0 and +4 are not written here.
    /// </summary>
    internal static unsafe compress_req_t* InitCompressRequest(compress_req_t* self, ms_scan_rec_t* in_rec)
    {
        *(int*)((nint)self + 8) = *(int*)((nint)in_rec + 152);
        *(int*)((nint)self + 16) = *(int*)((nint)in_rec + 160);
        *(int*)((nint)self + 12) = *(int*)((nint)in_rec + 156);
        *(double*)((nint)self + 24) = *(double*)((nint)in_rec + 168);
        return self;
    }

    /// <summary>
    /// Stores comp_flags at +4, the field InitCompressRequest leaves alone.
    /// </summary>
    internal static unsafe void SetCompressFlags(compress_req_t* self, int comp_flags)
    {
        *(int*)((nint)self + 4) = comp_flags;
    }

    /// <summary>
    /// Zeroes the three words of a calibration object.
    /// </summary>
    internal static unsafe TofCalibration* InitCalibration(TofCalibration* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Destruction delegates to ahu, which ClearCalibration and AssignCalibration also call.
    /// </summary>
    internal static unsafe void DestroyCalibration(TofCalibration* self)
    {
        Module1.ahu(self);
    }

    /// <summary>
    /// Copy construction passes self and rhs to ahv and returns self.
    /// </summary>
    [SpecialName]
    internal static unsafe TofCalibration* InitCalibration(TofCalibration* self, TofCalibration* rhs)
    {
        Module1.ahv(self, rhs);
        return self;
    }

    /// <summary>
    /// Assignment runs ahu on self and then ahv from rhs. The identity check matters because with
    /// self == rhs, ahu would run on the very object ahv then reads from.
    /// </summary>
    internal static unsafe TofCalibration* AssignCalibration(TofCalibration* self, TofCalibration* rhs)
    {
        if ((IntPtr)self != (IntPtr)rhs)
        {
            Module1.ahu(self);
            Module1.ahv(self, rhs);
        }
        return self;
    }

    /// <summary>
    /// Returns the first int of the calibration object.
    /// </summary>
    internal static unsafe int GetCalibrationValue0(TofCalibration* self)
    {
        return *(int*)self;
    }

    /// <summary>
    /// Returns the int at +4.
    /// </summary>
    internal static unsafe int GetCalibrationValue1(TofCalibration* self)
    {
        return *(int*)((nint)self + 4);
    }

    /// <summary>
    /// Same call as DestroyCalibration, leaving the object to be reused.
    /// </summary>
    internal static unsafe void ClearCalibration(TofCalibration* self)
    {
        Module1.ahu(self);
    }

    /// <summary>
    /// Integer-exponent power forwarded to IntPower; pow(2.0, -2) gives 0.25.
    /// </summary>
    internal static double pow(double _X, int _Y)
    {
        return Module1.IntPower(_X, _Y);
    }

    /// <summary>
    /// Model for a least-squares fit: y = a[1]·(a[2] − x)², with dyda[1] = (a[2] − x)² and dyda[2]
    /// = 2·a[1]·(a[2] − x), the partial derivatives with respect to a[1] and a[2]. Arrays are
    /// 1-based, and a[0], dyda[0] and the last argument are unused. For example, a[1]=2, a[2]=5 and
    /// x=3 give num 4, y 8, dyda[1] 4 and dyda[2] 8.
    /// </summary>
    internal static unsafe void fmCalib(double x, double* a, double* y, double* dyda, int __unnamed004)
    {
        double num;
        double x2 = *(double*)((nint)(a + 2));
        // num is a[2]² − 2·a[2]·x + x², the expanded square of (a[2] − x).
        num = x2 * x2 - *(double*)((nint)(a + 2)) * 2.0 * x + x * x;

        *(double*)y = *(double*)(a + 1) * num;
        *(double*)((nint)(dyda + 1)) = num;
        *(double*)((nint)(dyda + 2)) = (*(double*)((nint)(a + 2)) - x) * (*(double*)(a + 1) * 2.0);
    }

    /// <summary>
    /// Fills the 1-based basis array p with the powers of x that calcX selects. calcX[0] puts the
    /// constant 1 at p[1]; calcX[k] for k from 1 to 15 puts x^k at the next free slot. Filling
    /// stops once np entries are written or power 15 is passed. Example: calcX = {1,1,0,1}, np 3
    /// and x 2 give p[1]=1, p[2]=2 and p[3]=8.
    /// </summary>
    internal static unsafe void funcs(double x, double* p, bool* calcX, int np)
    {
        short paramIndex = 1;
        short power;
        double xPower = 1.0;
        if (*(byte*)calcX != 0)
        {
            *(double*)((nint)p + 8) = 1.0;
            paramIndex = 2;
        }

        power = 1;
        while (paramIndex <= np)
        {
            // xPower always equals x^power here, so skipped powers still advance it.
            xPower *= x;
            if (*(byte*)(power + (nint)calcX) != 0)
            {
                *(double*)(paramIndex * 8 + (nint)p) = xPower;
                paramIndex = (short)(paramIndex + 1);
            }

            power = (short)(power + 1);
            // Only powers 1 through 15 are considered. If fewer than np flags are set, the
            // remaining p entries keep their previous contents.
            if (power > 15)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Allocates an int vector indexable from nl to nh. The block holds nh−nl+2 ints, and the
    /// returned pointer is offset so v[nl] lies 4 bytes into the block. Example: nl 1 and nh 3
    /// malloc 16 bytes at B and return B, so v[1] is B+4. Returns null if malloc fails.
    /// </summary>
    internal static unsafe int* AllocIntVector(int nl, int nh)
    {
        int* block = (int*)Module1.malloc((uint)((nh - nl) * 4 + 8));
        if (block == null)
        {
            return null;
        }

        return (int*)((nint)block - (nl << 2) + 4);
    }

    /// <summary>
    /// Frees an AllocIntVector block by undoing the offset, so v − 1 + nl elements is the original
    /// address. nl must match the allocation; the last argument is ignored.
    /// </summary>
    internal static unsafe void FreeIntVector(int* v, int nl, int __unnamed002)
    {
        if (v != null)
        {
            Module1.free((void*)(nl * 4 + (nint)(v - 1)));
        }
    }

    /// <summary>
    /// Allocates a double matrix indexable as m[nrl..nrh][ncl..nch] from two blocks: a table of row
    /// pointers and one contiguous data block. The table is offset so m[nrl] is its second slot.
    /// m[nrl] is offset so m[nrl][ncl] is 8 bytes into the data block. Returns null if either
    /// malloc fails.
    /// </summary>
    internal static unsafe double** AllocMatrix(int nrl, int nrh, int ncl, int nch)
    {
        int rowCount = nrh - nrl + 1;
        int ncol = nch - ncl + 1;
        double** rows = (double**)Module1.malloc((uint)(rowCount * 4 + 4));
        if (rows == null)
        {
            return null;
        }

        // After this shift, rows[nrl] lies 4 bytes into the allocated table, whatever nrl is.
        rows = (double**)(4 - nrl * 4 + (nint)rows);
        void* data = Module1.malloc((uint)(ncol * rowCount * 8 + 8));
        double** firstRow = (double**)((nint)rows + nrl * 4);
        *(int*)firstRow = (int)data;
        // If the data block fails, the row table is freed through firstRow−4, its original
        // address, before returning null.
        if (data == null)
        {
            Module1.free((void*)((nint)firstRow - 4));
            return null;
        }

        *(int*)firstRow = (int)((nint)data - (ncl << 3) + 8);
        // Later rows follow back to back: with ncol 3, rows nrl+1 and nrl+2 start 24 and 48 bytes
        // after row nrl.
        int row = nrl + 1;
        if (row <= nrh)
        {
            int rowStride = ncol * 8;
            do
            {
                *(int*)(row * 4 + (nint)rows) = *(int*)((nint)rows + row * 4 - 4) + rowStride;
                row++;
            }
            while (row <= nrh);
        }

        return rows;
    }

    /// <summary>
    /// Releases both AllocMatrix blocks: the data block is recovered as m[nrl] plus ncl·8 − 8, and
    /// the table as &amp;m[nrl] − 4. nrl and ncl must match the allocation; the upper bounds are
    /// ignored.
    /// </summary>
    internal static unsafe void FreeMatrix(double** m, int nrl, int __unnamed002, int ncl, int __unnamed004)
    {
        if (m != null)
        {
            double** firstRow = (double**)(nrl * 4 + (nint)m);
            Module1.free((void*)(ncl * 8 + *(int*)firstRow - 8));
            Module1.free((void*)((nint)firstRow - 4));
        }
    }

    /// <summary>
    /// Double version of AllocIntVector: nh−nl+2 doubles, with v[nl] 8 bytes into the block, and
    /// null on failure.
    /// </summary>
    internal static unsafe double* AllocVector(int nl, int nh)
    {
        double* block = (double*)Module1.malloc((uint)((nh - nl) * 8 + 16));
        if (block == null)
        {
            return null;
        }

        return (double*)((nint)block - (nl << 3) + 8);
    }

    /// <summary>
    /// Frees an AllocVector block by undoing the nl offset.
    /// </summary>
    internal static unsafe void FreeVector(double* v, int nl, int __unnamed002)
    {
        if (v != null)
        {
            Module1.free((void*)(nl * 8 + (nint)(v - 1)));
        }
    }

    /// <summary>
    /// Returns sqrt(sideA² + sideB²) by dividing by the larger magnitude, so the squared ratio
    /// stays at most 1 and large inputs do not overflow. Example: 3 and 4 give ratio 0.75,
    /// sqrt(1.5625) = 1.25, times 4 = 5.
    /// </summary>
    internal static double Hypot(double sideA, double sideB)
    {
        double result;
        double absA = Math.Abs(sideA);
        double absB = Math.Abs(sideB);
        if (absA > absB)
        {
            double ratio = absB / absA;
            return Math.Sqrt(ratio * ratio + 1.0) * absA;
        }

        // When the larger magnitude is below double machine epsilon, the result is 0. This also
        // keeps the division below from running with both inputs zero.
        if (absB < 2.220446049250313E-16)
        {
            return 0.0;
        }

        double ratio2 = absA / absB;
        result = ((absB == 0.0) ? 0.0 : (Math.Sqrt(ratio2 * ratio2 + 1.0) * absB));
        return result;
    }

    /// <summary>
    /// Raises _X to an integer power by repeated squaring: each set bit of |_Y| multiplies the
    /// current square into product. Example: 3^5 with exponent 101b gives product 3, skips 9, then
    /// multiplies by 81 for 243. A negative _Y returns the reciprocal, and _Y 0 returns 1.
    /// </summary>
    internal static double IntPower(double _X, int _Y)
    {
        uint exponent;
        if (_Y >= 0)
        {
            exponent = (uint)_Y;
        }
        else
        {
            exponent = (uint)(-_Y);
        }

        double product = 1.0;
        while (true)
        {
            if ((exponent & 1u) != 0u)
            {
                product *= _X;
            }

            exponent >>= 1;
            // Breaking before the next squaring saves one multiplication after the last bit.
            if (exponent == 0u)
            {
                break;
            }

            _X *= _X;
        }

        double result;
        if (_Y < 0)
        {
            result = 1.0 / product;
        }
        else
        {
            result = product;
        }

        return result;
    }

    /// <summary>
    /// Returns a polynomial step to its empty state. The buffers at +40, +92 and +52 are deleted
    /// and their pointers and counters zeroed, the ints at +24 and +32 are set to 6, and the other
    /// doubles and flags are cleared. The +92 and +52 parts repeat ResetPolynomialExtras and
    /// ClearPolynomialMatrix. Each pointer is zeroed right after deletion, so a later reset does
    /// not delete it again.
    /// </summary>
    internal static unsafe void ResetPolynomialStep(TofCalStepPolynomial* self)
    {
        *(int*)((nint)self + 4) = 0;
        uint coefficients = (uint)(*(int*)((nint)self + 40));
        if (coefficients != 0u)
        {
            Module1.delete((void*)coefficients);
        }

        *(int*)((nint)self + 40) = 0;
        *(int*)((nint)self + 36) = 0;
        *(double*)((nint)self + 8) = 0.0;
        *(double*)((nint)self + 16) = 0.0;
        *(int*)((nint)self + 24) = 6;
        *(int*)((nint)self + 28) = 0;
        *(int*)((nint)self + 32) = 6;
        *(double*)((nint)self + 64) = 0.0;
        *(double*)((nint)self + 72) = 0.0;
        *(int*)((nint)self + 80) = 0;
        *(sbyte*)((nint)self + 84) = 0;
        Module1.delete((void*)(*(int*)((nint)self + 92)));
        *(int*)((nint)self + 92) = 0;
        *(int*)((nint)self + 88) = 0;
        *(double*)((nint)self + 96) = 0.0;
        *(double*)((nint)self + 104) = 0.0;
        Module1.delete((void*)(*(int*)((nint)self + 52)));
        *(int*)((nint)self + 52) = 0;
        *(int*)((nint)self + 44) = 0;
        *(int*)((nint)self + 48) = 0;
        *(sbyte*)((nint)self + 56) = 0;
    }

    /// <summary>
    /// Frees the buffer at +52 and clears its counters at +44 and +48 and the flag byte at +56,
    /// leaving the rest of the step unchanged.
    /// </summary>
    internal static unsafe void ClearPolynomialMatrix(TofCalStepPolynomial* self)
    {
        Module1.delete((void*)(*(int*)((nint)self + 52)));
        *(int*)((nint)self + 52) = 0;
        *(int*)((nint)self + 44) = 0;
        *(int*)((nint)self + 48) = 0;
        *(sbyte*)((nint)self + 56) = 0;
    }

    /// <summary>
    /// Clears the fields from +64 to +104, deleting the +92 buffer and zeroing its pointer, without
    /// touching the +40 or +52 buffers.
    /// </summary>
    internal static unsafe void ResetPolynomialExtras(TofCalStepPolynomial* self)
    {
        *(double*)((nint)self + 64) = 0.0;
        *(double*)((nint)self + 72) = 0.0;
        *(int*)((nint)self + 80) = 0;
        *(sbyte*)((nint)self + 84) = 0;
        Module1.delete((void*)(*(int*)((nint)self + 92)));
        *(int*)((nint)self + 92) = 0;
        *(int*)((nint)self + 88) = 0;
        *(double*)((nint)self + 96) = 0.0;
        *(double*)((nint)self + 104) = 0.0;
    }

    /// <summary>
    /// Assignment zeroes the int at +4 on both paths. Unless self and rhs are the same object, it
    /// then fully resets the step and passes it with rhs to ajd. Without the identity check, the
    /// reset would delete buffers that rhs, being self, still holds.
    /// </summary>
    internal static unsafe TofCalStepPolynomial* AssignPolynomialStep(TofCalStepPolynomial* self, TofCalStepPolynomial* rhs)
    {
        *(int*)((nint)self + 4) = 0;
        if ((IntPtr)self != (IntPtr)rhs)
        {
            Module1.ResetPolynomialStep(self);
            Module1.ajd(self, rhs);
        }
        return self;
    }

    /// <summary>
    /// Clones a step onto the heap. It zeroes self's +4 int, allocates 112 bytes and runs aje with
    /// the new block and self, returning the result as the base TofCalStep pointer. If aje throws,
    /// the finally block deletes the block before the exception propagates. A null allocation
    /// returns null.
    /// </summary>
    internal static unsafe TofCalStep* ClonePolynomialStep(TofCalStepPolynomial* self)
    {
        *(int*)((nint)self + 4) = 0;
        TofCalStepPolynomial* copy = (TofCalStepPolynomial*)@new(112u);
        bool constructed = false;
        TofCalStepPolynomial* result;
        try
        {
            if (copy != null)
            {
                result = Module1.aje(copy, self);
            }
            else
            {
                result = null;
            }

            // Set only after aje returns, so the finally block frees the memory only on the
            // exception path.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                Module1.delete(copy);
            }
        }

        return (TofCalStep*)result;
    }
}
