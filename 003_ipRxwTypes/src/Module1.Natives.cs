/*
 * Memory helpers on the HGlobal heap, plus Assign/Destroy pairs for wrapper types whose first
 * pointer-sized slot owns a heap block. AssignOwned deep-copies that block: its byte size comes
 * from OwnedSize by kind (0 UTF-16 text, 1 byte text, 2 a block with an 8-byte length header). It
 * then frees the old block and stores the copy. SmartHandle instead shares one block whose first
 * long is a reference count. Handle, point and vector types are copied by value with no ownership.
 * The startup and shutdown fields keep the module's load state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Lis;

internal unsafe partial class Module1
{
    /// <summary>
    /// FixedAddressValueType gives one instance of this static per process, at an address that does
    /// not move, so native code can hold a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    [FixedAddressValueType]
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    [FixedAddressValueType]
    internal static bool ShutdownStarted;

    [FixedAddressValueType]
    internal static bool InitializedPerProcess;

    [FixedAddressValueType]
    internal static int DomainCount;

    [FixedAddressValueType]
    internal static bool InitializedNativeFromCctor;

    [FixedAddressValueType]
    internal static bool InitializedNative;

    internal static delegate*<void>* __onexitbegin_m;

    internal static delegate*<void>* __onexitend_m;

    [FixedAddressValueType]
    internal static ulong __exit_list_size;

    /// <summary>
    /// The size goes through long to IntPtr; AllocHGlobal throws OutOfMemoryException rather than
    /// returning null when it cannot allocate.
    /// </summary>
    internal static void* @new(ulong size)
    {
        return Marshal.AllocHGlobal((IntPtr)(long)size).ToPointer();
    }

    /// <summary>
    /// The size is ignored: FreeHGlobal needs only the pointer. Null is accepted and does nothing,
    /// which lets ReleaseOwned run on empty slots.
    /// </summary>
    internal static void delete(void* p, ulong size)
    {
        if (p != null)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }
    }

    internal static void* AllocateAligned(ulong size)
    {
        return @new(size);
    }

    internal static void* memmove(void* dst, void* src, ulong count)
    {
        // The destination capacity is given as count, so MemoryCopy never rejects the copy for
        // size; dst must really hold count bytes.
        Buffer.MemoryCopy(src, dst, count, count);
        return dst;
    }

    /// <summary>
    /// Examples: kind 2 with 16 in its header gives 8 + 16 = 24 bytes; kind 1 "ab" gives 2 + 1 = 3
    /// bytes; any other kind, for "ab" as UTF-16, gives (2 + 1) * 2 = 6 bytes. Each count includes
    /// the terminator or header.
    /// </summary>
    internal static ulong OwnedSize(void* p, int kind)
    {
        ulong n = 0ul;
        if (kind == 2)
        {
            return 8ul + *(ulong*)p;
        }
        if (kind == 1)
        {
            while (((sbyte*)p)[n] != 0)
                n++;
            return n + 1ul;
        }
        while (((char*)p)[n] != '\0')
            n++;
        return (n + 1ul) * 2ul;
    }

    internal static void AssignOwned(void** dst, void** src, int kind)
    {
        // Self-assignment must stop here, or ReleaseOwned would free the source before it is read.
        if (dst == src)
        {
            return;
        }
        // The copy is made before dst is released, so two slots sharing one block are still safe.
        // A null source just leaves dst null after releasing.
        void* copy = null;
        if (*src != null)
        {
            ulong size = OwnedSize(*src, kind);
            copy = memmove(@new(size), *src, size);
        }
        ReleaseOwned(dst);
        *dst = copy;
    }

    internal static void ReleaseOwned(void** p)
    {
        // Zero is passed because delete never reads the size; the slot is nulled so a later
        // release or assign does not free it twice.
        delete(*p, 0ul);
        *p = null;
    }

    internal static OdString* AssignOdString(OdString* A_0, OdString* A_1)
    {
        AssignOwned((void**)A_0, (void**)A_1, 0);
        return A_0;
    }

    internal static void DestroyOdString(OdString* A_0)
    {
        ReleaseOwned((void**)A_0);
    }

    internal static IcString* AssignIcString(IcString* A_0, IcString* A_1)
    {
        AssignOwned((void**)A_0, (void**)A_1, 1);
        return A_0;
    }

    internal static void DestroyIcString(IcString* A_0)
    {
        ReleaseOwned((void**)A_0);
    }

    /// <summary>
    /// Kind 2 sizes the block from its 8-byte length header; ObjectRef, Sequence and Arena below
    /// use the same layout.
    /// </summary>
    internal static CoordinateBlock* AssignCoordinateBlock(CoordinateBlock* A_0, CoordinateBlock* A_1)
    {
        AssignOwned((void**)A_0, (void**)A_1, 2);
        return A_0;
    }

    internal static void DestroyCoordinateBlock(CoordinateBlock* A_0)
    {
        ReleaseOwned((void**)A_0);
    }

    internal static ObjectRef* AssignObjectRef(ObjectRef* A_0, ObjectRef* A_1)
    {
        AssignOwned((void**)A_0, (void**)A_1, 2);
        return A_0;
    }

    internal static void DestroyObjectRef(ObjectRef* A_0)
    {
        ReleaseOwned((void**)A_0);
    }

    internal static ATL.Sequence* AssignSequence(ATL.Sequence* A_0, ATL.Sequence* A_1)
    {
        AssignOwned((void**)A_0, (void**)A_1, 2);
        return A_0;
    }

    internal static void DestroySequence(ATL.Sequence* A_0)
    {
        ReleaseOwned((void**)A_0);
    }

    internal static Arena* AssignArena(Arena* A_0, Arena* A_1)
    {
        AssignOwned((void**)A_0, (void**)A_1, 2);
        return A_0;
    }

    internal static void DestroyArena(Arena* A_0)
    {
        ReleaseOwned((void**)A_0);
    }

    internal static SmartHandle* AssignSmartHandle(SmartHandle* A_0, SmartHandle* A_1)
    {
        // The count is raised before dst is released, so assigning a handle to one sharing its
        // block keeps it alive: count 1 goes to 2, then back to 1, and the block stays.
        long* imp = *(long**)A_1;
        if (imp != null)
        {
            (*imp)++;
        }
        ReleaseSmartHandle(A_0);
        *(long**)A_0 = imp;
        return A_0;
    }

    internal static void ReleaseSmartHandle(SmartHandle* A_0)
    {
        long* imp = *(long**)A_0;
        // The shared block is freed only when the last holder drops its count to zero; the slot is
        // nulled either way.
        if (imp != null && --(*imp) == 0L)
        {
            delete(imp, 0ul);
        }
        *(long**)A_0 = null;
    }

    /// <summary>
    /// These value types own no heap memory, so a plain struct copy is a full assignment.
    /// </summary>
    internal static OdDbHandle* AssignOdDbHandle(OdDbHandle* A_0, OdDbHandle* A_1)
    {
        *A_0 = *A_1;
        return A_0;
    }

    internal static OdGePoint2d* AssignPoint2d(OdGePoint2d* A_0, OdGePoint2d* A_1)
    {
        *A_0 = *A_1;
        return A_0;
    }

    internal static OdGePoint3d* AssignPoint3d(OdGePoint3d* A_0, OdGePoint3d* A_1)
    {
        *A_0 = *A_1;
        return A_0;
    }

    internal static OdGeVector2d* AssignVector2d(OdGeVector2d* A_0, OdGeVector2d* A_1)
    {
        *A_0 = *A_1;
        return A_0;
    }

    internal static OdGeVector3d* AssignVector3d(OdGeVector3d* A_0, OdGeVector3d* A_1)
    {
        *A_0 = *A_1;
        return A_0;
    }
}
