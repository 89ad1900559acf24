/*
 * Provides unmanaged copy, move, fill, construct and destroy helpers for contiguous ranges of
 * 4-byte elements (Peak, PeakList, IsotopeCluster, int and FirstFollower pointers, plus uint),
 * along with small iterator helpers. The copy and move routines get an element count by shifting
 * the byte distance right by 2. They hand the byte total to memmove_s and return the far end of
 * the destination. The fill routines store one 32-bit value into each slot. The tag-returning
 * helpers pass back default or unchanged values whose only role is to pick an overload. The
 * PeakList construct, assign and destroy paths hand the element to px and sm instead of copying
 * words.
 */
using IsotopeGrouper;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using std;

internal partial class Module1
{
	/// <summary>
	/// Native release routine bound by its exported entry name. DestroyAndDelete calls it to free a
	/// PeakList block after sm has run on that block.
	/// </summary>
	[DllImport("", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void delete(void* p0);

	/// <summary>
	/// CRT invalid-parameter handler. CopyIterator and both Difference overloads call it when their
	/// field checks fail, then carry on with the rest of their work.
	/// </summary>
	[DllImport("", EntryPoint = "_invalid_parameter_noinfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// CRT memmove_s(dest, destSize, src, count) allows the source and destination to overlap.
	/// Every caller here passes the same byte total for destSize and count, so the destination-size
	/// check is exactly as wide as the copy.
	/// </summary>
	[DllImport("", EntryPoint = "memmove_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// Builds an IsotopeCluster in the slot at _Ptr from _Val. A null _Ptr sets the flag and does
	/// nothing else. Otherwise the 32-bit field at byte offset 12 is zeroed and lj gets the slot
	/// and the source. The flag is set only after lj returns, so the finally block runs the release
	/// call only when lj threw.
	/// </summary>
	internal unsafe static void Construct(IsotopeCluster* _Ptr, IsotopeCluster* _Val)
	{
		IsotopeCluster* result;
		void* ptr = (void*)_Ptr;
		result = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(int*)((byte*)_Ptr + 12) = 0;
				lj(_Ptr, _Val);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(result, ptr);
			}
		}
	}

	/// <summary>
	/// Copies [_First, _Last) into raw storage at _Dest and returns the end of the written range.
	/// For example, a 12-byte span becomes 3 elements and 12 bytes, and the result is _Dest + 12.
	/// For an empty span, memmove_s is skipped and _Dest comes back unchanged. The allocator
	/// argument is never read.
	/// </summary>
	internal unsafe static Peak*** UninitializedCopy(Peak*** _First, Peak*** _Last, Peak*** _Dest, dm* _Al)
	{
		// The byte distance is shifted right by 2 to count 4-byte elements, so _Last must lie a
		// multiple of 4 bytes past _First.
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		Peak*** result = (Peak***)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Writes the 32-bit value at _Val into _Count consecutive 4-byte slots starting at _First. The
	/// outer if is needed because the do-while body runs before its test: with _Count 0, the uint
	/// counter would wrap to 4294967295 and the loop would run far past the range.
	/// </summary>
	internal unsafe static void UninitializedFill(Peak*** _First, uint _Count, Peak*** _Val, dm* _Al)
	{
		Peak*** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (Peak***)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	/// <summary>
	/// Does nothing, because the elements are plain pointers with no teardown. The range and
	/// allocator are ignored.
	/// </summary>
	internal unsafe static void DestroyRange(Peak*** _First, Peak*** _Last, dm* _Al)
	{
	}

	/// <summary>
	/// Same byte-count and memmove_s path as the Peak*** overload, applied to a range of PeakList
	/// pointers.
	/// </summary>
	internal unsafe static PeakList** UninitializedCopy(PeakList** _First, PeakList** _Last, PeakList** _Dest, dp* _Al)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		PeakList** result = (PeakList**)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Same guarded fill loop as the other UninitializedFill overloads. A count of 0 writes
	/// nothing.
	/// </summary>
	internal unsafe static void UninitializedFill(PeakList** _First, uint _Count, PeakList** _Val, dp* _Al)
	{
		PeakList** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (PeakList**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static void DestroyRange(PeakList** _First, PeakList** _Last, dp* _Al)
	{
	}

	/// <summary>
	/// Builds a PeakList in the slot at _Ptr by passing both pointers to px. Unlike the
	/// IsotopeCluster overload, no field is zeroed first. A null _Ptr does nothing, and the finally
	/// block releases the slot only if px threw before the flag was set.
	/// </summary>
	internal unsafe static void Construct(PeakList* _Ptr, PeakList* _Val)
	{
		PeakList* result;
		void* ptr = (void*)_Ptr;
		result = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				px((bl*)_Ptr, (bl*)_Val);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.delete(result, ptr);
			}
		}
	}

	/// <summary>
	/// Same byte-count and memmove_s copy as the other UninitializedCopy overloads, applied to int
	/// pointers. It returns _Dest plus the bytes copied.
	/// </summary>
	internal unsafe static int** UninitializedCopy(int** _First, int** _Last, int** _Dest, ds* _Al)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		int** result = (int**)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Fills _Count slots with the pointer value at _Val. The if guard keeps a count of 0 from
	/// wrapping the unsigned counter.
	/// </summary>
	internal unsafe static void UninitializedFill(int** _First, uint _Count, int** _Val, ds* _Al)
	{
		int** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (int**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static void DestroyRange(int** _First, int** _Last, ds* _Al)
	{
	}

	/// <summary>
	/// Copies one int into the slot when _Ptr is non-null. _Val is always dereferenced when _Ptr is
	/// non-null, so it must then be valid.
	/// </summary>
	internal unsafe static void Construct(int* _Ptr, int* _Val)
	{
		if (_Ptr != null)
		{
			*_Ptr = *_Val;
		}
	}

	/// <summary>
	/// Returns _Ani_obj unchanged and never reads _Rhs. Only the parameter types change which
	/// overload is chosen.
	/// </summary>
	internal unsafe static dk* ConvertAllocator(dk* _Ani_obj, ai* _Rhs)
	{
		return _Ani_obj;
	}

	internal unsafe static void Destroy(cw._Node* _Ptr)
	{
	}

	/// <summary>
	/// Stores the node pointer value at _Val as one 32-bit word into the slot at _Ptr. A null _Ptr
	/// leaves both untouched.
	/// </summary>
	internal unsafe static void Construct(cw._Node** _Ptr, cw._Node** _Val)
	{
		if (_Ptr != null)
		{
			*(int*)_Ptr = *(int*)_Val;
		}
	}

	internal unsafe static void Destroy(cw._Node** _Ptr)
	{
	}

	/// <summary>
	/// Moves by copying the words with memmove_s, since the elements are plain pointers. It returns
	/// _Ptr plus the moved bytes, for example _Ptr + 8 for two elements.
	/// </summary>
	internal unsafe static Peak** UninitializedMove(aa* _Al, Peak** _First, Peak** _Last, Peak** _Ptr)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		Peak** result = (Peak**)((byte*)_Ptr + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Ptr, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Assigns *_Val to each slot from _First up to _Last. The loop ends only on exact pointer
	/// equality, so _Last must be reachable from _First in 4-byte steps. An empty range writes
	/// nothing.
	/// </summary>
	internal unsafe static void Fill(Peak** _First, Peak** _Last, Peak** _Val)
	{
		Peak** array = _First;
		if (_First != _Last)
		{
			do
			{
				*(int*)array = *(int*)_Val;
				array = (Peak**)((byte*)array + 4);
			}
			while (array != _Last);
		}
	}

	/// <summary>
	/// Copies the range so that it ends at _Dest and returns where it starts. For example, two
	/// elements (8 bytes) with _Dest at 0x2010 are written at 0x2008, and 0x2008 is returned.
	/// Because memmove_s handles overlap, a block can be shifted toward higher addresses inside one
	/// buffer.
	/// </summary>
	internal unsafe static Peak** CopyBackward(Peak** _First, Peak** _Last, Peak** _Dest)
	{
		// The count is signed here, so a _Last below _First makes num negative and the copy is
		// skipped.
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		int num2 = num * 4;
		Peak** ptr = (Peak**)((byte*)_Dest - num2);
		if (num > 0)
		{
			Module1.memmove_s(ptr, (uint)num2, _First, (uint)num2);
		}
		return ptr;
	}

	internal unsafe static dm* ConvertAllocator(dm* _Ani_obj, ai* _Rhs)
	{
		return _Ani_obj;
	}

	internal unsafe static void Destroy(Peak*** _Ptr)
	{
	}

	internal unsafe static dp* ConvertAllocator(dp* _Ani_obj, ck* _Rhs)
	{
		return _Ani_obj;
	}

	internal unsafe static void Destroy(PeakList** _Ptr)
	{
	}

	internal unsafe static void DestroyRange(FirstFollower* _First, FirstFollower* _Last, co* _Al)
	{
	}

	internal unsafe static ds* ConvertAllocator(ds* _Ani_obj, cr* _Rhs)
	{
		return _Ani_obj;
	}

	internal unsafe static void Destroy(int** _Ptr)
	{
	}

	internal unsafe static dj* ConvertAllocator(dj* _Ani_obj, ai* _Rhs)
	{
		return _Ani_obj;
	}

	internal unsafe static void Destroy(Peak** _Ptr)
	{
	}

	/// <summary>
	/// Tears down a PeakList in place by passing it to sm. The memory itself is not released here.
	/// </summary>
	internal unsafe static void Destroy(PeakList* _Ptr)
	{
		sm((bl*)_Ptr);
	}

	/// <summary>
	/// Forward copy of uint values that returns the end of the destination. It has the same byte
	/// arithmetic as CopyOptimized, for example 5 elements give 20 bytes and _Dest + 20.
	/// </summary>
	internal unsafe static uint* Copy(uint* _First, uint* _Last, uint* _Dest)
	{
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		int num2 = num * 4;
		uint* result = (uint*)((byte*)_Dest + num2);
		if (num > 0)
		{
			Module1.memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return result;
	}

	internal unsafe static void DestroyRange(uint* _First, uint* _Last, df* _Al)
	{
	}

	internal unsafe static void Destroy(int* _Ptr)
	{
	}

	/// <summary>
	/// Same as the Peak** UninitializedMove, with uint elements. The allocator argument is ignored.
	/// </summary>
	internal unsafe static uint* UninitializedMove(db* _Al, uint* _First, uint* _Last, uint* _Ptr)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		uint* result = (uint*)((byte*)_Ptr + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Ptr, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Writes *_Val into each uint slot in [_First, _Last). Both bounds must be 4-byte aligned with
	/// respect to each other.
	/// </summary>
	internal unsafe static void Fill(uint* _First, uint* _Last, uint* _Val)
	{
		uint* array = _First;
		if (_First != _Last)
		{
			do
			{
				*(int*)array = *(int*)_Val;
				array = (uint*)((byte*)array + 4);
			}
			while (array != _Last);
		}
	}

	/// <summary>
	/// Copies the uint range to end at _Dest and returns the start of the written block, which is
	/// _Dest minus 4 times the count.
	/// </summary>
	internal unsafe static uint* CopyBackward(uint* _First, uint* _Last, uint* _Dest)
	{
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		int num2 = num * 4;
		uint* ptr = (uint*)((byte*)_Dest - num2);
		if (num > 0)
		{
			Module1.memmove_s(ptr, (uint)num2, _First, (uint)num2);
		}
		return ptr;
	}

	/// <summary>
	/// Guarded fill of _Count uint slots. A count of 0 skips the loop, so the counter never wraps.
	/// </summary>
	internal unsafe static void UninitializedFill(uint* _First, uint _Count, uint* _Val, df* _Al)
	{
		uint* ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (uint*)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	/// <summary>
	/// Copies _Right into the existing PeakList at _Myval2 through px and returns the destination,
	/// so assignments can be chained.
	/// </summary>
	[SpecialName]
	internal unsafe static PeakList* Assign(PeakList* _Myval2, PeakList* _Right)
	{
		px((bl*)_Myval2, (bl*)_Right);
		return _Myval2;
	}

	/// <summary>
	/// Always runs sm on the PeakList. Bit 0 of _As alone decides whether the block is also freed:
	/// 1 or 3 frees it, while 0 or 2 only tears it down. The same address is returned either way,
	/// and it must not be used after a free.
	/// </summary>
	internal unsafe static void* DestroyAndDelete(PeakList* _Left, uint _As)
	{
		sm((bl*)_Left);
		if ((_As & 1U) != 0U)
		{
			Module1.delete((void*)_Left);
		}
		return (void*)_Left;
	}

	/// <summary>
	/// Returns the caller's tag storage unchanged. The iterator argument serves only to select this
	/// overload.
	/// </summary>
	internal unsafe static random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* _Dest, r* _Src)
	{
		return _Dest;
	}

	/// <summary>
	/// Unwraps an iterator slot to the raw element pointer it holds.
	/// </summary>
	internal unsafe static Peak** CheckedBase(Peak*** _It)
	{
		return *_It;
	}

	internal unsafe static random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* _Left, Peak*** _Right_begin, Peak*** _Right_end)
	{
		return _Left;
	}

	/// <summary>
	/// The three tag parameters only steer overload selection. The body does the same memmove_s
	/// copy as UninitializedCopy and returns _Dest plus the bytes copied.
	/// </summary>
	internal unsafe static Peak** CopyOptimized(Peak** _First, Peak** _Last, Peak** _Dest, random_access_iterator_tag iteratorCategory, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		int num2 = num * 4;
		Peak** ptr = (Peak**)((byte*)_Dest + num2);
		if (num > 0)
		{
			Module1.memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return ptr;
	}

	/// <summary>
	/// Fills _Count Peak pointer slots with *_Val. The allocator and tag arguments are unused.
	/// </summary>
	internal unsafe static void UninitializedFillOptimized(Peak** _First, uint _Count, Peak** _Val, ai* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		Peak** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (Peak**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static IsotopeCluster** CheckedBase(IsotopeCluster*** _It)
	{
		return *_It;
	}

	/// <summary>
	/// Returns an empty scalar-pointer tag, which routes callers to the memmove-based overloads.
	/// </summary>
	internal unsafe static _Scalar_ptr_iterator_tag PointerCategory(IsotopeCluster*** _Left, IsotopeCluster*** _Right)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Copies IsotopeCluster pointers as raw words, for example 4 elements give 16 bytes and a
	/// result of _Dest + 16.
	/// </summary>
	internal unsafe static IsotopeCluster** UninitializedCopyOptimized(IsotopeCluster** _First, IsotopeCluster** _Last, IsotopeCluster** _Dest, at* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		IsotopeCluster** result = (IsotopeCluster**)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Guarded 32-bit fill for IsotopeCluster pointer slots. A count of 0 writes nothing.
	/// </summary>
	internal unsafe static void UninitializedFillOptimized(IsotopeCluster** _First, uint _Count, IsotopeCluster** _Val, at* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		IsotopeCluster** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (IsotopeCluster**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	/// <summary>
	/// No work is needed to destroy plain pointer elements, so the body is empty.
	/// </summary>
	internal unsafe static void DestroyRange(IsotopeCluster** _First, IsotopeCluster** _Last, at* _Al, _Scalar_ptr_iterator_tag pointerCategory)
	{
	}

	internal unsafe static Peak*** CheckedBase(Peak**** _It)
	{
		return *_It;
	}

	internal unsafe static _Scalar_ptr_iterator_tag PointerCategory(Peak**** _Left, Peak**** _Right)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// memmove_s copy of Peak** elements that returns the end of the destination.
	/// </summary>
	internal unsafe static Peak*** UninitializedCopyOptimized(Peak*** _First, Peak*** _Last, Peak*** _Dest, dm* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		Peak*** result = (Peak***)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Fills _Count slots with *_Val using the same guarded loop as the other fill overloads.
	/// </summary>
	internal unsafe static void UninitializedFillOptimized(Peak*** _First, uint _Count, Peak*** _Val, dm* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		Peak*** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (Peak***)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static void DestroyRange(Peak*** _First, Peak*** _Last, dm* _Al, _Scalar_ptr_iterator_tag pointerCategory)
	{
	}

	internal unsafe static PeakList** CheckedBase(PeakList*** _It)
	{
		return *_It;
	}

	internal unsafe static _Scalar_ptr_iterator_tag PointerCategory(PeakList*** _Left, PeakList*** _Right)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Copies PeakList pointers, not the lists themselves. Only the 4-byte addresses are
	/// duplicated.
	/// </summary>
	internal unsafe static PeakList** UninitializedCopyOptimized(PeakList** _First, PeakList** _Last, PeakList** _Dest, dp* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		PeakList** result = (PeakList**)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Writes the same PeakList pointer into each of _Count slots, so every slot refers to one
	/// shared list.
	/// </summary>
	internal unsafe static void UninitializedFillOptimized(PeakList** _First, uint _Count, PeakList** _Val, dp* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		PeakList** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (PeakList**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static void DestroyRange(PeakList** _First, PeakList** _Last, dp* _Al, _Scalar_ptr_iterator_tag pointerCategory)
	{
	}

	/// <summary>
	/// Copies the three 32-bit words of _That into _This. The first word is zeroed and the words at
	/// offsets 4 and 8 are copied before that first word is checked. A zero first word in _That
	/// triggers the invalid-parameter handler, and if the handler returns, that zero is still
	/// copied. It returns _This.
	/// </summary>
	internal unsafe static cq* CopyIterator(cq* _This, cq* _That)
	{
		*(int*)_This = 0;
		*(int*)((byte*)_This + 4) = *(int*)((byte*)_That + 4);
		*(int*)((byte*)_This + 8) = *(int*)((byte*)_That + 8);
		if (*(int*)_That == 0)
		{
			Module1._invalid_parameter_noinfo();
		}
		*(int*)_This = *(int*)_That;
		return _This;
	}

	internal unsafe static random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* _Dest, cq* _Src, cq* _Other)
	{
		return _Dest;
	}

	/// <summary>
	/// Returns a non-scalar tag for cq iterators, which selects the element-wise overloads instead
	/// of the raw memmove ones.
	/// </summary>
	internal unsafe static _Nonscalar_ptr_iterator_tag PointerCategory(cq* _Left, cq* _Right)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Returns an empty range-checked tag that only serves overload selection.
	/// </summary>
	internal unsafe static _Range_checked_iterator_tag CheckedCategory(cq* _It)
	{
		return default(_Range_checked_iterator_tag);
	}

	internal unsafe static int** CheckedBase(int*** _It)
	{
		return *_It;
	}

	internal unsafe static _Scalar_ptr_iterator_tag PointerCategory(int*** _Left, int*** _Right)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	internal unsafe static int** UninitializedCopyOptimized(int** _First, int** _Last, int** _Dest, ds* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		int** result = (int**)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	internal unsafe static void UninitializedFillOptimized(int** _First, uint _Count, int** _Val, ds* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		int** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (int**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static void DestroyRange(int** _First, int** _Last, ds* _Al, _Scalar_ptr_iterator_tag pointerCategory)
	{
	}

	/// <summary>
	/// Same word copy as the other UninitializedCopy overloads, with the ai allocator ignored.
	/// </summary>
	internal unsafe static Peak** UninitializedCopy(Peak** _First, Peak** _Last, Peak** _Dest, ai* _Al)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		Peak** result = (Peak**)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Assigns *_Val to every Peak pointer slot between _First and _Last, and writes nothing when
	/// the two are equal.
	/// </summary>
	internal unsafe static void FillRange(Peak** _First, Peak** _Last, Peak** _Val)
	{
		Peak** ptr = _First;
		if (_First != _Last)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				ptr = (Peak**)((byte*)ptr + 4);
			}
			while (ptr != _Last);
		}
	}

	/// <summary>
	/// Returns an empty undefined-move tag. Its only role is to direct callers to
	/// MoveBackwardOptimized.
	/// </summary>
	internal unsafe static _Undefined_move_tag MoveCategory(Peak*** _It)
	{
		return default(_Undefined_move_tag);
	}

	/// <summary>
	/// Same as CopyBackward: writes the block so that it ends at _Dest and returns its start.
	/// Overlapping moves toward higher addresses stay correct because memmove_s handles overlap.
	/// </summary>
	internal unsafe static Peak** MoveBackwardOptimized(Peak** _First, Peak** _Last, Peak** _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag moveCategory, _Range_checked_iterator_tag checkedCategory)
	{
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		int num2 = num * 4;
		Peak** ptr = (Peak**)((byte*)_Dest - num2);
		if (num > 0)
		{
			Module1.memmove_s(ptr, (uint)num2, _First, (uint)num2);
		}
		return ptr;
	}

	/// <summary>
	/// Reads the FirstFollower pointer held in the iterator slot.
	/// </summary>
	internal unsafe static FirstFollower* CheckedBase(FirstFollower** _It)
	{
		return *_It;
	}

	internal unsafe static random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* _Left, FirstFollower** _Right_begin, FirstFollower** _Right_end)
	{
		return _Left;
	}

	/// <summary>
	/// Returns a non-scalar tag, so FirstFollower ranges do not take the raw-word copy paths.
	/// </summary>
	internal unsafe static _Nonscalar_ptr_iterator_tag PointerCategory(FirstFollower** _Left, FirstFollower** _Right)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Destroying a FirstFollower range is a no-op, and every argument is ignored.
	/// </summary>
	internal unsafe static void DestroyRange(FirstFollower* _First, FirstFollower* _Last, co* _Al, _Nonscalar_ptr_iterator_tag pointerCategory)
	{
	}

	internal unsafe static _Undefined_move_tag MoveCategory(FirstFollower** _It)
	{
		return default(_Undefined_move_tag);
	}

	internal unsafe static uint* CheckedBase(uint** _It)
	{
		return *_It;
	}

	internal unsafe static random_access_iterator_tag* GetIteratorCategory(random_access_iterator_tag* _Left, uint** _Right_begin, uint** _Right_end)
	{
		return _Left;
	}

	internal unsafe static _Scalar_ptr_iterator_tag PointerCategory(uint** _Left, uint** _Right)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Copies uint values forward with memmove_s and returns the end of the destination. The tag
	/// arguments are unused.
	/// </summary>
	internal unsafe static uint* CopyOptimized(uint* _First, uint* _Last, uint* _Dest, random_access_iterator_tag iteratorCategory, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		int num2 = num * 4;
		uint* result = (uint*)((byte*)_Dest + num2);
		if (num > 0)
		{
			Module1.memmove_s(_Dest, (uint)num2, _First, (uint)num2);
		}
		return result;
	}

	internal unsafe static void DestroyRange(uint* _First, uint* _Last, df* _Al, _Scalar_ptr_iterator_tag pointerCategory)
	{
	}

	internal unsafe static uint* UninitializedCopy(uint* _First, uint* _Last, uint* _Dest, df* _Al)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		uint* result = (uint*)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	internal unsafe static void FillRange(uint* _First, uint* _Last, uint* _Val)
	{
		uint* ptr = _First;
		if (_First != _Last)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				ptr = (uint*)((byte*)ptr + 4);
			}
			while (ptr != _Last);
		}
	}

	internal unsafe static _Undefined_move_tag MoveCategory(uint** _It)
	{
		return default(_Undefined_move_tag);
	}

	/// <summary>
	/// Backward uint move that returns _Dest minus the bytes moved. For example, 3 elements with
	/// _Dest at 0x300C give 0x3000.
	/// </summary>
	internal unsafe static uint* MoveBackwardOptimized(uint* _First, uint* _Last, uint* _Dest, random_access_iterator_tag _First_dest_cat, _Undefined_move_tag moveCategory, _Range_checked_iterator_tag checkedCategory)
	{
		int num = (int)((byte*)_Last - (byte*)_First >> 2);
		int num2 = num * 4;
		uint* ptr = (uint*)((byte*)_Dest - num2);
		if (num > 0)
		{
			Module1.memmove_s(ptr, (uint)num2, _First, (uint)num2);
		}
		return ptr;
	}

	internal unsafe static void UninitializedFillOptimized(uint* _First, uint _Count, uint* _Val, df* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		uint* ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (uint*)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	/// <summary>
	/// Passes the insertion through to afn with a default forward_iterator_tag added as the last
	/// argument.
	/// </summary>
	internal unsafe static void Insert(bl* _Myhead, bl.bn _Where, bl.bm _First, bl.bm _Last)
	{
		forward_iterator_tag category = default(forward_iterator_tag);
		afn(_Myhead, _Where, _First, _Last, category);
	}

	/// <summary>
	/// Requires the offset-4 field of _Left to be nonzero and equal to that of _Right, and
	/// otherwise calls the invalid-parameter handler before carrying on. The result is Left's
	/// offset-8 word minus Right's in unsigned arithmetic, cast to int. For example, 0x2010 -
	/// 0x2000 gives 16, and 0x2000 - 0x2010 wraps to 0xFFFFFFF0, which becomes -16. No division by
	/// element size is done.
	/// </summary>
	internal unsafe static int Difference(r* _Left, s* _Right)
	{
		uint num;
		if (*(int*)((byte*)_Left + 4) == 0 || *(int*)((byte*)_Left + 4) != *(int*)((byte*)_Right + 4))
		{
			Module1._invalid_parameter_noinfo();
		}
		num = (uint)(*(int*)((byte*)_Right + 8));
		uint num2 = (uint)(*(int*)((byte*)_Left + 8));
		uint result;
		if (num <= num2)
		{
			result = num2 - num;
		}
		else
		{
			result = num2 - num;
		}
		return (int)result;
	}

	internal unsafe static void Destroy(co* _Al, FirstFollower* _Ptr)
	{
	}

	/// <summary>
	/// Advances the iterator in place through aep and returns the same pointer, so calls can be
	/// chained.
	/// </summary>
	internal unsafe static cq* Increment(cq* _This)
	{
		aep((cv*)_This);
		return _This;
	}

	/// <summary>
	/// Two cv values count as equal only when both the offset-4 and offset-8 words match. The word
	/// at offset 0 is not compared. It returns true when either compared word differs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqual(cv* _Left, cv* _Right)
	{
		int num;
		if (*(int*)((byte*)_Left + 4) == *(int*)((byte*)_Right + 4) && *(int*)((byte*)_Left + 8) == *(int*)((byte*)_Right + 8))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num == 0;
	}

	/// <summary>
	/// Same check and subtraction as the r/s overload. The result is the raw difference of the
	/// offset-8 words, not an element count.
	/// </summary>
	internal unsafe static int Difference(s* _Left, s* _Right)
	{
		uint num;
		if (*(int*)((byte*)_Left + 4) == 0 || *(int*)((byte*)_Left + 4) != *(int*)((byte*)_Right + 4))
		{
			Module1._invalid_parameter_noinfo();
		}
		num = (uint)(*(int*)((byte*)_Right + 8));
		uint num2 = (uint)(*(int*)((byte*)_Left + 8));
		uint result;
		if (num <= num2)
		{
			result = num2 - num;
		}
		else
		{
			result = num2 - num;
		}
		return (int)result;
	}

	/// <summary>
	/// Moves the iterator back by calling yn with the negated offset, so _Off 3 becomes -3.
	/// Negating int.MinValue leaves it unchanged.
	/// </summary>
	internal unsafe static cq* SubtractOffset(cq* _This, int _Off)
	{
		yn((cv*)_This, -_Off);
		return _This;
	}

	internal unsafe static cv* Increment(cv* _This)
	{
		aep(_This);
		return _This;
	}

	/// <summary>
	/// Equality test that compares the same two words as NotEqual and returns the opposite result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Equal(cv* _Left, cv* _Right)
	{
		int num;
		if (*(int*)((byte*)_Left + 4) == *(int*)((byte*)_Right + 4) && *(int*)((byte*)_Left + 8) == *(int*)((byte*)_Right + 8))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Unlike the plain pointer overloads, this reads the Peak pointer stored at byte offset 4 of
	/// the bo iterator, not at offset 0.
	/// </summary>
	internal unsafe static Peak** CheckedBase(bo* _It)
	{
		return *(Peak***)((byte*)_It + 4);
	}

	internal unsafe static _Scalar_ptr_iterator_tag PointerCategory(bo* _Left, Peak*** _Right)
	{
		return default(_Scalar_ptr_iterator_tag);
	}

	internal unsafe static Peak** UninitializedCopyOptimized(Peak** _First, Peak** _Last, Peak** _Dest, ai* _Al, _Scalar_ptr_iterator_tag pointerCategory, _Range_checked_iterator_tag checkedCategory)
	{
		uint num = (uint)((byte*)_Last - (byte*)_First >> 2);
		uint num2 = num * 4U;
		Peak** result = (Peak**)((byte*)_Dest + num2);
		if (num > 0U)
		{
			Module1.memmove_s(_Dest, num2, _First, num2);
		}
		return result;
	}

	/// <summary>
	/// Returns the wrapped pointer. The baseCategory tag is ignored.
	/// </summary>
	internal unsafe static Peak** CheckedBase(Peak*** _It, _Unchanged_checked_iterator_base_type_tag baseCategory)
	{
		return *_It;
	}

	/// <summary>
	/// Writes *_Val into _Count Peak pointer slots. The if guard prevents the unsigned counter from
	/// wrapping when the count is 0.
	/// </summary>
	internal unsafe static void FillCount(Peak** _First, uint _Count, Peak** _Val)
	{
		Peak** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (Peak**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static IsotopeCluster** CheckedBase(IsotopeCluster*** _It, _Unchanged_checked_iterator_base_type_tag baseCategory)
	{
		return *_It;
	}

	/// <summary>
	/// Same guarded count-based fill, applied to IsotopeCluster pointers.
	/// </summary>
	internal unsafe static void FillCount(IsotopeCluster** _First, uint _Count, IsotopeCluster** _Val)
	{
		IsotopeCluster** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (IsotopeCluster**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static Peak*** CheckedBase(Peak**** _It, _Unchanged_checked_iterator_base_type_tag baseCategory)
	{
		return *_It;
	}

	/// <summary>
	/// Same guarded count-based fill, applied to Peak** slots.
	/// </summary>
	internal unsafe static void FillCount(Peak*** _First, uint _Count, Peak*** _Val)
	{
		Peak*** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (Peak***)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}

	internal unsafe static PeakList** CheckedBase(PeakList*** _It, _Unchanged_checked_iterator_base_type_tag baseCategory)
	{
		return *_It;
	}

	/// <summary>
	/// Same guarded count-based fill, applied to PeakList pointers, so every filled slot holds the
	/// same address.
	/// </summary>
	internal unsafe static void FillCount(PeakList** _First, uint _Count, PeakList** _Val)
	{
		PeakList** ptr = _First;
		uint num = _Count;
		if (_Count > 0U)
		{
			do
			{
				*(int*)ptr = *(int*)_Val;
				num -= 1U;
				ptr = (PeakList**)((byte*)ptr + 4);
			}
			while (num > 0U);
		}
	}
}
