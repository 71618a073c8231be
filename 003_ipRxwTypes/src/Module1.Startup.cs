/*
 * Loads and unloads a mixed native and managed module. LoadNativeModule raises a shared
 * DomainCount inside a constrained finally, then runs native initialization. On any failure it
 * rolls back through ReleaseOnFailure and rethrows as a ModuleLoadException that carries the last
 * progress message. That message is the target of a GCHandle whose 64-bit value sits at the start
 * of the error buffer, so AllocHandleSlot must run before WriteHandleString and ReadHandleString,
 * and FreeHandleSlot must run last. A reference-counted lock object guards the setup of the two
 * 256-byte exit tables, and OnAppDomainUnload runs exit callbacks once per domain, tearing down
 * the default domain when the count reaches zero.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Threading;
using CrtImplementationDetails;

namespace Lis;

internal partial class Module1
{
    /// <summary>
    /// Set to 1 by OnAppDomainUnload through Interlocked.Exchange, so the unload work runs at most
    /// once until ClearUnloadHandled resets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadHandled;

    [FixedAddressValueType]
    internal static Progress UnloadProgress;

    [FixedAddressValueType]
    internal static Progress ExitProgress;

    /// <summary>
    /// OnAppDomainUnload does nothing while this is 0; ClearExitRegistered puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitRegistered;

    [FixedAddressValueType]
    internal static bool NativeStartupDone;

    [FixedAddressValueType]
    internal static Progress StartupProgress;

    [FixedAddressValueType]
    internal static Progress ShutdownProgress;

    /// <summary>
    /// End pointer of the per-domain exit table; _initatexit_app_domain sets it equal to the begin
    /// pointer, which marks the table as empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value read by GetSavedValue, where null means no handle is saved; SetSavedValue
    /// clears it before calling SetLockHandle.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* SavedHandle;

    /// <summary>
    /// Nesting depth of the lock object: IncrementLockCount raises it, and DecrementLockCount frees
    /// the lock handle when it falls back to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockDepth;

    /// <summary>
    /// Capacity of the per-domain exit table in entries: 32 entries of 8 bytes fill the 256-byte
    /// buffer.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Begin pointers of the exit tables are stored in this encoded form, so any code reading them
    /// has to decode them before use.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Native entry point; the Invoke helpers below pass a null instance, a null third argument,
    /// and reason 1 on attach or 0 on detach.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// Runs native termination without ending the process; RunExitCallbacks calls it only when
    /// native startup was begun from the static constructor.
    /// </summary>
    [DllImport("api-ms-win-crt-runtime-l1-1-0.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Returns its pointer unchanged and ignores the category name; the eleven PassThrough methods
    /// below do the same for their own pointer types.
    /// </summary>
    internal static unsafe ATL.amp* PassThroughAmp(ATL.amp* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.amr* PassThroughAmr(ATL.amr* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.amt* PassThroughAmt(ATL.amt* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.amv* PassThroughAmv(ATL.amv* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.amx* PassThroughAmx(ATL.amx* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.amz* PassThroughAmz(ATL.amz* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.anb* PassThroughAnb(ATL.anb* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ane* PassThroughAne(ATL.ane* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ang* PassThroughAng(ATL.ang* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ani* PassThroughAni(ATL.ani* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.ank* PassThroughAnk(ATL.ank* a, char* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.anm* PassThroughAnm(ATL.anm* a, char* pszCategoryName)
    {
        return a;
    }

    /// <summary>
    /// Checks for overflow by division before multiplying. For example, tLeft 2^32 and tRight 2^32
    /// give MaxValue / 2^32 = 2^32 - 1, which is less than 2^32, so the code returns -2147024362
    /// and does not write *ptResult. A zero tLeft returns early, which avoids dividing by zero.
    /// </summary>
    internal static unsafe int TryMultiplyUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        if (tLeft == 0UL)
        {
            *ptResult = 0UL;
            return 0;
        }

        if (ulong.MaxValue / tLeft < tRight)
            return -2147024362;

        *ptResult = tLeft * tRight;
        return 0;
    }

    /// <summary>
    /// For a positive tLeft the room left is MaxValue - tLeft; otherwise MinValue - tLeft is the
    /// lowest tRight allowed. For example, tLeft 2147483600 and tRight 100 leave room of 47, which
    /// is less than 100, so the error code is returned and *ptResult is left unwritten.
    /// </summary>
    internal static unsafe int TryAddInt32(int* ptResult, int tLeft, int tRight)
    {
        if (tLeft > 0 ? int.MaxValue - tLeft < tRight : int.MinValue - tLeft > tRight)
            return -2147024362;

        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe void FreeAkz(ATL.akz* a)
    {
        DestroyAkz(a);
    }

    /// <summary>
    /// Rounds n up to a multiple of nAlign, which must be a power of two for the mask to hold. For
    /// example, n 13 and nAlign 8 give (13 + 7) &amp; ~7 = 16, while an exact multiple such as 16
    /// stays 16.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return (n + (int)nAlign - 1) & ~((int)nAlign - 1);
    }

    /// <summary>
    /// Checks the unsigned room left before adding. For example, tLeft 4000000000 leaves 294967295,
    /// which is less than a tRight of 300000000, so the error code is returned and the sum is never
    /// formed.
    /// </summary>
    internal static unsafe int TryAddUInt32(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
            return -2147024362;

        *ptResult = tLeft + tRight;
        return 0;
    }

    /// <summary>
    /// Calls the native entry with the attach reason, then returns its argument unchanged.
    /// </summary>
    internal static unsafe PostRawDllMain* InvokeDllMainAttachPost(PostRawDllMain* a)
    {
        RawDllMain(null, 1u, null);
        return a;
    }

    internal static unsafe void InvokeDllMainDetachPost(PostRawDllMain* a)
    {
        RawDllMain(null, 0u, null);
    }

    internal static unsafe void InvokeDllMainDetach()
    {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Widens count to ulong and forwards to the overload that takes a 64-bit count.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    /// <summary>
    /// Used when the rollback after a load failure throws in its turn; the exception carries both
    /// the original and the rollback exception, and either one may be null.
    /// </summary>
    internal static void ThrowNestedFailure(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException(
            "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n",
            innerException, nestedException);
    }

    internal static void ThrowModuleLoadFailure(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadFailure(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUninitializer(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Returns true only when the recorded native entry reason is greater than 1, so reasons 0 and
    /// 1, the values the Invoke helpers pass, give false.
    /// </summary>
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u ? true : false;
    }

    /// <summary>
    /// Ignores the cookie and returns 0.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// Startup counts as pending in two cases: per-process initialization exists but has not run,
    /// or native initialization exists, has not run, and the native startup state is still
    /// uninitialized.
    /// </summary>
    [SecuritySafeCritical]
    internal static bool IsManagedStartupPending()
    {
        return (HasPerProcess() && !InitializedPerProcess) ||
               (HasNative() && !InitializedNative && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    internal static bool IsShutdownStarted()
    {
        return ShutdownStarted;
    }

    internal static void ClearExitRegistered()
    {
        ExitRegistered = 0;
    }

    internal static void ClearUnloadHandled()
    {
        UnloadHandled = 0;
    }

    internal static void ClearNativeStartupDone()
    {
        NativeStartupDone = false;
    }

    internal static void ClearStartupProgress()
    {
        StartupProgress = (Progress)0;
    }

    internal static void ClearUnloadProgress()
    {
        UnloadProgress = (Progress)0;
    }

    internal static void ClearShutdownProgress()
    {
        ShutdownProgress = (Progress)0;
    }

    internal static void ClearExitProgress()
    {
        ExitProgress = (Progress)0;
    }

    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* error)
    {
        // The stage message is written before the work starts, so if InitializeDefaultDomain
        // throws, reading the error slot reports this stage.
        WriteHandleString((NativeHandle*)error, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(LanguageSupport* error)
    {
        // Same pattern: the message is recorded first, so a failure while hooking
        // OnAppDomainUnload is reported with this text.
        WriteHandleString((NativeHandle*)error, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(new EventHandler(OnAppDomainUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks, then clears the initialization flags. _cexit and the reset of the
    /// native state happen only when native startup came from the static constructor. The cookie is
    /// not used, and the result is always 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int RunExitCallbacks(void* cookie)
    {
        _exit_callback();
        InitializedPerProcess = false;
        if (InitializedNativeFromCctor)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            InitializedNativeFromCctor = false;
        }

        InitializedNative = false;
        return 0;
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnAppDomainUnload(object A_0, EventArgs A_1)
    {
        // Both guards matter: ExitRegistered must be nonzero, and the Exchange turns a second
        // unload event into a no-op.
        if (ExitRegistered != 0 && Interlocked.Exchange(ref UnloadHandled, 1) == 0)
        {
            // The decrement result is captured before the callbacks run, so only the caller that
            // brings DomainCount to zero uninitializes the default domain.
            bool isLast = Interlocked.Decrement(ref DomainCount) == 0;
            RunAppExitCallback();
            if (isLast)
                UninitializeDefaultDomain();
        }
    }

    /// <summary>
    /// Undoes the DomainCount increment made by LoadNativeModule. If the rollback itself throws,
    /// the original and rollback exceptions are wrapped together, so the caller sees the nested
    /// failure instead of the plain load failure.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void ReleaseOnFailure(LanguageSupport* error, Exception innerException)
    {
        try
        {
            bool isLast = Interlocked.Decrement(ref DomainCount) == 0;
            RunAppExitCallback();
            if (isLast)
                UninitializeDefaultDomain();
        }
        catch (Exception ex)
        {
            ThrowNestedFailure(innerException, ex);
        }
        catch
        {
            ThrowNestedFailure(innerException, null);
        }
    }

    [SecurityCritical]
    internal static unsafe LanguageSupport* InitializeHandle(LanguageSupport* error)
    {
        AllocHandleSlot((NativeHandle*)error);
        return error;
    }

    [SecurityCritical]
    internal static unsafe void FreeHandle(LanguageSupport* error)
    {
        FreeHandleSlot((NativeHandle*)error);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void LoadNativeModule(LanguageSupport* error)
    {
        // Records whether DomainCount was raised, so the catch handlers roll back only in that
        // case.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            WriteHandleString((NativeHandle*)error, "The C++ module failed to load.\n");
            // The increment and the flag assignment sit together in the finally block of a
            // constrained region, so a thread abort cannot split them apart.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref DomainCount);
                flag = true;
            }

            InitializeNativeModule(error);
        }
        catch (Exception ex)
        {
            if (flag)
                ReleaseOnFailure(error, ex);
            // Rethrows with the message last written to the slot, for example the
            // default-appdomain text if that stage failed.
            ThrowModuleLoadFailure(ReadHandleString((NativeHandle*)error), ex);
        }
        catch
        {
            if (flag)
                ReleaseOnFailure(error, null);
            ThrowModuleLoadFailure(ReadHandleString((NativeHandle*)error), null);
        }
    }

    /// <summary>
    /// Reads the first 8 bytes of the buffer as a GCHandle value and returns that handle's target
    /// as a string.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string ReadHandleString(NativeHandle* a)
    {
        return ((string)((GCHandle)new IntPtr(*(long*)a)).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe NativeHandle* WriteHandleString(NativeHandle* a, string t)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)a);
        gcHandle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHandleSlot(NativeHandle* a)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)a);
        gcHandle.Free();
        *(long*)a = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe NativeHandle* AllocHandleSlot(NativeHandle* a)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = value.ToInt64();
        return a;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor,
                                             delegate*<void*, void> destructor)
    {
        // Widens count to ulong and forwards to the overload that takes a 64-bit count, passing
        // along both the constructor and the destructor.
        __ehvec_ctor(ptr, size, (ulong)count, constructor, destructor);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetSavedValue()
    {
        if (SavedHandle != null)
        {
            IntPtr intPtr = new IntPtr(SavedHandle);
            return GCHandle.FromIntPtr(intPtr);
        }

        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetSavedValue(object value)
    {
        SavedHandle = null;
        SetLockHandle(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool HasLockObject()
    {
        return GetLockObject() != null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void IncrementLockCount()
    {
        if (!HasLockObject())
        {
            SetSavedValue(new object());
            LockDepth = 0;
        }

        LockDepth = LockDepth + 1;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementLockCount()
    {
        LockDepth = LockDepth - 1;
        if (LockDepth == 0)
            FreeLockHandle();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool TryEnterLock()
    {
        bool result = false;
        if (HasLockObject())
        {
            EnterLock();
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (HasLockObject())
        {
            ExitLock();
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static bool EnsureLockObject()
    {
        IncrementLockCount();
        return HasLockObject();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockCount()
    {
        DecrementLockCount();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (EnsureLockObject() == flag)
        {
            // Allocates 256 bytes of unmanaged memory and stores the begin pointer encoded;
            // setting end equal to begin marks the table empty, with room for 32 entries.
            IntPtr buffer = Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(buffer.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32UL;
            result = 1;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        bool flag = true;
        if (EnsureLockObject() == flag)
        {
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(Marshal.AllocHGlobal(256).ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointerForMethod = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointerForMethod.ToPointer();
    }
}
