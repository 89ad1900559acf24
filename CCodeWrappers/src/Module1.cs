/*
 * Combines the load and unload handling of a module that mixes managed and unmanaged code with
 * spectrum-processing routines that read and write fixed-offset structures through raw pointers.
 * During load, a GCHandle kept in the first word of a b.LanguageSupport object holds a failure
 * message for the current stage. InitializeLanguageSupport takes a reference on bt and runs ew. If
 * loading fails, it releases that reference and throws with whatever message the handle holds at
 * that moment. Teardown goes through OnDomainUnload and OnProcessExit. The numeric routines find
 * intensity ranges, estimate baseline and noise, derive a peak threshold and compute centroid,
 * area and width, using helpers that manage arrays of 80-byte peak records.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Reflection;
using System.Security;
using System.Threading;
using Microsoft.VisualC;

internal unsafe partial class Module1
{
    /// <summary>
    /// Set to 1 by OnDomainUnload through Interlocked.Exchange, so the unload cleanup runs at most
    /// once until ResetExitHandled clears it.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitHandled;

    /// <summary>
    /// This and the other b.Progress.State fields are put back to Ready only by their matching
    /// Reset method; nothing in this class reads them.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State firstInitState;

    [FixedAddressValueType]
    internal static bool initFlag;

    [FixedAddressValueType]
    internal static b.Progress.State secondInitState;

    /// <summary>
    /// OnDomainUnload does no cleanup while this is zero; ResetExitHandlerActive sets it to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitHandlerActive;

    [FixedAddressValueType]
    internal static b.Progress.State thirdInitState;

    [FixedAddressValueType]
    internal static b.Progress.State fourthInitState;

    /// <summary>
    /// Set to 32 by _initatexit_app_domain for a 128-byte buffer, so each slot takes 4 bytes, the
    /// pointer size that the offsets in this class assume.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// First int holds a GCHandle value; ConstructHandleSlot and GetHandleSlotValue read and write
    /// slots of this type.
    /// </summary>
    [FixedAddressValueType]
    internal static b.j handleSlot;

    /// <summary>
    /// _initatexit_app_domain points this and __onexitend_app_domain at the same new buffer, so an
    /// empty list has begin equal to end.
    /// </summary>
    [FixedAddressValueType]
    internal static delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal static delegate*<void>* __onexitend_app_domain;

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* _getFiberPtrId();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// Called by InitializeLanguageSupport with the message read from the holder's handle and the
    /// caught exception, or null when the thrown object was not an Exception.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void InvokeNativeRoutine();

    /// <summary>
    /// Receives the load failure and the failure raised while undoing it, so neither exception is
    /// lost; CleanupAfterFailure passes null as the second argument for non-Exception throws.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

    /// <summary>
    /// RegisterUnloadEvents passes OnDomainUnload here.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(EventHandler p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern std.p* CopyObject(std.p* p0, std.p* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern sbyte* ExceptionWhat(std.exception* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern std.exception* ConstructException(std.exception* p0, std.exception* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void DestroyException(std.exception* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void FreeNative(void* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void delete(void* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern std.o* ConstructString(std.o* p0, std.o* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void DestroyString(std.o* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern sbyte* StringCStr(std.o* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern std.o* ConstructString(std.o* p0, sbyte* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Each iterator and range check in this class calls this when an owner word is zero, the
    /// owners differ, or a pointer falls outside its container's range.
    /// </summary>
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double sqrt(double p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double fabs(double p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern std.exception* ConstructException(std.exception* p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern std.exception* ConstructException(std.exception* p0, sbyte** p1);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* AllocateNative(uint p0);

    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void* @new(uint p0);

    /// <summary>
    /// uint.MaxValue marks __native_dllmain_reason as unset; any other value, zero included, counts
    /// as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainReasonSet()
    {
        return __native_dllmain_reason != uint.MaxValue;
    }

    /// <summary>
    /// True only for the value 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainAttachReason()
    {
        return __native_dllmain_reason == 1u;
    }

    /// <summary>
    /// True only for the value 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainDetachReason()
    {
        return __native_dllmain_reason == 0u;
    }

    /// <summary>
    /// Uses the same uint.MaxValue sentinel, applied to __native_vcclrit_reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritReasonSet()
    {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    /// <summary>
    /// True if the dllmain reason is unset, if the vcclrit reason is set, or if the dllmain reason
    /// is neither 1 nor 0. Example: dllmain reason 1 with vcclrit reason unset gives false, and
    /// dllmain reason 3 gives true whatever the vcclrit reason is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeToInitialize()
    {
        return __native_dllmain_reason == uint.MaxValue
            || __native_vcclrit_reason != uint.MaxValue
            || (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
    }

    /// <summary>
    /// Returns 0 whatever the cookie is.
    /// </summary>
    internal static int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when ee() holds and bq is false, or when ef() holds, bs is false and the startup state
    /// is still __uninitialized. OnProcessExit clears both bq and bs, so after it runs only the
    /// ee() and ef() results and the startup state decide the answer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsInitializationPending()
    {
        return (ee() && !bq) || (ef() && !bs && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    /// <summary>
    /// Returns br unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDefaultDomainInitialized()
    {
        return br;
    }

    /// <summary>
    /// Each Reset method restores one field to its starting value (zero, false or Ready) and leaves
    /// the others alone.
    /// </summary>
    internal static void ResetExitHandlerActive()
    {
        exitHandlerActive = 0;
    }

    internal static void ResetExitHandled()
    {
        exitHandled = 0;
    }

    internal static void ResetInitFlag()
    {
        initFlag = false;
    }

    internal static void ResetThirdInitState()
    {
        thirdInitState = b.Progress.State.Ready;
    }

    internal static void ResetSecondInitState()
    {
        secondInitState = b.Progress.State.Ready;
    }

    internal static void ResetFourthInitState()
    {
        fourthInitState = b.Progress.State.Ready;
    }

    internal static void ResetFirstInitState()
    {
        firstInitState = b.Progress.State.Ready;
    }

    /// <summary>
    /// Stores this stage's message in the holder's handle before calling ei(). If ei() throws, a
    /// caller reading GetHandleTarget gets a message naming the default-domain stage. The handle
    /// must already exist, so ConstructLanguageSupport has to run on self first.
    /// </summary>
    internal static void InitializeDefaultDomain(b.LanguageSupport* self)
    {
        SetHandleTarget((f*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ei();
    }

    /// <summary>
    /// Replaces the stored failure message before registering, so a failure during registration is
    /// reported with this stage's text.
    /// </summary>
    [DebuggerStepThrough]
    internal static void RegisterUnloadEvents(b.LanguageSupport* self)
    {
        SetHandleTarget((f*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(OnDomainUnload);
    }

    /// <summary>
    /// CleanupAfterFailure calls the exit callback through this method, while OnDomainUnload calls
    /// it directly.
    /// </summary>
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears bq and bs. _cexit runs only when cc is set, and clearing cc
    /// afterwards stops a second call from running it again. The startup state goes back to
    /// __uninitialized only on that path. The method always returns 0.
    /// </summary>
    internal static int OnProcessExit(void* cookie)
    {
        _exit_callback();
        bq = false;
        if (cc)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            cc = false;
        }
        bs = false;
        return 0;
    }

    /// <summary>
    /// Cleanup needs exitHandlerActive to be nonzero, and only the first caller to swap exitHandled
    /// from 0 to 1 gets past the test. That caller gives up one bt reference and runs the app exit
    /// callback, then calls ez() only if its reference was the last. Example: bt at 1 drops to 0
    /// and ez() runs; bt at 2 drops to 1 and it does not.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        if (exitHandlerActive != 0 && 0 == Interlocked.Exchange(ref exitHandled, 1))
        {
            // The count is read at the moment of the decrement, so the choice about ez() is fixed
            // before the callback runs.
            bool lastReference = 0 == Interlocked.Decrement(ref bt);
            _app_exit_callback();
            if (lastReference)
            {
                ez();
            }
        }
    }

    /// <summary>
    /// Undoes the reference that InitializeLanguageSupport took, with the same last-reference test
    /// as OnDomainUnload. A failure during this undo is reported together with the load failure
    /// instead of replacing it.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void CleanupAfterFailure(b.LanguageSupport* self, Exception innerException)
    {
        try
        {
            bool lastReference = 0 == Interlocked.Decrement(ref bt);
            InvokeAppExitCallback();
            if (lastReference)
            {
                ez();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Sets the generic failure message, takes one bt reference and runs ew(self). On any failure
    /// it releases the reference if it was taken, then throws a module-load exception. That
    /// exception carries the message held in the handle at that moment, which may have been
    /// replaced by a later stage such as InitializeDefaultDomain.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static void InitializeLanguageSupport(b.LanguageSupport* self)
    {
        bool referenceTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((f*)self, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in the finally block of an empty try inside a constrained
                // region, where the runtime does not inject thread aborts, so the count and
                // referenceTaken change together.
                Interlocked.Increment(ref bt);
                referenceTaken = true;
            }
            ew(self);
        }
        catch (Exception e)
        {
            // Without this check, a failure inside SetHandleTarget would give up a bt reference
            // that was never taken.
            if (referenceTaken)
            {
                CleanupAfterFailure(self, e);
            }
            ThrowModuleLoadException(GetHandleTarget((f*)self), e);
        }
        catch
        {
            if (referenceTaken)
            {
                CleanupAfterFailure(self, null);
            }
            ThrowModuleLoadException(GetHandleTarget((f*)self), null);
        }
    }

    /// <summary>
    /// Puts a new GCHandle into the first word of self. This must come before any SetHandleTarget
    /// or GetHandleTarget on the same object; DestroyLanguageSupport releases it.
    /// </summary>
    internal static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* self)
    {
        AllocateHandle((f*)self);
        return self;
    }

    internal static void DestroyLanguageSupport(b.LanguageSupport* self)
    {
        FreeHandle((f*)self);
    }

    /// <summary>
    /// GCHandle.Alloc(null) creates a handle with no target, and its raw value is written into the
    /// holder's first pointer-sized word.
    /// </summary>
    [DebuggerStepThrough]
    internal static f* AllocateHandle(f* holder)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(void**)holder = handle.ToPointer();
        return holder;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored word and frees it, then clears the word so the holder
    /// no longer refers to the released handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static void FreeHandle(f* holder)
    {
        IntPtr handle = new IntPtr(*(void**)holder);
        GCHandle gcHandle = (GCHandle)handle;
        gcHandle.Free();
        *(void**)holder = null;
    }

    /// <summary>
    /// Changes only the handle's target, so the holder keeps the same handle value; returns holder
    /// for chaining.
    /// </summary>
    [DebuggerStepThrough]
    internal static f* SetHandleTarget(f* holder, string message)
    {
        IntPtr handle = new IntPtr(*(void**)holder);
        GCHandle gcHandle = (GCHandle)handle;
        gcHandle.Target = message;
        return holder;
    }

    /// <summary>
    /// Casts the target to string; it is null if no message was ever stored.
    /// </summary>
    internal static string GetHandleTarget(f* holder)
    {
        IntPtr handle = new IntPtr(*(void**)holder);
        GCHandle gcHandle = (GCHandle)handle;
        return (string)gcHandle.Target;
    }

    internal static void RegisterAppDomainExit()
    {
        _atexit_m_appdomain(&fp);
    }

    /// <summary>
    /// Calls fk() only when fl() is false, then returns a fresh fl() result rather than assuming
    /// fk() worked.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureStartupState()
    {
        if (!fl())
        {
            fk();
        }
        return fl();
    }

    /// <summary>
    /// Returns 1 only when EnsureStartupState succeeds. In that case it allocates a 128-byte list
    /// with 32 slots, and ck and cj both point at its start, so the list begins empty. Otherwise it
    /// returns 0 and allocates nothing.
    /// </summary>
    [DebuggerStepThrough]
    internal static int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (EnsureStartupState() == flag)
        {
            IntPtr buffer = Marshal.AllocHGlobal(128);
            ck = (delegate*<void>*)buffer.ToPointer();
            cj = ck;
            ci = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the app-domain list, except that it returns 1 even when EnsureStartupState
    /// fails and nothing is allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal static int _initatexit_app_domain()
    {
        bool flag = true;
        if (EnsureStartupState() == flag)
        {
            IntPtr buffer = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)buffer.ToPointer();
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Zeroes the slot's first int before fx runs, so fx always starts from an empty slot.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ConstructHandleSlot(b.j* slot, object value)
    {
        *(int*)slot = 0;
        fx(slot, value);
    }

    /// <summary>
    /// Reads the first int as unsigned and treats zero as empty, returning null. Any other value is
    /// rebuilt into a GCHandle and returned boxed as a ValueType.
    /// </summary>
    [DebuggerStepThrough]
    internal static ValueType GetHandleSlotValue(b.j* slot)
    {
        uint value = (uint)(*(int*)slot);
        if (value != 0)
        {
            IntPtr handle = new IntPtr(value);
            return GCHandle.FromIntPtr(handle);
        }
        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata method token, cutting it to 32 bits. It resolves that
    /// token in the module that defines b.ThisModule and returns the method's function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(uint)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// A zero first word means the iterator has no owner, and the owner checks in IteratorsEqual
    /// and the distance methods reject that.
    /// </summary>
    internal static std._Iterator_base* ConstructIteratorBase(std._Iterator_base* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Placement form: ignores size and returns _Where, so the caller constructs into memory it
    /// already owns.
    /// </summary>
    internal static void* @new(uint size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// The message text lives in a string object 12 bytes into the error object; StringCStr returns
    /// its character data.
    /// </summary>
    internal static sbyte* LogicErrorWhat(std.logic_error* self)
    {
        return StringCStr((std.o*)((nint)self + 12));
    }

    /// <summary>
    /// Zeroes five doubles at offsets 0 to 32. CalculatePeakThreshold later reads those at 8, 24
    /// and 32.
    /// </summary>
    internal static S_SpecInfo* ConstructSpecInfo(S_SpecInfo* self)
    {
        *(double*)self = 0.0;
        *(double*)((nint)self + 8) = 0.0;
        *(double*)((nint)self + 16) = 0.0;
        *(double*)((nint)self + 24) = 0.0;
        *(double*)((nint)self + 32) = 0.0;
        return self;
    }

    /// <summary>
    /// Zeroes the record that CalculatePeakProperties fills. The ints at 0, 4 and 8 are the start,
    /// peak and stop sample indices, and the double at 40 is the peak height. Offsets 48, 56 and 64
    /// receive the centroid, area and width. Records are spaced 80 bytes apart in every array
    /// helper.
    /// </summary>
    internal static S_PeakInfo* ConstructPeakInfo(S_PeakInfo* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(double*)((nint)self + 16) = 0.0;
        *(double*)((nint)self + 24) = 0.0;
        *(double*)((nint)self + 32) = 0.0;
        *(double*)((nint)self + 40) = 0.0;
        *(double*)((nint)self + 48) = 0.0;
        *(double*)((nint)self + 56) = 0.0;
        *(double*)((nint)self + 64) = 0.0;
        return self;
    }

    /// <summary>
    /// Writes the defaults: ints 200, 4 and 10 at offsets 0 to 8, then doubles 0.02, 0.05 and 0.25
    /// at 16 to 32. The block spans 40 bytes, which is why ConstructPeakFinder starts the next
    /// block at offset 40.
    /// </summary>
    internal static S_BaselineParameters* ConstructBaselineParameters(S_BaselineParameters* self)
    {
        *(int*)self = 200;
        *(int*)((nint)self + 4) = 4;
        *(int*)((nint)self + 8) = 10;
        *(double*)((nint)self + 16) = 0.02;
        *(double*)((nint)self + 24) = 0.05;
        *(double*)((nint)self + 32) = 0.25;
        return self;
    }

    /// <summary>
    /// Defaults: int 20 at 0, int 1 at 4, then doubles 100.0, 1.0, 0.0 and 0.0 at 8 to 32.
    /// CalculatePeakThreshold multiplies the int at 4 by the doubles at 8 and 32.
    /// </summary>
    internal static S_PeakFilterParameters* ConstructPeakFilterParameters(S_PeakFilterParameters* self)
    {
        *(int*)self = 20;
        *(int*)((nint)self + 4) = 1;
        *(double*)((nint)self + 8) = 100.0;
        *(double*)((nint)self + 16) = 1.0;
        *(double*)((nint)self + 24) = 0.0;
        *(double*)((nint)self + 32) = 0.0;
        return self;
    }

    /// <summary>
    /// Writes the int 2 at offset 0 and 0.4 at offset 8; offset 4 is left as it was.
    /// </summary>
    internal static S_PeakLocateParameters* ConstructPeakLocateParameters(S_PeakLocateParameters* self)
    {
        *(int*)self = 2;
        *(double*)((nint)self + 8) = 0.4;
        return self;
    }

    /// <summary>
    /// Releases the element storage in every case. The object's own memory is deleted as well only
    /// when bit 0 of flags is set, and the same pointer is returned either way.
    /// </summary>
    internal static void* DeletePeakVector(std.al* self, uint flags)
    {
        TidyPeakVector(self);
        if ((flags & 1u) != 0)
        {
            delete(self);
        }
        void* result = self;
        return result;
    }

    /// <summary>
    /// Fills the layout in order: baseline parameters at 0, filter parameters at 40, locate
    /// parameters at 80 and the double 20.0 at 96.
    /// </summary>
    internal static ai* ConstructPeakFinder(ai* self)
    {
        ConstructBaselineParameters((S_BaselineParameters*)self);
        ConstructPeakFilterParameters((S_PeakFilterParameters*)((nint)self + 40));
        ConstructPeakLocateParameters((S_PeakLocateParameters*)((nint)self + 80));
        *(double*)((nint)self + 96) = 20.0;
        return self;
    }

    /// <summary>
    /// Releases the element storage but leaves the object's own memory in place.
    /// </summary>
    internal static void DestroyPeakVector(std.al* self)
    {
        TidyPeakVector(self);
    }

    /// <summary>
    /// The container keeps three pointers: at +4 the first record, at +8 one past the last used
    /// record, and at +12 the end of the allocation. The iterator built here holds the owner at 0
    /// and the first-record pointer at +4.
    /// </summary>
    internal static std.aj* PeakVectorBegin(std.al* self, std.aj* iterator)
    {
        S_PeakInfo* ptr = *(S_PeakInfo**)((nint)self + 4);
        ConstructIteratorBase((std._Iterator_base*)iterator);
        // One-past-end counts as in range; only pointers before +4 or after +8 fail the check.
        if (self == null || *(S_PeakInfo**)((nint)self + 4) > ptr || !(ptr <= *(S_PeakInfo**)((nint)self + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(std.al**)iterator = self;
        *(S_PeakInfo**)((nint)iterator + 4) = ptr;
        std.aj* result = iterator;
        return result;
    }

    /// <summary>
    /// Same as PeakVectorBegin, but the iterator points at the end-of-used pointer from +8.
    /// </summary>
    internal static std.aj* PeakVectorEnd(std.al* self, std.aj* iterator)
    {
        S_PeakInfo* ptr = *(S_PeakInfo**)((nint)self + 8);
        ConstructIteratorBase((std._Iterator_base*)iterator);
        if (self == null || *(S_PeakInfo**)((nint)self + 4) > ptr || !(ptr <= *(S_PeakInfo**)((nint)self + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(std.al**)iterator = self;
        *(S_PeakInfo**)((nint)iterator + 4) = ptr;
        std.aj* result = iterator;
        return result;
    }

    /// <summary>
    /// Byte distance between used end and begin, divided by the 80-byte record size. Example: begin
    /// 1000 and end 1240 give 3. An empty container, with begin 0, gives 0.
    /// </summary>
    internal static uint PeakVectorSize(std.al* self)
    {
        int count = ((*(int*)((nint)self + 4) == 0) ? 0 : ((*(int*)((nint)self + 8) - *(int*)((nint)self + 4)) / 80));
        uint result = (uint)count;
        return result;
    }

    /// <summary>
    /// Builds an iterator with no owner and a null position, which the comparison methods reject
    /// until it is assigned.
    /// </summary>
    internal static std.aj* ConstructIterator(std.aj* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    /// <summary>
    /// Both iterators need the same nonzero owner before their positions are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorsDiffer(std.am* self, std.am* _Right)
    {
        if (*(int*)self == 0 || *(int*)self != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        bool result = *(int*)((nint)self + 4) != *(int*)((nint)_Right + 4);
        return result;
    }

    /// <summary>
    /// Frees the block only when begin is nonzero, then zeroes all three pointers. After that, size
    /// and capacity read 0, and a second call deletes nothing.
    /// </summary>
    internal static void TidyPeakVector(std.al* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            S_PeakInfo* last = *(S_PeakInfo**)((nint)self + 8);
            for (S_PeakInfo* ptr = *(S_PeakInfo**)((nint)self + 4); ptr != last; ptr = (S_PeakInfo*)((nint)ptr + 80))
            {
            }
            delete(*(void**)((nint)self + 4));
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    /// <summary>
    /// Stores owner and position only after checking that the position lies between the owner's
    /// begin and used-end pointers, both inclusive.
    /// </summary>
    internal static std.aj* ConstructIterator(std.aj* self, S_PeakInfo* _Ptr, std._Container_base* _Pvector)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        if (_Pvector == null || *(S_PeakInfo**)((nint)_Pvector + 4) > _Ptr || !(_Ptr <= *(S_PeakInfo**)((nint)_Pvector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(std._Container_base**)self = _Pvector;
        *(S_PeakInfo**)((nint)self + 4) = _Ptr;
        return self;
    }

    internal static std.am* ConstructConstIterator(std.am* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        *(int*)((nint)self + 4) = 0;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IteratorsEqual(std.am* self, std.am* _Right)
    {
        if (*(int*)self == 0 || *(int*)self != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        bool result = *(int*)((nint)self + 4) == *(int*)((nint)_Right + 4);
        return result;
    }

    /// <summary>
    /// Only the owner word is cleared; the position word keeps whatever it held.
    /// </summary>
    internal static std.an* ConstructPointerIterator(std.an* self)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        return self;
    }

    /// <summary>
    /// Steps through the range in 80-byte strides, so _Last must be reachable from _First in whole
    /// records.
    /// </summary>
    internal static void DestroyPeakRange(std.al* self, S_PeakInfo* _First, S_PeakInfo* _Last)
    {
        for (S_PeakInfo* ptr = _First; ptr != _Last; ptr = (S_PeakInfo*)((nint)ptr + 80))
        {
        }
    }

    /// <summary>
    /// The count is not used; the whole block goes to delete.
    /// </summary>
    internal static void DeallocatePeaks(std.ao* self, S_PeakInfo* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    internal static std.am* ConstructConstIterator(std.am* self, S_PeakInfo* _Ptr, std._Container_base* _Pvector)
    {
        ConstructIteratorBase((std._Iterator_base*)self);
        if (_Pvector == null || *(S_PeakInfo**)((nint)_Pvector + 4) > _Ptr || !(_Ptr <= *(S_PeakInfo**)((nint)_Pvector + 8)))
        {
            _invalid_parameter_noinfo();
        }
        *(std._Container_base**)self = _Pvector;
        *(S_PeakInfo**)((nint)self + 4) = _Ptr;
        return self;
    }

    internal static void DestroyPeaks(S_PeakInfo* _First, S_PeakInfo* _Last, std.ao* _Al)
    {
        for (S_PeakInfo* ptr = _First; ptr != _Last; ptr = (S_PeakInfo*)((nint)ptr + 80))
        {
        }
    }

    /// <summary>
    /// Clears all three pointers first, so the container reads as empty whatever it held. A zero
    /// request returns false with nothing allocated. Any nonzero request returns true, including
    /// one above the limit, which goes to ht() instead. Example: capacity 10 sets begin and used
    /// end to the new block and allocation end to begin + 800 bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool BuyPeakCapacity(std.al* self, uint _Capacity)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        if (_Capacity != 0)
        {
            uint maxCount = 53687091u;
            // The constant is nonzero, so limit always equals it; 1 would apply only to a zero
            // maximum.
            uint limit = (0u < maxCount) ? maxCount : 1u;
            if (limit < _Capacity)
            {
                ht();
            }
            else
            {
                *(S_PeakInfo**)((nint)self + 4) = id(_Capacity, null);
                *(S_PeakInfo**)((nint)self + 8) = *(S_PeakInfo**)((nint)self + 4);
                *(S_PeakInfo**)((nint)self + 12) = (S_PeakInfo*)((nint)(*(S_PeakInfo**)((nint)self + 4)) + (int)_Capacity * 80);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Holds no state; returns self unchanged.
    /// </summary>
    internal static std.aq* ConstructVectorValue(std.aq* self, std.ao* _Al)
    {
        return self;
    }

    internal static std.ao* ConstructAllocator(std.ao* self)
    {
        return self;
    }

    [SpecialName]
    internal static std.ao* ConstructAllocator(std.ao* self, std.ao* other)
    {
        return self;
    }

    /// <summary>
    /// Returns the same limit that BuyPeakCapacity checks requests against.
    /// </summary>
    internal static uint PeakVectorMaxSize(std.al* self)
    {
        uint maxCount = 53687091u;
        uint limit = (0u < maxCount) ? maxCount : 1u;
        return limit;
    }

    /// <summary>
    /// Asks id for _Count records with a null hint.
    /// </summary>
    internal static S_PeakInfo* AllocatePeaks(std.ao* self, uint _Count)
    {
        S_PeakInfo* result = id(_Count, null);
        return result;
    }

    internal static uint AllocatorMaxSize(std.ao* self)
    {
        uint maxCount = 53687091u;
        uint limit = (0u < maxCount) ? maxCount : 1u;
        return limit;
    }

    /// <summary>
    /// Takes the largest of four candidates: signal above the +24 value scaled by percent, p8 times
    /// n, p32 times n minus the +24 value, and p24 times the +32 level. If that is below the +32
    /// level, it uses three times the level instead. Example with default filter parameters, signal
    /// 5000, +24 value 200 and level 50: the candidates are 48, 100, -200 and 0, so the threshold
    /// is 100. With level 150 it becomes 450. The method always returns 0.
    /// </summary>
    internal static int CalculatePeakThreshold(ai* self, S_PeakFilterParameters* parameters, S_SpecInfo* specInfo, double* threshold)
    {
        *threshold = 0.0;
        double signalAboveNoise = *(double*)((nint)specInfo + 8) - *(double*)((nint)specInfo + 24);
        double fromSignal = signalAboveNoise * *(double*)((nint)parameters + 16) / 100.0;
        double fromBaseline = *(double*)((nint)parameters + 8) * *(int*)((nint)parameters + 4);
        double fromEnd = *(double*)((nint)parameters + 32) * *(int*)((nint)parameters + 4) - *(double*)((nint)specInfo + 24);
        double fromLevel = *(double*)((nint)parameters + 24) * *(double*)((nint)specInfo + 32);
        double result = fromSignal;
        if (fromBaseline > result)
        {
            result = fromBaseline;
        }
        if (fromEnd > result)
        {
            result = fromEnd;
        }
        if (fromLevel > result)
        {
            result = fromLevel;
        }
        if (result < *(double*)((nint)specInfo + 32))
        {
            result = *(double*)((nint)specInfo + 32) * 3.0;
        }
        *threshold = result;
        return 0;
    }

    /// <summary>
    /// Returns an empty tag whose only use is to pick an overload.
    /// </summary>
    internal static std._Nonscalar_ptr_iterator_tag GetPointerCategory(S_PeakInfo** first, S_PeakInfo** last)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Moves _First forward one record at a time until it equals _Last, so the two must be a whole
    /// number of records apart.
    /// </summary>
    internal static void DestroyPeaks(S_PeakInfo* _First, S_PeakInfo* _Last, std.ao* _Al, std._Nonscalar_ptr_iterator_tag category)
    {
        while ((nint)_First != (nint)_Last)
        {
            _First = (S_PeakInfo*)((nint)_First + 80);
        }
    }

    internal static void DestroyPeakAt(std.ao* self, S_PeakInfo* _Ptr)
    {
    }

    /// <summary>
    /// Like PeakVectorSize, but measured to the allocation end at +12. Example: begin 1000 and
    /// allocation end 1800 give 10.
    /// </summary>
    internal static uint PeakVectorCapacity(std.al* self)
    {
        int count = ((*(int*)((nint)self + 4) == 0) ? 0 : ((*(int*)((nint)self + 12) - *(int*)((nint)self + 4)) / 80));
        uint result = (uint)count;
        return result;
    }

    /// <summary>
    /// Needs the same nonzero owner on both sides, then divides the byte gap by 80. Example:
    /// positions 1400 and 1000 give 5.
    /// </summary>
    internal static int IteratorDistance(std.aj* self, std.am* _Right)
    {
        if (*(int*)self == 0 || *(int*)self != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        int result = (*(int*)((nint)self + 4) - *(int*)((nint)_Right + 4)) / 80;
        return result;
    }

    /// <summary>
    /// Passes the same memory to ir as a std.am and returns self for chaining.
    /// </summary>
    internal static std.aj* AdvanceIterator(std.aj* self, int _Off)
    {
        ir((std.am*)self, _Off);
        std.aj* result = self;
        return result;
    }

    internal static int ConstIteratorDistance(std.am* self, std.am* _Right)
    {
        if (*(int*)self == 0 || *(int*)self != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        int result = (*(int*)((nint)self + 4) - *(int*)((nint)_Right + 4)) / 80;
        return result;
    }

    /// <summary>
    /// Reads start, peak and stop indices and the peak height (+40) from loc. Each side's half
    /// height is the average of its edge sample and the peak height. Nothing is written and the
    /// method returns false when no sample rises above the floor. Counts above 1 divide the fields
    /// at 16, 24, 32, 40 and 56 by the count, even when doArea left 56 unchanged this call;
    /// centroid and width are not divided.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CalculatePeakProperties(ai* self, S_PeakInfo* loc, double* xArray, double firstX, double deltaX, float* yArray, int summedSpectrumCount, double minMassAssignThreshold, [MarshalAs(UnmanagedType.U1)] bool doCentroid, [MarshalAs(UnmanagedType.U1)] bool doWidth, [MarshalAs(UnmanagedType.U1)] bool doArea)
    {
        int startIndex = *(int*)loc;
        int peakIndex = *(int*)((nint)loc + 4);
        int stopIndex = *(int*)((nint)loc + 8);
        double startY = yArray[startIndex];
        double stopY = yArray[stopIndex];
        double leftHalfHeight = (startY + *(double*)((nint)loc + 40)) / 2.0;
        double rightHalfHeight = (*(double*)((nint)loc + 40) + stopY) / 2.0;
        if (doCentroid || doArea)
        {
            double lowerHalfHeight = leftHalfHeight;
            if (rightHalfHeight < lowerHalfHeight)
            {
                lowerHalfHeight = rightHalfHeight;
            }
            // The floor starts at the lower edge sample, is raised to minMassAssignThreshold, and
            // is capped at the lower half height. Example: edges 2 and 2, peak 8 and threshold 0
            // give half height 5, so the floor stays 2.
            double floor = startY;
            if (floor > stopY)
            {
                floor = stopY;
            }
            if (floor < minMassAssignThreshold)
            {
                floor = minMassAssignThreshold;
            }
            if (floor > lowerHalfHeight)
            {
                floor = lowerHalfHeight;
            }
            double weightedSum = 0.0;
            double area = 0.0;
            double weightTotal = 0.0;
            if (xArray == null)
            {
                for (int index = startIndex; index <= stopIndex; index++)
                {
                    double y = yArray[index];
                    // Area is the plain sum of every sample in the range, including those at or
                    // below the floor.
                    area += y;
                    if (y > floor)
                    {
                        double excess = y - floor;
                        // Cubing the height above the floor lets the tallest points dominate.
                        // Example: samples 2, 8, 2 at indices 10 to 12 with floor 2 get weights 0,
                        // 216 and 0, so the centroid is index 11.
                        double weight = excess * excess * excess;
                        weightedSum += index * weight;
                        weightTotal += weight;
                    }
                }
            }
            else
            {
                for (int index = startIndex; index <= stopIndex; index++)
                {
                    double y = yArray[index];
                    double x = xArray[index];
                    area += y;
                    if (y > floor)
                    {
                        double excess = y - floor;
                        double weight = excess * excess * excess;
                        weightedSum += x * weight;
                        weightTotal += weight;
                    }
                }
            }
            if (weightTotal <= 0.0)
            {
                return false;
            }
            if (doCentroid)
            {
                // With no x values, the weighted mean index is turned into x as firstX + index *
                // deltaX; otherwise the weighted mean of the x values is used directly.
                if (xArray == null)
                {
                    *(double*)((nint)loc + 48) = firstX + weightedSum / weightTotal * deltaX;
                }
                else
                {
                    *(double*)((nint)loc + 48) = weightedSum / weightTotal;
                }
            }
            if (doArea)
            {
                *(double*)((nint)loc + 56) = area;
            }
        }
        if (doWidth)
        {
            // Scans outward from the peak to the first sample below each half height, then
            // interpolates linearly between that sample and its inner neighbor. Example: samples
            // 2, 8, 2 with half height 5 cross at 10.5 and 11.5, a width of 1.0. With no xArray
            // the width is in sample-index units.
            int left = peakIndex - 1;
            for (; left >= startIndex; left--)
            {
                if (yArray[left] < leftHalfHeight)
                {
                    break;
                }
            }
            double leftLowY = yArray[left];
            double leftHighY = yArray[left + 1];
            int right = peakIndex + 1;
            for (; right <= stopIndex; right++)
            {
                if (yArray[right] < rightHalfHeight)
                {
                    break;
                }
            }
            double rightHighY = yArray[right - 1];
            double rightLowY = yArray[right];
            double leftX1;
            double leftX2;
            double rightX1;
            double rightX2;
            if (xArray == null)
            {
                leftX1 = left;
                leftX2 = leftX1 + 1.0;
                rightX1 = right - 1;
                rightX2 = rightX1 + 1.0;
            }
            else
            {
                leftX1 = xArray[left];
                leftX2 = xArray[left + 1];
                rightX1 = xArray[right - 1];
                rightX2 = xArray[right];
            }
            double leftCrossing = leftX1 + (leftHalfHeight - leftLowY) * (leftX2 - leftX1) / (leftHighY - leftLowY);
            double rightCrossing = rightX1 + (rightHalfHeight - rightHighY) * (rightX2 - rightX1) / (rightLowY - rightHighY);
            *(double*)((nint)loc + 64) = rightCrossing - leftCrossing;
        }
        if (summedSpectrumCount > 1)
        {
            *(double*)((nint)loc + 24) /= summedSpectrumCount;
            *(double*)((nint)loc + 16) /= summedSpectrumCount;
            *(double*)((nint)loc + 32) /= summedSpectrumCount;
            *(double*)((nint)loc + 40) /= summedSpectrumCount;
            *(double*)((nint)loc + 56) /= summedSpectrumCount;
        }
        return true;
    }

    internal static S_PeakInfo* UncheckedPointer(S_PeakInfo** _It)
    {
        S_PeakInfo* ptr = *_It;
        return ptr;
    }

    internal static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* self, S_PeakInfo** first, S_PeakInfo** last)
    {
        std.random_access_iterator_tag* result = self;
        return result;
    }

    internal static void DestroyPeak(S_PeakInfo* _Ptr)
    {
    }

    /// <summary>
    /// Passes self to jl as the allocator and returns jl's result.
    /// </summary>
    internal static S_PeakInfo* UninitializedCopyPeaks(std.al* self, S_PeakInfo* _First, S_PeakInfo* _Last, S_PeakInfo* _Ptr)
    {
        return jl(_First, _Last, _Ptr, (std.ao*)self);
    }

    /// <summary>
    /// Zeroes all outputs first, so a count of zero or less returns 1 and leaves zeros. Otherwise
    /// it scans once and returns 0. A strict greater-than keeps the first index of a repeated
    /// maximum. Example: 3, 1, 7, 7 gives min 1, max 7 and index 2; the baseline output equals the
    /// minimum.
    /// </summary>
    internal static int FindIntensityRange(ar* self, float* yArray, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
    {
        *bline = 0.0;
        *minY = 0.0;
        *maxY = 0.0;
        *idxAtMaxY = 0;
        if (numPoints <= 0)
        {
            return 1;
        }
        double minValue = *yArray;
        double maxValue = minValue;
        int maxIndex = 0;
        for (int index = 1; index < numPoints; index++)
        {
            if (yArray[index] < minValue)
            {
                minValue = yArray[index];
            }
            else if (yArray[index] > maxValue)
            {
                maxValue = yArray[index];
                maxIndex = index;
            }
        }
        *bline = minValue;
        *minY = minValue;
        *maxY = maxValue;
        *idxAtMaxY = maxIndex;
        return 0;
    }

    /// <summary>
    /// *baseline is read as the starting guess before it is overwritten. The method trims leading
    /// and trailing zeros, then sums noiseWindow-sample windows across what remains. A window is
    /// accepted when its mean lies within tolerance of the guess. The outputs are the accepted
    /// mean, three standard deviations as noise, and the accepted sample count. Zero or fewer
    /// points, or a null array, return 1.
    /// </summary>
    internal static int CalculateBaselineNoise(ar* self, float* yArray, int* numPoints, int numZeroes, int noiseWindow, double initTol, double* baseline, double* noise)
    {
        int status = 0;
        *noise = 0.0;
        if (*numPoints <= 0 || yArray == null)
        {
            return 1;
        }
        // Runs of zeros no longer than numZeroes, at least 2, are counted as ordinary samples.
        if (numZeroes < 2)
        {
            numZeroes = 2;
        }
        float* ptr = yArray;
        int firstIndex = 0;
        for (; firstIndex < *numPoints; firstIndex++)
        {
            if (*ptr != 0.0)
            {
                break;
            }
            ptr++;
        }
        ptr = yArray + (*numPoints - 1);
        int lastIndex = *numPoints - 1;
        for (; lastIndex >= firstIndex; lastIndex--)
        {
            if (*ptr != 0.0)
            {
                break;
            }
            ptr--;
        }
        // With at most one nonzero sample, the method reports zero points, baseline and noise and
        // returns success.
        if (firstIndex >= lastIndex)
        {
            *numPoints = 0;
            *baseline = 0.0;
            *noise = 0.0;
            return 0;
        }
        int acceptedCount = 0;
        double acceptedSumSquares = 0.0;
        double acceptedSum = 0.0;
        double tolerance = initTol;
        while (acceptedCount == 0)
        {
            int windowSize = noiseWindow;
            double windowTolerance = tolerance * noiseWindow;
            double expectedSum = windowSize * *baseline;
            int zeroEnd = firstIndex;
            int windowCount = 0;
            double windowSum = 0.0;
            double windowSumSquares = 0.0;
            for (int index = firstIndex; index <= lastIndex; index++)
            {
                if (yArray[index] == 0.0 && zeroEnd <= index)
                {
                    zeroEnd = index + 1;
                    while (zeroEnd <= lastIndex && yArray[zeroEnd] == 0.0)
                    {
                        zeroEnd++;
                    }
                    int zeroRun = zeroEnd - index;
                    if (zeroRun > numZeroes)
                    {
                        // A longer zero run is skipped except for its last two zeros. Example:
                        // zeros at 20 to 24 with numZeroes 2 jump to index 23, so only the zeros
                        // at 23 and 24 are summed.
                        index = zeroEnd - 2;
                    }
                }
                double value = yArray[index];
                windowSum += value;
                windowSumSquares += value * value;
                windowCount++;
                // The final window may be short, so its size and tolerance shrink to the samples
                // it actually holds before it is judged.
                if (index >= lastIndex)
                {
                    windowSize = windowCount;
                    windowTolerance = tolerance * windowSize;
                    expectedSum = windowSize * *baseline;
                }
                if (windowCount < windowSize)
                {
                    continue;
                }
                double deviation = Math.Abs(windowSum - expectedSum);
                if (deviation < windowTolerance)
                {
                    acceptedCount += windowSize;
                    acceptedSum += windowSum;
                    acceptedSumSquares += windowSumSquares;
                }
                windowCount = 0;
                windowSum = 0.0;
                windowSumSquares = 0.0;
            }
            // Tolerance doubles on each pass that accepts nothing. Status 5 records that it went
            // past 1024 times the starting value; a tolerance that cannot grow ends the search.
            tolerance *= 2.0;
            if (tolerance > 1024.0 * initTol || tolerance <= 0.0)
            {
                status = 5;
                if (tolerance <= 0.0)
                {
                    break;
                }
            }
        }
        if (acceptedCount == 0)
        {
            *numPoints = 0;
            return status;
        }
        double mean = acceptedSum / acceptedCount;
        // Variance is computed as the mean of squares minus the squared mean. Example: 4, 6, 4, 6
        // give mean 5, mean square 26 and variance 1, so noise is 3. A negative result from
        // rounding sets both mean and variance to 0.
        double variance = acceptedSumSquares / acceptedCount - mean * mean;
        if (variance < 0.0)
        {
            mean = 0.0;
            variance = 0.0;
        }
        *noise = 3.0 * Math.Sqrt(variance);
        *numPoints = acceptedCount;
        *baseline = mean;
        return status;
    }

    internal static S_PeakInfo* IteratorPointer(std.aj* _It)
    {
        S_PeakInfo* ptr = *(S_PeakInfo**)((nint)_It + 4);
        return ptr;
    }

    internal static S_PeakInfo* UncheckedPointer(S_PeakInfo** _It, std._Unchanged_checked_iterator_base_type_tag tag)
    {
        S_PeakInfo* ptr = *_It;
        return ptr;
    }

    internal static std._Undefined_move_tag GetMoveCategory(S_PeakInfo** iterator)
    {
        return default(std._Undefined_move_tag);
    }

    /// <summary>
    /// Zeroes a float at 0 and four ints at 4 to 16.
    /// </summary>
    internal static au* ConstructPeakSettings(au* self)
    {
        *(float*)self = 0f;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        return self;
    }

    /// <summary>
    /// Works like FindIntensityRange after trimming leading and trailing zeros, returning false
    /// when there are no points or all are zero. It also checks the shape: the first fall resets
    /// the rise count, and a second fall before 150 rises returns false. A flat step after a fall
    /// at a positive value also returns false. Example: 1, 2, 3, 2, 1 returns false on the second
    /// fall. Once the rise count passes 150, shape checking stops.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool FindIntensityRangeChecked(ar* self, float* yArray, int numPoints, double* bline, double* minY, double* maxY, int* idxAtMaxY)
    {
        *bline = 0.0;
        *minY = 0.0;
        *maxY = 0.0;
        *idxAtMaxY = 0;
        if (numPoints == 0)
        {
            return false;
        }
        int index = 0;
        while (index < numPoints && yArray[index] == 0.0)
        {
            index++;
        }
        if (index >= numPoints)
        {
            return false;
        }
        int lastIndex = numPoints - 1;
        while (yArray[lastIndex] == 0.0 && lastIndex > index)
        {
            lastIndex--;
        }
        double minValue = yArray[index];
        double maxValue = minValue;
        int maxIndex = 0;
        int risingCount = 0;
        int fallingCount = 0;
        bool checkShape = true;
        for (index++; index <= lastIndex; index++)
        {
            if (checkShape)
            {
                if (yArray[index] > yArray[index - 1])
                {
                    risingCount++;
                    if (risingCount > 150)
                    {
                        checkShape = false;
                    }
                }
                else if (yArray[index] < yArray[index - 1])
                {
                    fallingCount++;
                    if (fallingCount > 1)
                    {
                        if (risingCount < 150)
                        {
                            return false;
                        }
                        checkShape = false;
                    }
                    else
                    {
                        risingCount = 0;
                    }
                }
                else if (fallingCount > 0 && yArray[index] > 0.0)
                {
                    return false;
                }
            }
            if (yArray[index] < minValue)
            {
                minValue = yArray[index];
            }
            else if (yArray[index] > maxValue)
            {
                maxValue = yArray[index];
                maxIndex = index;
            }
        }
        *bline = minValue;
        *minY = minValue;
        *maxY = maxValue;
        *idxAtMaxY = maxIndex;
        return true;
    }

    internal static S_PeakInfo* IteratorPointer(std.aj* _It, std._Different_checked_iterator_base_type_tag tag)
    {
        S_PeakInfo* ptr = *(S_PeakInfo**)((nint)_It + 4);
        return ptr;
    }

    internal static S_PeakInfo* GetIteratorPointer(std.aj* self)
    {
        S_PeakInfo* result = *(S_PeakInfo**)((nint)self + 4);
        return result;
    }

    /// <summary>
    /// Copies the two pointed-to pointers into offsets 0 and 4, in argument order.
    /// </summary>
    internal static std.av* ConstructPointerPair(std.av* self, S_PeakInfo** _Val1, S_PeakInfo** _Val2)
    {
        *(S_PeakInfo**)self = *_Val1;
        *(S_PeakInfo**)((nint)self + 4) = *_Val2;
        return self;
    }

    /// <summary>
    /// Returns null whatever the argument is.
    /// </summary>
    internal static int* NullIndexPointer(S_PeakInfo* peak)
    {
        int* result = null;
        return result;
    }

    internal static S_PeakInfo* NullPeakPointer(S_PeakInfo* peak)
    {
        S_PeakInfo* result = null;
        return result;
    }

    /// <summary>
    /// Calls kx only when both subranges are nonempty; if either is empty, the order is already
    /// final.
    /// </summary>
    internal static void RotatePeaks(S_PeakInfo* _First, S_PeakInfo* _Mid, S_PeakInfo* _Last)
    {
        if ((nint)_First != (nint)_Mid && (nint)_Mid != (nint)_Last)
        {
            S_PeakInfo* last = _Last;
            S_PeakInfo* mid = _Mid;
            S_PeakInfo* first = _First;
            kx(first, mid, last, null, null);
        }
    }

    internal static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* self, S_PeakInfo** iterator)
    {
        std.random_access_iterator_tag* result = self;
        return result;
    }

    /// <summary>
    /// Unlike the three-argument form, it calls kx without checking for empty subranges.
    /// </summary>
    internal static void RotatePeaks(S_PeakInfo* _First, S_PeakInfo* _Mid, S_PeakInfo* _Last, std.random_access_iterator_tag category)
    {
        kx(_First, _Mid, _Last, null, null);
    }
}
