/*
 * Declares empty value types in the ATL namespaces, each marked [NativeCppClass] and given a fixed
 * byte size through StructLayout's Size. Managed code sees no members on them, so it can hold,
 * copy or point at these values but cannot read them field by field. Any work on their contents
 * happens in native code.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ATL.ATLImplementationDetails
{
    /// <summary>
    /// Size = 1 is the smallest size a struct can have, so the types declared this way reserve a
    /// single byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CAtlStringMgrStaticInitializer
    {
    }
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CAtlReleaseManagedClassFactories
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CAtlStringMgr
    {
    }

    /// <summary>
    /// Eight bytes. Copying a CComBSTR value in managed code copies these bytes as they are, and no
    /// native copy logic runs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CComBSTR
    {
    }

    /// <summary>
    /// Forty bytes, the same size as _RTL_CRITICAL_SECTION in the global namespace. Arrays of these
    /// types and pointer steps over them depend on the declared sizes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    [NativeCppClass]
    internal struct CComCriticalSection
    {
    }

    /// <summary>
    /// Twenty-four bytes, equal to _variant_t and tagVARIANT.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct CComVariant
    {
    }

    /// <summary>
    /// CFileTimeSpan, CHandle and CNilStringData each reserve eight bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CFileTimeSpan
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CHandle
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    internal struct CNilStringData
    {
    }

    /// <summary>
    /// CategoryEntryA through CategoryEntryK are eleven one-byte memberless types, distinguished
    /// only by their type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryA
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryB
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryC
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryD
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryE
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryF
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryG
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryH
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryI
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryJ
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct CategoryEntryK
    {
    }

    /// <summary>
    /// IAtlStringMgr takes the same one-byte shape as CAtlStringMgr.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct IAtlStringMgr
    {
    }

    /// <summary>
    /// akz through anm follow the same pattern: thirteen one-byte memberless types under
    /// [NativeCppClass].
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct akz
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amp
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amr
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amt
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amv
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amx
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct amz
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct anb
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ane
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ang
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ani
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct ank
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)]
    [NativeCppClass]
    internal struct anm
    {
    }
}
