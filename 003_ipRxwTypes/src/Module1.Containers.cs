/*
 * Supplies the raw-memory helpers that a family of native-style lists, trees, iterators and
 * handles calls into: sized allocation and release, pointer reinterpretation, iterator plumbing
 * and a few value checks. Allocation goes from a per-element-size clamp (such as ClampVyCount) to
 * AllocateBytesOrNull, which picks an aligned path for large requests, while the matching Free
 * helpers hand the same fixed sizes (48, 144, 24 or 32 bytes) back to delete, so each allocation
 * size and its release size must agree. Every iterator here is handled as one 8-byte node pointer,
 * and init, copy and compare touch only that word. Jig handles keep a GCHandle in a long slot,
 * which must be allocated before it is set or read and freed last.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using std;

namespace Lis;

internal unsafe partial class Module1
{
    /// <summary>
    /// Negative values are failure HRESULTs and go to _com_issue_error. Zero and positive success
    /// codes, such as S_FALSE (1), return without any effect.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    /// <summary>
    /// Fills target with a deep copy of source and returns target, so the call can be used as an
    /// expression.
    /// </summary>
    internal static _variant_t* CopyVariant(_variant_t* target, _variant_t* source)
    {
        // VariantCopy clears the destination before copying into it. Initializing target to
        // VT_EMPTY first keeps it from clearing whatever bytes the uninitialized memory held.
        VariantInit((tagVARIANT*)target);
        int hr = VariantCopy((tagVARIANT*)target, (tagVARIANT*)source);
        // A failed copy goes through the same failure path as every other HRESULT here, so the
        // caller never gets back a half-copied target without a failure being reported.
        ThrowIfFailed(hr);
        return target;
    }

    /// <summary>
    /// Copies one UTF-16 code unit from right into left; the data moves from the second argument to
    /// the first.
    /// </summary>
    internal static void CopyChar(char* left, char* right)
    {
        *left = *right;
    }

    /// <summary>
    /// Empty body: the node is neither read nor freed. Its memory is only returned through the
    /// sized delete helpers further down, such as FreeVyNode or FreeWbNode. The other Finish
    /// methods are empty as well.
    /// </summary>
    internal static void FinishFr(NodeBaseFr* node)
    {
    }

    internal static void FinishFs(NodeBaseFs* node)
    {
    }

    internal static void FinishFv(NodeBaseFv* node)
    {
    }

    internal static void FinishFw(NodeBaseFw* node)
    {
    }

    internal static void FinishFz(TreeBaseFz* tree)
    {
    }

    internal static void FinishGa(TreeBaseGa* tree)
    {
    }

    internal static void FinishFzBxty(TreeBxty* value)
    {
    }

    /// <summary>
    /// Reinterprets the same address as the other type without any offset. The Alt twin and the
    /// other Cast helpers do the same for their own type pairs.
    /// </summary>
    internal static TreeBaseFz* CastFrToFz(NodeBaseFr* source)
    {
        return (TreeBaseFz*)source;
    }

    internal static TreeBaseFz* CastFrToFzAlt(NodeBaseFr* source)
    {
        return (TreeBaseFz*)source;
    }

    internal static StringBuffer* CastFrToGe(NodeBaseFr* source)
    {
        return (StringBuffer*)source;
    }

    internal static void FinishGaBxty(TreeBaseGaBxty* value)
    {
    }

    /// <summary>
    /// Ignores the allocator argument and returns self unchanged.
    /// </summary>
    internal static ByteBuffer* ReturnGi(ByteBuffer* self, ByteBuffer* allocator)
    {
        return self;
    }

    internal static TreeBaseGa* CastFsToGa(NodeBaseFs* source)
    {
        return (TreeBaseGa*)source;
    }

    internal static ByteBuffer* CastFsToGi(NodeBaseFs* source)
    {
        return (ByteBuffer*)source;
    }

    internal static ByteBuffer* CastFsToGiAlt(NodeBaseFs* source)
    {
        return (ByteBuffer*)source;
    }

    internal static void FinishFsRaw(NodeBaseFs* node)
    {
    }

    /// <summary>
    /// Reports long.MaxValue (9223372036854775807) as the size limit. The allocator argument is not
    /// read.
    /// </summary>
    internal static ulong MaxSizeDl(AllocatorDl* allocator)
    {
        return (ulong)long.MaxValue;
    }

    /// <summary>
    /// The count is passed on as a byte count with no multiplication, so 0 yields null and 5000
    /// takes the aligned path in AllocateBytesOrNull. The buffer argument is not read.
    /// </summary>
    internal static sbyte* AllocateBytes(ByteBuffer* buffer, ulong count)
    {
        return (sbyte*)AllocateBytesOrNull(count);
    }

    internal static TreeBaseFz* CastFvToFz(NodeBaseFv* source)
    {
        return (TreeBaseFz*)source;
    }

    internal static TreeBaseFz* CastFvToFzAlt(NodeBaseFv* source)
    {
        return (TreeBaseFz*)source;
    }

    internal static StringBuffer* CastFvToGe(NodeBaseFv* source)
    {
        return (StringBuffer*)source;
    }

    internal static StringBuffer* ReturnGe(StringBuffer* self, StringBuffer* allocator)
    {
        return self;
    }

    internal static StringBuffer* CastFrToGeAlt(NodeBaseFr* source)
    {
        return (StringBuffer*)source;
    }

    internal static void FinishFrRaw(NodeBaseFr* node)
    {
    }

    internal static TreeBaseGa* CastFwToGa(NodeBaseFw* source)
    {
        return (TreeBaseGa*)source;
    }

    internal static ByteBuffer* CastFwToGi(NodeBaseFw* source)
    {
        return (ByteBuffer*)source;
    }

    internal static ByteBuffer* CastFwToGiAlt(NodeBaseFw* source)
    {
        return (ByteBuffer*)source;
    }

    /// <summary>
    /// Reports ulong.MaxValue as the element limit, which is twice as large as the limit MaxCountGe
    /// reports for the char buffer.
    /// </summary>
    internal static ulong MaxCountGi(ByteBuffer* buffer)
    {
        return ulong.MaxValue;
    }

    internal static StringBuffer* CastFvToGeAlt(NodeBaseFv* source)
    {
        return (StringBuffer*)source;
    }

    /// <summary>
    /// Returns one less than long.MaxValue, unlike MaxSizeDl, which returns long.MaxValue itself.
    /// </summary>
    internal static ulong MaxSizeDv(AllocatorDv* allocator)
    {
        return 9223372036854775806ul;
    }

    /// <summary>
    /// Each char takes two bytes, so the count is doubled through ClampDoubleCount first. For
    /// example, 10 chars become a request for 20 bytes.
    /// </summary>
    internal static char* AllocateChars(StringBuffer* buffer, ulong count)
    {
        return (char*)AllocateBytesOrNull(ClampDoubleCount(count));
    }

    /// <summary>
    /// With this limit, at most long.MaxValue chars are requested, and doubling that still fits in
    /// a ulong.
    /// </summary>
    internal static ulong MaxCountGe(StringBuffer* buffer)
    {
        return (ulong)long.MaxValue;
    }

    internal static char* ReturnCharPtr(char* pointer)
    {
        return pointer;
    }

    internal static char** ReturnCharPtrPtr(char** value)
    {
        return value;
    }

    /// <summary>
    /// Empty body: the pointer slot is left as it is, and nothing is freed.
    /// </summary>
    internal static void DestroyCharPtr(StringBuffer* buffer, char** pointer)
    {
    }

    internal static sbyte** ReturnSBytePtrPtr(sbyte** value)
    {
        return value;
    }

    internal static void DestroySBytePtr(ByteBuffer* buffer, sbyte** pointer)
    {
    }

    /// <summary>
    /// Copies the 8-byte pointer value stored in source into pointer. The bytes it points at are
    /// not touched, so both slots then refer to the same memory.
    /// </summary>
    internal static void CopySBytePtr(ByteBuffer* buffer, sbyte** pointer, sbyte** source)
    {
        *(long*)pointer = *(long*)source;
    }

    internal static void CopyCharPtr(StringBuffer* buffer, char** pointer, char** source)
    {
        *(long*)pointer = *(long*)source;
    }

    /// <summary>
    /// A count of at most long.MaxValue is doubled, and anything larger becomes ulong.MaxValue, so
    /// the multiplication cannot wrap. For example, 3 gives 6 and long.MaxValue gives
    /// 18446744073709551614.
    /// </summary>
    internal static ulong ClampDoubleCount(ulong count)
    {
        return (ulong)long.MaxValue >= count ? count * 2ul : ulong.MaxValue;
    }

    internal static TreeBxty* ReturnFzBxty(TreeBxty* value)
    {
        return value;
    }

    internal static TreeBaseGaBxty* ReturnGaBxty(TreeBaseGaBxty* value)
    {
        return value;
    }

    internal static ByteBuffer* PassThroughGi(ByteBuffer* argument)
    {
        return argument;
    }

    internal static StringBuffer* PassThroughGe(StringBuffer* argument)
    {
        return argument;
    }

    internal static sbyte** PassThroughSBytePtrPtr(sbyte** argument)
    {
        return argument;
    }

    internal static char** PassThroughCharPtrPtr(char** argument)
    {
        return argument;
    }

    /// <summary>
    /// Placement form: no memory is obtained, the size is ignored and the given address is returned
    /// as is.
    /// </summary>
    internal static void* PlacementAllocate(ulong size, void* where)
    {
        return where;
    }

    internal static ulong PassThroughCount(ulong count)
    {
        return count;
    }

    internal static void* AllocateRaw(ulong bytes)
    {
        return @new(bytes);
    }

    internal static void* AllocateBytesOrNull(ulong bytes)
    {
        // The boundary includes 4096 itself: a request for 4096 bytes goes aligned, while 4095
        // bytes goes to @new.
        if (bytes >= 4096ul)
        {
            return AllocateAligned(bytes);
        }
        if (bytes != 0ul)
        {
            return @new(bytes);
        }
        // A zero-byte request allocates nothing, so callers must handle a null result.
        return null;
    }

    /// <summary>
    /// Treats the error as its OdError base for destruction, which relies on the base sitting at
    /// offset zero.
    /// </summary>
    internal static void ReleaseInvalidIndexError(OdError_InvalidIndex* error)
    {
        DestroyOdError((OdError*)error);
    }

    /// <summary>
    /// Copy-constructs target in place from source through the OdError base, then returns target.
    /// </summary>
    internal static OdError_InvalidIndex* CopyInvalidIndexError(OdError_InvalidIndex* target, OdError_InvalidIndex* source)
    {
        ConstructOdError((OdError*)target, (OdError*)source);
        return target;
    }

    internal static long MaxLong()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Returns the pointer to the larger value, and left on a tie: for 7 and 7, left comes back;
    /// for 3 and 9, right comes back.
    /// </summary>
    internal static ulong* MaxUlongPtr(ulong* left, ulong* right)
    {
        return *left >= *right ? left : right;
    }

    internal static void FinishContainerBase(std._Container_base0* container)
    {
    }

    internal static void CopySByte(sbyte* left, sbyte* right)
    {
        *left = *right;
    }

    /// <summary>
    /// Returns the pointer to the smaller value, and left on a tie, because right &gt;= left picks
    /// left: for 5 and 5, left comes back.
    /// </summary>
    internal static ulong* MinUlongPtr(ulong* left, ulong* right)
    {
        return *right >= *left ? left : right;
    }

    internal static sbyte* ReturnSBytePtr(sbyte* pointer)
    {
        return pointer;
    }

    internal static TreeBaseGa* CastFwToGaAlt(NodeBaseFw* source)
    {
        return (TreeBaseGa*)source;
    }

    internal static TreeBaseGa* CastFsToGaAlt(NodeBaseFs* source)
    {
        return (TreeBaseGa*)source;
    }

    /// <summary>
    /// Destroys the node as the LinePattern that starts at the same address; the node memory itself
    /// is not freed here.
    /// </summary>
    internal static void ReleaseLg(ListNodeLg* node)
    {
        DestroyLinePattern((LinePattern*)node);
    }

    /// <summary>
    /// Copy-constructs target as a LinePattern from source and returns target.
    /// </summary>
    internal static ListNodeLg* CopyLg(ListNodeLg* target, ListNodeLg* source)
    {
        ConstructLinePattern((LinePattern*)target, (LinePattern*)source);
        return target;
    }

    /// <summary>
    /// The handle holds a GCHandle as a raw long. This rebuilds the GCHandle and returns its target
    /// cast to ipRxwJig, which is null until SetJigOnHandle has run.
    /// </summary>
    [SecuritySafeCritical]
    internal static rensato.rxw.ipRxwJig GetJigFromHandle(JigHandle* handle)
    {
        // If the slot is 0, as after FreeJigHandle, GCHandle.FromIntPtr throws
        // InvalidOperationException.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        return (rensato.rxw.ipRxwJig)gcHandle.Target;
    }

    /// <summary>
    /// Replaces the target of the GCHandle that AllocJigHandle placed in the slot, so
    /// AllocJigHandle must run first. Returns the same handle pointer.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static JigHandle* SetJigOnHandle(JigHandle* handle, rensato.rxw.ipRxwJig jig)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        gcHandle.Target = jig;
        return handle;
    }

    /// <summary>
    /// Frees the GCHandle, which lets the jig it held be collected, and then zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void FreeJigHandle(JigHandle* handle)
    {
        // Rebuilding from a slot that is already zero throws, so calling this twice on the same
        // handle throws on the second call.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates a normal-strength GCHandle with a null target and stores its IntPtr value as a long
    /// in the handle's first 8 bytes. Any earlier value in the slot is overwritten without being
    /// freed.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static JigHandle* AllocJigHandle(JigHandle* handle)
    {
        IntPtr pointer = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)handle = pointer.ToInt64();
        return handle;
    }

    /// <summary>
    /// Reads the drawable through the LinePattern at the node's address.
    /// </summary>
    internal static IcEdObjectsListDrawable* GetDrawableFromLg(ListNodeLg* node)
    {
        return GetLinePatternDrawable((LinePattern*)node);
    }

    /// <summary>
    /// Releases the LinePattern at the node's address and returns the node pointer for chaining.
    /// </summary>
    internal static ListNodeLg* ReleaseListLg(ListNodeLg* node)
    {
        ReleaseLinePattern((LinePattern*)node);
        return node;
    }

    /// <summary>
    /// Compares two doubles within a tolerance. If r2 is within tol of zero, the check is absolute,
    /// so r1 must also be within tol of zero. Otherwise, the check is on the relative ratio r1/r2.
    /// </summary>
    internal static bool icadRealEqual(double r1, double r2, double tol)
    {
        if (Math.Abs(r2) <= tol)
        {
            // Absolute branch: for r2 = 0, r1 = 0.005 and tol = 0.01, the result is true, and for
            // r1 = 0.02 it is false.
            return !(Math.Abs(r1) > tol);
        }
        // Relative branch: for r1 = 1.001, r2 = 1.0 and tol = 0.01, |1.001 - 1| = 0.001 is within
        // tol, so the result is true. For r1 = 200 and r2 = 100, the ratio minus 1 is 1, so the
        // result is false.
        return !(Math.Abs(r1 / r2 - 1d) > tol);
    }

    /// <summary>
    /// Returns the fixed bounding-box kind regardless of the box contents. The sphere and
    /// oriented-box variants work the same way.
    /// </summary>
    internal static OdGsCullingPrimitive.PrimitiveType BoundingBoxPrimitiveType(OdGsCullingBBox* box)
    {
        return OdGsCullingPrimitive.PrimitiveType.kPrimBBox;
    }

    internal static OdGsCullingPrimitive.PrimitiveType SpherePrimitiveType(OdGsCullingBSphere* sphere)
    {
        return OdGsCullingPrimitive.PrimitiveType.kPrimBSphere;
    }

    /// <summary>
    /// Destroys the sphere through its OdGeEntity3d base at the same address. The surface and
    /// bound-block variants do the same.
    /// </summary>
    internal static void ReleaseSphere(OdGeSphere* sphere)
    {
        DestroyGeEntity3d((OdGeEntity3d*)sphere);
    }

    internal static void ReleaseSurface(OdGeSurface* surface)
    {
        DestroyGeEntity3d((OdGeEntity3d*)surface);
    }

    internal static OdGsCullingPrimitive.PrimitiveType OrientedBoxPrimitiveType(CullingOrientedBox* box)
    {
        return OdGsCullingPrimitive.PrimitiveType.kPrimOBBox;
    }

    internal static void ReleaseBoundBlock(OdGeBoundBlock3d* block)
    {
        DestroyGeEntity3d((OdGeEntity3d*)block);
    }

    /// <summary>
    /// Returns null for every input, without reading the shape.
    /// </summary>
    internal static OdSiShape* NullShape(OdSiShape* shape)
    {
        return null;
    }

    internal static void NoOpShapeTransform(OdSiShape* shape, OdGeMatrix3d* transform)
    {
    }

    /// <summary>
    /// Heap-allocates a 360-byte block and copy-constructs a volume into it from the given one. The
    /// block is freed again if construction throws.
    /// </summary>
    internal static OdSiShape* CreateShapeFromVolume(OdSi.Volume* volume)
    {
        OdSi.Volume* memory = (OdSi.Volume*)@new(360ul);
        // Set only after ConstructVolume returns, so an exception leaves the flag false, and the
        // finally block frees the block.
        bool constructed = false;
        OdSi.Volume* shape;
        try
        {
            // If @new returned null, construction is skipped and null is returned. The flag is
            // still set, so delete is not called on null.
            shape = memory != null ? ConstructVolume(memory, volume) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // Frees the block with the same 360-byte size that was used to allocate it.
                delete(memory, 360ul);
            }
        }
        return (OdSiShape*)shape;
    }

    /// <summary>
    /// Treats the first byte of the handle as the enable flag and clears it.
    /// </summary>
    internal static CSFXExportHandle* ResetExportHandle(CSFXExportHandle* handle)
    {
        *(sbyte*)handle = 0;
        return handle;
    }

    internal static void ReleaseExportHandle(CSFXExportHandle* handle)
    {
    }

    /// <summary>
    /// Writes the flag as a bool into the first byte, which is the byte that ResetExportHandle
    /// clears.
    /// </summary>
    internal static void SetExportEnabled(CSFXExportHandle* handle, bool bEnable)
    {
        *(bool*)handle = bEnable;
    }

    /// <summary>
    /// Any nonzero first byte counts as enabled, not just the value 1.
    /// </summary>
    internal static bool IsExportEnabled(CSFXExportHandle* handle)
    {
        return *(byte*)handle != 0;
    }

    /// <summary>
    /// Copies nothing from source: the body only returns target. The Alt form is the same.
    /// </summary>
    internal static SelectionStatusUtil* AssignSelectionStatus(SelectionStatusUtil* target, SelectionStatusUtil* source)
    {
        return target;
    }

    internal static SelectionStatusUtil* AssignSelectionStatusAlt(SelectionStatusUtil* target, SelectionStatusUtil* source)
    {
        return target;
    }

    /// <summary>
    /// Delegates to AssignNd through the iterator at the same address and returns target.
    /// </summary>
    internal static NodeOwnerOb* AssignOb(NodeOwnerOb* target, NodeOwnerOb* right)
    {
        AssignNd((IteratorNd*)target, (IteratorNd*)right);
        return target;
    }

    /// <summary>
    /// Frees the block whose address is stored in the list's first 8 bytes, through FreeVj.
    /// </summary>
    internal static void DestroyVa(ListBaseVa* list)
    {
        FreeVj((ListBaseVj*)list);
    }

    internal static void DestroyVb(ListBaseVb* list)
    {
        FreeVm((ListBaseVm*)list);
    }

    internal static AllocatorVf* ReturnVf(AllocatorVf* self, AllocatorVf* allocator)
    {
        return self;
    }

    internal static AllocatorVf* CastVgToVf(ListBaseVg* source)
    {
        return (AllocatorVf*)source;
    }

    /// <summary>
    /// Reads the node pointer from the list's first 8 bytes and frees it as a 48-byte node. The
    /// list's own memory is left as it is.
    /// </summary>
    internal static void ClearVg(ListBaseVg* list)
    {
        FreeVyNode((AllocatorVf*)list, (TreeNodeVy*)*(long*)list);
    }

    /// <summary>
    /// Assigns one iterator to another by releasing what target holds and then copying from right.
    /// Returns target so calls can chain.
    /// </summary>
    internal static IteratorNd* AssignNd(IteratorNd* target, IteratorNd* right)
    {
        // Self-assignment check: if target and right were the same, ReleaseNd would discard the
        // state before CopyNd could read it.
        if (target != right)
        {
            // Release comes before the copy, so the old contents of target are dropped before they
            // are overwritten.
            ReleaseNd(target);
            IteratorNd._Copy_tag tag = new IteratorNd._Copy_tag();
            CopyNd(target, right, tag);
        }
        return target;
    }

    internal static AllocatorVi* ReturnVi(AllocatorVi* self, AllocatorVi* allocator)
    {
        return self;
    }

    internal static AllocatorVi* CastVjToVi(ListBaseVj* source)
    {
        return (AllocatorVi*)source;
    }

    internal static void NoOpVj(ListBaseVj* list, AllocatorVi* allocator)
    {
    }

    /// <summary>
    /// The list's first 8 bytes hold a node pointer, which is freed with the 144-byte size that
    /// FreeWbNode and FreeVjNode also use.
    /// </summary>
    internal static void FreeVj(ListBaseVj* list)
    {
        delete((void*)*(long*)list, 144ul);
    }

    internal static void DestroyQk(IteratorQk* iterator)
    {
        ReleaseQk(iterator);
    }

    /// <summary>
    /// Copies only the 8-byte node pointer, so the target then refers to the same node. The other
    /// Copy..To.. iterator helpers do the same.
    /// </summary>
    internal static IteratorNa* CopyQkToNa(IteratorQk* source, IteratorNa* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static AllocatorVl* ReturnVl(AllocatorVl* self, AllocatorVl* allocator)
    {
        return self;
    }

    internal static AllocatorVl* CastVmToVl(ListBaseVm* source)
    {
        return (AllocatorVl*)source;
    }

    internal static void NoOpVm(ListBaseVm* list, AllocatorVl* allocator)
    {
    }

    /// <summary>
    /// Same pattern as FreeVj, but with 24-byte nodes, the size that FreeWeNode and FreeVmNode also
    /// use.
    /// </summary>
    internal static void FreeVm(ListBaseVm* list)
    {
        delete((void*)*(long*)list, 24ul);
    }

    internal static void DestroyQl(IteratorQl* iterator)
    {
        ReleaseQl(iterator);
    }

    internal static IteratorNb* CopyQlToNb(IteratorQl* source, IteratorNb* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static TreeNodeVv* CastVuToVv(ListBaseVu* source)
    {
        return (TreeNodeVv*)source;
    }

    internal static AllocatorVf* CastVvToVf(TreeNodeVv* source)
    {
        return (AllocatorVf*)source;
    }

    internal static TreeNodeVw* CastVgToVw(ListBaseVg* source)
    {
        return (TreeNodeVw*)source;
    }

    internal static TreeNodeVx* CastVgToVx(ListBaseVg* source)
    {
        return (TreeNodeVx*)source;
    }

    internal static TreeNodeVx* CastVgToVxAlt(ListBaseVg* source)
    {
        return (TreeNodeVx*)source;
    }

    internal static void ReleaseVgNode(ListBaseVg* list, TreeNodeVy* node)
    {
        FreeVyNode((AllocatorVf*)list, node);
    }

    internal static void NoOpVg(ListBaseVg* list, AllocatorVf* allocator)
    {
    }

    internal static TreeIteratorVz* CopyNdToVz(IteratorNd* source, TreeIteratorVz* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static AllocatorVi* CastWaToVi(ListBaseWa* source)
    {
        return (AllocatorVi*)source;
    }

    /// <summary>
    /// Stores the node address in the iterator's first 8 bytes. The list argument is ignored. The
    /// other Init..Node helpers follow the same pattern.
    /// </summary>
    internal static IteratorNa* InitNaNode(IteratorNa* iterator, NodeWb* node, IteratorWc* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static IteratorNf* InitNfNode(IteratorNf* iterator, NodeWb* node, IteratorWc* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static NodeWb** CastVjToWbPtr(ListBaseVj* source)
    {
        return (NodeWb**)source;
    }

    internal static NodeWb** CastVjToWbPtrAlt(ListBaseVj* source)
    {
        return (NodeWb**)source;
    }

    internal static IteratorWc* CastVjToWc(ListBaseVj* source)
    {
        return (IteratorWc*)source;
    }

    internal static IteratorWc* CastVjToWcAlt(ListBaseVj* source)
    {
        return (IteratorWc*)source;
    }

    internal static AllocatorVi* CastVjToViAlt(ListBaseVj* source)
    {
        return (AllocatorVi*)source;
    }

    /// <summary>
    /// Frees one 144-byte node. The list argument is not used.
    /// </summary>
    internal static void FreeVjNode(ListBaseVj* list, NodeWb* node)
    {
        delete(node, 144ul);
    }

    /// <summary>
    /// Creates a node through CreateVjNode with both extra arguments null.
    /// </summary>
    internal static NodeWb* AllocateVjNode(ListBaseVj* list)
    {
        return CreateVjNode(list, null, null);
    }

    internal static void NoOpVjA(ListBaseVj* list)
    {
    }

    internal static void NoOpVjB(ListBaseVj* list)
    {
    }

    internal static AllocatorVl* CastWdToVl(ListBaseWd* source)
    {
        return (AllocatorVl*)source;
    }

    internal static IteratorNb* InitNbNode(IteratorNb* iterator, NodeWe* node, IteratorWf* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static IteratorNh* InitNhNode(IteratorNh* iterator, NodeWe* node, IteratorWf* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static NodeWe** CastVmToWePtr(ListBaseVm* source)
    {
        return (NodeWe**)source;
    }

    internal static NodeWe** CastVmToWePtrAlt(ListBaseVm* source)
    {
        return (NodeWe**)source;
    }

    internal static IteratorWf* CastVmToWf(ListBaseVm* source)
    {
        return (IteratorWf*)source;
    }

    internal static IteratorWf* CastVmToWfAlt(ListBaseVm* source)
    {
        return (IteratorWf*)source;
    }

    internal static AllocatorVl* CastVmToVlAlt(ListBaseVm* source)
    {
        return (AllocatorVl*)source;
    }

    /// <summary>
    /// Frees one 24-byte node. The list argument is not used.
    /// </summary>
    internal static void FreeVmNode(ListBaseVm* list, NodeWe* node)
    {
        delete(node, 24ul);
    }

    internal static NodeWe* AllocateVmNode(ListBaseVm* list)
    {
        return CreateVmNode(list, null, null);
    }

    internal static void NoOpVmA(ListBaseVm* list)
    {
    }

    internal static void NoOpVmB(ListBaseVm* list)
    {
    }

    /// <summary>
    /// Uses the same 24-byte size as FreeVmNode and FreeWeNode.
    /// </summary>
    internal static void FreeVbNode(ListBaseVb* list, NodeWe* node)
    {
        delete(node, 24ul);
    }

    internal static TreeNodeVv* CastVuToVvAlt(ListBaseVu* source)
    {
        return (TreeNodeVv*)source;
    }

    internal static TreeNodeVx* CastVuToVx(ListBaseVu* source)
    {
        return (TreeNodeVx*)source;
    }

    internal static TreeNodeVx* CastVuToVxAlt(ListBaseVu* source)
    {
        return (TreeNodeVx*)source;
    }

    internal static TreeNodeVw* CastVvToVw(TreeNodeVv* source)
    {
        return (TreeNodeVw*)source;
    }

    /// <summary>
    /// Two iterators are unequal exactly when their stored 8-byte node pointers differ. The node
    /// contents are not compared.
    /// </summary>
    internal static bool NotEqualNc(IteratorNc* left, IteratorNc* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal static bool EqualNc(IteratorNc* left, IteratorNc* right)
    {
        return *(long*)left == *(long*)right;
    }

    internal static TreeIteratorVz* InitVzNode(TreeIteratorVz* iterator, TreeNodeVy* node, TreeNodeVw* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    /// <summary>
    /// Reads the node pointer that the tree holds in its first 8 bytes and returns the address 16
    /// bytes into that node. Nothing is dereferenced beyond the first read.
    /// </summary>
    internal static TreeNodeVy** GetVwSlot16(TreeNodeVw* tree)
    {
        return (TreeNodeVy**)(*(long*)tree + 16L);
    }

    /// <summary>
    /// Returns the node pointer itself, which is the offset-0 link of that node.
    /// </summary>
    internal static TreeNodeVy** GetVwHeadLink(TreeNodeVw* tree)
    {
        return (TreeNodeVy**)*(long*)tree;
    }

    /// <summary>
    /// Returns the address 8 bytes into the same node. Together with the 0 and 16 helpers, this
    /// covers the node's first three pointer-sized slots.
    /// </summary>
    internal static TreeNodeVy** GetVwSlot8(TreeNodeVw* tree)
    {
        return (TreeNodeVy**)(*(long*)tree + 8L);
    }

    internal static AllocatorVf* CastVgToVfAlt(ListBaseVg* source)
    {
        return (AllocatorVf*)source;
    }

    internal static void NoOpVgA(ListBaseVg* list)
    {
    }

    internal static void NoOpVgB(ListBaseVg* list)
    {
    }

    internal static IteratorWc* CastWaToWc(ListBaseWa* source)
    {
        return (IteratorWc*)source;
    }

    internal static IteratorWc* CastWaToWcAlt(ListBaseWa* source)
    {
        return (IteratorWc*)source;
    }

    internal static AllocatorVi* CastWaToViAlt(ListBaseWa* source)
    {
        return (AllocatorVi*)source;
    }

    internal static IteratorNg* InitNgNode(IteratorNg* iterator, NodeWb* node, IteratorWc* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static IteratorWf* CastWdToWf(ListBaseWd* source)
    {
        return (IteratorWf*)source;
    }

    internal static IteratorWf* CastWdToWfAlt(ListBaseWd* source)
    {
        return (IteratorWf*)source;
    }

    internal static AllocatorVl* CastWdToVlAlt(ListBaseWd* source)
    {
        return (AllocatorVl*)source;
    }

    internal static IteratorNi* InitNiNode(IteratorNi* iterator, NodeWe* node, IteratorWf* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static AllocatorVf* CastVvToVfAlt(TreeNodeVv* source)
    {
        return (AllocatorVf*)source;
    }

    /// <summary>
    /// Destroys through the IteratorXb view at the same address, then returns the iterator.
    /// </summary>
    internal static IteratorNc* DestroyNc(IteratorNc* iterator)
    {
        DestroyXb((IteratorXb*)iterator);
        return iterator;
    }

    internal static IteratorNc* InitNcNode(IteratorNc* iterator, TreeNodeVy* node, TreeNodeVw* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    /// <summary>
    /// Element count times 48 bytes, clamped in ClampVyCount. The result goes through
    /// AllocateBytesOrNull, so a count of 0 yields null.
    /// </summary>
    internal static TreeNodeVy* AllocateVyNodes(AllocatorVf* allocator, ulong count)
    {
        return (TreeNodeVy*)AllocateBytesOrNull(ClampVyCount(count));
    }

    /// <summary>
    /// The same scheme as AllocateVyNodes, with 144-byte elements: 2 nodes request 288 bytes.
    /// </summary>
    internal static NodeWb* AllocateWbNodes(AllocatorVi* allocator, ulong count)
    {
        return (NodeWb*)AllocateBytesOrNull(ClampWbCount(count));
    }

    /// <summary>
    /// The same scheme with 24-byte elements: 200 nodes request 4800 bytes and so take the aligned
    /// path.
    /// </summary>
    internal static NodeWe* AllocateWeNodes(AllocatorVl* allocator, ulong count)
    {
        return (NodeWe*)AllocateBytesOrNull(ClampWeCount(count));
    }

    internal static IteratorXb* InitXbNode(IteratorXb* iterator, TreeNodeVy* node, TreeNodeVw* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static IteratorQk* ReturnQk(IteratorQk* value)
    {
        return value;
    }

    internal static IteratorQl* ReturnQl(IteratorQl* value)
    {
        return value;
    }

    internal static IteratorNd* ReturnNd(IteratorNd* value)
    {
        return value;
    }

    internal static void NoOpViPair(AllocatorVi* left, AllocatorVi* right)
    {
    }

    internal static IteratorWc* ReturnWc(IteratorWc* value)
    {
        return value;
    }

    internal static IteratorWc* ReturnWcAlt(IteratorWc* value)
    {
        return value;
    }

    internal static void NoOpVlPair(AllocatorVl* left, AllocatorVl* right)
    {
    }

    internal static IteratorWf* ReturnWf(IteratorWf* value)
    {
        return value;
    }

    internal static IteratorWf* ReturnWfAlt(IteratorWf* value)
    {
        return value;
    }

    /// <summary>
    /// Frees one 48-byte node. The allocator is only there for the signature.
    /// </summary>
    internal static void FreeVyNode(AllocatorVf* allocator, TreeNodeVy* pointer)
    {
        delete(pointer, 48ul);
    }

    internal static void NoOpVfPair(AllocatorVf* left, AllocatorVf* right)
    {
    }

    internal static TreeNodeVw* ReturnVw(TreeNodeVw* value)
    {
        return value;
    }

    /// <summary>
    /// Uses the 144-byte size that AllocateWbNodes multiplies by.
    /// </summary>
    internal static void FreeWbNode(AllocatorVi* allocator, NodeWb* pointer)
    {
        delete(pointer, 144ul);
    }

    internal static CSFXMeta.LAYER* ReturnLayer(CSFXMeta.LAYER* value)
    {
        return value;
    }

    /// <summary>
    /// Runs the LAYER destructor in place without freeing the memory. Compare ReleaseLayerStorage.
    /// </summary>
    internal static void ReleaseLayer(AllocatorVi* allocator, CSFXMeta.LAYER* pointer)
    {
        DestroyLayer(pointer);
    }

    /// <summary>
    /// Uses the 24-byte size that AllocateWeNodes multiplies by.
    /// </summary>
    internal static void FreeWeNode(AllocatorVl* allocator, NodeWe* pointer)
    {
        delete(pointer, 24ul);
    }

    internal static int* ReturnIntPtr(int* value)
    {
        return value;
    }

    internal static void DestroyIntPtr(AllocatorVl* allocator, int* pointer)
    {
    }

    internal static TreeNodeVy** ReturnVyPtrPtr(TreeNodeVy** value)
    {
        return value;
    }

    /// <summary>
    /// Copies the 8-byte node pointer from source into pointer. The same pattern repeats for Wb and
    /// We.
    /// </summary>
    internal static void CopyVyPtr(AllocatorVf* allocator, TreeNodeVy** pointer, TreeNodeVy** source)
    {
        *(long*)pointer = *(long*)source;
    }

    internal static NodeXc* ReturnXc(NodeXc* value)
    {
        return value;
    }

    internal static void NoOpXc(AllocatorVf* allocator, NodeXc* pointer)
    {
    }

    internal static NodeWb** ReturnWbPtrPtr(NodeWb** value)
    {
        return value;
    }

    internal static void CopyWbPtr(AllocatorVi* allocator, NodeWb** pointer, NodeWb** source)
    {
        *(long*)pointer = *(long*)source;
    }

    internal static NodeWe** ReturnWePtrPtr(NodeWe** value)
    {
        return value;
    }

    internal static void CopyWePtr(AllocatorVl* allocator, NodeWe** pointer, NodeWe** source)
    {
        *(long*)pointer = *(long*)source;
    }

    /// <summary>
    /// Standard three-step swap through a temporary, so equal addresses leave the value unchanged.
    /// </summary>
    internal static void SwapSByte(sbyte* left, sbyte* right)
    {
        sbyte temp = *left;
        *left = *right;
        *right = temp;
    }

    /// <summary>
    /// The limit is ulong.MaxValue / 48 rounded down, so the largest allowed count gives
    /// 18446744073709551600 bytes. Any larger count becomes ulong.MaxValue instead of wrapping.
    /// </summary>
    internal static ulong ClampVyCount(ulong count)
    {
        return 384307168202282325ul >= count ? count * 48ul : ulong.MaxValue;
    }

    /// <summary>
    /// The limit is ulong.MaxValue / 144 rounded down. The product at the limit is again
    /// 18446744073709551600.
    /// </summary>
    internal static ulong ClampWbCount(ulong count)
    {
        return 128102389400760775ul >= count ? count * 144ul : ulong.MaxValue;
    }

    /// <summary>
    /// The limit is ulong.MaxValue / 24 rounded down. For example, 10 gives 240 bytes.
    /// </summary>
    internal static ulong ClampWeCount(ulong count)
    {
        return 768614336404564650ul >= count ? count * 24ul : ulong.MaxValue;
    }

    /// <summary>
    /// Destroys the layer in place. If bit 0 of flags is set, it also frees the 128-byte block. For
    /// flags = 1 the memory is released, and for flags = 0 only the destructor runs.
    /// </summary>
    internal static void* ReleaseLayerStorage(CSFXMeta.LAYER* layer, uint flags)
    {
        DestroyLayer(layer);
        if ((flags & 1u) != 0u)
        {
            delete(layer, 128ul);
        }
        return layer;
    }

    internal static TreeNodeVw* CastVgToVwAlt(ListBaseVg* source)
    {
        return (TreeNodeVw*)source;
    }

    /// <summary>
    /// Ignores the iterator and returns result unchanged.
    /// </summary>
    internal static TreeNodeVx* ReturnVx(IteratorNd* iterator, TreeNodeVx* result)
    {
        return result;
    }

    internal static IteratorNg* CopyNaToNg(IteratorNa* source, IteratorNg* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static bool NotEqualNa(IteratorNa* left, IteratorNa* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal static bool EqualNa(IteratorNa* left, IteratorNa* right)
    {
        return *(long*)left == *(long*)right;
    }

    /// <summary>
    /// Returns the address 16 bytes past the node the iterator points at, viewed as a LAYER,
    /// without dereferencing it.
    /// </summary>
    internal static CSFXMeta.LAYER* GetNaLinkAt16(IteratorNa* iterator)
    {
        return (CSFXMeta.LAYER*)(*(long*)iterator + 16L);
    }

    internal static AllocatorVi* ReturnViSelf(AllocatorVi* self)
    {
        return self;
    }

    internal static IteratorXf* CopyQkToXf(IteratorQk* source, IteratorXf* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static IteratorNf* CopyQkToNf(IteratorQk* source, IteratorNf* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static IteratorNi* CopyNbToNi(IteratorNb* source, IteratorNi* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static bool NotEqualNb(IteratorNb* left, IteratorNb* right)
    {
        return *(long*)left != *(long*)right;
    }

    internal static bool EqualNb(IteratorNb* left, IteratorNb* right)
    {
        return *(long*)left == *(long*)right;
    }

    /// <summary>
    /// The same offset-16 address for the other node type, viewed as an int.
    /// </summary>
    internal static int* GetNbLinkAt16(IteratorNb* iterator)
    {
        return (int*)(*(long*)iterator + 16L);
    }

    internal static AllocatorVl* ReturnVlSelf(AllocatorVl* self)
    {
        return self;
    }

    internal static IteratorXh* CopyQlToXh(IteratorQl* source, IteratorXh* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static IteratorNh* CopyQlToNh(IteratorQl* source, IteratorNh* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// Frees through FreeXj, using the list at the same address.
    /// </summary>
    internal static void DestroyXi(ListBaseXi* list)
    {
        FreeXj((ListBaseXj*)list);
    }

    internal static TreeNodeVw* CastVvToVwAlt(TreeNodeVv* source)
    {
        return (TreeNodeVw*)source;
    }

    internal static IteratorXf* InitXfNode(IteratorXf* iterator, NodeWb* node, IteratorWc* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    /// <summary>
    /// Frees the node stored in the list's first 8 bytes, using 32 bytes, the size FreeXkNode also
    /// uses.
    /// </summary>
    internal static void FreeXj(ListBaseXj* list)
    {
        delete((void*)*(long*)list, 32ul);
    }

    internal static void DestroyXg(ListBaseXg* list)
    {
        ReleaseXg(list);
    }

    internal static IteratorXh* InitXhNode(IteratorXh* iterator, NodeWe* node, IteratorWf* list)
    {
        *(long*)iterator = (long)node;
        return iterator;
    }

    internal static NodeXk** CastXjToXkPtr(ListBaseXj* source)
    {
        return (NodeXk**)source;
    }

    internal static void FreeXkNode(ListBaseXj* list, NodeXk* node)
    {
        delete(node, 32ul);
    }

    internal static NodeXl* CastXjToXl(ListBaseXj* source)
    {
        return (NodeXl*)source;
    }

    internal static NodeXm* CastXjToXm(ListBaseXj* source)
    {
        return (NodeXm*)source;
    }

    /// <summary>
    /// The same 32-byte release as FreeXkNode. The list argument is not used.
    /// </summary>
    internal static void FreeXkNodeFromXi(ListBaseXi* list, NodeXk* node)
    {
        delete(node, 32ul);
    }

    internal static NodeXl* CastXnToXl(NodeXn* source)
    {
        return (NodeXl*)source;
    }

    internal static NodeXm* CastXnToXm(NodeXn* source)
    {
        return (NodeXm*)source;
    }

    internal static AllocatorVf* ReturnVfArg(AllocatorVf* argument)
    {
        return argument;
    }

    internal static AllocatorVi* ReturnViArg(AllocatorVi* argument)
    {
        return argument;
    }

    /// <summary>
    /// Copies the 8-byte node pointer from iterator into target.
    /// </summary>
    internal static IteratorNg* AssignNgFromNa(IteratorNg* target, IteratorNa* iterator)
    {
        *(long*)target = *(long*)iterator;
        return target;
    }

    internal static AllocatorVl* ReturnVlArg(AllocatorVl* argument)
    {
        return argument;
    }

    internal static IteratorNi* AssignNiFromNb(IteratorNi* target, IteratorNb* iterator)
    {
        *(long*)target = *(long*)iterator;
        return target;
    }

    /// <summary>
    /// Empty body: neither the allocators nor the comparer are touched.
    /// </summary>
    internal static void NoOpViWithBg(AllocatorVi* left, AllocatorVi* right, ComparerBg comparer)
    {
    }
}
