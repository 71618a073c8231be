/*
 * Declares two fixed-size opaque native types, ARRAY (16 bytes) and LAYER (128 bytes), with no
 * fields visible to managed code.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace CSFXMeta
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct ARRAY
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 128)]
    [NativeCppClass]
    internal struct LAYER
    {
    }
}
