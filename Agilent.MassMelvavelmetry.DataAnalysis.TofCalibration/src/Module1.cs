/*
 * Helpers that treat raw native memory as standard C++ containers of isotope peaks and clusters,
 * plus bindings to the C runtime allocator, its exception support and some container members.
 * Vectors are read through three pointer words at byte offsets 4, 8 and 12 (first element, last
 * element, end of storage). The cluster deque keeps a start offset at 12 and an element count at
 * 16. Iterators hold their container at 4 and a position at 8. Reserve calls fill the vector
 * words, count and At calls read them, and Clear or Free calls delete the block and zero the words
 * again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType gives each of these statics one fixed address, so native code can hold
	/// a pointer to it.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static e.Progress.State vtableState;

	[FixedAddressValueType]
	internal static bool isDefaultDomain;

	[FixedAddressValueType]
	internal static e.Progress.State nativeState;

	[FixedAddressValueType]
	internal static int uninitialized;

	[FixedAddressValueType]
	internal static e.Progress.State processState;

	[FixedAddressValueType]
	internal static e.Progress.State appDomainState;

	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal static e.fc domainRoot;

	/// <summary>
	/// This field and the next one are pointers into an array of argument-less function pointers,
	/// kept as a begin and end pair.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// The two arr overloads differ only in their second parameter: this one takes a source
	/// container, the other takes a raw sbyte position.
	/// </summary>
	[DllImport("", EntryPoint = "??4?$queue@UIsotopeCluster@IsotopeGrouper@@V?$allocator@UIsotopeCluster@IsotopeGrouper@@@std@@@std@@QAEAAU01@ABU01@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe std.l* arr(std.l* target, std.l* source);

	[DllImport("", EntryPoint = "?clear@?$deque@UIsotopeCluster@IsotopeGrouper@@V?$allocator@UIsotopeCluster@IsotopeGrouper@@@std@@@std@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void ars(std.l* target);

	/// <summary>
	/// art takes a pointer to a std::exception sub-object and returns its message as a native char
	/// pointer. GetErrorMessage calls it with the sub-object that starts 12 bytes into a
	/// logic_error.
	/// </summary>
	[DllImport("", EntryPoint = "?what@exception@std@@UBEPBDXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe sbyte* art(std.l* target);

	[DllImport("", EntryPoint = "??4?$list@PAUPeak@IsotopeGrouper@@V?$allocator@PAUPeak@IsotopeGrouper@@@std@@@std@@QAEAAV01@ABV01@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe std.ab* aru(std.ab* target, std.ab* source);

	[DllImport("", EntryPoint = "?erase@?$deque@UIsotopeCluster@IsotopeGrouper@@V?$allocator@UIsotopeCluster@IsotopeGrouper@@@std@@@std@@QAE?AV?$_Deque_const_iterator@V?$_Deque_val@V?$allocator@UIsotopeCluster@IsotopeGrouper@@@std@@@std@@V?$queue@UIsotopeCluster@IsotopeGrouper@@V?$allocator@UIsotopeCluster@IsotopeGrouper@@@std@@@4@PAVlist@34@@IsotopeGrouper@@V?$list@UPeak@2@V?$allocator@UPeak@IsotopeGrouper@@@std@@@3@@std@@U2@@3@@4@PAV45@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe std.l* arr(std.l* target, sbyte* position);

	/// <summary>
	/// Binds the CRT operator new, which takes a byte count. arw below binds the same export.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* @new(uint size);

	[DllImport("msvcrt.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("msvcrt.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxDetectRethrow(void* exception);

	[DllImport("msvcrt.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

	[DllImport("msvcrt.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* exceptionState, int caught);

	/// <summary>
	/// Binds the CRT operator delete. Each helper below that releases storage does so through this
	/// method or through arv.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void delete(void* pointer);

	[DllImport("msvcrt.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxExceptionFilter(void* exception, void* type, int flags, void* copyFunction);

	/// <summary>
	/// This entry is the same operator delete export that delete() binds to, declared here
	/// with a pointer argument.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void arv(void* pointer);

	/// <summary>
	/// The CRT invalid-parameter handler. Each bounds or container check below calls it when the
	/// check fails.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "_invalid_parameter_noinfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _invalid_parameter_noinfo();

	[DllImport("msvcrt.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __CxxRegisterExceptionObject(void* exception, void* storage);

	[DllImport("msvcrt.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* arw(uint size);

	[DllImport("", EntryPoint = "??0exception@std@@QAE@ABV01@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe std.exception* arx(std.exception* target, std.exception* source);

	[DllImport("", EntryPoint = "??0exception@std@@QAE@PBD@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe std.exception* arx(std.exception* target, sbyte** message);

	[DllImport("", EntryPoint = "??0exception@std@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe std.exception* arx(std.exception* target);

	[DllImport("", EntryPoint = "??1exception@std@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void ary(std.exception* target);

	/// <summary>
	/// The CRT memmove_s returns zero on success and an error code when destinationSize is smaller
	/// than count or a pointer is null.
	/// </summary>
	[DllImport("msvcrt.dll", EntryPoint = "memmove_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int memmove_s(void* destination, uint destinationSize, void* source, uint count);

	[DllImport("msvcrt.dll", EntryPoint = "memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* memmove(void* destination, void* source, uint count);

	[DllImport("msvcrt.dll", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void* malloc(uint size);

	[DllImport("msvcrt.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void free(void* pointer);

	[DllImport("msvcrt.dll", EntryPoint = "ceil", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern double ceil(double value);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern unsafe void* _getFiberPtrId();

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int code);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	public static extern void __security_init_cookie();

	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint milliseconds);

	[DllImport("msvcrt.dll", EntryPoint = "__CxxFrameHandler3", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void arz(string message, Exception inner);

	[DllImport("msvcrt.dll", EntryPoint = "__CxxCallCatchBlock", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void arz(string message);

	[DllImport("msvcrt.dll", EntryPoint = "__CxxTranslateTypeInfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void asa();

	[DllImport("msvcrt.dll", EntryPoint = "__CxxExceptionFilter@16", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void asb(Exception first, Exception second);

	[DllImport("msvcrt.dll", EntryPoint = "__CxxFrameHandler", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void asc(EventHandler handler);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[DllImport("msvcrt.dll", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* pointers);

	[DllImport("msvcrt.dll", EntryPoint = "?terminate@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void terminate();

	/// <summary>
	/// Zeroes the first 4 bytes of the iterator base and returns the same pointer, so the call can
	/// be chained.
	/// </summary>
	internal unsafe static std._Iterator_base* InitIteratorBase(std._Iterator_base* iterator)
	{
		*(int*)iterator = 0;
		return iterator;
	}

	/// <summary>
	/// Placement form of new: it allocates nothing and ignores size. It returns _Where so that an
	/// object can be built in storage the caller already holds.
	/// </summary>
	internal unsafe static void* @new(uint size, void* _Where)
	{
		return _Where;
	}

	internal unsafe static sbyte* GetErrorMessage(std.logic_error* error)
	{
		// The returned char pointer points into native memory owned by the error object, so it is
		// only valid while error is alive.
		return art((std.l*)((byte*)error + 12));
	}

	internal unsafe static int ReadClusterValue(IsotopeGrouper.IsotopeCluster* cluster)
	{
		// Reads the 32-bit value 8 bytes into the cluster. Nothing is checked, so cluster must
		// point to a live cluster.
		return *(int*)((byte*)cluster + 8);
	}

	/// <summary>
	/// The pointer field at byte 12 is cleared before lj copies cluster into target. This way
	/// target does not start with whatever address its raw storage held, and that field is the one
	/// the destroy helpers free. Returns target.
	/// </summary>
	[SpecialName]
	internal unsafe static IsotopeGrouper.IsotopeCluster* CopyConstructCluster(IsotopeGrouper.IsotopeCluster* target, IsotopeGrouper.IsotopeCluster* cluster)
	{
		*(int*)((byte*)target + 12) = 0;
		lj(target, cluster);
		return target;
	}

	internal unsafe static void DestroyCluster(IsotopeGrouper.IsotopeCluster* cluster)
	{
		// Frees only the block whose address is stored at byte 12. The cluster's own storage is
		// not freed here; DeleteCluster does that when its flag bit is set.
		arv((void*)*(int*)((byte*)cluster + 12));
	}

	/// <summary>
	/// Looks up ID in pkIdArray and returns its index or -1. The search resumes at the shared
	/// cursor fr, so runs of ascending IDs cost little. For example, with [3,5,7,9], fr=2 and ID=9,
	/// index 2 misses, index 3 matches, 3 is returned and fr becomes 4. After each call, fr sits
	/// one past the last index checked.
	/// </summary>
	internal static int FindPeakIndex(int ID, int[] pkIdArray)
	{
		// The cursor is restarted at 0 when it is out of range or already past ID. In the example,
		// a later call with ID=5 finds fr=4 out of range, resets it, and returns 1 with fr=2. A
		// null array throws NullReferenceException at Length.
		if (fr < 0 || fr >= pkIdArray.Length || pkIdArray[fr] > ID)
		{
			fr = 0;
		}
		int start = fr;
		int length = pkIdArray.Length;
		while (fr < length)
		{
			int index = fr++;
			if (ID == pkIdArray[index])
			{
				return index;
			}
		}
		// If the forward scan fails, the search wraps to the front and checks indices 0 through
		// start. An empty array skips both loops and returns -1 with fr at 0.
		fr = 0;
		if (0 <= start && start < length)
		{
			while (fr <= start)
			{
				int index = fr++;
				if (ID == pkIdArray[index])
				{
					return index;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Deletes the element block when one exists, then zeroes first, last and end. Because first is
	/// then 0, a second call deletes nothing, and the count helpers report 0.
	/// </summary>
	internal unsafe static void ClearPeakVector(std.o* vector)
	{
		uint first = *(uint*)((byte*)vector + 4);
		if (first != 0u)
		{
			delete((void*)first);
		}
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
	}

	/// <summary>
	/// Returns the address of element _Pos in a vector of 24-byte peaks. For example, _Pos=3 gives
	/// first + 72.
	/// </summary>
	internal unsafe static IsotopeGrouper.Peak* PeakAt(std.o* vector, uint _Pos)
	{
		uint first = *(uint*)((byte*)vector + 4);
		// The count is (last - first) / 24. An unallocated vector (first 0) or a position at or
		// past the count goes to the invalid-parameter handler.
		if (first == 0u || _Pos >= (uint)((*(int*)((byte*)vector + 8) - (int)first) / 24))
		{
			_invalid_parameter_noinfo();
		}
		return (IsotopeGrouper.Peak*)((int)(_Pos * 24u) + *(int*)((byte*)vector + 4));
	}

	/// <summary>
	/// Zeroes the four words from offset 4 to 16. The element count at 16 is then 0, so
	/// IsClusterDequeEmpty reports true.
	/// </summary>
	internal unsafe static std.q* InitClusterDeque(std.q* deque)
	{
		*(int*)((byte*)deque + 4) = 0;
		*(int*)((byte*)deque + 8) = 0;
		*(int*)((byte*)deque + 12) = 0;
		*(int*)((byte*)deque + 16) = 0;
		return deque;
	}

	internal unsafe static void DestroyClusterDeque(std.q* deque)
	{
		mh(deque);
	}

	/// <summary>
	/// Builds an iterator over the deque with the deque address at 4 and the start offset at 8.
	/// </summary>
	internal unsafe static std.r* ClusterDequeBegin(std.q* deque, std.r* iterator)
	{
		uint offset = *(uint*)((byte*)deque + 12);
		*(int*)iterator = 0;
		// This test is true only if the unsigned sum offset + count wraps past 32 bits.
		if (offset > (uint)(*(int*)((byte*)deque + 16) + (int)offset))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)iterator + 4) = (int)deque;
		*(int*)((byte*)iterator + 8) = (int)offset;
		return iterator;
	}

	/// <summary>
	/// The end position is the start offset plus the count. For example, offset 5 and count 3 give
	/// position 8, one past the last element.
	/// </summary>
	internal unsafe static std.r* ClusterDequeEnd(std.q* deque, std.r* iterator)
	{
		uint offset = *(uint*)((byte*)deque + 12);
		uint end = (uint)*(int*)((byte*)deque + 16) + offset;
		*(int*)iterator = 0;
		if (offset > end)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)iterator + 4) = (int)deque;
		*(int*)((byte*)iterator + 8) = (int)end;
		return iterator;
	}

	/// <summary>
	/// Produces an iterator with a null container. Passing it to IteratorsDiffer or IteratorsEqual
	/// trips the invalid-parameter handler.
	/// </summary>
	internal unsafe static std.r* InitClusterIterator(std.r* iterator)
	{
		*(int*)iterator = 0;
		*(int*)((byte*)iterator + 4) = 0;
		*(int*)((byte*)iterator + 8) = 0;
		return iterator;
	}

	internal unsafe static IsotopeGrouper.IsotopeCluster* DereferenceIterator(std.r* iterator)
	{
		return ne((std.s*)iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsDiffer(std.s* iterator, std.s* _Right)
	{
		uint container = *(uint*)((byte*)iterator + 4);
		if (container == 0u || (int)container != *(int*)((byte*)_Right + 4))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 8) != *(int*)((byte*)_Right + 8);
	}

	/// <summary>
	/// Zeroes first, last and end, leaving an empty pointer vector with no storage.
	/// </summary>
	internal unsafe static std.aa* InitPeakPointerVector(std.aa* vector)
	{
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
		return vector;
	}

	internal unsafe static void ClearPeakPointerVector(std.aa* vector)
	{
		uint first = *(uint*)((byte*)vector + 4);
		if (first != 0u)
		{
			delete((void*)first);
		}
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
	}

	/// <summary>
	/// Each element is a 4-byte pointer, so the byte span is shifted right by 2. For example, first
	/// 0x1000 and last 0x1010 give 16 bytes, which is 4 pointers. A vector with first 0 reports 0.
	/// </summary>
	internal unsafe static uint PeakPointerCount(std.aa* vector)
	{
		uint first = *(uint*)((byte*)vector + 4);
		int result;
		if (first == 0u)
		{
			result = 0;
		}
		else
		{
			result = (*(int*)((byte*)vector + 8) - (int)first) >> 2;
		}
		return (uint)result;
	}

	/// <summary>
	/// Bounds-checks _Pos against the pointer count and returns first + _Pos * 4. For example,
	/// _Pos=2 gives first + 8.
	/// </summary>
	internal unsafe static IsotopeGrouper.Peak** PeakPointerAt(std.aa* vector, uint _Pos)
	{
		uint first = *(uint*)((byte*)vector + 4);
		if (first == 0u || _Pos >= (uint)((*(int*)((byte*)vector + 8) - (int)first) >> 2))
		{
			_invalid_parameter_noinfo();
		}
		return (IsotopeGrouper.Peak**)((int)(_Pos * 4u) + *(int*)((byte*)vector + 4));
	}

	/// <summary>
	/// Copies the container and position words from other and clears the first word instead of
	/// copying it.
	/// </summary>
	[SpecialName]
	internal unsafe static std.r* InitClusterIterator(std.r* iterator, std.r* other)
	{
		*(int*)iterator = 0;
		*(int*)((byte*)iterator + 4) = *(int*)((byte*)other + 4);
		*(int*)((byte*)iterator + 8) = *(int*)((byte*)other + 8);
		return iterator;
	}

	/// <summary>
	/// The allocator and storage initialisers here and below keep no state and return their first
	/// argument unchanged.
	/// </summary>
	internal unsafe static std.ai* InitPeakPointerAllocator(std.ai* allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static std.ai* InitPeakPointerAllocator(std.ai* allocator, std.ai* other)
	{
		return allocator;
	}

	/// <summary>
	/// The byte span between first and last is divided by the 24-byte peak size. For example, 48
	/// bytes gives 2 peaks. A vector with no storage gives 0.
	/// </summary>
	internal unsafe static uint PeakCount(std.o* vector)
	{
		uint first = *(uint*)((byte*)vector + 4);
		int result;
		if (first == 0u)
		{
			result = 0;
		}
		else
		{
			result = (*(int*)((byte*)vector + 8) - (int)first) / 24;
		}
		return (uint)result;
	}

	/// <summary>
	/// Same steps as ClearPeakVector: delete the block if one exists, then zero all three words.
	/// </summary>
	internal unsafe static void FreePeakVector(std.o* vector)
	{
		uint first = *(uint*)((byte*)vector + 4);
		if (first != 0u)
		{
			delete((void*)first);
		}
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
	}

	internal unsafe static std.an* InitPeakStorage(std.an* storage, std.ad* _Al)
	{
		return storage;
	}

	internal unsafe static std.ad* InitPeakAllocator(std.ad* allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static std.ad* InitPeakAllocator(std.ad* allocator, std.ad* other)
	{
		return allocator;
	}

	internal unsafe static std.ao* InitClusterStorage(std.ao* storage, std.af* _Al)
	{
		return storage;
	}

	internal unsafe static std.af* InitClusterAllocator(std.af* allocator)
	{
		return allocator;
	}

	[SpecialName]
	internal unsafe static std.af* InitClusterAllocator(std.af* allocator, std.af* other)
	{
		return allocator;
	}

	/// <summary>
	/// Builds an iterator at absolute position _Off in _Pdeque. _Off must lie from the start offset
	/// up to the start offset plus the count, inclusive.
	/// </summary>
	internal unsafe static std.r* InitClusterIterator(std.r* iterator, uint _Off, std._Container_base* _Pdeque)
	{
		*(int*)iterator = 0;
		// For example, start offset 2 and count 4 accept _Off from 2 to 6. A null deque or any
		// other _Off calls the handler.
		if (_Pdeque == null || _Off < *(uint*)((byte*)_Pdeque + 12) || (uint)(*(int*)((byte*)_Pdeque + 16) + *(int*)((byte*)_Pdeque + 12)) < _Off)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)iterator + 4) = (int)_Pdeque;
		*(int*)((byte*)iterator + 8) = (int)_Off;
		return iterator;
	}

	internal unsafe static IsotopeGrouper.IsotopeCluster* IteratorTarget(std.r* iterator)
	{
		return ne((std.s*)iterator);
	}

	/// <summary>
	/// Const-iterator counterpart of InitClusterIterator with the same zeroed layout.
	/// </summary>
	internal unsafe static std.s* InitConstClusterIterator(std.s* iterator)
	{
		*(int*)iterator = 0;
		*(int*)((byte*)iterator + 4) = 0;
		*(int*)((byte*)iterator + 8) = 0;
		return iterator;
	}

	[SpecialName]
	internal unsafe static std.s* InitConstClusterIterator(std.s* iterator, std.s* _Right)
	{
		*(int*)iterator = 0;
		*(int*)((byte*)iterator + 4) = *(int*)((byte*)_Right + 4);
		*(int*)((byte*)iterator + 8) = *(int*)((byte*)_Right + 8);
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsEqual(std.s* iterator, std.s* _Right)
	{
		uint container = *(uint*)((byte*)iterator + 4);
		if (container == 0u || (int)container != *(int*)((byte*)_Right + 4))
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)iterator + 8) == *(int*)((byte*)_Right + 8);
	}

	/// <summary>
	/// Allocates room for _Capacity peak pointers. The vector is empty afterwards, with first =
	/// last and end just past the block. The words are zeroed first, so any earlier block is not
	/// freed here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReservePeakPointers(std.aa* vector, uint _Capacity)
	{
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
		// A capacity of zero leaves the vector empty with no storage and returns false.
		if (_Capacity == 0u)
		{
			return false;
		}
		// 1073741823 is the largest count whose byte size, count * 4, fits in 32 bits. Larger
		// requests are handed to nj.
		if (1073741823U < _Capacity)
		{
			nj();
		}
		// For example, _Capacity 10 sets end to pointer + 40.
		IsotopeGrouper.Peak** pointer = ms((std.ai*)vector, _Capacity);
		*(int*)((byte*)vector + 4) = (int)pointer;
		*(int*)((byte*)vector + 8) = (int)pointer;
		*(int*)((byte*)vector + 12) = (int)((int)_Capacity * 4 + (int)pointer);
		return true;
	}

	internal unsafe static void FreePeakPointerVector(std.aa* vector)
	{
		uint first = *(uint*)((byte*)vector + 4);
		if (first != 0u)
		{
			delete((void*)first);
		}
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
	}

	internal unsafe static std.ap* InitPeakPointerStorage(std.ap* storage, std.ai* _Al)
	{
		return storage;
	}

	/// <summary>
	/// Zeroes the proxy's single word and returns it.
	/// </summary>
	internal unsafe static std.aq* InitContainerProxy(std.aq* proxy)
	{
		*(int*)proxy = 0;
		return proxy;
	}

	/// <summary>
	/// count is not used: the whole block is returned through operator delete.
	/// </summary>
	internal unsafe static void DeallocatePeakPointers(std.ai* allocator, IsotopeGrouper.Peak** _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same scheme as ReservePeakPointers, but for 24-byte peaks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReservePeaks(std.o* vector, uint _Capacity)
	{
		*(int*)((byte*)vector + 4) = 0;
		*(int*)((byte*)vector + 8) = 0;
		*(int*)((byte*)vector + 12) = 0;
		if (_Capacity == 0u)
		{
			return false;
		}
		// 178956970 is the largest count whose byte size, count * 24, fits in 32 bits (4294967295
		// / 24, rounded down). Larger requests go to nn.
		if (178956970U < _Capacity)
		{
			nn();
		}
		// For example, _Capacity 10 sets end to ptr + 240.
		IsotopeGrouper.Peak* ptr = no((std.ad*)vector, _Capacity);
		*(int*)((byte*)vector + 4) = (int)ptr;
		*(int*)((byte*)vector + 8) = (int)ptr;
		*(int*)((byte*)vector + 12) = (int)((int)_Capacity * 24 + (int)ptr);
		return true;
	}

	/// <summary>
	/// Does no per-element work; peak storage is released only when the whole block is freed.
	/// </summary>
	internal unsafe static void DestroyPeakRange(std.o* vector, IsotopeGrouper.Peak* _First, IsotopeGrouper.Peak* _Last)
	{
	}

	internal unsafe static void DeallocatePeaks(std.ad* allocator, IsotopeGrouper.Peak* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsClusterDequeEmpty(std.q* deque)
	{
		// The deque is empty exactly when the element count at offset 16 is 0; the start offset is
		// not read.
		return *(int*)((byte*)deque + 16) == 0;
	}

	internal unsafe static std.ar* InitClusterStorageProxy(std.ar* storage, std.af* _Al)
	{
		return storage;
	}

	/// <summary>
	/// count is ignored here and in DeallocateClusterMap; the whole block is passed to operator
	/// delete.
	/// </summary>
	internal unsafe static void DeallocateCluster(std.af* allocator, IsotopeGrouper.IsotopeCluster* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void DeallocateClusterMap(std.at* allocator, IsotopeGrouper.IsotopeCluster** _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void DestroyClusterMapEntry(std.at* allocator, IsotopeGrouper.IsotopeCluster** _Ptr)
	{
	}

	/// <summary>
	/// Validates _Off the same way as InitClusterIterator(iterator, _Off, _Pdeque).
	/// </summary>
	internal unsafe static std.s* InitConstClusterIterator(std.s* iterator, uint _Off, std._Container_base* _Pdeque)
	{
		*(int*)iterator = 0;
		if (_Pdeque == null || _Off < *(uint*)((byte*)_Pdeque + 12) || (uint)(*(int*)((byte*)_Pdeque + 16) + *(int*)((byte*)_Pdeque + 12)) < _Off)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)((byte*)iterator + 4) = (int)_Pdeque;
		*(int*)((byte*)iterator + 8) = (int)_Off;
		return iterator;
	}

	/// <summary>
	/// Returns the same limit that ReservePeakPointers enforces.
	/// </summary>
	internal unsafe static uint MaxPeakPointers(std.aa* vector)
	{
		return 1073741823u;
	}

	internal unsafe static void DestroyPeakPointerRange(std.aa* vector, IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last)
	{
	}

	internal unsafe static uint AllocatorMaxPeakPointers(std.ai* allocator)
	{
		return 1073741823u;
	}

	/// <summary>
	/// Returns the same limit that ReservePeaks enforces.
	/// </summary>
	internal unsafe static uint MaxPeaks(std.o* vector)
	{
		return 178956970u;
	}

	internal unsafe static void DestroyClusterElement(std.af* allocator, IsotopeGrouper.IsotopeCluster* _Ptr)
	{
		// Frees the block at byte 12 of the element, like DestroyCluster. The element's own
		// storage stays allocated.
		arv((void*)*(int*)((byte*)_Ptr + 12));
	}

	internal unsafe static uint AllocatorMaxPeaks(std.ad* allocator)
	{
		return 178956970u;
	}

	/// <summary>
	/// Does no per-element work, like the other empty Destroy helpers here.
	/// </summary>
	internal unsafe static void DestroyPeaks(IsotopeGrouper.Peak* _First, IsotopeGrouper.Peak* _Last, std.ad* _Al)
	{
	}

	internal unsafe static std.at* InitClusterMapAllocator(std.at* allocator, std.af* other)
	{
		return allocator;
	}

	internal unsafe static void DestroyClusterPointer(IsotopeGrouper.IsotopeCluster** _Ptr)
	{
	}

	internal unsafe static void DestroyPeakPointers(IsotopeGrouper.Peak** _First, IsotopeGrouper.Peak** _Last, std.ai* _Al)
	{
	}

	internal unsafe static void DestroyClusterAt(IsotopeGrouper.IsotopeCluster* _Ptr)
	{
		arv((void*)*(int*)((byte*)_Ptr + 12));
	}

	/// <summary>
	/// Always frees the block at byte 12. Bit 0 of flags also deletes the cluster itself: flags 1
	/// frees both, flags 0 frees only the inner block. The original pointer is returned either way.
	/// </summary>
	internal unsafe static void* DeleteCluster(IsotopeGrouper.IsotopeCluster* cluster, uint flags)
	{
		arv((void*)*(int*)((byte*)cluster + 12));
		if ((flags & 1u) != 0u)
		{
			delete((void*)cluster);
		}
		return (void*)cluster;
	}

	/// <summary>
	/// Returns an empty tag value; first and last are not read.
	/// </summary>
	internal unsafe static std._Nonscalar_ptr_iterator_tag GetIteratorCategory(IsotopeGrouper.Peak** first, IsotopeGrouper.Peak** last)
	{
		return default(std._Nonscalar_ptr_iterator_tag);
	}
}
