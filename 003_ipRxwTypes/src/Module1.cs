/*
 * Low-level helpers work directly on native memory through raw pointers. Container iterators and
 * handles are a single 8-byte node pointer that is compared, copied and offset by value. Nodes are
 * allocated by byte size, at 32 bytes per list node and 40 per set node, and freed with matching
 * sizes. Deleting helpers destroy an object and then free it only when bit 0 of flags is set.
 * Teigha managed geometry values are converted into native OdGe structs through a temporary heap
 * object. Win32, COM and ATL helpers cover HRESULT conversion, checked arithmetic, critical
 * sections, BSTRs and handle ownership.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace Lis;

partial class Module1
{
    /// <summary>
    /// Does nothing with the range or the comparer. The empty bodies of the next few release and
    /// destroy helpers also leave memory untouched, so calling them frees nothing.
    /// </summary>
    unsafe internal static void DestroyRange(std.AllocatorVl* first, std.AllocatorVl* last, std.ComparerBg comparer)
    {
    }

    unsafe internal static void ReleaseNodeHandle(std.AllocatorVf* allocator, std.TreeNodeVy** _Ptr)
    {
    }

    unsafe internal static void DestroyNodeRange(std.AllocatorVf* first, std.AllocatorVf* last, std.ComparerBg comparer)
    {
    }

    unsafe internal static void ReleaseBlockHandle(std.AllocatorVi* allocator, std.NodeWb** _Ptr)
    {
    }

    unsafe internal static void ReleaseEntryHandle(std.AllocatorVl* allocator, std.NodeWe** _Ptr)
    {
    }

    /// <summary>
    /// Returns its argument unchanged. Like the other PassThrough helpers, it only gives a pointer
    /// a typed identity and does no work.
    /// </summary>
    unsafe internal static std.TreeNodeVy** PassThroughNodeHandle(std.TreeNodeVy** _Arg)
    {
        return _Arg;
    }

    unsafe internal static std.NodeWb** PassThroughBlockHandle(std.NodeWb** _Arg)
    {
        return _Arg;
    }

    unsafe internal static std.NodeWe** PassThroughEntryHandle(std.NodeWe** _Arg)
    {
        return _Arg;
    }

    unsafe internal static sbyte* PassThroughBytePointer(sbyte* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Frees _Ptr with a size of 32 bytes, the per-node size that AllocateNodes multiplies by. The
    /// allocator argument is ignored.
    /// </summary>
    unsafe internal static void FreeBuffer(std.NodeXm* _Al, std.NodeXk* _Ptr)
    {
        delete(_Ptr, 32ul);
    }

    unsafe internal static CSFXMeta.ARRAY* PassThroughArrayPointer(CSFXMeta.ARRAY* _Val)
    {
        return _Val;
    }

    unsafe internal static void ReleaseArrayHandle(std.NodeXm* allocator, CSFXMeta.ARRAY* _Ptr)
    {
    }

    /// <summary>
    /// Builds a head node through CreateHeadNode and stores its address in the first 8 bytes of
    /// self. The iterator helpers below read that same slot as a node pointer.
    /// </summary>
    unsafe internal static void InitializeSizeField(std.ListBaseVg* self)
    {
        *(long*)self = (long)CreateHeadNode(self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqualHandles(std.IteratorNg* self, std.IteratorNg* _Right)
    {
        // An iterator here is one 8-byte node pointer, so two iterators differ exactly when those
        // words differ. No container or range check is made.
        return *(long*)self != *(long*)_Right;
    }

    unsafe internal static CSFXMeta.LAYER* LayerDataAddress(std.IteratorNg* self)
    {
        // The element is read 16 bytes past the node's start, because the first 16 bytes of a node
        // hold other fields. For example, a node at 0x1000 yields 0x1010.
        return (CSFXMeta.LAYER*)(*(long*)self + 16L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqualIterators(std.IteratorNi* self, std.IteratorNi* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    unsafe internal static int* IntDataAddress(std.IteratorNi* self)
    {
        // Same 16-byte offset as LayerDataAddress, read as an int instead of a layer.
        return (int*)(*(long*)self + 16L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool EqualHandles(std.IteratorNg* self, std.IteratorNg* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    unsafe internal static ulong GetHashSeedLow(std.IteratorQk* self)
    {
        // Returns a fixed constant whatever self is. GetSizeLimitSmall returns the same value, and
        // GetHashSeedHigh and GetSizeLimitLarge share the other constant.
        return 128102389400760775ul;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool EqualIterators(std.IteratorNi* self, std.IteratorNi* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    unsafe internal static ulong GetHashSeedHigh(std.IteratorQl* self)
    {
        return 768614336404564650ul;
    }

    unsafe internal static ulong GetSizeLimitSmall(std.AllocatorVi* allocator)
    {
        return 128102389400760775ul;
    }

    unsafe internal static ulong GetSizeLimitLarge(std.AllocatorVl* allocator)
    {
        return 768614336404564650ul;
    }

    unsafe internal static CSFXMeta.LAYER* PassThroughLayerPointer(CSFXMeta.LAYER* _Arg)
    {
        return _Arg;
    }

    unsafe internal static void AssignLayerPointer(std.AllocatorVi* allocator, CSFXMeta.LAYER* _Ptr, CSFXMeta.LAYER* source)
    {
        // Copies the layer at source into _Ptr through CopyLayer. The allocator plays no part.
        CopyLayer(_Ptr, source);
    }

    unsafe internal static void ClearNodeRange(std.IteratorNa* _First, std.IteratorNa* _Last)
    {
    }

    unsafe internal static int* PassThroughIntPointer(int* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one int from source to _Ptr, and both must point to valid storage. The allocator is
    /// ignored.
    /// </summary>
    unsafe internal static void AssignIntValue(std.AllocatorVl* allocator, int* _Ptr, int* source)
    {
        *(_Ptr) = *source;
    }

    unsafe internal static void ClearBlockRange(std.IteratorNb* _First, std.IteratorNb* _Last)
    {
    }

    unsafe internal static std.TreeNodeVy* CreateNodeFromValue(std.IteratorNd* self, std.NodeXc* _Val, std.IteratorNd._Copy_tag copyTag, std.ComparerBg comparer)
    {
        // Builds a node holding _Val by treating the iterator pointer as the list base. The copy
        // tag and the comparer are ignored.
        return CreateTreeNode((std.ListBaseVg*)self, _Val);
    }

    unsafe internal static std.NodeXk** PassThroughNodePointer(std.NodeXk** _Val)
    {
        return _Val;
    }

    unsafe internal static void ReleaseNodePointerSlot(std.NodeXm* allocator, std.NodeXk** _Ptr)
    {
    }

    /// <summary>
    /// Returns self and ignores _Al, so no allocator state is transferred.
    /// </summary>
    unsafe internal static std.NodeXm* ReturnAllocatorRef(std.NodeXm* self, std.NodeXm* _Al)
    {
        return self;
    }

    unsafe internal static std.NodeXm* CastToAllocatorPointer(std.ListBaseXj* self)
    {
        return (std.NodeXm*)self;
    }

    /// <summary>
    /// Copies the 8-byte node pointer from self into target, then returns target so the call can be
    /// chained.
    /// </summary>
    unsafe internal static std.IteratorNk* CopyIteratorToHandle(std.ListBaseXg* self, std.IteratorNk* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    unsafe internal static std.NodeXm* CastToAllocatorPointerFromNode(std.NodeXn* self)
    {
        return (std.NodeXm*)self;
    }

    /// <summary>
    /// Points the iterator at _Pnode. _Plist is ignored, so the iterator keeps no link back to its
    /// list.
    /// </summary>
    unsafe internal static std.IteratorNk* SetIteratorNode(std.IteratorNk* self, std.NodeXk* _Pnode, std.NodeXl* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    unsafe internal static std.NodeReferenceXr* SetNodeReference(std.NodeReferenceXr* self, std.NodeXk* _Pnode, std.NodeXl* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    unsafe internal static std.NodeXk** CastToNodePointerPointer(std.ListBaseXj* self)
    {
        return (std.NodeXk**)self;
    }

    unsafe internal static std.NodeXl* CastToListPointer(std.ListBaseXj* self)
    {
        return (std.NodeXl*)self;
    }

    unsafe internal static std.NodeXl* CastToListPointerFromNode(std.NodeXn* self)
    {
        return (std.NodeXl*)self;
    }

    unsafe internal static std.ListIteratorNl* SetListIteratorNode(std.ListIteratorNl* self, std.NodeXk* _Pnode, std.NodeXl* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    unsafe internal static std.TreeNodeVx* PassThroughVxPointer(std.TreeNodeVx* _Arg)
    {
        return _Arg;
    }

    unsafe internal static std._One_then_variadic_args_t* PassThroughOneThenVariadic(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    unsafe internal static void DestroyNodeRangeAlloc(std.IteratorNa* first, std.IteratorNa* last, std.ComparerBg comparer)
    {
    }

    unsafe internal static void DestroyBlockRangeAlloc(std.IteratorNb* first, std.IteratorNb* last, std.ComparerBg comparer)
    {
    }

    unsafe internal static std.NodeXl* PassThroughListPointer(std.NodeXl* _Val)
    {
        return _Val;
    }

    unsafe internal static std.NodeXl* PassThroughListPointerAlt(std.NodeXl* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Frees _Pnode by reinterpreting the list base itself as the allocator that FreeVyNode
    /// receives.
    /// </summary>
    unsafe internal static void ReleaseNodeFromHandle(std.ListBaseVg* self, std.TreeNodeVy* _Pnode)
    {
        FreeVyNode((std.AllocatorVf*)self, _Pnode);
    }

    unsafe internal static std.ListIteratorNl* CopyIteratorToListIterator(std.IteratorNk* self, std.ListIteratorNl* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool EqualIteratorsNk(std.IteratorNk* self, std.IteratorNk* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    unsafe internal static std.NodeXc* PassThroughValuePointer(std.NodeXc* _Arg)
    {
        return _Arg;
    }

    unsafe internal static std.NodeXm* PassThroughAllocatorPointer(std.NodeXm* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Overwrites self's node pointer with _It's node pointer. Both views share the same one-word
    /// layout.
    /// </summary>
    unsafe internal static std.ListIteratorNl* AssignListIteratorFromIterator(std.ListIteratorNl* self, std.IteratorNk* _It)
    {
        *(long*)self = *(long*)_It;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqualListIterators(std.ListIteratorNl* self, std.ListIteratorNl* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    unsafe internal static CSFXMeta.ARRAY* GetListArrayAddress(std.ListIteratorNl* self)
    {
        // Same 16-byte node offset as LayerDataAddress, here giving the ARRAY payload of a list
        // node.
        return (CSFXMeta.ARRAY*)(*(long*)self + 16L);
    }

    unsafe internal static std.NodeXk* GetFirstNodeOfHead(std.ListBaseXj* self)
    {
        // Returns a new node created by AllocateListNode with its two extra arguments set to 0,
        // rather than reading an existing node from self.
        return AllocateListNode(self, 0L, 0L);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool EqualListIterators(std.ListIteratorNl* self, std.ListIteratorNl* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Chooses an allocation path by byte size, at 32 bytes per node, and returns the raw block as
    /// a node pointer.
    /// </summary>
    unsafe internal static std.NodeXk* AllocateNodes(std.NodeXm* allocator, ulong _Count)
    {
        ulong size = _Count * 32ul;
        void* block;
        // Counts above this limit would wrap when multiplied by 32: 576460752303423488 * 32 equals
        // 2^64, which wraps to 0. In that case size is forced to ulong.MaxValue before it reaches
        // AllocateAligned.
        if (576460752303423487ul < _Count)
        {
            size = ulong.MaxValue;
            block = AllocateAligned(size);
        }
        else if (size >= 4096ul)
        {
            // Sizes of 4096 bytes or more also go to AllocateAligned. For example, 128 nodes give
            // exactly 4096 bytes.
            block = AllocateAligned(size);
        }
        else
        {
            // Smaller nonzero sizes use @new; for example, 100 nodes give 3200 bytes. A count of 0
            // returns null without allocating.
            block = ((size != 0ul) ? @new(size) : null);
        }

        return (std.NodeXk*)block;
    }

    unsafe internal static void ClearIteratorRange(std.IteratorNk* _First, std.IteratorNk* _Last)
    {
    }

    unsafe internal static void AssignNodePointer(std.NodeXm* allocator, std.NodeXk** _Ptr, std.NodeXk** source)
    {
        *(_Ptr) = *source;
    }

    /// <summary>
    /// Mirrors the size rule in AllocateNodes without allocating. The result is count * 32 while
    /// the count is at most 576460752303423487, and ulong.MaxValue otherwise. For example, 10 gives
    /// 320 and 0 gives 0.
    /// </summary>
    internal static ulong ComputeNodeAllocationSize(ulong _Count)
    {
        ulong size;
        ulong limited;
        size = _Count * 32ul;

        limited = ((576460752303423487ul >= _Count) ? size : ulong.MaxValue);
        size = limited;
        return size;
    }

    unsafe internal static ulong GetMaxNodeCountFromIterator(std.ListBaseXg* self)
    {
        // Returns the count limit that AllocateNodes and ComputeNodeAllocationSize test. It is the
        // largest count whose 32-byte product still fits in 64 bits: 576460752303423487 * 32 =
        // 18446744073709551584.
        return 576460752303423487ul;
    }

    unsafe internal static ulong GetMaxNodeCount(std.NodeXm* allocator)
    {
        return 576460752303423487ul;
    }

    unsafe internal static void DestroyIteratorRangeAlloc(std.IteratorNk* first, std.IteratorNk* last, std.ComparerBg comparer)
    {
    }

    unsafe internal static CSFXMeta.ARRAY* PassThroughArrayPointerAlt(CSFXMeta.ARRAY* _Arg)
    {
        return _Arg;
    }

    unsafe internal static std.NodeXk** PassThroughNodePointerAlt(std.NodeXk** _Arg)
    {
        return _Arg;
    }

    unsafe internal static std._Container_base0* GetNullContainer(std._Iterator_base0* self)
    {
        // Always reports no container, since this iterator base keeps no container link.
        // InitializeIteratorBase likewise stores nothing.
        return (std._Container_base0*)0L;
    }

    unsafe internal static void InitializeIteratorBase(std._Iterator_base0* self, void* container)
    {
    }

    /// <summary>
    /// Maps drawElemType values to fixed integer codes by subtracting 1 and switching. Enum value 1
    /// gives 4, 2 gives 31, 3 gives 44, 4 gives 16, 6 gives 15, 7 gives 46, 8 gives 20 and 9 gives
    /// 30.
    /// </summary>
    internal static int MapDrawElemTypeToCode(rensato.rxw.drawElemType type)
    {
        switch ((int)type - 1)
        {
            case 0:
                return 4;

            case 1:
                return 31;

            case 2:
                return 44;

            case 3:
                return 16;

            case 5:
                return 15;

            case 6:
                return 46;

            case 7:
                return 20;

            case 8:
                return 30;
        }
        // Every other value, including 0, 5 and anything above 9, falls through to -1, which
        // callers can test for.
        return -1;
    }

    /// <summary>
    /// Destroys the contents first, then frees the 152-byte block only when bit 0 of flags is set.
    /// With flags 0 the object is torn down but its storage stays with the caller; with flags 1 the
    /// storage is released too. The other Delete helpers follow the same pattern.
    /// </summary>
    unsafe internal static void* DeleteSubentityData(SubentityData* self, uint flags)
    {
        DestroySubentityData(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 152ul);
        }
        // self is returned even when it has just been freed, so the result must not be
        // dereferenced after a call with bit 0 set.
        return self;
    }

    /// <summary>
    /// Same destroy-then-maybe-free pattern as DeleteSubentityData, with an 8-byte block.
    /// </summary>
    unsafe internal static void* DeleteOdString(OdString* self, uint flags)
    {
        DestroyOdString(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 8ul);
        }
        return self;
    }

    unsafe internal static OdGsDCPoint* PassThroughDcPoint(OdGsDCPoint* self)
    {
        return self;
    }

    unsafe internal static IAreaRefPoint* ReleaseAreaRefPoint(IAreaRefPoint* self)
    {
        ConstructPoint3d((OdGePoint3d*)self);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool OdPositive(double x, double tol)
    {
        // The test is strict: x equal to tol is not positive, so OdPositive(0.001, 0.001) is
        // false.
        return x > tol;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool OdNegative(double x, double tol)
    {
        // Compares against -tol. With tol 0.001, an x of -0.0005 is not negative, but -0.002 is.
        return x < -(tol);
    }

    /// <summary>
    /// True when x lies in the closed band from -tol to tol, using the same two comparisons as
    /// OdPositive and OdNegative. With tol 0.001, the values 0.001 and -0.0005 give true and 0.002
    /// gives false. A NaN x fails both comparisons and so returns true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool OdZero(double x, double tol)
    {
        int result, negative;
        result = (x > tol) ? 1 : 0;

        if (result == 0)
        {
            negative = (x < -(tol)) ? 1 : 0;
            result = (negative == 0) ? 1 : 0;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// Same pattern as DeleteSubentityData with a 16-byte block. DeleteRxEnt, DeleteRxTag,
    /// DeleteRxTagReference and DeleteRxInternalReference below also free 16 bytes.
    /// </summary>
    unsafe internal static void* DeleteSelectionSet(rensato.ipRxSelectionSet* self, uint flags)
    {
        DestroySelectionSet(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 16ul);
        }
        return self;
    }

    unsafe internal static void* DeleteRxEnt(rensato.ipRxEnt* self, uint flags)
    {
        DestroyRxEnt(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 16ul);
        }
        return self;
    }

    unsafe internal static void* DeleteRxTag(rensato.ipRxTag* self, uint flags)
    {
        DestroyRxTag(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 16ul);
        }
        return self;
    }

    unsafe internal static void* DeleteRxTagReference(rensato.ipRxTagReference* self, uint flags)
    {
        DestroyRxTagReference(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 16ul);
        }
        return self;
    }

    unsafe internal static void* DeleteRxInternalReference(rensato.ipRxInternalReference* self, uint flags)
    {
        DestroyRxInternalReference(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 16ul);
        }
        return self;
    }

    unsafe internal static rensato.ipFactory* PassThroughFactory(rensato.ipFactory* self)
    {
        return self;
    }

    /// <summary>
    /// Returns self and ignores other.
    /// </summary>
    unsafe internal static rensato.ipFactory* PassThroughFactoryPair(rensato.ipFactory* self, rensato.ipFactory* other)
    {
        return self;
    }

    unsafe internal static rensato.ipFactory* CastFactoryPair(rensato.ipFactory* self, rensato.ipFactory* other)
    {
        return self;
    }

    unsafe internal static rensato.ipRxSelectionSet* GetSelectionSetFromHandle(std.SelectionSetHandleAcu* self)
    {
        // Reads the first 8 bytes of the holder as the selection-set pointer. No ownership moves,
        // and the holder is left unchanged.
        return (rensato.ipRxSelectionSet*)(*(long*)self);
    }

    /// <summary>
    /// Builds the native point in a temporary 24-byte heap object from X, Y and Z, then
    /// copy-constructs it into result. result is caller-supplied storage and is also the return
    /// value.
    /// </summary>
    unsafe internal static OdGePoint3d* Point3dToOdGePoint3d(OdGePoint3d* result, Teigha.Geometry.Point3d pnt)
    {
        OdGePoint3d* temp = (OdGePoint3d*)@new(24ul);
        // constructed becomes true only once construction returns, so the finally block frees temp
        // only when ConstructPoint3d throws. On the normal path, temp is freed after the copy
        // instead.
        bool constructed = false;
        OdGePoint3d* source;
        try
        {
            source = (temp != null) ? ConstructPoint3d(temp, pnt.X, pnt.Y, pnt.Z) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(temp, 24ul);
        }
        // The copy must happen before temp is deleted, because source points into temp.
        ConstructPoint3d((OdGePoint3d*)result, (OdGePoint3d*)source);
        if (temp != null)
            delete(temp, 24ul);
        return result;
    }

    /// <summary>
    /// Same steps as Point3dToOdGePoint3d, with a 16-byte temporary holding X and Y.
    /// </summary>
    unsafe internal static OdGePoint2d* Point2dToOdGePoint2d(OdGePoint2d* result, Teigha.Geometry.Point2d pnt)
    {
        OdGePoint2d* temp = (OdGePoint2d*)@new(16ul);
        bool constructed = false;
        OdGePoint2d* source;
        try
        {
            source = (temp != null) ? ConstructPoint2d(temp, pnt.X, pnt.Y) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(temp, 16ul);
        }
        ConstructPoint2d((OdGePoint2d*)result, (OdGePoint2d*)source);
        if (temp != null)
            delete(temp, 16ul);
        return result;
    }

    /// <summary>
    /// Same steps as Point2dToOdGePoint2d, for a 2D vector.
    /// </summary>
    unsafe internal static OdGeVector2d* Vector2dToOdGeVector2d(OdGeVector2d* result, Teigha.Geometry.Vector2d vec)
    {
        OdGeVector2d* temp = (OdGeVector2d*)@new(16ul);
        bool constructed = false;
        OdGeVector2d* source;
        try
        {
            source = (temp != null) ? ConstructVector2d(temp, vec.X, vec.Y) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(temp, 16ul);
        }
        ConstructVector2d((OdGeVector2d*)result, (OdGeVector2d*)source);
        if (temp != null)
            delete(temp, 16ul);
        return result;
    }

    /// <summary>
    /// Same steps as Point3dToOdGePoint3d, with a 24-byte temporary holding the vector's X, Y and
    /// Z.
    /// </summary>
    unsafe internal static OdGeVector3d* Vector3dToOdGeVector3d(OdGeVector3d* result, Teigha.Geometry.Vector3d vec)
    {
        OdGeVector3d* temp = (OdGeVector3d*)@new(24ul);
        bool constructed = false;
        OdGeVector3d* source;
        try
        {
            source = (temp != null) ? ConstructVector3d(temp, vec.X, vec.Y, vec.Z) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                delete(temp, 24ul);
        }
        ConstructVector3d((OdGeVector3d*)result, (OdGeVector3d*)source);
        if (temp != null)
            delete(temp, 24ul);
        return result;
    }

    /// <summary>
    /// Returns the native color object behind the managed wrapper by casting its UnmanagedObject
    /// handle. Nothing is allocated or copied here.
    /// </summary>
    unsafe internal static OdCmColor* ColorToOdCmColor(Teigha.Colors.Color color)
    {
        IntPtr handle = ((Teigha.Runtime.DisposableWrapper)color).UnmanagedObject;
        return ((OdCmColor*)handle.ToPointer());
    }

    unsafe internal static void ReleaseStringBuffer(std.StringDataAdc* self)
    {
        FreeStringBuffer(self);
    }

    unsafe internal static char* MoveCharsForward(char* _First1, char* _First2, ulong _Count)
    {
        // _Count is in UTF-16 characters, so it is doubled into bytes: 10 characters move 20
        // bytes. memmove allows the two ranges to overlap.
        return (char*)memmove(_First1, _First2, _Count * 2ul);
    }

    unsafe internal static void* PassThroughStringPointer(std.StringDataAdc* self)
    {
        return self;
    }

    unsafe internal static void* CastStringPointer(std.StringDataAdc* self)
    {
        return self;
    }

    unsafe internal static std.StringBuffer* PassThroughGePointer(std.StringBuffer* self)
    {
        return self;
    }

    /// <summary>
    /// Same as MoveCharsForward: _N characters become _N * 2 bytes.
    /// </summary>
    unsafe internal static char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)memmove(_S1, _S2, _N * 2ul);
    }

    unsafe internal static sbyte* MoveBytesForward(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        // Moves _Count bytes as given, with no scaling, because each element is one byte.
        return (sbyte*)memmove(_First1, _First2, _Count);
    }

    internal static ulong PassThroughLength(ulong _Len)
    {
        return _Len;
    }

    unsafe internal static void* DeleteIcString(IcString* self, uint flags)
    {
        DestroyIcString(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 8ul);
        }
        return self;
    }

    /// <summary>
    /// Same destroy-then-maybe-free pattern, with a 48-byte block.
    /// </summary>
    unsafe internal static void* DeleteMenuItemEx(IRX_MENU_ITEMEX* self, uint flags)
    {
        DestroyMenuItemEx(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 48ul);
        }
        return self;
    }

    unsafe internal static void ReleaseSetNodeHandle(std.SetNodeListVo* self)
    {
        // Frees the node whose address sits in the first 8 bytes of self, using self as the
        // allocator. That slot is the one InitializeSetHead fills.
        FreeSetNodes((std.SetAllocatorWw*)self, (std.SetNodeWk*)(*(long*)self));
    }

    unsafe internal static std.SetListWj* CastToSetNodeList(std.SetNodeListVo* self)
    {
        return (std.SetListWj*)self;
    }

    unsafe internal static void ReleaseSetNode(std.SetNodeListVo* self, std.SetNodeWk* _Pnode)
    {
        FreeSetNodes((std.SetAllocatorWw*)self, _Pnode);
    }

    unsafe internal static std.SetIteratorNe* CopySetIteratorToHandle(std.SetSl* self, std.SetIteratorNe* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Delegates to AssignSetNodes and returns self so the call can be chained.
    /// </summary>
    unsafe internal static std.SetNu* AssignSetFromOther(std.SetNu* self, std.SetNu* _Right)
    {
        AssignSetNodes((std.SetSl*)self, (std.SetSl*)_Right);
        return self;
    }

    unsafe internal static std.SetListViewWv* CastToSetNodeView(std.SetViewWu* self)
    {
        return (std.SetListViewWv*)self;
    }

    unsafe internal static std.SetListWj* CastToSetListPointer(std.SetListViewWv* self)
    {
        return (std.SetListWj*)self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool NotEqualSetIterators(std.SetIteratorNe* self, std.SetIteratorNe* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool EqualSetIterators(std.SetIteratorNe* self, std.SetIteratorNe* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    unsafe internal static std.SetIteratorNe* SetSetIteratorNode(std.SetIteratorNe* self, std.SetNodeWk* _Pnode, std.SetListWj* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Returns the value in the list's first word, cast to a pointer to a node pointer, without
    /// dereferencing it any further.
    /// </summary>
    unsafe internal static std.SetNodeWk** GetSetNodeSlot(std.SetListWj* self)
    {
        return (std.SetNodeWk**)(*(long*)self);
    }

    unsafe internal static std.SetAllocatorWw* CastToSetAllocator(std.SetNodeListVo* self)
    {
        return (std.SetAllocatorWw*)self;
    }

    /// <summary>
    /// Stores the node made by CreateSetHead in the first 8 bytes of self. ReleaseSetNodeHandle
    /// later frees whatever pointer it finds in that same slot.
    /// </summary>
    unsafe internal static void InitializeSetHead(std.SetNodeListVo* self)
    {
        *(long*)self = (long)CreateSetHead(self);
    }

    /// <summary>
    /// Replaces self's contents with a copy of _Right's: ClearSet empties self, then CopySet copies
    /// from _Right. self is returned either way.
    /// </summary>
    unsafe internal static std.SetSl* AssignSetNodes(std.SetSl* self, std.SetSl* _Right)
    {
        // The guard is needed because if self and _Right were the same set, ClearSet would empty
        // the source before CopySet could read it. Assigning a set to itself is therefore a no-op.
        if ((nint)self != (nint)_Right)
        {
            ClearSet(self);
            std.SetSl._Copy_tag copyTag = default(std.SetSl._Copy_tag);
            CopySet(self, _Right, copyTag);
        }
        return self;
    }

    /// <summary>
    /// Same destroy-then-maybe-free pattern, with a 304-byte block.
    /// </summary>
    unsafe internal static void* DeleteAttachInfo(rensato.tag.attachInfo* self, uint flags)
    {
        DestroyAttachInfo(self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 304ul);
        }
        return self;
    }

    unsafe internal static std.SetAllocatorWw* CastToSetAllocatorAlt(std.SetListViewWv* self)
    {
        return (std.SetAllocatorWw*)self;
    }

    unsafe internal static std.SetNodeReferenceXa* SetListNodeReference(std.SetNodeReferenceXa* self, std.SetNodeWk* _Pnode, std.SetListWj* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    unsafe internal static std.SetIteratorNe* ClearSetIterator(std.SetIteratorNe* self)
    {
        // Clears the iterator through its node-reference view, since both views share the one-word
        // layout.
        ClearSetNodeReference((std.SetNodeReferenceXa*)self);
        return self;
    }

    unsafe internal static std.SetNodeWk** GetSetHeadAddress(std.SetListWj* self)
    {
        // Adds 16 to the pointer held in the list's first word. GetSetSizeAddress uses offset 8 of
        // the same node.
        return (std.SetNodeWk**)(*(long*)self + 16L);
    }

    unsafe internal static std.SetNodeWk** GetSetSizeAddress(std.SetListWj* self)
    {
        return (std.SetNodeWk**)(*(long*)self + 8L);
    }

    unsafe internal static std.SetAllocatorWw* CastSetAllocatorPointer(std.SetNodeListVo* self)
    {
        return (std.SetAllocatorWw*)self;
    }

    unsafe internal static std.SetHeadVp* CastToSetHeadPointer(std.SetNodeListVo* self)
    {
        return (std.SetHeadVp*)self;
    }

    unsafe internal static std.SetHeadVp* CastToSetHeadPointerAlt(std.SetNodeListVo* self)
    {
        return (std.SetHeadVp*)self;
    }

    unsafe internal static void ReleaseSetNodeAlloc(std.SetNodeListVo* self, std.SetAllocatorWw* _Al)
    {
    }

    unsafe internal static std.SetListViewWv* CastToSetViewPointer(std.SetViewWu* self)
    {
        return (std.SetListViewWv*)self;
    }

    unsafe internal static std.SetHeadVp* CastToSetHeadFromView(std.SetViewWu* self)
    {
        return (std.SetHeadVp*)self;
    }

    unsafe internal static std.SetHeadVp* CastToSetHeadFromViewAlt(std.SetViewWu* self)
    {
        return (std.SetHeadVp*)self;
    }

    unsafe internal static std.SetAllocatorWw* CastToSetNodeAlloc(std.SetListViewWv* self)
    {
        return (std.SetAllocatorWw*)self;
    }

    /// <summary>
    /// Same size rule as AllocateNodes, but with 40-byte set nodes. 461168601842738790 * 40 =
    /// 18446744073709551600 still fits in 64 bits, but one more node would wrap, so larger counts
    /// force size to ulong.MaxValue.
    /// </summary>
    unsafe internal static std.SetNodeWk* AllocateSetNodes(std.SetAllocatorWw* allocator, ulong _Count)
    {
        ulong size = _Count * 40ul;
        void* block;
        if (461168601842738790ul < _Count)
        {
            size = ulong.MaxValue;
            block = AllocateAligned(size);
        }
        else if (size >= 4096ul)
        {
            // 4096 bytes is first reached at 103 nodes, which give 4120 bytes. 102 nodes give 4080
            // bytes and go to @new instead.
            block = AllocateAligned(size);
        }
        else
        {
            // A count of 0 gives size 0 and returns null without allocating.
            block = ((size != 0ul) ? @new(size) : null);
        }

        return (std.SetNodeWk*)block;
    }

    unsafe internal static void ClearSetHead(std.SetNodeListVo* self)
    {
    }

    unsafe internal static void DestroySetHead(std.SetNodeListVo* self)
    {
    }

    unsafe internal static std.SetAllocatorWw* PassThroughSetAllocator(std.SetAllocatorWw* self, std.SetAllocatorWw* _Al)
    {
        return self;
    }

    unsafe internal static void FreeSetNodes(std.SetAllocatorWw* _Al, std.SetNodeWk* _Ptr)
    {
        // Frees one 40-byte block, the per-node size that AllocateSetNodes uses. The allocator
        // argument is ignored.
        delete(_Ptr, 40ul);
    }

    unsafe internal static std.SetListWj* PassThroughSetListPointer(std.SetListWj* _Val)
    {
        return _Val;
    }

    unsafe internal static OdDbHandle* PassThroughDbHandle(OdDbHandle* _Val)
    {
        return _Val;
    }

    unsafe internal static void ReleaseDbHandle(std.SetAllocatorWw* allocator, OdDbHandle* _Ptr)
    {
    }

    unsafe internal static std.SetSl* PassThroughSetNodes(std.SetSl* _Val)
    {
        return _Val;
    }

    unsafe internal static std.SetNodeWk** PassThroughSetNodePointer(std.SetNodeWk** _Val)
    {
        return _Val;
    }

    unsafe internal static void AssignSetNodePointer(std.SetAllocatorWw* allocator, std.SetNodeWk** _Ptr, std.SetNodeWk** source)
    {
        *(_Ptr) = *source;
    }

    unsafe internal static void ClearSetAllocator(std.SetAllocatorWw* _Left, std.SetAllocatorWw* _Right)
    {
    }

    /// <summary>
    /// Mirrors AllocateSetNodes' size rule without allocating. For example, 3 gives 120, and counts
    /// above the limit give ulong.MaxValue.
    /// </summary>
    internal static ulong ComputeSetAllocationSize(ulong _Count)
    {
        ulong size;
        ulong limited;
        size = _Count * 40ul;

        limited = ((461168601842738790ul >= _Count) ? size : ulong.MaxValue);
        size = limited;
        return size;
    }

    unsafe internal static std.SetListWj* CastToSetListNodePointer(std.SetNodeListVo* self)
    {
        return (std.SetListWj*)self;
    }

    unsafe internal static std.SetHeadVp* ReturnSetValuePointer(std.SetSl* self, std.SetHeadVp* value)
    {
        return value;
    }

    unsafe internal static std.SetListWj* CastToSetListNodeList(std.SetListViewWv* self)
    {
        return (std.SetListWj*)self;
    }

    unsafe internal static void ReleaseSetNodePointerSlot(std.SetAllocatorWw* allocator, std.SetNodeWk** _Ptr)
    {
    }

    unsafe internal static std.SetHeadVp* PassThroughSetValue(std.SetHeadVp* _Arg)
    {
        return _Arg;
    }

    unsafe internal static std._Zero_then_variadic_args_t* PassThroughZeroThenVariadic(std._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    unsafe internal static std.SetNodeWk** PassThroughSetNodeSlot(std.SetNodeWk** _Arg)
    {
        return _Arg;
    }

    unsafe internal static void DestroySetAllocatorRange(std.SetAllocatorWw* first, std.SetAllocatorWw* last, std.ComparerBg comparer)
    {
    }

    unsafe internal static std.SetAllocatorWw* PassThroughSetAllocatorAlt(std.SetAllocatorWw* _Arg)
    {
        return _Arg;
    }

    unsafe internal static std.SetAllocatorWw* PassThroughSetAllocatorAltTwo(std.SetAllocatorWw* self)
    {
        return self;
    }

    /// <summary>
    /// Builds a node holding _Val by treating the set as its node list. The copy tag and the
    /// comparer are ignored.
    /// </summary>
    unsafe internal static std.SetNodeWk* CreateSetNodeFromHandle(std.SetSl* self, OdDbHandle* _Val, std.SetSl._Copy_tag copyTag, std.ComparerBf comparer)
    {
        return CreateSetNode((std.SetNodeListVo*)self, _Val);
    }

    unsafe internal static void ReleaseSetNodeFromList(std.SetNodeListVo* self, std.SetNodeWk* _Pnode)
    {
        FreeSetNodes((std.SetAllocatorWw*)self, _Pnode);
    }

    unsafe internal static OdDbHandle* PassThroughDbHandlePointer(OdDbHandle* _Arg)
    {
        return _Arg;
    }

    unsafe internal static void AssignDbHandle(std.SetAllocatorWw* allocator, OdDbHandle* _Ptr, OdDbHandle* source)
    {
        // Copies the handle at source into _Ptr through CopyDbHandle. The allocator plays no part.
        CopyDbHandle(_Ptr, source);
    }

    unsafe internal static void ReleaseIcStringHandle(std.IcStringHolderAdx* self)
    {
        // Destroys the holder by viewing it as an IcString; no memory is freed here.
        DestroyIcString((IcString*)self);
    }

    /// <summary>
    /// Destroys the holder as an IcString. When bit 0 is set it frees a 16-byte block, not the 8
    /// bytes that DeleteIcString frees.
    /// </summary>
    unsafe internal static void* DeleteIcStringWithFlag(std.IcStringHolderAdx* self, uint flags)
    {
        DestroyIcString((IcString*)self);
        if ((flags & 1u) != 0u)
        {
            delete(self, 16ul);
        }
        return self;
    }

    unsafe internal static OdString* PassThroughOdStringPointer(OdString* _Arg)
    {
        return _Arg;
    }

    unsafe internal static int* PassThroughIntPointerAlt(int* _Arg)
    {
        return _Arg;
    }

    unsafe internal static void ReleaseDeleteInfo(rensato.tag.deleteInfo* self)
    {
        // Tears down the delete info by viewing it as MitTagEntityData.
        DestroyTagEntityData((MitTagEntityData*)self);
    }

    /// <summary>
    /// Codes that are zero or negative as a signed int pass through unchanged. Positive codes keep
    /// their low 16 bits and gain 0x80070000, so 5 becomes 0x80070005, which is -2147024891.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint result;
        result = (((int)x <= 0) ? x : (x & 65535u | 2147942400u));
        return (int)result;
    }

    /// <summary>
    /// Multiplies in 64 bits so that overflow can be seen. 65536 * 65536 = 4294967296 exceeds the
    /// 32-bit maximum, so it returns a fixed failure code and leaves *piResult untouched. 65535 *
    /// 65537 = 4294967295 still fits and returns 0.
    /// </summary>
    unsafe internal static int MultiplyUintChecked(uint* piResult, uint iLeft, uint iRight)
    {
        ulong product = (ulong)iLeft * (ulong)iRight;
        if (product > 4294967295ul)
        {
            return -2147024362;
        }
        *(piResult) = (uint)product;
        return 0;
    }

    unsafe internal static void RaiseWin32Exception(uint dwExceptionCode, uint dwExceptionFlags)
    {
        // Raises the exception with no arguments, passing an argument count of 0 and a null array.
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, ((ulong*)null));
    }

    /// <summary>
    /// One specific code is routed to AfxThrowMemoryException first; any other hr goes straight to
    /// AfxThrowOleException. No success check is made, so an hr of 0 also reaches
    /// AfxThrowOleException.
    /// </summary>
    internal static void ThrowIfFailedHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    unsafe internal static void ReleaseCriticalSectionHandle(ATL.CComCriticalSection* self)
    {
    }

    /// <summary>
    /// Returns 0 on success. On failure it converts GetLastError by the same rule as
    /// HRESULT_FROM_WIN32, so error 8 becomes 0x80070008.
    /// </summary>
    unsafe internal static int InitializeCriticalSectionChecked(ATL.CComCriticalSection* self)
    {
        uint error;
        int hr = 0;
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0)
        {
            error = GetLastError();
            uint code;
            code = (((int)error <= 0) ? error : (error & 65535u | 2147942400u));
            hr = (int)code;
        }
        return hr;
    }

    unsafe internal static int DeleteCriticalSectionHandle(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        // Always reports success after deleting the critical section.
        return 0;
    }

    /// <summary>
    /// Returns a new BSTR holding the same bytes, sized by SysStringByteLen so that embedded nulls
    /// and odd byte lengths are kept. The caller owns the new string. A null BSTR yields null, not
    /// an empty string.
    /// </summary>
    unsafe internal static char* CopyBstrToString(ATL.CComBSTR* self)
    {
        ulong value = (ulong)(*(long*)self);
        if (value == 0ul)
        {
            return null;
        }
        if (value != 0ul)
        {
            return SysAllocStringByteLen((char*)(*(long*)self), SysStringByteLen((char*)value));
        }
        return SysAllocStringByteLen(((char*)null), 0u);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    unsafe internal static bool IsBstrEmpty(ATL.CComBSTR* self)
    {
        // Only a null pointer counts as empty here. A non-null BSTR of zero length is reported as
        // not empty.
        return *(long*)self == 0L;
    }

    unsafe internal static int CopyVariantFrom(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        // Returns VariantCopy's HRESULT unchanged, treating self as a plain VARIANT.
        return VariantCopy((tagVARIANT*)self, (tagVARIANT*)pSrc);
    }

    /// <summary>
    /// Stores the manager pointer in the first 8 bytes of self.
    /// </summary>
    unsafe internal static void SetNilStringManager(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr)
    {
        *(long*)self = (long)pMgr;
    }

    /// <summary>
    /// Copies the span's 8-byte value and returns self so the call can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal static ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
    {
        *(ulong*)self = *(ulong*)span;
        return self;
    }

    /// <summary>
    /// Always returns 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Copies nothing from dcSrc and simply returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal static CDumpContext* AssignDumpContext(CDumpContext* self, CDumpContext* dcSrc)
    {
        return self;
    }

    /// <summary>
    /// Transfers ownership by reading h's handle, zeroing h and then storing the handle in self.
    /// Because h is cleared before self is written, moving a handle onto itself keeps it. Any
    /// handle self held before is overwritten, not closed, here.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal static ATL.CHandle* MoveHandleFrom(ATL.CHandle* self, ATL.CHandle* h)
    {
        void* handle = (void*)*(long*)h;
        *(long*)h = 0L;
        *(long*)self = (long)handle;
        return self;
    }

    unsafe internal static void SetHandleValue(ATL.CHandle* self, void* h)
    {
        *(long*)self = (long)h;
    }

    /// <summary>
    /// Hands the raw handle to the caller and zeroes self, so self no longer holds it. A second
    /// call returns null.
    /// </summary>
    unsafe internal static void* DetachHandle(ATL.CHandle* self)
    {
        long handle = *(long*)self;
        *(long*)self = 0L;
        return (void*)handle;
    }

    unsafe internal static ATL.CAtlReleaseManagedClassFactories* PassThroughClassFactories(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    unsafe internal static void RegisterAtExitCallback()
    {
        // Registers ReleaseManagedClassFactoriesAtExit through _atexit_m, so it runs at managed
        // process exit.
        _atexit_m((delegate*<void>)(&ReleaseManagedClassFactoriesAtExit));
    }

    unsafe internal static ATL.IAtlStringMgr* CastToStringManagerInterface(ATL.CAtlStringMgr* self)
    {
        return (ATL.IAtlStringMgr*)self;
    }

    internal static void ResetStringManagerStatics()
    {
    }

    unsafe internal static void ReleaseStringManager(ATL.CAtlStringMgr* self)
    {
    }

    /// <summary>
    /// Runs InitializeStringManager and returns self. EnsureStringManagerInitialized makes the same
    /// call without an object.
    /// </summary>
    unsafe internal static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitializeStringManagerStatics(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
    {
        InitializeStringManager();
        return self;
    }

    unsafe internal static void EnsureStringManagerInitialized()
    {
        InitializeStringManager();
    }

    unsafe internal static void DestroyExceptionPtr(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy(self);
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal static std.exception_ptr* AssignExceptionPtr(std.exception_ptr* self, std.exception_ptr* _Rhs)
    {
        // Copies the exception reference through __ExceptionPtrCopy, then returns self so the call
        // can be chained.
        __ExceptionPtrCopy(self, _Rhs);
        return self;
    }

    /// <summary>
    /// Zeroes self's first word and ignores other. Assignment therefore never copies other's link.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal static std._Container_base12* ResetContainerBase(std._Container_base12* self, std._Container_base12* other)
    {
        *(long*)self = 0L;
        return self;
    }

    unsafe internal static void AttachIteratorToContainer(std._Iterator_base12* self, std._Container_base12* _Parent)
    {
        // Copies the parent's first word into the iterator's first word. A null parent leaves the
        // iterator unchanged.
        if (_Parent != null)
        {
            *((void**)self) = (void*)(*(long*)_Parent);
        }
    }

    /// <summary>
    /// Copies nothing from other and simply returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe internal static std.ValueAgl* AssignAgl(std.ValueAgl* self, std.ValueAgl* other)
    {
        return self;
    }

    unsafe internal static int AddUlongChecked(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        // Tests ulong.MaxValue - tLeft < tRight instead of adding first, because a wrapped sum
        // could look valid. With tLeft = ulong.MaxValue - 1 and tRight = 2, the test is 1 < 2, so
        // it fails and leaves *ptResult unchanged. With tRight = 1 the sum fits exactly.
        if (ulong.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *(ptResult) = (tLeft + tRight);
        return 0;
    }

    /// <summary>
    /// Returns self and ignores pszCategoryName. The CategoryEntry helpers from B through K below
    /// behave the same way.
    /// </summary>
    unsafe internal static ATL.CategoryEntryA* PassThroughCategoryEntryA(ATL.CategoryEntryA* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryB* PassThroughCategoryEntryB(ATL.CategoryEntryB* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryC* PassThroughCategoryEntryC(ATL.CategoryEntryC* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryD* PassThroughCategoryEntryD(ATL.CategoryEntryD* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryE* PassThroughCategoryEntryE(ATL.CategoryEntryE* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryF* PassThroughCategoryEntryF(ATL.CategoryEntryF* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryG* PassThroughCategoryEntryG(ATL.CategoryEntryG* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryH* PassThroughCategoryEntryH(ATL.CategoryEntryH* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryI* PassThroughCategoryEntryI(ATL.CategoryEntryI* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryJ* PassThroughCategoryEntryJ(ATL.CategoryEntryJ* self, char* pszCategoryName)
    {
        return self;
    }

    unsafe internal static ATL.CategoryEntryK* PassThroughCategoryEntryK(ATL.CategoryEntryK* self, char* pszCategoryName)
    {
        return self;
    }
}
