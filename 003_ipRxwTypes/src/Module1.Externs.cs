/*
 * Declares native entry points of Module1 as static extern methods that have no managed body. Each
 * is marked Unmanaged and PreserveSig, so a call goes straight into native code. Its result comes
 * back as is, whether a pointer, an int status or a bool, and is never turned into a managed
 * exception, so callers must check it themselves. Most parameters are raw pointers, so calls need
 * an unsafe context, and any managed memory passed must stay fixed for the call.
 * SuppressUnmanagedCodeSecurity skips the code-access security stack walk on .NET Framework, and
 * newer runtimes ignore it.
 */
using System.Runtime.CompilerServices;
using System.Security;

namespace Lis;

internal partial class Module1
{
    /// <summary>
    /// No managed code runs before the native call, so a null or dangling p0 reaches native code
    /// unchecked, and the returned std.TreeNodeVy pointer has no managed lifetime tracking.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.TreeNodeVy* CreateHeadNode(std.ListBaseVg* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.TreeNodeVy* CreateTreeNode(std.ListBaseVg* p0, std.NodeXc* p1);

    /// <summary>
    /// The two long arguments go across as 64-bit values with no range check on the managed side,
    /// so any value a caller computes, including a negative one, reaches native code unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.NodeXk* AllocateListNode(std.ListBaseXj* p0, long p1, long p2);

    /// <summary>
    /// Both arguments have the same pointer type, so swapping them at a call site still compiles;
    /// the order must follow the native signature.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyLayer(CSFXMeta.LAYER* p0, CSFXMeta.LAYER* p1);

    /// <summary>
    /// The three ConstructPoint3d overloads differ only after p0: nothing, three doubles, or a
    /// second OdGePoint3d pointer. Overload resolution picks the entry point from the argument
    /// list, so three int coordinates still select the double overload by implicit conversion.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGePoint3d* ConstructPoint3d(OdGePoint3d* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGePoint3d* ConstructPoint3d(OdGePoint3d* p0, double p1, double p2, double p3);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGePoint3d* ConstructPoint3d(OdGePoint3d* p0, OdGePoint3d* p1);

    /// <summary>
    /// ConstructPoint2d and the vector constructors below follow the same shape, with two doubles
    /// for the 2d types and three for the 3d vector; each returns a pointer of the same type as its
    /// p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGePoint2d* ConstructPoint2d(OdGePoint2d* p0, double p1, double p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGePoint2d* ConstructPoint2d(OdGePoint2d* p0, OdGePoint2d* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGeVector2d* ConstructVector2d(OdGeVector2d* p0, double p1, double p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGeVector2d* ConstructVector2d(OdGeVector2d* p0, OdGeVector2d* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGeVector3d* ConstructVector3d(OdGeVector3d* p0, double p1, double p2, double p3);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdGeVector3d* ConstructVector3d(OdGeVector3d* p0, OdGeVector3d* p1);

    /// <summary>
    /// This and the Destroy and Release declarations below take one pointer and return void, so
    /// callers get no status back from them.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroySubentityData(SubentityData* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroySelectionSet(rensato.ipRxSelectionSet* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRxEnt(rensato.ipRxEnt* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRxTag(rensato.ipRxTag* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRxTagReference(rensato.ipRxTagReference* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRxInternalReference(rensato.ipRxInternalReference* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeStringBuffer(std.StringDataAdc* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyMenuItemEx(IRX_MENU_ITEMEX* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.SetNodeWk* CreateSetHead(std.SetNodeListVo* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearSet(std.SetSl* p0);

    /// <summary>
    /// The third argument is an std.SetSl._Copy_tag passed by value; it is a distinct type from
    /// std.IteratorNd._Copy_tag used by CopyNd, so each copy call accepts only its own tag.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopySet(std.SetSl* p0, std.SetSl* p1, std.SetSl._Copy_tag p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAttachInfo(rensato.tag.attachInfo* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearSetNodeReference(std.SetNodeReferenceXa* p0);

    /// <summary>
    /// The OdDbHandle is passed by pointer, so whatever it points to must stay alive and, if
    /// managed, fixed until the call returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.SetNodeWk* CreateSetNode(std.SetNodeListVo* p0, OdDbHandle* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyDbHandle(OdDbHandle* p0, OdDbHandle* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyTagEntityData(MitTagEntityData* p0);

