/*
 * Declares, in a namespace named std, opaque value types that stand for native C++ classes. Each
 * struct declares no fields, is marked NativeCppClass as an unmanaged type, and gets its whole
 * size from the Size of its StructLayout. Managed code can embed these types in other layouts,
 * copy them as blocks of bytes or pass their addresses, but it can never reach a member by name.
 * Nothing here links one type to another. Each size is the space the runtime reserves for that
 * type wherever it is embedded, copied or stepped over by pointer, so changing a size moves every
 * layout that holds the type.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace std
{
    /// <summary>
    /// One byte is the least space a struct can take. Size = 1 here, and on every other one-byte
    /// type below, leaves no room for state, so only the type itself tells these types apart.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AllocatorDl
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AllocatorDv
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AllocatorVf
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AllocatorVi
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct AllocatorVl
    {
    }

    /// <summary>
    /// This is one byte with no fields, so in managed terms it holds no buffer contents whatever
    /// its name says.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ByteBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ComparerBf
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ComparerBg
    {
    }

    /// <summary>
    /// Sixteen bytes with no declared fields. Copying an instance copies all 16 bytes without
    /// reading them, and a pointer to an array of these steps 16 bytes per element.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct IcStringHolderAdx
    {
    }

    /// <summary>
    /// Most Iterator types here take eight bytes, but IteratorWc and IteratorWf below take one, so
    /// the prefix alone does not give the size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNa
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNb
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNc
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNd
    {
        /// <summary>
        /// A nested type is not a field, so IteratorNd keeps its 8 bytes. This one-byte type is
        /// reached as IteratorNd._Copy_tag.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        internal struct _Copy_tag
        {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNf
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNg
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNh
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNi
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorNk
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorQk
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorQl
    {
    }

    /// <summary>
    /// It takes one byte, not the eight that most iterators here reserve.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IteratorWc
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IteratorWf
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorXb
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorXf
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct IteratorXh
    {
    }

    /// <summary>
    /// ListBase types are either one byte (Va, Vb, Vu, Wa, Wd, Xi) or eight (Vg, Vj, Vm, Xg, Xj). A
    /// layout built around one of them cannot take another in its place without moving every later
    /// offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListBaseVa
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListBaseVb
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListBaseVg
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListBaseVj
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListBaseVm
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListBaseVu
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListBaseWa
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListBaseWd
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListBaseXg
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ListBaseXi
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListBaseXj
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct ListIteratorNl
    {
    }

    /// <summary>
    /// All four NodeBase types take one byte. The Node types further down do not.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeBaseFr
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeBaseFs
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeBaseFv
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeBaseFw
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct NodeReferenceXr
    {
    }

    /// <summary>
    /// At 144 bytes this is the largest type in the file, and any struct that embeds it grows by
    /// that much.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 144)]
    [NativeCppClass]
    internal struct NodeWb
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct NodeWe
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeXc
    {
    }

    /// <summary>
    /// NodeXk takes 32 bytes, while NodeXc, NodeXl, NodeXm and NodeXn around it take one each, so
    /// the sizes follow no pattern in the names.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [NativeCppClass]
    internal struct NodeXk
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeXl
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeXm
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct NodeXn
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SelectionSetHandleAcu
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SetAllocatorWw
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SetHeadVp
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SetIteratorNe
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SetListViewWv
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SetListWj
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SetNodeListVo
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SetNodeReferenceXa
    {
    }

    /// <summary>
    /// Forty bytes. The other Set types take either one byte (SetAllocatorWw, SetHeadVp,
    /// SetListViewWv, SetNu, SetViewWu) or eight.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct SetNodeWk
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SetNu
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct SetSl
    {
        /// <summary>
        /// This has the same shape as IteratorNd._Copy_tag but is a different type, so a parameter
        /// or field typed as one does not accept the other.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 1)]
        [NativeCppClass]
        internal struct _Copy_tag
        {
        }
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct SetViewWu
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StringBuffer
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct StringDataAdc
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TreeBaseFz
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TreeBaseGa
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TreeBaseGaBxty
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TreeBxty
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct TreeIteratorVz
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TreeNodeVv
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct TreeNodeVw
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct TreeNodeVx
    {
    }

    /// <summary>
    /// The TreeNode sizes are 1, 8, 1 and 48 bytes for Vv, Vw, Vx and Vy, so this is the only
    /// TreeNode type with room for more than one eight-byte block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 48)]
    [NativeCppClass]
    internal struct TreeNodeVy
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ValueAgl
    {
    }

    /// <summary>
    /// The container and iterator bases come in pairs of equal size: _Container_base0 and
    /// _Iterator_base0 take one byte, while _Container_base12 and _Iterator_base12 take eight.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Container_base0
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct _Container_base12
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Iterator_base0
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct _Iterator_base12
    {
    }

    /// <summary>
    /// This type and _Zero_then_variadic_args_t are both empty one-byte types and differ only by
    /// name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _One_then_variadic_args_t
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct _Zero_then_variadic_args_t
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct exception_ptr
    {
    }
}
