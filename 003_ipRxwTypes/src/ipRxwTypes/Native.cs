/*
 * Declares global [NativeCppClass] value types whose StructLayout Size fixes their byte size while
 * they expose no members, together with a nested primitive-type enum and two result enums. Types
 * of Size 1 reserve a single byte, while the larger sizes (8 to 152) set how far pointer
 * arithmetic steps over each type. OdResult and Icad.ErrorStatus share names and numbers for their
 * first three members.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct CDumpContext
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct CSFXExportHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct CullingOrientedBox
{
}

/// <summary>
/// Twenty-four bytes, the size also used by _variant_t and tagVARIANT below.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct IAreaRefPoint
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct IRX_MENU_ITEMEX
{
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct IRX_MENU_PARAM
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct IRX_TOOLBAR_PARAM
{
}

/// <summary>
/// IcEdJig is 32 bytes, while ipRxwInternalJig below is 40. Each size is independent of the others.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct IcEdJig
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct IcEdObjectsListDrawable
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct JigHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct LinePattern
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct ListNodeLg
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct MitTagEntityData
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NodeOwnerOb
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdCmColor
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdDbDatabase
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdDbEntity
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdDbObject
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdError
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdError_InvalidIndex
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGeBoundBlock3d
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGeEntity3d
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGeMatrix3d
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGeSphere
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGeSurface
{
}

/// <summary>
/// Unlike the other types here, OdGiDrawable is public, so it can appear in signatures visible
/// outside the assembly.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
public struct OdGiDrawable
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGsCullingBBox
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGsCullingBSphere
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGsDCPoint
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGsView
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdSiShape
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct SelectionStatusUtil
{
}

/// <summary>
/// At 152 bytes, SubentityData is the largest type in this group. Copying it in managed code
/// duplicates all 152 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
internal struct SubentityData
{
}

/// <summary>
/// Forty bytes, matching CComCriticalSection in the ATL namespace.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _variant_t
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ipRxwInternalJig
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct tagVARIANT
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct OdGsCullingPrimitive
{
    /// <summary>
    /// Nested inside OdGsCullingPrimitive, so it is referred to as
    /// OdGsCullingPrimitive.PrimitiveType. Its values run from 0 to 2 with no gaps.
    /// </summary>
    internal enum PrimitiveType
    {
        kPrimBBox = 0,
        kPrimBSphere = 1,
        kPrimOBBox = 2
    }
}

public enum OdResult
{
    /// <summary>
    /// eOk is 0, so a default-initialized OdResult reads as eOk.
    /// </summary>
    eOk = 0,
    eNotApplicable = 2,
    eInvalidInput = 3,
    /// <summary>
    /// eInvalidOpenState (8) and eWrongObjectType (13) have no ErrorStatus name, so casting either
    /// to ErrorStatus gives an unnamed value.
    /// </summary>
    eInvalidOpenState = 8,
    eWrongObjectType = 13
}

namespace Icad
{
    /// <summary>
    /// kOk, kNotApplicable and kInvalidInput carry the same numbers as eOk, eNotApplicable and
    /// eInvalidInput, so casting between the two enums keeps the matching name.
    /// </summary>
    public enum ErrorStatus
    {
        kOk = 0,
        kNotApplicable = 2,
        kInvalidInput = 3
    }
}