    /// <summary>
    /// Win32 RaiseException: p0 is the exception code, p1 the flags, p2 the number of arguments,
    /// and p3 points to that many ULONG_PTR values, declared ulong here so each is 64 bits wide.
    /// The call raises a structured exception on the calling thread.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseException(uint p0, uint p1, uint p2, ulong* p3);

    /// <summary>
    /// This and AfxThrowOleException are MFC helpers that throw native exceptions, a memory
    /// exception here and an OLE exception with the status code p0 below; neither is meant to
    /// return to its caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Win32 InitializeCriticalSectionEx takes the spin count as p1 and the flags as p2. It returns
    /// nonzero on success and zero on failure, in which case GetLastError gives the reason.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    /// <summary>
    /// Read this right after the failing native call, because the runtime may itself make Win32
    /// calls between two managed statements and overwrite the thread's last error value.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// Must only follow a successful initialization of the same section and must not run while any
    /// thread still owns it.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// OLE SysAllocStringByteLen allocates a BSTR holding p1 bytes copied from p0, or left
    /// uninitialized when p0 is null, and returns null when memory runs out. Despite the char*
    /// typing, p1 counts bytes, so 10 UTF-16 characters need 20.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(char* p0, uint p1);

    /// <summary>
    /// Returns the byte length stored with the BSTR, not counting the terminator, and returns 0 for
    /// a null pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);

    /// <summary>
    /// VariantCopy first clears the destination p0 and then copies p1 into it. With PreserveSig the
    /// HRESULT arrives as this int, and a negative value means failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    /// <summary>
    /// VariantInit marks p0 as VT_EMPTY without freeing what it held, so use it before a variant's
    /// first use, not to release a filled one.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VariantInit(tagVARIANT* p0);

    /// <summary>
    /// Throws a native _com_error for the HRESULT p0 and does not return.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    /// <summary>
    /// This and __ExceptionPtrCopy take untyped void pointers, so the compiler checks nothing about
    /// the storage passed to them.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    /// <summary>
    /// Takes a managed function pointer, which accepts only a static method with no parameters and
    /// no return value; the int result is handed back unchecked.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _atexit_m(delegate*<void> p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeStringManager();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyOdError(OdError* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdError* ConstructOdError(OdError* p0, OdError* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyLinePattern(LinePattern* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe LinePattern* ConstructLinePattern(LinePattern* p0, LinePattern* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IcEdObjectsListDrawable* GetLinePatternDrawable(LinePattern* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseLinePattern(LinePattern* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGeEntity3d(OdGeEntity3d* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe OdSi.Volume* ConstructVolume(OdSi.Volume* p0, OdSi.Volume* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseNd(std.IteratorNd* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyNd(std.IteratorNd* p0, std.IteratorNd* p1, std.IteratorNd._Copy_tag p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseQk(std.IteratorQk* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseQl(std.IteratorQl* p0);

    /// <summary>
    /// p1, p2 and the result all share std.NodeWb, while CreateVmNode uses std.NodeWe, so the type
    /// system stops nodes of one list kind from being passed to the other call.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.NodeWb* CreateVjNode(std.ListBaseVj* p0, std.NodeWb* p1, std.NodeWb* p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.NodeWe* CreateVmNode(std.ListBaseVm* p0, std.NodeWe* p1, std.NodeWe* p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyXb(std.IteratorXb* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyLayer(CSFXMeta.LAYER* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseXg(std.ListBaseXg* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAkz(ATL.akz* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool HasPerProcess();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool HasNative();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeDefaultDomain();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitializeNativeModule(LanguageSupport* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void UninitializeDefaultDomain();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetLockHandle(object p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern object GetLockObject();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void FreeLockHandle();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _app_exit_callback();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _exit_callback();

    /// <summary>
    /// __ehvec_dtor and __ehvec_ctor take a base pointer p0, two 64-bit sizes p1 and p2, and
    /// callbacks typed delegate*&lt;void*, void&gt;, which accept only static methods taking one
    /// void* and returning nothing; the ctor form takes a second such callback.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ehvec_dtor(void* p0, ulong p1, ulong p2, delegate*<void*, void> p3);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ehvec_ctor(void* p0, ulong p1, ulong p2, delegate*<void*, void> p3, delegate*<void*, void> p4);

    /// <summary>
    /// Like _app_exit_callback and _exit_callback above, it takes no arguments and returns nothing,
    /// so its effect shows only through native state.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ReleaseManagedClassFactoriesAtExit();
}
